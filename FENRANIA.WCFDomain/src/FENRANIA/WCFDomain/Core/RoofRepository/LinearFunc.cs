/*
 * Represents a 2D line as y = A·x + B or, when IsVertical is set, as x = C. It intersects the line
 * with other lines or with a circle, or builds its perpendicular through a point. Solve does the
 * line intersection, and the SolveInRange methods filter its result by inclusive bounds. P1 and P2
 * are only needed by GetIntersectionVectors. Intersections come back as new RoofPoint objects with
 * Z = 0 and an empty Verges list.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Windows;
using DemandCalculator.Core;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{
    public class LinearFunc
    {
        public LinearFunc()
        {

        }
        /// <summary>
        /// Equal X values, identical points included, give a vertical line with C = X and A, B left
        /// at 0. Otherwise, e.g. for (0,1) and (2,5): A = (5-1)/(2-0) = 2 and B = 5 - 2·2 = 1.
        /// </summary>
        public LinearFunc(RoofPoint p1, RoofPoint p2)
        {
            P1 = p1;
            P2 = p2;
            IsVertical = false;
            C = null;

            if ((p2.X - p1.X) == 0)
            {                
                IsVertical = true;
                C = p2.X;
                return;
            }

            A = (p2.Y - p1.Y) / (p2.X-p1.X);
            B = p2.Y - A * p2.X;

        }

        /// <summary>
        /// A non-null c makes the line vertical; a and b are then ignored, leaving A and B at 0.
        /// </summary>
        public LinearFunc(float a, float b, float? c)
        {
            C = c;
            IsVertical = c != null;

            if (!IsVertical)
            {
                A = a;
                B = b;
            }
        }

        public float A { get; set; }
        public float B { get; set; }
        public float? C { get; set; }

        public bool IsVertical { get; set; }

        public bool IsHorizontal
        {
            get { return A == 0 && !IsVertical; }
        }

        /// <summary>
        /// Returns null when both lines are vertical or both have the same slope, so parallel and
        /// coincident lines are not told apart. Example: y = 2x + 1 and y = -x + 4 give x =
        /// (4-1)/(2-(-1)) = 1 and y = 3.
        /// </summary>
        public RoofPoint Solve(LinearFunc func)
        {
            if (this.IsVertical || func.IsVertical)
            {
                if (this.IsVertical && !func.IsVertical)
                {
                    // The vertical line fixes X = C and the other line supplies Y; the ?? 0
                    // applies only when C is null.
                    return new RoofPoint() { X = (float)C, Y = (func.A * C + func.B) ?? 0, Z = 0, Verges = new List<RoofVerge>() };
                }
                else if (!this.IsVertical && func.IsVertical)
                {
                    return new RoofPoint() { X = (float)func.C, Y = (A * func.C + B) ?? 0, Z = 0, Verges = new List<RoofVerge>() };
                }

                
                return null;
            }            
            else
            {
                float x = 0;
                float y = 0;
                if ((A - func.A) == 0)
                {
                    return null;
                }
                x = (func.B - B) / (A - func.A);

                y = A * x + B;

                return new RoofPoint() { X= x, Y =  y, Z =0, Verges = new List<RoofVerge>() };
            }

        }
        
        public RoofPoint SolveInRangeX(LinearFunc func, double x1, double x2)
        {            
            RoofPoint vector = Solve(func);
            // Bounds are inclusive and x1 must not exceed x2, otherwise no point passes; null also
            // covers the case of no intersection.
            if (vector != null && vector.X >= x1 && vector.X <= x2)
            {
                return vector;
            }
            return null;
        }

        public RoofPoint SolveInRangeY(LinearFunc func, double y1, double y2)
        {
            RoofPoint vector = Solve(func);
            if (vector != null && vector.Y >= y1 && vector.Y <= y2)
            {
                return vector;
            }
            return null;
        }

        public RoofPoint SolveInRangeXY(LinearFunc func, double x1, double x2, double y1, double y2)
        {
            RoofPoint vector = Solve(func);
            if (vector != null && vector.Y >= y1 && vector.Y <= y2 && vector.X >= x1 && vector.X <= x2)
            {
                return vector;
            }
            return null;
        }

        public RoofPoint SolveWithVerge(RoofVerge verge)
        {
            return null;
        }

        public bool PointOnFunc(RoofPoint point)
        {            
            if (IsVertical)
            {
                // Uses exact float equality, so a point matches only if A·X + B computes to
                // exactly its Y.
                return point.X == C;
            }
            float Result = point.Y;
            float CalculatedPoint = ((A * point.X) + B);            
            return Result == CalculatedPoint;
        }

        public LinearFunc NormalLinearFunc(RoofPoint point)
        {
            // A vertical line yields the horizontal y = point.Y, but only if point lies on it,
            // otherwise null. A horizontal line yields x = point.X. Any other slope A yields slope
            // -1/A, e.g. A = 2 through (1,3) gives -0.5 and B = 3.5.
            var lFunc = new LinearFunc();            
            if (IsVertical)
            {
                if (point.X == C)
                {
                    lFunc.A = 0;
                    lFunc.C = null;
                    lFunc.B = point.Y;
                }
                else
                    return null;
            }
            else if (IsHorizontal)
            {
                lFunc.A = 0;
                lFunc.B = 0;
                lFunc.C = point.X;
                lFunc.IsVertical = true;
            }
            else 
            {                
                lFunc.A = -1 / A;
                lFunc.B = point.Y - lFunc.A * point.X;
                lFunc.C = null;
            }
            return lFunc;
        }




        public RoofPoint P1 { get; set; }
        public RoofPoint P2 { get; set; }

        /// <summary>
        /// Zwraca punkty przecięcia prostej przechodzącej przez P1 i P2 z okręgiem o środku w podanym punkcie i zadanym promieniu.
        /// </summary>
        /// <param name="point">Środek okręgu: x i y</param>
        /// <param name="distance">Promień okręgu</param>      
        public Vector2[] GetIntersectionVectors(RoofPoint point, double distance)
        {
            if (P1 == null || P2 == null)
            {
                throw new Exception("P1 lub P2 funkcji nie zostały określone");
            } 

            float px1 = 0;
            float py1 = 0;
            float px2 = 0;
            float py2 = 0;

            // The helper gets the circle centre and radius and the line through P1 and P2, and
            // returns the number of intersections. The array has that length, so no intersection
            // gives an empty array, and only the first two out values are copied.
            int count = DemandCalculator.Core.Math.FindLineCircleIntersections(point.X, point.Y, distance, new Point(P1.X, P1.Y), new Point(P2.X, P2.Y),
                out px1, out py1, out px2, out py2);
            Vector2[] result = new Vector2[count];
            if (count > 0)
            {
                result[0] = new Vector2() { X = px1, Y = py1 };
            }
            if (count > 1)
            {
                result[1] = new Vector2() { X = px2, Y = py2 };
            }
            return result;
        }
    }
}
