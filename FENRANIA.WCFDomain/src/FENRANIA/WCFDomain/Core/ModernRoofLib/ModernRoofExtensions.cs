using System.Linq;
using DemandCalculator.Core;
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Core.ModernRoofLib
{
    /// <summary>
    /// Extension helpers over a roof's parameter list; parameters are looked up by code and the
    /// first match wins, so duplicate codes leave later entries unreachable.
    /// </summary>
    public static class ModernRoofExtensions
    {
        /// <summary>
        /// dodanie parametru do dachu
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        /// <param name="defaultValue"></param>
        /// <param name="parType"></param>
        /// <param name="controlParamDependent"></param>
        /// <param name="Visible"></param>
        public static void AddParam(this ModernRoof roof, string code, double defaultValue, ModernRoofParamType parType, string controlParamDependent = "", bool Visible = true)
        {
            // Value starts equal to DefaultValue, so IsParamDefault is true right after adding.
            // LastValue is not set here, so GetParamHasChanged can report this parameter until
            // LastValue is synced.
            roof.ParamsList.Add(new ModernRoofParam()
            {
                DefaultValue = defaultValue,
                Value = defaultValue,
                RoofParamCode = code,
                RoofParamType = parType,
                ControlParamDependent = controlParamDependent,
                Visible=Visible
            });
        }

        /// <summary>
        /// dach posiada parametry, ktore nie zostaly poprawnie wycenione
        /// </summary>
        /// <param name="roof"></param>
        /// <returns></returns>
        public static bool HasErrorsInParams(this ModernRoof roof)
        {
            // True when at least one parameter reports an error; an empty list gives false.
            return roof.ParamsList.Where(p => p.HasError()).ToList().Count > 0;
        }

        /// <summary>
        /// wskazany parametr ma wartosc domyslna
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="paramCode"></param>
        /// <returns></returns>
        public static bool IsParamDefault(this ModernRoof roof, string paramCode)
        {
            // Only the first parameter with this code is checked.
            var par = roof.ParamsList.Where(p => p.RoofParamCode == paramCode).FirstOrDefault();
            // An unknown code gives false, not an exception. The comparison is exact double
            // equality, so a value that went through rounding may differ from the default by a
            // tiny amount.
            return par != null ? par.DefaultValue == par.Value : false;
        }
       
        /// <summary>
        /// wszystkie bledy w parametrach
        /// </summary>
        /// <param name="roof"></param>
        /// <returns></returns>
        public static string AllParamErrors(this ModernRoof roof)
        {
            // Messages are joined with single spaces in list order; with no errors the result is
            // an empty string.
            var errors = roof.ParamsList.Where(p => p.HasError()).Select(o => o.Error).ToList();
            return string.Join(" ", errors);
        }

        /// <summary>
        /// jednostka miary danego parametru
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="paramCode"></param>
        /// <returns></returns>
        public static string ParamUom(this ModernRoof roof, string paramCode)
        {
            var par = roof.ParamsList.Where(p => p.RoofParamCode == paramCode).FirstOrDefault();
            if(par != null)
            {
                // Both the degree parameter and its "_PROC" twin have type Slope, so both get the
                // unit of the roof's current slope mode, not the unit of the stored number.
                if(par.RoofParamType == ModernRoofParamType.Slope)
                {
                    return roof.SlopeType == RoofSlopeTypeEnum.Percent ? "%" : "˚";
                }
                else
                {
                    // Every non-slope parameter, control flags included, reports centimetres.
                    return "cm";
                }
            }

            // An unknown code yields an empty unit instead of throwing.
            return string.Empty;
        }

        /// <summary>
        /// dodanie parametru sterujacego
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        /// <param name="defaultValue"></param>
        public static void AddControlParam(this ModernRoof roof, string code, bool defaultValue = false)
        {
            // Control flags are stored as doubles 1 or 0, and LastValue starts in step with Value
            // so a new flag does not count as changed.
            var par = new ModernRoofParam()
            {
                DefaultValue = defaultValue ? 1 : 0,
                LastValue = defaultValue ? 1 : 0,
                RoofParamType = ModernRoofParamType.Control,
                RoofParamCode = code,
                RoofParamDescription = LocalizedStrings.GetGlobalResourceString(code, roof.LangID),
                Value = defaultValue ? 1 : 0,
                Visible = true
            };
            roof.ParamsList.Add(par);
        }

        /// <summary>
        /// pierwszy parametr, ktorego wartosc sie zmienila
        /// </summary>
        /// <param name="roof"></param>
        /// <returns></returns>
        public static ModernRoofParam GetParamHasChanged(this ModernRoof roof)
        {
            // Returns the first parameter whose Value differs from LastValue in list order, or
            // null when none has changed. Exact double comparison is used.
            return roof.ParamsList.Where(p => p.Value != p.LastValue).FirstOrDefault();
        }

        /// <summary>
        /// ustawia parametr nachylenia za podstawie jednego z dwoch dostępnych
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        public static void SetupSlopeParam(this ModernRoof roof, string code)
        {
            // Keeps the degree parameter and its "_PROC" twin in step: the one the user edits in
            // the current mode is the source, and the other is overwritten. Both must exist or
            // SetParValue throws.
            if (roof.SlopeType == RoofSlopeTypeEnum.Percent)
            {
                // In percent mode the degree value is derived from the percent value and rounded
                // to one decimal place.
                roof.SetParValue(code, System.Math.Round(DemandCalculator.Core.Math.SlopePercentToDeg(roof.ParValue(code + "_PROC")), 1));
            }
            else if (roof.SlopeType == RoofSlopeTypeEnum.Angle)
            {
                // In angle mode the percent twin is derived from the degrees, also rounded to one
                // decimal place. Any other slope type leaves both untouched.
                roof.SetParValue(code + "_PROC", System.Math.Round(DemandCalculator.Core.Math.SlopeDegToPercent(roof.ParValue(code)), 1));
            }
        }
       
        /// <summary>
        /// dodanie parametru opisujacego nachylenie
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        /// <param name="defaultValue"></param>
        /// <param name="outlineName"></param>
        public static void AddSlopeParam(this ModernRoof roof, string code, double defaultValue, string outlineName)
        {
            // Adds a pair of parameters. The code holds degrees and code + "_PROC" holds the same
            // slope in percent; SetupSlopeParam relies on both existing.
            roof.ParamsList.Add(new ModernRoofParam()
            {
                DefaultValue = defaultValue,
                LastValue = defaultValue,
                RoofParamType = ModernRoofParamType.Slope,
                RoofParamDescription = LocalizedStrings.GetGlobalResourceString(code, roof.LangID),
                RoofParamCode = code,
                Value = defaultValue,
                Visible = true
            });

            // The percent default is derived once from the degree default and rounded to one
            // decimal place. A flat 0 degrees gives 0.0.
            double defaultPercentValue = System.Math.Round(DemandCalculator.Core.Math.SlopeDegToPercent(defaultValue), 1);

            roof.ParamsList.Add(new ModernRoofParam()
            {
                DefaultValue = defaultPercentValue,
                LastValue = defaultPercentValue,
                RoofParamType = ModernRoofParamType.Slope,
                RoofParamCode = code + "_PROC",
                RoofParamDescription = LocalizedStrings.GetGlobalResourceString(code, roof.LangID),
                Value = defaultPercentValue,
                Visible = true
            });
        }

        /// <summary>
        /// parametr o zadanym kodzie
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="paramCode"></param>
        /// <returns></returns>
        public static ModernRoofParam Param(this ModernRoof roof, string paramCode)
        {
            // Returns null for an unknown code. The getters and setters below throw instead.
            return roof.ParamsList.Where(p => p.RoofParamCode == paramCode).FirstOrDefault();
        }
       
        /// <summary>
        /// wartosc parametru
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static double ParValue(this ModernRoof roof, string code)
        {
            ModernRoofParam par = roof.ParamsList.FirstOrDefault(x=>x.RoofParamCode == code);
            if (par == null)
            {
                // A missing code is treated as a template or configuration error rather than being
                // defaulted. ParValueOptional is the lenient alternative.
                throw new ParameterValueException($"parameter {code} does not exists");
            }
            return par.Value;
        }
       
        /// <summary>
        /// ustawienie wartosci parametru
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        /// <param name="value"></param>
        public static void SetParValue(this ModernRoof roof, string code, double value)
        {
            ModernRoofParam par = roof.ParamsList.FirstOrDefault(x=>x.RoofParamCode == code);
            if (par == null)
                throw new ParameterValueException($"parameter {code} does not exists");
            // Only Value changes. LastValue is left alone, so the parameter shows up in
            // GetParamHasChanged.
            par.Value = value;
        }
       
        /// <summary>
        /// ustawienie wartosci parametru i wartosci domyslnej
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        /// <param name="value"></param>
        public static void SetParValueAndDefault(this ModernRoof roof, string code, double value)
        {
            ModernRoofParam par = roof.ParamsList.FirstOrDefault(x => x.RoofParamCode == code);
            if (par == null)
                throw new ParameterValueException($"parameter {code} does not exists");
            par.Value = value;
            // Updating DefaultValue together with Value keeps IsParamDefault true after the
            // template changes a default.
            par.DefaultValue = value;
        }

        /// <summary>
        /// ustawienie wartosci parametru i wartosci domyslnej i last value
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        /// <param name="value"></param>
        public static void SetParValueAndDefaultAndLast(this ModernRoof roof, string code, double value)
        {
            ModernRoofParam par = roof.ParamsList.FirstOrDefault(x => x.RoofParamCode == code);
            if (par == null)
                throw new ParameterValueException($"parameter {code} does not exists");
            par.Value = value;
            par.DefaultValue = value;
            // Syncing LastValue too means the new value does not register as a user change.
            par.LastValue = value;
        }
        
        /// <summary>
        /// ustawienie wartosci domyslnej parametru
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        /// <param name="value"></param>
        public static void SetDefaultParValue(this ModernRoof roof, string code, double value)
        {
            ModernRoofParam par = roof.ParamsList.FirstOrDefault(x => x.RoofParamCode == code);
            if (par == null)
                throw new ParameterValueException($"parameter {code} does not exists");
            par.DefaultValue = value;
        }
       
        /// <summary>
        /// ustawienie wartosci parametru sterujacego
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        /// <param name="value"></param>
        public static void SetParControlValue(this ModernRoof roof, string code, bool value)
        {
            ModernRoofParam par = roof.ParamsList.FirstOrDefault(x => x.RoofParamCode == code);
            if (par == null)
                throw new ParameterValueException($"parameter {code} does not exists");
            // Only the current value changes; DefaultValue and LastValue stay as they were.
            par.Value = value ? 1 : 0;
        }

        /// <summary>
        /// ustawienie domyslnej wartosci parametru sterujacego
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        /// <param name="value"></param>
        public static void SetInitParControlValue(this ModernRoof roof, string code, bool value)
        {
            ModernRoofParam par = roof.ParamsList.FirstOrDefault(x => x.RoofParamCode == code);
            if (par == null)
                throw new ParameterValueException($"parameter {code} does not exists");
            par.Value = value ? 1 : 0;
            // Value, LastValue and DefaultValue all become the same 1 or 0, so the flag starts out
            // neither changed nor non-default.
            par.LastValue = par.Value;
            par.DefaultValue = par.Value;
        }
      
        /// <summary>
        /// wartosc parametru sterujacego
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool ParControlValue(this ModernRoof roof, string code)
        {
            // Only exactly 1 counts as true. Any other number, including 0.5 or 2, reads as false.
            return roof.ParValue(code) == 1 ? true : false;
        }
       
        /// <summary>
        /// wartosc parametru opcjonalnego
        /// </summary>
        /// <param name="roof"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static double ParValueOptional(this ModernRoof roof, string code)
        {
            ModernRoofParam par = roof.ParamsList.FirstOrDefault(x=>x.RoofParamCode == code);
            // A missing code reads as 0, which the caller cannot tell apart from a stored 0.
            if (par == null)
                return 0;
            return par.Value;
        }
    }
}
