/*
 * Base for parametric shapes: a subclass registers named numeric parameters, and CalculateDim
 * turns their values into outlines on the attached DmdObject. The constructor creates the
 * parameter collection and then calls the virtual RegisterParameters, so every parameter exists,
 * tied back to this builder, before any caller uses it. Callers set DmdObject, call
 * PrepareParameters to reconcile values with the object's stored rows, and then call CalculateDim.
 * Dimension-line endpoints for drawing come back through GetParameterPoint, which
 * ObjectParameter's point getters call.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Zalrator.BLL.DCalc.Model;

#endregion

namespace DemandCalcLib.Core.ObjectRepository
{
    public class ObjectBase : IObjectBuilder
    {
        #region Properties

        public int OutlinesCount { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public ObjectParameterCollection Parameters { get; set; }
        public RepositoryType ObjectRepositoryType { get; set; }
        public DmdObject DmdObject { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Hook for PrepareParameters: returning false rejects newValue, and the stored previous
        /// value is restored. The base accepts everything.
        /// </summary>
        public virtual bool CheckParameterValue(ObjectParameter par, double newValue)
        {
            return true;
        }
        /// <summary>
        /// Maps the dimension key used by ObjectParameter ("x1", "x2", "y1", "y2") to the matching
        /// point override; any other key gives 0.
        /// </summary>
        public virtual double GetParameterPoint(ObjectParameter parameter, string parDim)
        {
            switch (parDim)
            {
                case "x1":
                    return GetPoint1X(parameter);
                case "x2":
                    return GetPoint2X(parameter);
                case "y1":
                    return GetPoint1Y(parameter);
                case "y2":
                    return GetPoint2Y(parameter);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Default endpoints are 0, so a parameter whose ID no override handles gets a zero-length
        /// dimension line at the origin.
        /// </summary>
        public virtual double GetPoint1X(ObjectParameter parameter)
        {
            return 0;
        }

        public virtual double GetPoint1Y(ObjectParameter parameter)
        {
            return 0;
        }

        public virtual double GetPoint2X(ObjectParameter parameter)
        {
            return 0;
        }

        public virtual double GetPoint2Y(ObjectParameter parameter)
        {
            return 0;
        }

        /// <summary>
        /// RegisterParameters is virtual and runs here, so a subclass override executes before that
        /// subclass's own constructor body; the overrides only need Parameters, which is already
        /// set.
        /// </summary>
        public ObjectBase()
        {
            this.Parameters = new ObjectParameterCollection
            {
              ObjectBuilder = this
            };
            this.RegisterParameters();
        }

        /// <summary>
        /// No check for an existing ID; with duplicates the string indexer returns the first one
        /// added.
        /// </summary>
        public void AddParameter(string id, string code, double value)
        {
            var par = new ObjectParameter
            {
                ID = id,
                Code = code,
                Value = value
            };
            // The back-reference lets the parameter's Point getters ask this builder for its
            // dimension line.
            par.ObjectBuilder = this;
            this.Parameters.Add(par);
        }

        public virtual void RegisterParameters()
        {
        }

        #endregion

        #region Calculate Methods

        /// <summary>
        /// Shorthand for the current value of each named parameter. The indexer returns null for an
        /// unregistered ID, so reading one a subclass never added throws NullReferenceException.
        /// </summary>
        protected double A =>
            this.Parameters["A"].Value;

        protected double B =>
            this.Parameters["B"].Value;

        protected double C =>
            this.Parameters["C"].Value;


        protected double D =>
            this.Parameters["D"].Value;

        protected double E =>
            this.Parameters["E"].Value;

        protected double h1 =>
            this.Parameters["h1"].Value;

        protected double h2 =>
            this.Parameters["h2"].Value;

        #endregion

        #region Buld

        /// <summary>
        /// Appends to DmdObject one outline holding a single shape built from pointArray (x, y
        /// pairs), placed by angle and offset. Numbering follows the current outline count, so
        /// after CalculateDim clears the list the outlines are named P1, P2, P3 in call order, and
        /// the hue alternates: odd numbers get 2, even get 1. DmdObject must be set first, and a
        /// NaN slope throws OverflowException at the decimal conversion.
        /// </summary>
        public DmdOutline BuildOutline(double slope, double[] pointArray, double angle, double offsetX, double offsetY)
        {
            var outlineNR = this.DmdObject.DmdOutlines.Count + 1;
            var tmpOutline = new DmdOutline
            {
                Slope = (decimal)slope,
                SlopeType = 2,
                OutlineName = "P" + outlineNR.ToString(),
                DmdObject = DmdObject,
                DmdOutlinesLayers = new ObservableCollection<DmdOutlinesLayer>(),
                DmdOutlineID = Guid.NewGuid(),
                DmdObjectID = DmdObject.DmdObjectID
            };

            // The shape ID reuses the outline number, so shape IDs differ within one CalculateDim
            // run.
            var tmpShape = new DmdShape { DmdShapeID = outlineNR, DmdOutline = tmpOutline, ShapeName = "Kontur" };
            tmpShape.BuildFromPointsArray(pointArray);

            tmpOutline.OutlineHue = (byte)((outlineNR % 2 == 0) ? 1 : 2);
            tmpOutline.Angle = (decimal)angle;
            tmpOutline.OffsetX = (decimal)offsetX;
            tmpOutline.OffsetY = (decimal)offsetY;
            tmpOutline.DmdShapes.Add(tmpShape);
            tmpOutline.Update();

            DmdObject.DmdOutlines.Add(tmpOutline);

            return tmpOutline;
        }

        /// <summary>
        /// Height of an isosceles triangle with base A and side h1: sqrt(h1² - (A/2)²). With A =
        /// 10000 and h1 = 8000 this is sqrt(39,000,000) ≈ 6245. When h1 is below A/2 the argument
        /// is negative and the result is NaN.
        /// </summary>
        public virtual double H =>
            Math.Sqrt(h1 * h1 - 0.5 * A * 0.5 * A);

        /// <summary>
        /// Overrides call this first so each run starts with no outlines and BuildOutline numbering
        /// restarts at P1.
        /// </summary>
        public virtual void CalculateDim()
        {
            this.DmdObject.DmdOutlines.Clear();
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Works in two passes. The first adds a stored row for each parameter that has none, with
        /// the previous value equal to the current, and reads the stored values into the builder.
        /// The second validates the stored values and writes them back. Returns one line per
        /// rejected parameter, or empty when all pass.
        /// </summary>
        public string PrepareParameters()
        {
            var message = String.Empty;
            foreach (var p in Parameters)
            {
                // Matched by parameter ID; if several stored rows share an ID only the first is
                // used.
                var ep = this.DmdObject.DmdObjectParameters
                    .Where(par => par.ParID == p.ID)
                    .FirstOrDefault();

                if (ep == null)
                {
                    // The new row records the registered default as both current and previous
                    // value, so a later rejection falls back to that default.
                    this.DmdObject.DmdObjectParameters.Add(new DmdObjectParameter()
                    {
                        DmdObjectID = this.DmdObject.DmdObjectID,
                        ParID = p.ID,
                        ParCode = p.Code,
                        ParValue = (decimal)p.Value,
                        ParPrevValue = (decimal)p.Value
                    });
                }
                else
                {
                    p.Value = (double)ep.ParValue;

                }
            }
            foreach (var p in Parameters)
            {
                var ep = this.DmdObject.DmdObjectParameters
                    .Where(par => par.ParID == p.ID)
                    .FirstOrDefault();

                if (ep != null)
                {
                    // After the first pass the builder holds the stored values, so this checks each
                    // value against the other parameters' stored values.
                    if (!CheckParameterValue(p, (double)ep.ParValue))
                    {
                        message += string.Format("Wartość parametru {0} niepoprawna!\n", p.ID);
                        // The rejected value reverts in the stored row and, on the next line, in
                        // the builder, so the caller gets a corrected object along with the
                        // message.
                        ep.ParValue = ep.ParPrevValue;
                    }
                    p.Value = (double)ep.ParValue;
                }
            }
            return message;
        }
        #endregion

    }
}
