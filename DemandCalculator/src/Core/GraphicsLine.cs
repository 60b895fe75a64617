using System.Windows;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Line between its first two dependency points; base of segments and of the infinite
    /// LineTwoPoints, which only changes the part shown on screen.
    /// </summary>
    public class GraphicsLine : GraphicsShape<System.Windows.Shapes.Line>
    {
        protected override System.Windows.Shapes.Line CreateShape()
        {
            return Factory.CreateLineShape();
        }

        /// <summary>
        /// A missing first or second dependency falls back to the origin through Point.
        /// </summary>
        public PointPair Coordinates { get { return new PointPair(Point(0), Point(1)); } }

        public virtual PointPair OnScreenCoordinates { get { return Coordinates; } }

        public IPoint Point1 { get { return Dependencies[0] as IPoint; } }

        /// <summary>
        /// The hit band is half the stroke width in logical units plus the cursor tolerance.
        /// </summary>
        public override IGraphics HitTest(Point point)
        {
            double tolerance = ToLogical(Shape.StrokeThickness) / 2 + CursorTolerance;
            return Math.IsPointOnSegment(OnScreenCoordinates, point, tolerance) ? this : null;
        }

        public override void UpdateVisual()
        {
            Shape.Set(ToPhysical(OnScreenCoordinates));
        }
    }
}
