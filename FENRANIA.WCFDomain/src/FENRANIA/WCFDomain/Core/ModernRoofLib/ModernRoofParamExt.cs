/*
 * Extension methods that treat ModernRoofParam.Error as newline-separated message text: empty or
 * null means no error, AddError appends a line, ClearErrors empties it, and HeaderError puts a
 * message in front.
 */
using System;

namespace FENRANIA.WCFDomain.Core.ModernRoofLib
{
    public static class ModernRoofParamExt
    {
        public static bool HasError(this ModernRoofParam param)
        {
            return !string.IsNullOrEmpty(param.Error);
        }

        public static void ClearErrors(this ModernRoofParam param)
        {
            param.Error = string.Empty;
        }

        public static void AddError(this ModernRoofParam param, string errorMessage)
        {
            if (!string.IsNullOrEmpty(param.Error))
                param.Error += Environment.NewLine;
            param.Error += errorMessage;
        }

        public static void HeaderError(this ModernRoofParam param, string errorMessage)
        {
            string oldError = !string.IsNullOrEmpty(param.Error) ? param.Error : String.Empty;
            // With no earlier error the result keeps a trailing newline, e.g. "X" becomes "X"
            // followed by NewLine.
            param.Error = errorMessage + Environment.NewLine + oldError;
        }
    }
}
