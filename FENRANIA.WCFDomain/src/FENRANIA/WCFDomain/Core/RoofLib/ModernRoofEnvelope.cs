/*
 * Models a roof of four faces over an A by B rectangle, with an optional bay on each side, as
 * named parameters held by a shared ModernRoof. Every member reads and writes those parameters
 * through _Roof, so InitializeParameters or Configure must run first. CheckParamsValid validates
 * one edited parameter at a time. Many of its checks also rewrite dependent values through
 * RecalculateSlopeParams, such as L, the bay slope lengths and the margins of sides without a bay.
 * BuildIt turns the current values into outlines with ModernShapeBuilder, and DescribeMeasures
 * lays out the dimension line shown for each parameter.
 */
using FENRANIA.WCFDomain.Core.ModernRoofLib;
using FENRANIA.WCFDomain.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Numerics;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Core.RoofLib
{
    /// <summary>
    /// All trigonometry here reads ALFA and BAYALFA as degrees, converting them with
    /// DemandCalculator.Core.Math.ToRadians. Every length shares the units of A and B.
    /// </summary>
    public class ModernRoofEnvelope : IModernRoofCalc
    {
        /// <summary>
        /// Language for the localized messages in the checks and in BuildIt. InitializeParameters
        /// sets the roof's own LangID, not this property.
        /// </summary>
        public string LangID { get; set; }

        /// <summary>
        /// Assigned only by BuildIt, and only after every outline has been built without an
        /// exception. A failed build leaves the previous value in place.
        /// </summary>
        public DmdObject DmdObject { get; set; }

        /// <summary>
        /// Replaced by a new list in DescribeMeasures; DescribeBaySlopeMeasures only appends, so it
        /// needs that list to exist.
        /// </summary>
        public List<ModernRoofParamMeasure> Measures { get; set; }

        /// <summary>
        /// Parameter store for the roof being edited, set by Configure or InitializeParameters. It
        /// is null before either runs, and nearly every member dereferences it.
        /// </summary>
        public ModernRoof _Roof { get; set; }

        public ModernRoofEnvelope()
        {
        }

        /// <summary>
        /// Remainder of side A after the up margin A1U and the up bay width A2U, rounded to one
        /// decimal: with the defaults 1200 − 400 − 400 = 400. DescribeMeasures and
        /// DescribeBaySlopeMeasures use it as the x where the up bay's lines start.
        /// </summary>
        private double A3U
        {
            get
            {
                return Math.Round(_Roof.ParValue("A") - _Roof.ParValue("A1U") - _Roof.ParValue("A2U"), 1);
            }
        }

        /// <summary>
        /// Same remainder for the down side, computed from A1D and A2D.
        /// </summary>
        private double A3D
        {
            get
            {
                return Math.Round(_Roof.ParValue("A") - _Roof.ParValue("A1D") - _Roof.ParValue("A2D"), 1);
            }
        }

        /// <summary>
        /// Remainder of side B after B1L and B2L. The left bay's depth line is drawn at B3L plus
        /// half of B2L, which is the middle of the bay.
        /// </summary>
        private double B3L
        {
            get
            {
                return Math.Round(_Roof.ParValue("B") - _Roof.ParValue("B1L") - _Roof.ParValue("B2L"), 1);
            }
        }

        /// <summary>
        /// Remainder of side B after the right margin B1R and the right bay width B2R, rounded the
        /// same way.
        /// </summary>
        private double B3R
        {
            get
            {
                return Math.Round(_Roof.ParValue("B") - _Roof.ParValue("B1R") - _Roof.ParValue("B2R"), 1);
            }
        }

        /// <summary>
        /// Attaches a roof whose parameters already exist and changes no values. It then refreshes
        /// which parameters are visible for the current slope mode and bay switches.
        /// </summary>
        public void Configure(ModernRoof roof)
        {
            _Roof = roof;
            HideParams();
        }

        /// <summary>
        /// Recomputes the Visible flag of each dependent parameter from the slope mode and the four
        /// bay switches. It sets flags only, never values.
        /// </summary>
        private void HideParams()
        {
            // ALFA, ALFA_PROC or L is shown to match the slope mode. A mode other than Degree,
            // Percent or Real shows none of the three.
            _Roof.Param("ALFA").Visible = _Roof.SlopeType == (int)SlopeType.Degree;
            _Roof.Param("ALFA_PROC").Visible = _Roof.SlopeType == (int)SlopeType.Percent;
            _Roof.Param("L").Visible = _Roof.SlopeType == (int)SlopeType.Real;
            // Each bay's depth and its two side measures (margin and width) follow that bay's
            // switch.
            _Roof.Param("BAYUPDEPTH").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("A1U").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("A2U").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("BAYDOWNDEPTH").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("A1D").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("A2D").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("BAYRIGHTDEPTH").Visible = _Roof.ParControlValue("BAYRIGHT");
            _Roof.Param("B1R").Visible = _Roof.ParControlValue("BAYRIGHT");
            _Roof.Param("B2R").Visible = _Roof.ParControlValue("BAYRIGHT");
            _Roof.Param("BAYLEFTDEPTH").Visible = _Roof.ParControlValue("BAYLEFT");
            _Roof.Param("B1L").Visible = _Roof.ParControlValue("BAYLEFT");
            _Roof.Param("B2L").Visible = _Roof.ParControlValue("BAYLEFT");
            // At most one bay slope length is shown, and only in Real mode. The first enabled bay
            // in the order down, up, left, right wins, because each later line tests that no
            // earlier length became visible. That only works while these lines keep this order.
            _Roof.Param("BAYLDOWN").Visible = _Roof.SlopeType == (int)SlopeType.Real && _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("BAYLUP").Visible = _Roof.SlopeType == (int)SlopeType.Real && _Roof.ParControlValue("BAYUP") && !_Roof.Param("BAYLDOWN").Visible;
            _Roof.Param("BAYLLEFT").Visible = _Roof.SlopeType == (int)SlopeType.Real && _Roof.ParControlValue("BAYLEFT") && !_Roof.Param("BAYLDOWN").Visible && !_Roof.Param("BAYLUP").Visible;
            _Roof.Param("BAYLRIGHT").Visible = _Roof.SlopeType == (int)SlopeType.Real && _Roof.ParControlValue("BAYRIGHT") && !_Roof.Param("BAYLDOWN").Visible && !_Roof.Param("BAYLUP").Visible && !_Roof.Param("BAYLLEFT").Visible;
            // The bay slope entry follows the main slope's mode and appears as soon as any bay is
            // on, since every bay is built with the single BAYALFA value.
            _Roof.Param("BAYALFA").Visible = _Roof.SlopeType == (int)SlopeType.Degree && (_Roof.ParControlValue("BAYUP") || _Roof.ParControlValue("BAYDOWN") || _Roof.ParControlValue("BAYLEFT") || _Roof.ParControlValue("BAYRIGHT"));
            _Roof.Param("BAYALFA_PROC").Visible = _Roof.SlopeType == (int)SlopeType.Percent && (_Roof.ParControlValue("BAYUP") || _Roof.ParControlValue("BAYDOWN") || _Roof.ParControlValue("BAYLEFT") || _Roof.ParControlValue("BAYRIGHT"));
        }

        /// <summary>
        /// Drops every existing parameter, and with it earlier values and errors, then registers
        /// the bay switches and measures with defaults. The defaults agree at a 34° slope: L = 0.5
        /// × min(1200, 800) / cos 34° ≈ 482.5, BAYLDOWN = 0.5 × 400 / cos 34° ≈ 241.2 and BAYLLEFT
        /// = 0.5 × 300 / cos 34° ≈ 180.9.
        /// </summary>
        public void InitializeParameters(ModernRoof roof, string langID)
        {
            _Roof = roof;
            _Roof.LangID = langID;
            _Roof.ParamsList.Clear();

            // The four bay switches, read as booleans everywhere through ParControlValue.
            _Roof.AddControlParam("BAYUP"); 
            _Roof.AddControlParam("BAYDOWN");
            _Roof.AddControlParam("BAYLEFT");
            _Roof.AddControlParam("BAYRIGHT");

            _Roof.AddParam("A", 1200.0, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("B", 800.0, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("L", 482.5, ModernRoofParamType.YRealMeasure); //this param place is important!
            _Roof.AddSlopeParam("ALFA", 34.0, "P1");
            _Roof.AddSlopeParam("BAYALFA", 34.0, "P5");

            // Down bay: A1D is its margin from the x = 0 corner, A2D its width, BAYLDOWN its slope
            // length and BAYDOWNDEPTH its depth. The up, left and right groups below follow the
            // same pattern.
            _Roof.AddParam("A1D", 400.0, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("A2D", 400.0, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("BAYLDOWN", 241.2, ModernRoofParamType.YRealMeasure);
            _Roof.AddParam("BAYDOWNDEPTH", 300.0, ModernRoofParamType.CommonMeasure);

            _Roof.AddParam("A1U", 400.0, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("A2U", 400.0, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("BAYLUP", 241.2, ModernRoofParamType.YRealMeasure);
            _Roof.AddParam("BAYUPDEPTH", 300.0, ModernRoofParamType.CommonMeasure);

            _Roof.AddParam("B1L", 250.0, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("B2L", 300.0, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("BAYLLEFT", 180.9, ModernRoofParamType.YRealMeasure);
            _Roof.AddParam("BAYLEFTDEPTH", 300.0, ModernRoofParamType.CommonMeasure);

            _Roof.AddParam("B1R", 250.0, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("B2R", 300.0, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("BAYLRIGHT", 180.9, ModernRoofParamType.YRealMeasure);
            _Roof.AddParam("BAYRIGHTDEPTH", 300.0, ModernRoofParamType.CommonMeasure);
        }

        /// <summary>
        /// Validates L, the main slope length entered in Real mode. In that mode it first refreshes
        /// derived values through RecalculateSlopeParams. It then requires L to be at least half of
        /// min(A, B), because a shorter L cannot reach the ridge and would give an arc cosine ratio
        /// above 1, and at most 2500. The 4–65 range of ALFA is checked in every mode and reported
        /// on L.
        /// </summary>
        private bool CheckL()
        {
            ModernRoofParam p = _Roof.Param("L");
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                RecalculateSlopeParams();
                if (TriagleBase / 2.0 > _Roof.ParValue("L"))
                    p.AddError("Długość połaci L nie może być mniejszy niż połowa podstawy trójkątnej połaci");
                if (_Roof.ParValue("L") > 2500)
                    p.AddError(String.Format(Localization.LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", this.LangID), 2500));
            }
            if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                p.AddError(Localization.LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", this.LangID));
            return !p.HasError();
        }
            

        /// <summary>
        /// Applies the 4–65 degree range only in Degree mode. In other modes it just reports errors
        /// already attached to ALFA.
        /// </summary>
        private bool CheckALFA()
        {
            ModernRoofParam p = _Roof.Param("ALFA");
            if (_Roof.SlopeType == (int)SlopeType.Degree)
            {
                if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                    p.AddError(Localization.LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
            }
            return !p.HasError();
        }

        /// <summary>
        /// Percent-mode counterpart of CheckALFA, with an allowed range of 7–100.
        /// </summary>
        private bool CheckALFA_PROC()
        {
            ModernRoofParam p = _Roof.Param("ALFA_PROC");
            if (_Roof.SlopeType == (int)SlopeType.Percent)
            {
                if (_Roof.ParValue("ALFA_PROC") < 7 || _Roof.ParValue("ALFA_PROC") > 100)
                    p.AddError(Localization.LocalizedStrings.GetGlobalResourceString("PERCENT_SLOPE_RANGE", this.LangID));
            }
            return !p.HasError();
        }

        /// <summary>
        /// Runs only while some bay is on. In degree mode it applies the 4–65 range, reading the
        /// BAYALFA value.
        /// </summary>
        private bool CheckBAYALFA()
        {
            ModernRoofParam p = _Roof.Param("BAYALFA");
            if (_Roof.ParControlValue("BAYUP") || _Roof.ParControlValue("BAYDOWN") || _Roof.ParControlValue("BAYLEFT") || _Roof.ParControlValue("BAYRIGHT"))
            {
                if (_Roof.SlopeType == (int)SlopeType.Degree)
                {
                    if (_Roof.ParValue("BAYALFA") < 4 || _Roof.ParValue("BAYALFA") > 65)
                        p.AddError(Localization.LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", this.LangID));
                }
            }
            return !p.HasError();
        }

        /// <summary>
        /// Runs only while some bay is on. In percent mode it applies the 7–100 range, reading the
        /// BAYALFA_PROC value.
        /// </summary>
        private bool CheckBAYALFA_PROC()
        {
            ModernRoofParam p = _Roof.Param("BAYALFA_PROC");
            if (_Roof.ParControlValue("BAYUP") || _Roof.ParControlValue("BAYDOWN") || _Roof.ParControlValue("BAYLEFT") || _Roof.ParControlValue("BAYRIGHT"))
            {
                if (_Roof.SlopeType == (int)SlopeType.Percent)
                {
                    if (_Roof.ParValue("BAYALFA_PROC") < 7 || _Roof.ParValue("BAYALFA_PROC") > 100)
                        p.AddError(Localization.LocalizedStrings.GetGlobalResourceString("PERCENT_SLOPE_RANGE", this.LangID));
                }
            }
            return !p.HasError();
        }

        /// <summary>
        /// Has no rule of its own and only reports errors already attached to A1D.
        /// </summary>
        private bool CheckA1D()
        {
            return !_Roof.Param("A1D").HasError();
        }

        /// <summary>
        /// Validates the down bay width A2D while BAYDOWN is on; with the bay off it only reports
        /// existing errors. In Real mode it first refreshes L from ALFA, then recomputes BAYLDOWN =
        /// 0.5 × A2D / cos BAYALFA, for example 0.5 × 400 / cos 34° ≈ 241.2.
        /// </summary>
        private bool CheckA2D()
        {
            ModernRoofParam hp = _Roof.ParamsList.Where(rp => rp.RoofParamCode == "ALFA").FirstOrDefault();
            ModernRoofParam p = _Roof.Param("A2D");
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                if (_Roof.SlopeType == (int)SlopeType.Real)
                {
                    double result = Math.Round(0.5 * TriagleBase / Math.Cos(DemandCalculator.Core.Math.ToRadians(hp.Value)), 1);
                    _Roof.SetParValueAndDefault("L", result); 
                    double res2 = 0.5 * _Roof.ParValue("A2D") / Math.Cos(DemandCalculator.Core.Math.ToRadians(_Roof.ParValue("BAYALFA")));
                    _Roof.SetParValue("BAYLDOWN", res2);
                    // The bay ridge height sin(BAYALFA) × BAYLDOWN must not exceed the main ridge
                    // Height. With the defaults that is 241.2 × sin 34° ≈ 134.9 against 0.5 × 800
                    // × tan 34° ≈ 269.8. A failure returns at once, so neither
                    // RecalculateSlopeParams nor the depth rule below runs.
                    if (Math.Sin(DemandCalculator.Core.Math.ToRadians(_Roof.ParValue("BAYALFA"))) * _Roof.ParValue("BAYLDOWN") > this.Height)
                    {
                        p.AddError("Kalenica wykuszu nie może być wyżej od kalenicy głównej!");
                        return false;
                    }
                    else if (_Roof.ParValue("A2D") / 2.0 > _Roof.ParValue("BAYLDOWN"))
                    {
                        // Half the width longer than the slope length would need a cosine above 1,
                        // so no slope angle could produce it.
                        p.AddError("Wyliczone nachylenie połaci nie może być ujemne!");
                    }
                }
                // RecalculateSlopeParams may rewrite the margins of sides without a bay and all
                // bay slope lengths before the depth rule reads them.
                RecalculateSlopeParams();
                // The bay must be at least G(A2D) deep, the distance it reaches into the main
                // face. With equal 34° slopes G(400) = 200, which fits inside the default depth of
                // 300.
                if (this.G(_Roof.ParValue("A2D")) > _Roof.ParValue("BAYDOWNDEPTH"))
                {
                    p.AddError("Długość kalenicy wykuszu nie może być mniejsza!");
                }
            }
            return !p.HasError();
        }

        /// <summary>
        /// Validates an entered down bay slope length. In Real mode a bay ridge above the main
        /// ridge fails immediately, before RecalculateSlopeParams runs; otherwise derived values
        /// are refreshed. The BAYALFA range 4–65 is checked in every mode and reported on BAYLDOWN.
        /// </summary>
        private bool CheckBAYLDOWN()
        {
            ModernRoofParam p = _Roof.Param("BAYLDOWN");
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                if (Math.Sin(DemandCalculator.Core.Math.ToRadians(_Roof.ParValue("BAYALFA"))) * _Roof.ParValue("BAYLDOWN") > this.Height)
                {
                    p.AddError("Kalenica wykuszu nie może być wyżej od kalenicy głównej!");
                    return false;
                }
                RecalculateSlopeParams();
            }
            if (_Roof.ParValue("BAYALFA") < 4 || _Roof.ParValue("BAYALFA") > 65)
                p.AddError(Localization.LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", this.LangID));
            return !p.HasError();
        }

        /// <summary>
        /// While BAYDOWN is on, the depth must lie between G(A2D) and 2500. Both failures can be
        /// recorded on the same parameter.
        /// </summary>
        private bool CheckBAYDOWNDEPTH()
        {
            ModernRoofParam p = _Roof.Param("BAYDOWNDEPTH");
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                if (_Roof.ParValue("BAYDOWNDEPTH") > 2500)
                    p.AddError(String.Format(Localization.LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", this.LangID), 2500));
                if (this.G(_Roof.ParValue("A2D")) > _Roof.ParValue("BAYDOWNDEPTH"))
                {
                    p.AddError("Długość kalenicy wykuszu nie może być mniejsza!");
                }
            }
            return !p.HasError();
        }

        /// <summary>
        /// Has no rule of its own and only reports errors already attached to A1U.
        /// </summary>
        private bool CheckA1U()
        {
            return !_Roof.Param("A1U").HasError();
        }

        /// <summary>
        /// Up-side counterpart of CheckA2D, using A2U, BAYLUP and BAYUPDEPTH. It follows the same
        /// order of steps and returns early the same way when the bay ridge is too high.
        /// </summary>
        private bool CheckA2U()
        {
            ModernRoofParam hp = _Roof.ParamsList.Where(rp => rp.RoofParamCode == "ALFA").FirstOrDefault();
            ModernRoofParam p = _Roof.Param("A2U");
            if (_Roof.ParControlValue("BAYUP"))
            {
                if (_Roof.SlopeType == (int)SlopeType.Real)
                {
                    double result = Math.Round(0.5 * TriagleBase / Math.Cos(DemandCalculator.Core.Math.ToRadians(hp.Value)), 1);
                    _Roof.SetParValueAndDefault("L", result);
                    double res2 = 0.5 * _Roof.ParValue("A2U") / Math.Cos(DemandCalculator.Core.Math.ToRadians(_Roof.ParValue("BAYALFA")));
                    _Roof.SetParValue("BAYLUP", res2);
                    if (Math.Sin(DemandCalculator.Core.Math.ToRadians(_Roof.ParValue("BAYALFA"))) * _Roof.ParValue("BAYLUP") > this.Height)
                    {
                        p.AddError("Kalenica wykuszu nie może być wyżej od kalenicy głównej!");
                        return false;
                    }
                    else if (_Roof.ParValue("A2U") / 2.0 > _Roof.ParValue("BAYLUP"))
                    {
                        p.AddError("Wyliczone nachylenie połaci nie może być ujemne!");
                    }
                }
                RecalculateSlopeParams();
                if (G(_Roof.ParValue("A2U")) > _Roof.ParValue("BAYUPDEPTH"))
                {
                    p.AddError("Długość kalenicy wykuszu nie może być mniejsza!");
                }
            }
            return !p.HasError();
        }

        /// <summary>
        /// Same rules as CheckBAYLDOWN, applied to the up bay's slope length BAYLUP.
        /// </summary>
        private bool CheckBAYLUP()
        {
            ModernRoofParam p = _Roof.Param("BAYLUP");
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                if (Math.Sin(DemandCalculator.Core.Math.ToRadians(_Roof.ParValue("BAYALFA"))) * _Roof.ParValue("BAYLUP") > this.Height)
                {
                    p.AddError("Kalenica wykuszu nie może być wyżej od kalenicy głównej!");
                    return false;
                }
                RecalculateSlopeParams();
            }
            if (_Roof.ParValue("BAYALFA") < 4 || _Roof.ParValue("BAYALFA") > 65)
                p.AddError(Localization.LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", this.LangID));
            return !p.HasError();
        }

        /// <summary>
        /// Runs when the up bay switch is edited. Turning it on copies the main slope into BAYALFA
        /// and centres the bay by setting A2U to A minus A1U twice (1200 − 2 × 400 = 400 with the
        /// defaults). It then sets BAYLUP to half that width over cos ALFA. Turning it off changes
        /// nothing here, and the method never reports a failure.
        /// </summary>
        private bool CheckBAYUP()
        {
            if (_Roof.ParControlValue("BAYUP"))
            {
                double val = _Roof.ParValue("ALFA");
                _Roof.SetParValue("BAYALFA", val);
                _Roof.SetupSlopeParam("BAYALFA");
                _Roof.SetParValueAndDefault("A2U", Math.Round(_Roof.ParValue("A") - _Roof.ParValue("A1U") - _Roof.ParValue("A1U"), 1));
                double res = 0.5 * _Roof.ParValue("A2U") / Math.Cos(DemandCalculator.Core.Math.ToRadians(val));
                _Roof.SetParValue("BAYLUP", res);
                _Roof.SetDefaultParValue("BAYLUP", res);
            }
            return true;
        }

        /// <summary>
        /// Down-side counterpart of CheckBAYUP, centring A2D between two A1D margins and deriving
        /// BAYLDOWN from it.
        /// </summary>
        private bool CheckBAYDOWN()
        {
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                double val = _Roof.ParValue("ALFA");
                _Roof.SetParValue("BAYALFA", val);
                _Roof.SetupSlopeParam("BAYALFA");
                _Roof.SetParValueAndDefault("A2D", Math.Round(_Roof.ParValue("A") - _Roof.ParValue("A1D") - _Roof.ParValue("A1D"), 1));
                double res = 0.5 * _Roof.ParValue("A2D") / Math.Cos(DemandCalculator.Core.Math.ToRadians(val));
                _Roof.SetParValue("BAYLDOWN", res);
                _Roof.SetDefaultParValue("BAYLDOWN", res);
            }
            return true;
        }

        /// <summary>
        /// Left-side counterpart on side B: B2L = B − 2 × B1L, for example 800 − 2 × 250 = 300, and
        /// BAYLLEFT = 150 / cos ALFA ≈ 180.9 at 34°. Both are stored as value and default.
        /// </summary>
        private bool CheckBAYLEFT()
        {
            if (_Roof.ParControlValue("BAYLEFT"))
            {
                double val = _Roof.ParValue("ALFA");
                _Roof.SetParValue("BAYALFA", val);
                _Roof.SetupSlopeParam("BAYALFA");
                _Roof.SetParValueAndDefault("B2L", Math.Round(_Roof.ParValue("B") - _Roof.ParValue("B1L") - _Roof.ParValue("B1L"), 1));
                double res = 0.5 * _Roof.ParValue("B2L") / Math.Cos(DemandCalculator.Core.Math.ToRadians(val));
                _Roof.SetParValueAndDefault("BAYLLEFT", res);
            }
            return true;
        }

        /// <summary>
        /// Right-side counterpart, centring B2R between two B1R margins and deriving BAYLRIGHT.
        /// </summary>
        private bool CheckBAYRIGHT()
        {
            if (_Roof.ParControlValue("BAYRIGHT"))
            {
                double val = _Roof.ParValue("ALFA");
                _Roof.SetParValue("BAYALFA", val);
                _Roof.SetupSlopeParam("BAYALFA");
                _Roof.SetParValueAndDefault("B2R", Math.Round(_Roof.ParValue("B") - _Roof.ParValue("B1R") - _Roof.ParValue("B1R"), 1));
                double res = 0.5 * _Roof.ParValue("B2R") / Math.Cos(DemandCalculator.Core.Math.ToRadians(val));
                _Roof.SetParValueAndDefault("BAYLRIGHT", res);
            }
            return true;
        }

        /// <summary>
        /// While BAYUP is on, the up bay depth must lie between G(A2U) and 2500.
        /// </summary>
        private bool CheckBAYUPDEPTH()
        {
            ModernRoofParam p = _Roof.Param("BAYUPDEPTH");
            if (_Roof.ParControlValue("BAYUP"))
            {
                if (_Roof.ParValue("BAYUPDEPTH") > 2500)
                    p.AddError(String.Format(Localization.LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", this.LangID), 2500));
                if (this.G(_Roof.ParValue("A2U")) > _Roof.ParValue("BAYUPDEPTH"))
                {
                    p.AddError("Długość kalenicy wykuszu nie może być mniejsza!");
                }
            }
            return !p.HasError();
        }

        /// <summary>
        /// Adds no rule for B1L itself. In Real mode it refreshes L as value and default from ALFA,
        /// as 0.5 × min(A, B) / cos ALFA rounded to 0.1.
        /// </summary>
        private bool CheckB1L()
        {
            ModernRoofParam p = _Roof.Param("B1L");
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                var hp = _Roof.ParamsList.Where(rp => rp.RoofParamCode == "ALFA").FirstOrDefault();
                double result = Math.Round(0.5 * TriagleBase / Math.Cos(DemandCalculator.Core.Math.ToRadians(hp.Value)), 1);
                _Roof.SetParValueAndDefault("L", result);
            }
            return !p.HasError();
        }

        /// <summary>
        /// Left-side counterpart of CheckA2D, using B2L, BAYLLEFT and BAYLEFTDEPTH, with the same
        /// ridge height, cosine and depth rules.
        /// </summary>
        private bool CheckB2L()
        {
            ModernRoofParam hp = _Roof.ParamsList.Where(rp => rp.RoofParamCode == "ALFA").FirstOrDefault();
            ModernRoofParam p = _Roof.Param("B2L");
            if (_Roof.ParControlValue("BAYLEFT"))
            {
                if (_Roof.SlopeType == (int)SlopeType.Real)
                {
                    double result = Math.Round(0.5 * TriagleBase / Math.Cos(DemandCalculator.Core.Math.ToRadians(hp.Value)), 1);
                    _Roof.SetParValueAndDefault("L", result);
                    double res2 = 0.5 * _Roof.ParValue("B2L") / Math.Cos(DemandCalculator.Core.Math.ToRadians(_Roof.ParValue("BAYALFA")));
                    _Roof.SetParValue("BAYLLEFT", res2);
                    if (Math.Sin(DemandCalculator.Core.Math.ToRadians(_Roof.ParValue("BAYALFA"))) * _Roof.ParValue("BAYLLEFT") > this.Height)
                    {
                        p.AddError("Kalenica wykuszu nie może być wyżej od kalenicy głównej!");
                        return false;
                    }
                    else if (_Roof.ParValue("B2L") / 2.0 > _Roof.ParValue("BAYLLEFT"))
                    {
                        p.AddError("Wyliczone nachylenie połaci nie może być ujemne!");
                    }
                }
                RecalculateSlopeParams();
                if (G(_Roof.ParValue("B2L")) > _Roof.ParValue("BAYLEFTDEPTH"))
                {
                    p.AddError("Długość kalenicy wykuszu nie może być mniejsza!");
                }
            }
            return !p.HasError();
        }

        /// <summary>
        /// Same rules as CheckBAYLDOWN, applied to the left bay's slope length BAYLLEFT.
        /// </summary>
        private bool CheckBAYLLEFT()
        {
            ModernRoofParam p = _Roof.Param("BAYLLEFT");
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                if (Math.Sin(DemandCalculator.Core.Math.ToRadians(_Roof.ParValue("BAYALFA"))) * _Roof.ParValue("BAYLLEFT") > this.Height)
                {
                    p.AddError("Kalenica wykuszu nie może być wyżej od kalenicy głównej!");
                    return false;
                }
                RecalculateSlopeParams();
            }
            if (_Roof.ParValue("BAYALFA") < 4 || _Roof.ParValue("BAYALFA") > 65)
                p.AddError(Localization.LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", this.LangID));
            return !p.HasError();
        }

        /// <summary>
        /// While BAYLEFT is on, the left bay depth must lie between G(B2L) and 2500.
        /// </summary>
        private bool CheckBAYLEFTDEPTH()
        {
            ModernRoofParam p = _Roof.Param("BAYLEFTDEPTH");
            if (_Roof.ParControlValue("BAYLEFT"))
            {
                if (_Roof.ParValue("BAYLEFTDEPTH") > 2500)
                    p.AddError(String.Format(Localization.LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", this.LangID), 2500));
                if (this.G(_Roof.ParValue("B2L")) > p.Value)
                {
                    p.AddError("Długość kalenicy wykuszu nie może być mniejsza!");
                }
            }
            return !p.HasError();
        }

        /// <summary>
        /// Like CheckB1L: it has no rule for B1R and only refreshes L in Real mode.
        /// </summary>
        private bool CheckB1R()
        {
            ModernRoofParam p = _Roof.Param("B1R");
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                var hp = _Roof.ParamsList.Where(rp => rp.RoofParamCode == "ALFA").FirstOrDefault();
                double result = Math.Round(0.5 * TriagleBase / Math.Cos(DemandCalculator.Core.Math.ToRadians(hp.Value)), 1);
                _Roof.SetParValueAndDefault("L", result);
            }
            return !p.HasError();
        }

        /// <summary>
        /// Right-side counterpart of CheckA2D, using B2R, BAYLRIGHT and BAYRIGHTDEPTH.
        /// </summary>
        private bool CheckB2R()
        {
            ModernRoofParam hp = _Roof.ParamsList.Where(rp => rp.RoofParamCode == "ALFA").FirstOrDefault();
            ModernRoofParam p = _Roof.Param("B2R");
            if (_Roof.ParControlValue("BAYRIGHT"))
            {
                if (_Roof.SlopeType == (int)SlopeType.Real)
                {
                    double result = Math.Round(0.5 * TriagleBase / Math.Cos(DemandCalculator.Core.Math.ToRadians(hp.Value)), 1);
                    _Roof.SetParValueAndDefault("L", result);
                    double res2 = 0.5 * _Roof.ParValue("B2R") / Math.Cos(DemandCalculator.Core.Math.ToRadians(_Roof.ParValue("BAYALFA")));
                    _Roof.SetParValue("BAYLRIGHT", res2);
                    if (Math.Sin(DemandCalculator.Core.Math.ToRadians(_Roof.ParValue("BAYALFA"))) * _Roof.ParValue("BAYLRIGHT") > this.Height)
                    {
                        p.AddError("Kalenica wykuszu nie może być wyżej od kalenicy głównej!");
                        return false;
                    }
                    else if (_Roof.ParValue("B2R") / 2.0 > _Roof.ParValue("BAYLRIGHT"))
                    {
                        p.AddError("Wyliczone nachylenie połaci nie może być ujemne!");
                    }
                }
                RecalculateSlopeParams();
                if (G(_Roof.ParValue("B2R")) > _Roof.ParValue("BAYRIGHTDEPTH"))
                {
                    p.AddError("Długość kalenicy wykuszu nie może być mniejsza!");
                }
            }
            return !p.HasError();
        }

        /// <summary>
        /// Same rules as CheckBAYLDOWN, applied to the right bay's slope length BAYLRIGHT.
        /// </summary>
        private bool CheckBAYLRIGHT()
        {
            ModernRoofParam p = _Roof.Param("BAYLRIGHT");
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                if (Math.Sin(DemandCalculator.Core.Math.ToRadians(_Roof.ParValue("BAYALFA"))) * _Roof.ParValue("BAYLRIGHT") > this.Height)
                {
                    p.AddError("Kalenica wykuszu nie może być wyżej od kalenicy głównej!");
                    return false;
                }
                RecalculateSlopeParams();
            }
            if (_Roof.ParValue("BAYALFA") < 4 || _Roof.ParValue("BAYALFA") > 65)
                p.AddError(Localization.LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", this.LangID));
            return !p.HasError();
        }

        /// <summary>
        /// While BAYRIGHT is on, the right bay depth must lie between G(B2R) and 2500.
        /// </summary>
        private bool CheckBAYRIGHTDEPTH()
        {
            ModernRoofParam p = _Roof.Param("BAYRIGHTDEPTH");
            if (_Roof.ParControlValue("BAYRIGHT"))
            {
                if (_Roof.ParValue("BAYRIGHTDEPTH") > 2500)
                    p.AddError(String.Format(Localization.LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", this.LangID), 2500));
                if (this.G(_Roof.ParValue("B2R")) > _Roof.ParValue("BAYRIGHTDEPTH"))
                {
                    p.AddError("Długość kalenicy wykuszu nie może być mniejsza!");
                }
            }
            return !p.HasError();
        }

        /// <summary>
        /// Caps A at 6000. In Real mode a new A can change min(A, B), so L is recomputed from ALFA
        /// and stored as value and default. For example, A = 700 with B = 800 gives 0.5 × 700 / cos
        /// 34° ≈ 422.2.
        /// </summary>
        private bool CheckA()
        {
            ModernRoofParam hp = _Roof.ParamsList.Where(rp => rp.RoofParamCode == "ALFA").FirstOrDefault();
            ModernRoofParam p = _Roof.Param("A");
            if (p.Value > 6000)
                p.AddError(String.Format(Localization.LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", this.LangID), 6000));
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                double result = Math.Round(0.5 * TriagleBase / Math.Cos(DemandCalculator.Core.Math.ToRadians(hp.Value)), 1);
                _Roof.SetParValue("L", result);
                _Roof.SetDefaultParValue("L", result);
            }
            return !p.HasError();
        }

        /// <summary>
        /// Mirror of CheckA for side B: it applies the same 6000 cap and the same L refresh in Real
        /// mode.
        /// </summary>
        private bool CheckB()
        {
            ModernRoofParam hp = _Roof.ParamsList.Where(rp => rp.RoofParamCode == "ALFA").FirstOrDefault();
            ModernRoofParam p = _Roof.Param("B");
            if (p.Value > 6000)
                p.AddError(String.Format(Localization.LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", this.LangID), 6000));
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                double result = Math.Round(0.5 * TriagleBase / Math.Cos(DemandCalculator.Core.Math.ToRadians(hp.Value)), 1);
                _Roof.SetParValue("L", result);
                _Roof.SetDefaultParValue("L", result);
            }
            return !p.HasError();
        }

        /// <summary>
        /// Entry point for validating one edited parameter. The code selects the matching check,
        /// whose result says whether that parameter is free of errors. A null parameter counts as
        /// valid. A code without a case falls through to whether any parameter on the roof has an
        /// error.
        /// </summary>
        public bool CheckParamsValid(ModernRoofParam param)
        {
            if (param == null)
                return true;
            // Both slope parameters are set up before any check reads ALFA or BAYALFA.
            _Roof.SetupSlopeParam("ALFA");
            _Roof.SetupSlopeParam("BAYALFA");
            switch (param.RoofParamCode)
            {
                case "L":
                    return CheckL();
                case "ALFA":
                    return CheckALFA();
                case "ALFA_PROC":
                    return CheckALFA_PROC();
                case "BAYALFA":
                    return CheckBAYALFA();
                case "BAYALFA_PROC":
                    return CheckBAYALFA_PROC();

                case "BAYUP":
                    return CheckBAYUP();
                case "BAYDOWN":
                    return CheckBAYDOWN();
                case "BAYLEFT":
                    return CheckBAYLEFT();
                case "BAYRIGHT":
                    return CheckBAYRIGHT();
                case "A":
                    return CheckA();
                case "B":
                    return CheckB();
                case "A1D":
                    return CheckA1D();
                case "A2D":
                    return CheckA2D();
                case "BAYLDOWN":
                    return CheckBAYLDOWN();
                case "BAYDOWNDEPTH":
                    return CheckBAYDOWNDEPTH();
                case "A1U":
                    return CheckA1U();
                case "A2U":
                    return CheckA2U();
                case "BAYLUP":
                    return CheckBAYLUP();
                case "BAYUPDEPTH":
                    return CheckBAYUPDEPTH();
                case "B1L":
                    return CheckB1L();
                case "B2L":
                    return CheckB2L();
                case "BAYLLEFT":
                    return CheckBAYLLEFT();
                case "BAYLEFTDEPTH":
                    return CheckBAYLEFTDEPTH();
                case "B1R":
                    return CheckB1R();
                case "B2R":
                    return CheckB2R();
                case "BAYLRIGHT":
                    return CheckBAYLRIGHT();
                case "BAYRIGHTDEPTH":
                    return CheckBAYRIGHTDEPTH();
            }
            return !_Roof.HasErrorsInParams();
        }

        /// <summary>
        /// The shorter side, min(A, B). Half of it is the horizontal run from eave to ridge, and
        /// the faces on this side close as triangles in BuildMainOutline.
        /// </summary>
        private double TriagleBase
        {
            get
            {
                if (_Roof.ParValue("B") > _Roof.ParValue("A"))
                    return _Roof.ParValue("A");
                else
                    return _Roof.ParValue("B");
            }
        }

        /// <summary>
        /// The longer side, max(A, B).
        /// </summary>
        private double TrapezBase
        {
            get
            {
                if (_Roof.ParValue("A") > _Roof.ParValue("B"))
                    return _Roof.ParValue("A");
                else
                    return _Roof.ParValue("B");
            }
        }

        private double SlopeBay
        {
            get
            {
                return _Roof.ParValue("BAYALFA");
            }
        }

        private double SlopeMain
        {
            get
            {
                return _Roof.ParValue("ALFA");
            }
        }

        private double A
        {
            get
            {
                return _Roof.ParValue("A");
            }
        }

        private double B
        {
            get
            {
                return _Roof.ParValue("B");
            }
        }

        /// <summary>
        /// Horizontal distance into the main face at which the main slope rises to the bay ridge
        /// height. p2 is that ridge height for a bay of width pa2, and paf2 = p2 / sin ALFA is the
        /// matching length up the main slope. The square root then leaves p2 / tan ALFA. With
        /// BAYALFA = ALFA = 34° and pa2 = 400, p2 ≈ 134.9 and the result is 200.0, rounded to 0.1.
        /// </summary>
        private double G(double pa2)
        {
            double p2 = Math.Tan(DemandCalculator.Core.Math.ToRadians(SlopeBay)) * (pa2 / 2);
            double paf2 = p2 / Math.Cos(DemandCalculator.Core.Math.ToRadians(90 - SlopeMain));
            return Math.Round(Math.Sqrt(paf2 * paf2 - p2 * p2), 1);
        }

        /// <summary>
        /// Main ridge height: half the shorter side times tan ALFA. The defaults give 400 × tan 34°
        /// ≈ 269.8, and every bay ridge is checked against this value.
        /// </summary>
        private double Height
        {
            get
            {
                double slopeMainRad = Math.PI / 180.0 * SlopeMain;
                if (A > B)
                    return 0.5 * B * Math.Tan(slopeMainRad);
                else
                    return 0.5 * A * Math.Tan(slopeMainRad);
            }
        }

        /// <summary>
        /// Adds the two sloped faces of one bay. bayMeasures holds, in order, the bay width, the
        /// bay depth, the bay slope length and the side margin. As a result, the variable depth
        /// holds the margin (the fourth entry) and w holds the bay depth (the second).
        /// </summary>
        private void BuildBayOutlines(ModernShapeBuilder builder, double rotation1, double rotation2, string[] bayMeasures)
        {
            double depth = _Roof.ParValue(bayMeasures[3]);
            double dw = _Roof.ParValue(bayMeasures[0]);
            double w = _Roof.ParValue(bayMeasures[1]);
            double wy = _Roof.ParValue(bayMeasures[2]);

            // h = G(width) is the part of the bay depth lying inside the main face. Each face runs
            // w along and wy up the slope, with one corner shifted by h.
            double h = G(dw);
            double offsetx1 = 0;
            double offsety1 = 0;
            double offsetx2 = 0;
            double offsety2 = 0;
            // Offsets depend on which side the bay sits on, chosen by the slope length name
            // BuildIt passes; any other name leaves both faces at the origin. Down bay with the
            // defaults (margin 400, width 400, depth 300, h 200): face 1 starts at (200, 0) and
            // face 2 at (800, 100).
            switch (bayMeasures[2])
            {
                case "BAYLDOWN":
                    offsetx1 = -h + depth;
                    offsety1 = 0;
                    offsetx2 = depth + dw;
                    offsety2 = w - h;
                    break;

                case "BAYLUP":
                    offsetx1 = this.A - depth - h;
                    offsety1 = -B;
                    offsetx2 = this.A - depth - dw;
                    offsety2 = -B - (w - h);
                    break;

                case "BAYLLEFT":
                    offsetx1 = -h;
                    offsety1 = -B + depth;
                    offsetx2 = -(w - h);
                    offsety2 = -B + (depth + dw);
                    break;

                case "BAYLRIGHT":
                    offsetx1 = this.A - w + (w - h);
                    offsety1 = -depth;
                    offsetx2 = this.A + (w - h);
                    offsety2 = -depth - dw;
                    break;
            }
            
            // Both faces use the bay slope and the roof's eave depth and facade height. BuildIt
            // passes rotation pairs 180° apart, so the two faces point opposite ways.
            var bay1 = builder.NewOutline(_Roof.ParValue("BAYALFA"), 2, _Roof.EaveDepth, _Roof.EaveDepth, rotation1, offsetx1, offsety1, _Roof.FasadeHeight);
            var od1 = builder.NewShape(bay1);
            // Each AddVectorReal call continues from the point the previous call returned.
            var res = builder.AddVectorReal(od1, h, 0.0, new Vector2(0, 0));
            res = builder.AddVectorReal(od1, X: res.X, Y: res.Y, new Vector2(DoubleConversions.ToFloat(w - h), 0));
            res = builder.AddVectorReal(od1, X: res.X, Y: res.Y, new Vector2(0, DoubleConversions.ToFloat(wy)));
            res = builder.AddVectorReal(od1, X: res.X, Y: res.Y, new Vector2(DoubleConversions.ToFloat(-w), 0));

            var bay2 = builder.NewOutline(_Roof.ParValue("BAYALFA"), 2, _Roof.EaveDepth, _Roof.EaveDepth, rotation2, offsetx2, offsety2, _Roof.FasadeHeight);
            var od2 = builder.NewShape(bay2);
            res = builder.AddVectorReal(od2, 0, 0.0, new Vector2(0, 0));
            res = builder.AddVectorReal(od2, X: res.X, Y: res.Y, new Vector2(DoubleConversions.ToFloat(w - h), 0));
            res = builder.AddVectorReal(od2, X: res.X, Y: res.Y, new Vector2(DoubleConversions.ToFloat(h), DoubleConversions.ToFloat(wy)));
            res = builder.AddVectorReal(od2, X: res.X, Y: res.Y, new Vector2(DoubleConversions.ToFloat(-w), 0));
        }

        /// <summary>
        /// Adds one main face along a side of length baseFigure, reading only the first two names
        /// in bayMeasures. With a bay on that side the eave is split into margin bm1, a notch over
        /// bay width bm2 that rises by hh and falls back, and the remainder bm3. The edge then
        /// climbs to the ridge.
        /// </summary>
        private void BuildMainOutline(ModernShapeBuilder builder, double baseFigure, double rotation, double offsetx, double offsety,
            bool controlBay, string[] bayMeasures)
        {
            double bm1 = _Roof.ParValue(bayMeasures[0]);
            double bm2 = _Roof.ParValue(bayMeasures[1]);
            // Remainder of the side after the margin and the bay width; 1200 − 400 − 400 = 400
            // with the defaults.
            double bm3 = baseFigure - bm1 - bm2;
            var main1 = builder.NewOutline(_Roof.ParValue("ALFA"), 2, _Roof.EaveDepth, _Roof.EaveDepth, rotation, offsetx, offsety, _Roof.FasadeHeight);
            var od1 = builder.NewShape(main1);
            var res = builder.AddVectorReal(od1, 0.0, 0.0, new Vector2(0, 0));
            // The shorter side; half of it is the horizontal step to the ridge.
            var res1 = _Roof.ParValue("A") > _Roof.ParValue("B") ? _Roof.ParValue("B") : _Roof.ParValue("A");
            if (controlBay)
            {
                ModernRoofParam ba = _Roof.Param("BAYALFA");
                ModernRoofParam a = _Roof.Param("ALFA");
                // hh = tan(BAYALFA) × bm2/2 / sin(ALFA), the bay ridge height carried up the main
                // slope, matching paf2 in G. The defaults give 134.9 / 0.559 ≈ 241.2.
                var hh = Math.Tan(DemandCalculator.Core.Math.ToRadians(ba.Value)) * (bm2/2) / Math.Cos(DemandCalculator.Core.Math.ToRadians(90 - a.Value));
                res = builder.AddVectorReal(od1, X: res.X, Y: res.Y, new Vector2(DoubleConversions.ToFloat(bm1), 0));
                res = builder.AddVectorReal(od1, X: res.X, Y: res.Y, new Vector2(DoubleConversions.ToFloat(bm2) / 2, DoubleConversions.ToFloat(hh)));
                res = builder.AddVectorReal(od1, X: res.X, Y: res.Y, new Vector2(DoubleConversions.ToFloat(bm2) / 2, -DoubleConversions.ToFloat(hh)));
                res = builder.AddVectorReal(od1, X: res.X, Y: res.Y, new Vector2(DoubleConversions.ToFloat(bm3), 0));
            }
            else
            {
                res = builder.AddVectorReal(od1, X: res.X, Y: res.Y, new Vector2(DoubleConversions.ToFloat(baseFigure), 0));
            }
            // Climbs to the ridge: back by half the shorter side and up by L.
            res = builder.AddVectorReal(od1, X: res.X, Y: res.Y, new Vector2(DoubleConversions.ToFloat(-0.5 * res1), DoubleConversions.ToFloat(_Roof.ParValue("L"))));
            // Only the longer side has a ridge edge, of baseFigure − min(A, B), for example 1200 −
            // 800 = 400 for the A faces. The B faces end as triangles.
            if (baseFigure > res1)
                res = builder.AddVectorReal(od1, X: res.X, Y: res.Y, new Vector2(-DoubleConversions.ToFloat(baseFigure - res1), 0));
        }
        /// <summary>
        /// Resets the margin and width of any left or right side without a bay to a third of B,
        /// rounded to 0.1 (800 / 3 gives 266.7), as both value and default. Sides with a bay keep
        /// their entries, and with both bays on nothing changes.
        /// </summary>
        private void RecalculateBaysLeftAndRight()
        {
            //recalculate B2L and B2R
            if (_Roof.ParControlValue("BAYLEFT"))
            {
                if (!_Roof.ParControlValue("BAYRIGHT"))
                {
                    _Roof.SetParValueAndDefault("B2R", Math.Round(_Roof.Param("B").Value / 3.0, 1));
                    _Roof.SetParValueAndDefault("B1R", Math.Round(_Roof.Param("B").Value / 3.0, 1));
                }
            }
            else
            {
                if (_Roof.ParControlValue("BAYRIGHT"))
                {
                    _Roof.SetParValueAndDefault("B2L", Math.Round(_Roof.Param("B").Value / 3.0, 1));
                    _Roof.SetParValueAndDefault("B1L", Math.Round(_Roof.Param("B").Value / 3.0, 1));
                }
                else
                {
                    _Roof.SetParValueAndDefault("B2L", Math.Round(_Roof.Param("B").Value / 3.0, 1));
                    _Roof.SetParValueAndDefault("B1L", Math.Round(_Roof.Param("B").Value / 3.0, 1));
                    _Roof.SetParValueAndDefault("B2R", Math.Round(_Roof.Param("B").Value / 3.0, 1));
                    _Roof.SetParValueAndDefault("B1R", Math.Round(_Roof.Param("B").Value / 3.0, 1));
                }
            }
        }

        /// <summary>
        /// Same reset along A for the up and down sides: 1200 / 3 gives 400. Because
        /// RecalculateSlopeParams runs this first, edits to the margins of a side without a bay do
        /// not survive it.
        /// </summary>
        private void RecalculateBaysUpAndDown()
        {
            //recalculate A2U and A2D
            if (_Roof.ParControlValue("BAYUP"))
            {
                if (!_Roof.ParControlValue("BAYDOWN"))
                {
                    _Roof.SetParValueAndDefault("A2D", Math.Round(_Roof.Param("A").Value / 3.0, 1));
                    _Roof.SetParValueAndDefault("A1D", Math.Round(_Roof.Param("A").Value / 3.0, 1));
                }
            }
            else
            {
                if (_Roof.ParControlValue("BAYDOWN"))
                {
                    _Roof.SetParValueAndDefault("A2U", Math.Round(_Roof.Param("A").Value / 3.0, 1));
                    _Roof.SetParValueAndDefault("A1U", Math.Round(_Roof.Param("A").Value / 3.0, 1));
                }
                else
                {
                    _Roof.SetParValueAndDefault("A2U", Math.Round(_Roof.Param("A").Value / 3.0, 1));
                    _Roof.SetParValueAndDefault("A1U", Math.Round(_Roof.Param("A").Value / 3.0, 1));
                    _Roof.SetParValueAndDefault("A2D", Math.Round(_Roof.Param("A").Value / 3.0, 1));
                    _Roof.SetParValueAndDefault("A1D", Math.Round(_Roof.Param("A").Value / 3.0, 1));
                }
            }
        }

        /// <summary>
        /// True when at least one of the four bay switches is on.
        /// </summary>
        private bool AnyBayOn
        {
            get
            {
                return (_Roof.ParControlValue("BAYLEFT") || _Roof.ParControlValue("BAYRIGHT") || _Roof.ParControlValue("BAYUP") || _Roof.ParControlValue("BAYDOWN"));
            }
        }

        /// <summary>
        /// Slope length of the first bay, in the order down, up, left, right, whose switch is on
        /// and whose switch parameter is visible. It returns 0 if none qualifies.
        /// </summary>
        private double VisibleBayL
        {
            get
            {
                if (_Roof.ParControlValue("BAYDOWN") && _Roof.Param("BAYDOWN").Visible)
                    return _Roof.ParValue("BAYLDOWN");
                else if (_Roof.ParControlValue("BAYUP") && _Roof.Param("BAYUP").Visible)
                    return _Roof.ParValue("BAYLUP");
                else if (_Roof.ParControlValue("BAYLEFT") && _Roof.Param("BAYLEFT").Visible)
                    return _Roof.ParValue("BAYLLEFT");
                else if (_Roof.ParControlValue("BAYRIGHT") && _Roof.Param("BAYRIGHT").Visible)
                    return _Roof.ParValue("BAYLRIGHT");
                else
                    return 0;
            }
        }

        /// <summary>
        /// Half the width of the same bay VisibleBayL picks, chosen by identical tests so the two
        /// values stay paired.
        /// </summary>
        private double VisibleBayHalfBase
        {
            get
            {
                if (_Roof.ParControlValue("BAYDOWN") && _Roof.Param("BAYDOWN").Visible)
                    return _Roof.ParValue("A2D") / 2;
                else if (_Roof.ParControlValue("BAYUP") && _Roof.Param("BAYUP").Visible)
                    return _Roof.ParValue("A2U") / 2;
                else if (_Roof.ParControlValue("BAYLEFT") && _Roof.Param("BAYLEFT").Visible)
                    return _Roof.ParValue("B2L") / 2;
                else if (_Roof.ParControlValue("BAYRIGHT") && _Roof.Param("BAYRIGHT").Visible)
                    return _Roof.ParValue("B2R") / 2;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Sets a bay slope length from its width and slope as half the width over cos slope,
        /// rounded to 0.1, stored as value and default. A width of 400 at 34° gives 241.2.
        /// </summary>
        private void SetBayLbySlope(string basePar, string lPar, double slope)
        {
            double result = _Roof.ParValue(basePar) / 2.0 / Math.Cos(DemandCalculator.Core.Math.ToRadians(slope));
            _Roof.SetParValue(lPar, Math.Round(result, 1));
            _Roof.SetDefaultParValue(lPar, Math.Round(result, 1));
        }

        /// <summary>
        /// For each bay that is on, raises its depth to G(width) when the depth is shorter, so the
        /// depth rule in the checks holds after a slope change. Depths are never reduced here.
        /// </summary>
        private void EnlongeBayDepths()
        {
            if (_Roof.ParControlValue("BAYLEFT"))
            {
                double h = this.G(_Roof.ParValue("B2L"));
                if (h > _Roof.ParValue("BAYLEFTDEPTH"))
                {
                    _Roof.SetParValue("BAYLEFTDEPTH", h);
                    _Roof.SetDefaultParValue("BAYLEFTDEPTH", h);
                }
            }
            if (_Roof.ParControlValue("BAYRIGHT"))
            {
                double h = this.G(_Roof.ParValue("B2R"));
                if (h > _Roof.ParValue("BAYRIGHTDEPTH"))
                {
                    _Roof.SetParValue("BAYRIGHTDEPTH", h);
                    _Roof.SetDefaultParValue("BAYRIGHTDEPTH", h);
                }
            }
            if (_Roof.ParControlValue("BAYUP"))
            {
                double h = this.G(_Roof.ParValue("A2U"));
                if (h > _Roof.ParValue("BAYUPDEPTH"))
                {
                    _Roof.SetParValue("BAYUPDEPTH", h);
                    _Roof.SetDefaultParValue("BAYUPDEPTH", h);
                }
            }
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                double h = this.G(_Roof.ParValue("A2D"));
                if (h > _Roof.ParValue("BAYDOWNDEPTH"))
                {
                    _Roof.SetParValue("BAYDOWNDEPTH", h);
                    _Roof.SetDefaultParValue("BAYDOWNDEPTH", h);
                }
            }
        }

        /// <summary>
        /// Rederives values that follow from others. It first resets the margins of sides without
        /// bays, then, by slope mode, either derives the slopes from the lengths or the lengths
        /// from the slopes. It is public and is also called from many of the checks.
        /// </summary>
        public void RecalculateSlopeParams()
        {
            RecalculateBaysUpAndDown();
            RecalculateBaysLeftAndRight();

            var p1 = _Roof.ParamsList.Where(p => p.RoofParamCode == "ALFA").FirstOrDefault();
            var p2 = _Roof.ParamsList.Where(p => p.RoofParamCode == "BAYALFA").FirstOrDefault();
            var pl = _Roof.ParamsList.Where(p => p.RoofParamCode == "L").FirstOrDefault();
            switch ((SlopeType)_Roof.SlopeType)
            {
                // Derives the main slope from L: ALFA = acos(0.5 × min(A, B) / L), for example
                // acos(400 / 482.5) ≈ 34.0°. An L under half the base makes the ratio exceed 1,
                // and Math.Acos then returns NaN.
                case SlopeType.Specified:
                    {
                        double pl1 = Math.Acos(0.5 * TriagleBase / pl.Value);
                        _Roof.SetParValue("ALFA", Math.Round(DemandCalculator.Core.Math.ToDegrees(pl1), 1));
                        if (AnyBayOn)
                        {
                            // The bay slope comes from the one visible bay length; if no bay
                            // passes VisibleBayL's tests, both values are 0 and the ratio is NaN.
                            // All four bay lengths are then rewritten from that rounded slope,
                            // including bays that are off, and depths are raised to fit.
                            double res2 = Math.Acos(VisibleBayHalfBase / VisibleBayL);
                            _Roof.SetParValue("BAYALFA", Math.Round(DemandCalculator.Core.Math.ToDegrees(res2), 1));

                            SetBayLbySlope("A2D", "BAYLDOWN", Math.Round(DemandCalculator.Core.Math.ToDegrees(res2), 1));
                            SetBayLbySlope("A2U", "BAYLUP", Math.Round(DemandCalculator.Core.Math.ToDegrees(res2), 1));
                            SetBayLbySlope("B2L", "BAYLLEFT", Math.Round(DemandCalculator.Core.Math.ToDegrees(res2), 1));
                            SetBayLbySlope("B2R", "BAYLRIGHT", Math.Round(DemandCalculator.Core.Math.ToDegrees(res2), 1));
                            EnlongeBayDepths();
                        }
                        break;
                    }
                // Slope-first modes recompute L from ALFA, updating the value but not the default.
                // When a bay is on, all four bay lengths are rebuilt from the current BAYALFA;
                // depths are not adjusted here.
                case SlopeType.ByPercentage:
                case SlopeType.ByDegrees:
                    {
                        double result = 0.5 * TriagleBase / Math.Cos(DemandCalculator.Core.Math.ToRadians(p1.Value));
                        _Roof.SetParValue("L", Math.Round(result, 1));
                        if (AnyBayOn)
                        {
                            SetBayLbySlope("A2D", "BAYLDOWN", p2.Value);
                            SetBayLbySlope("A2U", "BAYLUP", p2.Value);
                            SetBayLbySlope("B2L", "BAYLLEFT", p2.Value);
                            SetBayLbySlope("B2R", "BAYLRIGHT", p2.Value);
                        }
                        break;
                    }
                // Any other mode leaves slopes and lengths as they are, so only the margin resets
                // above take effect.
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the roof geometry from the current values into a new DmdObject with a fresh Guid
        /// and project id 0. On success the object goes to DmdObject and the builder's summary to
        /// RoofInfo. Any exception is caught: its message and stack go to InternalError, a
        /// localized message goes to Error, and false is returned.
        /// </summary>
        public bool BuildIt()
        {
            var roId = new DmdObject();
            roId.DmdObjectID = Guid.NewGuid();
            roId.ObjectName = _Roof.RoofCode;
            roId.RoofProjectID = 0;
            try
            {
                var builder = new ModernShapeBuilder(roId);

                // Each array lists the side's margin, width, remainder, depth and slope length
                // names; BuildMainOutline reads only the first two.
                this.BuildMainOutline(builder, _Roof.ParValue("A"), 0.0, 0.0, 0.0, _Roof.ParControlValue("BAYDOWN"), new string[] { "A1D", "A2D", "A3D", "BAYDOWNDEPTH", "BAYLDOWN" });
                // Offsets place each face's start at a corner of the rectangle, (0, 0), (0, −B),
                // (A, −B) and (A, 0), going round with the rotations 0°, 90°, 180° and 270°.
                this.BuildMainOutline(builder, _Roof.ParValue("B"), 90.0, 0.0, -this.B, _Roof.ParControlValue("BAYLEFT"), new string[] { "B1L", "B2L", "B3L", "BAYLEFTDEPTH", "BAYLLEFT" });
                this.BuildMainOutline(builder, _Roof.ParValue("A"), 180.0, this.A, -this.B, _Roof.ParControlValue("BAYUP"), new string[] { "A1U", "A2U", "A3U", "BAYUPDEPTH", "BAYLUP" });
                this.BuildMainOutline(builder, _Roof.ParValue("B"), 270.0, this.A, 0.0, _Roof.ParControlValue("BAYRIGHT"), new string[] { "B1R", "B2R", "B3R", "BAYRIGHTDEPTH", "BAYLRIGHT" });

                if (_Roof.ParControlValue("BAYDOWN"))
                {
                    // These arrays use a different order from the ones above: width, depth, slope
                    // length, margin, as BuildBayOutlines expects.
                    this.BuildBayOutlines(builder, 90, -90, new string[] { "A2D", "BAYDOWNDEPTH", "BAYLDOWN", "A1D" });
                }
                if (_Roof.ParControlValue("BAYUP"))
                {
                    this.BuildBayOutlines(builder, -90, 90, new string[] { "A2U", "BAYUPDEPTH", "BAYLUP", "A1U" });
                }
                if (_Roof.ParControlValue("BAYLEFT"))
                {
                    this.BuildBayOutlines(builder, 180, 0, new string[] { "B2L", "BAYLEFTDEPTH", "BAYLLEFT", "B1L" });
                }
                if (_Roof.ParControlValue("BAYRIGHT"))
                {
                    this.BuildBayOutlines(builder, 0, 180, new string[] { "B2R", "BAYRIGHTDEPTH", "BAYLRIGHT", "B1R" });
                }
                this.DmdObject = roId;
                _Roof.RoofInfo = builder.GetRoofInfo();
                return true;
            }
            catch (Exception ex)
            {
                _Roof.InternalError = ex.Message + ex.StackTrace;
                _Roof.Error = Localization.LocalizedStrings.GetGlobalResourceString("ROOFDEFINEERROR", LangID);
            }
            return false;
        }

        /// <summary>
        /// Adds one line for the shared bay slope on the first enabled bay among down, up and left,
        /// and adds the same line for both BAYALFA and BAYALFA_PROC. With only the right bay on, no
        /// branch sets the points, so both stay at (0, 0).
        /// </summary>
        private void DescribeBaySlopeMeasures()
        {
            if (!AnyBayOn)
                return;
            float mfx=0f, mfy = 0f, mtx=0f, mty = 0f;
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                // dif is the part of the depth outside the wall line, depth − G. The defaults give
                // 300 − 200 = 100, which puts the line at y = −50 from x = 400 to 600.
                double dif = _Roof.ParValue("BAYDOWNDEPTH") - this.G(_Roof.ParValue("A2D"));
                mfx = DoubleConversions.ToFloat(_Roof.ParValue("A1D"));
                mfy = DoubleConversions.ToFloat(-dif / 2d);
                mtx = DoubleConversions.ToFloat(_Roof.ParValue("A1D") + _Roof.ParValue("A2D") / 2d);
                mty = DoubleConversions.ToFloat(-dif / 2d);
            }
            else if (_Roof.ParControlValue("BAYUP"))
            {
                // The up bay line spans the whole bay width, from A3U to A3U + A2U, at y = B +
                // dif/4.
                double dif = _Roof.ParValue("BAYUPDEPTH") - this.G(_Roof.ParValue("A2U"));
                mfx = DoubleConversions.ToFloat(this.A3U);
                mfy = DoubleConversions.ToFloat(B + dif / 4d);
                mtx = DoubleConversions.ToFloat(this.A3U + _Roof.ParValue("A2U"));
                mty = DoubleConversions.ToFloat(B + dif / 4d);
            }
            else if (_Roof.ParControlValue("BAYLEFT"))
            {
                // Here dif holds G itself, so x works out to −(depth − G)/2, halfway across the
                // part of the bay outside the wall.
                double dif = this.G(_Roof.ParValue("B2L"));
                double bwd = _Roof.ParValue("BAYLEFTDEPTH");
                double bwdd = _Roof.ParValue("BAYLEFTDEPTH") - this.G(_Roof.ParValue("B2L"));
                mfx = DoubleConversions.ToFloat(-bwdd + (bwd-dif) / 2);
                mfy = DoubleConversions.ToFloat(_Roof.ParValue("B") - _Roof.ParValue("B1L") - _Roof.ParValue("B2L")/2);
                mtx = DoubleConversions.ToFloat(-bwdd + (bwd - dif) / 2);
                mty = DoubleConversions.ToFloat(_Roof.ParValue("B") - _Roof.ParValue("B1L"));
            }

            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("BAYALFA"),
                MeasureFrom = new Vector2(
                    mfx, mfy),
                MeasureTo = new Vector2(
                    mtx, mty)
            });
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("BAYALFA_PROC"),
                MeasureFrom = new Vector2(
                    mfx, mfy),
                MeasureTo = new Vector2(
                    mtx, mty)
            });
        }

        /// <summary>
        /// Rebuilds Measures with one dimension line per parameter. The plane places the down side
        /// on y = 0, the up side on y = B, the left side on x = 0 and the right side on x = A.
        /// Lines for every bay are added whether or not the bay is on; only the A and B lines move
        /// outward when the down or left bay is on.
        /// </summary>
        public void DescribeMeasures()
        {
            Measures = new List<ModernRoofParamMeasure>();
            // L is drawn vertically at x = A − min(A, B)/2 over half the shorter side; with the
            // defaults it runs at x = 800 from y = 0 to 400.
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("L"),
                MeasureFrom = new Vector2(DoubleConversions.ToFloat(_Roof.Param("A").Value - this.TriagleBase / 2.0), 0.0f),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(_Roof.Param("A").Value - this.TriagleBase / 2.0), DoubleConversions.ToFloat(this.TriagleBase)/2f)
            });
            // Main slope lines cross the whole width at 40% of B, y = 320 by default. The degree
            // and percent variants share this position.
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("ALFA"),
                MeasureFrom = new Vector2(0, DoubleConversions.ToFloat(0.4 * _Roof.ParValue("B"))),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(_Roof.Param("A").Value), DoubleConversions.ToFloat(0.4 * _Roof.Param("B").Value))
            });
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("ALFA_PROC"),
                MeasureFrom = new Vector2(0, DoubleConversions.ToFloat(0.4 * _Roof.ParValue("B"))),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(_Roof.Param("A").Value), DoubleConversions.ToFloat(0.4 * _Roof.Param("B").Value))
            });
            //-BAYDOWN MEASURES----
            double h = this.G(_Roof.ParValue("A2D"));
            // paBd is how far the down bay stands beyond the wall, depth − G(A2D), which is 100
            // with the defaults. The depth line runs from −paBd to depth − paBd, so a length of G
            // lies inside the rectangle.
            double paBd = _Roof.ParValue("BAYDOWNDEPTH") - h;
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("BAYLDOWN"),
                MeasureFrom = new Vector2(
                    x: DoubleConversions.ToFloat(_Roof.ParValue("A1D")), y: DoubleConversions.ToFloat(-paBd)),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(_Roof.ParValue("A1D") + _Roof.ParValue("A2D")/2d), y: DoubleConversions.ToFloat(-paBd))
            });
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("BAYDOWNDEPTH"),
                MeasureFrom = new Vector2(
                    x: DoubleConversions.ToFloat(_Roof.ParValue("A1D") + _Roof.ParValue("A2D")/2d), y: -DoubleConversions.ToFloat(paBd)),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(_Roof.ParValue("A1D") + _Roof.ParValue("A2D") / 2d), y: DoubleConversions.ToFloat(_Roof.ParValue("BAYDOWNDEPTH") - paBd))
            });
            // Each side measures its margin from a different corner: A1D from x = 0, B1R from y =
            // 0, A1U back from x = A and B1L back from y = B.
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("A1D"),
                MeasureFrom = new Vector2(0, 0),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(_Roof.Param("A1D").Value), 0)
            });
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("A2D"),
                OffsetY = -1,
                MeasureFrom = new Vector2(x: DoubleConversions.ToFloat(_Roof.ParValue("A1D")), y: -DoubleConversions.ToFloat(paBd)),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(_Roof.Param("A1D").Value) + DoubleConversions.ToFloat(_Roof.Param("A2D").Value), y: -DoubleConversions.ToFloat(paBd))
            });
            // With the down bay on, A's line moves below the bay, to y = −paBd − 70, and its
            // offset grows from −1 to −1.25.
            double dy = 0;
            double offy = -1;
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                dy = -paBd - 70;
                offy = -1.25;
            }
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("A"),
                OffsetY = offy,
                MeasureFrom = new Vector2(
                    x: 0, y: DoubleConversions.ToFloat(dy)),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(_Roof.Param("A").Value), y: DoubleConversions.ToFloat(dy))
            });
            //-----
            //-BAYUP MEASURES----
            double h1 = this.G(_Roof.ParValue("A2U"));
            // baU is the up bay's projection beyond y = B, depth − G(A2U), and its lines are drawn
            // at y = B + baU.
            double baU = _Roof.ParValue("BAYUPDEPTH") - h1;
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("BAYLUP"),
                MeasureFrom = new Vector2(
                    x: DoubleConversions.ToFloat(A3U), y: DoubleConversions.ToFloat(B + baU)),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(A3U + _Roof.ParValue("A2U")/2d), y: DoubleConversions.ToFloat(B + baU))
            });
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("BAYUPDEPTH"),
                MeasureFrom = new Vector2(
                    x: DoubleConversions.ToFloat(_Roof.ParValue("A") - _Roof.ParValue("A1U") - _Roof.ParValue("A2U")/2d), y: DoubleConversions.ToFloat(_Roof.ParValue("B") + baU - _Roof.ParValue("BAYUPDEPTH"))),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(_Roof.ParValue("A") - _Roof.ParValue("A1U") - _Roof.ParValue("A2U")/2d), y: DoubleConversions.ToFloat(_Roof.ParValue("B") + baU))
            });
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("A1U"),
                MeasureFrom = new Vector2(DoubleConversions.ToFloat(_Roof.ParValue("A")- _Roof.ParValue("A1U")), DoubleConversions.ToFloat(_Roof.ParValue("B"))),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(_Roof.Param("A").Value), DoubleConversions.ToFloat(_Roof.ParValue("B")))
            });
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("A2U"),
                OffsetY = 1,
                MeasureFrom = new Vector2(x: DoubleConversions.ToFloat(_Roof.ParValue("A") - _Roof.ParValue("A1U") - _Roof.ParValue("A2U")), y: DoubleConversions.ToFloat(_Roof.ParValue("B") + baU)),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(_Roof.ParValue("A") - _Roof.Param("A1U").Value), y:DoubleConversions.ToFloat(_Roof.ParValue("B") + baU))
            });
            //-----
            //-BAYLEFT MEASURES----
            double h2 = this.G(_Roof.ParValue("B2L"));
            // ba3 is the left bay's projection beyond x = 0, and its lines are drawn at x = −ba3.
            double ba3 = _Roof.ParValue("BAYLEFTDEPTH") - h2;
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("BAYLLEFT"),
                MeasureFrom = new Vector2(
                    x: DoubleConversions.ToFloat(-ba3), y: DoubleConversions.ToFloat(_Roof.ParValue("B") - _Roof.ParValue("B1L") - _Roof.ParValue("B2L")/2d)),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(-ba3), y: DoubleConversions.ToFloat(_Roof.ParValue("B") - _Roof.ParValue("B1L")))
            });
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("BAYLEFTDEPTH"),
                MeasureFrom = new Vector2(
                    x: -DoubleConversions.ToFloat(ba3), y: DoubleConversions.ToFloat(B3L + _Roof.ParValue("B2L")/2d)),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(-ba3 + _Roof.ParValue("BAYLEFTDEPTH")), y: DoubleConversions.ToFloat(B3L + _Roof.ParValue("B2L")/2d))
            });
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("B1L"),
                MeasureFrom = new Vector2(
                    0, DoubleConversions.ToFloat(_Roof.ParValue("B") - _Roof.ParValue("B1L"))),
                MeasureTo = new Vector2(0, DoubleConversions.ToFloat(_Roof.Param("B").Value))
            });
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("B2L"),
                OffsetX = -1,
                MeasureFrom = new Vector2(x: -DoubleConversions.ToFloat(ba3), y: DoubleConversions.ToFloat(_Roof.ParValue("B") - _Roof.ParValue("B1L") - _Roof.ParValue("B2L"))),
                MeasureTo = new Vector2(x: -DoubleConversions.ToFloat(ba3), y: DoubleConversions.ToFloat(_Roof.ParValue("B") - _Roof.ParValue("B1L")))
            });
            // dy1 is used as an x coordinate: when the left bay is on, the B line moves left of
            // the bay, to −ba3 − 70, with a larger offset.
            double dy1 = 0;
            double offx = -1;
            if (_Roof.ParControlValue("BAYLEFT"))
            {
                dy1 = -ba3 - 70;
                offx = -1.25;
            }
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("B"),
                OffsetX = offx,
                MeasureFrom = new Vector2(
                    x: DoubleConversions.ToFloat(dy1), y: 0),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(dy1), y: DoubleConversions.ToFloat(_Roof.Param("B").Value))
            });
            //-----
            //-BAYRIGHT MEASURES----
            double h3 = this.G(_Roof.ParValue("B2R"));
            // bar3 is the right bay's projection beyond x = A, and its lines are drawn at x = A +
            // bar3.
            double bar3 = _Roof.ParValue("BAYRIGHTDEPTH") - h3;
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("BAYLRIGHT"),
                MeasureFrom = new Vector2(
                    x: DoubleConversions.ToFloat(A + bar3), y: DoubleConversions.ToFloat(_Roof.ParValue("B") - _Roof.ParValue("B1R") - _Roof.ParValue("B2R")/2d)),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(A + bar3), y: DoubleConversions.ToFloat(_Roof.ParValue("B") - _Roof.ParValue("B1R")))
            });
            // The right depth line runs from A − G, inside the wall, to A + bar3, outside it, so
            // its length equals BAYRIGHTDEPTH.
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("BAYRIGHTDEPTH"),
                MeasureFrom = new Vector2(
                    x: DoubleConversions.ToFloat(A - h3), y: DoubleConversions.ToFloat(_Roof.ParValue("B1R") + _Roof.ParValue("B2R")/2d)),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(A + bar3), y: DoubleConversions.ToFloat(_Roof.ParValue("B1R") + _Roof.ParValue("B2R")/2d))
            });
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("B1R"),
                MeasureFrom = new Vector2(
                    DoubleConversions.ToFloat(A), 0),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(A), DoubleConversions.ToFloat(_Roof.Param("B1R").Value))
            });
            this.Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("B2R"),
                OffsetX = 1,
                MeasureFrom = new Vector2(x: DoubleConversions.ToFloat(A + bar3), y: DoubleConversions.ToFloat(_Roof.ParValue("B1R"))),
                MeasureTo = new Vector2(x: DoubleConversions.ToFloat(A + bar3), y: DoubleConversions.ToFloat(_Roof.ParValue("B1R") + _Roof.ParValue("B2R")))
            });
            //-----
            this.DescribeBaySlopeMeasures();
        }

        /// <summary>
        /// Does nothing for this roof.
        /// </summary>
        public void PostSettings()
        {
        }

        /// <summary>
        /// Largest overall extent plus 100: left and right bay depths are added to A, and up and
        /// down depths to B. With only the left bay on and the defaults, 1200 + 300 = 1500 beats
        /// 800, giving 1600.
        /// </summary>
        public double MaxRoofSize()
        {
            double f1 = _Roof.ParValue("A");
            if (_Roof.ParControlValue("BAYLEFT"))
                f1 += _Roof.ParValue("BAYLEFTDEPTH");
            if (_Roof.ParControlValue("BAYRIGHT"))
                f1 += _Roof.ParValue("BAYRIGHTDEPTH");
            double f2 = _Roof.ParValue("B");
            if (_Roof.ParControlValue("BAYUP"))
                f2 += _Roof.ParValue("BAYUPDEPTH");
            if (_Roof.ParControlValue("BAYDOWN"))
                f2 += _Roof.ParValue("BAYDOWNDEPTH");
            if (f1 > f2)
                return f1 + 100;
            else
                return f2 + 100;
        }
    }
}
