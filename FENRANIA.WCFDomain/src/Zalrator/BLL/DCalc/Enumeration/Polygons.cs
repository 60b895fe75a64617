/*
 * Segment geometry on WPF points. FindLinesIntersection finds where two segments cross,
 * FindPolygonIntersection applies it to every edge of a closed polygon, and PointInPolygon runs an
 * even-odd crossing test. The static methods share no state, while the instance method Solve
 * intersects a line with the fixed rectangle in the points field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class Polygons
    {
        // Returns true if found intersection on lines p1p2 and p3p4
        public static bool FindLinesIntersection(Point start1, Point end1, Point start2, Point end2, out Point resultPoint)
        {
            // Cross product of the two direction vectors; it is zero for parallel or collinear
            // segments, so even overlapping collinear segments report no intersection.
            double denominator = (end1.X - start1.X) * (end2.Y - start2.Y) - (end1.Y - start1.Y) * (end2.X - start2.X);

            if (denominator == 0)
            {
                resultPoint = MathAlgorithms.EmptyPoint();
                return false;
            }

            double a = ((start1.Y - start2.Y) * (end2.X - start2.X) - (start1.X - start2.X) * (end2.Y - start2.Y)) / denominator;
            double b = ((start1.Y - start2.Y) * (end1.X - start1.X) - (start1.X - start2.X) * (end1.Y - start1.Y)) / denominator;

            // a and b are positions along each segment, 0 at its start and 1 at its end; outside
            // that range the infinite lines meet but the segments do not. Example: (0,0)-(10,0)
            // against (5,-5)-(5,5) gives denominator 100, a = 0.5 and b = 0.5, so the point is
            // (5,0).
            if (a < 0 || a > 1 || b < 0 || b > 1)
            {
                resultPoint = MathAlgorithms.EmptyPoint();
                return false;
            }

            // http://softsurfer.com/Archive/algorithm_0104/algorithm_0104B.htm#Intersection%20of%20Two%20Lines
            resultPoint = new Point();
            resultPoint.X = start1.X + a * (end1.X - start1.X);
            resultPoint.Y = start1.Y + a * (end1.Y - start1.Y);
            return true;
        }

        // Find points of intersection between polygon and given line
        public static List<Point> FindPolygonIntersection(Point[] polygon, Point start, Point end)
        {
            List<Point> result = new List<Point>();
            Point p1 = polygon[0];
            // Runs one past the last index so that the closing edge from the last vertex back to
            // polygon[0] is tested; an empty array throws at polygon[0].
            for (int i = 1; i < polygon.Length + 1; i++)
            {
                Point found;
                Point p2 = i == polygon.Length ? polygon[0] : polygon[i];
                if (FindLinesIntersection(p1, p2, start, end, out found))
                {
                    // Skips exact duplicates, such as the same point found on two edges meeting at
                    // a vertex. A point is added only when no entry with the same coordinates
                    // is already in the list.
                    var ret = result.Any(g => g.X == found.X && g.Y == found.Y);
                    if (!ret)
                    {
                        result.Add(found);
                    }
                }
                p1 = p2;
            }
            return result;
        }

        // returns true if the point p is inside the polygon 
        public static bool PointInPolygon(Point point, Point[] list)
        {
            // index trails i by one vertex and starts at the last one, so the first edge tested is
            // the closing edge.
            int index = list.Length - 1;
            bool test = false;
            for (int i = 0; i < list.Length; i++)
            {
                // Half-open test: one end is strictly below point.Y and the other at or above it,
                // so a vertex at exactly that height counts for only one of its edges. Horizontal
                // edges never pass, which keeps the division below nonzero.
                if ((list[i].Y < point.Y && list[index].Y >= point.Y) || (list[index].Y < point.Y && list[i].Y >= point.Y))
                {
                    // X where the edge meets the horizontal line through point; each crossing to
                    // its left flips test, so an odd count means inside. Example: square
                    // (0,0),(10,0),(10,10),(0,10) with point (5,5) crosses only at x = 0, giving
                    // true.
                    if (list[i].X + (point.Y - list[i].Y) / (list[index].Y - list[i].Y) * (list[index].X - list[i].X) < point.X)
                    {
                        test = !test;
                    }
                }
                index = i;
            }
            return test;
        }

        /// <summary>
        /// Fixed 100 by 50 rectangle, corners in order, that Solve walks as a closed polygon.
        /// </summary>
        Point[] points = new Point[]{ 
            new Point(0,0),
            new Point(100,0), 
            new Point(100, 50),
            new Point(0, 50)
        };

        /// <summary>
        /// Passes the line as the first segment, so points are computed along it. Unlike
        /// FindPolygonIntersection it keeps duplicates, so a line through a corner can yield that
        /// corner twice.
        /// </summary>
        public List<Point> Solve(Point lineStartP, Point lineEndP)
        {
            List<Point> result = new List<Point>();
            Point found = MathAlgorithms.EmptyPoint();
            Point start, end;
            for (int i = 0; i < points.Length; i++)
            {
                start = points[i];
                if (i != points.Length - 1) end = points[i + 1];
                else end = points[0];
                if (FindLinesIntersection(lineStartP, lineEndP, start, end, out found))
                {
                    result.Add(found);
                }

            }
            return result;
        }
    }  
}
