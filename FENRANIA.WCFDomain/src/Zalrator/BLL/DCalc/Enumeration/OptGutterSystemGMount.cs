/*
 * Places gutter mount requirements along the polyline of each optimisation argument. For each
 * argument it puts one mount EDGESPACING in from each end and two around every interior point, one
 * toward the first and one toward the last point, in that order. It then fills each gap between
 * consecutive mounts with extra mounts every SPACING while the gap left exceeds 1.25 × SPACING.
 * edgeFirstP and edgeLastP are shared state: PrepareElements sets them per argument before any
 * mount is made, and CreateGutterMount reads them to orient the pattern.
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
    public class OptGutterSystemGMount : OptGutterSystem
    {
        /// <summary>
        /// Set per argument from its first and last points; an empty list leaves both at (0,0).
        /// </summary>
        Point edgeFirstP;

        Point edgeLastP;

        List<Point> edgeMiddlePoints;

        protected int edgeSpacing;

        protected int spacing;

        /// <summary>
        /// The pattern depends only on the argument's first and last point, so every mount of one
        /// argument gets the same rectangle whatever point1 is.
        /// </summary>
        private void CreateGutterMount(Point point1, double qty)
        {
            ReqUsage req = ReqItemFactory
                .CreatePointGutter(
                "Zalrator.BLL.DCalc.Enumeration.ReqItemGutterC",
                calculatingOutlineLayer,
                point1);

            Point[] patternPoints = new Point[5];
            Point dirVector = new Point(edgeFirstP.Y - edgeLastP.Y, edgeLastP.X - edgeFirstP.X).
                                                            NormalizeAA().
                                                            Scale(100);

            Point dirVector90 = new Point(edgeLastP.X - edgeFirstP.X, edgeLastP.Y - edgeFirstP.Y).
                                                            NormalizeAA().
                                                            Scale(50);

            // The five entries trace a closed rectangle, the last repeating the first, at
            // ±Scale(50) along the edge direction and ±Scale(100) across it.
            Point P0 = new Point(0, 0);

            patternPoints[0] = P0.Minus(dirVector90).Plus(dirVector);
            patternPoints[1] = P0.Plus(dirVector90).Plus(dirVector);
            patternPoints[2] = P0.Plus(dirVector90).Minus(dirVector);
            patternPoints[3] = P0.Minus(dirVector90).Minus(dirVector);
            patternPoints[4] = P0.Minus(dirVector90).Plus(dirVector);

            req.Pattern =
                MetadataOperation.ArrayToPattern(patternPoints);

        }

        #region Optimizing helper methods

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();

            edgeSpacing = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName
                ("EDGESPACING").CalibrationParamValue);

            spacing = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName
                ("SPACING").CalibrationParamValue);
        }

        protected override void PrepareElements()
        {
            DmdOutline outline = calculatingOutlineLayer.DmdOutline;

            foreach (BatchOptimizationParams args in optimizingArguments)
            {
                
                List<Point> positionPoints = new List<Point>();

                // A null argument throws here, inside Optimize's try.
                List<Point> points = args.PointsList;

                edgeFirstP = points.FirstOrDefault();
                edgeLastP = points.LastOrDefault();

                // Interior points are all but the first and last: A, B, C, D gives B and C, and
                // two or fewer points give none.
                edgeMiddlePoints = points
                                   .Skip(1)
                                   .Take(points.Count() - 2)
                                   .ToList();

                Point edgeFirstPointGutterP = MathAlgorithms.PointFromDist(edgeFirstP, edgeLastP, edgeSpacing, true);
                CreateGutterMount(edgeFirstPointGutterP, 1);

                // positionPoints keeps the mounts in placement order, so gaps are measured between
                // neighbours in that list, including the short gap between the two mounts around
                // one interior point.
                positionPoints.Add(edgeFirstPointGutterP);

                foreach (Point point in edgeMiddlePoints)
                {
                    Point rampacGutterP1 = MathAlgorithms.PointFromDist(point, edgeFirstP, edgeSpacing, true);
                    CreateGutterMount(rampacGutterP1, 1);

                    positionPoints.Add(rampacGutterP1);

                    Point rampacGutterP2 = MathAlgorithms.PointFromDist(point, edgeLastP, edgeSpacing, true);
                    CreateGutterMount(rampacGutterP2, 1);

                    positionPoints.Add(rampacGutterP2);
                }

                Point edgeLastPointGutterP = MathAlgorithms.PointFromDist(edgeLastP, edgeFirstP, edgeSpacing, true);
                CreateGutterMount(edgeLastPointGutterP, 1);

                positionPoints.Add(edgeLastPointGutterP);

                //Additional position gutter mounts with specified spacing

                for (int i = 0; i < positionPoints.Count() - 1; i++)
                {
                    Point p1 = positionPoints[i];
                    Point p2 = positionPoints[i + 1];

                    double dist = MathAlgorithms.Distance2D(p1, p2);

                    // With SPACING 600, a 1000 gap gets one extra mount at 600. A 2000 gap gets
                    // mounts at 600, 1200 and 1800, stopping when 200 remains.
                    if (dist > spacing * 1.25) // %25 tolerancji na wpuście/wypuście
                    {
                        Point work = p1;
                        Point next;

                        while (MathAlgorithms.Distance2D(work, p2) > spacing * 1.25) // %25 tolerancji na wpuście/wypuście
                        {
                            next = MathAlgorithms.PointFromDist(work, p2, spacing, true);
                            CreateGutterMount(next, 1);

                            work = next;
                        }
                    }
                }
            }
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

        #endregion
    }
}
