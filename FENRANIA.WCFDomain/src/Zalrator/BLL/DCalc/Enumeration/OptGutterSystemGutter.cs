/*
 * Creates gutter requirements like the down-pipe optimizer, but only for optimisation arguments
 * whose PID1 and PID2 name the ends of a segment in the layer's SegmentList. For each such
 * argument, every point gets one gutter piece toward Point2, capped at LENGTH. CreateGutter gives
 * each piece a strip pattern with the normal scaled by 200. Only the two-argument Optimize is
 * overridden; its base call fixes optimizingArguments and reads the calibration before results are
 * cleared.
 */
using FENRANIA.WCFDomain.Enumerations;
using Zalrator.BLL.DCalc.Model;
using DemandCalculator;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System;
using DemandCalculator.Core;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptGutterSystemGutter : OptGutterSystem
    {
        public OptGutterSystemGutter() : base()
        {
        }

        int effectiveLength;

        private void CreateGutter(Point point1 , Point point2 , int preciseLength)
        {
            ReqUsage req = ReqItemFactory
                .CreateGutter(
                "Zalrator.BLL.DCalc.Enumeration.ReqItemGutter",
                calculatingOutlineLayer,
                point1,
                preciseLength);

            // After the origin the entries are differences: the piece vector, the scaled normal
            // and the reversed piece vector.
            Point[] patternPoints = new Point[4];
            Point dirVector = new Point(point1.Y - point2.Y, point2.X - point1.X).
                                                            NormalizeAA().
                                                            Scale(200);
            
            Point dirVectorPoint2 = point2.Plus(dirVector);

            Point dirVectorPoint1 = point1.Plus(dirVector);

            patternPoints[0] = new Point(0, 0);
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

        public override bool Optimize(Zalrator.BLL.DCalc.Model.DmdOutlinesLayer OutlineLayer , List<BatchOptimizationParams> arguments)
        {
            bool result = base.Optimize(OutlineLayer , arguments);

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
            foreach(BatchOptimizationParams args in optimizingArguments)
            {
                BatchOptimizationParams pair = args;

                // Either orientation matches: PID1 5 and PID2 9 accept a segment from 5 to 9 or
                // from 9 to 5. Arguments with no such segment produce nothing.
                if (calculatingOutlineLayer
                    .SegmentList
                    .Where(p=>
                        (p.DmdPoint1ID == pair.PID1 && p.DmdPoint2ID == pair.PID2) ||
                        (p.DmdPoint1ID == pair.PID2 && p.DmdPoint2ID == pair.PID1)
                    ).FirstOrDefault() != null)
                {
                    Point transition = args.Point2;

                    foreach (Point point in args.PointsList) // Do każdego wierzchołka gutter najblizej stojaka
                    {
                        // Truncated toward zero, so 999.8 counts as 999.
                        int distInt = (int)MathAlgorithms.Distance2D(point, transition);

                        int lenReq = 0;
                        
                        // One piece per point: with LENGTH 3000, a 4500 distance gets a single
                        // 3000 piece and a 1200 distance gets a 1200 piece.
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
