/*
 * Models a roof of two rectangular slopes that share the width PA, each with its own depth and
 * slope. InitializeParameters fills the roof's parameter list with defaults, Configure applies
 * HideParams so only the inputs matching the roof's SlopeType are shown, and CheckParamsValid
 * validates one edited parameter, recomputing derived lengths where needed. BuildIt then draws
 * both slopes through a ModernShapeBuilder into a new DmdObject, DescribeMeasures lays out
 * dimension lines for the drawing, and MaxRoofSize reports the larger overall extent. The
 * remaining methods read and write the ModernRoof held in _Roof, so Configure or
 * InitializeParameters must run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRANIA.WCFDomain.Helpers;
using System.Numerics;
using DemandCalculator.Core;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using FENRANIA.WCFDomain.Core.ModernRoofLib;
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Core.RoofLib
{
    public class ModernRoofTwoSide : ModernRoofLib.IModernRoofCalc
    {
        /// <summary>
        /// Used to localize every error message here; InitializeParameters sets the roof's LangID,
        /// not this property.
        /// </summary>
        public string LangID { get; set; }
        /// <summary>
        /// Replaced only by a successful BuildIt; a failed build leaves the previous object in
        /// place.
        /// </summary>
        public DmdObject DmdObject { get; set; }
        public ModernRoofLib.ModernRoof _Roof { get; set; }
        /// <summary>
        /// Rebuilt from scratch by each DescribeMeasures call.
        /// </summary>
        public List<ModernRoofParamMeasure> Measures { get; set; }

        public ModernRoofTwoSide()
        {
        }

        private void HideParams()
        {
            // In Real mode only the slope lengths L1/L2 are shown; Degree mode shows the
            // projections and the angles; Percent mode shows the projections and the percent
            // slopes.
            _Roof.Param("P1B").Visible = _Roof.SlopeType != (int)SlopeType.Real;
            _Roof.Param("P2B").Visible = _Roof.SlopeType != (int)SlopeType.Real;
            _Roof.Param("P1ALFA").Visible = _Roof.SlopeType == (int)SlopeType.Degree;
            _Roof.Param("P2ALFA").Visible = _Roof.SlopeType == (int)SlopeType.Degree;
            _Roof.Param("P1ALFA_PROC").Visible = _Roof.SlopeType == (int)SlopeType.Percent;
            _Roof.Param("P2ALFA_PROC").Visible = _Roof.SlopeType == (int)SlopeType.Percent;
            _Roof.Param("L1").Visible = _Roof.SlopeType == (int)SlopeType.Real;
            _Roof.Param("L2").Visible = _Roof.SlopeType == (int)SlopeType.Real;
        }

        public void Configure(ModernRoofLib.ModernRoof roof)
        {
            _Roof = roof;
            HideParams();
        }

        public void InitializeParameters(ModernRoofLib.ModernRoof roof, string langID)
        {
            _Roof = roof;
            _Roof.LangID = langID;
            // Clearing first means a repeated call resets the list to the defaults below.
            _Roof.ParamsList.Clear();
            // Defaults give a 1200 wide roof with each slope 450 deep, both projected and real, at
            // 34 degrees.
            _Roof.AddParam("PA", 1200, ModernRoofParamType.CommonMeasure, "", true);
            _Roof.AddParam("P1B", 450, ModernRoofParamType.YProjectionMeasure, "", true);
            _Roof.AddParam("L1", 450, ModernRoofParamType.YRealMeasure, "", true);
            _Roof.AddSlopeParam("P1ALFA", 34, "P1");
            _Roof.AddParam("P2B", 450, ModernRoofParamType.YProjectionMeasure, "", true);
            _Roof.AddParam("L2", 450, ModernRoofParamType.YRealMeasure, "", true);
            _Roof.AddSlopeParam("P2ALFA", 34, "P2");
        }

        private bool CheckL1()
        {
            var param = _Roof.Param("L1");
            // In Real mode L1 is an input, so the projections P1B and P2B are recomputed from it
            // before the limit check.
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                RecalculateSlopeParams();
                if (param.Value > 2500)
                {
                    param.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), 2500));
                }
            }
            // The angle check runs in every slope mode and puts its error on L1, which in Real
            // mode is visible while P1ALFA is hidden.
            if ((_Roof.ParValue("P1ALFA") < 4) || (_Roof.ParValue("P1ALFA") > 65))
            {
                param.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
            }
            return !param.HasError();
        }
        /// <summary>
        /// Same rules as CheckL1, applied to the second slope.
        /// </summary>
        private bool CheckL2()
        {
            var param = _Roof.Param("L2");
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                RecalculateSlopeParams();
                if (param.Value > 2500)
                {
                    param.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), 2500));
                }
            }
            if ((_Roof.ParValue("P2ALFA") < 4) || (_Roof.ParValue("P2ALFA") > 65))
            {
                param.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
            }
            return !param.HasError();
        }
        private bool CheckP1ALFA()
        {
            var param = _Roof.Param("P1ALFA");
            // Only Degree mode checks the angle here; the allowed range is 4 to 65 inclusive, so 3
            // or 66 fails.
            if (_Roof.SlopeType == (int)SlopeType.Degree)
            {
                if ((_Roof.ParValue("P1ALFA") < 4) || (_Roof.ParValue("P1ALFA") > 65))
                {
                    param.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
                }
            }
            return !param.HasError();
        }
        private bool CheckP2ALFA()
        {
            var param = _Roof.Param("P2ALFA");
            if (_Roof.SlopeType == (int)SlopeType.Degree)
            {
                if ((_Roof.ParValue("P2ALFA") < 4) || (_Roof.ParValue("P2ALFA") > 65))
                {
                    param.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
                }
            }
            return !param.HasError();
        }
        private bool CheckP1ALFA_PROC()
        {
            var param = _Roof.Param("P1ALFA_PROC");
            if (_Roof.SlopeType == (int)SlopeType.Percent)
            {
                // The percent range is 7 to 100 inclusive and is checked only in Percent mode.
                if ((_Roof.ParValue("P1ALFA_PROC") < 7) || (_Roof.ParValue("P1ALFA_PROC") > 100))
                {
                    param.AddError(LocalizedStrings.GetGlobalResourceString("PERCENT_SLOPE_RANGE", LangID));
                }
            }
            return !param.HasError();
        }
        private bool CheckP2ALFA_PROC()
        {
            var param = _Roof.Param("P2ALFA_PROC");
            if (_Roof.SlopeType == (int)SlopeType.Percent)
            {
                if ((_Roof.ParValue("P2ALFA_PROC") < 7) || (_Roof.ParValue("P2ALFA_PROC") > 100))
                {
                    param.AddError(LocalizedStrings.GetGlobalResourceString("PERCENT_SLOPE_RANGE", LangID));
                }
            }
            return !param.HasError();
        }
        private bool CheckPA()
        {
            var param = _Roof.Param("PA");
            // PA may be at most 6000; exactly 6000 passes.
            if (param.Value > 6000)
            {
                param.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), 6000));
            }
            return !param.HasError();
        }
        private bool CheckP1B()
        {
            var param = _Roof.Param("P1B");
            if (param.Value > 2500)
            {
                param.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), 2500));
            }
            return !param.HasError();
        }
        private bool CheckP2B()
        {
            var param = _Roof.Param("P2B");
            if (param.Value > 2500)
            {
                param.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), 2500));
            }
            return !param.HasError();
        }

        /// <summary>
        /// A null parameter counts as valid. Otherwise the check chosen by the parameter's code
        /// decides the result, and any unlisted code falls back to whether any parameter of the
        /// roof has an error.
        /// </summary>
        public bool CheckParamsValid(ModernRoofParam param)
        {
            if (param == null)
                return true;
            // Runs for both slopes on every call, even when the edited parameter is not a slope.
            _Roof.SetupSlopeParam("P1ALFA");
            _Roof.SetupSlopeParam("P2ALFA");
            switch (param.RoofParamCode)
            {
                case "L1":
                    return CheckL1();
                case "L2":
                    return CheckL2();
                case "P1ALFA":
                    return CheckP1ALFA();
                case "P1ALFA_PROC":
                    return CheckP1ALFA_PROC();
                case "P2ALFA":
                    return CheckP2ALFA();
                case "P2ALFA_PROC":
                    return CheckP2ALFA_PROC();
                case "PA":
                    return CheckPA();
                case "P1B":
                    return CheckP1B();
                case "P2B":
                    return CheckP2B();
                default:
                    return !_Roof.HasErrorsInParams();
            }
        }

        /// <summary>
        /// Fills in whichever side of each slope is not an input for the current SlopeType; results
        /// are rounded to one decimal.
        /// </summary>
        public void RecalculateSlopeParams()
        {
            // All six codes are expected in ParamsList, as InitializeParameters adds them.
            var P1ALFA = _Roof.ParamsList.Where(p => p.RoofParamCode == "P1ALFA").FirstOrDefault();
            var P2ALFA = _Roof.ParamsList.Where(p => p.RoofParamCode == "P2ALFA").FirstOrDefault();
            var L1 = _Roof.ParamsList.Where(p => p.RoofParamCode == "L1").FirstOrDefault();
            var L2 = _Roof.ParamsList.Where(p => p.RoofParamCode == "L2").FirstOrDefault();
            var P1B = _Roof.ParamsList.Where(p => p.RoofParamCode == "P1B").FirstOrDefault();
            var P2B = _Roof.ParamsList.Where(p => p.RoofParamCode == "P2B").FirstOrDefault();
            switch (_Roof.SlopeType)
            {
                // Real mode: the slope lengths L1/L2 and the angles yield the projections P1B/P2B.
                case (int)SlopeType.Real:
                    P1B.Value = System.Math.Round(DemandCalculator.Core.Math.ProjectionByRealDeg(L1.Value, P1ALFA.Value), 1);
                    P2B.Value = System.Math.Round(DemandCalculator.Core.Math.ProjectionByRealDeg(L2.Value, P2ALFA.Value), 1);
                    break;
                // Degree mode: the projections and the angles yield the slope lengths.
                case (int)SlopeType.Degree:
                    L1.Value = System.Math.Round(DemandCalculator.Core.Math.RealByProjectionDeg(P1B.Value, P1ALFA.Value), 1);
                    L2.Value = System.Math.Round(DemandCalculator.Core.Math.RealByProjectionDeg(P2B.Value, P2ALFA.Value), 1);
                    break;
                // Percent mode takes the slope from the _PROC parameters instead of P1ALFA/P2ALFA.
                case (int)SlopeType.Percent:
                    L1.Value = System.Math.Round(DemandCalculator.Core.Math.RealByProjectionPercent(P1B.Value, _Roof.ParValue("P1ALFA_PROC")), 1);
                    L2.Value = System.Math.Round(DemandCalculator.Core.Math.RealByProjectionPercent(P2B.Value, _Roof.ParValue("P2ALFA_PROC")), 1);
                    break;
            }
        }

        /// <summary>
        /// Draws the first slope as a rectangle PA wide at the origin with rotation and offsets of
        /// zero.
        /// </summary>
        void BuildP1(ModernShapeBuilder builder)
        {
            var outline = builder.NewOutline(_Roof.ParValue("P1ALFA"), _Roof.SlopeType, _Roof.EaveDepth, _Roof.EaveDepth, 0f, 0f, 0f, _Roof.FasadeHeight, 0f);
            var shape = builder.NewShape(outline);
            // Each AddVector call starts at the previous end point and returns the new one, so the
            // edges chain: origin, then PA along x, then the depth along y, then back by PA.
            var moveFrom = builder.AddVectorReal(shape, 0F, 0F, Vector2.Zero);
            moveFrom = builder.AddVectorReal(shape, moveFrom.X, moveFrom.Y, new Vector2(_Roof.ParValue("PA").ToFloat(), 0));
            // Non-Real modes pass the projected depth P1B through AddVectorSloped; Real mode
            // passes the slope length L1 through AddVectorReal.
            if (_Roof.SlopeType != (int)SlopeType.Real)
            {
                moveFrom = builder.AddVectorSloped(shape, moveFrom.X, moveFrom.Y, new Vector2(0, _Roof.ParValue("P1B").ToFloat()));
            }
            else
            {
                moveFrom = builder.AddVectorReal(shape, moveFrom.X, moveFrom.Y, new Vector2(0, _Roof.ParValue("L1").ToFloat()));
            }
            moveFrom = builder.AddVectorReal(shape, moveFrom.X, moveFrom.Y, new Vector2(-_Roof.ParValue("PA").ToFloat(), 0));
        }

        /// <summary>
        /// Draws the second slope with the same edges as the first, but its outline is given a
        /// rotation of 180 and an offset built from the first slope's size.
        /// </summary>
        void BuildP2(ModernShapeBuilder builder)
        {
            // With the defaults the offset passed is (1200, -900): x is PA, y is minus the sum of
            // both projections.
            var outline = builder.NewOutline(_Roof.ParValue("P2ALFA"), _Roof.SlopeType, _Roof.EaveDepth, _Roof.EaveDepth, 180f, _Roof.ParValue("PA").ToFloat(), -(_Roof.ParValue("P1B") + _Roof.ParValue("P2B")).ToFloat(), _Roof.FasadeHeight, 0f);
            var shape = builder.NewShape(outline);
            var moveFrom = builder.AddVectorReal(shape, 0F, 0F, Vector2.Zero);
            moveFrom = builder.AddVectorReal(shape, moveFrom.X, moveFrom.Y, new Vector2(_Roof.ParValue("PA").ToFloat(), 0));
            if (_Roof.SlopeType != (int)SlopeType.Real)
            {
                moveFrom = builder.AddVectorSloped(shape, moveFrom.X, moveFrom.Y, new Vector2(0, _Roof.ParValue("P2B").ToFloat()));
            }
            else
            {
                moveFrom = builder.AddVectorReal(shape, moveFrom.X, moveFrom.Y, new Vector2(0, _Roof.ParValue("L2").ToFloat()));
            }
            moveFrom = builder.AddVectorReal(shape, moveFrom.X, moveFrom.Y, new Vector2(-_Roof.ParValue("PA").ToFloat(), 0));
        }

        /// <summary>
        /// Builds both slopes into a fresh DmdObject with a new Guid, the roof code as name and
        /// project ID 0; returns true on success.
        /// </summary>
        public bool BuildIt()
        {
            DmdObject dmdObject = new DmdObject();
            dmdObject.DmdObjectID = Guid.NewGuid();
            dmdObject.ObjectName = _Roof.RoofCode;
            dmdObject.RoofProjectID = 0;
            try
            {
                // P1 is built before P2 on the same builder, so both shapes end up in one object
                // and one RoofInfo.
                var builder = new ModernShapeBuilder(dmdObject);
                BuildP1(builder);
                BuildP2(builder);
                // Assigned only after both slopes are built, so an exception leaves DmdObject and
                // RoofInfo unchanged.
                DmdObject = dmdObject;
                _Roof.RoofInfo = builder.GetRoofInfo();
                return true;
            }
            catch (Exception ex)
            {
                // The message and stack trace go to InternalError, while Error gets a localized
                // message; the method then returns false.
                _Roof.InternalError = ex.Message + ex.StackTrace;
                _Roof.Error = LocalizedStrings.GetGlobalResourceString("ROOFDEFINEERROR", LangID);
            }
            return false;
        }

        /// <summary>
        /// Places dimension lines in plan coordinates where y runs from 0 to P1B for the first
        /// slope and from P1B to P1B+P2B for the second.
        /// </summary>
        public void DescribeMeasures()
        {
            Measures = new List<ModernRoofParamMeasure>();

            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("PA"), MeasureFrom = new Vector2(0, 0), MeasureTo = new Vector2(_Roof.Param("PA").Value.ToFloat(), 0) });
            // The projection dimensions stack along the left edge at x=0, shifted by OffsetX -1.
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("P1B"), OffsetX = -1, MeasureFrom = new Vector2(0, 0), MeasureTo = new Vector2(0, _Roof.Param("P1B").Value.ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("P2B"), OffsetX = -1, MeasureFrom = new Vector2(0, _Roof.Param("P1B").Value.ToFloat()), MeasureTo = new Vector2(0, _Roof.Param("P1B").Value.ToFloat() + _Roof.Param("P2B").Value.ToFloat()) });
            // The slope lengths are drawn along the right edge at x=PA over the same spans as the
            // projections.
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("L1"), MeasureFrom = new Vector2(_Roof.Param("PA").Value.ToFloat(), 0), MeasureTo = new Vector2(_Roof.Param("PA").Value.ToFloat(), _Roof.Param("P1B").Value.ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("L2"), MeasureFrom = new Vector2(_Roof.Param("PA").Value.ToFloat(), _Roof.Param("P1B").Value.ToFloat()), MeasureTo = new Vector2(_Roof.Param("PA").Value.ToFloat(), _Roof.Param("P1B").Value.ToFloat() + _Roof.Param("P2B").Value.ToFloat()) });
            // The angle label crosses each slope at 40% of its depth: with defaults y=180 for the
            // first slope and 450+180=630 for the second.
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("P1ALFA"), MeasureFrom = new Vector2(0, (0.4 * _Roof.ParValue("P1B")).ToFloat()), MeasureTo = new Vector2(_Roof.Param("PA").Value.ToFloat(), (0.4 * _Roof.Param("P1B").Value).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("P2ALFA"), MeasureFrom = new Vector2(0, (0.4 * _Roof.ParValue("P2B") + _Roof.ParValue("P1B")).ToFloat()), MeasureTo = new Vector2(_Roof.Param("PA").Value.ToFloat(), (0.4 * _Roof.ParValue("P2B") + _Roof.ParValue("P1B")).ToFloat()) });
            // The percent slopes use the same lines as the degree slopes.
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("P1ALFA_PROC"), MeasureFrom = new Vector2(0, (0.4 * _Roof.ParValue("P1B")).ToFloat()), MeasureTo = new Vector2(_Roof.Param("PA").Value.ToFloat(), (0.4 * _Roof.Param("P1B").Value).ToFloat()) });
            Measures.Add(new ModernRoofParamMeasure() { Param = _Roof.Param("P2ALFA_PROC"), MeasureFrom = new Vector2(0, (0.4 * _Roof.ParValue("P2B") + _Roof.ParValue("P1B")).ToFloat()), MeasureTo = new Vector2(_Roof.Param("PA").Value.ToFloat(), (0.4 * _Roof.ParValue("P2B") + _Roof.ParValue("P1B")).ToFloat()) });
        }

        /// <summary>
        /// Nothing to adjust after settings for this roof type.
        /// </summary>
        public void PostSettings()
        {
        }

        /// <summary>
        /// Returns the larger of the summed slope lengths and PA plus 120; with defaults
        /// 450+450=900 against 1200+120=1320, so 1320.
        /// </summary>
        public double MaxRoofSize()
        {
            var sizelength = _Roof.ParValue("L1") + _Roof.ParValue("L2");
            var sizewidth = _Roof.ParValue("PA") + 120;
            if (sizelength > sizewidth)
                return sizelength;
            return sizewidth;
        }
    }
}
