/*
 * Turns an outline layer into one accessory requirement whose quantity comes from the outline
 * area. Optimize runs the shared base preparation, which also reads MULTIPLIER and DIVISOR. It
 * then clears earlier results and calls Generate on the GeneratorAccesories built in the
 * constructor. The handler attached to its GenerateEvent computes the quantity and passes it to
 * CreateAccessory. That handler reads calculatingOutlineLayer and the calibration fields, so it
 * relies on base.Optimize having run first.
 */
using FENRANIA.WCFDomain.Enumerations;
using Zalrator.BLL.DCalc.Model;
using DemandCalculator;
using System.Windows;
using System;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptAccessoryUnit : OptBase
    {
        public OptAccessoryUnit() : base()
        {
            materialGenerator = new GeneratorAccesories(this);

            materialGenerator.GenerateEvent += new GenerateHandler(materialGenerator_GenerateEvent);
        }

        /// <summary>
        /// Both fields default to 1 until ReadCalibrationParams replaces them from calibration;
        /// DIVISOR must not be zero.
        /// </summary>
        int multiplier = 1;

        int divisor = 1;

        #region Optimizing helper methods

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();

            multiplier = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName
                ("MULTIPLIER").CalibrationParamValue);

            divisor = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName
                ("DIVISOR").CalibrationParamValue);
        }

        private void materialGenerator_GenerateEvent(object sender)
        {
            double qty = (calculatingOutlineLayer.DmdOutline.OutlineArea * multiplier) / divisor;

            int precision = 3;

            // With no product reference the quantity keeps 3 decimals; a product whose Precision
            // is null gives 0.
            if (calculatingOutlineLayer.OptimizingProductRef != null)
                precision = (int)((calculatingOutlineLayer.OptimizingProductRef.Precision == null) ? 0 : calculatingOutlineLayer.OptimizingProductRef.Precision);

            // With precision 0 the quantity is rounded up, e.g. 4.2 becomes 5. Otherwise it is
            // rounded to that many decimals with Math.Round's default to-even midpoint rule, e.g.
            // 4.23456 at 3 becomes 4.235.
            if (precision == 0)
                qty = Math.Ceiling(qty);
            else
                qty = Math.Round(qty,precision);

            CreateAccessory(qty);
        }

        private void CreateAccessory(double qty)
        {
            ReqUsage req = ReqItemFactory.CreateAccessory(
                "Zalrator.BLL.DCalc.Enumeration.ReqItemAcc",
                                                calculatingOutlineLayer,
                                                qty);

            // The pattern is a fixed diamond with corners 2000 from the origin on each axis,
            // whatever the outline's shape.
            Point[] patternPoints = new Point[4];

            patternPoints[0] = new Point(2000, 0);
            patternPoints[1] = new Point(0, 2000);
            patternPoints[2] = new Point(-2000, 0);
            patternPoints[3] = new Point(0, -2000);
            
            req.Pattern = MetadataOperation.ArrayToPattern(patternPoints);
        }

        #endregion

        #region OptBase implementation

        public GeneratorAccesories AccessoryMaterialGenerator
        {
            get
            {
                return materialGenerator as GeneratorAccesories;
            }
        }

        /// <summary>
        /// Earlier results are cleared first, so running it twice keeps one accessory.
        /// </summary>
        public override bool Optimize(Zalrator.BLL.DCalc.Model.DmdOutlinesLayer OutlineLayer)
        {
            bool result = base.Optimize(OutlineLayer);

            try
            {
                DeleteResults(OutlineLayer);

                PrepareElements();

                result = true;
            }
            catch (Exception ex)
            {
                // Any exception from clearing or generating yields false. Exceptions from
                // base.Optimize, including bad calibration values, are outside this try and
                // propagate.
                result = false;
            }
            return result;
        }

        private void PrepareElements()
        {
            DmdOutline outline = calculatingOutlineLayer.DmdOutline;

            AccessoryMaterialGenerator.Generate(calculatingOutlineLayer.DmdOutline);
           
        }
        #endregion
    }
}
