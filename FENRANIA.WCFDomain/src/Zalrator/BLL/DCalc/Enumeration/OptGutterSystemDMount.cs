/*
 * Places gutter mount items at regular spacing along each run. ReadCalibrationParams supplies the
 * spacing. PrepareElements measures from the first point to the last point of every argument,
 * works out how many mounts are needed and how far the first one sits from the start, then calls
 * CreateGutterMount at each position. Optimize clears earlier results, runs PrepareElements and
 * notifies the layer's object material. It returns false if anything throws, for example when a
 * spacing of zero divides by zero.
 */
namespace Zalrator.BLL.DCalc.Enumeration
{
    using DemandCalculator.Core;
    using FENRANIA.WCFDomain.Enumerations;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Zalrator.BLL.DCalc.Model;

    public class OptGutterSystemDMount : OptGutterSystem
    {
        /// <summary>
        /// Gap between neighbouring mounts, read from the SPACING parameter as a whole number.
        /// </summary>
        private int spacing;

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            spacing = Convert.ToInt32(
                calculatingOutlineLayer.OutlineLayerCalibrationDefByName("SPACING").CalibrationParamValue);
        }

        /// <summary>
        /// Creates a mount item at point1 with a five-point outline. X is (10, 0) and p is (0, 10)
        /// for any point1, so every mount has the same orientation. The first and last entries are
        /// equal, which closes the shape.
        /// </summary>
        private void CreateGutterMount(Point point1, double qty)
        {
            ReqUsage newReqItemReqTab = ReqItemFactory.CreatePointGutter("Zalrator.BLL.DCalc.Enumeration.ReqItemGutterC", calculatingOutlineLayer, point1);
         
            const double A = 100;
            const double B = 50;
            Point[] arrayPoints = new Point[5];



            Point X = new Point((point1.X + 10) - point1.X, point1.Y - point1.Y);

            Point p = new Point(point1.Y - point1.Y, point1.X + 10 - point1.X);

            Point NORMALp = p.NormalizeAA();
            Point NORMALx = X.NormalizeAA();

            Point AX_N = NORMALx.Scale(A);
            Point BP_N = NORMALp.Scale(B);

            Point middle = new Point(0, 0);

            arrayPoints[0] = middle.Minus(BP_N).Plus(AX_N);
            arrayPoints[1] = middle.Plus(BP_N).Plus(BP_N);
            arrayPoints[2] = middle.Minus(AX_N).Minus(AX_N);
            arrayPoints[3] = middle.Minus(BP_N).Minus(AX_N);
            arrayPoints[4] = middle.Minus(BP_N).Plus(AX_N);

            newReqItemReqTab.Pattern = MetadataOperation.ArrayToPattern(arrayPoints);
        }



        protected override void PrepareElements()
        {
            var outline = calculatingOutlineLayer.DmdOutline;

            foreach (BatchOptimizationParams arg in optimizingArguments)
            {
                // Only the two ends count, so intermediate points do not change the run length; an
                // empty list gives default points, a length of zero and no mounts.
                Point p1 = arg.PointsList.FirstOrDefault();
                Point p2 = arg.PointsList.LastOrDefault();
                // Truncated to a whole number before the integer spacing arithmetic.
                int distance = (int)MathAlgorithms.Distance2D(p1, p2);


                List<Point> hangerPoints = new List<Point>();


                // Rounds up to the ceiling of distance / spacing: 1050 with spacing 400 gives 2,
                // then 3 because of the remainder 250.
                int hangerPointsAmount = distance / spacing;

                // določi robne pozicije
                if (distance % spacing > 0)
                    hangerPointsAmount++;

                Point xPoint = p1;
                // Splits the leftover length evenly between the two ends. For 1050 and 3 mounts,
                // (1050 − 2·400) / 2 = 125, so the steps are 125, 400 and 400, with 125 left after
                // the last mount; a single mount goes at half the distance.
                int firsthangerAttachementGap=(hangerPointsAmount == 1)?(distance / 2):(distance - (hangerPointsAmount - 1) * spacing) / 2;
                 
                for (int i = 0; i < hangerPointsAmount; i++)
                {
                    // Each step starts from the previous mount, not from p1, so only the first
                    // step uses the end gap and every later step uses spacing.
                    xPoint = MathAlgorithms.PointFromDist(xPoint, p2,(i==0)?firsthangerAttachementGap:spacing, true);
                    hangerPoints.Add(xPoint);
                }

                foreach (Point point in hangerPoints)
                {
                    CreateGutterMount(point, 1.0);
                }

            }
        }

        public override bool Optimize(DmdOutlinesLayer OutlineLayer, List<BatchOptimizationParams> arguments)
        {
            bool optimizeSuccesful = base.Optimize(OutlineLayer, arguments);

            try
            {
                DeleteResults(OutlineLayer);

                PrepareElements();

                DmdObjectMaterial ObjMat = OutlineLayer.ObjectMaterial;

                if (ObjMat != null)
                {
                    ObjMat.RaiseChange();
                }
                optimizeSuccesful = true;
            }
            catch (Exception)
            {
                optimizeSuccesful = false;
            }

            return optimizeSuccesful;
        }
    }
}
