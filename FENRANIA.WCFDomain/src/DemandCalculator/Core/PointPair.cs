using System.Windows;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Two points: the ends of a segment, or two opposite corners of a rectangle.
    /// </summary>
    public struct PointPair
    {
        public Point P1;
        public Point P2;

        public PointPair(Point p1, Point p2)
        {
            P1 = p1;
            P2 = p2;
        }
    }
}
