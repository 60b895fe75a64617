/*
 * Finds, along one axis of an outline layer's region, pairs of start and end coordinates returned
 * as SheetSizeV values. A PrepareCuttingPanel call runs SutherlandHodgman on a rectangle and the
 * layer's contour, stores the points in listAreaToCut, and stores their sorted distinct truncated
 * Y (V) or X (H) values in listLines. FindSheetSizeV and FindSheetSizeH classify each stored
 * coordinate as a start or end by probing thin strips 3 units to either side. FindSheetSizeV2 and
 * FindSheetSizeH2 instead test the band between neighbouring coordinates for a PolygonArea above
 * 100. The internal Rect methods answer single-rectangle questions against the contour and its gap
 * shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class RoofingHelpers
    {
        /// <summary>
        /// Outline layer fixed at construction; every method reads its DmdOutline contour, and
        /// RectOverlapOutline and GetCommonArea also read its GapShapes.
        /// </summary>
        private Model.DmdOutlinesLayer layerField;
        /// <summary>
        /// Points from the last PrepareCuttingPanel call; the strip probes and the V2/H2 methods
        /// read it, so a Prepare call must come first.
        /// </summary>
        private List<Point> listAreaToCut;
        /// <summary>
        /// Sorted coordinates shared by the FindSheetSize methods. PrepareCuttingPanelV and
        /// FindSheetSizeV2 fill it with Y values, PrepareCuttingPanelH and FindSheetSizeH2 with X
        /// values, so each call replaces what the previous one left.
        /// </summary>
        private List<double> listLines;

        public RoofingHelpers(DmdOutlinesLayer outlineLayer)
        {
            layerField = outlineLayer;
        }

        public bool PrepareCuttingPanelV(Rect rectangle)
        {
            listAreaToCut = MathAlgorithms.SutherlandHodgman(rectangle, MetadataOperation.ConvertDmdPointsToSysPoints(layerField.DmdOutline.ContourShape.DmdPoints));
            if (listAreaToCut.Count > 0)
            {
                // Y values become the candidate positions walked by FindSheetSizeV; Distinct and
                // the sort work on raw values, before truncation.
                listLines = listAreaToCut.Select(c => c.Y).Distinct().ToList();
                listLines.Sort((y1, y2) => y1.CompareTo(y2));
                for (int index = 0; index < listLines.Count; index++)
                {
                    listLines[index] = MathAlgorithms.TruncateDouble(listLines[index]);
                }
            }
            // On an empty result listLines is not touched and keeps any earlier contents; the
            // false return is the caller's signal.
            return listAreaToCut.Count > 0;
        }

        public bool PrepareCuttingPanelH(Rect rectangle)
        {
            listAreaToCut = MathAlgorithms.SutherlandHodgman(rectangle, MetadataOperation.ConvertDmdPointsToSysPoints(layerField.DmdOutline.ContourShape.DmdPoints));
            if (listAreaToCut.Count > 0)
            {
                // Same as PrepareCuttingPanelV but collects X values, for FindSheetSizeH and
                // FindSheetSizeH2.
                listLines = listAreaToCut.Select(c => c.X).Distinct().ToList();
                listLines.Sort((x1, x2) => x1.CompareTo(x2));
                for (int index = 0; index < listLines.Count; index++)
                {
                    listLines[index] = MathAlgorithms.TruncateDouble(listLines[index]);
                }
            }
            return listAreaToCut.Count > 0;
        }

        private SheetEndType GetSheetEndTypeH(double x, double y1, double y2)
        {
            bool testPoint1 = IsBeginSheetPoint_H(x, y1, y2);
            bool testPoint2 = IsEndSheetPoint_H(x, y1, y2);
            // A coordinate counts as a start or an end only when exactly one of the two tests
            // succeeds; both or neither give NotDefined.
            if (testPoint1 == testPoint2)
            {
                return SheetEndType.NotDefined;
            }
            if (testPoint1)
            {
                return SheetEndType.BeginSheet;
            }
            if (testPoint2)
            {
                return SheetEndType.EndSheet;
            }
            return SheetEndType.NotDefined;
        }

        private SheetEndType GetSheetEndTypeV(double y, double x1, double x2)
        {
            bool testPoint1 = IsBeginSheetPoint_V(y, x1, x2);
            bool testPoint2 = IsEndSheetPoint_V(y, x1, x2);
            if (testPoint1 == testPoint2)
            {
                return SheetEndType.NotDefined;
            }
            if (testPoint1)
            {
                return SheetEndType.BeginSheet;
            }
            if (testPoint2)
            {
                return SheetEndType.EndSheet;
            }
            return SheetEndType.NotDefined;
        }

        /// <summary>
        /// Start test at height y. The 1-unit strip beginning 3 below must have no point passing
        /// PointInsideOutline (an empty result also satisfies this), while the strip beginning 3
        /// above must have at least one. Strips span x1 to x1 + |x2 - x1| and are cut from
        /// listAreaToCut, while PointInsideOutline checks the whole outline.
        /// </summary>
        private bool IsBeginSheetPoint_V(double y, double x1, double x2)
        {
            List<Point> list1 = MathAlgorithms.SutherlandHodgman(new Rect(x1, y - 3, Math.Abs(x2 - x1), 1), listAreaToCut);
            bool test1 = true;
            foreach (Point item in list1)
                if (DemandOperations.PointInsideOutline(layerField.DmdOutline, item))
                {
                    test1 = false;
                    break;
                }
            List<Point> list2 = MathAlgorithms.SutherlandHodgman(new Rect(x1, y + 3, Math.Abs(x2 - x1), 1), listAreaToCut);
            bool test2 = false;
            foreach (Point item in list2)
                if (DemandOperations.PointInsideOutline(layerField.DmdOutline, item))
                {
                    test2 = true;
                    break;
                }

            return ((test1 && list2.Count > 0) && test2);
        }

        /// <summary>
        /// Same start test turned on its side: 1-unit-wide strips at x - 3 and x + 3 spanning y1 to
        /// y1 + |y2 - y1|.
        /// </summary>
        private bool IsBeginSheetPoint_H(double x, double y1, double y2)
        {
            List<Point> list1 = MathAlgorithms.SutherlandHodgman(new Rect(x - 3, y1, 1, Math.Abs(y2 - y1)), listAreaToCut);
            bool test1 = true;
            foreach (Point item in list1)
                if (DemandOperations.PointInsideOutline(layerField.DmdOutline, item))
                {
                    test1 = false;
                    break;
                }

            List<Point> list2 = MathAlgorithms.SutherlandHodgman(new Rect(x + 3, y1, 1, Math.Abs(y2 - y1)), listAreaToCut);
            bool test2 = false;
            foreach (Point item in list2)
                if (DemandOperations.PointInsideOutline(layerField.DmdOutline, item))
                {
                    test2 = true;
                    break;
                }

            return ((test1 && list2.Count > 0) && test2);
        }

        /// <summary>
        /// End test at height y uses three strips. A 0.1-thick strip starting 3 below and a 1-unit
        /// strip starting at y must both give points, and the 0.1-thick strip starting 3 above must
        /// have none passing PointInsideOutline. The lower side is checked only for a non-empty
        /// result.
        /// </summary>
        private bool IsEndSheetPoint_V(double y, double x1, double x2)
        {
            List<Point> list1 = MathAlgorithms.SutherlandHodgman(new Rect(x1, y - 3, Math.Abs(x2 - x1), 0.1), listAreaToCut);
            List<Point> list2 = MathAlgorithms.SutherlandHodgman(new Rect(x1, y, Math.Abs(x2 - x1), 1), listAreaToCut);
            List<Point> list3 = MathAlgorithms.SutherlandHodgman(new Rect(x1, y + 3, Math.Abs(x2 - x1), 0.1), listAreaToCut);
            bool test3 = true;
            foreach (Point item in list3)
                if (DemandOperations.PointInsideOutline(layerField.DmdOutline, item))
                {
                    test3 = false;
                    break;
                }
            return (((list1.Count > 0 && list2.Count > 0) && test3));
        }

        /// <summary>
        /// Unlike IsEndSheetPoint_V there is no middle strip: it needs only a non-empty 0.1-wide
        /// strip at x - 3 and no PointInsideOutline point in the one at x + 3.
        /// </summary>
        private bool IsEndSheetPoint_H(double x, double y1, double y2)
        {
            List<Point> list1 = MathAlgorithms.SutherlandHodgman(new Rect(x - 3, y1, 0.1, Math.Abs(y2 - y1)), listAreaToCut);
            List<Point> list2 = MathAlgorithms.SutherlandHodgman(new Rect(x + 3, y1, 0.1, Math.Abs(y2 - y1)), listAreaToCut);
            bool test = true;
            foreach (Point item in list2)
                if (DemandOperations.PointInsideOutline(layerField.DmdOutline, item))
                {
                    test = false;
                    break;
                }

            return (list1.Count > 0 && test);
        }

        /// <summary>
        /// Rect built from two corners, so argument order does not matter. It returns true when
        /// SutherlandHodgman against the contour gives points whose PolygonArea exceeds 100, so
        /// bands with a smaller figure count as outside.
        /// </summary>
        private bool RangeInside(double x1, double y1, double x2, double y2)
        {
            List<Point> list = MathAlgorithms.SutherlandHodgman(new Rect(new Point(x1, y1), new Point(x2, y2)),
                MetadataOperation.ConvertDmdPointsToSysPoints(layerField.DmdOutline.ContourShape.DmdPoints));
            return (list.Count > 0 && MathAlgorithms.PolygonArea(list.ToArray()) > 100);
        }

        /// <summary>
        /// farea only gates the work on the rectangle x1..x2, y1..y2 giving points with the
        /// contour. listLines is then rebuilt from listAreaToCut's Y values, so a Prepare call must
        /// have run, and y1 and y2 play no further part.
        /// </summary>
        public IEnumerable<SheetSizeV> FindSheetSizeV2(double x1, double x2, double y1, double y2)
        {
            var farea = MathAlgorithms.SutherlandHodgman(new Rect(new Point(x1, y1), new Point(x2, y2)),
                MetadataOperation.ConvertDmdPointsToSysPoints(layerField.DmdOutline.ContourShape.DmdPoints));
            if (farea.Count > 0)
            {
                listLines = listAreaToCut.Select(c => c.Y).Distinct().ToList();
                listLines.Sort((yy1, yy2) => yy1.CompareTo(yy2));
                for (int index = 0; index < listLines.Count; index++)
                {
                    listLines[index] = MathAlgorithms.TruncateDouble(listLines[index]);
                }
                //krok 1: sprawdzamy pomiar po kolei 
                double? yp = null;
                double? yk = null;
                // Each pass tests the band between neighbouring lines p and k across x1..x2. The
                // first inside band opens a run at p, and the next outside band closes it at p,
                // where the last inside band ended. With fewer than two lines nothing is yielded.
                for (int index = 0; index < listLines.Count - 1; index++)
                {
                    var p = listLines[index];
                    var k = listLines[index + 1];
                    if (RangeInside(x1, p, x2, k))
                    {
                        if (!yp.HasValue)
                        {
                            yp = p;
                        }
                    }
                    else
                    {
                        // yk is always null here because every yield resets both values, so the
                        // block below yields at once.
                        if (yp.HasValue && !yk.HasValue)
                        {
                            yk = p;
                        }
                        if (yp.HasValue && yk.HasValue)
                        {
                            yield return new SheetSizeV()
                            {
                                YP = yp.Value,
                                YK = yk.Value
                            };
                            yp = null;
                            yk = null;
                        }
                    }
                    if (index == listLines.Count - 2 && !yk.HasValue && yp.HasValue)
                    {
                        yield return new SheetSizeV()
                        {
                            YP = yp.Value,
                            YK = k
                        };
                        yp = null;
                        yk = null;
                    }
                }
            }
        }

        /// <summary>
        /// Walks listLines as left by the last Prepare or V2/H2 call, throwing on null when
        /// enumerated. Each line is classified as predecessor, current and successor, so up to
        /// three times, and each GetSheetEndTypeV makes five SutherlandHodgman calls.
        /// </summary>
        public IEnumerable<SheetSizeV> FindSheetSizeV(double x1, double x2)
        {
            SheetSizeV sheet = new SheetSizeV()
            {
                YP = Double.NaN,
                YK = Double.NaN
            };
            SheetCompeted sheetCompleted = SheetCompeted.NotCompleted;
            SheetEndType checkEdge = SheetEndType.NotDefined;
            SheetEndType currEdge = SheetEndType.NotDefined;
            SheetEndType prevEdge = SheetEndType.NotDefined;

            for (int index = 0; index < listLines.Count; index++)
            {
                if (index > 0)
                {
                    prevEdge = GetSheetEndTypeV(listLines[index - 1], x1, x2);
                }
                else
                {
                    prevEdge = SheetEndType.NotDefined;
                }
                currEdge = GetSheetEndTypeV(listLines[index], x1, x2);
                if (index < listLines.Count - 1)
                {
                    checkEdge = GetSheetEndTypeV(listLines[index + 1], x1, x2);
                }
                else
                {
                    checkEdge = SheetEndType.NotDefined;
                }

                // A run opens at a BeginSheet line whose predecessor is EndSheet or NotDefined;
                // index 0 always has NotDefined as predecessor, so it can open a run.
                if (sheetCompleted == SheetCompeted.NotCompleted)
                {
                    sheetCompleted = (prevEdge == SheetEndType.EndSheet || prevEdge == SheetEndType.NotDefined) && (currEdge == SheetEndType.BeginSheet) ? SheetCompeted.BeginFound : SheetCompeted.NotCompleted;
                    if (sheetCompleted == SheetCompeted.BeginFound)
                    {
                        sheet.YP = listLines[index];
                    }
                }
                else
                {
                    // A run can close only on a later line: at an EndSheet line whose successor is
                    // not EndSheet, so consecutive end lines close at the last one. Example: types
                    // Begin, NotDefined, End, End at 0, 5, 10, 15 give one run from 0 to 15.
                    if (sheetCompleted == SheetCompeted.BeginFound)
                    {
                        sheetCompleted = (currEdge == SheetEndType.EndSheet && checkEdge != SheetEndType.EndSheet) ? SheetCompeted.EndFound : SheetCompeted.BeginFound;
                        if (sheetCompleted == SheetCompeted.EndFound)
                        {
                            sheet.YK = listLines[index];
                        }
                    }
                }
                // After a yield the state returns to NotCompleted, so the next run can open on the
                // following line; a run still open when the lines run out is not yielded.
                if (sheetCompleted == SheetCompeted.EndFound)
                {
                    yield return sheet;
                    sheetCompleted = SheetCompeted.NotCompleted;
                }
            }
        }

        /// <summary>
        /// Same state machine as FindSheetSizeV, over X lines with GetSheetEndTypeH across y1..y2;
        /// YP and YK hold X values here, and each classification makes four SutherlandHodgman
        /// calls.
        /// </summary>
        public IEnumerable<SheetSizeV> FindSheetSizeH(double y1, double y2)
        {
            SheetSizeV sheet = new SheetSizeV()
            {
                YP = Double.NaN,
                YK = Double.NaN
            };
            SheetCompeted sheetCompleted = SheetCompeted.NotCompleted;
            SheetEndType checkEdge = SheetEndType.NotDefined;
            SheetEndType currEdge = SheetEndType.NotDefined;
            SheetEndType prevEdge = SheetEndType.NotDefined;

            for (int index = 0; index < listLines.Count; index++)
            {
                if (index > 0)
                {
                    prevEdge = GetSheetEndTypeH(listLines[index - 1], y1, y2);
                }
                else
                {
                    prevEdge = SheetEndType.NotDefined;
                }
                currEdge = GetSheetEndTypeH(listLines[index], y1, y2);
                if (index < listLines.Count - 1)
                {
                    checkEdge = GetSheetEndTypeH(listLines[index + 1], y1, y2);
                }
                else
                {
                    checkEdge = SheetEndType.NotDefined;
                }

                if (sheetCompleted == SheetCompeted.NotCompleted)
                {
                    sheetCompleted = (prevEdge == SheetEndType.EndSheet || prevEdge == SheetEndType.NotDefined) && (currEdge == SheetEndType.BeginSheet) ? SheetCompeted.BeginFound : SheetCompeted.NotCompleted;
                    if (sheetCompleted == SheetCompeted.BeginFound)
                    {
                        sheet.YP = listLines[index];
                    }
                }
                else
                {
                    if (sheetCompleted == SheetCompeted.BeginFound)
                    {
                        sheetCompleted = (currEdge == SheetEndType.EndSheet && checkEdge != SheetEndType.EndSheet) ? SheetCompeted.EndFound : SheetCompeted.BeginFound;
                        if (sheetCompleted == SheetCompeted.EndFound)
                        {
                            sheet.YK = listLines[index];
                        }
                    }
                }
                if (sheetCompleted == SheetCompeted.EndFound)
                {
                    yield return sheet;
                    sheetCompleted = SheetCompeted.NotCompleted;
                }
            }
        }

        /// <summary>
        /// Mirror of FindSheetSizeV2 on the other axis: listLines is rebuilt from listAreaToCut's X
        /// values, each band between neighbouring x lines is tested across y1..y2, and YP and YK
        /// carry X values.
        /// </summary>
        public IEnumerable<SheetSizeV> FindSheetSizeH2(double y1, double y2, double x1, double x2)
        {
            var farea = MathAlgorithms.SutherlandHodgman(new Rect(new Point(x1, y1), new Point(x2, y2)),
                MetadataOperation.ConvertDmdPointsToSysPoints(layerField.DmdOutline.ContourShape.DmdPoints));
            if (farea.Count > 0)
            {
                listLines = listAreaToCut.Select(c => c.X).Distinct().ToList();
                listLines.Sort((xx1, xx2) => xx1.CompareTo(xx2));
                for (int index = 0; index < listLines.Count; index++)
                {
                    listLines[index] = MathAlgorithms.TruncateDouble(listLines[index]);
                }
                //krok 1: sprawdzamy pomiar po kolei 
                double? yp = null;
                double? yk = null;
                for (int index = 0; index < listLines.Count - 1; index++)
                {
                    var p = listLines[index];
                    var k = listLines[index + 1];
                    if (RangeInside(p, y1, k, y2))
                    {
                        if (!yp.HasValue)
                        {
                            yp = p;
                        }
                    }
                    else
                    {
                        if (yp.HasValue && !yk.HasValue)
                        {
                            yk = p;
                        }
                        if (yp.HasValue && yk.HasValue)
                        {
                            yield return new SheetSizeV()
                            {
                                YP = yp.Value,
                                YK = yk.Value
                            };
                            yp = null;
                            yk = null;
                        }
                    }
                    if (index == listLines.Count - 2 && !yk.HasValue && yp.HasValue)
                    {
                        yield return new SheetSizeV()
                        {
                            YP = yp.Value,
                            YK = k
                        };
                        yp = null;
                        yk = null;
                    }
                }
            }
        }

        /// <summary>
        /// True only for exactly four points whose closed-loop perimeter, summed with Distance2D,
        /// equals the rectangle's perimeter 2 * (|dx| + |dy|) under exact double comparison.
        /// Example: corners (0,0) and (10,5) need a perimeter of exactly 30.
        /// </summary>
        private bool PointEqualToRect(double rx1, double ry1, double rx2, double ry2, List<Point> list)
        {
            if (list.Count != 4)
            {
                return false;
            }
            double len = Math.Abs(MathAlgorithms.Distance2D(list[0], list[1])) + Math.Abs(MathAlgorithms.Distance2D(list[1], list[2])) +
                Math.Abs(MathAlgorithms.Distance2D(list[2], list[3])) + Math.Abs(MathAlgorithms.Distance2D(list[3], list[0]));
            double rlen = 2 * (Math.Abs(rx2 - rx1) + Math.Abs(ry2 - ry1));
            return rlen == len;
        }

        internal bool RectFullyOutside(double rx1, double ry1, double rx2, double ry2)
        {
            var Profilx0 = MetadataOperation.ConvertDmdPointsToSysPoints(layerField.DmdOutline.ContourShape.DmdPoints);
            // rx1, ry1 is the rectangle's origin corner, with absolute width and height; the
            // result is true when SutherlandHodgman against the contour gives no points.
            var list = MathAlgorithms.SutherlandHodgman(new Rect { X = rx1, Y = ry1, Width = Math.Abs(rx2 - rx1), Height = Math.Abs(ry2 - ry1) }, Profilx0);
            return list.Count == 0;
        }

        /// <summary>
        /// True when some gap shape gives four points with the rectangle's perimeter, checked first
        /// so it wins over any contour overlap. Also true when the contour gives no points or a
        /// PolygonArea of 100 or less. False only for a contour PolygonArea above 100 with no such
        /// gap.
        /// </summary>
        internal bool RectOverlapOutline(double rx1, double ry1, double rx2, double ry2)
        {
            var Profilx0 = MetadataOperation.ConvertDmdPointsToSysPoints(layerField.DmdOutline.ContourShape.DmdPoints);
            var list = MathAlgorithms.SutherlandHodgman(new Rect { X = rx1, Y = ry1, Width = Math.Abs(rx2 - rx1), Height = Math.Abs(ry2 - ry1) }, Profilx0);
            foreach (var gap in layerField.DmdOutline.GapShapes)
            {
                var gapx0 = MetadataOperation.ConvertDmdPointsToSysPoints(gap.DmdPoints);
                var lgs = MathAlgorithms.SutherlandHodgman(new Rect { X = rx1, Y = ry1, Width = Math.Abs(rx2 - rx1), Height = Math.Abs(ry2 - ry1) }, gapx0);
                if (PointEqualToRect(rx1, ry1, rx2, ry2, lgs))
                {
                    return true;
                }
            }
            if (list.Count > 0)
            {
                var rarea = MathAlgorithms.PolygonArea(list.ToArray());
                return rarea > 100 ? false : true;
            }
            return true;
        }

        internal bool RectOverlapSegment(double rx1, double ry1, double rx2, double ry2, Point p1, Point p2)
        {
            // Passes the rectangle corners and then the segment end coordinates to
            // SegmentIntersectRectangle unchanged.
            return MathAlgorithms.SegmentIntersectRectangle(rx1, ry1, rx2, ry2, p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// PolygonArea of the rectangle against the contour minus that against each gap shape.
        /// Example: 200 for the contour with gaps giving 30 and 20 returns 150; with no gaps the
        /// contour figure is returned.
        /// </summary>
        internal double GetCommonArea(double rx1, double ry1, double rx2, double ry2)
        {
            var Profilx0 = MetadataOperation.ConvertDmdPointsToSysPoints(layerField.DmdOutline.ContourShape.DmdPoints);
            double area = MathAlgorithms.PolygonArea(
                MathAlgorithms.SutherlandHodgman(new Rect()
                {
                    X = rx1,
                    Y = ry1,
                    Width = Math.Abs(rx2 - rx1),
                    Height = Math.Abs(ry2 - ry1)
                }, Profilx0).ToArray());
            foreach (var gap in layerField.DmdOutline.GapShapes)
            {
                var gapx0 = MetadataOperation.ConvertDmdPointsToSysPoints(gap.DmdPoints);
                double garea = MathAlgorithms.PolygonArea(
                    MathAlgorithms.SutherlandHodgman(new Rect()
                    {
                        X = rx1,
                        Y = ry1,
                        Width = Math.Abs(rx2 - rx1),
                        Height = Math.Abs(ry2 - ry1)
                    }, gapx0).ToArray());
                area = area - garea;
            }
            return area;
        }
    }
}
