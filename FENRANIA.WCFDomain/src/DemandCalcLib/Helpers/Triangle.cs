/*
 * Builds a polygon whose Points are exactly the three given vertices, in order.
 */
#region Using Directives

using System.Drawing;

#endregion

namespace DemandCalcLib.Helpers
{
    public class Triangle : Polygon
    {
        public Triangle(PointF p0, PointF p1, PointF p2)
        {
            Points = new PointF[] {p0, p1, p2};
        }
    }
}
