/*
 * Adds a PV rail connector between each pair of neighbouring rails in a row of the outline's PV
 * rail layer. Optimize clears this layer's results and calls PrepareElements. PrepareElements
 * groups the rail results by exact Y position and calls CreateConnect once for each rail after the
 * first in each row. Each connector is an accessory with a fixed outline pattern, placed at that
 * rail's start point. Rails are read from the rail layer's current results, so that layer must be
 * optimized beforehand.
 */
using System;
using System.Linq;
using DemandCalculator.Core;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptPvConnect : OptBase
    {

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            
        }

        private void PrepareElements()
        {
            var optLayer = this.calculatingOutlineLayer.DmdOutline.DmdOutlinesLayers.Where(p => p.OptimizingProductRef?.DmdMaterialDefinitionID == (int)ProductTypeEnum.PV_RAIL).FirstOrDefault();
            if (optLayer == null)
            {
                throw new ArgumentException("No PV Rail layer found");
            }

            var iLength = Convert.ToInt32(optLayer.OutlineLayerCalibrationDefByName("LENGTH").CalibrationParamValue);

            var usages = optLayer.ResultsList;
            // Rows are formed by exact equality of Y, so rails whose Y differs by any amount fall
            // into separate rows.
            var rowYPosition = usages.Select(x => x.PositionY).Distinct().ToList();
            for (int i = 0; i < rowYPosition.Count; i++)
            {
                var rowList = usages.Where(x => x.PositionY == rowYPosition[i]).ToList();
                // A row of n rails yields n-1 connectors, and a single-rail row yields none. Rails
                // are taken in result-list order, not sorted by X, and the connector goes at the
                // start point of the second rail of each pair.
                for (int j = 0; j < rowList.Count-1; j++)
                {                    
                    var point2 = new System.Windows.Point(rowList[j + 1].PositionX, rowList[j + 1].PositionY);
                    CreateConnect(point2);
                }
            }



        }

        private void CreateConnect(System.Windows.Point point1)
        {
            var ru = ReqItemFactory.CreatePvAccessory("Zalrator.BLL.DCalc.Enumeration.ReqItemPvAcc", this.calculatingOutlineLayer, point1);
            var points = new System.Windows.Point[5];
            // The offsets cancel, leaving the fixed vectors (10,0) and (0,10), so the pattern does
            // not depend on where the connector sits.
            var allignA = PointExtensions.NormalizeAA(new Point(point1.X + 10 - point1.X, point1.Y - point1.Y));
            var allignB = PointExtensions.NormalizeAA(new Point(point1.Y - point1.Y, point1.X + 10 - point1.X));


            var scaledA = PointExtensions.Scale(allignA, 100);
            var scaledB = PointExtensions.Scale(allignB, 50);

            var center = new Point(0, 0);



            // The outline traces the four corner combinations of the two scaled vectors and
            // repeats the first point to close.
            points[0] = PointExtensions.Plus(PointExtensions.Minus(center, scaledB), scaledA);
            points[1] = PointExtensions.Plus(PointExtensions.Plus(center, scaledB), scaledA);

            points[2] = PointExtensions.Minus(PointExtensions.Plus(center, scaledB), scaledA);
            points[3] = PointExtensions.Minus(PointExtensions.Minus(center, scaledB), scaledA);
            points[4] = PointExtensions.Plus(PointExtensions.Minus(center, scaledB), scaledA);
            ru.Pattern = MetadataOperation.ArrayToPattern(points);

        }

        public override bool Optimize(DmdOutlinesLayer OutlineLayer)
        {
            bool result = base.Optimize(OutlineLayer);
            try
            {
                DeleteResults(OutlineLayer);
                this.PrepareElements();
                var objectMaterial = OutlineLayer.ObjectMaterial;
                if (objectMaterial != null)
                {
                    objectMaterial.RaiseChange();
                }
                result = true;
            }
            catch (Exception ex)
            {
                // A missing rail layer or any other exception leads to false, and the result of
                // base.Optimize is overwritten either way.
                result = false;
            }
            return result;
        }
    }
}
