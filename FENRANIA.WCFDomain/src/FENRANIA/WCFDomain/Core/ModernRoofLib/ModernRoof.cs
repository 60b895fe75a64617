/*
 * Holds one roof's input and output for the roof calculation: its code, dimensions, editable
 * parameters, and the results and errors that a calculation writes back.
 */
using System.Collections.Generic;
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Core.ModernRoofLib
{
    public class ModernRoof
    {
        public ModernRoof(string roofCode)
        {
            // Only this constructor sets LangID, and it always sets "pl-PL". The parameterless
            // constructor leaves LangID and RoofCode null.
            ParamsList = new List<ModernRoofParam>();
            RoofCode = roofCode;
            LangID = "pl-PL";
        }

        public ModernRoof()
        {
            ParamsList = new List<ModernRoofParam>();
        }

        public string LangID { get; set; }
        public string RoofCode { get; set; }
        public double FasadeHeight { get; set; }
        public double EaveDepth { get; set; }
        public int SoffitJointType { get; set; }
        public int SoffitMountingMethod { get; set; }
        /// <summary>
        /// Looked up again on every read, from RoofCode only, with no language passed.
        /// </summary>
        public string RoofName => LocalizedStrings.GetGlobalResourceString(RoofCode);

        public List<ModernRoofParam> ParamsList { get; set; }
        public RoofInfo RoofInfo { get; set; }
        public string SVG { get; set; }
        public string CalculationClass { get; set; }
        public int SlopeType { get; set; }
        public string Error { get; set; }
        public string InternalError { get; set; }
    }

}
