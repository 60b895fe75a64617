/*
 * Models a roof with two main slopes that meet at a ridge. It can also have end slopes and a bay
 * notch cut into either main slope. All state lives in the named parameter list of the ModernRoof
 * held in _Roof, so InitializeParameters or Configure must set it before any other member runs.
 * Each check method reads and rewrites other parameters through _Roof, so one edit can cascade
 * into the bay values. BuildIt turns the current values into outlines through ModernShapeBuilder
 * and assigns the DmdObject that PostSettings then reads. The private properties recompute every
 * dimension from the list on each access.
 */
using Svg;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Numerics;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using FENRANIA.WCFDomain.Core.ModernRoofLib;
using FENRANIA.WCFDomain.Helpers;
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Core.RoofLib
{
    /// <summary>
    /// Implementacja dachu z opcjonalnymi wykuszami.
    /// </summary>
    public class ModernRoofH : IModernRoofCalc
    {
        #region Public Properties
        /// <summary>
        /// LangID
        /// </summary>
        public string LangID { get; set; }

        /// <summary>
        /// Wygenerowany dmd
        /// </summary>
        public DmdObject DmdObject { get; set; }

        /// <summary>
        /// Pomiary
        /// </summary>
        public List<ModernRoofParamMeasure> Measures { get; set; }

        /// <summary>
        /// Parametry dachu
        /// </summary>
        public ModernRoof _Roof { get; set; }

        #endregion

        #region Public Methods
        /// <summary>
        /// Stores the roof without touching its parameter list. FixValues then reacts to the last
        /// changed parameter, and after that HideParams sets visibility from the control flags and
        /// SlopeType.
        /// </summary>
        public void Configure(ModernRoof roof)
        {
            _Roof = roof;
            FixValues();
            HideParams();
        }

        /// <summary>
        /// Inicjalizuje tablicę parametrów dachu.
        /// </summary>
        public void InitializeParameters(ModernRoof roof, string langID)
        {
            // _Roof must be assigned first, because Gup and Gdp, which HU and HD use below, read
            // the list through it.
            _Roof = roof;
            _Roof.LangID = langID;
            // Clearing drops every earlier parameter, so calling this again resets all values to
            // the defaults listed here.
            _Roof.ParamsList.Clear();

            // ALFA goes in before the lengths. The bay flags and end-slope flags all start off, so
            // a new roof is a plain two-slope shape.
            _Roof.AddSlopeParam("ALFA", 34, "P1");
            _Roof.AddControlParam("BAYDOWN", false);
            _Roof.AddControlParam("BAYUP", false);
            _Roof.AddControlParam("SLOPEONLEFT", false);
            _Roof.AddControlParam("SLOPEONRIGHT", false);

            // The defaults agree with each other: half of D over cos 34° is 400 / 0.829 ≈ 482.5,
            // which is the value given to both L and L2.
            _Roof.AddParam("A", 1000, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("D", 800, ModernRoofParamType.YProjectionMeasure, "", true);
            _Roof.AddParam("L", 482.5, ModernRoofParamType.YRealMeasure, "", true);
            _Roof.AddParam("L2", 482.5, ModernRoofParamType.CommonMeasure, "", true);

            // With A 1000, BU 300 and CU 200, the up-bay notch (holeWidthUp) is 500 wide and
            // centred at 450 (holeCenterUp).
            _Roof.AddParam("BU", 300, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("CU", 200, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("EU", 150, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("FU", 350, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("GU", 320, ModernRoofParamType.YRealMeasure, "", true);
            // HU must be added after ALFA and GU, because Gup reads both from the list: 0.829 ×
            // 320 ≈ 265.3. Moving this line earlier would read a GU that is not yet in the list.
            _Roof.AddParam("HU", Math.Round(Gup, 1), ModernRoofParamType.CommonMeasure, "", true);

            // The down-bay defaults mirror the up-bay ones, but holeCenterDown counts from BD,
            // which gives 300 + 250 = 550.
            _Roof.AddParam("BD", 300, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("CD", 200, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("ED", 150, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("FD", 350, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("GD", 320, ModernRoofParamType.YRealMeasure, "", true);
            // Same ordering rule as for HU: Gdp needs GD to be in the list already.
            _Roof.AddParam("HD", Math.Round(Gdp, 1), ModernRoofParamType.CommonMeasure, "", true);
        }

        /// <summary>
        /// Sprawdza poprawność parametrów
        /// </summary>
        public bool CheckParamsValid(ModernRoofParam param)
        {
            // A null parameter counts as valid and changes nothing, not even the slope setup
            // below.
            if (param == null)
            {
                return true;
            }

            _Roof.SetupSlopeParam("ALFA");

            // Each code goes to its own check, which may rewrite other parameters. The result only
            // reflects errors on the edited parameter itself. The exception is the default branch,
            // which fails if any parameter in the list has errors.
            switch (param.RoofParamCode)
            {
                // Toggling a bay flag recentres that bay and then derives EU/FU/GU/HU (or their
                // down-bay counterparts) from the new margins. These two branches return true
                // whatever happens.
                case "BAYUP":
                    CenterBayUp();
                    InitializeBayUp();
                    return true;
                case "BAYDOWN":
                    CenterBayDown();
                    InitializeBayDown();
                    return true;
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
                case "BU":
                    return CheckBU();
                case "CU":
                    return CheckCU();
                case "EU":
                    return CheckEU();
                case "FU":
                    return CheckFU();
                case "GU":
                    return CheckGU();
                case "HU":
                    return CheckHU();
                case "BD":
                    return CheckBD();
                case "CD":
                    return CheckCD();
                case "ED":
                    return CheckED();
                case "FD":
                    return CheckFD();
                case "GD":
                    return CheckGD();
                case "HD":
                    return CheckHD();
                default:
                    return !_Roof.HasErrorsInParams();
            }
        }

        /// <summary>
        /// Keeps ALFA, L and D consistent for the active slope mode. In Real mode the angle is
        /// derived from D and L; in the other two modes L is derived from D and ALFA. A SlopeType
        /// value outside these three leaves everything unchanged.
        /// </summary>
        public void RecalculateSlopeParams()
        {
            ModernRoofParam paramAlfa = _Roof.Param("ALFA");
            ModernRoofParam paramL = _Roof.Param("L");
            ModernRoofParam paramD = _Roof.Param("D");

            switch ((SlopeType)_Roof.SlopeType)
            {
                case SlopeType.Real:
                    {
                        // Half of D is the horizontal run of one main slope. For D 800 and L
                        // 482.5, cos = 400 / 482.5 ≈ 0.829 and ALFA ≈ 34.0°. When D/2 is more than
                        // L, the ratio is capped at 1, which gives 0°.
                        double angle = Math.Acos(Math.Min(1.0, 0.5 * paramD.Value / paramL.Value));
                        _Roof.SetParValue("ALFA", Math.Round(DemandCalculator.Core.Math.ToDegrees(angle), 1));
                        _Roof.SetupSlopeParam("ALFA");
                        break;
                    }
                // Percent takes the same path as Degree and reads ALFA, not ALFA_PROC. In both
                // modes L is rounded to one decimal.
                case SlopeType.Degree:
                    paramL.Value = Math.Round(DemandCalculator.Core.Math.RealByProjectionDeg(paramD.Value / 2, paramAlfa.Value), 1);
                    break;
                case SlopeType.Percent:
                    paramL.Value = Math.Round(DemandCalculator.Core.Math.RealByProjectionDeg(paramD.Value / 2, paramAlfa.Value), 1);
                    break;
            }
        }

        /// <summary>
        /// Buduje dachu do postaci dmd.
        /// </summary>
        public bool BuildIt()
        {
            // Every call builds a fresh object with a new Guid, and nothing from an earlier build
            // is reused.
            DmdObject dmdObject = new DmdObject();
            dmdObject.DmdObjectID = Guid.NewGuid();
            dmdObject.ObjectName = _Roof.RoofCode;
            // Every object built here gets the same fixed RoofProjectID.
            dmdObject.RoofProjectID = 102;

            try
            {
                ModernShapeBuilder builder = new ModernShapeBuilder(dmdObject);

                // Both main slopes are always built. End slopes and bay pieces follow only for the
                // flags that are set, and outlines reach the builder in the order written here.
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

                // Each bay needs these two outlines in addition to the notch that BuildOutline1 or
                // BuildOutline2 cuts into its main slope.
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

                // DmdObject is replaced only after every outline has succeeded, so an exception
                // leaves the previous object in place.
                DmdObject = dmdObject;

                //DODANIE DO LICZENIA
                _Roof.RoofInfo = builder.GetRoofInfo();

                return true;
            }
            catch (Exception ex)
            {
                // The exception message and stack trace go to InternalError, and Error gets a
                // localized text for this object's LangID. The method then falls through to return
                // false.
                _Roof.InternalError = ex.Message + ex.StackTrace;
                _Roof.Error = LocalizedStrings.GetGlobalResourceString("ROOFDEFINEERROR", LangID);
            }

            return false;
        }

        /// <summary>
        /// Rebuilds Measures from scratch on each call. Dimension lines are placed in a plan where
        /// x runs from 0 to −A and y runs negative from 0 towards −D and beyond. Positions come
        /// from the current parameter values, so the lines match whatever the last checks left
        /// behind.
        /// </summary>
        public void DescribeMeasures()
        {
            Measures = new List<ModernRoofParamMeasure>();

            // bayDownDelta is the plan depth of the down bay's slope length: (L − ED) × cos α, for
            // example 332.5 × 0.829 ≈ 275.6 with the defaults.
            double bayDownLength = L - Ed;
            double bayDownDelta = CosAlfa * bayDownLength;
            // Negative overhang is clamped to zero, so an L2 shorter than L adds no extension to
            // the D measure.
            double overhang = L2 - L;
            if (overhang < 0)
            {
                overhang = 0;
            }
            double overhangProjection = overhang * Math.Cos(SlopeMainRad);

            // The A line follows the outermost edge. It sits at the down-bay front when both bays
            // are on, at y −D when only BAYUP is on, and at y 0 otherwise. With the defaults and
            // both bays on, it sits at −800 − (350 − 275.6) ≈ −874.4.
            if (_Roof.ParControlValue("BAYUP"))
            {
                if (_Roof.ParControlValue("BAYDOWN"))
                {
                    Measures.Add(new ModernRoofParamMeasure()
                    {
                        Param = _Roof.Param("A"),
                        OffsetY = -1,
                        MeasureFrom = new Vector2(0f, DoubleConversions.ToFloat(-D - (Fd - bayDownDelta))),
                        MeasureTo = new Vector2(-DoubleConversions.ToFloat(A), DoubleConversions.ToFloat(-D - (Fd - bayDownDelta)))
                    });
                }
                else
                {
                    Measures.Add(new ModernRoofParamMeasure()
                    {
                        Param = _Roof.Param("A"),
                        MeasureFrom = new Vector2(0f, -DoubleConversions.ToFloat(D)),
                        MeasureTo = new Vector2(-DoubleConversions.ToFloat(A), -DoubleConversions.ToFloat(D))
                    });
                }
            }
            else
            {
                Measures.Add(new ModernRoofParamMeasure()
                {
                    Param = _Roof.Param("A"),
                    MeasureFrom = new Vector2(0f, 0f),
                    MeasureTo = new Vector2(-DoubleConversions.ToFloat(A), 0f)
                });
            }

            // ALFA and ALFA_PROC share the same line at the ridge, y −D/2. HideParams shows ALFA
            // only in Degree mode and ALFA_PROC only in Percent mode.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("ALFA"),
                OffsetX = 1,
                MeasureFrom = new Vector2(0f, DoubleConversions.ToFloat(-D / 2)),
                MeasureTo = new Vector2(-DoubleConversions.ToFloat(A), DoubleConversions.ToFloat(-D / 2))
            });

            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("ALFA_PROC"),
                OffsetX = 1,
                MeasureFrom = new Vector2(0f, DoubleConversions.ToFloat(-D / 2)),
                MeasureTo = new Vector2(-DoubleConversions.ToFloat(A), DoubleConversions.ToFloat(-D / 2))
            });

            // D runs from 0 down to −D minus the plan overhang, so any extension from L2 is
            // included. With L2 − L = 50 at 34°, the line is 800 + 41.5 = 841.5 long. OffsetX
            // moves it aside when SLOPEONRIGHT is set.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("D"),
                MeasureFrom = new Vector2(0f, DoubleConversions.ToFloat(-D - overhangProjection)),
                MeasureTo = new Vector2(0f, 0f),
                OffsetX = _Roof.ParControlValue("SLOPEONRIGHT") ? 1 : 0
            });

            // These are the plan lengths of L and L2 at the main angle. When SLOPEONRIGHT is set,
            // lengthProjection also serves as the x position of the L lines.
            double lengthProjection = L * Math.Cos(SlopeMainRad);
            double length2Projection = L2 * Math.Cos(SlopeMainRad);

            // In every branch, SLOPEONRIGHT alone decides placement: at x −lengthProjection with
            // no offset, or at x 0 with OffsetX −1. L spans y from −D/2 to 0, and L2 spans the
            // next length2Projection below −D/2.
            if (_Roof.ParControlValue("BAYDOWN"))
            {
                if (_Roof.ParControlValue("SLOPEONRIGHT"))
                {
                    Measures.Add(new ModernRoofParamMeasure()
                    {
                        Param = _Roof.Param("L"),
                        MeasureFrom = new Vector2(-DoubleConversions.ToFloat(lengthProjection), DoubleConversions.ToFloat(-D / 2)),
                        MeasureTo = new Vector2(-DoubleConversions.ToFloat(lengthProjection), 0f)
                    });
                    Measures.Add(new ModernRoofParamMeasure()
                    {
                        Param = _Roof.Param("L2"),
                        MeasureFrom = new Vector2(-DoubleConversions.ToFloat(lengthProjection), DoubleConversions.ToFloat(-D / 2) - DoubleConversions.ToFloat(length2Projection)),
                        MeasureTo = new Vector2(-DoubleConversions.ToFloat(lengthProjection), DoubleConversions.ToFloat(-D / 2))
                    });
                }
                else
                {
                    Measures.Add(new ModernRoofParamMeasure()
                    {
                        Param = _Roof.Param("L"),
                        MeasureFrom = new Vector2(0f, DoubleConversions.ToFloat(-D / 2)),
                        OffsetX = -1,
                        MeasureTo = new Vector2(0f, 0f)
                    });
                    Measures.Add(new ModernRoofParamMeasure()
                    {
                        Param = _Roof.Param("L2"),
                        MeasureFrom = new Vector2(0f, DoubleConversions.ToFloat(-D / 2) - DoubleConversions.ToFloat(length2Projection)),
                        OffsetX = -1,
                        MeasureTo = new Vector2(0f, DoubleConversions.ToFloat(-D / 2))
                    });
                }
            }
            else if (_Roof.ParControlValue("SLOPEONRIGHT"))
            {
                Measures.Add(new ModernRoofParamMeasure()
                {
                    Param = _Roof.Param("L"),
                    MeasureFrom = new Vector2(-DoubleConversions.ToFloat(lengthProjection), DoubleConversions.ToFloat(-D / 2)),
                    MeasureTo = new Vector2(-DoubleConversions.ToFloat(lengthProjection), 0f)
                });
                Measures.Add(new ModernRoofParamMeasure()
                {
                    Param = _Roof.Param("L2"),
                    MeasureFrom = new Vector2(-DoubleConversions.ToFloat(lengthProjection), DoubleConversions.ToFloat(-D / 2) - DoubleConversions.ToFloat(length2Projection)),
                    MeasureTo = new Vector2(-DoubleConversions.ToFloat(lengthProjection), DoubleConversions.ToFloat(-D / 2))
                });
            }
            else
            {
                Measures.Add(new ModernRoofParamMeasure()
                {
                    Param = _Roof.Param("L"),
                    MeasureFrom = new Vector2(0f, DoubleConversions.ToFloat(-D / 2)),
                    OffsetX = -1,
                    MeasureTo = new Vector2(0f, 0f)
                });
                Measures.Add(new ModernRoofParamMeasure()
                {
                    Param = _Roof.Param("L2"),
                    MeasureFrom = new Vector2(0f, DoubleConversions.ToFloat(-D / 2) - DoubleConversions.ToFloat(length2Projection)),
                    OffsetX = -1,
                    MeasureTo = new Vector2(0f, DoubleConversions.ToFloat(-D / 2))
                });
            }

            // CU is measured from x 0 and BU from x −A, so the two margins meet the notch from
            // opposite ends of the eave at y 0. The bay measures from here on are added whether or
            // not the bays are on.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("CU"),
                MeasureFrom = new Vector2(0f, 0f),
                MeasureTo = new Vector2(-DoubleConversions.ToFloat(Cu), 0f)
            });

            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("BU"),
                MeasureFrom = new Vector2(-DoubleConversions.ToFloat(A), 0f),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(-A + Bu), 0f)
            });

            // FU starts at −BayUpDelta and runs Fu towards positive y, at the notch centre. With
            // the defaults it runs from −275.6 to 74.4 at x −450.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("FU"),
                MeasureFrom = new Vector2(-DoubleConversions.ToFloat(holeCenterUp), -DoubleConversions.ToFloat(BayUpDelta)),
                MeasureTo = new Vector2(-DoubleConversions.ToFloat(holeCenterUp), DoubleConversions.ToFloat(-BayUpDelta + Fu))
            });

            // GU and HU share the same line, which runs Gup wide from the notch centre at y Fu −
            // BayUpDelta. HideParams lets only one of them show at a time, and OffsetY keeps HU
            // apart.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("GU"),
                MeasureFrom = new Vector2(-DoubleConversions.ToFloat(holeCenterUp), DoubleConversions.ToFloat(Fu - BayUpDelta)),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(-holeCenterUp + Gup), DoubleConversions.ToFloat(Fu - BayUpDelta))
            });

            // EU starts at the ridge line and runs Eu towards the eave at y 0, for example from
            // −400 to −250 with the defaults.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("EU"),
                MeasureFrom = new Vector2(DoubleConversions.ToFloat(-holeCenterUp), DoubleConversions.ToFloat(-D / 2)),
                MeasureTo = new Vector2(-DoubleConversions.ToFloat(holeCenterUp), DoubleConversions.ToFloat(-D / 2 + Eu))
            });

            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("HU"),
                OffsetY = 1,
                MeasureFrom = new Vector2(-DoubleConversions.ToFloat(holeCenterUp), DoubleConversions.ToFloat(Fu - BayUpDelta)),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(-holeCenterUp + Gup), DoubleConversions.ToFloat(Fu - BayUpDelta))
            });

            // CD starts at x −A and BD ends at x 0, both at y −D. This mirrors the CU/BU layout on
            // the opposite eave.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("CD"),
                MeasureFrom = new Vector2(-DoubleConversions.ToFloat(A), -DoubleConversions.ToFloat(D)),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(-A + Cd), -DoubleConversions.ToFloat(D))
            });

            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("BD"),
                MeasureFrom = new Vector2(-DoubleConversions.ToFloat(Bd), -DoubleConversions.ToFloat(D)),
                MeasureTo = new Vector2(0f, -DoubleConversions.ToFloat(D))
            });

            // The down-bay lines start at the down-bay front, y −D − (Fd − bayDownDelta), which is
            // −874.4 with the defaults, and at x −holeCenterDown, which is −550.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("GD"),
                MeasureFrom = new Vector2(-DoubleConversions.ToFloat(holeCenterDown), DoubleConversions.ToFloat(-D - (Fd - bayDownDelta))),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(-holeCenterDown + Gdp), DoubleConversions.ToFloat(-D - (Fd - bayDownDelta)))
            });

            // FD runs from the down-bay front back by Fd, from −874.4 to −524.4 with the defaults.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("FD"),
                MeasureFrom = new Vector2(-DoubleConversions.ToFloat(holeCenterDown), DoubleConversions.ToFloat(-D - (Fd - bayDownDelta))),
                MeasureTo = new Vector2(-DoubleConversions.ToFloat(holeCenterDown), DoubleConversions.ToFloat(-D - (Fd - bayDownDelta) + Fd))
            });

            // ED is measured from the ridge line downward, with y from −D/2 − Ed to −D/2.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("ED"),
                MeasureFrom = new Vector2(-DoubleConversions.ToFloat(holeCenterDown), DoubleConversions.ToFloat(-D / 2 - Ed)),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(-holeCenterDown), DoubleConversions.ToFloat(-D / 2))
            });

            // HD repeats the GD line, shifted by OffsetY −0.5.
            Measures.Add(new ModernRoofParamMeasure()
            {
                Param = _Roof.Param("HD"),
                OffsetY = -0.5,
                MeasureFrom = new Vector2(-DoubleConversions.ToFloat(holeCenterDown), DoubleConversions.ToFloat(-D - (Fd - bayDownDelta))),
                MeasureTo = new Vector2(DoubleConversions.ToFloat(-holeCenterDown + Gdp), DoubleConversions.ToFloat(-D - (Fd - bayDownDelta)))
            });
        }

        /// <summary>
        /// Turns into a valley every gutter edge that fewer than two outlines reference. DmdObject
        /// is read directly, so it must already be assigned, which BuildIt does on success.
        /// </summary>
        public void PostSettings()
        {
            foreach (DmdObjectRoof objectRoof in DmdObject.DmdObjectRoofs)
            {
                // ToList collects the matching edges before any type is changed, so the filter is
                // not re-evaluated while edges are being rewritten.
                foreach (DmdRoofEdge edge in objectRoof.EdgeList.Where(p => p.RoofEdgeType == (int)RoofEdgeType.Gutter && p.ReferencedOutlineID.Count < 2).ToList())
                {
                    edge.RoofEdgeType = (int)RoofEdgeType.Valley;
                }
            }
        }

        /// <summary>
        /// Returns the larger plan extent plus a fixed 160. Each enabled bay adds how far its front
        /// runs past the main depth: FU − BayUpDelta and FD − BayDownDelta. Either term can be
        /// negative. With the defaults and BAYUP on, depth is 800 + (350 − 275.6) = 874.4, A 1000
        /// is larger, and the result is 1160.
        /// </summary>
        public double MaxRoofSize()
        {
            double width = _Roof.ParValue("A");
            double depth = _Roof.ParValue("D");

            if (_Roof.ParControlValue("BAYUP"))
            {
                depth += Fu - BayUpDelta;
            }

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                depth += Fd - BayDownDelta;
            }

            if (width > depth)
            {
                return width + 160;
            }

            return depth + 160;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reacts only when the last changed parameter is HU. Any other change, or none at all,
        /// leaves the values as they are.
        /// </summary>
        private void FixValues()
        {
            ModernRoofParam changedParam = _Roof.GetParamHasChanged();

            if (changedParam == null)
            {
                return;
            }

            if (changedParam.RoofParamCode == "HU")
            {
                // Outside Real mode, GU and GD are rebuilt from HU and HD. For example, HU 250 at
                // 34° gives GU = 250 / 0.829 ≈ 301.6. Both bays are rewritten, not only the up
                // bay.
                if (_Roof.SlopeType != (int)SlopeType.Real)
                {
                    double gu = Hu / CosAlfa;
                    _Roof.SetParValueAndDefaultAndLast("GU", Math.Round(gu, 1));
                    double gd = Hd / CosAlfa;
                    _Roof.SetParValueAndDefaultAndLast("GD", Math.Round(gd, 1));
                }
                else
                {
                    // In Real mode, GU receives the rounded Gup, which is GU × cos α at the moment
                    // of reading. For example, GU 320 becomes 265.3. GD is handled the same way.
                    _Roof.SetParValueAndDefaultAndLast("GU", Math.Round(Gup, 1));
                    _Roof.SetParValueAndDefaultAndLast("GD", Math.Round(Gdp, 1));
                }
            }
        }

        /// <summary>
        /// Each bay's B, C, E and F values show only while that bay is on. G shows only in Real
        /// mode and H only in the other modes, so an enabled bay shows exactly one of its G/H pair.
        /// </summary>
        private void HideParams()
        {
            _Roof.SetupSlopeParam("ALFA");

            _Roof.Param("CU").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("BU").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("EU").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("FU").Visible = _Roof.ParControlValue("BAYUP");
            _Roof.Param("GU").Visible = _Roof.ParControlValue("BAYUP") && _Roof.SlopeType == (int)SlopeType.Real;
            _Roof.Param("HU").Visible = _Roof.ParControlValue("BAYUP") && _Roof.SlopeType != (int)SlopeType.Real;

            _Roof.Param("CD").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("BD").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("ED").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("FD").Visible = _Roof.ParControlValue("BAYDOWN");
            _Roof.Param("GD").Visible = _Roof.ParControlValue("BAYDOWN") && _Roof.SlopeType == (int)SlopeType.Real;
            _Roof.Param("HD").Visible = _Roof.ParControlValue("BAYDOWN") && _Roof.SlopeType != (int)SlopeType.Real;

            // ALFA is visible only in Degree mode, ALFA_PROC only in Percent mode, and L with L2
            // only in Real mode. For any other SlopeType value, all four are hidden.
            _Roof.Param("ALFA_PROC").Visible = _Roof.SlopeType == (int)SlopeType.Percent;
            _Roof.Param("ALFA").Visible = _Roof.SlopeType == (int)SlopeType.Degree;
            _Roof.Param("L").Visible = _Roof.SlopeType == (int)SlopeType.Real;
            _Roof.Param("L2").Visible = _Roof.SlopeType == (int)SlopeType.Real;
        }

        /// <summary>
        /// Only Real mode reacts to L, by recomputing ALFA from D and L and then testing the
        /// result. In other modes the method only reports errors already on L.
        /// </summary>
        private bool CheckL()
        {
            ModernRoofParam paramL = _Roof.Param("L");

            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                RecalculateSlopeParams();

                // L and L2 together must reach D, and the error text carries D − L2. For example,
                // D 800, L2 482.5 and L 300 fails and quotes 317.5.
                if (_Roof.ParValue("D") > _Roof.ParValue("L") + _Roof.ParValue("L2"))
                {
                    paramL.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), _Roof.ParValue("D") - _Roof.ParValue("L2")));
                }

                // The recomputed angle must lie between 4° and 65°. An L shorter than D/2 hits the
                // capped cosine, gives 0° and fails here.
                if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                {
                    paramL.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
                }

                // L2 is then overwritten with L, so editing L keeps the two equal. The D test
                // above still used the old L2.
                _Roof.SetParValueAndDefault("L2", paramL.Value);

                // Both bays are derived again because their limits depend on L.
                if (_Roof.ParControlValue("BAYUP"))
                {
                    InitializeBayUp();
                }

                if (_Roof.ParControlValue("BAYDOWN"))
                {
                    InitializeBayDown();
                }
            }

            return !paramL.HasError();
        }

        /// <summary>
        /// Works like CheckL, but L stays as it is, so L2 can differ from L. Their difference is
        /// the overhang used by the second main slope and the D measure. ALFA is still computed
        /// from D and L only, so changing L2 alone does not move the angle.
        /// </summary>
        private bool CheckL2()
        {
            ModernRoofParam paramL2 = _Roof.Param("L2");

            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                RecalculateSlopeParams();

                if (_Roof.ParValue("D") > _Roof.ParValue("L") + _Roof.ParValue("L2"))
                {
                    paramL2.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), _Roof.ParValue("D") - _Roof.ParValue("L")));
                }

                if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                {
                    paramL2.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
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

            return !paramL2.HasError();
        }

        /// <summary>
        /// The 4–65° range applies only in Degree mode. In other modes, only errors already on ALFA
        /// are reported.
        /// </summary>
        private bool CheckALFA()
        {
            ModernRoofParam paramAlfa = _Roof.Param("ALFA");

            if (_Roof.SlopeType == (int)SlopeType.Degree)
            {
                if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                {
                    paramAlfa.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
                }
            }

            return !paramAlfa.HasError();
        }

        /// <summary>
        /// In Percent mode, ALFA_PROC must lie between 7 and 100.
        /// </summary>
        private bool CheckALFA_PROC()
        {
            ModernRoofParam paramAlfaProc = _Roof.Param("ALFA_PROC");

            if (_Roof.SlopeType == (int)SlopeType.Percent)
            {
                if (_Roof.ParValue("ALFA_PROC") < 7 || _Roof.ParValue("ALFA_PROC") > 100)
                {
                    paramAlfaProc.AddError(LocalizedStrings.GetGlobalResourceString("PERCENT_SLOPE_RANGE", LangID));
                }
            }

            return !paramAlfaProc.HasError();
        }

        /// <summary>
        /// Reports A above 6000 as an error. It then shifts BU and BD by the change in A, so each
        /// enabled bay keeps its notch width and its CU/CD margin. For example, A 1000 → 1200 gives
        /// delta 200, and BU 300 becomes 500.
        /// </summary>
        private bool CheckA()
        {
            ModernRoofParam paramA = _Roof.Param("A");

            if (paramA.Value > 6000)
            {
                paramA.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), 6000));
            }

            // Without an earlier value (LastValue 0 or less), nothing is shifted.
            if (paramA.LastValue > 0)
            {
                double delta = paramA.Value - paramA.LastValue;

                if (_Roof.ParControlValue("BAYDOWN"))
                {
                    // A margin of zero or less is not applied. The bay is rebuilt by
                    // InitializeBayDown instead, which falls back to A/3 margins if the notch
                    // width turns negative.
                    if (_Roof.ParValue("BD") + delta > 0)
                    {
                        _Roof.SetParValueAndDefault("BD", _Roof.ParValue("BD") + delta);
                    }
                    else
                    {
                        InitializeBayDown();
                    }
                }

                if (_Roof.ParControlValue("BAYUP"))
                {
                    if (_Roof.ParValue("BU") + delta > 0)
                    {
                        _Roof.SetParValueAndDefault("BU", _Roof.ParValue("BU") + delta);
                    }
                    else
                    {
                        InitializeBayUp();
                    }
                }
            }

            return !paramA.HasError();
        }

        /// <summary>
        /// Reports D above 6000 as an error. In Real mode the current ALFA is kept and L is
        /// rescaled to the new D: D 1000 at 34° gives L = 500 / 0.829 ≈ 603.1. L2 is set to the
        /// same value, which removes any overhang.
        /// </summary>
        private bool CheckD()
        {
            ModernRoofParam paramD = _Roof.Param("D");

            if (paramD.Value > 6000)
            {
                paramD.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), 6000));
            }

            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                double length = Math.Round(0.5 * D / Math.Cos(SlopeMainRad), 1);
                _Roof.SetParValue("L", length);
                _Roof.SetDefaultParValue("L", length);
                _Roof.SetParValueAndDefaultAndLast("L2", length);

                // Recomputing gives the kept angle back, up to the one-decimal rounding of L, and
                // the range test runs again on it.
                RecalculateSlopeParams();

                if (_Roof.ParValue("ALFA") < 4 || _Roof.ParValue("ALFA") > 65)
                {
                    paramD.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
                }
            }

            // Both bays are derived again in every mode, because their positions depend on D.
            if (_Roof.ParControlValue("BAYUP"))
            {
                InitializeBayUp();
            }

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                InitializeBayDown();
            }

            return !paramD.HasError();
        }

        /// <summary>
        /// When CU and 2·Gup leave more room than BU, GU grows to half the new notch width in slope
        /// length. GU is then capped at the bay length L − EU, which shrinks BU in turn.
        /// InitializeBayUp always runs at the end and derives the bay again.
        /// </summary>
        private bool CheckBU()
        {
            ModernRoofParam paramBU = _Roof.Param("BU");

            if (_Roof.ParControlValue("BAYUP"))
            {
                // Example with A 1000, CU 200 and Gup 250: lowering BU to 200 gives 1000 − 200 −
                // 500 = 300 > 200, so GU becomes 600 / 2 / 0.829 ≈ 361.9.
                if (Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CU") - 2 * Gup, 1) > Math.Round(paramBU.Value, 1))
                {
                    double gu = Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CU") - _Roof.ParValue("BU"), 1) / 2 / CosAlfa;
                    _Roof.SetParValueAndDefaultAndLast("GU", gu);

                    double bayLength = L - Eu;

                    // 361.9 is longer than the bay length 332.5, so GU becomes 332.5 with a plan
                    // width of 275.6, and BU becomes 1000 − 200 − 551.3 = 248.7. The header note
                    // on GU tells the user that a value was changed.
                    if (Gu * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > bayLength)
                    {
                        double maxGu = bayLength * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                        double maxGup = maxGu * Math.Cos(SlopeMainRad);

                        _Roof.Param("GU").HeaderError("<b>Uwaga! zmieniono wymiar. Sprawdź rysunek dachu.</b><br/>");
                        _Roof.SetParValueAndDefault("BU", Math.Round(A - Cu - 2 * maxGup, 1));
                        _Roof.SetParValueAndDefault("GU", Math.Round(maxGu, 1));
                        _Roof.SetParValueAndDefault("HU", Math.Round(Gup, 1));
                    }
                }

                InitializeBayUp();
            }

            return !paramBU.HasError();
        }

        /// <summary>
        /// A new CU keeps the notch 2·Gup wide by moving BU instead. For example, A 1000, CU 250
        /// and Gup 250 give BU 250.
        /// </summary>
        private bool CheckCU()
        {
            ModernRoofParam paramCU = _Roof.Param("CU");

            if (_Roof.ParControlValue("BAYUP"))
            {
                _Roof.SetParValueAndDefault("BU", Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CU") - 2 * Gup, 1));
            }

            return !paramCU.HasError();
        }

        /// <summary>
        /// L − EU is the bay's length along the slope. FU is raised to at least the plan depth of
        /// that length, and EU is pushed back when GU no longer fits.
        /// </summary>
        private bool CheckEU()
        {
            ModernRoofParam paramEU = _Roof.Param("EU");

            if (_Roof.ParControlValue("BAYUP"))
            {
                double bayLength = L - Eu;
                // Example with EU 50 and the defaults: the bay length is 432.5 and the minimum FU
                // is 432.5 × 0.829 ≈ 358.5, so FU 350 is raised without adding an error.
                double minFu = Math.Round(bayLength * Math.Cos(SlopeMainRad), 1);

                if (Fu < minFu)
                {
                    _Roof.SetParValueAndDefault("FU", Math.Round(minFu, 1));
                }

                double guLength = Gu * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);

                // If GU is longer than the bay, EU moves to L − GU and that limit is reported as
                // an error on EU.
                if (guLength > bayLength)
                {
                    _Roof.SetParValueAndDefaultAndLast("EU", Math.Round(L - guLength, 1));
                    paramEU.AddError(string.Format("Wykusz nie może być niżej niż {0}!", Math.Round(L - guLength, 1)));
                }
            }

            return !paramEU.HasError();
        }

        /// <summary>
        /// FU may not be shorter than the plan depth of L − EU. A shorter value is replaced and
        /// reported. With the defaults, the minimum is 332.5 × 0.829 ≈ 275.6.
        /// </summary>
        private bool CheckFU()
        {
            ModernRoofParam paramFU = _Roof.Param("FU");

            if (_Roof.ParControlValue("BAYUP"))
            {
                double minFu = Math.Round((L - Eu) * Math.Cos(SlopeMainRad), 1);

                if (Fu < minFu)
                {
                    _Roof.SetParValueAndDefaultAndLast("FU", Math.Round(minFu, 1));
                    paramFU.AddError(string.Format("Wymiar nie może być mniejszy niż {0}!", Math.Round(minFu, 1)));
                }
            }

            return !paramFU.HasError();
        }

        /// <summary>
        /// HU becomes GU by dividing by cos α, and then two limits apply. First, the notch must not
        /// be wider than 2·Gup. Second, GU must fit the bay length L − EU. Each limit rewrites GU
        /// and HU and adds an error.
        /// </summary>
        private bool CheckHU()
        {
            ModernRoofParam paramHU = _Roof.Param("HU");

            if (_Roof.ParControlValue("BAYUP"))
            {
                double gu = paramHU.Value / CosAlfa;
                _Roof.SetParValueAndDefaultAndLast("GU", Math.Round(gu, 1));

                double maxGu = (_Roof.ParValue("A") - _Roof.ParValue("CU") - _Roof.ParValue("BU")) / 2 / Math.Cos(SlopeMainRad);

                // Example: HU lowered to 200 with a notch 500 wide gives GU ≈ 241.3 and 2·Gup =
                // 400 < 500. GU is restored to 250 / 0.829 ≈ 301.6 and HU to 250, and the error
                // quotes 250. This test rounds to whole units.
                if (Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CU") - _Roof.ParValue("BU")) > Math.Round(2 * Gup))
                {
                    _Roof.SetParValueAndDefaultAndLast("GU", Math.Round(maxGu, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup, 1));
                    paramHU.AddError(string.Format("Wartość parametru nie może być mniejsza niż {0}", Math.Round(Gup, 1)));
                }

                double bayLength = L - Eu;

                // Gup is read again after each GU write, so the error quotes the corrected HU.
                if (Gu * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > bayLength)
                {
                    double limitedGu = bayLength * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                    _Roof.SetParValueAndDefaultAndLast("GU", Math.Round(limitedGu, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup, 1));
                    paramHU.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(Gup, 1)));
                }
            }

            return !paramHU.HasError();
        }

        /// <summary>
        /// Applies the same two limits as CheckHU to the down bay, using CD, BD and GD and the
        /// length L − ED.
        /// </summary>
        private bool CheckHD()
        {
            ModernRoofParam paramHD = _Roof.Param("HD");

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                double gd = paramHD.Value / CosAlfa;
                _Roof.SetParValueAndDefaultAndLast("GD", Math.Round(gd, 1));

                double maxGd = (_Roof.ParValue("A") - _Roof.ParValue("CD") - _Roof.ParValue("BD")) / 2 / Math.Cos(SlopeMainRad);

                if (Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CD") - _Roof.ParValue("BD")) > Math.Round(2 * Gdp))
                {
                    _Roof.SetParValueAndDefaultAndLast("GD", Math.Round(maxGd, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp, 1));
                    paramHD.AddError(string.Format("Wartość parametru nie może być mniejsza niż {0}", Math.Round(Gdp, 1)));
                }

                double bayLength = L - Ed;

                if (Gd * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > bayLength)
                {
                    double limitedGd = bayLength * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                    _Roof.SetParValueAndDefaultAndLast("GD", Math.Round(limitedGd, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp, 1));
                    paramHD.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(Gdp, 1)));
                }
            }

            return !paramHD.HasError();
        }

        /// <summary>
        /// Applies the same limits as CheckHU to a directly edited GU. The first error quotes maxGu
        /// and the second quotes the capped GU. InitializeBayUp also calls this method, so these
        /// errors can appear on GU after a bay is reinitialized.
        /// </summary>
        private bool CheckGU()
        {
            ModernRoofParam paramGU = _Roof.Param("GU");

            if (_Roof.ParControlValue("BAYUP"))
            {
                double maxGu = (_Roof.ParValue("A") - _Roof.ParValue("CU") - _Roof.ParValue("BU")) / 2 / Math.Cos(SlopeMainRad);

                if (Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CU") - _Roof.ParValue("BU")) > Math.Round(2 * Gup))
                {
                    _Roof.SetParValueAndDefaultAndLast("GU", Math.Round(maxGu, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup, 1));
                    paramGU.AddError(string.Format("Wartość parametru nie może być mniejsza niż {0}", Math.Round(maxGu, 1)));
                }

                double bayLength = L - Eu;

                if (Gu * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > bayLength)
                {
                    double limitedGu = bayLength * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                    _Roof.SetParValueAndDefaultAndLast("GU", Math.Round(limitedGu, 1));
                    _Roof.SetParValueAndDefaultAndLast("HU", Math.Round(Gup, 1));
                    paramGU.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(limitedGu, 1)));
                }
            }

            return !paramGU.HasError();
        }

        /// <summary>
        /// Down-bay counterpart of CheckBU, using CD, GD, Gdp and L − ED, and ending in
        /// InitializeBayDown.
        /// </summary>
        private bool CheckBD()
        {
            ModernRoofParam paramBD = _Roof.Param("BD");

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                if (Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CD") - 2 * Gdp, 1) > Math.Round(paramBD.Value, 1))
                {
                    double gd = Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CD") - _Roof.ParValue("BD"), 1) / 2 / CosAlfa;
                    _Roof.SetParValueAndDefaultAndLast("GD", gd);

                    double bayLength = L - Ed;

                    if (Gd * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > bayLength)
                    {
                        double maxGd = bayLength * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                        double maxGdp = maxGd * Math.Cos(SlopeMainRad);

                        _Roof.Param("GD").HeaderError("<b>Uwaga! zmieniono wymiar. Sprawdź rysunek dachu.</b><br/>");
                        _Roof.SetParValueAndDefault("BD", Math.Round(A - Cd - 2 * maxGdp, 1));
                        _Roof.SetParValueAndDefault("GD", Math.Round(maxGd, 1));
                        _Roof.SetParValueAndDefault("HD", Math.Round(Gdp, 1));
                    }
                }

                InitializeBayDown();
            }

            return !paramBD.HasError();
        }

        /// <summary>
        /// Counterpart of CheckCU: BD absorbs the change so that the notch stays 2·Gdp wide.
        /// </summary>
        private bool CheckCD()
        {
            ModernRoofParam paramCD = _Roof.Param("CD");

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                _Roof.SetParValueAndDefault("BD", Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CD") - 2 * Gdp, 1));
            }

            return !paramCD.HasError();
        }

        /// <summary>
        /// The minimum FD is the plan depth of L2 − ED, so an overhang raises it. For example, L2
        /// 532.5 with ED 150 gives 382.5 × 0.829 ≈ 317.1.
        /// </summary>
        private bool CheckFD()
        {
            ModernRoofParam paramFD = _Roof.Param("FD");

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                double minFd = Math.Round((L2 - Ed) * Math.Cos(SlopeMainRad), 1);

                if (Fd < minFd)
                {
                    _Roof.SetParValueAndDefaultAndLast("FD", Math.Round(minFd, 1));
                    paramFD.AddError(string.Format("Wymiar nie może być mniejszy niż {0}!", Math.Round(minFd, 1)));
                }
            }

            return !paramFD.HasError();
        }

        /// <summary>
        /// Works like CheckEU but is based on L2. FD is raised to the plan depth of L2 − ED, and ED
        /// moves to L2 − GD when GD no longer fits.
        /// </summary>
        private bool CheckED()
        {
            ModernRoofParam paramED = _Roof.Param("ED");

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                double bayLength = L2 - Ed;
                double minFd = Math.Round(bayLength * Math.Cos(SlopeMainRad), 1);

                if (Fd < minFd)
                {
                    _Roof.SetParValueAndDefault("FD", Math.Round(minFd, 1));
                }

                double gdLength = Gd * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);

                if (gdLength > bayLength)
                {
                    _Roof.SetParValueAndDefaultAndLast("ED", Math.Round(L2 - gdLength, 1));
                    paramED.AddError(string.Format("Wykusz nie może być niżej niż {0}!", Math.Round(L2 - gdLength, 1)));
                }
            }

            return !paramED.HasError();
        }

        /// <summary>
        /// Mirror of CheckGU for the down bay, with the length limit L − ED.
        /// </summary>
        private bool CheckGD()
        {
            ModernRoofParam paramGD = _Roof.Param("GD");

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                double maxGd = (_Roof.ParValue("A") - _Roof.ParValue("CD") - _Roof.ParValue("BD")) / 2 / Math.Cos(SlopeMainRad);

                if (Math.Round(_Roof.ParValue("A") - _Roof.ParValue("CD") - _Roof.ParValue("BD")) > Math.Round(2 * Gdp))
                {
                    _Roof.SetParValueAndDefaultAndLast("GD", Math.Round(maxGd, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp, 1));
                    paramGD.AddError(string.Format("Wartość parametru nie może być mniejsza niż {0}", Math.Round(maxGd, 1)));
                }

                double bayLength = L - Ed;

                if (Gd * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > bayLength)
                {
                    double limitedGd = bayLength * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                    _Roof.SetParValueAndDefaultAndLast("GD", Math.Round(limitedGd, 1));
                    _Roof.SetParValueAndDefaultAndLast("HD", Math.Round(Gdp, 1));
                    paramGD.AddError(string.Format("Wymiar nie może być większy niż {0}!", Math.Round(limitedGd, 1)));
                }
            }

            return !paramGD.HasError();
        }

        /// <summary>
        /// Places the up bay in the middle of A. For A over 600 the notch is 300 wide; otherwise it
        /// is a third of A. A 1000 gives BU = CU = 350 and GU = 150 / 0.829 ≈ 180.9. A 450 gives a
        /// notch and margins all 150 wide.
        /// </summary>
        private void CenterBayUp()
        {
            double bayWidth = Math.Round(_Roof.ParValue("A") / 3, 1);

            if (_Roof.ParValue("A") > 600)
            {
                bayWidth = 300;
            }

            double gu = Math.Round(bayWidth / 2 / Math.Cos(SlopeMainRad), 1);
            double side = Math.Round((_Roof.ParValue("A") - bayWidth) / 2, 1);

            _Roof.SetParValueAndDefault("BU", side);
            _Roof.SetParValueAndDefault("CU", side);
            _Roof.SetParValueAndDefault("GU", gu);
        }

        /// <summary>
        /// Centres the down bay the same way through BD, CD and GD.
        /// </summary>
        private void CenterBayDown()
        {
            double bayWidth = Math.Round(_Roof.ParValue("A") / 3, 1);

            if (_Roof.ParValue("A") > 600)
            {
                bayWidth = 300;
            }

            double gd = Math.Round(bayWidth / 2 / Math.Cos(SlopeMainRad), 1);
            double side = Math.Round((_Roof.ParValue("A") - bayWidth) / 2, 1);

            _Roof.SetParValueAndDefault("BD", side);
            _Roof.SetParValueAndDefault("CD", side);
            _Roof.SetParValueAndDefault("GD", gd);
        }

        /// <summary>
        /// Derives the up bay from the current values in a fixed order. EU is reset if the bay
        /// would pass the ridge, FU is extended to reach D/2, GU and HU follow from the notch
        /// width, and then CheckGU and a final length cap run. Each step reads what the earlier
        /// steps wrote.
        /// </summary>
        private void InitializeBayUp()
        {
            double frontOffset = Eu * CosAlfa;
            double bayLength = L - Eu;
            double bayHeight = Gup * Math.Tan(SlopeMainRad);

            // Because tan(90° − α) · tan α equals 1, the left side is Gup + EU·cos α. With GU 320
            // and EU 150, that is 265.3 + 124.4 = 389.7 ≤ 400, so EU stays. Above 400, EU drops to
            // 0 and the offset is recomputed.
            if (Math.Tan(Slope90MinusMainRad) * bayHeight + frontOffset > Math.Round(D / 2, 1))
            {
                _Roof.SetParValueAndDefault("EU", 0);
                frontOffset = Eu * CosAlfa;
            }

            // FU is lengthened so the bay reaches at least D/2 in plan. With EU 0, FU becomes 400.
            if (frontOffset + Fu < D / 2)
            {
                _Roof.SetParValueAndDefault("FU", Math.Round(D / 2 - frontOffset, 1));
            }

            double halfHole = (_Roof.ParValue("A") - _Roof.ParValue("BU") - _Roof.ParValue("CU")) / 2;

            // If BU and CU together are wider than A, the notch would be negative. Both then fall
            // back to A/3, and the notch takes the remaining third.
            if (halfHole < 0)
            {
                double side = Math.Round(_Roof.ParValue("A") / 3, 1);
                _Roof.SetParValueAndDefault("BU", side);
                _Roof.SetParValueAndDefault("CU", side);
                halfHole = (_Roof.ParValue("A") - _Roof.ParValue("BU") - _Roof.ParValue("CU")) / 2;
            }

            // GU is half the notch width in slope length, 250 / 0.829 ≈ 301.6, and HU then reads
            // back 250.0.
            _Roof.SetParValueAndDefault("GU", Math.Round(halfHole / CosAlfa, 1));
            _Roof.SetParValueAndDefault("HU", Math.Round(Gup, 1));

            // CheckGU may reset GU and HU again and add errors to GU. Its result is not used here;
            // only its writes matter.
            CheckGU();

            // GU must fit the bay length L − EU. A longer GU is cut to that length, and BU shrinks
            // so the notch becomes twice the new plan width.
            if (Gu * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > bayLength)
            {
                double maxGu = bayLength * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                double maxGup = maxGu * Math.Cos(SlopeMainRad);

                _Roof.Param("GU").HeaderError("<b>Uwaga! zmieniono wymiar. Sprawdź rysunek dachu.</b><br/>");
                _Roof.SetParValueAndDefault("BU", Math.Round(A - Cu - 2 * maxGup, 1));
                _Roof.SetParValueAndDefault("GU", Math.Round(maxGu, 1));
                _Roof.SetParValueAndDefault("HU", Math.Round(Gup, 1));
            }
        }

        /// <summary>
        /// Down-bay counterpart of InitializeBayUp, using ED, FD, BD, CD, GD and HD with the bay
        /// length L − ED.
        /// </summary>
        private void InitializeBayDown()
        {
            double frontOffset = Ed * CosAlfa;
            double bayLength = L - Ed;
            double bayHeight = Gdp * Math.Tan(SlopeMainRad);

            if (Math.Tan(Slope90MinusMainRad) * bayHeight + frontOffset > Math.Round(D / 2, 1))
            {
                _Roof.SetParValueAndDefault("ED", 0);
                frontOffset = Ed * CosAlfa;
            }

            if (frontOffset + Fd < D / 2)
            {
                _Roof.SetParValueAndDefault("FD", Math.Round(D / 2 - frontOffset, 1));
            }

            double halfHole = (_Roof.ParValue("A") - _Roof.ParValue("BD") - _Roof.ParValue("CD")) / 2;

            if (halfHole < 0)
            {
                double side = Math.Round(_Roof.ParValue("A") / 3, 1);
                _Roof.SetParValueAndDefault("BD", side);
                _Roof.SetParValueAndDefault("CD", side);
                halfHole = (_Roof.ParValue("A") - _Roof.ParValue("BD") - _Roof.ParValue("CD")) / 2;
            }

            _Roof.SetParValueAndDefault("GD", Math.Round(halfHole / CosAlfa, 1));
            _Roof.SetParValueAndDefault("HD", Math.Round(Gdp, 1));

            CheckGD();

            if (Gd * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad) > bayLength)
            {
                double maxGd = bayLength * Math.Sin(SlopeMainRad) / Math.Sin(SlopeMainRad);
                double maxGdp = maxGd * Math.Cos(SlopeMainRad);

                _Roof.Param("GD").HeaderError("<b>Uwaga! zmieniono wymiar. Sprawdź rysunek dachu.</b><br/>");
                _Roof.SetParValueAndDefault("BD", Math.Round(A - Cd - 2 * maxGdp, 1));
                _Roof.SetParValueAndDefault("GD", Math.Round(maxGd, 1));
                _Roof.SetParValueAndDefault("HD", Math.Round(Gdp, 1));
            }
        }

        /// <summary>
        /// Builds the first main slope. Points lie at x from 0 to A along y 0 and at slope lengths
        /// such as L on y. When an end slope is on, the corners at height L move inward by
        /// slopeOffset. With the defaults that is 269.8 / 0.6745 = 400, which is half of D.
        /// </summary>
        private void BuildOutline1(ModernShapeBuilder builder)
        {
            DmdOutline outline = builder.NewOutline(_Roof.ParValue("ALFA"), 2, _Roof.EaveDepth, _Roof.EaveDepth, 180, 0, 0, _Roof.FasadeHeight, 0);
            DmdShape shape = builder.NewShape(outline);

            double slopeOffset = HMain / TanAlfa;
            double bayLength = L - Eu;
            // Because cos(90° − α) equals sin α, bayRise reduces to (notch width / 2) / cos α. A
            // notch 500 wide gives 301.6, so with a bay length of 332.5 the notch sides rise to
            // 30.9 before meeting at the apex.
            double bayRise = TanAlfa * 0.5 * holeWidthUp / Math.Cos(Slope90MinusMainRad);
            double bayBase = bayLength - bayRise;

            builder.AddPointReal(shape, Vector2.Zero);

            // The notch cuts into the edge at y 0 between x CU and CU + notch width, with its apex
            // at the centre at height L − EU.
            if (_Roof.ParControlValue("BAYUP"))
            {
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Cu), 0f));
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Cu), DoubleConversions.ToFloat(bayBase)));
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Cu + holeWidthUp / 2), DoubleConversions.ToFloat(bayLength)));
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Cu + holeWidthUp), DoubleConversions.ToFloat(bayBase)));
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Cu + holeWidthUp), 0f));
            }

            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(A), 0f));

            // SLOPEONLEFT moves the corner at x A and SLOPEONRIGHT moves the corner at x 0.
            // Without either flag, the shape is a rectangle up to L.
            if (_Roof.ParControlValue("SLOPEONLEFT"))
            {
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(A - slopeOffset), DoubleConversions.ToFloat(L)));
            }
            else
            {
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(A), DoubleConversions.ToFloat(L)));
            }

            if (_Roof.ParControlValue("SLOPEONRIGHT"))
            {
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(slopeOffset), DoubleConversions.ToFloat(L)));
            }
            else
            {
                builder.AddPointReal(shape, new Vector2(0f, DoubleConversions.ToFloat(L)));
            }
        }

        /// <summary>
        /// Builds the second main slope with the same point layout. Here the notch is based on CD
        /// and the down bay, and the edge at y 0 drops to −(L2 − L) when L2 is longer than L.
        /// NewOutline gets −A and D where BuildOutline1 passes 0 and 0.
        /// </summary>
        private void BuildOutline2(ModernShapeBuilder builder)
        {
            DmdOutline outline = builder.NewOutline(_Roof.ParValue("ALFA"), 2, _Roof.EaveDepth, _Roof.EaveDepth, 0, -A, D, _Roof.FasadeHeight, 0);
            DmdShape shape = builder.NewShape(outline);

            double slopeOffset = HMain / TanAlfa;
            double bayLength = L - Ed;
            double bayRise = TanAlfa * 0.5 * holeWidthDown / Math.Cos(Slope90MinusMainRad);
            double bayBase = bayLength - bayRise;
            double overhang = L2 - L;

            if (overhang < 0)
            {
                overhang = 0;
            }

            builder.AddPointReal(shape, new Vector2(0f, -DoubleConversions.ToFloat(overhang)));

            if (_Roof.ParControlValue("BAYDOWN"))
            {
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Cd), -DoubleConversions.ToFloat(overhang)));
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Cd), DoubleConversions.ToFloat(bayBase)));
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Cd + holeWidthDown / 2), DoubleConversions.ToFloat(bayLength)));
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Cd + holeWidthDown), DoubleConversions.ToFloat(bayBase)));
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Cd + holeWidthDown), -DoubleConversions.ToFloat(overhang)));
            }

            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(A), -DoubleConversions.ToFloat(overhang)));

            // When there is an overhang and an end slope, an extra point at y 0 keeps the side
            // straight from the lowered edge up to y 0. The edge then turns inward towards x A −
            // slopeOffset.
            if (_Roof.ParControlValue("SLOPEONRIGHT"))
            {
                if (overhang > 0)
                {
                    builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(A), 0f));
                }
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(A - slopeOffset), DoubleConversions.ToFloat(L)));
            }
            else
            {
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(A), DoubleConversions.ToFloat(L)));
            }

            if (_Roof.ParControlValue("SLOPEONLEFT"))
            {
                builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(slopeOffset), DoubleConversions.ToFloat(L)));
                if (overhang > 0)
                {
                    builder.AddPointReal(shape, new Vector2(0f, 0f));
                }
            }
            else
            {
                builder.AddPointReal(shape, new Vector2(0f, DoubleConversions.ToFloat(L)));
            }
        }

        /// <summary>
        /// Builds an end-slope triangle with base D and its apex in the middle at height L.
        /// RecalculateSlopeParams runs first so that L and ALFA match D in the current slope mode
        /// before they are read.
        /// </summary>
        private void BuildOutline3(ModernShapeBuilder builder)
        {
            RecalculateSlopeParams();

            DmdOutline outline = builder.NewOutline(_Roof.ParValue("ALFA"), 2, _Roof.EaveDepth, _Roof.EaveDepth, 90, -A, 0, _Roof.FasadeHeight, 0);
            DmdShape shape = builder.NewShape(outline);

            builder.AddPointReal(shape, Vector2.Zero);
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(D), 0f));
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(0.5 * D), DoubleConversions.ToFloat(L)));
        }

        /// <summary>
        /// Builds the same triangle as BuildOutline3, but passes 270, 0 and D to NewOutline where
        /// BuildOutline3 passes 90, −A and 0.
        /// </summary>
        private void BuildOutline4(ModernShapeBuilder builder)
        {
            RecalculateSlopeParams();

            DmdOutline outline = builder.NewOutline(_Roof.ParValue("ALFA"), 2, _Roof.EaveDepth, _Roof.EaveDepth, 270, 0, D, _Roof.FasadeHeight, 0);
            DmdShape shape = builder.NewShape(outline);

            builder.AddPointReal(shape, Vector2.Zero);
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(D), 0f));
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(0.5 * D), DoubleConversions.ToFloat(L)));
        }

        /// <summary>
        /// Builds one of the two up-bay outlines. bayProjection and bayElevation are the plan depth
        /// and the rise of the bay length along the main slope. bayDepth equals Gup, because
        /// tan(90° − α) · tan α is 1. With a bay length of 332.5 and Gup 250, these give 275.6,
        /// 185.9, 168.6 and 250.
        /// </summary>
        private void BuildOutline1_up(ModernShapeBuilder builder)
        {
            double bayLength = L - Eu;
            double bayProjection = CosAlfa * bayLength;
            double bayElevation = SinAlfa * bayLength;
            double bayHeight = Gup * Math.Tan(SlopeMainRad);
            double bayDepth = Math.Tan(Slope90MinusMainRad) * bayHeight;

            DmdOutline outline = builder.NewOutline(_Roof.ParValue("ALFA"), 2, _Roof.EaveDepth, _Roof.EaveDepth, 270, -Cu - holeWidthUp / 2, bayProjection - bayDepth, _Roof.FasadeHeight, bayElevation - bayHeight);
            DmdShape shape = builder.NewShape(outline);

            // Builds a quadrilateral whose base runs from bayDepth to Fu on y 0 and whose top edge
            // runs from Fu back to 0 at y Gu.
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(bayDepth), 0f));
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Fu), 0f));
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Fu), DoubleConversions.ToFloat(Gu)));
            builder.AddPointReal(shape, new Vector2(0f, DoubleConversions.ToFloat(Gu)));
        }

        /// <summary>
        /// Builds the second up-bay outline, passed an x value Gup further and a y value based on
        /// Fu instead of bayDepth. Its base runs from 0 to Fu − bayDepth.
        /// </summary>
        private void BuildOutline2_up(ModernShapeBuilder builder)
        {
            double bayLength = L - Eu;
            double bayProjection = CosAlfa * bayLength;
            double bayElevation = SinAlfa * bayLength;
            double bayHeight = Gup * Math.Tan(SlopeMainRad);
            double bayDepth = Math.Tan(Slope90MinusMainRad) * bayHeight;

            DmdOutline outline = builder.NewOutline(_Roof.ParValue("ALFA"), 2, _Roof.EaveDepth, _Roof.EaveDepth, 90, -Cu - holeWidthUp / 2 - Gup, bayProjection - Fu, _Roof.FasadeHeight, bayElevation - bayHeight);
            DmdShape shape = builder.NewShape(outline);

            builder.AddPointReal(shape, new Vector2(0f, 0f));
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Fu - bayDepth), 0f));
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Fu), DoubleConversions.ToFloat(Gu)));
            builder.AddPointReal(shape, new Vector2(0f, DoubleConversions.ToFloat(Gu)));
        }

        /// <summary>
        /// The down-bay outlines use L2 − ED as the bay length, so an overhang lengthens them. They
        /// are placed from D, BD, Gdp and the down notch width.
        /// </summary>
        private void BuildOutline1_down(ModernShapeBuilder builder)
        {
            double bayLength = L2 - Ed;
            double bayProjection = CosAlfa * bayLength;
            double bayElevation = SinAlfa * bayLength;
            double bayHeight = Gdp * Math.Tan(SlopeMainRad);
            double bayDepth = Math.Tan(Slope90MinusMainRad) * bayHeight;

            DmdOutline outline = builder.NewOutline(_Roof.ParValue("ALFA"), 2, _Roof.EaveDepth, _Roof.EaveDepth, 90, -Gdp - Gdp - holeWidthDown / 2 - Bd, D - bayProjection + bayDepth, _Roof.FasadeHeight, bayElevation - bayHeight);
            DmdShape shape = builder.NewShape(outline);

            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(bayDepth), 0f));
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Fd), 0f));
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Fd), DoubleConversions.ToFloat(Gd)));
            builder.AddPointReal(shape, new Vector2(0f, DoubleConversions.ToFloat(Gd)));
        }

        /// <summary>
        /// Partner of BuildOutline1_down, with the same point layout as BuildOutline2_up but taking
        /// Fd and Gd.
        /// </summary>
        private void BuildOutline2_down(ModernShapeBuilder builder)
        {
            double bayLength = L2 - Ed;
            double bayProjection = CosAlfa * bayLength;
            double bayElevation = SinAlfa * bayLength;
            double bayHeight = Gdp * Math.Tan(SlopeMainRad);
            double bayDepth = Math.Tan(Slope90MinusMainRad) * bayHeight;

            DmdOutline outline = builder.NewOutline(_Roof.ParValue("ALFA"), 2, _Roof.EaveDepth, _Roof.EaveDepth, 270, -Bd - holeWidthDown / 2 + Gdp, D + Fd - bayProjection, _Roof.FasadeHeight, bayElevation - bayHeight);
            DmdShape shape = builder.NewShape(outline);

            builder.AddPointReal(shape, new Vector2(0f, 0f));
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Fd - bayDepth), 0f));
            builder.AddPointReal(shape, new Vector2(DoubleConversions.ToFloat(Fd), DoubleConversions.ToFloat(Gd)));
            builder.AddPointReal(shape, new Vector2(0f, DoubleConversions.ToFloat(Gd)));
        }

        /// <summary>
        /// Every slope property reads ALFA from the list on each access, so it follows any change
        /// made during a check.
        /// </summary>
        private double SlopeMain
        {
            get
            {
                return _Roof.ParValue("ALFA");
            }
        }

        private double SlopeMainRad
        {
            get
            {
                return Math.PI / 180 * SlopeMain;
            }
        }

        /// <summary>
        /// This is the complementary angle in radians. Its cosine equals sin α and its tangent
        /// equals 1 / tan α.
        /// </summary>
        private double Slope90MinusMainRad
        {
            get
            {
                return Math.PI / 180 * (90 - SlopeMain);
            }
        }

        /// <summary>
        /// Each of these properties reads the named parameter fresh on every access, and none
        /// caches a value.
        /// </summary>
        private double A { get { return _Roof.ParValue("A"); } }

        private double D { get { return _Roof.ParValue("D"); } }

        private double L { get { return _Roof.ParValue("L"); } }

        private double L2 { get { return _Roof.ParValue("L2"); } }

        private double Bu { get { return _Roof.ParValue("BU"); } }

        private double Cu { get { return _Roof.ParValue("CU"); } }

        private double Eu { get { return _Roof.ParValue("EU"); } }

        private double Fu { get { return _Roof.ParValue("FU"); } }

        private double Gu { get { return _Roof.ParValue("GU"); } }

        private double Hu { get { return _Roof.ParValue("HU"); } }

        private double Bd { get { return _Roof.ParValue("BD"); } }

        private double Cd { get { return _Roof.ParValue("CD"); } }

        private double Ed { get { return _Roof.ParValue("ED"); } }

        private double Fd { get { return _Roof.ParValue("FD"); } }

        private double Gd { get { return _Roof.ParValue("GD"); } }

        private double Hd { get { return _Roof.ParValue("HD"); } }

        /// <summary>
        /// Up-bay notch width, A − BU − CU. For example, 1000 − 300 − 200 = 500. It turns negative
        /// when the margins exceed A.
        /// </summary>
        private double holeWidthUp
        {
            get
            {
                return A - Bu - Cu;
            }
        }

        private double holeWidthDown
        {
            get
            {
                return A - Bd - Cd;
            }
        }

        /// <summary>
        /// Counted from CU, so the defaults give 200 + 250 = 450.
        /// </summary>
        private double holeCenterUp
        {
            get
            {
                return Cu + holeWidthUp / 2;
            }
        }

        /// <summary>
        /// Counted from BD rather than CD, so the defaults give 300 + 250 = 550.
        /// </summary>
        private double holeCenterDown
        {
            get
            {
                return Bd + holeWidthDown / 2;
            }
        }

        /// <summary>
        /// Rise over half of D at the main angle, 400 × 0.6745 ≈ 269.8 with the defaults.
        /// </summary>
        private double HMain {
            get {
                return (0.5 * D) * Math.Tan(SlopeMainRad);
            }
        }

        /// <summary>
        /// GU scaled by cos α, so GU 320 at 34° gives 265.3. Several checks keep HU equal to this
        /// rounded value.
        /// </summary>
        private double Gup
        {
            get
            {
                return CosAlfa * Gu;
            }
        }

        private double Gdp
        {
            get
            {
                return CosAlfa * Gd;
            }
        }

        /// <summary>
        /// Turns a plan length into a slope length, for example 250 → 301.6 at 34°.
        /// </summary>
        private double CalculateSlopeByBase(double basis)
        {
            return basis / Math.Cos(SlopeMainRad);
        }

        /// <summary>
        /// Returns double.Epsilon, the smallest positive double, in place of a zero cosine, so
        /// dividing by CosAlfa never divides by zero. TanAlfa and SinAlfa use the same guard.
        /// </summary>
        private double CosAlfa
        {
            get
            {
                var cosAlfa = Math.Cos(SlopeMainRad);

                if (cosAlfa == 0)
                {
                    cosAlfa = double.Epsilon;
                }

                return cosAlfa;
            }
        }

        /// <summary>
        /// At ALFA 0 this returns double.Epsilon. HMain reads Math.Tan directly and is 0, so
        /// slopeOffset is 0 / Epsilon = 0.
        /// </summary>
        private double TanAlfa
        {
            get
            {
                var tanAlfa = Math.Tan(SlopeMainRad);

                if (tanAlfa == 0)
                {
                    tanAlfa = double.Epsilon;
                }

                return tanAlfa;
            }
        }

        private double SinAlfa
        {
            get
            {
                var sinAlfa = Math.Sin(SlopeMainRad);

                if (sinAlfa == 0)
                {
                    sinAlfa = double.Epsilon;
                }

                return sinAlfa;
            }
        }

        /// <summary>
        /// Plan depth of the up bay's length L − EU, (482.5 − 150) × 0.829 ≈ 275.6 with the
        /// defaults. MaxRoofSize and the FU and GU measures use it.
        /// </summary>
        private double BayUpDelta { get {
                double pomL = L - Eu;
                return CosAlfa * pomL;
            } }

        /// <summary>
        /// Down-bay counterpart, also based on L rather than L2.
        /// </summary>
        private double BayDownDelta { get
            {
                double pomL = L - Ed;
                return CosAlfa * pomL;
            }
        }

        #endregion
    }
}
