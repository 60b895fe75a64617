/*
 * Geometry helpers that convert DmdPoint data into System.Windows points or PointJS values, find
 * extreme points of an outline, and rotate, move and bound points. They also turn space-separated
 * "x,y" pattern strings into point arrays and back. The methods keep no state. The pattern pair
 * uses a '.' decimal separator on both sides, so a string written by ArrayToPattern is read back
 * by PatternToArray whatever the thread's culture.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Windows;

    public static class MetadataOperation
    {
        /// <summary>
        /// Copies X and Y of each point in order; an empty collection gives an empty list.
        /// </summary>
        public static List<Point> ConvertDmdPointsToSysPoints(this ObservableCollection<DmdPoint> dmdPointList)
        {
            List<Point> sysPointList = new List<Point>();

            foreach (DmdPoint dmdPoint in dmdPointList)
            {
                sysPointList.Add(new Point(dmdPoint.X, dmdPoint.Y));
            }

            return sysPointList;
        }

        /// <summary>
        /// Takes y from YCalc and z from GetZ(), whereas the System.Windows conversions in this
        /// class use Y.
        /// </summary>
        public static PointJS ConvertDmdPointToPointJS(DmdPoint point)
        {
            PointJS newPointJs = new PointJS
            {
                id = point.DmdPointID,
                x = point.X,
                y = point.YCalc,
                z = point.GetZ()
            };

            return newPointJs;
        }

        /// <summary>
        /// Adds the offsets to the coordinates of the passed point; nothing is returned.
        /// </summary>
        public static void MovePointJS(ref PointJS point, double offsetX, double offsetY, double offsetZ)
        {
            point.x += offsetX;
            point.y += offsetY;
            point.z += offsetZ;
        }

        /// <summary>
        /// Scans every point of every shape. The first point with the smallest X is kept because
        /// only a strictly smaller X replaces it, and null comes back when the outline has no
        /// points.
        /// </summary>
        public static DmdPoint GetMinXPoint(DmdOutline outline)
        {
            DmdPoint minXPoint = null;

            foreach (DmdShape dmdShape in outline.DmdShapes)
            {
                foreach (DmdPoint point in dmdShape.DmdPoints)
                {
                    if (minXPoint == null)
                    {
                        minXPoint = point;
                    }
                    else
                    {
                        if (minXPoint.X > point.X)
                        {
                            minXPoint = point;
                        }
                    }
                }
            }

            return minXPoint;
        }

        /// <summary>
        /// Same scan as GetMinXPoint but on Y, also returning null for an outline without points.
        /// </summary>
        public static DmdPoint GetMinYPoint(DmdOutline outline)
        {
            DmdPoint minYPoint = null;

            foreach (DmdShape dmdShape in outline.DmdShapes)
            {
                foreach (DmdPoint point in dmdShape.DmdPoints)
                {
                    if (minYPoint == null)
                    {
                        minYPoint = point;
                    }
                    else
                    {
                        if (minYPoint.Y > point.Y)
                        {
                            minYPoint = point;
                        }
                    }
                }
            }

            return minYPoint;
        }

        /// <summary>
        /// Translates so the centre is the origin, applies the standard rotation matrix and
        /// translates back, carrying id and z over. Rotating (2,1) about (1,1) by 90 degrees gives
        /// about (1,2), with tiny rounding because cos 90° is not exactly 0 in doubles.
        /// </summary>
        public static PointJS RotatePointJS(PointJS pointToRotate, PointJS centerPoint, double angleInDegrees)
        {
            double angleInRadians = angleInDegrees * (Math.PI / 180);

            double cosTheta = Math.Cos(angleInRadians);
            double sinTheta = Math.Sin(angleInRadians);

            PointJS rotatedPoint = new PointJS
            {
                id = pointToRotate.id,
                x = (cosTheta * (pointToRotate.x - centerPoint.x) -
                     sinTheta * (pointToRotate.y - centerPoint.y) + centerPoint.x),
                y = (sinTheta * (pointToRotate.x - centerPoint.x) +
                     cosTheta * (pointToRotate.y - centerPoint.y) + centerPoint.y),
                z = pointToRotate.z
            };

            return rotatedPoint;
        }

        /// <summary>
        /// Same rotation as the overload above, with (0,0) as the centre.
        /// </summary>
        public static PointJS RotatePointJS(PointJS pointToRotate, double angleInDegrees)
        {
            double angleInRadians = angleInDegrees * (Math.PI / 180);

            double cosTheta = Math.Cos(angleInRadians);
            double sinTheta = Math.Sin(angleInRadians);

            PointJS rotatedPoint = new PointJS
            {
                id = pointToRotate.id,
                x = (cosTheta * pointToRotate.x - sinTheta * pointToRotate.y),
                y = (sinTheta * pointToRotate.x + cosTheta * pointToRotate.y),
                z = pointToRotate.z
            };

            return rotatedPoint;
        }

        /// <summary>
        /// Rotates about the origin and overwrites X and Y on the point itself; both new values are
        /// computed first so the updated X does not feed into Y.
        /// </summary>
        public static void Rotate(this DmdPoint point, double angleInDegrees)
        {
            double angleInRadians = angleInDegrees * (Math.PI / 180);

            double cosTheta = Math.Cos(angleInRadians);
            double sinTheta = Math.Sin(angleInRadians);

            double newX = (cosTheta * point.X - sinTheta * point.Y);
            double newY = (sinTheta * point.X + cosTheta * point.Y);

            point.X = newX;
            point.Y = newY;
        }

        public static Point ConvertDmdPointToSysPoint(this DmdPoint dmdPoint)
        {
            return new Point(dmdPoint.X, dmdPoint.Y);
        }

        /// <summary>
        /// Scales both coordinates, so (2,3) with scale 1.5 gives (3,4.5).
        /// </summary>
        public static Point ConvertDmdPointToSysPoint(DmdPoint dmdPoint, double scale)
        {
            return new Point(dmdPoint.X * scale, dmdPoint.Y * scale);
        }

        /// <summary>
        /// Returns the axis-aligned box around all points: (1,5) and (4,2) give a Rect at (1,2)
        /// with width 3 and height 3, and a single point gives zero width and height.
        /// </summary>
        public static Rect GetBounds(List<Point> points)
        {
            if (points == null || points.Count == 0)
            {
                throw new ArgumentException("The points list cannot be null or empty");
            }

            double min_x = points.Min(p => p.X);
            double max_x = points.Max(p => p.X);
            double min_y = points.Min(p => p.Y);
            double max_y = points.Max(p => p.Y);

            double width = max_x - min_x;
            double height = max_y - min_y;

            return new Rect(min_x, min_y, width, height);
        }

        /// <summary>
        /// Works like the scaled DmdPoint overload but takes raw coordinates.
        /// </summary>
        public static Point ConvertToSysPoint(double x, double y, double scale)
        {
            return new Point(x * scale, y * scale);
        }

        public static Point[] PatternToArray(this string pattern)
        {
            if (pattern == null)
            {
                pattern = string.Empty;
            }

            pattern = pattern.Trim();
            if (pattern == string.Empty)
            {
                return new Point[0];
            }

            // new CultureInfo(name) returns a writable copy, so setting its decimal separator to
            // '.' changes only this copy, which is also passed explicitly to the parser.
            var separatorBackup = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name);
            var originalCulture = Thread.CurrentThread.CurrentCulture;

            try
            {
                if (separatorBackup.NumberFormat.NumberDecimalSeparator != ".")
                {
                    separatorBackup.NumberFormat.NumberDecimalSeparator = ".";
                    // This replaces the culture of the whole calling thread until return.
                    Thread.CurrentThread.CurrentCulture = separatorBackup;
                }

                // Points are separated by single spaces and coordinates by a comma, so "1.5,2 3,4"
                // yields (1.5,2) and (3,4). Repeated spaces give empty entries that throw
                // FormatException, and an entry without a comma throws IndexOutOfRangeException.
                string[] points = pattern.Split(' ');
                Point[] pathPoints = new Point[points.Length];
                for (int p = 0; p < points.Length; p++)
                {
                    string[] coords = points[p].Split(',');
                    pathPoints[p] = new Point(
                        Convert.ToDouble(coords[0], separatorBackup),
                        Convert.ToDouble(coords[1], separatorBackup));
                }

                return pathPoints;
            }
            finally
            {
                // The finally block restores the thread culture even when parsing throws.
                Thread.CurrentThread.CurrentCulture = originalCulture;
            }
        }

        public static string ArrayToPattern(Point[] points)
        {
            // An empty array yields an empty string; points are written as "x,y" joined by single
            // spaces, so (1.5,2) and (3,4) become "1.5,2 3,4".
            string pattern = string.Empty;

            var separatorBackup = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name);
            var originalCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                if (separatorBackup.NumberFormat.NumberDecimalSeparator != ".")
                {
                    separatorBackup.NumberFormat.NumberDecimalSeparator = ".";
                    // Like PatternToArray, this changes the thread culture until return.
                    Thread.CurrentThread.CurrentCulture = separatorBackup;
                }

                for (int p = 0; p < points.Length; p++)
                {
                    if (p > 0)
                    {
                        pattern += " ";
                    }

                    // Formatting with the adjusted culture keeps '.' as the decimal separator, so
                    // the result parses back in PatternToArray.
                    pattern += string.Format(separatorBackup, "{0},{1}", points[p].X, points[p].Y);
                }

                return pattern;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = originalCulture;
            }
        }

        public static Point PointMove(Point point, Point vector)
        {
            // Adds the vector componentwise, so (2,3) moved by (3,4) gives (5,7).
            return new Point(point.X + vector.X, point.Y + vector.Y);
        }

        /// <summary>
        /// Gives the offset from point2 to point1, so for (5,7) and (2,3) it is (3,4), and
        /// PointMove(point2, PointsVector(point1, point2)) returns point1.
        /// </summary>
        public static Point PointsVector(Point point1, Point point2)
        {
            return new Point(point1.X - point2.X, point1.Y - point2.Y);
        }
    }
}
