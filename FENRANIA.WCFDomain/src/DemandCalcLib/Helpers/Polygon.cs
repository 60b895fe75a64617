#region Using Directives

using System.Drawing;

#endregion

namespace DemandCalcLib.Helpers
{
    public class Polygon
    {
        /// <summary>
        /// Vertices in order; the last one joins back to the first.
        /// </summary>
        public PointF[] Points { get; set; }

        public Polygon()
        {
        }

        public Polygon(PointF[] points)
        {
            Points = points;
        }

        /// <summary>
        /// Centre of gravity of the enclosed area, from the signed (shoelace) area, so the points
        /// may run either way round. For the square (0,0) (2,0) (2,2) (0,2) it is (1,1).
        /// </summary>
        public PointF FindCentroid()
        {
            double area = 0, x = 0, y = 0;
            for (int i = 0; i < Points.Length; i++)
            {
                PointF p = Points[i], q = Points[(i + 1) % Points.Length];
                double cross = (double)p.X * q.Y - (double)q.X * p.Y;
                area += cross;
                x += (p.X + q.X) * cross;
                y += (p.Y + q.Y) * cross;
            }
            return new PointF((float)(x / (3 * area)), (float)(y / (3 * area)));
        }
    }
}
