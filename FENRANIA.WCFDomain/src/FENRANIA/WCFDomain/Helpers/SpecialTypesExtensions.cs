/*
 * Lists the selectable values for a calibration parameter of a special type, each with a localized
 * caption. Only "ASSEMBLY_PATTERN" has entries, six TrapezoidCoverPattern values in fixed order.
 */
using System.Collections.Generic;
using FENRANIA.Localization;
using Zalrator.BLL.DCalc;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Helpers
{
    public static class SpecialTypesExtensions
    {
        public static List<EnumValue> GetSpecialTypeValues(string calibrationParameterName)
        {
            var specialTypeValues = new List<EnumValue>();
            
            // An exact, case-sensitive comparison; any other name, or null, returns an empty list.
            if (calibrationParameterName == "ASSEMBLY_PATTERN")
            {
                specialTypeValues.Add(new EnumValue() { ID = TrapezoidCoverPattern.AllCovered, Caption = LocalizedStrings.GetGlobalResourceString("TRAPEZOIDCOVERPATTERN_ALLCOVERED") });
                specialTypeValues.Add(new EnumValue() { ID = TrapezoidCoverPattern.OnlyLeft, Caption = LocalizedStrings.GetGlobalResourceString("TRAPEZOIDCOVERPATTERN_ONLYLEFT") });
                specialTypeValues.Add(new EnumValue() { ID = TrapezoidCoverPattern.OnlyRight, Caption = LocalizedStrings.GetGlobalResourceString("TRAPEZOIDCOVERPATTERN_ONLYRIGHT") });
                specialTypeValues.Add(new EnumValue() { ID = TrapezoidCoverPattern.OnlyLeftAndRight, Caption = LocalizedStrings.GetGlobalResourceString("TRAPEZOIDCOVERPATTERN_ONLYLEFTANDRIGHT") });
                specialTypeValues.Add(new EnumValue() { ID = TrapezoidCoverPattern.AllExceptMiddle, Caption = LocalizedStrings.GetGlobalResourceString("TRAPEZOIDCOVERPATTERN_ALLEXCEPTMIDDLE") });
                specialTypeValues.Add(new EnumValue() { ID = TrapezoidCoverPattern.OnlyMiddle, Caption = LocalizedStrings.GetGlobalResourceString("TRAPEZOIDCOVERPATTERN_ONLYMIDDLE") });
            }

            return specialTypeValues;
        }
    }
}
