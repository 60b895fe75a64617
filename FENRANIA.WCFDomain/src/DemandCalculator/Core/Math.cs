using System.Windows;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Plane geometry and slope conversions of the editor and the roof code. Angles are in radians
    /// unless a member says degrees. Code inside DemandCalculator.Core finds this class before
    /// System.Math, so it also forwards the System.Math members that code calls.
    /// </summary>
    public static class Math
    {
        public const double PI = System.Math.PI;

        /// <summary>
        /// Returned by GetAngleBisectorPoint when the two arms are parallel or have no length.
        /// </summary>
        public static readonly Point InfinitePoint = new Point(double.PositiveInfinity, double.PositiveInfinity);

        public static double Round(double value, int digits) { return System.Math.Round(value, digits); }

        public static double Sqr(double value) { return value * value; }

        public static double SquareRoot(double value) { return System.Math.Sqrt(value); }

        public static double ToRadians(double degrees) { return MathAlgorithms.DegreeToRadian(degrees); }

        public static double ToDegrees(double radians) { return MathAlgorithms.RadiansToDegree(radians); }

        public static Point Midpoint(Point p1, Point p2) { return MathAlgorithms.LineMidPoint(p1, p2); }

        public static double Distance(double x1, double y1, double x2, double y2) { return MathAlgorithms.Distance2D(new Point(x1, y1), new Point(x2, y2)); }

        public static Point MovePoint(Point point, double dx, double dy) { return MetadataOperation.PointMove(point, new Point(dx, dy)); }

        /// <summary>
        /// Turns the point about center by the angle in radians, counterclockwise for a positive angle.
        /// </summary>
        public static Point RotatePoint(Point point, Point center, double radians)
        {
            return MetadataOperation.PointMove(MathAlgorithms.RotatePoint(MetadataOperation.PointsVector(point, center), ToDegrees(radians)), center);
        }

        /// <summary>
        /// Angle in degrees, 0 to 180, at (x2, y2) between the rays to (x1, y1) and (x3, y3).
        /// </summary>
        public static double CalculateAngle(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            double angle = System.Math.Abs(CalculateAngle2(x1, y1, x2, y2, x3, y3));
            return angle > 180 ? 360 - angle : angle;
        }

        /// <summary>
        /// Angle in degrees, 0 to 360, turned counterclockwise at (x2, y2) from the ray to (x1, y1)
        /// to the ray to (x3, y3).
        /// </summary>
        public static double CalculateAngle2(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            double angle = ToDegrees(System.Math.Atan2(y3 - y2, x3 - x2) - System.Math.Atan2(y1 - y2, x1 - x2));
            return angle < 0 ? angle + 360 : angle;
        }

        /// <summary>
        /// Angle in radians, -π/2 to π/2, of the line p0-p1 to the horizontal, positive clockwise as
        /// seen with Y upward (the turn a Y-down drawing needs for text along the line). NaN when the
        /// points coincide.
        /// </summary>
        public static double OHAngle(Point p0, Point p1) { return System.Math.Atan((p0.Y - p1.Y) / (p1.X - p0.X)); }

        /// <summary>
        /// Real (sloped) length of the projected length y, as DmdOutline.YtoReal gives it.
        /// </summary>
        public static double GetRealY(double y, SlopeType slopeType, double slope)
        {
            return new DmdOutline { SlopeType = (int)slopeType, Slope = (decimal)slope }.YtoReal(y);
        }

        public static double GetRealYPercent(double y, double slope) { return GetRealY(y, SlopeType.Percent, slope); }

        public static double GetRealYDeg(double y, double slope) { return GetRealY(y, SlopeType.Degree, slope); }

        public static double RealByProjectionPercent(double projection, double percent) { return GetRealYPercent(projection, percent); }

        public static double RealByProjectionDeg(double projection, double degrees) { return GetRealYDeg(projection, degrees); }

        public static double ProjectionByRealDeg(double real, double degrees) { return real * System.Math.Cos(ToRadians(degrees)); }

        public static double SlopeDegToPercent(double degrees) { return 100 * System.Math.Tan(ToRadians(degrees)); }

        public static double SlopePercentToDeg(double percent) { return ToDegrees(System.Math.Atan(percent / 100)); }

        public static bool EdgeIsVertical(Point p1, Point p2) { return EntityOperations.EdgeIsParallelOrPerpendicular(p1.X, p2.X); }

        public static bool EdgeIsHorizontal(Point p1, Point p2) { return EntityOperations.EdgeIsParallelOrPerpendicular(p1.Y, p2.Y); }

        /// <summary>
        /// True when the point is within tolerance of the endless line through the pair.
        /// </summary>
        public static bool IsPointOnLine(PointPair line, Point point, double tolerance)
        {
            Vector direction = line.P2 - line.P1;
            return System.Math.Abs(Vector.CrossProduct(direction, point - line.P1)) / direction.Length <= tolerance;
        }

        public static bool IsPointOnSegment(PointPair segment, Point point, double tolerance) { return MathAlgorithms.PointOnLineSegment(segment.P1, segment.P2, point, tolerance); }

        /// <summary>
        /// The line through the segment, cut at the rectangle spanned by borders (two opposite corners).
        /// </summary>
        public static PointPair GetLineFromSegment(PointPair segment, PointPair borders)
        {
            Point p = segment.P1;
            Vector d = segment.P2 - p;
            if (System.Math.Abs(d.X) >= System.Math.Abs(d.Y))
            {
                double x1 = System.Math.Min(borders.P1.X, borders.P2.X), x2 = System.Math.Max(borders.P1.X, borders.P2.X);
                return new PointPair(new Point(x1, p.Y + (x1 - p.X) * d.Y / d.X), new Point(x2, p.Y + (x2 - p.X) * d.Y / d.X));
            }
            double y1 = System.Math.Min(borders.P1.Y, borders.P2.Y), y2 = System.Math.Max(borders.P1.Y, borders.P2.Y);
            return new PointPair(new Point(p.X + (y1 - p.Y) * d.X / d.Y, y1), new Point(p.X + (y2 - p.Y) * d.X / d.Y, y2));
        }

        /// <summary>
        /// A point one unit from vertex on the bisector of the angle a-vertex-b.
        /// </summary>
        public static Point GetAngleBisectorPoint(Point vertex, Point a, Point b)
        {
            Vector u = a - vertex, w = b - vertex;
            u.Normalize();
            w.Normalize();
            Vector bisector = u + w;
            if (!(bisector.Length > 1e-9))
                return InfinitePoint;
            bisector.Normalize();
            return vertex + bisector;
        }

        /// <summary>
        /// Crossings of the circle (cx, cy, radius) with the endless line through p1 and p2; returns
        /// their count, 0 to 2. Unused outputs are NaN.
        /// </summary>
        public static int FindLineCircleIntersections(double cx, double cy, double radius, Point p1, Point p2, out float x1, out float y1, out float x2, out float y2)
        {
            double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
            double a = dx * dx + dy * dy;
            double b = 2 * (dx * (p1.X - cx) + dy * (p1.Y - cy));
            double c = (p1.X - cx) * (p1.X - cx) + (p1.Y - cy) * (p1.Y - cy) - radius * radius;
            double det = b * b - 4 * a * c;
            x1 = y1 = x2 = y2 = float.NaN;
            if (a <= 1e-7 || det < 0)
                return 0;
            double t1 = (-b + System.Math.Sqrt(det)) / (2 * a), t2 = (-b - System.Math.Sqrt(det)) / (2 * a);
            x1 = (float)(p1.X + t1 * dx);
            y1 = (float)(p1.Y + t1 * dy);
            if (det == 0)
                return 1;
            x2 = (float)(p1.X + t2 * dx);
            y2 = (float)(p1.Y + t2 * dy);
            return 2;
        }
    }
}
