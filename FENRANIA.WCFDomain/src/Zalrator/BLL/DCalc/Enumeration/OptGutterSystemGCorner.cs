/*
 * Places corner or end items at every point of every argument. CreateGutterCorner picks the
 * outline from the layer's GutterEndingType: an inner or outer 90-degree corner, a left or right
 * cap, or a square for any other value. The corner and cap outlines are built around the origin
 * from X = (10, 0) and p = (0, 10), whatever sysPoint holds, so they look the same wherever the
 * point lies. Optimize clears earlier results, runs PrepareElements, notifies the object material
 * and returns false if anything throws.
 */
namespace Zalrator.BLL.DCalc.Enumeration
{
    using DemandCalculator.Core;
    using FENRANIA.WCFDomain.Enumerations;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Zalrator.BLL.DCalc.Model;

    public class OptGutterSystemGCorner : OptGutterSystem
    {
        /// <summary>
        /// Set by ReadCalibrationParams from GUTTERENDINGTYPE; CreateGutterCorner switches on the
        /// layer's GutterEndingType property instead.
        /// </summary>
        GutterEndingType cornerType;
        /// <summary>
        /// The pattern methods read it only in differences of a coordinate with itself, so its
        /// value does not affect their output.
        /// </summary>
        private Point sysPoint;

        /// <summary>
        /// The four corners of a 400 by 400 square centred on the origin, used for any ending type
        /// not handled below.
        /// </summary>
        private Point[] StandardPattern()
        {
            return new[]
            {
                   new Point(-200 ,  200),
                    new Point(200 , 200),
                    new Point(200 ,-200),
                    new Point(-200 , -200)
                };
        }

        /// <summary>
        /// Six points: the origin, plus BP_N, plus PA_N, minus AX_N, minus AP_N, and plus BP_N
        /// again, so the last entry repeats the second.
        /// </summary>
        private Point[] OuterCornerPattern()
        {
              const double A = 200;
            const double B = 100;
            const double C = 100;

            Point X = new Point((sysPoint.X + 10) - sysPoint.X, sysPoint.Y-sysPoint.Y);

            Point p = new Point(sysPoint.Y - sysPoint.Y, sysPoint.X + 10 - sysPoint.X);

            Point NORMALp = p.NormalizeAA();

            Point AX_N = NORMALp.Scale(A);
            Point BP_N = NORMALp.Scale(B);

            Point NORMALx = X.NormalizeAA();
            Point PA_N = NORMALx.Scale(C);
            Point AP_N = NORMALx.Scale(2 * C);

            Point middle = new Point(0, 0);

            Point[] arrayPoints = new Point[6];
            arrayPoints[0] = middle;
            arrayPoints[1] = middle.Plus(BP_N);
            arrayPoints[2] = middle.Plus(PA_N);
            arrayPoints[3] = middle.Minus(AX_N);
            arrayPoints[4] = middle.Minus(AP_N);
            arrayPoints[5] = middle.Plus(BP_N);
            return arrayPoints;
        }

        /// <summary>
        /// Six points: the origin, minus AP_N (twice C), minus BP_N, plus PA_N, then the minus BP_N
        /// and plus PA_N entries repeated.
        /// </summary>
        private Point[] InnerCornerPattern()
        {
              const double A = 200;
            const double B = 100;
            const double C = 100;

            Point X = new Point((sysPoint.X + 10) - sysPoint.X, sysPoint.Y-sysPoint.Y);

            Point p = new Point(sysPoint.Y - sysPoint.Y, sysPoint.X + 10 - sysPoint.X);

            Point NORMALp = p.NormalizeAA();

            Point AX_N = NORMALp.Scale(A);
            Point BP_N = NORMALp.Scale(B);

            Point NORMALx = X.NormalizeAA();
            Point PA_N = NORMALx.Scale(C);
            Point AP_N = NORMALx.Scale(2 * C);

            Point middle = new Point(0, 0);

            Point[] arrayPoints = new Point[6];

            arrayPoints[0] = middle;
            arrayPoints[1] = middle.Minus(AP_N);
            arrayPoints[2] = middle.Minus(BP_N);
            arrayPoints[3] = middle.Plus(PA_N);
            arrayPoints[4] = middle.Minus(BP_N);
            arrayPoints[5] = middle.Plus(PA_N);
            return arrayPoints;
        }


       



        /// <summary>
        /// Three points: the origin, the origin minus AX_N, and a point reached by going back by
        /// PA_N and along by BP_N.
        /// </summary>
        private Point[] LeftCapCornerPattern()
        {
             const double A = 200;
            const double B = 100;
            const double C = 100;

            Point X = new Point((sysPoint.X + 10) - sysPoint.X, sysPoint.Y-sysPoint.Y);

            Point p = new Point(sysPoint.Y- sysPoint.Y, sysPoint.X + 10 - sysPoint.X);

            Point NORMALp = p.NormalizeAA();

            Point AX_N = NORMALp.Scale(A);
            Point BP_N = NORMALp.Scale(B);

            Point NORMALx = X.NormalizeAA();
            Point PA_N = NORMALx.Scale(C);
            Point AP_N = NORMALx.Scale(2 * C);

            Point middle = new Point(0, 0);

            Point[] arrayPoints = new Point[3];

            arrayPoints[0] = middle;
            arrayPoints[1] = middle.Minus(AX_N);
            arrayPoints[2] = middle.Minus(PA_N).Plus(BP_N);
            return arrayPoints;


        }

        /// <summary>
        /// Same as the left cap, except that the third point adds PA_N instead of subtracting it,
        /// which mirrors the cap along X.
        /// </summary>
        private Point[] RightCapCornerPattern()
        {
              const double A = 200;
            const double B = 100;
            const double C = 100;

            Point X = new Point((sysPoint.X + 10) - sysPoint.X, sysPoint.Y-sysPoint.Y);

            Point p = new Point(sysPoint.Y - sysPoint.Y, sysPoint.X + 10 - sysPoint.X);

            Point NORMALp = p.NormalizeAA();

            Point AX_N = NORMALp.Scale(A);
            Point BP_N = NORMALp.Scale(B);

            Point NORMALx = X.NormalizeAA();
            Point PA_N = NORMALx.Scale(C);
            Point AP_N = NORMALx.Scale(2 * C);

            Point middle = new Point(0, 0);

        

            Point[] arrayPoints = new Point[3];

            arrayPoints[0] = middle;
            arrayPoints[1] = middle.Minus(AX_N);
            arrayPoints[2] = middle.Plus(PA_N).Plus(BP_N);
            return arrayPoints;
        }

        /// <summary>
        /// Creates one item at point1 and attaches the outline for the layer's ending type; the
        /// default branch gives every item an outline.
        /// </summary>
        private void CreateGutterCorner(Point point1, double qty)
        {
            ReqUsage newReqItemReqTab = ReqItemFactory.CreatePointGutter("Zalrator.BLL.DCalc.Enumeration.ReqItemGutterC", calculatingOutlineLayer, point1);


          


            switch (calculatingOutlineLayer.GutterEndingType)
            {
                case GutterEndingType.InnerCorner90:

                    newReqItemReqTab.Pattern = MetadataOperation.ArrayToPattern(InnerCornerPattern());
                    break;

                case GutterEndingType.OuterCorner90:
                    newReqItemReqTab.Pattern = MetadataOperation.ArrayToPattern(OuterCornerPattern());
                    break;
                case GutterEndingType.LeftCap:
                    newReqItemReqTab.Pattern = MetadataOperation.ArrayToPattern(LeftCapCornerPattern());
                    break;

                case GutterEndingType.RightCap:
                    newReqItemReqTab.Pattern = MetadataOperation.ArrayToPattern(RightCapCornerPattern());
                    break;
                default:
                    newReqItemReqTab.Pattern = MetadataOperation.ArrayToPattern(StandardPattern());

                    break;
            }
        }

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            // Case-insensitive parse; text that names no member of GutterEndingType makes
            // Enum.Parse throw, which fails the calibration read.
            cornerType = (GutterEndingType)Enum.Parse(typeof(GutterEndingType), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("GUTTERENDINGTYPE").CalibrationParamValue, true);
        }

       

        protected override void PrepareElements()
        {
            var outline = calculatingOutlineLayer.DmdOutline;

            // A null argument list gives no items rather than an exception.
            if (optimizingArguments != null)
            {
                foreach (BatchOptimizationParams arg in optimizingArguments)
                {
                    // Every point is used, so repeated points give repeated items.
                    foreach (Point p in arg.PointsList)
                    {
                        CreateGutterCorner(p, 1.0);
                    }
                }
            }
        
           
        }

        public override bool Optimize(DmdOutlinesLayer OutlineLayer, List<BatchOptimizationParams> arguments)
        {
            // The base result is overwritten below, so the returned value depends only on whether
            // the steps in the try block complete.
            bool optimizeSuccesful = base.Optimize(OutlineLayer, arguments);

            // Any exception from clearing, building or notifying is caught and reported as false.
            try
            {
                DeleteResults(OutlineLayer);

                PrepareElements();

                DmdObjectMaterial ObjMat = OutlineLayer.ObjectMaterial;

                if (ObjMat != null)
                {
                    // Raised only after every corner item has been created, so handlers see the
                    // full set.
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
