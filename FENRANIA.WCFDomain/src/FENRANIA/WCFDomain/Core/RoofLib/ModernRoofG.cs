/*
 * Holds the parameter set, the validation rules and the 3D outline construction for a roof whose
 * plan is an A by D rectangle with two opposing main slopes, optional triangular ends on the left
 * and right, and optional bays notched into the upper and lower slopes. InitializeParameters fills
 * the roof's parameter list with defaults. Configure then reacts to the last changed value and
 * decides which inputs are visible, and CheckParamsValid sends each edited parameter to a Check
 * method that clamps dependent values and records errors. All state lives in the ModernRoof held
 * in _Roof: the private geometry properties reread its parameters on every access, so a value a
 * check writes is seen at once by the next expression. BuildIt turns the current values into
 * outlines through ModernShapeBuilder and stores the result in DmdObject, which PostSettings then
 * edits, while DescribeMeasures and MaxRoofSize derive drawing dimensions from the same values.
 */
using Zalrator.BLL.DCalc.Model;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

using Zalrator.BLL.DCalc.Enumeration;
using FENRANIA.WCFDomain.Core.ModernRoofLib;
using System.Diagnostics.Contracts;
using FENRANIA.Localization;
using System.Diagnostics;
using FENRANIA.WCFDomain.Helpers;

namespace FENRANIA.WCFDomain.Core.RoofLib
{
    /// <summary>
    /// The instance keeps no copy of roof data of its own. _Roof must be assigned through Configure
    /// or InitializeParameters before any check, build or measure call, because each of them
    /// dereferences it.
    /// </summary>
    public class ModernRoofG : IModernRoofCalc
    {
        #region IModernRoofCalc Members

        /// <summary>
        /// Language key used by the Check methods and BuildIt when they look up localized messages.
        /// InitializeParameters writes the language to _Roof.LangID, not to this property, so this
        /// one has to be set separately.
        /// </summary>
        public string LangID { get; set; }

        /// <summary>
        /// Assigned only by BuildIt when the build succeeds. PostSettings iterates its
        /// DmdObjectRoofs, so it needs a successful build first.
        /// </summary>
        public DmdObject DmdObject { get; set; }

        /// <summary>
        /// Replaced by a new list on every DescribeMeasures call. Each entry pairs a parameter with
        /// the two plan points between which its dimension line is drawn.
        /// </summary>
        public List<ModernRoofParamMeasure> Measures { get; set; }

        public ModernRoof _Roof { get; set; }

        public ModernRoofG()
        {
              
        }

        #region --roof calculator functions--
        /// <summary>
        /// Assigns the roof, then carries a changed HU over into the GU/GD parameters and updates
        /// which inputs are visible for the current slope type and bay switches.
        /// </summary>
        public void Configure(ModernRoof roof)
        {
            _Roof = roof;
            FixValues();
            HideParams();
        }

        private void FixValues()
        {
            // Only the most recently changed parameter is considered; when there is none, nothing
            // is recomputed.
            var p = _Roof.GetParamHasChanged();
            if (p == null)
                return;

            // Only an edit of HU triggers this block, yet the lower GD pair is recomputed from HD
            // as well. An edit of HD on its own does not reach this code.
            if (p.RoofParamCode == "HU")
            {
                // Outside Real mode HU is the input and GU1/GU2 are the slope lengths derived from
                // it. With ALFA 34 and HU 150, GU = 150 / 0.829 = 180.9.
                if (_Roof.SlopeType != (int)SlopeType.Real)
                {
                    double GpValueU = Hu / CosAlfa;
                    _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(GpValueU, 1));
                    _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(GpValueU, 1));

                    var valueGD = Hd / CosAlfa;
                    _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(valueGD, 1));
                    _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(valueGD, 1));
                }
                else
                {
                    // In Real mode the GU/GD values stay as they are. They are rounded to one
                    // decimal and written back so their default and last values match the current
                    // value.
                    _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(Gu1, 1));
                    _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(Gu2, 1));
                    _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(Gd1, 1));
                    _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(Gd2, 1));
                }
            }
        }

        /// <summary>
        /// Bay dimensions are shown only while their bay switch is on. For the cheek inputs,
        /// GU1/GU2 (and GD1/GD2) are editable in Real mode and HU (HD) in the other modes, so the
        /// user edits either the slope length or its horizontal width, never both at once.
        /// </summary>
        private void HideParams()
        {
            _Roof.SetupSlopeParam("ALFA");

            _Roof.Param("CU").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("AU").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("EU").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("FU").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("GU1").Visible = _Roof.ParControlValue("BAYUP") && _Roof.SlopeType == (int)SlopeType.Real;
            _Roof.Param("GU2").Visible = _Roof.ParControlValue("BAYUP") && _Roof.SlopeType == (int)SlopeType.Real;
            _Roof.Param("HU").Visible = _Roof.ParControlValue("BAYUP") && _Roof.SlopeType != (int)SlopeType.Real;

            _Roof.Param("CD").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("AD").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("ED").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("FD").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("GD1").Visible = _Roof.ParControlValue("BAYDOWN") && _Roof.SlopeType == (int)SlopeType.Real;
            _Roof.Param("GD2").Visible = _Roof.ParControlValue("BAYDOWN") && _Roof.SlopeType == (int)SlopeType.Real;
            _Roof.Param("HD").Visible = _Roof.ParControlValue("BAYDOWN") && _Roof.SlopeType != (int)SlopeType.Real;

            // For the three handled slope types exactly one of ALFA_PROC, ALFA and L is visible,
            // matching how the pitch is entered.
            _Roof.Param("ALFA_PROC").Visible = _Roof.SlopeType == (int)SlopeType.Percent;
            _Roof.Param("ALFA").Visible = _Roof.SlopeType == (int)SlopeType.Degree;
            _Roof.Param("L").Visible = _Roof.SlopeType == (int)SlopeType.Real;
        }
        #endregion
        /// <summary>
        /// Rebuilds the parameter list from scratch with default values. The order of additions
        /// matters: the HU and HD defaults are computed from GU1, GD1 and ALFA, which must already
        /// be in the list when those lines run.
        /// </summary>
        public void InitializeParameters(ModernRoof roof, string langID)
        {
            _Roof = roof;
            _Roof.LangID = langID;
            // Clearing first means every earlier parameter value and error is discarded.
            _Roof.ParamsList.Clear();

            //slope parameters
            _Roof.AddSlopeParam("ALFA", 34.0, "P1");

            //control parameters
            _Roof.AddControlParam("BAYDOWN", false);
            _Roof.AddControlParam("BAYUP", false);
            _Roof.AddControlParam("SLOPEONLEFT", false);
            _Roof.AddControlParam("SLOPEONRIGHT", false);

            //params
            _Roof.AddParam("A", 1000, ModernRoofParamType.CommonMeasure, "", true);
            
            // width D
            _Roof.AddParam("D", 800, ModernRoofParamType.YProjectionMeasure, "", true);
            // The default L agrees with the default D and ALFA: 0.5 × 800 / cos 34° = 400 / 0.829
            // = 482.5.
            _Roof.AddParam("L", 482.5, ModernRoofParamType.YRealMeasure, "", true);
            _Roof.AddParam("AU", 300, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("CU", 200, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("EU", 150, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("FU", 350, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("GU1", 320, ModernRoofParamType.YRealMeasure, "", true);
            _Roof.AddParam("GU2", 320, ModernRoofParamType.YRealMeasure, "", true);
            // Gup1 reads the GU1 (320) and ALFA (34) just added, so HU starts at 0.829 × 320 =
            // 265.3, the horizontal width of the default GU1.
            _Roof.AddParam("HU", Math.Round(Gup1, 1), ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("AD", 300, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("CD", 200, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("ED", 150, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("FD", 350, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("GD1", 320, ModernRoofParamType.YRealMeasure, "", true);
            _Roof.AddParam("GD2", 320, ModernRoofParamType.YRealMeasure, "", true);
            // Same derivation as HU, here taken from GD1.
            _Roof.AddParam("HD", Math.Round(Gdp1, 1), ModernRoofParamType.CommonMeasure, "", true);
        }

        #region --CheckParamsValid--
        /// <summary>
        /// Does its work only in Real mode, where L is the input and ALFA is derived from it. In
        /// any other mode it just returns L's existing error state.
        /// </summary>
        private bool CheckL()
        {
            ModernRoofParam p = _Roof.Param("L");
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                // ALFA is recomputed only when L is at least half of D. RecalculateSlopeParams
                // takes acos(D/2 / L), and a ratio above 1 has no angle.
                if (_Roof.ParValue("D") / 2 <= _Roof.ParValue("L"))
                    RecalculateSlopeParams();// there is awhole lot of calculations here

                // An L shorter than D/2 cannot span the half-depth. The error is formatted with
                // D/2, and the method returns false before the range check and the bay updates
                // run.
                if (_Roof.ParValue("D") / 2 > _Roof.ParValue("L"))
                {
                    p.AddError(String.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), _Roof.ParValue("D") / 2));
                    return false;
                }

                // The recomputed angle is checked against the same 4 to 65 degree range as a
                // directly entered ALFA, and the error is recorded on L, the edited parameter. An
                // L exactly equal to D/2 gives acos(1) = 0 degrees and fails here.
                if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                    p.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));

                // A new L changes the bay length L - EU, so each active bay is reinitialized.
                if (_Roof.ParControlValue("BAYUP"))
                    InitializeBayUp();

                if (_Roof.ParControlValue("BAYDOWN"))
                    InitializeBayDown();
            }
            return !p.HasError();
        }

        private bool CheckALFA()
        {
            ModernRoofParam p = _Roof.Param("ALFA");
            // The range is checked only in Degree mode. In the other modes ALFA is derived, and
            // CheckL or CheckD reports its range.
            if (_Roof.SlopeType == (int)SlopeType.Degree)
            {
                if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                    p.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
            }
            return !p.HasError();
        }

        private bool CheckALFA_PROC()
        {
            ModernRoofParam p = _Roof.Param("ALFA_PROC");
            if (_Roof.SlopeType == (int)SlopeType.Percent)
            {
                // Percent slopes from 7 to 100 inclusive pass.
                if (_Roof.ParValue("ALFA_PROC") < 7 || _Roof.ParValue("ALFA_PROC") > 100)
                    p.AddError(LocalizedStrings.GetGlobalResourceString("PERCENT_SLOPE_RANGE", LangID));
            }
            return !p.HasError();
        }

        private bool CheckA()
        {
            var p = _Roof.Param("A");
            // Values up to and including 6000 pass. A larger A is flagged but left as entered.
            if (p.Value > 6000)
            {
                p.AddError(String.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), 6000));
            }

            return !p.HasError();
        }

        private bool CheckD()
        {
            var p = _Roof.Param("D");
            if (p.Value > 6000)
            {
                p.AddError(String.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), 6000));
            }

            // In Real mode a new D keeps the current angle and moves L instead. With ALFA 34 and D
            // 1000, L = round(500 / 0.829, 1) = 603.1. ALFA is then recomputed from the rounded L,
            // so it can shift slightly.
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                var lval = Math.Round(0.5 * D / Math.Cos(SlopeMainRad), 1);
                _Roof.SetParValue("L", lval);
                _Roof.SetDefaultParValue("L", lval);
                RecalculateSlopeParams();
                // Here the range error is recorded on D.
                if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                    p.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
            }
            // Bays are reinitialized in every slope mode because D/2 bounds EU and FU in
            // InitializeBayUp and InitializeBayDown.
            if (_Roof.ParControlValue("BAYUP"))
                InitializeBayUp();

            if (_Roof.ParControlValue("BAYDOWN"))
                InitializeBayDown();

            return !p.HasError();
        }

        private bool CheckFU()
        {
            var p = _Roof.Param("FU");
            if (_Roof.ParControlValue("BAYUP"))
            {
                // FU has a lower bound: the horizontal projection of the bay length, (L - EU) ×
                // cos ALFA. With L 482.5, EU 150 and ALFA 34 that is 332.5 × 0.829 = 275.6, so the
                // default FU of 350 passes. A smaller FU is raised to the bound, and an error is
                // still recorded.
                var max = Math.Round(((L - Eu) * Math.Cos(SlopeMainRad)), 1);

                if (Fu < max)
                {
                    _Roof.SetParValueAndDefaultAndLast("FU", Math.Round(max, 1));
                    p.AddError(string.Format("Wymiar nie może być mniejszy niż {0}!", Math.Round(max, 1)));
                }
            }
            return !p.HasError();
        }

        private bool CheckHU()
        {
            var p = _Roof.Param("HU");
            if (_Roof.ParControlValue("BAYUP"))
            {
                // HU is a horizontal width. Dividing it by cos ALFA gives the slope length, which
                // is stored in both GU1 and GU2, so the two cheeks stay equal after an HU edit.
                var valueU = p.Value / CosAlfa;
                _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(valueU, 1));
                _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(valueU, 1));

                var valueU2 = _Roof.ParValue("AU") / 2 / Math.Cos(SlopeMainRad);
                // Bu is A - CU - AU rounded, so the left side reduces to AU, and Gup1 + Gup2 is
                // the width of both cheeks, about 2 × HU. The test therefore fires when HU is
                // below AU / 2. Example: AU 300 and HU 100 give 300 > 200, so GU1 and GU2 become
                // 150 / 0.829 = 180.9 and HU becomes 150.0, which the error reports as the
                // minimum.
                if (Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CU") - Bu) > Math.Round(Gup1 + Gup2))
                {
                    _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(valueU2, 1));
                    _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(valueU2, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));
                    p.AddError(string.Format("Wartość parametru nie może być mniejsza niż {0}", Math.Round(Gup1, 1)));
                }
                // w is the slope length from the EU offset up to L. The sine factors cancel, so
                // the test is GU1 > w. At a zero sine the quotient is NaN and the comparison is
                // false, so nothing is clamped.
                var w = L - Eu;
                if (Gu1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > w)
                {
                    // Both cheeks are cut back to w and HU is recomputed from the new GU1. The
                    // error reports that recomputed HU, not w.
                    double max = w * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                    _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(max, 1));
                    _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(max, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));
                    p.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(Gup1, 1)));
                }
            }
            return !p.HasError();
        }

        private bool CheckHD()
        {
            var p = _Roof.Param("HD");
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                // Mirrors CheckHU for the lower bay, using AD, CD, ED and Bd. The GD pair is
                // overwritten from HD before the minimum and the maximum are enforced.
                var valueD = p.Value / CosAlfa;
                _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(valueD, 1));
                _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(valueD, 1));

                var valueD2 = _Roof.ParValue("AD") / 2 / Math.Cos(SlopeMainRad);
                // Fires when HD is below AD / 2, for the same reason as in CheckHU.
                if (Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CD") - Bd) > Math.Round(Gdp1 + Gdp2))
                {
                    _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(valueD2, 1));
                    _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(valueD2, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp1, 1));
                    p.AddError(string.Format("Wartość parametru nie może być mniejsza niż {0}", Math.Round(Gdp1, 1)));
                }

                var w = L - Ed;
                if (Gd1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > w)
                {
                    double max = w * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                    _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(max, 1));
                    _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(max, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp1, 1));
                    p.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(Gdp1, 1)));
                }
            }
            return !p.HasError();
        }

        private bool CheckGD1()
        {
            var p = _Roof.Param("GD1");
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                var valueD2 = _Roof.ParValue("AD") / 2 / Math.Cos(SlopeMainRad);
                // GD1's horizontal width may not be smaller than half the opening AD. In that case
                // GD1 is reset through SetParValueAndDefault, without updating its last value, and
                // the problem is raised through HeaderError rather than AddError.
                if (Math.Round(_Roof.ParValue("AD") / 2, 1) > Math.Round(Gdp1, 1))
                {
                    _Roof.SetParValueAndDefault("GD1", Math.Round(valueD2, 1));
                    // HD follows from the new GD1, so the horizontal width shown stays consistent
                    // with it.
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp1, 1));
                    _Roof.Param("GD1").HeaderError("<b>Uwaga! Wymiar nieprawidłowy! Sprawdź rysunek dachu.</b><br/>");
                }

                // Upper bound: GD1 may not exceed the slope length L - ED. This branch records a
                // regular parameter error.
                var w = L - Ed;
                if (Gd1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > w)
                {
                    double max = w * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                    _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(max, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp1, 1));

                    p.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(max, 1)));
                }
            }
            return !p.HasError();
        }

        private bool CheckGD2()
        {
            var p = _Roof.Param("GD2");
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                var valueD2 = _Roof.ParValue("AD") / 2 / Math.Cos(SlopeMainRad);
                // Same rules as CheckGD1, applied to GD2. HD is recomputed from GD2's own width
                // here.
                if (Math.Round(_Roof.ParValue("AD") / 2, 1) > Math.Round(Gdp2, 1))
                {
                    _Roof.SetParValueAndDefault("GD2", Math.Round(valueD2, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp2, 1));
                    _Roof.Param("GD2").HeaderError("<b>Uwaga! Wymiar nieprawidłowy! Sprawdź rysunek dachu.</b><br/>");
                }

                var w = L - Ed;
                if (Gd2 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > w)
                {
                    double max = w * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                    _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(max, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp2, 1));

                    p.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(max, 1)));
                }
            }
            return !p.HasError();
        }

        private bool CheckGU1()
        {
            var p = _Roof.Param("GU1");
            if (_Roof.ParControlValue("BAYUP"))
            {
                var valueU2 = _Roof.ParValue("AU") / 2 / Math.Cos(SlopeMainRad);
                // Upper-bay counterpart of CheckGD1. With AU 300 the lower bound is 150, so a GU1
                // of 150 at 34 degrees (width 124.4) is reset to 150 / 0.829 = 180.9.
                if (Math.Round(_Roof.ParValue("AU") / 2, 1) > Math.Round(Gup1, 1))
                {
                    _Roof.SetParValueAndDefault("GU1", Math.Round(valueU2, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));
                    _Roof.Param("GU1").HeaderError("<b>Uwaga! Wymiar nieprawidłowy! Sprawdź rysunek dachu.</b><br/>");
                }

                var w = L - Eu;
                if (Gu1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > w)
                {
                    double max = w * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                    _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(max, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));
                    p.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(max, 1)));
                }
            }
            return !p.HasError();
        }

        private bool CheckGU2()
        {
            var p = _Roof.Param("GU2");
            if (_Roof.ParControlValue("BAYUP"))
            {
                var valueU3 = _Roof.ParValue("AU") / 2 / Math.Cos(SlopeMainRad);
                // Tests GU2's own width against AU / 2, but HU is recomputed from Gup1, the width
                // of GU1.
                if (Math.Round(_Roof.ParValue("AU") / 2, 1) > Math.Round(Gup2, 1))
                {
                    _Roof.SetParValueAndDefault("GU2", Math.Round(valueU3, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));
                    _Roof.Param("GU2").HeaderError("<b>Uwaga! Wymiar nieprawidłowy! Sprawdź rysunek dachu.</b><br/>");
                }

                var w = L - Eu;  // 482.5 - 150 = 332.5
                if (Gu2 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > w)
                {

                    double max = w * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                    _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(max, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));

                    p.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(max, 1)));
                }
            }
            return !p.HasError();
        }


        private bool CheckAD()
        {
            var p = _Roof.Param("AD");
            // Runs whether or not BAYDOWN is on. When the cheeks' combined width is smaller than
            // the new AD, both are widened to AD / 2 on the slope: AD 400 at 34 degrees gives 200
            // / 0.829 = 241.2.
            if (Gdp1 + Gdp2 < p.Value)
            {
                var val = p.Value / 2 / CosAlfa;
                _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(val, 1));
                _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(val, 1));
                // HD is taken from Gdp2, which equals Gdp1 here because both cheeks were just set
                // to the same value.
                _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp2, 1));

            }
            // If the widened GD1 no longer fits below L, ED is lowered to L - GD1. The warning
            // goes on ED, and AD's own error state is what the method returns.
            var valG = Gd1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
            var ValL = L - Ed;

            if (valG > ValL)
            {
                _Roof.SetParValueAndDefaultAndLast("ED", Math.Round(L - valG, 1));
                _Roof.Param("ED").HeaderError(String.Format("Wykusz nie może być niżej niż {0}!", Math.Round(L - valG, 1)));
            }

            return !p.HasError();
        }

        private bool CheckAU()
        {
            var p = _Roof.Param("AU");
            // Upper-bay counterpart of CheckAD, also run regardless of BAYUP.
            if (Gup1 + Gup2 < p.Value)
            {
                var val = p.Value / 2 / CosAlfa;
                _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(val, 1));
                _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(val, 1));
                _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));

            }
            var valG = Gu1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
            var ValL = L - Eu;

            // Example: L 482.5 and AU 600 at 34 degrees give GU1 = 300 / 0.829 = 361.9, which
            // exceeds 332.5, so EU becomes 482.5 - 361.9 = 120.6.
            if (valG > ValL)
            {
                _Roof.SetParValueAndDefaultAndLast("EU", Math.Round(L - valG, 1));
                _Roof.Param("EU").HeaderError(String.Format("Wykusz nie może być niżej niż {0}!", Math.Round(L - valG, 1)));
            }

            return !p.HasError();
        }

        private bool CheckCD()
        {
            var p = _Roof.Param("CD");
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                // CD plus AD must leave at least 10 of the width A. With A 1000 and AD 300, a CD
                // of 695 is cut to 690.
                if (_Roof.ParValue("A") - _Roof.ParValue("CD") - _Roof.ParValue("AD") < 10) //10 mm mniej niż szerokość dachu !
                {
                    _Roof.SetParValueAndDefaultAndLast("CD", Math.Round(_Roof.ParValue("A") - _Roof.ParValue("AD") - 10, 1));//dostosuj wymiar odstępu od lewej krawedzi
                    p.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(_Roof.ParValue("A") - _Roof.ParValue("AD") - 10, 1)));
                }
            }
            return !p.HasError();
        }

        private bool CheckCU()
        {
            var p = _Roof.Param("CU");
            if (_Roof.ParControlValue("BAYUP"))
            {
                // Same rule for the upper bay, using AU.
                if (_Roof.ParValue("A") - _Roof.ParValue("CU") - _Roof.ParValue("AU") < 10) //10 mm mniej niż szerokość dachu !
                {
                    _Roof.SetParValueAndDefaultAndLast("CU", Math.Round(_Roof.ParValue("A") - _Roof.ParValue("AU") - 10, 1));//dostosuj wymiar odstępu od lewej krawedzi
                    p.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(_Roof.ParValue("A") - _Roof.ParValue("AU") - 10, 1)));
                }
            }
            return !p.HasError();
        }

        private bool CheckFD()
        {
            var p = _Roof.Param("FD");
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                // Lower bound for FD, worked out as in CheckFU from the lower bay length L - ED.
                var max = Math.Round(((L - Ed) * Math.Cos(SlopeMainRad)), 1);

                if (Fd < max)
                {
                    _Roof.SetParValueAndDefaultAndLast("FD", Math.Round(max, 1));
                    p.AddError(String.Format("Wymiar nie może być mniejszy niż {0}!", Math.Round(max, 1)));
                }
            }
            return !p.HasError();
        }

        private bool CheckED()
        {
            var p = _Roof.Param("ED");
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                // The local ED holds the bay length L - ED, not the parameter value. FD is first
                // raised if it is below the bay's horizontal projection; then ED is lowered if GD1
                // no longer fits the remaining slope length.
                var ED = L - Ed;
                var EDA = Math.Round(ED * Math.Cos(SlopeMainRad), 1);
                if (Fd < EDA)
                {
                    // FD is corrected here without any error message.
                    _Roof.SetParValueAndDefault("FD", Math.Round(EDA, 1));
                }
                var up = Gd1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                if (up > ED)
                {
                    // Example: with L 482.5 and GD1 400, any ED above 82.5 is set to 82.5.
                    _Roof.SetParValueAndDefaultAndLast("ED", Math.Round(L - up, 1));
                    p.AddError(String.Format("Wykusz nie może być niżej niż {0}!", Math.Round(L - up, 1)));
                }
            }
            return !p.HasError();
        }

        private bool CheckEU()
        {
            var p = _Roof.Param("EU");
            if (_Roof.ParControlValue("BAYUP"))
            {
                // Upper-bay mirror of CheckED, adjusting FU and EU.
                var EU = L - Eu;
                var EUA = Math.Round(EU * Math.Cos(SlopeMainRad), 1);
                if (Fu < EUA)
                {
                    _Roof.SetParValueAndDefault("FU", Math.Round(EUA, 1));
                }

                var up = Gu1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                if (up > EU)
                {
                    _Roof.SetParValueAndDefaultAndLast("EU", Math.Round(L - up, 1));
                    p.AddError(String.Format("Wykusz nie może być niżej niż {0}!", Math.Round(L - up, 1)));
                }
            }
            return !p.HasError();
        }


        /// <summary>
        /// Validates a single edited parameter; a null parameter counts as valid. Each case runs
        /// the check for that code and returns whether that parameter is free of errors, while
        /// other parameters may be changed or flagged along the way.
        /// </summary>
        public bool CheckParamsValid(ModernRoofParam param)
        {

            if (param == null)
                return true;
            // The slope parameter is set up before any check reads ALFA.
            _Roof.SetupSlopeParam("ALFA");
            switch (param.RoofParamCode)
            {
                // Switching a bay on or off reinitializes that bay's dimensions, and the switch
                // itself is always valid.
                case "BAYUP":
                    InitializeBayUp();
                    return true;

                case "BAYDOWN":
                    InitializeBayDown();
                    return true;

                case "L":
                    return CheckL();

                case "ALFA":
                    return CheckALFA();

                case "ALFA_PROC":
                    return CheckALFA_PROC();

                case "A":
                    return CheckA();

                case "D":
                    return CheckD();

                //case of upper side
                case "AU":
                    return CheckAU();

                case "CU":
                    return CheckCU();

                case "EU":
                    return CheckEU();

                case "FU":
                    return CheckFU();

                case "GU1":
                    return CheckGU1();

                case "GU2":
                    return CheckGU2();

                case "HU":
                    return CheckHU();

                //case of lower side
                case "AD":
                    return CheckAD();

                case "CD":
                    return CheckCD();

                case "ED":
                    return CheckED();

                case "FD":
                    return CheckFD();

                case "GD1":
                    return CheckGD1();

                case "GD2":
                    return CheckGD2();

                case "HD":
                    return CheckHD();

                // Codes without their own check, such as the end slope switches, fall back to
                // whether any parameter of the roof has an error.
                default:
                    return !_Roof.HasErrorsInParams();
            }
        }
        #endregion




        #region --GEOMETRIA DACHU--
        private double SlopeMain { get { return _Roof.ParValue("ALFA"); } }
        /// <summary>
        /// ALFA is entered in degrees and converted to radians for System.Math.
        /// </summary>
        private double SlopeMainRad { get { return (Math.PI / 180) * SlopeMain; } }
        /// <summary>
        /// Complement of the slope angle. For angles strictly between 0 and 90, its tangent times
        /// tan ALFA is 1, which the cheek formulas below use to turn a rise back into a horizontal
        /// distance.
        /// </summary>
        private double Slope90MinusMainRad { get { return (Math.PI / 180) * (90 - SlopeMain); } }
        private double A { get { return _Roof.ParValue("A"); } }
        private double D { get { return _Roof.ParValue("D"); } }
        private double L { get { return _Roof.ParValue("L"); } }
        /// <summary>
        /// Width left over beside the upper opening after CU and AU: 1000 - 200 - 300 = 500 with
        /// the defaults.
        /// </summary>
        private double Bu { get { return Math.Round((_Roof.ParValue("A") - _Roof.ParValue("CU") - _Roof.ParValue("AU")), 1); } }
        private double Cu { get { return _Roof.ParValue("CU"); } }
        private double Au { get { return _Roof.ParValue("AU"); } }
        private double Eu { get { return _Roof.ParValue("EU"); } }
        private double Fu { get { return _Roof.ParValue("FU"); } }
        private double Gu1 { get { return _Roof.ParValue("GU1"); } }
        private double Gu2 { get { return _Roof.ParValue("GU2"); } }
        private double Hu { get { return _Roof.ParValue("HU"); } }
        private double Bd { get { return Math.Round((_Roof.ParValue("A") - _Roof.ParValue("CD") - _Roof.ParValue("AD")), 1); } }
        private double Cd { get { return _Roof.ParValue("CD"); } }
        private double Ad { get { return _Roof.ParValue("AD"); } }
        private double Ed { get { return _Roof.ParValue("ED"); } }
        private double Fd { get { return _Roof.ParValue("FD"); } }
        private double Gd1 { get { return _Roof.ParValue("GD1"); } }
        private double Gd2 { get { return _Roof.ParValue("GD2"); } }
        private double Hd { get { return _Roof.ParValue("HD"); } }


        // wymiary otworów
        private double holeWidthUp { get { return A - Bu - Cu; } }
        /// <summary>
        /// Since Bd = A - CD - AD, this reduces to AD, up to Bd's rounding; the upper width
        /// likewise reduces to AU.
        /// </summary>
        private double holeWidthDown { get { return A - Bd - Cd; } }
        private double holeCenterUp { get { return Cu + holeWidthUp / 2; } }
        /// <summary>
        /// Measured from the Bd side, whereas holeCenterUp is measured from CU. With the defaults
        /// that is 500 + 150 = 650 against 200 + 150 = 350.
        /// </summary>
        private double holeCenterDown { get { return Bd + holeWidthDown / 2; } }

        /// <summary>
        /// Ridge height above the eaves: 400 × tan 34° = 269.8 with the defaults.
        /// </summary>
        private double HMain { get { return 0.5 * D * Math.Tan(SlopeMainRad); } }

        /// <summary>
        /// Horizontal widths of the cheeks, each a slope length times cos ALFA, e.g. 320 × 0.829 =
        /// 265.3.
        /// </summary>
        private double Gup1 { get { return CosAlfa * Gu1; } }
        private double Gup2 { get { return CosAlfa * Gu2; } }
        private double Gdp1 { get { return CosAlfa * Gd1; } }
        private double Gdp2 { get { return CosAlfa * Gd2; } }

        private double CalculateSlopeByBase(double basis)
        {
            return basis / Math.Cos(SlopeMainRad);
        }

        /// <summary>
        /// An exact zero is replaced by double.Epsilon so divisions by CosAlfa never divide by
        /// zero. A merely tiny cosine passes unchanged: at 90 degrees Math.Cos returns about 6e-17.
        /// </summary>
        private double CosAlfa
        {
            get
            {
                double ret = Math.Cos(SlopeMainRad);
                if (ret == 0)
                {
                    ret = double.Epsilon;
                }
                return ret;
            }
        }

        /// <summary>
        /// At ALFA 0 the tangent is exactly 0 and gets replaced. HMain is then 0 as well, so HMain
        /// / TanAlfa gives 0.
        /// </summary>
        private double TanAlfa
        {
            get
            {
                double ret = Math.Tan(SlopeMainRad);
                if (ret == 0)
                {
                    ret = double.Epsilon;
                }
                return ret;
            }
        }

        /// <summary>
        /// Same zero guard for the sine, which sets the rise of the bay outlines.
        /// </summary>
        private double SinAlfa
        {
            get
            {
                double ret = Math.Sin(SlopeMainRad);
                if (ret == 0)
                {
                    ret = double.Epsilon;
                }
                return ret;
            }
        }

        /// <summary>
        /// Horizontal depth of the upper bay's stretch of slope: (482.5 - 150) × 0.829 = 275.6 with
        /// the defaults. FU minus this value is the extra plan depth MaxRoofSize counts for the
        /// bay.
        /// </summary>
        private double BayUpDelta
        {
            get
            {
                double w = L - Eu;
                return CosAlfa * w; //cos ma wartosc dodatnia dla katow 0-90
            }
        }

        private double BayDownDelta
        {
            get
            {
                double w = L - Ed;
                return CosAlfa * w; //cos ma wartosc dodatnia dla katow 0-90
            }
        }

        #endregion


        

        /// <summary>
        /// Keeps ALFA and L consistent with D/2 in the direction the slope type dictates. In Real
        /// mode the angle follows from L; otherwise L follows from the angle.
        /// </summary>
        public void RecalculateSlopeParams()
        {
            ModernRoofParam para = _Roof.Param("ALFA");
            ModernRoofParam pL = _Roof.Param("L");
            ModernRoofParam pD = _Roof.Param("D");
            switch (_Roof.SlopeType)
            {
                case (int)SlopeType.Real:
                    // acos(D/2 / L): D 800 and L 482.5 give acos(0.829) = 34.0 degrees. An L below
                    // D/2 pushes the ratio above 1 and acos returns NaN, which is why CheckL calls
                    // this only when D/2 <= L.
                    double val = Math.Acos(0.5 * pD.Value / pL.Value);
                    _Roof.SetParValue("ALFA", Math.Round(DemandCalculator.Core.Math.ToDegrees(val), 1));
                    _Roof.SetupSlopeParam("ALFA");
                    break;
                case (int)SlopeType.Degree:
                    // L is rewritten from half of D and the ALFA parameter's value.
                    pL.Value = Math.Round(DemandCalculator.Core.Math.RealByProjectionDeg(pD.Value / 2, para.Value), 1);
                    break;
                case (int)SlopeType.Percent:
                    // Percent mode also passes the ALFA parameter's value, not ALFA_PROC.
                    pL.Value = Math.Round(DemandCalculator.Core.Math.RealByProjectionDeg(pD.Value / 2, para.Value), 1);
                    break;
            }
        }

        #region --definicja dachu--
        /// <summary>
        /// Builds the first main slope in its own plane: x runs along the width A from 0, and y
        /// runs up the slope to L. With BAYUP on, a five-point notch for the upper bay opening is
        /// inserted along the eave line.
        /// </summary>
        void BuildOutline1(ModernShapeBuilder builder)
        {
            DmdOutline outline1 = builder.NewOutline(_Roof.ParValue("ALFA"), 2,
                _Roof.EaveDepth, _Roof.EaveDepth, 180, 0, 0, _Roof.FasadeHeight, 0);
            DmdShape shape11 = builder.NewShape(outline1);

            var w = L - Eu;
            // wp = tan ALFA × (AU/2) / sin ALFA = (AU/2) / cos ALFA, the slope length of half the
            // opening, so op is where the notch's vertical sides end. With the defaults, w =
            // 332.5, wp = 180.9 and op = 151.6.
            var wp = TanAlfa * 0.5 * holeWidthUp / Math.Cos(Slope90MinusMainRad);// angle is slope90Minus
            var op = w - wp;
            builder.AddPointReal(shape11, Vector2.Zero); //(0,0)
            // The notch rises along x = CU to op, peaks at w above the opening's centre, and comes
            // back down at CU + AU.
            if (_Roof.ParControlValue("BAYUP"))//bay up
            {
                builder.AddPointReal(shape11, new Vector2(Cu.ToFloat(), 0));
                builder.AddPointReal(shape11, new Vector2(Cu.ToFloat(), op.ToFloat()));
                builder.AddPointReal(shape11, new Vector2((Cu + holeWidthUp / 2).ToFloat(), w.ToFloat()));
                builder.AddPointReal(shape11, new Vector2((Cu + holeWidthUp).ToFloat(), op.ToFloat()));
                builder.AddPointReal(shape11, new Vector2((Cu + holeWidthUp).ToFloat(), 0));
            }
            builder.AddPointReal(shape11, new Vector2(A.ToFloat(), 0));

            // With the left end slope on, this ridge corner is pulled in by HMain / TanAlfa, which
            // equals D/2 (400 with the defaults). Without it, the slope reaches the full width.
            if (_Roof.ParControlValue("SLOPEONLEFT"))
            {
                builder.AddPointReal(shape11, new Vector2((A - HMain / TanAlfa).ToFloat(), L.ToFloat()));
            }
            else
            {
                builder.AddPointReal(shape11, new Vector2(A.ToFloat(), L.ToFloat()));
            }

            if (_Roof.ParControlValue("SLOPEONRIGHT"))
            {
                builder.AddPointReal(shape11, new Vector2((HMain / TanAlfa).ToFloat(), L.ToFloat()));
            }
            else
            {
                builder.AddPointReal(shape11, new Vector2(0, L.ToFloat())); //(0,l)
            }
            
        }

        void BuildOutline2(ModernShapeBuilder builder)
        {
            // Opposite main slope, placed with rotation 0 instead of 180 and offsets -A and D. Its
            // notch uses the lower bay values, and the end switches act on the opposite corners
            // compared with outline 1.
            DmdOutline outline2 = builder.NewOutline(_Roof.ParValue("ALFA"), 2,
                _Roof.EaveDepth, _Roof.EaveDepth, 0, -A, D, _Roof.FasadeHeight, 0);
            DmdShape shape12 = builder.NewShape(outline2);

            var w = L - Ed;
            var wp = TanAlfa * 0.5 * holeWidthDown / Math.Cos(Slope90MinusMainRad);// angle is slope90Minus
            var op = w - wp;
            builder.AddPointReal(shape12, Vector2.Zero); //(0,0)
            if (_Roof.ParControlValue("BAYDOWN"))//bay down
            {
                builder.AddPointReal(shape12, new Vector2(Cd.ToFloat(), 0));
                builder.AddPointReal(shape12, new Vector2(Cd.ToFloat(), op.ToFloat()));
                builder.AddPointReal(shape12, new Vector2((Cd + holeWidthDown / 2).ToFloat(), w.ToFloat()));
                builder.AddPointReal(shape12, new Vector2((Cd + holeWidthDown).ToFloat(), op.ToFloat()));
                builder.AddPointReal(shape12, new Vector2((Cd + holeWidthDown).ToFloat(), 0));
            }
            builder.AddPointReal(shape12, new Vector2(A.ToFloat(), 0));

            if (_Roof.ParControlValue("SLOPEONRIGHT"))
            {
                builder.AddPointReal(shape12, new Vector2((A - HMain / TanAlfa).ToFloat(), L.ToFloat()));
            }
            else
            {
                builder.AddPointReal(shape12, new Vector2(A.ToFloat(), L.ToFloat()));
            }

            if (_Roof.ParControlValue("SLOPEONLEFT"))
            {
                builder.AddPointReal(shape12, new Vector2((HMain / TanAlfa).ToFloat(), L.ToFloat()));
            }
            else
            {
                builder.AddPointReal(shape12, new Vector2(0, L.ToFloat())); //(0,l)
            }
        }

        void BuildOutline3(ModernShapeBuilder builder) //1-w
        {
            // ALFA or L is recomputed first so the triangle's apex at L agrees with D/2 and the
            // angle. In Real mode this can change ALFA, in the other modes L, and any outline
            // built afterwards sees the new value.
            RecalculateSlopeParams();

            DmdOutline outline3 = builder.NewOutline(_Roof.ParValue("ALFA"), 2,
                _Roof.EaveDepth, _Roof.EaveDepth, 90, -A, 0, _Roof.FasadeHeight, 0);
            DmdShape shape13 = builder.NewShape(outline3);

            // Triangle with base D and its apex at (D/2, L).
            builder.AddPointReal(shape13, Vector2.Zero); //(0,0)
            builder.AddPointReal(shape13, new Vector2(D.ToFloat(), 0)); //(800,0)
            builder.AddPointReal(shape13, new Vector2((0.5 * D).ToFloat(), L.ToFloat()));
        }

        void BuildOutline4(ModernShapeBuilder builder) //2-prawy bok
        {
            RecalculateSlopeParams();

            // Same triangle as BuildOutline3, placed with rotation 270 and offset D.
            DmdOutline outline3 = builder.NewOutline(_Roof.ParValue("ALFA"), 2,
                _Roof.EaveDepth, _Roof.EaveDepth, 270, 0, D, _Roof.FasadeHeight, 0);
            DmdShape shape13 = builder.NewShape(outline3);

            builder.AddPointReal(shape13, Vector2.Zero); //(0,0)
            builder.AddPointReal(shape13, new Vector2(D.ToFloat(), 0)); //(800,0)
            builder.AddPointReal(shape13, new Vector2((0.5 * D).ToFloat(), L.ToFloat()));
        }

        void BuildOutline1_up(ModernShapeBuilder builder)
        {
            // kąt połaciowy
            double bayLength = L - Eu;
            // bayLength is the slope length from EU up to L. Its cosine and sine parts give the
            // bay's horizontal depth and its rise, which set the outline's position and base
            // height.
            double _delta = CosAlfa * bayLength;
            double _deltaY = SinAlfa * bayLength;
            // tu is the rise across the cheek's width Gup1, and bu = tan(90° - ALFA) × tu brings
            // it back to Gup1, the horizontal offset of the slanted edge. With HU 150 at 34
            // degrees, tu = 150 × 0.6745 = 101.2 and bu = 150.
            var tu = Gup1 * Math.Tan(SlopeMainRad);
            var bu = Math.Tan(Slope90MinusMainRad) * tu;

            DmdOutline outline1 = builder.NewOutline(_Roof.ParValue("ALFA"), 2,
                _Roof.EaveDepth, _Roof.EaveDepth, 270, -Cu - holeWidthUp / 2, _delta - bu, _Roof.FasadeHeight, _deltaY - tu);
            DmdShape shape11 = builder.NewShape(outline1);

            // Quadrilateral FU long and GU1 high whose corner at the origin is cut by the line
            // from (bu, 0) to (0, GU1).
            builder.AddPointReal(shape11, new Vector2(bu.ToFloat(), 0));
            builder.AddPointReal(shape11, new Vector2(Fu.ToFloat(), 0));
            builder.AddPointReal(shape11, new Vector2(Fu.ToFloat(), Gu1.ToFloat()));
            builder.AddPointReal(shape11, new Vector2(0, Gu1.ToFloat()));
        }

        void BuildOutline2_up(ModernShapeBuilder builder)
        {
            // kąt połaciowy
            double bayLength = L - Eu;
            double _delta = CosAlfa * bayLength;
            double _deltaY = SinAlfa * bayLength;
            var tu = Gup2 * Math.Tan(SlopeMainRad);
            var bu = Math.Tan(Slope90MinusMainRad) * tu;

            // Second cheek, on the other side of the opening centre, shifted a further Gup2 and
            // rotated 90. Its slanted edge runs from (FU - bu, 0) to (FU, GU2), mirroring the
            // first cheek.
            DmdOutline outline1 = builder.NewOutline(_Roof.ParValue("ALFA"), 2,
                _Roof.EaveDepth, _Roof.EaveDepth, 90, -Cu - holeWidthUp / 2 - Gup2, _delta - Fu, _Roof.FasadeHeight, _deltaY - tu);
            DmdShape shape11 = builder.NewShape(outline1);

            builder.AddPointReal(shape11, new Vector2(0, 0));
            builder.AddPointReal(shape11, new Vector2((Fu - bu).ToFloat(), 0));
            builder.AddPointReal(shape11, new Vector2(Fu.ToFloat(), Gu2.ToFloat()));
            builder.AddPointReal(shape11, new Vector2(0, Gu2.ToFloat()));
        }

        /// <summary>
        /// Puts the upper bay into a consistent state after the bay switch, D or L changes. EU and
        /// FU are adjusted against half the depth, the cheeks are set to half the opening, and the
        /// cheeks are then checked and limited to the slope length.
        /// </summary>
        private void InitializeBayUp()
        {
            // Horizontal projection of EU: 150 × 0.829 = 124.4 with the defaults.
            var tu = Eu * CosAlfa;

            var bu = L - Eu;
            double Up = Gup1 * Math.Tan(SlopeMainRad);

            // As in BuildOutline1_up, pu comes back to Gup1, the cheek's horizontal width.
            var pu = Math.Tan(Slope90MinusMainRad) * Up;

            // If the EU offset plus the cheek width would pass half the depth, EU drops to 0 and
            // tu is recomputed, becoming 0.
            if (pu + tu > Math.Round(D / 2, 1))
            {
                _Roof.SetParValueAndDefault("EU", 0);
                tu = Eu * CosAlfa;
            }

            // FU is raised so that tu + FU reaches at least D/2. With EU 150 and FU 200, FU
            // becomes 400 - 124.4 = 275.6.
            if (tu + Fu < D / 2)
            {
                _Roof.SetParValueAndDefault("FU", Math.Round(D / 2 - tu, 1));
            }

            var Wu = _Roof.ParValue("AU") / 2;

            // A negative AU resets both AU and CU to a third of A, 333.3 for A 1000, before the
            // cheeks are sized.
            if (Wu < 0)
            {
                double Wu2 = Math.Round(_Roof.ParValue("A") / 3, 1);
                _Roof.SetParValueAndDefault("AU", Wu2);
                _Roof.SetParValueAndDefault("CU", Wu2);
                Wu = _Roof.ParValue("AU") / 2;
            }

            // Both cheeks are set to half the opening on the slope and HU to their horizontal
            // width; AU 300 gives 180.9 and 150.0.
            _Roof.SetParValueAndDefault("GU1", Math.Round(Wu / CosAlfa, 1));                   
            _Roof.SetParValueAndDefault("GU2", Math.Round(Wu / CosAlfa, 1));
            _Roof.SetParValueAndDefault("HU", Math.Round(Gup1, 1));
            // The return values are ignored. These calls only clamp GU1/GU2 and record their
            // messages.
            CheckGU1();
            CheckGU2();

            double max = 0;
            // Cheeks longer than the bay length L - EU are cut to it. The sine factors cancel, so
            // this compares GU1 with bu directly.
            if (Gu1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > bu)
            {
                max = bu * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                _Roof.Param("GU1").HeaderError("<b>Uwaga! zmieniono wymiar. Sprawdź rysunek dachu.</b><br/>");
                _Roof.SetParValueAndDefault("GU1", Math.Round(max, 1));
                _Roof.SetParValueAndDefault("GU2", Math.Round(max, 1));
                _Roof.SetParValueAndDefault("HU", Math.Round(Gup1, 1));
            }

        }

        private void InitializeBayDown()
        {
            double Wd = 0;

            // Mirror of InitializeBayUp for the lower bay, using ED, FD, AD, CD and the GD pair.
            var td = Ed * CosAlfa;
            //dopuszczalna dlugosc
            var bd = L - Ed;
            double Dp = Gdp1 * Math.Tan(SlopeMainRad);
            var pd = Math.Tan(Slope90MinusMainRad) * Dp;

            if (pd + td > Math.Round(D / 2, 1))
            {
                _Roof.SetParValueAndDefault("ED", 0);
                td = Ed * CosAlfa;
            }

            if (td + Fd < D / 2)
            {
                _Roof.SetParValueAndDefault("FD", Math.Round(D / 2 - td, 1));
            }
            Wd = _Roof.ParValue("AD") / 2;

            // A negative AD resets AD and CD to a third of A, as on the upper side.
            if (Wd < 0)
            {
                double wd = Math.Round(_Roof.ParValue("A") / 3, 1);
                _Roof.SetParValueAndDefault("AD", wd);
                _Roof.SetParValueAndDefault("CD", wd);
                Wd = _Roof.ParValue("AD") / 2;
            }

            _Roof.SetParValueAndDefault("GD1", Math.Round(Wd / CosAlfa, 1));
            _Roof.SetParValueAndDefault("GD2", Math.Round(Wd / CosAlfa, 1));
            _Roof.SetParValueAndDefault("HD", Math.Round(Gdp1, 1));
            CheckGD1();
            CheckGD2();

            double max = 0;
            if (Gd1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > bd)
            {
                max = bd * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                // Both cheeks are limited, and the warning is shown on GD1.
                _Roof.Param("GD1").HeaderError("<b>Uwaga! zmieniono wymiar. Sprawdź rysunek dachu.</b><br/>");
                _Roof.SetParValueAndDefault("GD1", Math.Round(max, 1));
                _Roof.SetParValueAndDefault("GD2", Math.Round(max, 1));
                _Roof.SetParValueAndDefault("HD", Math.Round(Gdp1, 1));
            }
        }

        void BuildOutline1_down(ModernShapeBuilder builder)
        {
            // kąt połaciowy
            double _bayLength = L - Ed;
            double _delta = CosAlfa * _bayLength;
            double _deltaY = SinAlfa * _bayLength;
            // This cheek uses Gdp2 and GD2 with rotation 90, while BuildOutline2_down uses Gdp1
            // and GD1 with rotation 270. The x offset subtracts Gdp2 twice plus Bd and half the
            // opening.
            var td = Gdp2 * Math.Tan(SlopeMainRad);
            var bd = Math.Tan(Slope90MinusMainRad) * td;

            DmdOutline outline1 = builder.NewOutline(_Roof.ParValue("ALFA"), 2,
                _Roof.EaveDepth, _Roof.EaveDepth, 90, -Gdp2 - Gdp2 - holeWidthDown / 2 - Bd, D - _delta + bd, _Roof.FasadeHeight, _deltaY - td);
            DmdShape shape11 = builder.NewShape(outline1);

            builder.AddPointReal(shape11, new Vector2(bd.ToFloat(), 0));
            builder.AddPointReal(shape11, new Vector2(Fd.ToFloat(), 0));
            builder.AddPointReal(shape11, new Vector2(Fd.ToFloat(), Gd2.ToFloat()));
            builder.AddPointReal(shape11, new Vector2(0, Gd2.ToFloat()));
        }

        void BuildOutline2_down(ModernShapeBuilder builder)
        {
            // kąt połaciowy
            double bayLength = L - Ed;
            double _delta = CosAlfa * bayLength;
            double _deltaY = SinAlfa * bayLength;
            var td = Gdp1 * Math.Tan(SlopeMainRad);
            var bd = Math.Tan(Slope90MinusMainRad) * td;

            // Here the y offset adds FD to D before subtracting the bay depth.
            DmdOutline outline1 = builder.NewOutline(_Roof.ParValue("ALFA"), 2,
                _Roof.EaveDepth, _Roof.EaveDepth, 270, -Bd - holeWidthDown / 2 + Gdp1, D + Fd - _delta, _Roof.FasadeHeight, _deltaY - td);
            DmdShape shape11 = builder.NewShape(outline1);

            builder.AddPointReal(shape11, new Vector2(0, 0));
            builder.AddPointReal(shape11, new Vector2((Fd - bd).ToFloat(), 0));
            builder.AddPointReal(shape11, new Vector2(Fd.ToFloat(), Gd1.ToFloat()));
            builder.AddPointReal(shape11, new Vector2(0, Gd1.ToFloat()));
        }

        /// <summary>
        /// Builds a fresh DmdObject from the current parameters. DmdObject and RoofInfo are
        /// replaced only when every outline is built without an exception.
        /// </summary>
        public bool BuildIt()
        {
            var roof = new DmdObject();
            roof.DmdObjectID = Guid.NewGuid();
            roof.ObjectName = _Roof.RoofCode;
            roof.RoofProjectID = 101;
            try
            {
                var builder = new ModernShapeBuilder(roof);
                // The two main slopes are always built; the end triangles and bay cheeks follow
                // according to their switches.
                BuildOutline1(builder);
                BuildOutline2(builder);
                if (_Roof.ParControlValue("SLOPEONLEFT"))
                {
                    BuildOutline3(builder);
                }

                if (_Roof.ParControlValue("SLOPEONRIGHT"))
                {
                    BuildOutline4(builder);
                }

                if (_Roof.ParControlValue("BAYUP"))
                {
                    BuildOutline1_up(builder);
                    BuildOutline2_up(builder);
                }
                if (_Roof.ParControlValue("BAYDOWN"))
                {
                    BuildOutline1_down(builder);
                    BuildOutline2_down(builder);
                }
                // Assigned only after every outline call has returned.
                DmdObject = roof;
                _Roof.RoofInfo = builder.GetRoofInfo();
                return true;
            }
            catch (Exception e)
            {
                // On failure the exception text and stack go into InternalError and the user gets
                // the localized ROOFDEFINEERROR message. DmdObject keeps its previous value and
                // false is returned.
                _Roof.InternalError = e.Message + e.StackTrace;
                _Roof.Error = LocalizedStrings.GetGlobalResourceString("ROOFDEFINEERROR", LangID);
            }
            return false;
        }
        #endregion

        public void DescribeMeasures()
        {
            // Dimension lines are laid out in plan with x from 0 to -A and y from 0 to -D. Entries
            // for the bay parameters are added whether or not the bays are on.
            Measures = new List<ModernRoofParamMeasure>();

            // BAYA is the lower bay's horizontal depth, (L - ED) × cos ALFA, so FD - BAYA is how
            // far the lower bay reaches past y = -D.
            var bayLength = L - Ed;
            var BAYA = CosAlfa * bayLength;
            // The A dimension sits at y = 0 without an upper bay, at y = -D with only the upper
            // bay, and 60 beyond the lower bay when both bays are on.
            if (_Roof.ParControlValue("BAYUP"))
            {
                if (_Roof.ParControlValue("BAYDOWN"))
                {
                    Measures.Add(new ModernRoofParamMeasure()
                    {
                        Param = _Roof.Param("A"),
                        OffsetY = -1,
                        MeasureFrom = new Vector2(0, (-D - (Fd - BAYA + 60)).ToFloat()),
                        MeasureTo = new Vector2(-A.ToFloat(), (-D - (Fd - BAYA + 60)).ToFloat())
                    });
                }
                else
                {
                    Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("A"), MeasureFrom = new Vector2(0, -D.ToFloat()), MeasureTo = new Vector2(-A.ToFloat(), -D.ToFloat()) });
                }
            }
            else
            {
                Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("A"), MeasureFrom = new Vector2(0, 0), MeasureTo = new Vector2(-A.ToFloat(), 0) });
            }

            // ALFA and ALFA_PROC share one position across the middle at -D/2; HideParams shows
            // only one of them at a time.
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("ALFA"), OffsetX = 1, MeasureFrom = new Vector2(0, (-D / 2).ToFloat()), MeasureTo = new Vector2(-A.ToFloat(), (-D / 2).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("ALFA_PROC"), OffsetX = 1, MeasureFrom = new Vector2(0, (-D / 2).ToFloat()), MeasureTo = new Vector2(-A.ToFloat(), (-D / 2).ToFloat()) });
            // The D line moves aside with OffsetX 1 when the right end slope is on.
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("D"), MeasureFrom = new Vector2(0, -D.ToFloat()), MeasureTo = new Vector2(0, 0), OffsetX = _Roof.ParControlValue("SLOPEONRIGHT") ? 1 : 0 });

            // Horizontal run of L, which equals D/2 when L and ALFA agree: 482.5 × 0.829 = 400.
            double bokdlugosc = L * Math.Cos(SlopeMainRad);
            // With a lower bay, L is measured over the upper half of the depth (-D/2 to 0),
            // otherwise over the lower half. With the right end slope on it is drawn at x = -L ×
            // cos ALFA; otherwise it is drawn at x = 0 with OffsetX -1.
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                if (_Roof.ParControlValue("SLOPEONRIGHT"))
                {
                    Measures.Add(new ModernRoofParamMeasure()
                    {
                        Param = _Roof.Param("L"),
                        MeasureFrom = new Vector2(-(bokdlugosc).ToFloat(), (-D / 2).ToFloat()),
                        MeasureTo = new Vector2(-(bokdlugosc).ToFloat(), 0)
                    });
                }
                else
                {
                    Measures.Add(new ModernRoofParamMeasure()
                    {
                        Param = _Roof.Param("L"),
                        MeasureFrom = new Vector2(0, (-D / 2).ToFloat()),
                        OffsetX = -1,
                        MeasureTo = new Vector2(0, 0)
                    });
                }
            }
            else
            {
                if (_Roof.ParControlValue("SLOPEONRIGHT"))
                {
                    Measures.Add(new ModernRoofParamMeasure()
                    {
                        Param = _Roof.Param("L"),
                        MeasureFrom = new Vector2(-(bokdlugosc).ToFloat(), -D.ToFloat()),
                        MeasureTo = new Vector2(-(bokdlugosc).ToFloat(), (-D / 2).ToFloat())
                    });
                }
                else
                {
                    Measures.Add(new ModernRoofParamMeasure()
                    {
                        Param = _Roof.Param("L"),
                        MeasureFrom = new Vector2(0, -D.ToFloat()),
                        OffsetX = -1,
                        MeasureTo = new Vector2(0, (-D / 2).ToFloat())
                    });
                }
            }

            //upper side
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("CU"), MeasureFrom = new Vector2(0, 0), MeasureTo = new Vector2((-Cu).ToFloat(), 0) });
            // AU's line sits 60 beyond the upper bay's outer edge, at FU - BayUpDelta + 60, which
            // is 350 - 275.6 + 60 = 134.4 with the defaults.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("AU"),
                OffsetY = 1,
                MeasureFrom = new Vector2((-Cu).ToFloat(), (Fu - BayUpDelta + 60).ToFloat()),
                MeasureTo = new Vector2((-A + Bu).ToFloat(), (Fu - BayUpDelta + 60).ToFloat())
            });
            // FU runs from the bay's start on the slope, y = -BayUpDelta, for the length FU along
            // the opening centre.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("FU"),
                MeasureFrom = new Vector2(-holeCenterUp.ToFloat(), (-BayUpDelta).ToFloat()),
                MeasureTo = new Vector2(-holeCenterUp.ToFloat(), (-BayUpDelta + Fu).ToFloat())
            });
            // GU1 and GU2 are drawn as their horizontal widths Gup1 and Gup2 to either side of the
            // opening centre.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("GU1"),
                MeasureFrom = new Vector2(-holeCenterUp.ToFloat(), (Fu - BayUpDelta).ToFloat()),
                MeasureTo = new Vector2((-holeCenterUp + Gup1).ToFloat(), (Fu - BayUpDelta).ToFloat()),
            });
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("GU2"),
                MeasureFrom = new Vector2(-holeCenterUp.ToFloat(), (Fu - BayUpDelta).ToFloat()),
                MeasureTo = new Vector2((-holeCenterUp - Gup2).ToFloat(), (Fu - BayUpDelta).ToFloat()),
            });
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("EU"),
                MeasureFrom = new Vector2((-holeCenterUp).ToFloat(), (-D / 2).ToFloat()),
                MeasureTo = new Vector2((-holeCenterUp).ToFloat(), (-D / 2 + Eu).ToFloat())
            });
            // HU reuses GU1's endpoints with OffsetY 0.5, so the two lines sit side by side.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("HU"),
                MeasureFrom = new Vector2(-holeCenterUp.ToFloat(), (Fu - BayUpDelta).ToFloat()),
                MeasureTo = new Vector2((-holeCenterUp + Gup1).ToFloat(), (Fu - BayUpDelta).ToFloat()),
                OffsetY = 0.5
            });

            //lower side
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("CD"),
                MeasureFrom = new Vector2((-A).ToFloat(), (-D).ToFloat()),
                MeasureTo = new Vector2((-A + Cd).ToFloat(), (-D).ToFloat())
            });
            // The lower measures use -D - (FD - BAYA), the lower bay's outer edge, as their base
            // line.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("AD"),
                OffsetY = -1,
                MeasureFrom = new Vector2((-A + Cd).ToFloat(), (-D - (Fd - BAYA)).ToFloat()),
                MeasureTo = new Vector2((-A + Cd + Ad).ToFloat(), (-D - (Fd - BAYA)).ToFloat())
            });
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("GD1"),
                MeasureFrom = new Vector2(-holeCenterDown.ToFloat(), (-D - (Fd - BAYA)).ToFloat()),
                MeasureTo = new Vector2((-holeCenterDown + Gdp1).ToFloat(), (-D - (Fd - BAYA)).ToFloat()),
            });
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("GD2"),
                MeasureFrom = new Vector2(-holeCenterDown.ToFloat(), (-D - (Fd - BAYA)).ToFloat()),
                MeasureTo = new Vector2((-holeCenterDown - Gdp2).ToFloat(), (-D - (Fd - BAYA)).ToFloat()),
            });
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("FD"),
                MeasureFrom = new Vector2((-holeCenterDown).ToFloat(), (-D - (Fd - BAYA)).ToFloat()),
                MeasureTo = new Vector2((-holeCenterDown).ToFloat(), (-D - (Fd - BAYA) + Fd).ToFloat())
            });
            // ED spans from -D/2 - ED to -D/2.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("ED"),
                MeasureFrom = new Vector2((-holeCenterDown).ToFloat(), (-D / 2 - Ed).ToFloat()),
                MeasureTo = new Vector2((-holeCenterDown).ToFloat(), (-D / 2).ToFloat())
            });
            // HD mirrors HU with OffsetY -0.5.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("HD"),
                MeasureFrom = new Vector2(-holeCenterDown.ToFloat(), (-D - (Fd - BAYA)).ToFloat()),
                MeasureTo = new Vector2((-holeCenterDown + Gdp1).ToFloat(), (-D - (Fd - BAYA)).ToFloat()),
                OffsetY = -.5
            });

        }

        /// <summary>
        /// Type 2 edges shared by fewer than two outlines are made type 4, as in ModernRoofG2.
        /// </summary>
        public void PostSettings()
        {
            // DmdObject must hold a roof from a successful BuildIt.
            foreach (var item in DmdObject.DmdObjectRoofs)
            {
                // ToList fixes the set of matching edges before any of them is changed; an edge
                // referenced by two or more outlines keeps its type.
                foreach (var item1 in item.EdgeList.Where(p => p.RoofEdgeType == (int)RoofEdgeType.Gutter && p.ReferencedOutlineID.Count < 2).ToList())
                {
                    item1.RoofEdgeType = (int)RoofEdgeType.Valley;
                }
            }
        }

        /// <summary>
        /// Returns the larger of the plan width A and the plan depth, plus 160. The depth is
        /// extended by FU - (L - EU) × cos ALFA for the upper bay and the matching lower term for
        /// the lower bay, each only when that bay is on.
        /// </summary>
        public double MaxRoofSize()
        { 
            //get from specification
            double roofWidth = _Roof.ParValue("A");
            double roofHeight = _Roof.ParValue("D");

            // With the defaults and both bays on: 800 + 74.4 + 74.4 = 948.8, below A 1000, so the
            // result is 1160.
            if (_Roof.ParControlValue("BAYUP"))
            roofHeight += Fu - BayUpDelta;
            if (_Roof.ParControlValue("BAYDOWN"))
            roofHeight += Fd - BayDownDelta;

            if (roofWidth > roofHeight) return roofWidth + 160;
            return roofHeight + 160;
        }

    }

    #endregion
}
