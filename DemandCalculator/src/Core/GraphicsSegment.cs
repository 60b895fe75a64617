/*
 * A line figure between two dependency points that reports its length. It finds neighbouring
 * segments by searching the surface's figure list for another segment sharing an endpoint. Hit
 * testing accepts a click within half the stroke width plus the cursor tolerance.
 */
using System.Linq;
using System.Windows;
using System.Windows.Shapes;
namespace DemandCalculator.Core
{
    /// <summary>
    /// Fasada dla <seealso cref="GraphicsSegment"/>
    /// </summary>
    public class GraphicsSegment : GraphicsLine
    {
        public override IGraphics HitTest(Point point)
        {
            // Stroke thickness is physical, so it is converted to logical units before being added
            // to CursorTolerance, as in the point hit tests.
            double hitxCursorTolerance = ToLogical(Shape.StrokeThickness) / 2 + CursorTolerance;

            return Math.IsPointOnSegment(Coordinates, point, hitxCursorTolerance) ? this : null;
        }

        /// <summary>
        /// Długość boku 
        /// </summary>
        public double Distance
        {
            get
            {
                // Any dependency count other than exactly two gives 0.
                if (Dependencies.Count == 2)
                {
                    IPoint p1 = Dependencies[0] as IPoint;
                    IPoint p2 = Dependencies[1] as IPoint;
                    return Point(0).Distance(Point(1));
                }
                return 0;
            }
        }

        /// <summary>
        /// Odwołanie do poprzedniego boku
        /// </summary>
        public GraphicsSegment PrevSegment
        {
            get
            {
                if (Surface.GraphicsList != null)
                {
                    var pkt = Dependencies[1];
                    // Matches the first other segment, in list order, touching Dependencies[1],
                    // and null when there is none. Each segment checked needs its first
                    // dependency, and its second too unless the first matches.
                    IGraphics prev = Surface.GraphicsList.Where(p => p is GraphicsSegment && p != this && (p.Dependencies[0] == pkt || p.Dependencies[1] == pkt)).FirstOrDefault();

                    if (prev is GraphicsSegment)
                        return prev as GraphicsSegment;
                }
                return null;
            }
        }

        /// <summary>
        /// Odwołanie do następnego boku       
        ///  </summary>
        public GraphicsSegment NextSegment
        {
            get
            {
                if (Surface.GraphicsList != null)
                {
                    var pkt = Dependencies[0];
                    // The same search, around Dependencies[0].
                    IGraphics next = Surface.GraphicsList.Where(p => p is GraphicsSegment && p != this && (p.Dependencies[0] == pkt || p.Dependencies[1] == pkt)).FirstOrDefault();

                    if (next is GraphicsSegment)
                        return next as GraphicsSegment;
                }
                return null;
            }
        }
    }
}
