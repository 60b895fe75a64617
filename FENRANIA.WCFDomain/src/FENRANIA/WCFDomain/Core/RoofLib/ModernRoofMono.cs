/*
 * Implements IModernRoofCalc for a roof shape set by P1A along X, P1B as the projected Y extent, L
 * as the real sloped Y extent, and a slope given as P1ALFA degrees or P1ALFA_PROC percent.
 * InitializeParameters fills the roof with default parameters, and Configure binds the roof and
 * sets which inputs are visible for its SlopeType. CheckParamsValid validates one changed
 * parameter, recomputing derived slope lengths when needed. BuildIt traces the outline into a new
 * DmdObject, and DescribeMeasures lays out dimension lines. All methods share _Roof, which must be
 * set by Configure or InitializeParameters before anything else is called.
 */
using FENRANIA.Localization;
using FENRANIA.WCFDomain.Core.ModernRoofLib;
using FENRANIA.WCFDomain.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrator.BLL.DCalc.Enumeration;

namespace FENRANIA.WCFDomain.Core.RoofLib
{
    public class ModernRoofMono : IModernRoofCalc
    {
        public ModernRoofMono()
        {
        }

        public string LangID { get; set; }
        public ModernRoof _Roof { get; set; }
        public List<ModernRoofParamMeasure> Measures { get; set; }

        /// <summary>
        /// L is user input only in Real mode: P1B is first recomputed from L and the angle, then L
        /// is capped at 2500. The 4–65 degree range is checked in every mode, but its error is
        /// attached to L.
        /// </summary>
        private bool CheckL()
        {
            var measure = _Roof.Param("L");
            if (_Roof.SlopeType == (int)SlopeType.Real)
            {
                RecalculateSlopeParams();
                if (measure.Value > 2500)
                    measure.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), 2500));
            }
            if (_Roof.ParValue("P1ALFA") < 4 || _Roof.ParValue("P1ALFA") > 65)
                measure.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
            return !measure.HasError();
        }
        /// <summary>
        /// The angle range is enforced only when the user enters degrees. The result is also false
        /// if the parameter already holds any error text, because HasError only checks whether
        /// Error is empty.
        /// </summary>
        private bool CheckP1ALFA()
        {
            var slopeMeasure = _Roof.Param("P1ALFA");
            if (_Roof.SlopeType == (int)SlopeType.Degree)
                if (_Roof.ParValue("P1ALFA") < 4 || _Roof.ParValue("P1ALFA") > 65)
                    slopeMeasure.AddError(LocalizedStrings.GetGlobalResourceString("DEG_SLOPE_RANGE", LangID));
            return !slopeMeasure.HasError();
        }
        /// <summary>
        /// Percent slope must lie between 7 and 100, checked only in Percent mode.
        /// </summary>
        private bool CheckP1ALFA_PROC()
        {
            var slopeMeasure = _Roof.Param("P1ALFA_PROC");
            if (_Roof.SlopeType == (int)SlopeType.Percent)
                if (_Roof.ParValue("P1ALFA_PROC") < 7 || _Roof.ParValue("P1ALFA_PROC") > 100)
                    slopeMeasure.AddError(LocalizedStrings.GetGlobalResourceString("PERCENT_SLOPE_RANGE", LangID));
            return !slopeMeasure.HasError();
        }
        /// <summary>
        /// Only an upper bound of 6000 is checked here; there is no lower bound.
        /// </summary>
        private bool CheckP1A()
        {
            var measure = _Roof.Param("P1A");
            if (measure.Value > 6000)
                measure.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), 6000));
            return !measure.HasError();
        }
        private bool CheckP1B()
        {
            var measure = _Roof.Param("P1B");
            if (measure.Value > 2500)
                measure.AddError(string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN", LangID), 2500));
            return !measure.HasError();
        }
        /// <summary>
        /// A null parameter counts as valid. Known codes go to their own check. Any other code
        /// falls back to whether any roof parameter already has an error.
        /// </summary>
        public bool CheckParamsValid(ModernRoofParam param)
        {
            if (param == null)
                return true;
            _Roof.SetupSlopeParam("P1ALFA");
            switch (param.RoofParamCode)
            {
                case "L": return CheckL();
                case "P1ALFA": return CheckP1ALFA();
                case "P1ALFA_PROC": return CheckP1ALFA_PROC();
                case "P1A": return CheckP1A();
                case "P1B": return CheckP1B();
                default: return !_Roof.HasErrorsInParams();
            }
        }

        public void Configure(ModernRoof roof)
        {
            _Roof = roof;
            HideParams();
        }

        /// <summary>
        /// In Real mode L is shown and P1B hidden, and in the other modes the reverse. Each angle
        /// field is shown only in its own mode, so in Real mode neither angle field is visible.
        /// </summary>
        private void HideParams()
        {
            _Roof.Param("P1B").Visible = _Roof.SlopeType != (int)SlopeType.Real;
            _Roof.Param("P1ALFA").Visible = _Roof.SlopeType == (int)SlopeType.Degree;
            _Roof.Param("P1ALFA_PROC").Visible = _Roof.SlopeType == (int)SlopeType.Percent;
            _Roof.Param("L").Visible = _Roof.SlopeType == (int)SlopeType.Real;
        }

        /// <summary>
        /// Clears all parameters, then adds defaults P1A=1200, P1B=850, L=700 and a 34-degree
        /// slope. It also binds _Roof and sets the roof's LangID.
        /// </summary>
        public void InitializeParameters(ModernRoof roof, string langID)
        {
            _Roof = roof;
            _Roof.LangID = langID;
            roof.ParamsList.Clear();
            roof.AddParam("P1A", 1200, ModernRoofParamType.CommonMeasure);
            roof.AddParam("P1B", 850, ModernRoofParamType.YProjectionMeasure);
            roof.AddParam("L", 700, ModernRoofParamType.YRealMeasure);
            roof.AddSlopeParam("P1ALFA", 34, "P1");
        }


        /// <summary>
        /// Derives the dependent length from whichever one the mode treats as input: Real derives
        /// P1B from L and the angle, while Degree and Percent derive L from P1B. Results are
        /// rounded to one decimal place. P1ALFA, L and P1B must all exist in ParamsList.
        /// </summary>
        public void RecalculateSlopeParams()
        {
            var alfa = _Roof.ParamsList.Where(p => p.RoofParamCode == "P1ALFA").FirstOrDefault();
            var l = _Roof.ParamsList.Where(p => p.RoofParamCode == "L").FirstOrDefault();
            var p1b = _Roof.ParamsList.Where(p => p.RoofParamCode == "P1B").FirstOrDefault();
            switch (_Roof.SlopeType)
            {
                case (int)SlopeType.Real:
                    p1b.Value = Math.Round(DemandCalculator.Core.Math.ProjectionByRealDeg(l.Value, alfa.Value), 1);
                    break;
                case (int)SlopeType.Degree:
                    l.Value = Math.Round(DemandCalculator.Core.Math.RealByProjectionDeg(p1b.Value, alfa.Value), 1);
                    break;
                case (int)SlopeType.Percent:
                    l.Value = Math.Round(DemandCalculator.Core.Math.RealByProjectionPercent(p1b.Value, _Roof.ParValue("P1ALFA_PROC")), 1);
                    break;
            }
        }

        /// <summary>
        /// Builds into a new DmdObject with a fresh ID. On success it stores that object and the
        /// builder's roof info. On any exception it records the message and stack trace in
        /// InternalError, puts a localized generic message in Error, returns false and leaves
        /// DmdObject unchanged.
        /// </summary>
        public bool BuildIt()
        {
            var dmdObj = new Zalrator.BLL.DCalc.Model.DmdObject();
            dmdObj.DmdObjectID = Guid.NewGuid();
            dmdObj.ObjectName = _Roof.RoofCode;
            dmdObj.RoofProjectID = 0;

            try
            {
                var builder = new ModernShapeBuilder(dmdObj);

                var outline = builder.NewOutline(_Roof.ParValue("P1ALFA"), _Roof.SlopeType, _Roof.EaveDepth, _Roof.EaveDepth, 0, 0, 0, _Roof.FasadeHeight, 0);
                var shape = builder.NewShape(outline);

                // Starts with a zero vector at the origin, and each later call continues from the
                // previous end point: first +P1A along X, then the Y side, then -P1A back along X.
                var vec = builder.AddVectorReal(shape, 0, 0, System.Numerics.Vector2.Zero);
                vec = builder.AddVectorReal(shape, vec.X, vec.Y, new System.Numerics.Vector2(_Roof.ParValue("P1A").ToFloat(), 0));
                // In Degree and Percent modes the Y side is the projected P1B, added as a sloped
                // vector. In Real mode it is the true length L, added as a real vector.
                if (_Roof.SlopeType != (int)SlopeType.Real)
                    vec = builder.AddVectorSloped(shape, vec.X, vec.Y, new System.Numerics.Vector2(0, _Roof.ParValue("P1B").ToFloat()));
                else
                    vec = builder.AddVectorReal(shape, vec.X, vec.Y, new System.Numerics.Vector2(0, _Roof.ParValue("L").ToFloat()));
                vec = builder.AddVectorReal(shape, vec.X, vec.Y, new System.Numerics.Vector2(-_Roof.ParValue("P1A").ToFloat(), 0));

                DmdObject = dmdObj;
                _Roof.RoofInfo = builder.GetRoofInfo();
                return true;
            }
            catch (Exception ex)
            {
                _Roof.InternalError = ex.Message + ex.StackTrace;
                _Roof.Error = LocalizedStrings.GetGlobalResourceString("ROOFDEFINEERROR", LangID);
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the dimension lines in plan coordinates: P1A along the bottom edge, P1B up the
        /// left side with OffsetX -1, and L on the right edge. L spans 0 to P1B in Y, not its own
        /// value. Both angle measures sit on a horizontal line at 40% of P1B, e.g. P1B=850 puts it
        /// at y=340.
        /// </summary>
        public void DescribeMeasures()
        {
            Measures = new List<ModernRoofParamMeasure>();
            Measures.Add(new ModernRoofParamMeasure
            {
                Param = _Roof.Param("P1A"),
                MeasureFrom = new System.Numerics.Vector2(0F, 0F),
                MeasureTo = new System.Numerics.Vector2(_Roof.Param("P1A").Value.ToFloat(), 0)
            });
            Measures.Add(new ModernRoofParamMeasure
            {
                Param = _Roof.Param("P1B"),
                MeasureFrom = new System.Numerics.Vector2(0F, 0),
                OffsetX = -1,
                MeasureTo = new System.Numerics.Vector2(0, _Roof.Param("P1B").Value.ToFloat())
            });
            Measures.Add(new ModernRoofParamMeasure
            {
                Param = _Roof.Param("L"),
                MeasureFrom = new System.Numerics.Vector2(_Roof.Param("P1A").Value.ToFloat(), 0F),
                MeasureTo = new System.Numerics.Vector2(_Roof.Param("P1A").Value.ToFloat(), _Roof.Param("P1B").Value.ToFloat())
            });
            Measures.Add(new ModernRoofParamMeasure
            {
                Param = _Roof.Param("P1ALFA"),
                MeasureFrom = new System.Numerics.Vector2(0, (0.4 * _Roof.ParValue("P1B")).ToFloat()),
                MeasureTo = new System.Numerics.Vector2(_Roof.Param("P1A").Value.ToFloat(), (0.4 * _Roof.Param("P1B").Value).ToFloat())
            });
            Measures.Add(new ModernRoofParamMeasure
            {
                Param = _Roof.Param("P1ALFA_PROC"),
                MeasureFrom = new System.Numerics.Vector2(0, (0.4 * _Roof.ParValue("P1B")).ToFloat()),
                MeasureTo = new System.Numerics.Vector2(_Roof.Param("P1A").Value.ToFloat(), (0.4 * _Roof.Param("P1B").Value).ToFloat())
            });
        }

        public void PostSettings()
        {
        }

        /// <summary>
        /// Returns the larger of P1A and P1B, e.g. 1200 and 850 give 1200. L is not considered.
        /// </summary>
        public double MaxRoofSize()
        {
            var p1A = _Roof.ParValue("P1A");
            var p1B = _Roof.ParValue("P1B");
            return p1A > p1B ? p1A : p1B;
        }
        /// <summary>
        /// Assigned only by a successful BuildIt.
        /// </summary>
        public Zalrator.BLL.DCalc.Model.DmdObject DmdObject { get; set; }
    }
}
