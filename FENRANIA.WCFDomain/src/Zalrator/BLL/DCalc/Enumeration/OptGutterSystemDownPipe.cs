/*
 * Creates one gutter requirement for each point in each non-null optimisation argument. Each piece
 * runs from that point toward the argument's Point2 and is capped at LENGTH. Only the two-argument
 * Optimize is overridden. Its base call fixes optimizingArguments and runs the shared preparation,
 * including ReadCalibrationParams, before results are cleared and PrepareElements builds the
 * items.
 */
using FENRANIA.WCFDomain.Enumerations;
using Zalrator.BLL.DCalc.Model;
using DemandCalculator;
using System.Collections.Generic;
using System.Windows;
using System;
using DemandCalculator.Core;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptGutterSystemDownPipe : OptGutterSystem
    {
        public OptGutterSystemDownPipe() : base()
        {
        }

        /// <summary>
        /// Read from LENGTH; SIZE is read by the base class.
        /// </summary>
        int effectiveLength;

        /// <summary>
        /// Same layout as the flashing strip, but with the normal scaled by 100 and a first entry
        /// of (50, 0) instead of the origin.
        /// </summary>
        private void CreateGutter(Point point1, Point point2, int preciseLength)
        {
            ReqUsage req = ReqItemFactory
                .CreateGutter(
                "Zalrator.BLL.DCalc.Enumeration.ReqItemGutter",
                calculatingOutlineLayer,
                point1,
                preciseLength);

            Point[] patternPoints = new Point[4];
            Point dirVector = new Point(point1.Y - point2.Y, point2.X - point1.X).
                                                            NormalizeAA().
                                                            Scale(100);

            Point dirVectorPoint2 = point2.Plus(dirVector);

            Point dirVectorPoint1 = point1.Plus(dirVector);

            patternPoints[0] = new Point(50, 0);
            patternPoints[1] = point2.Minus(point1);
            patternPoints[2] = dirVectorPoint2.Minus(point2);
            patternPoints[3] = dirVectorPoint1.Minus(dirVectorPoint2);

            req.Pattern =
                MetadataOperation.ArrayToPattern(patternPoints);

        }

        #region Optimizing helper methods
        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();

            effectiveLength = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName
            ("LENGTH").CalibrationParamValue);
        }

        #endregion

        #region OptBase implementation

        public override bool Optimize(Zalrator.BLL.DCalc.Model.DmdOutlinesLayer OutlineLayer, List<BatchOptimizationParams> arguments)
        {
            bool result = base.Optimize(OutlineLayer, arguments);

            try
            {
                DeleteResults(OutlineLayer);

                PrepareElements();

                DmdObjectMaterial obj = OutlineLayer.ObjectMaterial;

                if (obj != null)
                {
                    obj.RaiseChange();
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;
        }

        protected override void PrepareElements()
        {
            DmdOutline outline = calculatingOutlineLayer.DmdOutline;

            // A null argument list throws here inside Optimize's try, so the run returns false.
            foreach (BatchOptimizationParams args in optimizingArguments)
            {
                if (args != null)
                {
                    Point transition = args.Point2;

                    foreach (Point point in args.PointsList) // Do każdego wierzchołka gutter najblizej stojaka
                    {
                        // The distance is truncated toward zero, e.g. 1234.9 becomes 1234.
                        int distInt = (int)MathAlgorithms.Distance2D(point, transition);

                        int lenReq = 0;
                        
                        // Each point yields exactly one piece. With LENGTH 3000, a 4500 distance
                        // gets one 3000 piece and the remaining 1500 gets none, while a 1200
                        // distance gets a 1200 piece.
                        if (distInt > effectiveLength)
                        {
                            lenReq = effectiveLength;
                        }
                        else
                        {
                            lenReq = distInt;
                        }

                        Point point2 = MathAlgorithms.PointFromDist(point, transition, lenReq, true);

                        CreateGutter(point, point2 , lenReq);
                    }
                }
            }
        }

        #endregion
    }
}
