/*
 * Models a two-slope roof over an A by D rectangle, with optional triangular end slopes
 * (SLOPEONLEFT, SLOPEONRIGHT) and an optional bay cut into the upper (BAYUP) and lower (BAYDOWN)
 * slope. InitializeParameters fills the roof's parameter list with defaults. Configure and
 * CheckParamsValid then react to each edit: they clamp dependent values, write them back through
 * the ModernRoof setters, and attach localized or inline error text. All geometry comes from
 * private properties that read the current parameter values on every access. BuildIt turns the
 * parameters into shapes on a ModernShapeBuilder. PostSettings then edits that built object, while
 * DescribeMeasures and MaxRoofSize compute from the same parameters.
 */
using FENRANIA.WCFDomain.Core.ModernRoofLib;
using FENRANIA.WCFDomain.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Core.RoofLib
{
    public class ModernRoofG2 : IModernRoofCalc
    {

        /// <summary>
        /// Language used for the localized resource lookups in this class. It is separate from
        /// _Roof.LangID, which InitializeParameters sets, so the caller must set this one too for
        /// messages to come out in the right language.
        /// </summary>
        public string LangID { get; set; }
        /// <summary>
        /// Holds the built object only after BuildIt succeeds; until then it keeps whatever was
        /// assigned before, and PostSettings iterates it directly.
        /// </summary>
        public DmdObject DmdObject { get; set; }
        /// <summary>
        /// Rebuilt from scratch by each DescribeMeasures call; it holds dimension lines keyed to
        /// the roof parameters.
        /// </summary>
        public List<ModernRoofParamMeasure> Measures { get; set; }
        /// <summary>
        /// Roof whose parameter list every check, derived property and builder reads and writes; it
        /// must be set through Configure or InitializeParameters before any other member is used,
        /// since nearly all of them dereference it.
        /// </summary>
        public ModernRoof _Roof { get; set; }

        /// <summary>
        /// Leaves _Roof unset, so the instance is unusable until Configure or InitializeParameters
        /// supplies a roof.
        /// </summary>
        public ModernRoofG2()
        {
        }

        /// <summary>
        /// Binds the roof, then applies the follow-up change for the last edited parameter before
        /// recomputing which inputs are shown. FixValues may change GU/GD values, and HideParams
        /// only toggles visibility, so the two calls can run in this order without interfering.
        /// </summary>
        public void Configure(ModernRoof roof)
        {
            _Roof = roof;
            FixValues();
            HideParams();
        }

        private void FixValues()
        {
            // The roof reports which parameter was edited; with no edit there is nothing to
            // propagate.
            ModernRoofParam param = _Roof.GetParamHasChanged();
            if (param == null)
            {
                return;
            }

            // Only an HU edit is handled here; GD1 and GD2 are rewritten too, so both bays follow
            // the HU edit together.
            if (param.RoofParamCode == "HU")
            {
                // Outside the Real slope mode HU is the input, so the real bay depths are derived
                // from the projected values. Example at 34 degrees: HU 150 / cos 0.829 gives GU1 =
                // GU2 = 180.9.
                if (_Roof.SlopeType != (byte)SlopeType.Real)
                {
                    double Hup1min = Hu / CosAlfa;
                    _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(Hup1min, 1));
                    _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(Hup1min, 1));

                    double Hdp1min = Hd / CosAlfa;
                    _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(Hdp1min, 1));
                    _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(Hdp1min, 1));
                }
                else
                {
                    // In the Real mode the G values are themselves the inputs, so they are only
                    // re-stored rounded to one decimal.
                    _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(Gu1, 1));
                    _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(Gu2, 1));

                    _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(Gd1, 1));
                    _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(Gd2, 1));
                }
            }
        }

        /// <summary>
        /// Decides which inputs the user sees from the two bay flags and the slope mode. Visibility
        /// is recomputed here and not stored elsewhere, so it must run after any change to those
        /// flags or to SlopeType.
        /// </summary>
        private void HideParams()
        {
            _Roof.SetupSlopeParam("ALFA");
            // Each bay dimension is shown only while its bay is switched on.
            _Roof.Param("CU").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("AU").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("EU").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("FU").Visible = _Roof.ParControlValue("BAYUP");
            // The real bay depths GU1/GU2 are entered only in the Real slope mode; otherwise the
            // projected depth HU is entered instead, so exactly one of the two forms is visible at
            // a time.
            _Roof.Param("GU1").Visible = _Roof.ParControlValue("BAYUP") && _Roof.SlopeType == (byte)SlopeType.Real;
            _Roof.Param("GU2").Visible = _Roof.ParControlValue("BAYUP") && _Roof.SlopeType == (byte)SlopeType.Real;
            _Roof.Param("HU").Visible = _Roof.ParControlValue("BAYUP") && _Roof.SlopeType != (byte)SlopeType.Real;


            _Roof.Param("CD").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("AD").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("ED").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("FD").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("GD1").Visible = _Roof.ParControlValue("BAYDOWN") && _Roof.SlopeType == (byte)SlopeType.Real;
            _Roof.Param("GD2").Visible = _Roof.ParControlValue("BAYDOWN") && _Roof.SlopeType == (byte)SlopeType.Real;
            _Roof.Param("HD").Visible = _Roof.ParControlValue("BAYDOWN") && _Roof.SlopeType != (byte)SlopeType.Real;

            // Exactly one way to give the main slope is visible: a percentage, an angle, or the
            // real slope lengths L and L2.
            _Roof.Param("ALFA_PROC").Visible = _Roof.SlopeType == (byte)SlopeType.Percent;
            _Roof.Param("ALFA").Visible = _Roof.SlopeType == (byte)SlopeType.Degree;
            _Roof.Param("L").Visible = _Roof.SlopeType == (byte)SlopeType.Real;
            _Roof.Param("L2").Visible = _Roof.SlopeType == (byte)SlopeType.Real;
        }

        /// <summary>
        /// Rebuilds the parameter list from defaults in a fixed order. ALFA must be added before
        /// any derived value is read, because CosAlfa depends on it, and GU1/GD1 before HU/HD,
        /// whose defaults are computed from them.
        /// </summary>
        public void InitializeParameters(ModernRoof roof, string langID)
        {
            _Roof = roof;
            // This sets the roof's language only; the LangID property of this class is left
            // unchanged.
            _Roof.LangID = langID;

            // Clearing first means any previous values and errors on the roof are discarded.
            _Roof.ParamsList.Clear();
            // Default slope 34 degrees, which together with D 800 gives the default L of 482.5
            // (400 / cos 34 degrees).
            _Roof.AddSlopeParam("ALFA", 34, "P1");

            // Both bays and both end slopes start switched off, so a fresh roof is a plain
            // rectangle of two slopes.
            _Roof.AddControlParam("BAYDOWN", false);
            _Roof.AddControlParam("BAYUP", false);

            _Roof.AddControlParam("SLOPEONLEFT", false);
            _Roof.AddControlParam("SLOPEONRIGHT", false);

            // The values appear to be lengths; the parameter type tells the roof how each one is
            // measured, with L, GU and GD marked as real (along-slope) lengths and D as a
            // projection.
            _Roof.AddParam("A", 1000, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("D", 800, ModernRoofParamType.YProjectionMeasure);
            // L and L2 start equal, so the upper and lower slopes have the same length by default.
            _Roof.AddParam("L", 482.5, ModernRoofParamType.YRealMeasure);
            _Roof.AddParam("L2", 482.5, ModernRoofParamType.CommonMeasure);

            _Roof.AddParam("AU", 300, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("CU", 200, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("EU", 150, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("FU", 350, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("GU1", 320, ModernRoofParamType.YRealMeasure);
            _Roof.AddParam("GU2", 320, ModernRoofParamType.YRealMeasure);
            // Gup1 reads the GU1 just added: cos 34 degrees times 320 gives about 265.3, stored as
            // the default HU.
            _Roof.AddParam("HU", Math.Round(Gup1, 1), ModernRoofParamType.CommonMeasure);

            _Roof.AddParam("AD", 300, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("CD", 200, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("ED", 150, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("FD", 350, ModernRoofParamType.CommonMeasure);
            _Roof.AddParam("GD1", 320, ModernRoofParamType.YRealMeasure);
            _Roof.AddParam("GD2", 320, ModernRoofParamType.YRealMeasure);
            // Same derivation as HU from GD1 = 320, giving about 265.3.
            _Roof.AddParam("HD", Math.Round(Gdp1, 1), ModernRoofParamType.CommonMeasure);
        }

        /// <summary>
        /// Validates an edit of L, which only matters in the Real slope mode; in the other modes L
        /// is computed and the method only reports errors already attached to L.
        /// </summary>
        private bool CheckL()
        {
            ModernRoofParam param = _Roof.Param("L");

            if (_Roof.SlopeType == (byte)SlopeType.Real)
            {
                // ALFA is recomputed from D and the new L before the range check below, so the
                // check sees the slope this L produces.
                RecalculateSlopeParams();
                // The two slope lengths together must cover the depth D. The message quotes D - L2
                // as the largest value to respect. Example: D 800, L2 300 and L 450 give 750 <
                // 800, so 500 is reported.
                if (_Roof.ParValue("D") > (_Roof.ParValue("L") + _Roof.ParValue("L2")))
                {
                    param.AddError(string.Format(
                        FENRANIA.Localization.LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID),
                        (_Roof.ParValue("D") - _Roof.ParValue("L2"))));
                }
                // 4 to 65 degrees is the allowed slope range, checked on the angle derived from L.
                if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                {
                    param.AddError(FENRANIA.Localization.LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
                }

                // L2 is forced to the new L, so editing L keeps both slopes the same length.
                _Roof.SetParValueAndDefault("L2", param.Value);

                // Bay geometry depends on L, so an enabled bay is re-initialised to fit the new
                // slope length.
                if (_Roof.ParControlValue("BAYUP"))
                {
                    InitializeBayUp();
                }

                if (_Roof.ParControlValue("BAYDOWN"))
                {
                    InitializeBayDown();
                }
            }

            // The result reflects errors attached to L, including any that were there before this
            // call.
            return !param.HasError();
        }

        /// <summary>
        /// Same as CheckL but for L2: the error quotes D - L as the limit, and L is left unchanged,
        /// so this is the way to make the two slopes differ.
        /// </summary>
        private bool CheckL2()
        {
            ModernRoofParam param = _Roof.Param("L2");

            if (_Roof.SlopeType == (byte)SlopeType.Real)
            {
                RecalculateSlopeParams();
                if (_Roof.ParValue("D") > (_Roof.ParValue("L") + _Roof.ParValue("L2")))
                {
                    param.AddError(string.Format(
                        FENRANIA.Localization.LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID),
                        (_Roof.ParValue("D") - _Roof.ParValue("L"))));
                }
                if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                {
                    param.AddError(FENRANIA.Localization.LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
                }
                if (_Roof.ParControlValue("BAYUP"))
                {
                    InitializeBayUp();
                }

                if (_Roof.ParControlValue("BAYDOWN"))
                {
                    InitializeBayDown();
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// In the Degree mode the entered angle must lie between 4 and 65 degrees; in the other
        /// modes ALFA is derived and is not checked here.
        /// </summary>
        private bool CheckALFA()
        {
            ModernRoofParam param = _Roof.Param("ALFA");

            if (_Roof.SlopeType == (byte)SlopeType.Degree)
            {
                if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                {
                    param.AddError(FENRANIA.Localization.LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// In the Percent mode the entered slope must lie between 7 and 100 percent.
        /// </summary>
        private bool CheckALFA_PROC()
        {
            ModernRoofParam param = _Roof.Param("ALFA_PROC");

            if (_Roof.SlopeType == (byte)SlopeType.Percent)
            {
                if (_Roof.ParValue("ALFA_PROC") < 7 || _Roof.ParValue("ALFA_PROC") > 100)
                {
                    param.AddError(FENRANIA.Localization.LocalizedStrings.GetGlobalResourceString("PERCENT_SLOPE_RANGE", LangID));
                }
            }

            return !param.HasError();
        }


        /// <summary>
        /// The width A is capped at 6000; the message inserts 6000 into the localized template.
        /// </summary>
        private bool CheckA()
        {
            ModernRoofParam param = _Roof.Param("A");

            if (param.Value > 6000)
            {
                param.AddError(string.Format(
                    FENRANIA.Localization.LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID),
                    6000));
            }

            // Bays are refitted to a new width only when the parameter's LastValue is positive.
            if (param.LastValue > 0)
            {
                if (_Roof.ParControlValue("BAYDOWN"))
                {
                    InitializeBayDown();
                }
                if (_Roof.ParControlValue("BAYUP"))
                {
                    InitializeBayUp();
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// Validates a new depth D, capped at 6000 like A.
        /// </summary>
        private bool CheckD()
        {
            ModernRoofParam param = _Roof.Param("D");

            if (param.Value > 6000)
            {
                param.AddError(string.Format(
                    FENRANIA.Localization.LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID),
                    6000));
            }

            // In the Real mode both slope lengths are re-derived from D at the current angle so
            // the roof keeps its pitch.
            if (_Roof.SlopeType == (byte)SlopeType.Real)
            {
                // Half the depth over the cosine gives the slope length. Example: D 800 at 34
                // degrees gives 400 / 0.829 = 482.5.
                double L = (0.5 * D) / Math.Cos(SlopeMainRad);
                L = Math.Round(L, 1);
                _Roof.SetParValue("L", L);
                _Roof.SetDefaultParValue("L", L);
                // L2 gets the same value as L, so both slopes restart equal after D changes.
                _Roof.SetParValueAndDefaultAndLast("L2", L);
                // Recomputing ALFA from the rounded L keeps the stored angle consistent with the
                // stored length before the range check.
                RecalculateSlopeParams();

                if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                {
                    param.AddError(FENRANIA.Localization.LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
                }
            }

            // Bays are refitted in every slope mode, since their limits depend on D and L.
            if (_Roof.ParControlValue("BAYUP"))
            {
                InitializeBayUp();
            }
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                InitializeBayDown();
            }
            return !param.HasError();
        }

        /// <summary>
        /// Keeps FU no smaller than the plan depth of the slope left above the bay. Example: L
        /// 482.5 and EU 150 give 332.5 × 0.829 = 275.6, so FU 250 is raised to 275.6 with an error.
        /// </summary>
        private bool CheckFU()
        {
            ModernRoofParam param = _Roof.Param("FU");

            if (_Roof.ParControlValue("BAYUP"))
            {
                // Rounded so the stored minimum and the value quoted in the message are the same.
                double _hmain = Math.Round((L - Eu) * Math.Cos(SlopeMainRad), 1);

                //teraz graniczna wartość dla FU
                if (Fu < _hmain)
                {
                    // FU is clamped before the error is added, so the roof already holds a valid
                    // value when the error is shown.
                    _Roof.SetParValueAndDefaultAndLast("FU", Math.Round(_hmain, 1));
                    param.AddError(string.Format("Wymiar nie może być mniejszy niż {0}!", Math.Round(_hmain, 1)));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// Applies a new projected bay depth HU. It converts HU to the real depths GU1 and GU2,
        /// then runs two limits that may undo the edit.
        /// </summary>
        private bool CheckHU()
        {
            ModernRoofParam param = _Roof.Param("HU");

            if (_Roof.ParControlValue("BAYUP"))
            {
                double HU = param.Value;
                // Projected to real: dividing by the cosine lengthens the value, e.g. HU 100
                // becomes GU 120.6 at 34 degrees.
                double huRealMain = HU / CosAlfa;

                _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(huRealMain, 1));
                _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(huRealMain, 1));

                // Depth at which the bay just spans half its width AU along the slope; used as the
                // reset value when HU is too small.
                double hALFA = (_Roof.ParValue("AU") / 2.0) / Math.Cos(SlopeMainRad);

                //czy przypadkiem nie za głęboka
                double _h1max = Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CU") - Bu);

                // _h1max is A - CU - Bu, which comes back to AU up to rounding, so this fires when
                // the two projected depths together are narrower than the bay width. Example: AU
                // 300, HU 100 gives 100 + 100 = 200 < 300, so GU resets to 180.9 and HU to 150.0
                // with an error.
                if (_h1max > Math.Round((Gup1 + Gup2)))
                {
                    _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(hALFA, 1));
                    _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(hALFA, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));

                    param.AddError(string.Format("Wartość parametru nie może być mniejsza niż {0}", Math.Round(Gup1, 1)));
                }

                // Real slope length left between EU and the end of L; the bay depth may not exceed
                // it.
                double _hmain = L - Eu;

                //wysokosc zostawiona na końcu
                if ((Gu1 * Math.Sin(SlopeMainRad)) / Math.Sin(SlopeMainRad) > _hmain)
                {
                    // Multiplying and dividing by the same sine leaves _hmain, so GU1/GU2 are set
                    // to L - EU and HU to its projection.
                    double __hmain = (_hmain * Math.Sin(SlopeMainRad)) / Math.Sin(SlopeMainRad);

                    _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(__hmain, 1));
                    _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(__hmain, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));

                    param.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(Gup1, 1)));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// Mirror of CheckHU for the lower bay, using AD, CD, Bd and ED in place of the upper
        /// values.
        /// </summary>
        private bool CheckHD()
        {
            ModernRoofParam param = _Roof.Param("HD");

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                double HD = param.Value;
                // Converts the projected HD into the real depths GD1 and GD2.
                double hDRealMain = HD / CosAlfa;

                _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(hDRealMain, 1));
                _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(hDRealMain, 1));

                double hALFA = (_Roof.ParValue("AD") / 2.0) / Math.Cos(SlopeMainRad);

                //czy przypadkiem nie za głęboka
                double _h1max = Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CD") - Bd);

                // Fires when the two projected depths together are narrower than AD, resetting GD
                // to the half-width value.
                if (_h1max > Math.Round((Gdp1 + Gdp2)))
                {
                    _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(hALFA, 1));
                    _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(hALFA, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp1, 1));

                    param.AddError(string.Format("Wartość parametru nie może być mniejsza niż {0}", Math.Round(Gdp1, 1)));
                }

                // The lower bay's limit here uses L, not L2.
                double _hmain = L - Ed;

                //wysokosc zostawiona na końcu
                if ((Gd1 * Math.Sin(SlopeMainRad)) / Math.Sin(SlopeMainRad) > _hmain)
                {
                    double __hmain = (_hmain * Math.Sin(SlopeMainRad)) / Math.Sin(SlopeMainRad);

                    _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(__hmain, 1));
                    _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(__hmain, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp1, 1));

                    param.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(Gdp1, 1)));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// Checks GD1 against two limits: it must reach at least half of AD in plan, and it may not
        /// exceed the slope length below ED.
        /// </summary>
        private bool CheckGD1()
        {
            ModernRoofParam param = _Roof.Param("GD1");

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                // Real length whose projection equals AD / 2, e.g. AD 300 gives 150 / 0.829 =
                // 180.9 at 34 degrees.
                double hALFA = (_Roof.ParValue("AD") / 2.0) / Math.Cos(SlopeMainRad);

                //czy przypadkiem nie za głęboka
                if (Math.Round(_Roof.ParValue("AD") / 2.0, 1) > Math.Round(Gdp1, 1))
                {
                    // When too shallow, GD1 is reset and HD follows from the new GD1; the notice
                    // goes to the header rather than to GD1's error list.
                    _Roof.SetParValueAndDefault("GD1", Math.Round(hALFA, 1));

                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp1, 1));
                    // The notice is raised through HeaderError, not AddError, so it does not go
                    // into GD1's own error list.
                    _Roof.Param("GD1").HeaderError("<b>Uwaga! Wymiar nieprawidłowy! Sprawdź rysunek dachu.</b><br/>");
                }


                // Both limits compare against L - ED even though the lower bay is drawn against L2
                // in BuildOutline1_down and BuildOutline2_down.
                double _hmain = L - Ed;

                //wysokosc zostawiona na końcu
                if (Gd1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > _hmain)
                {
                    // Evaluates to _hmain; GD1 is clamped to it and the same value is quoted in
                    // the error.
                    double __hmain = (_hmain * Math.Sin(SlopeMainRad)) / Math.Sin(SlopeMainRad);

                    _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(__hmain, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp1, 1));
                    param.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(__hmain, 1)));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// Same two limits as CheckGD1, applied to GD2 and with HD recomputed from Gdp2.
        /// </summary>
        private bool CheckGD2()
        {
            ModernRoofParam param = _Roof.Param("GD2");

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                double hALFA = (_Roof.ParValue("AD") / 2.0) / Math.Cos(SlopeMainRad);

                //czy przypadkiem nie za głęboka
                if (Math.Round(_Roof.ParValue("AD") / 2.0, 1) > Math.Round(Gdp2, 1))
                {
                    _Roof.SetParValueAndDefault("GD2", Math.Round(hALFA, 1));

                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp2, 1));
                    _Roof.Param("GD2").HeaderError("<b>Uwaga! Wymiar nieprawidłowy! Sprawdź rysunek dachu.</b><br/>");
                }

                //wysokosc zostawiona na końcu
                double _hmain = L - Ed;
                if (Gd2 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > _hmain)
                {
                    double __hmain = (_hmain * Math.Sin(SlopeMainRad)) / Math.Sin(SlopeMainRad);

                    _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(__hmain, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp2, 1));
                    param.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(__hmain, 1)));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// Upper-bay counterpart of CheckGD1 using AU and EU; it is also called from
        /// InitializeBayUp after the defaults are set.
        /// </summary>
        private bool CheckGU1()
        {
            ModernRoofParam param = _Roof.Param("GU1");

            if (_Roof.ParControlValue("BAYUP"))
            {
                // Example: AU 300 at 34 degrees gives 180.9; GU1 is too shallow when its
                // projection rounds below 150.
                double hALFA = (_Roof.ParValue("AU") / 2.0) / Math.Cos(SlopeMainRad);

                //czy przypadkiem nie za głęboka
                if (Math.Round(_Roof.ParValue("AU") / 2.0, 1) > Math.Round(Gup1, 1))
                {
                    _Roof.SetParValueAndDefault("GU1", Math.Round(hALFA, 1));

                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));
                    _Roof.Param("GU1").HeaderError("<b>Uwaga! Wymiar nieprawidłowy! Sprawdź rysunek dachu.</b><br/>");
                }

                double _hmain = L - Eu;

                //wysokosc zostawiona na końcu
                if (Gu1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > _hmain)
                {
                    double __hmain = (_hmain * Math.Sin(SlopeMainRad)) / Math.Sin(SlopeMainRad);

                    _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(__hmain, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));
                    param.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(__hmain, 1)));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// Same two limits as CheckGU1, applied to GU2; HU is recomputed from Gup1.
        /// </summary>
        private bool CheckGU2()
        {
            ModernRoofParam param = _Roof.Param("GU2");

            if (_Roof.ParControlValue("BAYUP"))
            {
                double hALFA = (_Roof.ParValue("AU") / 2.0) / Math.Cos(SlopeMainRad);

                //czy przypadkiem nie za głęboka
                if (Math.Round(_Roof.ParValue("AU") / 2.0, 1) > Math.Round(Gup2, 1))
                {
                    _Roof.SetParValueAndDefault("GU2", Math.Round(hALFA, 1));

                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));
                    _Roof.Param("GU2").HeaderError("<b>Uwaga! Wymiar nieprawidłowy! Sprawdź rysunek dachu.</b><br/>");
                }

                double _hmain = L - Eu;

                //wysokosc zostawiona na końcu
                if (Gu2 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > _hmain)
                {
                    double __hmain = (_hmain * Math.Sin(SlopeMainRad)) / Math.Sin(SlopeMainRad);

                    _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(__hmain, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));
                    param.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(__hmain, 1)));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// After AD changes, widens both lower bay depths when their projections no longer cover
        /// AD, then keeps ED high enough for GD1. It runs even when BAYDOWN is off.
        /// </summary>
        private bool CheckAD()
        {
            ModernRoofParam param = _Roof.Param("AD");

            // Example at 34 degrees: GD 180.9 each projects to 150 + 150 = 300, so AD 400 triggers
            // the reset to 200 / 0.829 = 241.3.
            if (Gdp1 + Gdp2 < param.Value)
            {
                // Half of AD, turned from plan to real length.
                double buforE_AD = param.Value / 2.0 / CosAlfa;
                _Roof.SetParValueAndDefaultAndLast("GD1", Math.Round(buforE_AD, 1));
                _Roof.SetParValueAndDefaultAndLast("GD2", Math.Round(buforE_AD, 1));
                _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp2, 1));
            }

            // The sine terms cancel, so this is GD1 compared with the slope length left below ED.
            double _h1max = Gd1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
            double _hmain = L - Ed;
            if (_h1max > _hmain)
            {

                // Rather than shortening the bay, ED is moved up to L - GD1. Example: L 482.5 and
                // GD1 400 give ED 82.5.
                _Roof.SetParValueAndDefaultAndLast("ED", Math.Round(L - _h1max, 1));
                _Roof.Param("ED").HeaderError(string.Format("Wykusz nie może być niżej niż {0}!", Math.Round((L - _h1max), 1)));
            }

            return !param.HasError();
        }

        /// <summary>
        /// Upper-bay counterpart of CheckAD: widens GU1/GU2 to AU and moves EU when GU1 no longer
        /// fits in L - EU.
        /// </summary>
        private bool CheckAU()
        {
            ModernRoofParam param = _Roof.Param("AU");

            if (Gup1 + Gup2 < param.Value)
            {
                double buforE_AD = param.Value / 2.0 / CosAlfa;
                _Roof.SetParValueAndDefaultAndLast("GU1", Math.Round(buforE_AD, 1));
                _Roof.SetParValueAndDefaultAndLast("GU2", Math.Round(buforE_AD, 1));
                _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup1, 1));
            }

            double _h1max = Gu1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
            double _hmain = L - Eu;
            if (_h1max > _hmain)
            {

                _Roof.SetParValueAndDefaultAndLast("EU", Math.Round(L - _h1max, 1));
                _Roof.Param("EU").HeaderError(string.Format("Wykusz nie może być niżej niż {0}!", Math.Round((L - _h1max), 1)));
            }

            return !param.HasError();
        }

        /// <summary>
        /// Keeps at least 10 between the bay and the far edge. Example: A 1000, AD 300, CD 750
        /// leaves -50, so CD becomes 690.
        /// </summary>
        private bool CheckCD()
        {
            ModernRoofParam param = _Roof.Param("CD");

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                // A - CD - AD is the remaining side width Bd, which must stay at least 10.
                if ((_Roof.ParValue("A") - _Roof.ParValue("CD") - _Roof.ParValue("AD")) < 10)
                {
                    _Roof.SetParValueAndDefaultAndLast("CD", Math.Round(_Roof.ParValue("A") - _Roof.ParValue("AD") - 10, 1));
                    param.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(_Roof.ParValue("A") - _Roof.ParValue("AD") - 10, 1)));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// Same rule for the upper bay with CU and AU.
        /// </summary>
        private bool CheckCU()
        {
            ModernRoofParam param = _Roof.Param("CU");

            if (_Roof.ParControlValue("BAYUP"))
            {
                if ((_Roof.ParValue("A") - _Roof.ParValue("CU") - _Roof.ParValue("AU")) < 10)
                {
                    _Roof.SetParValueAndDefaultAndLast("CU", Math.Round(_Roof.ParValue("A") - _Roof.ParValue("AU") - 10, 1));
                    param.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(_Roof.ParValue("A") - _Roof.ParValue("AU") - 10, 1)));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// Lower-bay counterpart of CheckFU, measured against L2 - ED instead of L - EU.
        /// </summary>
        private bool CheckFD()
        {
            ModernRoofParam param = _Roof.Param("FD");

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                // Example with L2 482.5 and ED 150: 332.5 × 0.829 = 275.6, the smallest allowed
                // FD.
                double _hmain = Math.Round((L2 - Ed) * Math.Cos(SlopeMainRad), 1);
                if (Fd < _hmain)
                {
                    _Roof.SetParValueAndDefaultAndLast("FD", Math.Round(_hmain, 1));
                    param.AddError(string.Format("Wymiar nie może być mniejszy niż {0}!", Math.Round(_hmain, 1)));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// Validates a new ED: first pushes FD up to the plan depth left below ED, then keeps GD1
        /// within L2 - ED by moving ED back if needed.
        /// </summary>
        private bool CheckED()
        {
            ModernRoofParam param = _Roof.Param("ED");

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                //wysokosc za dlugiego podstawienia
                double _hmain = L2 - Ed;
                // FD is raised quietly here; it gets no error, unlike the same clamp in CheckFD.
                double _hmain2 = Math.Round(_hmain * Math.Cos(SlopeMainRad), 1);
                if (Fd < _hmain2)
                { _Roof.SetParValueAndDefault("FD", Math.Round(_hmain2, 1)); }

                // The sine terms cancel, so GD1 itself is compared with L2 - ED.
                double _h1max = Gd1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                if (_h1max > _hmain)
                {
                    // ED is clamped to L2 - GD1 and the error quotes that value.
                    _Roof.SetParValueAndDefaultAndLast("ED", Math.Round(L2 - _h1max, 1));
                    param.AddError(string.Format("Wykusz nie może być niżej niż {0}!", Math.Round((L2 - _h1max), 1)));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// Upper-bay counterpart of CheckED using L, EU, FU and GU1.
        /// </summary>
        private bool CheckEU()
        {
            ModernRoofParam param = _Roof.Param("EU");

            if (_Roof.ParControlValue("BAYUP"))
            {
                //wysokosc za dlugiego podstawienia
                double _hmain = L - Eu;
                double _hmain2 = Math.Round(_hmain * Math.Cos(SlopeMainRad), 1);
                if (Fu < _hmain2)
                { _Roof.SetParValueAndDefault("FU", Math.Round(_hmain2, 1)); }

                double _h1max = Gu1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                if (_h1max > _hmain)
                {
                    _Roof.SetParValueAndDefaultAndLast("EU", Math.Round(L - _h1max, 1));
                    param.AddError(string.Format("Wykusz nie może być niżej niż {0}!", Math.Round((L - _h1max), 1)));
                }
            }

            return !param.HasError();
        }

        /// <summary>
        /// Entry point after a parameter edit: dispatches to the check for that code and returns
        /// whether it passed. Checks may rewrite other parameters as a side effect.
        /// </summary>
        public bool CheckParamsValid(ModernRoofParam param)
        {
            // A null parameter counts as valid.
            if (param == null)
            {
                return true;
            }

            // The slope parameter is set up before every dispatch, so each check reads ALFA in its
            // current form.
            _Roof.SetupSlopeParam("ALFA");

            switch (param.RoofParamCode)
            {
                // Switching a bay on or off re-derives its dependent values and never reports an
                // error itself.
                case "BAYUP":
                    InitializeBayUp();
                    return true;
                case "BAYDOWN":
                    InitializeBayDown();
                    return true;
                // L and L2 each have their own check because editing L also copies its value into
                // L2, while editing L2 leaves L alone.
                case "L":
                    return CheckL();
                case "L2":
                    return CheckL2();
                case "ALFA":
                    return CheckALFA();
                case "ALFA_PROC":
                    return CheckALFA_PROC();
                case "A":
                    return CheckA();
                case "D":
                    return CheckD();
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
                // Any other code, including SLOPEONLEFT and SLOPEONRIGHT, reports whether any
                // parameter of the roof currently holds an error.
                default:
                    return !_Roof.HasErrorsInParams();
            }
        }

        /// <summary>
        /// Slope angle in degrees as stored; all the trigonometry below reads it again on every
        /// access.
        /// </summary>
        private double SlopeMain => _Roof.ParValue("ALFA");
        /// <summary>
        /// Degrees to radians.
        /// </summary>
        private double SlopeMainRad => 0.017453292519943295 * SlopeMain;
        /// <summary>
        /// Complement of the slope, in radians. It is used where tan(90° - α) undoes a tan(α), e.g.
        /// in the bay offsets.
        /// </summary>
        double Slope90MinusMainRad => 0.017453292519943295 * (90 - SlopeMain);
        private double A => _Roof.ParValue("A");
        private double D => _Roof.ParValue("D");
        private double L => _Roof.ParValue("L");
        private double L2 => _Roof.ParValue("L2");
        /// <summary>
        /// Width on the far side of the upper bay, rounded to one decimal. Example: 1000 - 200 -
        /// 300 = 500.
        /// </summary>
        private double Bu => Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CU") - _Roof.ParValue("AU"), 1);
        private double Cu => _Roof.ParValue("CU");
        private double Au => _Roof.ParValue("AU");
        private double Eu => _Roof.ParValue("EU");
        private double Fu => _Roof.ParValue("FU");
        private double Gu1 => _Roof.ParValue("GU1");
        private double Gu2 => _Roof.ParValue("GU2");
        private double Hu => _Roof.ParValue("HU");
        private double Bd => Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CD") - _Roof.ParValue("AD"), 1);
        private double Cd => _Roof.ParValue("CD");
        private double Ad => _Roof.ParValue("AD");
        private double Ed => _Roof.ParValue("ED");
        private double Fd => _Roof.ParValue("FD");
        private double Gd1 => _Roof.ParValue("GD1");
        private double Gd2 => _Roof.ParValue("GD2");
        private double Hd => _Roof.ParValue("HD");

        /// <summary>
        /// Since Bu = A - CU - AU, this comes back to AU up to rounding.
        /// </summary>
        private double holeWidthUp => A - Bu - Cu;
        private double holeWidthDown => A - Bd - Cd;
        /// <summary>
        /// Plan position of the upper bay's centre: CU + AU / 2, e.g. 200 + 150 = 350.
        /// </summary>
        private double holeCenterUp => Cu + (holeWidthUp / 2.0);
        /// <summary>
        /// The lower bay's centre is measured from the Bd side: e.g. 500 + 150 = 650 with the
        /// defaults.
        /// </summary>
        private double holeCenterDown => Bd + (holeWidthDown / 2.0);
        /// <summary>
        /// Ridge height above the eaves: half the depth times tan α, e.g. 400 × 0.6745 = 269.8.
        /// </summary>
        private double HMain => 0.5 * D * Math.Tan(SlopeMainRad);
        /// <summary>
        /// Projected (plan) depths of the bay sides: real length times cos α, e.g. 180.9 × 0.829 =
        /// 150.
        /// </summary>
        private double Gup1 => CosAlfa * Gu1;
        private double Gup2 => CosAlfa * Gu2;
        private double Gdp1 => CosAlfa * Gd1;
        private double Gdp2 => CosAlfa * Gd2;
        /// <summary>
        /// Turns a plan length into its length along the slope.
        /// </summary>
        private double CalculateSlopeByBase(double basis) => basis / Math.Cos(SlopeMainRad);

        /// <summary>
        /// Cosine of the slope with an exact zero replaced by Double.Epsilon, so divisions by it
        /// never divide by zero.
        /// </summary>
        private double CosAlfa
        {
            get
            {
                double cosalfa = Math.Cos(SlopeMainRad);
                // Only an exact 0 is replaced; near-zero values pass through unchanged.
                if (cosalfa == 0)
                {
                    cosalfa = Double.Epsilon;
                }
                return cosalfa;
            }
        }

        /// <summary>
        /// Same exact-zero guard as CosAlfa, for the tangent.
        /// </summary>
        private double TanAlfa
        {
            get
            {
                double tgalfa = Math.Tan(SlopeMainRad);
                if (tgalfa == 0)
                {
                    tgalfa = Double.Epsilon;
                }
                return tgalfa;
            }
        }

        /// <summary>
        /// Same exact-zero guard, for the sine.
        /// </summary>
        private double SinAlfa
        {
            get
            {
                double singalfa = Math.Sin(SlopeMainRad);
                if (singalfa == 0)
                {
                    singalfa = Double.Epsilon;
                }
                return singalfa;
            }
        }
        /// <summary>
        /// Plan depth of the slope between EU and the end of L, e.g. 332.5 × 0.829 = 275.6. FU
        /// minus this gives how far the bay projects in plan.
        /// </summary>
        private double BayUpDelta
        { get { double bayupdelta = L - Eu; return CosAlfa * bayupdelta; } }

        /// <summary>
        /// Lower-bay counterpart, also measured from L rather than L2.
        /// </summary>
        private double BayDownDelta
        { get { double bayupdelta = L - Ed; return CosAlfa * bayupdelta; } }

        /// <summary>
        /// Brings the slope angle and L back into agreement for the current mode: in Real mode the
        /// angle is derived from D and L; in Degree and Percent modes L is derived from D and the
        /// angle.
        /// </summary>
        public void RecalculateSlopeParams()
        {
            ModernRoofParam roofAlfa = _Roof.Param("ALFA");
            ModernRoofParam roofSlopeL = _Roof.Param("L");
            ModernRoofParam roofD = _Roof.Param("D");

            // Only the three listed modes are handled; any other SlopeType value changes nothing.
            switch ((SlopeType)_Roof.SlopeType)
            {
                case SlopeType.Real:
                    {
                        // Acos needs 0.5 * D / L within [-1, 1]; with L shorter than half of D
                        // the ratio is capped at 1, giving 0 degrees, which the range check
                        // rejects. Example: D 800, L 482.5 gives about 34.0 degrees.
                        double a = Math.Acos(Math.Min(1.0, 0.5 * roofD.Value / roofSlopeL.Value));
                        _Roof.SetParValue("ALFA", Math.Round(DemandCalculator.Core.Math.ToDegrees(a), 1));
                        _Roof.SetupSlopeParam("ALFA");
                        break;
                    }
                // Half of D is the horizontal run of one slope; L becomes its real length at the
                // ALFA angle.
                case SlopeType.Degree:
                    {
                        roofSlopeL.Value = Math.Round(DemandCalculator.Core.Math.RealByProjectionDeg(roofD.Value / 2.0, roofAlfa.Value), 1);
                        break;
                    }
                // Also reads ALFA, not ALFA_PROC, so the stored angle must already match the
                // percentage.
                case SlopeType.Percent:
                    {
                        roofSlopeL.Value = Math.Round(DemandCalculator.Core.Math.RealByProjectionDeg(roofD.Value / 2.0, roofAlfa.Value), 1);
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds the upper main slope as a polygon in its own plane: x runs along A and y up the
        /// slope to L. With BAYUP on, a notch is cut into it for the bay.
        /// </summary>
        void BuildOutline1(ModernShapeBuilder builder)
        {
            // The upper slope passes 180 here, while the opposite slope passes 0 and the end
            // triangles 90 and 270. It is placed at the origin.
            DmdOutline o1 = builder.NewOutline(
                    _Roof.ParValue("ALFA"),
                    2,
                    _Roof.EaveDepth,
                    _Roof.EaveDepth,
                    180,
                            0,
                            0,
                            _Roof.FasadeHeight,
                            0);

            DmdShape shape1 = builder.NewShape(o1);

            // HMain / tan α reduces to D / 2, e.g. 400; this is how far the ridge is pulled in
            // from each end when an end slope is present.
            double bayupshift = HMain / TanAlfa;
            double basistanbay = L - Eu;
            // tan α over cos(90° - α) equals 1 / cos α, so this is half the bay width turned into
            // slope length. Example: 150 / 0.829 = 180.9.
            double bayholedeltamain = TanAlfa * 0.5 * holeWidthUp / Math.Cos(Slope90MinusMainRad);
            // Height up the slope where the notch sides stop and its peak begins. Example: 332.5 -
            // 180.9 = 151.6.
            double l_hu = basistanbay - bayholedeltamain;

            // Points go round the outline in order: along the eave, up the slope, along the ridge
            // and back down.
            builder.AddPointReal(shape1, System.Numerics.Vector2.Zero);
            // Notch points with defaults: (200,0), (200,151.6), (350,332.5), (500,151.6), (500,0).
            // The peak sits at L - EU up the slope.
            if (_Roof.ParControlValue("BAYUP"))
            {
                builder.AddPointReal(shape1, new System.Numerics.Vector2(Cu.ToFloat(), 0));
                builder.AddPointReal(shape1, new System.Numerics.Vector2(Cu.ToFloat(), l_hu.ToFloat()));
                builder.AddPointReal(shape1, new System.Numerics.Vector2((Cu + holeWidthUp / 2).ToFloat(), (basistanbay).ToFloat()));
                builder.AddPointReal(shape1, new System.Numerics.Vector2((Cu + holeWidthUp).ToFloat(), (l_hu).ToFloat()));
                builder.AddPointReal(shape1, new System.Numerics.Vector2((Cu + holeWidthUp).ToFloat(), 0));
            }
            // Ridge corners move inwards by bayupshift when an end slope is present, which makes
            // this face a trapezoid.
            builder.AddPointReal(shape1, new System.Numerics.Vector2(A.ToFloat(), 0));
            if (_Roof.ParControlValue("SLOPEONLEFT"))
            {
                builder.AddPointReal(shape1, new System.Numerics.Vector2((A - bayupshift).ToFloat(), L.ToFloat()));
            }
            else
            {
                builder.AddPointReal(shape1, new System.Numerics.Vector2(A.ToFloat(), L.ToFloat()));
            }
            if (_Roof.ParControlValue("SLOPEONRIGHT"))
            {
                builder.AddPointReal(shape1, new System.Numerics.Vector2(bayupshift.ToFloat(), L.ToFloat()));
            }
            else
            {
                builder.AddPointReal(shape1, new System.Numerics.Vector2(0, L.ToFloat()));
            }
        }

        /// <summary>
        /// Lower main slope, drawn like BuildOutline1 but placed at (-A, D) with 0 as the fourth
        /// argument. It uses the lower bay values and extends down by any excess of L2 over L.
        /// </summary>
        void BuildOutline2(ModernShapeBuilder builder)
        {
            DmdOutline o1 = builder.NewOutline(
                _Roof.ParValue("ALFA"),
                2,
                _Roof.EaveDepth,
                _Roof.EaveDepth,
                0,
                        - A,
                        D,
                        _Roof.FasadeHeight,
                        0);

            DmdShape shape2 = builder.NewShape(o1);

            double bayupshift = HMain / TanAlfa;
            double basistanbay = L - Ed;
            double bayholedeltamain = TanAlfa * 0.5 * holeWidthDown / Math.Cos(Slope90MinusMainRad);
            double l_hu = basistanbay - bayholedeltamain;
            // How much longer the lower slope is than the upper; clamped at zero so a shorter L2
            // never moves the eave.
            double l2minus = L2 - L;
            if (l2minus < 0)
            {
                l2minus = 0;
            }

            // The eave line sits at -l2minus, so a longer L2 extends this face below the common
            // origin.
            builder.AddPointReal(shape2, new System.Numerics.Vector2(0, -l2minus.ToFloat()));
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                builder.AddPointReal(shape2, new System.Numerics.Vector2(Cd.ToFloat(), -l2minus.ToFloat()));
                builder.AddPointReal(shape2, new System.Numerics.Vector2(Cd.ToFloat(), l_hu.ToFloat()));
                builder.AddPointReal(shape2, new System.Numerics.Vector2((Cd + holeWidthDown / 2).ToFloat(), basistanbay.ToFloat()));
                builder.AddPointReal(shape2, new System.Numerics.Vector2((Cd + holeWidthDown).ToFloat(), l_hu.ToFloat()));
                builder.AddPointReal(shape2, new System.Numerics.Vector2((Cd + holeWidthDown).ToFloat(), -l2minus.ToFloat()));
            }
            builder.AddPointReal(shape2, new System.Numerics.Vector2(A.ToFloat(), -l2minus.ToFloat()));
            // With an end slope and a longer L2, an extra corner at y 0 keeps the edge vertical up
            // to where the triangles start.
            if (_Roof.ParControlValue("SLOPEONRIGHT"))
            {
                if (l2minus > 0)
                {
                    builder.AddPointReal(shape2, new System.Numerics.Vector2(A.ToFloat(), 0));
                }
                builder.AddPointReal(shape2, new System.Numerics.Vector2((A - bayupshift).ToFloat(), L.ToFloat()));
            }
            else
            {
                builder.AddPointReal(shape2, new System.Numerics.Vector2(A.ToFloat(), L.ToFloat()));
            }
            // The left side mirrors the right: the ridge corner moves in, and the extra (0,0)
            // corner follows it when L2 exceeds L.
            if (_Roof.ParControlValue("SLOPEONLEFT"))
            {
                builder.AddPointReal(shape2, new System.Numerics.Vector2(bayupshift.ToFloat(), L.ToFloat()));
                if (l2minus > 0)
                {
                    builder.AddPointReal(shape2, new System.Numerics.Vector2(0, 0));
                }
            }
            else
            {
                builder.AddPointReal(shape2, new System.Numerics.Vector2(0, L.ToFloat()));
            }
        }

        /// <summary>
        /// End triangle for SLOPEONLEFT: base D along the eave and apex at (D/2, L). Slopes are
        /// recomputed first so L and ALFA agree with D.
        /// </summary>
        void BuildOutline3(ModernShapeBuilder builder)
        {
            // In the Degree or Percent mode this rewrites L on the roof as a side effect of
            // drawing.
            RecalculateSlopeParams();
            DmdOutline o1 = builder.NewOutline(
                _Roof.ParValue("ALFA"),
                2,
                _Roof.EaveDepth,
                _Roof.EaveDepth,
                90,
                        -A,
                        0,
                        _Roof.FasadeHeight,
                        0);

            DmdShape shape3 = builder.NewShape(o1);
            // Three points only: both eave corners and the apex at mid-depth, L up the slope.
            builder.AddPointReal(shape3, System.Numerics.Vector2.Zero);
            builder.AddPointReal(shape3, new System.Numerics.Vector2(D.ToFloat(), 0));
            builder.AddPointReal(shape3, new System.Numerics.Vector2((0.5 * D).ToFloat(), L.ToFloat()));
        }

        /// <summary>
        /// End triangle for SLOPEONRIGHT, identical in shape to BuildOutline3; it differs only in
        /// the 270 argument and its placement at (0, D).
        /// </summary>
        void BuildOutline4(ModernShapeBuilder builder)
        {
            RecalculateSlopeParams();

            DmdOutline o1 = builder.NewOutline(
                _Roof.ParValue("ALFA"),
                2,
                _Roof.EaveDepth,
                _Roof.EaveDepth,
                270,
                        0,
                        D,
                        _Roof.FasadeHeight,
                        0);

            DmdShape shape4 = builder.NewShape(o1);
            builder.AddPointReal(shape4, System.Numerics.Vector2.Zero);
            builder.AddPointReal(shape4, new System.Numerics.Vector2(D.ToFloat(), 0));
            builder.AddPointReal(shape4, new System.Numerics.Vector2((0.5 * D).ToFloat(), L.ToFloat()));
        }

        /// <summary>
        /// Draws one side face of the upper bay as a four-point polygon of width FU and height GU1.
        /// It is placed at the bay centre and lifted to where the notch peak meets the main slope.
        /// </summary>
        void BuildOutline1_up(ModernShapeBuilder builder)
        {
            // Slope length left above EU, split into its plan depth _h1 and height _h21. Example:
            // 332.5 gives 275.6 and 185.9.
            double basistan = L - Eu;
            double _h1 = CosAlfa * basistan;
            double _h21 = SinAlfa * basistan;
            // Gup1 × tan α equals GU1 × sin α; e.g. 150 × 0.6745 = 101.2.
            double _h1p = Gup1 * Math.Tan(SlopeMainRad);
            // tan(90° - α) undoes the tan α above, so _h21p equals Gup1, e.g. 150; it is the
            // cut-off length at the face's lower corner.
            double _h21p = Math.Tan(Slope90MinusMainRad) * _h1p;

            // With defaults: x -350 (the bay centre), y 275.6 - 150 = 125.6, last value 185.9 -
            // 101.2 = 84.7.
            DmdOutline o1 = builder.NewOutline(
                _Roof.ParValue("ALFA"),
                2,
                _Roof.EaveDepth,
                _Roof.EaveDepth,
                270,
                        -Cu - holeWidthUp / 2.0,
                        _h1 - _h21p,
                        _Roof.FasadeHeight,
                        _h21 - _h1p);

            DmdShape shape1up = builder.NewShape(o1);

            // The first corner starts _h21p in from the origin, so the face is a trapezoid with a
            // sloped lower edge.
            builder.AddPointReal(shape1up, new Vector2(_h21p.ToFloat(), 0));
            builder.AddPointReal(shape1up, new Vector2(Fu.ToFloat(), 0));
            builder.AddPointReal(shape1up, new Vector2(Fu.ToFloat(), Gu1.ToFloat()));
            builder.AddPointReal(shape1up, new Vector2(0, Gu1.ToFloat()));

        }

        /// <summary>
        /// Second side face of the upper bay, built from GU2 and 90 instead of 270. It is offset
        /// sideways by Gup2 and placed FU back along y.
        /// </summary>
        void BuildOutline2_up(ModernShapeBuilder builder)
        {
            double basistan = L - Eu;
            double _h1 = CosAlfa * basistan;
            double _h21 = SinAlfa * basistan;
            // As in BuildOutline1_up, _h21p comes out equal to Gup2.
            double _h1p = Gup2 * Math.Tan(SlopeMainRad);
            double _h21p = Math.Tan(Slope90MinusMainRad) * _h1p;

            // Offset sideways by Gup2 from the bay centre and moved by FU, so this face pairs up
            // with the one from BuildOutline1_up.
            DmdOutline o2 = builder.NewOutline(
                _Roof.ParValue("ALFA"),
                2,
                _Roof.EaveDepth,
                _Roof.EaveDepth,
                90,
                        -Cu - holeWidthUp / 2.0 - Gup2,
                        _h1 - Fu,
                        _Roof.FasadeHeight,
                        _h21 - _h1p);

            DmdShape shape2up = builder.NewShape(o2);

            // Mirror of the other face: the sloped cut is at the far end of the FU edge instead of
            // the start.
            builder.AddPointReal(shape2up, new Vector2(0, 0));
            builder.AddPointReal(shape2up, new Vector2((Fu - _h21p).ToFloat(), 0));
            builder.AddPointReal(shape2up, new Vector2(Fu.ToFloat(), Gu2.ToFloat()));
            builder.AddPointReal(shape2up, new Vector2(0, Gu2.ToFloat()));
        }

        /// <summary>
        /// Re-derives the upper bay from AU and the current slope when BAYUP is toggled or a main
        /// dimension changes. It resets EU, FU, GU1, GU2 and HU as needed, then runs the GU checks.
        /// </summary>
        private void InitializeBayUp()
        {
            // Slope length above EU, used as the last depth limit below.
            double basistan = L - Eu;
            // Plan offset of EU, e.g. 150 × 0.829 = 124.4.
            double _h1 = CosAlfa * Eu;
            // Reduces to GU1 × sin α; the next condition multiplies it back by tan(90° - α),
            // giving Gup1.
            double _h1p = Gup1 * Math.Tan(SlopeMainRad);

            //granica dla Eu
            if (Math.Tan(Slope90MinusMainRad) * _h1p + _h1 > Math.Round(D / 2.0, 1))
            {
                // If the bay would reach past half of D, EU drops to 0 and the plan offset is
                // recomputed from the new EU. Defaults: 265.3 + 124.4 = 389.7 ≤ 400, so EU stays.
                _Roof.SetParValueAndDefault("EU", 0);
                // Re-read because the next check needs the offset after the reset.
                _h1 = CosAlfa * Eu;
            }

            //granica dla Fu
            if (_h1 + Fu < D / 2.0)
            {
                // FU must reach at least half of D from the EU offset. Example: EU offset 124.4
                // and FU 200 give 324.4 < 400, so FU becomes 275.6.
                _Roof.SetParValueAndDefault("FU", Math.Round(D / 2.0 - _h1, 1));
            }

            //okno z lewej
            double Au2 = _Roof.ParValue("AU") / 2.0;
            // Only a negative AU triggers this; AU and CU are then both reset to a third of A,
            // e.g. 333.3 for A 1000.
            if (Au2 < 0)
            {
                double huR = Math.Round(_Roof.ParValue("A") / 3.0, 1);
                _Roof.SetParValueAndDefault("AU", huR);
                _Roof.SetParValueAndDefault("CU", huR);
                Au2 = _Roof.ParValue("AU") / 2.0;
            }

            // Bay depths default to half the bay width in plan. Example: AU 300 gives 150 / 0.829
            // = 180.9 for both GU, and HU 150.0.
            _Roof.SetParValueAndDefault("GU1", Math.Round(Au2 / CosAlfa, 1));
            _Roof.SetParValueAndDefault("GU2", Math.Round(Au2 / CosAlfa, 1));
            _Roof.SetParValueAndDefault("HU", Math.Round(Gup1, 1));

            // Both GU checks run here, so they can clamp GU1/GU2 and HU and attach errors before
            // the final depth limit.
            CheckGU1();
            CheckGU2();

            //czy przypadkiem nie za głęboka
            double _h1max = Gu1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
            // The sine terms cancel, so GU1 is compared with L - EU.
            double _hmain = basistan;
            // If GU1 still exceeds the slope above EU, both GU are set to that length and HU is
            // recomputed, with a header notice.
            if (_h1max > _hmain)
            {
                double _h1zero = _hmain * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                _Roof.Param("GU1").HeaderError("<b>Uwaga! zmieniono wymiar. Sprawdź rysunek dachu.</b><br/>");
                _Roof.SetParValueAndDefault("GU1", Math.Round(_h1zero, 1));
                _Roof.SetParValueAndDefault("GU2", Math.Round(_h1zero, 1));
                _Roof.SetParValueAndDefault("HU", Math.Round(Gup1, 1));
            }
        }

        /// <summary>
        /// Lower-bay counterpart of InitializeBayUp using ED, FD, AD, CD and GD1/GD2. Its limits
        /// are measured from L, not L2.
        /// </summary>
        private void InitializeBayDown()
        {
            double basistan = L - Ed;
            double _h1 = CosAlfa * Ed;
            double _h1p = Gdp1 * Math.Tan(SlopeMainRad);

            //granica dla Ed
            if (Math.Tan(Slope90MinusMainRad) * _h1p + _h1 > Math.Round(D / 2.0, 1))
            {
                _Roof.SetParValueAndDefault("ED", 0);
                _h1 = CosAlfa * Ed;
            }

            //granica dla Fd
            if (_h1 + Fd < D / 2.0)
            {
                _Roof.SetParValueAndDefault("FD", Math.Round(D / 2.0 - _h1, 1));
            }

            //okno z lewej
            double Ad2 = _Roof.ParValue("AD") / 2.0;
            if (Ad2 < 0)
            {
                double hdR = Math.Round(_Roof.ParValue("A") / 3.0, 1);
                _Roof.SetParValueAndDefault("AD", hdR);
                _Roof.SetParValueAndDefault("CD", hdR);
                Ad2 = _Roof.ParValue("AD") / 2.0;
            }

            _Roof.SetParValueAndDefault("GD1", Math.Round(Ad2 / CosAlfa, 1));
            _Roof.SetParValueAndDefault("GD2", Math.Round(Ad2 / CosAlfa, 1));
            _Roof.SetParValueAndDefault("HD", Math.Round(Gdp1, 1));
            CheckGD1();
            CheckGD2();

            //czy przypadkiem nie za głęboka
            double _h1max = Gd1 * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
            double _hmain = basistan;
            if (_h1max > _hmain)
            {
                double _h1zero = _hmain * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                _Roof.Param("GD1").HeaderError("<b>Uwaga! zmieniono wymiar. Sprawdź rysunek dachu.</b><br/>");
                _Roof.SetParValueAndDefault("GD1", Math.Round(_h1zero, 1));
                _Roof.SetParValueAndDefault("GD2", Math.Round(_h1zero, 1));
                _Roof.SetParValueAndDefault("HD", Math.Round(Gdp1, 1));
            }
        }

        /// <summary>
        /// Side face of the lower bay built from GD2 and FD and measured along L2 - ED. It is
        /// shifted by the plan excess of L2 over L.
        /// </summary>
        void BuildOutline1_down(ModernShapeBuilder builder)
        {
            double basistan = L2 - Ed;
            double _h1 = CosAlfa * basistan;
            double _h21 = SinAlfa * basistan;
            double _h1p = Gdp2 * Math.Tan(SlopeMainRad);
            double _h21p = Math.Tan(Slope90MinusMainRad) * _h1p;

            // Any extra length of L2 over L moves the lower bay; clamped at zero when L2 is
            // shorter.
            double l2minus = L2 - L;
            if (l2minus < 0)
            {
                l2minus = 0;
            }
            // Plan depth of that extra length, e.g. 17.5 × 0.829 = 14.5 for L2 500 and L 482.5.
            double l2delta = l2minus * Math.Cos(SlopeMainRad);

            // Placement counts from the far side of the main rectangle at D, moving back by the
            // plan depth above ED and adding the L2 shift.
            DmdOutline o1 = builder.NewOutline(
               _Roof.ParValue("ALFA"),
               2,
               _Roof.EaveDepth,
               _Roof.EaveDepth,
               90,
                       -Gdp2 - Gdp2 - holeWidthDown / 2.0 - Bd,
                       D - _h1 + _h21p + l2delta,
                       _Roof.FasadeHeight,
                       _h21 - _h1p);

            DmdShape shape1_down = builder.NewShape(o1);

            builder.AddPointReal(shape1_down, new Vector2(_h21p.ToFloat(), 0));
            builder.AddPointReal(shape1_down, new Vector2(Fd.ToFloat(), 0));
            builder.AddPointReal(shape1_down, new Vector2(Fd.ToFloat(), Gd2.ToFloat()));
            builder.AddPointReal(shape1_down, new Vector2(0, Gd2.ToFloat()));
        }

        /// <summary>
        /// Second side face of the lower bay, built from GD1 with the sloped cut at the far end, as
        /// in BuildOutline2_up.
        /// </summary>
        void BuildOutline2_down(ModernShapeBuilder builder)
        {
            double basistan = L2 - Ed;
            double _h1 = CosAlfa * basistan;
            double _h21 = SinAlfa * basistan;
            double _h1p = Gdp1 * Math.Tan(SlopeMainRad);
            double _h21p = Math.Tan(Slope90MinusMainRad) * _h1p;

            double l2minus = L2 - L;
            if (l2minus < 0)
            {
                l2minus = 0;
            }
            double l2delta = l2minus * Math.Cos(SlopeMainRad);
            DmdOutline o2 = builder.NewOutline(
                _Roof.ParValue("ALFA"),
                2,
                _Roof.EaveDepth,
                _Roof.EaveDepth,
                270,
                        -Bd - holeWidthDown / 2.0 + Gdp1,
                        D + Fd - _h1 + l2delta,
                        _Roof.FasadeHeight,
                        _h21 - _h1p);

            DmdShape shape2_down = builder.NewShape(o2);

            builder.AddPointReal(shape2_down, new Vector2(0, 0));
            builder.AddPointReal(shape2_down, new Vector2((Fd - _h21p).ToFloat(), 0));
            builder.AddPointReal(shape2_down, new Vector2(Fd.ToFloat(), Gd1.ToFloat()));
            builder.AddPointReal(shape2_down, new Vector2(0, Gd1.ToFloat()));
        }

        /// <summary>
        /// Builds the whole roof into a new object and returns whether it succeeded. Main slopes
        /// come first, then the optional end triangles and bay faces, each only when its flag is
        /// on.
        /// </summary>
        public bool BuildIt()
        {
            // A fresh identifier is created per build, so repeated builds never reuse an object.
            DmdObject dmdObject = new DmdObject();
            dmdObject.DmdObjectID = Guid.NewGuid();
            dmdObject.ObjectName = _Roof.RoofCode;

            dmdObject.RoofProjectID = 101;
            try
            {
                // Every outline is added to this one builder, which also produces the roof info
                // afterwards.
                ModernShapeBuilder builder = new ModernShapeBuilder(dmdObject);

                // The two main slopes are always drawn; the remaining faces depend on the control
                // flags.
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

                // Each bay needs both its side faces, so they are drawn as a pair.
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

                // The result is published only after every outline has been built, so a failure
                // leaves the previous DmdObject in place.
                DmdObject = dmdObject;
                _Roof.RoofInfo = builder.GetRoofInfo();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is caught: the message and stack trace go to InternalError, and a
                // localized general error goes to Error.
                _Roof.InternalError = ex.Message + ex.StackTrace;
                _Roof.Error = FENRANIA.Localization.LocalizedStrings.GetGlobalResourceString("ROOFDEFINEERROR", LangID);
            }

            return false;
        }


        /// <summary>
        /// Builds the dimension lines shown in the plan drawing. X coordinates are negated, and the
        /// lower side of the roof lies at negative y.
        /// </summary>
        public void DescribeMeasures()
        {
            // A new list replaces the old one each call.
            Measures = new List<ModernRoofParamMeasure>();
            // Plan depth of the slope below ED, measured from L; the lower bay dimensions below
            // use it to find where the bay ends.
            double basistan = L - Ed;
            double _h1 = CosAlfa * basistan;
            double l2minus = L2 - L;
            if (l2minus < 0)
            {
                l2minus = 0;
            }

            // Shift applied to lower dimensions when L2 exceeds L, e.g. 14.5 for L2 500 and L
            // 482.5.
            double l2delta = l2minus * Math.Cos(SlopeMainRad);

            // Where the A dimension goes depends on the bays. With both bays it sits 60 past the
            // lower bay's outer edge, with BAYUP only it sits at the lower eave, and without BAYUP
            // it sits on the origin line.
            if (_Roof.ParControlValue("BAYUP"))
            {
                if (_Roof.ParControlValue("BAYDOWN"))
                {
                    Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("A"), OffsetY = -1, MeasureFrom = new Vector2(0, -(D + (Fd - _h1 + 60)).ToFloat()), MeasureTo = new Vector2(-A.ToFloat(), -(D + (Fd - _h1 + 60)).ToFloat()) });
                }
                else
                {
                    Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("A"), MeasureFrom = new Vector2(0, -(D + l2delta).ToFloat()), MeasureTo = new Vector2(-A.ToFloat(), -(D + l2delta).ToFloat()) });
                }
            }
            else
            {
                Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("A"), MeasureFrom = new Vector2(0, 0), MeasureTo = new Vector2(-A.ToFloat(), 0) });
            }

            // ALFA and ALFA_PROC share one position; HideParams shows only one of them at a time.
            Measures.Add(new ModernRoofParamMeasure { Param = _Roof.Param("ALFA"), OffsetX = 1, MeasureFrom = new Vector2(0, (-D / 2.0).ToFloat()), MeasureTo = new Vector2(-A.ToFloat(), (-D / 2.0).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure { Param = _Roof.Param("ALFA_PROC"), OffsetX = 1, MeasureFrom = new Vector2(0, (-D / 2.0).ToFloat()), MeasureTo = new Vector2(-A.ToFloat(), (-D / 2.0).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("D"),
                MeasureFrom = new Vector2(0, (-D - l2delta).ToFloat()),
                MeasureTo = new Vector2(0, 0),
                OffsetX = (_Roof.ParControlValue("SLOPEONRIGHT") ? 1 : 0)
            });

            // Plan depths of the two slopes, used to place the L and L2 dimensions when
            // SLOPEONRIGHT is on.
            double l = L * Math.Cos(SlopeMainRad);
            double l2 = L2 * Math.Cos(SlopeMainRad);
            // L and L2 are dimensioned along the right end triangle when SLOPEONRIGHT is on, and
            // otherwise along the x = 0 edge with OffsetX -1.
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                if (_Roof.ParControlValue("SLOPEONRIGHT"))
                {
                    Measures.Add(new ModernRoofParamMeasure { Param = _Roof.Param("L"), MeasureFrom = new Vector2(-(l).ToFloat(), (-D / 2.0).ToFloat()), MeasureTo = new Vector2((-l).ToFloat(), 0) });
                    Measures.Add(new ModernRoofParamMeasure { Param = _Roof.Param("L2"), MeasureFrom = new Vector2(-(l).ToFloat(), (-D / 2.0).ToFloat() - (l2).ToFloat()), MeasureTo = new Vector2((-l).ToFloat(), (-D / 2.0).ToFloat()) });
                }
                else
                {
                    Measures.Add(new ModernRoofParamMeasure { Param = _Roof.Param("L"), MeasureFrom = new Vector2(0, (-D / 2.0).ToFloat()), OffsetX = -1, MeasureTo = new Vector2(0, 0) });
                    Measures.Add(new ModernRoofParamMeasure { Param = _Roof.Param("L2"), MeasureFrom = new Vector2(0, (-D / 2.0).ToFloat() - (l2).ToFloat()), OffsetX = -1, MeasureTo = new Vector2(0, (-D / 2.0).ToFloat()) });
                }
            }
            else if (_Roof.ParControlValue("SLOPEONRIGHT"))
            {
                Measures.Add(new ModernRoofParamMeasure { Param = _Roof.Param("L"), MeasureFrom = new Vector2(-(l).ToFloat(), (-D / 2.0).ToFloat()), MeasureTo = new Vector2((-l).ToFloat(), 0) });
                Measures.Add(new ModernRoofParamMeasure { Param = _Roof.Param("L2"), MeasureFrom = new Vector2(-(l).ToFloat(), (-D / 2.0).ToFloat() - (l2).ToFloat()), MeasureTo = new Vector2((-l).ToFloat(), (-D / 2.0).ToFloat()) });
            }
            else
            {
                Measures.Add(new ModernRoofParamMeasure { Param = _Roof.Param("L"), MeasureFrom = new Vector2(0, (-D / 2.0).ToFloat()), OffsetX = -1, MeasureTo = new Vector2(0, 0) });
                Measures.Add(new ModernRoofParamMeasure { Param = _Roof.Param("L2"), MeasureFrom = new Vector2(0, (-D / 2.0).ToFloat() - (l2).ToFloat()), OffsetX = -1, MeasureTo = new Vector2(0, (-D / 2.0).ToFloat()) });
            }

            // The bay dimensions are added whether or not the bays are switched on.
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("CU"), MeasureFrom = new Vector2(0, 0), MeasureTo = new Vector2(-Cu.ToFloat(), 0) });
            // FU - BayUpDelta is how far the bay sticks out past the eave in plan, and AU is drawn
            // 60 beyond it. Example: 350 - 275.6 = 74.4.
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("AU"), OffsetY = 1, MeasureFrom = new Vector2(-Cu.ToFloat(), (Fu - BayUpDelta + 60).ToFloat()), MeasureTo = new Vector2((-A + Bu).ToFloat(), (Fu - BayUpDelta + 60).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("FU"), MeasureFrom = new Vector2(-holeCenterUp.ToFloat(), -BayUpDelta.ToFloat()), MeasureTo = new Vector2(-holeCenterUp.ToFloat(), (-BayUpDelta + Fu).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("GU1"), MeasureFrom = new Vector2(-holeCenterUp.ToFloat(), (Fu - BayUpDelta).ToFloat()), MeasureTo = new Vector2((-holeCenterUp + Gup1).ToFloat(), (Fu - BayUpDelta).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("GU2"), MeasureFrom = new Vector2(-holeCenterUp.ToFloat(), (Fu - BayUpDelta).ToFloat()), MeasureTo = new Vector2((-holeCenterUp - Gup2).ToFloat(), (Fu - BayUpDelta).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("EU"), MeasureFrom = new Vector2(-holeCenterUp.ToFloat(), (-D / 2).ToFloat()), MeasureTo = new Vector2(-holeCenterUp.ToFloat(), (-D / 2 + Eu).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("HU"), OffsetY = 0.5, MeasureFrom = new Vector2(-holeCenterUp.ToFloat(), (Fu - BayUpDelta).ToFloat()), MeasureTo = new Vector2((-holeCenterUp + Gup1).ToFloat(), (Fu - BayUpDelta).ToFloat()) });

            // The lower bay dimensions are placed relative to -D, the lower eave, and include the
            // L2 shift or the bay outer edge.
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("CD"), MeasureFrom = new Vector2(-A.ToFloat(), -(D + l2delta).ToFloat()), MeasureTo = new Vector2((-A + Cd).ToFloat(), -(D + l2delta).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("AD"), OffsetY = -1, MeasureFrom = new Vector2((-A + Cd).ToFloat(), (-D - (Fd - _h1)).ToFloat()), MeasureTo = new Vector2((-A + Cd + Ad).ToFloat(), (-D - (Fd - _h1)).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("GD1"), MeasureFrom = new Vector2(-holeCenterDown.ToFloat(), (-D - (Fd - _h1)).ToFloat()), MeasureTo = new Vector2((-holeCenterDown + Gdp1).ToFloat(), (-D - (Fd - _h1)).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("GD2"), MeasureFrom = new Vector2(-holeCenterDown.ToFloat(), (-D - (Fd - _h1)).ToFloat()), MeasureTo = new Vector2((-holeCenterDown - Gdp2).ToFloat(), (-D - (Fd - _h1)).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("FD"), MeasureFrom = new Vector2(-holeCenterDown.ToFloat(), (-D - (Fd - _h1)).ToFloat()), MeasureTo = new Vector2(-holeCenterDown.ToFloat(), (-D - (Fd - _h1) + Fd).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("ED"), MeasureFrom = new Vector2(-holeCenterDown.ToFloat(), (-D / 2 - Ed).ToFloat()), MeasureTo = new Vector2(-holeCenterDown.ToFloat(), (-D / 2).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("HD"), OffsetY = -0.5, MeasureFrom = new Vector2(-holeCenterDown.ToFloat(), (-D - (Fd - _h1)).ToFloat()), MeasureTo = new Vector2((-holeCenterDown + Gdp1).ToFloat(), (-D - (Fd - _h1)).ToFloat()) });
        }

        /// <summary>
        /// Turns gutter edges into valleys where fewer than two outlines reference the edge. It
        /// reads DmdObject, so BuildIt must have set it first.
        /// </summary>
        public void PostSettings()
        {
            foreach (var section in DmdObject.DmdObjectRoofs)
            {
                // The list is materialized before the loop so the edge types can be changed while
                // iterating.
                var items = section.EdgeList
                        .Where(p => p.RoofEdgeType == (int)RoofEdgeType.Gutter && p.ReferencedOutlineID.Count < 2)
                        .ToList();
                foreach (var item in items)
                {
                    item.RoofEdgeType = (int)RoofEdgeType.Valley;
                }
            }
        }

        /// <summary>
        /// Size of the larger plan side plus a margin of 160. Each enabled bay adds the amount it
        /// projects past the eave to the depth.
        /// </summary>
        public double MaxRoofSize()
        {
            double outlineA = _Roof.ParValue("A");
            double outlineB = _Roof.ParValue("D");

            // Example with defaults: FU 350 - 275.6 adds 74.4, so D becomes 874.4.
            if (_Roof.ParControlValue("BAYUP"))
            {
                outlineB += (Fu - BayUpDelta);
            }

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                outlineB += (Fd - BayDownDelta);
            }

            // With A 1000 against 874.4 the width wins, giving 1160.
            if (outlineA > outlineB)
            {
                return outlineA + 160;
            }
            else
            {
                return outlineB + 160;
            }
        }
    }
}
