/*
 * Places PV bracket accessories along every rail laid out on the same outline's PV rail layer.
 * Optimize clears this layer's earlier results, then PrepareElements walks each rail result and
 * calls CreateBracket for both rail ends and for evenly spaced points between them. Each
 * CreateBracket call adds one accessory with a fixed outline pattern. The spacing comes from
 * BETWEENPOSITION, so ReadCalibrationParams must have run before PrepareElements. Rail positions
 * are read from the rail layer's current results, so that layer has to be optimized first.
 */
using System;
using System.Linq;
using DemandCalculator.Core;
using System.Windows;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptPvBrackets : OptBase
    {
        private int betweenPosition;
        private int startEndPosition;
        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            this.startEndPosition = Convert.ToInt32(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("STARTENDPOSITION").CalibrationParamValue);
            // Spacing between brackets along a rail, in the same units as rail positions and
            // LENGTH.
            this.betweenPosition = Convert.ToInt32(this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("BETWEENPOSITION").CalibrationParamValue);
        }

        private void PrepareElements()
        {
            // Only the first layer whose optimizing product is a PV rail is used; any further rail
            // layers are ignored.
            var optLayer = this.calculatingOutlineLayer.DmdOutline.DmdOutlinesLayers.Where(p => p.OptimizingProductRef?.DmdMaterialDefinitionID == (int)ProductTypeEnum.PV_RAIL).FirstOrDefault();
            if (optLayer == null)
            {
                throw new ArgumentException("No PV Rail layer found");
            }


            var iLength = Convert.ToInt32(optLayer.OutlineLayerCalibrationDefByName("LENGTH").CalibrationParamValue);

            var usages = optLayer.ResultsList;
            for (int i = 0; i < usages.Count; i++)
            {
                // Rail extent along X is the calibrated length times the usage value of that
                // result.
                var railSize = iLength * usages[i].Usage;
                var point1 = new System.Windows.Point(usages[i].PositionX, usages[i].PositionY);
                var point2 = new System.Windows.Point(usages[i].PositionX + railSize, usages[i].PositionY);

                CreateBracket(point1);
                CreateBracket(point2);
                if (railSize > this.betweenPosition)
                {
                    // Example: railSize 2000 and betweenPosition 600 give 3, so j runs 1 and 2 and
                    // adds brackets at X+600 and X+1200, on top of the end brackets at X and
                    // X+2000. A rail no longer than the spacing gets only its two end brackets.
                    var needBrackets = Convert.ToInt32(railSize / this.betweenPosition);
                    for (int j = 1; j < needBrackets; j++)
                    {
                        var point3 = new System.Windows.Point(usages[i].PositionX + (j * this.betweenPosition), usages[i].PositionY);
                        CreateBracket(point3);
                    }
                }
            }



        }

        private void CreateBracket(System.Windows.Point point1)
        {
            var ru = ReqItemFactory.CreatePvAccessory("Zalrator.BLL.DCalc.Enumeration.ReqItemPvAcc", this.calculatingOutlineLayer, point1);
            var points = new System.Windows.Point[5];
            // The point's own coordinates cancel out, leaving the vectors (10,0) and (0,10) for
            // every position, so each bracket gets the same pattern and the factory's point alone
            // places it.
            var allignA = PointExtensions.NormalizeAA(new Point(point1.X + 10 - point1.X, point1.Y - point1.Y));
            var allignB = PointExtensions.NormalizeAA(new Point(point1.Y - point1.Y, point1.X + 10 - point1.X));


            var scaledA = PointExtensions.Scale(allignA, 100);
            var scaledB = PointExtensions.Scale(allignB, 50);
                        
            var center = new Point(0, 0);



            // The corners are the four sign combinations of the two scaled vectors around the
            // origin, and the fifth point repeats the first to close the outline.
            points[0] = PointExtensions.Plus(PointExtensions.Minus(center, scaledB), scaledA);
            points[1] = PointExtensions.Plus(PointExtensions.Plus(center, scaledA), scaledB);

            points[2] = PointExtensions.Plus(PointExtensions.Minus(center, scaledA), scaledB);
            points[3] = PointExtensions.Minus(PointExtensions.Minus(center, scaledB), scaledA);
            points[4] = PointExtensions.Plus(PointExtensions.Minus(center, scaledB), scaledA);
            ru.Pattern = Model.MetadataOperation.ArrayToPattern(points);

        }

        public override bool Optimize(Model.DmdOutlinesLayer OutlineLayer)
        {
            bool result = base.Optimize(OutlineLayer);
            try
            {
                // Clearing the old results first keeps a rerun from stacking a second set of
                // brackets on the earlier one.
                DeleteResults(OutlineLayer);
                this.PrepareElements();
                Zalrator.BLL.DCalc.Model.DmdObjectMaterial objectMaterial = OutlineLayer.ObjectMaterial;
                if (objectMaterial != null)
                {
                    objectMaterial.RaiseChange();
                }
                result = true;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing rail layer, ends here, and the value from
                // base.Optimize is replaced on both paths.
                result = false;
            }
            return result;
        }
    }
}
