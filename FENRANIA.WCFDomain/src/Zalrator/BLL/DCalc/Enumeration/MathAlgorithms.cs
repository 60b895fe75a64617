/*
 * Static geometry helpers on WPF Point values: bit tests, degree/radian conversion, rotation,
 * distances, tests of a point against a segment or polygon, polygon area and subtraction,
 * rectangle clipping and circle intersection. The class has no fields, so each method works only
 * on its arguments, and because Point is a struct every point passed in is a copy. Several methods
 * build on others: PointFromDist uses GetAB and Distance2D, and PolygonsCrossing uses
 * PointInPolygon. SutherlandHodgman chains four single-side passes, each using IsInside,
 * LineIntercept and TruncatePoint. PolygonsSubstract hands the work to the Clipper library after
 * rounding coordinates to whole numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ClipperLib;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public static class MathAlgorithms
    {
        /// <summary>
        /// True only when every bit of bitPattern is also set in value, so a pattern of 0 always
        /// passes. Example: value 6 (0110) with pattern 2 (0010) is true, but with pattern 10
        /// (1010) it is false because bit 3 is clear.
        /// </summary>
        public static bool IsBitSet(this byte value, byte bitPattern)
        {
            return (value & bitPattern) == bitPattern;
        }

        /// <summary>
        /// Returns a new byte with the pattern's bits ORed in and leaves the argument unchanged, so
        /// callers must use the return value. Example: 4 with pattern 1 gives 5.
        /// </summary>
        public static byte SetBitOn(byte value, byte bitPattern)
        {
            return (byte)(value | bitPattern);
        }

        public static double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }

        public static double RadiansToDegree(double angle)
        {
            return angle * (180.0 / Math.PI);
        }

        /// <summary>
        /// Gives the smaller angle, in radians, between the lines through the two segments,
        /// ignoring their direction. Atan2 yields each direction in (-π, π]. Taking the difference
        /// modulo π folds opposite directions together, and the minimum with π minus it keeps the
        /// result in [0, π/2]. Example: p1 (1,0), p2 (0,0) with p3 (0,1), p4 (0,0) gives π/2. With
        /// p3 at (-1,0), θ2 is π, π % π is 0, and the result is 0.
        /// </summary>
        public static double AngleBetweenSegments(Point p1, Point p2, Point p3, Point p4)
        {
            double theta1 = Math.Atan2((p1.Y - p2.Y), (p1.X - p2.X));
            double theta2 = Math.Atan2((p3.Y - p4.Y), (p3.X - p4.X));
            double dtheta = Math.Abs(theta1 - theta2) % Math.PI;
            return Math.Min(dtheta, Math.Abs(Math.PI - dtheta));
        }

        /// <summary>
        /// X part of the standard rotation about the origin by degree degrees, counterclockwise
        /// when Y points up. ArcY gives the matching Y part, and the origin-only RotatePoint uses
        /// both.
        /// </summary>
        private static double ArcX(double x, double y, double degree)
        {
            return x * Math.Cos(MathAlgorithms.DegreeToRadian(degree)) - y * Math.Sin(MathAlgorithms.DegreeToRadian(degree));
        }

        private static double ArcY(double x, double y, double degree)
        {
            return y * Math.Cos(MathAlgorithms.DegreeToRadian(degree)) + x * Math.Sin(MathAlgorithms.DegreeToRadian(degree));
        }

        /// <summary>
        /// Moves centerPoint to the origin, applies the rotation matrix and moves it back. Each
        /// coordinate is then cast to int, which drops its fraction toward zero, unlike the
        /// origin-only overload. Example: (10,0) about (0,0) by 45° gives 7.07 for both coordinates
        /// and returns (7,7); a value of -3.7 would become -3.
        /// </summary>
        public static Point RotatePoint(Point pointToRotate, Point centerPoint, double angleInDegrees)
        {
            double angleInRadians = angleInDegrees * (Math.PI / 180);
            double cosTheta = Math.Cos(angleInRadians);
            double sinTheta = Math.Sin(angleInRadians);
            return new Point
            {
                X =
                    (double)(int)(
                        (cosTheta * (pointToRotate.X - centerPoint.X) -
                        sinTheta * (pointToRotate.Y - centerPoint.Y) + centerPoint.X)),
                Y =
                    (double)(int)
                    (sinTheta * (pointToRotate.X - centerPoint.X) +
                    cosTheta * (pointToRotate.Y - centerPoint.Y) + centerPoint.Y)
            };
        }

        /// <summary>
        /// Rotates about the origin with ArcX and ArcY and keeps full double precision: (10,0) by
        /// 90° gives about (0,10).
        /// </summary>
        public static Point RotatePoint(Point point, double degree)
        {
            double x = ArcX(point.X, point.Y, degree);
            double y = ArcY(point.X, point.Y, degree);
            return new Point(x, y);
        }

        /// <summary>
        /// Drops the fraction toward zero by passing through decimal, so 2.9 gives 2 and -2.9 gives
        /// -2. Convert.ToDecimal throws OverflowException for values outside the decimal range,
        /// including NaN and the infinities.
        /// </summary>
        public static double TruncateDouble(double x)
        {
            return Convert.ToDouble(Decimal.Truncate(Convert.ToDecimal(x)));
        }

        /// <summary>
        /// p is a copy of the caller's struct, so the caller's point is untouched and only the
        /// returned value carries the truncated coordinates.
        /// </summary>
        public static Point TruncatePoint(Point p)
        {
            p.X = TruncateDouble(p.X);
            p.Y = TruncateDouble(p.Y);
            return p;
        }

        /// <summary>
        /// Measures from point3 to the closest point of the segment and returns true when that
        /// distance is under a fixed 10 units. t is the projection of point3 onto the segment as a
        /// fraction of its length. Example: for segment (0,0)-(100,0), point (50,5) gives t 0.5 and
        /// distance 5, so true. Point (120,0) clamps t to 1 and measures 20 to the end, so false.
        /// </summary>
        public static bool IsPointNearLineSegment(Point linePoint1, Point linePoint2, Point point3)
        {
            double lineLength = Math.Sqrt(Math.Pow(linePoint2.Y - linePoint1.Y, 2) + Math.Pow(linePoint2.X - linePoint1.X, 2));
            // The foot of the perpendicular is kept between the ends, so a point beyond an end is
            // measured to that end, and a segment of zero length to its point.
            double t = lineLength == 0 ? 0 : Math.Max(0, Math.Min(1, ((point3.X - linePoint1.X) * (linePoint2.X - linePoint1.X) + (point3.Y - linePoint1.Y) * (linePoint2.Y - linePoint1.Y)) / (lineLength * lineLength)));
            double distance = Math.Sqrt(Math.Pow(linePoint1.X + t * (linePoint2.X - linePoint1.X) - point3.X, 2) + Math.Pow(linePoint1.Y + t * (linePoint2.Y - linePoint1.Y) - point3.Y, 2));
            return (distance < 10);
        }


        /// <summary>
        /// epsilon is both the tolerance and the width under which the segment counts as vertical
        /// or horizontal.
        /// </summary>
        public static bool PointOnLineSegment(Point pt1, Point pt2, Point pt, double epsilon = 10)
        {
            // Rejects any point lying more than epsilon outside the segment's bounding box on
            // either axis.
            if (pt.X - Math.Max(pt1.X, pt2.X) > epsilon ||
                Math.Min(pt1.X, pt2.X) - pt.X > epsilon ||
                pt.Y - Math.Max(pt1.Y, pt2.Y) > epsilon ||
                Math.Min(pt1.Y, pt2.Y) - pt.Y > epsilon)
                return false;

            // For a segment whose X span is under epsilon, only X is compared, against either end;
            // the next test does the same for Y. These tests also keep the divisions below away
            // from a zero denominator.
            if (Math.Abs(pt2.X - pt1.X) < epsilon)
                return (Math.Abs(pt1.X - pt.X) < epsilon || Math.Abs(pt2.X - pt.X) < epsilon);
            if (Math.Abs(pt2.Y - pt1.Y) < epsilon)
                return (Math.Abs(pt1.Y - pt.Y) < epsilon || Math.Abs(pt2.Y - pt.Y) < epsilon);

            // x is where the line reaches pt's height and y is the line's height at pt's X; the
            // point passes when either is within epsilon. Example: for segment (0,0)-(100,100) and
            // pt (50,55), x is 55 and |50 - 55| = 5 < 10, so the result is true.
            double x = pt1.X + (pt.Y - pt1.Y) * (pt2.X - pt1.X) / (pt2.Y - pt1.Y);
            double y = pt1.Y + (pt.X - pt1.X) * (pt2.Y - pt1.Y) / (pt2.X - pt1.X);

            return (Math.Abs(pt.X - x) < epsilon || Math.Abs(pt.Y - y) < epsilon);
        }

        /// <summary>
        /// Finds the point on the line through p1 and p2 that lies dist from p1. For a vertical
        /// line it moves straight along Y, toward p2 when dist is positive. For other lines it
        /// substitutes y = a·x + b from GetAB into the circle of radius dist around p1, which gives
        /// A·x² + B·x + C = 0 with one root on each side of p1.
        /// </summary>
        public static Point PointFromDist(System.Windows.Point p1, System.Windows.Point p2, double dist, bool foundNearest = true)
        {
            double x1 = p1.X; double y1 = p1.Y;
            double x = 0;
            double y = 0;

            double a = 0;
            double b = 0;

            double A = 0;
            double B = 0;
            double C = 0;

            double delta = 0;

            if (p1.X == p2.X)
            {
                if (p1.Y > p2.Y) { return (new Point(p1.X, p1.Y - dist)); }
                else { return (new Point(p1.X, p1.Y + dist)); }
            }
            else
            {
                GetAB(p1, p2, ref a, ref b);
                A = 1 + a * a;
                B = 2 * (a * (b - y1) - x1);
                C = x1 * x1 + y1 * y1 + b * (b - 2 * y1) - dist * dist;

                delta = B * B - 4 * A * C;

                // The minus root is the default. With foundNearest set, the plus root replaces it
                // only when it lies strictly closer to p2, so ties keep the minus root. Example:
                // p1 (0,0), p2 (10,0), dist 5 gives A 1, B 0, C -25 and roots -5 and 5. These lie
                // 15 and 5 from p2, so (5,0) is returned.
                x = (-B - Math.Sqrt(delta)) / (2 * A);
                double xAdd = Distance2D(new Point((-B - Math.Sqrt(delta)) / (2 * A), a * x + b), p2);
                double xSub = Distance2D(new Point((-B + Math.Sqrt(delta)) / (2 * A), a * ((-B + Math.Sqrt(delta)) / (2 * A)) + b), p2);
                if (foundNearest && xSub < xAdd)
                    x = (-B + Math.Sqrt(delta)) / (2 * A);

                y = a * x + b;
            }
            return (new Point(x, y));
        }

        /// <summary>
        /// Strict at both bounds, and the order of the bounds does not matter: IsBetween(5,1,3) is
        /// true, while IsBetween(1,5,5) is false because X equals a bound.
        /// </summary>
        public static bool IsBetween(double x1, double x2, double X)
        {
            if ((x1 < X && x2 > X) || (x1 > X && x2 < X)) return true;
            else return false;
        }

        /// <summary>
        /// Returns through a and b the slope and intercept of y = a·x + b through both points.
        /// Example: (0,1) and (2,5) give a = 2 and b = 1. PointFromDist handles x1 == x2 itself
        /// before calling this.
        /// </summary>
        public static void GetAB(System.Windows.Point p1, Point p2, ref double a, ref double b)
        {
            double x1 = p1.X;
            double x2 = p2.X;
            double y1 = p1.Y;
            double y2 = p2.Y;

            if (x1 != x2) a = (y1 - y2) / (x1 - x2);
            else a = 0;//...limit
            b = y1 - ((y1 - y2) / (x1 - x2) * x1);
        }

        /// <summary>
        /// Marks "no point": Point is a struct and cannot be null, so both coordinates are set to
        /// double.MinValue and callers compare against these values.
        /// </summary>
        public static Point EmptyPoint()
        { return (new Point { X = double.MinValue, Y = double.MinValue }); }

        /// <summary>
        /// Euclidean distance, the same result as Distance2D. Example: (0,0) and (3,4) give 5.
        /// </summary>
        public static double Dist(System.Windows.Point p1, System.Windows.Point p2)
        {
            return (Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y)));
        }

        /*
         * Metoda przesuwa punkt start w kierunku angle o dlugosc distance
         */
        public static System.Windows.Point MoveVectorInDirection(System.Windows.Point start, double distance, double angle)
        {
            // Builds a unit direction from angle in degrees measured from the +X axis, narrows
            // each component to float, then scales it by distance from start. Example: start
            // (0,0), distance 10, angle 90 gives about (0,10), with a tiny nonzero X left by
            // rounding.
            System.Windows.Point end = new System.Windows.Point((float)Math.Cos(angle * (Math.PI) / 180), (float)Math.Sin(angle * (Math.PI) / 180));
            return end = new System.Windows.Point(start.X + end.X * distance, start.Y + end.Y * distance);
        }

        public static double Distance2D(System.Windows.Point p1, System.Windows.Point p2)
        {
            double xS = Math.Pow(p2.X - p1.X, 2);
            double yS = Math.Pow(p2.Y - p1.Y, 2);

            return Math.Sqrt(xS + yS);
        }

        /*
         * Metoda odejmuje poligon kryjacy od poligonu konturu
         * Kolejnosc ma ogromne znaczenie!!
         * dla metody SetAll czyli ustawiania obrobek zakladany jest odwrotny porzadek niz obecnie czyli :
         * poligonContour - to obrys pokrycia po odjeciu przeszkod 
         * poligonGap -> to poligon kryjacy
         */
        public static Point[] PolygonsSubstract(Point[] polygonContour, Point[] polygonGap)
        {
            // Coordinates enter Clipper as 64-bit integers. Convert.ToInt64 rounds each to the
            // nearest whole number, with halves going to the even neighbour, so 2.5 gives 2 and
            // 3.5 gives 4.
            List<List<IntPoint>> clip = new List<List<IntPoint>>(1);
            clip.Add(new List<IntPoint>(polygonGap.Length));
            for (int i = 0; i < polygonGap.Length; i++)
            {
                clip[0].Add(new IntPoint(Convert.ToInt64(polygonGap[i].X), Convert.ToInt64(polygonGap[i].Y), 0));
            }

            List<List<IntPoint>> subj = new List<List<IntPoint>>(1);
            subj.Add(new List<IntPoint>(polygonContour.Length));
            for (int i = 0; i < polygonContour.Length; i++)
            {
                subj[0].Add(new IntPoint(Convert.ToInt64(polygonContour[i].X), Convert.ToInt64(polygonContour[i].Y), 0));
            }

            List<List<IntPoint>> solution = new List<List<IntPoint>>();
            // Clipper subtracts the clip (polygonGap) from the subject (polygonContour) using
            // even-odd filling for both, so which argument goes where decides the result.
            Clipper c = new Clipper();
            c.AddPolygons(clip, PolyType.ptClip);
            c.AddPolygons(subj, PolyType.ptSubject);
            c.Execute(ClipType.ctDifference, solution, PolyFillType.pftEvenOdd, PolyFillType.pftEvenOdd);

            // Returns null when nothing remains. Otherwise only the first solution polygon is
            // converted back, so any further pieces of the difference are not returned. Its
            // vertices are whole numbers.
            Point[] result = null;
            if (solution.Count > 0)
                result = new Point[solution[0].Count];

            for (int i = 0; result != null && i < result.Length; i++)
            {
                result[i].X = solution[0][i].X;
                result[i].Y = solution[0][i].Y;
            }

            return result;
        }

        /*
        * Metoda ta sprawdza czy poligoy sie przecinaja.
        */
        public static bool PolygonsCrossing(Point[] polygonContour, Point[] polygonGap)
        {
            // Counts gap vertices that PointInPolygon reports as anything but Outside: Inside,
            // Edge, Vertex, and also Error when the contour has fewer than three points. Only
            // vertices are tested. Example: a four-point gap with two vertices in the contour
            // gives true; with one or with all four it gives false.
            int countin = 0;
            bool toreturn = false;
            for (int i = 0; i < polygonGap.Length; i++)
            {
                if (PointInPolygon(polygonGap[i], polygonContour) != PolygonLocation.Outside)
                    countin++;
            }

            // At least two gap points in the contour and at least one outside it: a gap lying
            // wholly inside the contour does not cross it.
            if (countin > 1 && countin < polygonGap.Length)
                toreturn = true;

            return toreturn;
        }

        /// <summary>
        /// Crossing-number test with q moved to the origin. Each edge is checked against the
        /// horizontal line through q in two ways. isIn splits Y at strictly above zero and counts
        /// crossings right of q; isOut splits at strictly below zero and counts crossings left of
        /// q. If the two counts differ in parity, q lies on an edge; otherwise an odd right count
        /// means inside. A null polygon or one with fewer than three points gives Error.
        /// </summary>
        public static PolygonLocation PointInPolygon(Point q, Point[] polygon)
        {
            if (polygon == null)
                return PolygonLocation.Error;
            if (polygon.Length < 3)
                return PolygonLocation.Error;

            Int32 cnt_in = 0;
            Int32 cnt_out = 0;
            Int32 end = polygon.Length - 1;

            // Starting from the last vertex makes the first edge the closing one, so every side is
            // checked once.
            Double prevX = polygon[end].X - q.X;
            Double prevY = polygon[end].Y - q.Y;
            for (Int32 i = 0; i < polygon.Length; i++)
            {
                Double thisX = polygon[i].X - q.X;
                Double thisY = polygon[i].Y - q.Y;

                if (thisX == 0 && thisY == 0)  // vertex of polygon
                    return PolygonLocation.Vertex;

                Boolean isIn = (thisY > 0) != (prevY > 0);
                Boolean isOut = (thisY < 0) != (prevY < 0);

                if (isIn || isOut)
                {
                    // X where the edge meets Y = 0. isIn or isOut implies that prevY and thisY
                    // differ, so the denominator is never zero.
                    Double x = (thisX * prevY - prevX * thisY) / (prevY - thisY);
                    if (isIn && x > 0)
                        ++cnt_in;
                    if (isOut && x < 0)
                        ++cnt_out;
                }
                prevX = thisX;
                prevY = thisY;
            }

            // Example with square (0,0),(10,0),(10,10),(0,10). q (5,5) gets one right and one left
            // crossing: the parities match and the right count is odd, so Inside. For q (10,5),
            // the right side meets Y = 0 at x 0 and is counted by neither test. The left side
            // gives one left crossing, so the parities differ and the result is Edge.
            if (cnt_in % 2 != cnt_out % 2)  // in or out of polygon
                return PolygonLocation.Edge;  // on perimeter
            if (cnt_in % 2 != 1)
                return PolygonLocation.Outside;
            else
                return PolygonLocation.Inside;
        }

        /// <summary>
        /// Clips v to bounds one side at a time, each pass taking the previous pass's output, and
        /// an empty list stays empty. v itself is not modified, and every point kept or created is
        /// truncated toward zero.
        /// </summary>
        public static List<Point> SutherlandHodgman(Rect bounds, List<Point> v)
        {
            List<Point> l2 = SutherlandHodgmanOneAxis(bounds, RectangleEdge.Left, v);
            List<Point> r2 = SutherlandHodgmanOneAxis(bounds, RectangleEdge.Right, l2);
            List<Point> t2 = SutherlandHodgmanOneAxis(bounds, RectangleEdge.Top, r2);
            List<Point> b2 = SutherlandHodgmanOneAxis(bounds, RectangleEdge.Bottom, t2);

            return b2;
        }

        /// <summary>
        /// Shoelace formula in trapezoid form: each edge adds (x_prev + x_cur)·(y_cur - y_prev),
        /// and the sum is twice the signed area. The first term closes the ring from the last
        /// vertex to the first. The absolute value makes winding order irrelevant, and fewer than
        /// three points give 0. Example: square (0,0),(10,0),(10,10),(0,10) sums to 200 and returns
        /// 100.
        /// </summary>
        public static double PolygonArea(Point[] polygon)
        {
            int lastPoint = polygon.Length - 1;
            if (lastPoint < 2)
                return 0;
            double total = (polygon[lastPoint].X + polygon[0].X) * (polygon[0].Y - polygon[lastPoint].Y);

            for (int i = 1; i <= lastPoint; i++)
            {
                total += (polygon[i - 1].X + polygon[i].X) *
                    (polygon[i].Y - polygon[i - 1].Y);
            }

            return Math.Abs(total / 2d);
        }

        /// <summary>
        /// Walks edges (s, p) with s starting at the last vertex so the ring is closed. Both inside
        /// keeps p, leaving adds the crossing point, entering adds the crossing point then p, and
        /// both outside adds nothing.
        /// </summary>
        private static List<Point> SutherlandHodgmanOneAxis(Rect bounds, RectangleEdge edge, List<Point> v)
        {
            if (v.Count == 0)
                return new List<Point>();

            List<Point> vv = new List<Point>();
            Point s = v[v.Count - 1];
            for (int i = 0; i < v.Count; i++)
            {
                Point p = v[i];
                bool pIn = IsInside(bounds, edge, p);
                bool sIn = IsInside(bounds, edge, s);

                if (sIn && pIn)
                    vv.Add(TruncatePoint(p));
                else if (sIn && !pIn) // i.e. going out of bounds
                {
                    // Exactly one of s and p is inside here, so they differ along the tested axis
                    // and LineIntercept cannot reach its parallel-side exception.
                    vv.Add(TruncatePoint(LineIntercept(bounds, edge, s, p)));
                }
                else if (!sIn && !pIn)
                {
                }
                else if (!sIn && pIn)
                {
                    vv.Add(TruncatePoint(LineIntercept(bounds, edge, s, p)));
                    vv.Add(TruncatePoint(p));
                }

                s = p; //move to next edge
            }
            return vv;
        }

        public static Point LineMidPoint(Point p1, Point p2)
        {
            return new Point((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);
        }

        /// <summary>
        /// Intersects the line through a and b with one rectangle side by interpolating along the
        /// other axis. Equal points return a, and a segment parallel to that side throws
        /// ArgumentException. Example: with Left at 0, a (-10,0) and b (10,20) give (0,10).
        /// </summary>
        private static Point LineIntercept(Rect bounds, RectangleEdge edge, Point a, Point b)
        {
            if (a == b) return a;

            switch (edge)
            {
                case RectangleEdge.Bottom:
                    if (b.Y == a.Y)
                        throw new ArgumentException("no intercept found");
                    return new Point(a.X + (b.X - a.X) * (bounds.Bottom - a.Y) / (b.Y - a.Y), bounds.Bottom);
                case RectangleEdge.Left:
                    if (b.X == a.X)
                        throw new ArgumentException("no intercept found");
                    return new Point(bounds.Left, a.Y + (b.Y - a.Y) * (bounds.Left - a.X) / (b.X - a.X));
                case RectangleEdge.Right:
                    if (b.X == a.X)
                        throw new ArgumentException("no intercept found");
                    return new Point(bounds.Right, a.Y + (b.Y - a.Y) * (bounds.Right - a.X) / (b.X - a.X));
                case RectangleEdge.Top:
                    if (b.Y == a.Y)
                        throw new ArgumentException("no intercept found");
                    return new Point(a.X + (b.X - a.X) * (bounds.Top - a.Y) / (b.Y - a.Y), bounds.Top);
                default:
                    throw new ArgumentException("no intercept found");
            }
        }

        /// <summary>
        /// Left and Top are inclusive, Right and Bottom exclusive, so a point exactly on
        /// bounds.Right or bounds.Bottom counts as outside. Top is the smaller Y, as in Rect.
        /// </summary>
        private static bool IsInside(Rect bounds, RectangleEdge edge, Point p)
        {
            switch (edge)
            {
                case RectangleEdge.Left:
                    return p.X >= bounds.Left;
                case RectangleEdge.Right:
                    return p.X < bounds.Right;
                case RectangleEdge.Top:
                    return p.Y >= bounds.Top;
                case RectangleEdge.Bottom:
                    return p.Y < bounds.Bottom;
                default:
                    throw new ArgumentException("edge");
            }
        }

        /// <summary>
        /// Clamps the segment's X range to the rectangle's, then takes the line's Y values at the
        /// clamped X ends, orders them and clamps them to the rectangle's Y range. An empty range
        /// on either axis means no intersection. Touching a side still counts, since only a minimum
        /// strictly above the maximum fails.
        /// </summary>
        public static bool SegmentIntersectRectangle(double a_rectangleMinX, double a_rectangleMinY, double a_rectangleMaxX, double a_rectangleMaxY, double a_p1x, double a_p1y, double a_p2x, double a_p2y)
        {
            double minX = a_p1x;
            double maxX = a_p2x;

            if (a_p1x > a_p2x)
            {
                minX = a_p2x;
                maxX = a_p1x;
            }

            if (maxX > a_rectangleMaxX)
                maxX = a_rectangleMaxX;

            if (minX < a_rectangleMinX)
                minX = a_rectangleMinX;

            if (minX > maxX) // If the x-coordinates don't overlap
                return false;

            double minY = a_p1y;
            double maxY = a_p2y;

            double dx = a_p2x - a_p1x;
            // A segment with |dx| of 1e-7 or less is treated as vertical and keeps its end Ys.
            // Example with a rectangle 0..10 on both axes: segment (-5,-5)-(5,5) clamps X to 0..5,
            // gets Y 0..5, and returns true. Segment (-5,20)-(5,30) gets Y 25..30, which clamps to
            // 25..10, and returns false.
            if (Math.Abs(dx) > 0.0000001)
            {
                double a = (a_p2y - a_p1y) / dx;
                double b = a_p1y - a * a_p1x;
                minY = a * minX + b;
                maxY = a * maxX + b;
            }

            if (minY > maxY)
            {
                double tmp = maxY;
                maxY = minY;
                minY = tmp;
            }

            if (maxY > a_rectangleMaxY)
                maxY = a_rectangleMaxY;

            if (minY < a_rectangleMinY)
                minY = a_rectangleMinY;

            if (minY > maxY) // If the y-coordinates don't overlap
                return false;

            return true;
        }

        /// <summary>
        /// Places a vertex at length1 from vertice1 and length2 from vertice2. d2 is the distance
        /// along the base to the foot of the height, from the law of cosines, and h is the height.
        /// The foot is then moved h along (sin a, -cos a), always to the same side of the base.
        /// Example: (0,0), (10,0) with lengths 10 and 10 give d2 5, h 8.66 and (5, -8.66). Lengths
        /// that cannot form a triangle make h NaN.
        /// </summary>
        public static List<Point> FindTriagleVertice(Point vertice1, Point vertice2, double length1, double length2)
        {
            double d = Math.Sqrt(Math.Pow(vertice2.X - vertice1.X, 2) + Math.Pow(vertice2.Y - vertice1.Y, 2));
            double a = Math.Atan2(vertice2.Y - vertice1.Y, vertice2.X - vertice1.X);
            double d2 = ((Math.Pow(length1, 2) - Math.Pow(length2, 2)) + Math.Pow(d, 2)) / (2 * d);
            double h = Math.Sqrt(Math.Pow(length1, 2) - Math.Pow(d2, 2));

            double x = vertice1.X + d2 * Math.Cos(a) + h * Math.Sin(a);
            double y = vertice1.Y + d2 * Math.Sin(a) - h * Math.Cos(a);

            //List zeby latwo bylo zmienic na wiecej punktow, np do wyznaczenia pretu
            List<Point> results = new List<Point>();
            results.Add(new Point(x, y));
            return results;
        }
        // Find the points where the two circles intersect.
        public static Point[] GetCircleIntersections(Point center1, Point center2, double radius1, double? radius2 = null)
        {
            // radius2 defaults to radius1, giving two equal circles.
            double r1 = radius1, r2 = radius2 ?? radius1;
            // Find the distance between the centers.
            double dx = center1.X - center2.X;
            double dy = center1.Y - center2.Y;
            double dist = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));

            // See how many solutions there are.
            if (!(Math.Abs(r1 - r2) <= dist) || !(dist <= r1 + r2))
            {
                // No points when the circles are too far apart to meet, or when one lies inside
                // the other without touching.
                return new Point[] { };
            }
            // Find a and h.
            double dist2 = dist * dist;
            double r12 = r1 * r1;
            double r22 = r2 * r2;
            double k = r12 - r22;
            double A = k / (2 * dist2);
            // A places P3, the foot of the common chord, at midpoint + A·(center2 - center1). B
            // times half the centre vector turned a quarter turn gives the offset from P3 to each
            // intersection. Example: centres (0,0) and (10,0) with radius 10 give A 0, B √3, P3
            // (5,0) and offset (0, -8.66).
            double B = Math.Sqrt(2 * (r12 + r22) / dist2 - Math.Pow(k, 2) / (dist2 * dist2) - 1);
            // Find P3.
            double x3 = (center1.X + center2.X) / 2 + A * (center2.X - center1.X); ;
            double y3 = B * (center2.Y - center1.Y) / 2; ;
            double y3b = (center1.Y + center2.Y) / 2 + A * (center2.Y - center1.Y); ;
            double x3b = B * (center1.X - center2.X) / 2;
            // Get the points P4.
            var p4a = new Point((float)(x3 + y3), (float)(y3b + x3b));
            var p4b = new Point((float)(x3 - y3), (float)(y3b - x3b));
            // See if we have 1 or 2 solutions.
            if (p4a != p4b)
            {
                // Equal points mean the circles touch. Example: centres (0,0) and (10,0) with
                // radius 5 give B 0 and the single point (5,0).
                return new Point[] { p4a, p4b };
            }
            return new Point[] { p4a };
        }
    }
}
