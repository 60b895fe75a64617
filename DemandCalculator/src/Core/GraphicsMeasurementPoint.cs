/*
 * A movable point drawn in dark gray whose X and Y setters move it through MoveTo and then ask the
 * attached surface to recalculate. Only a Y change raises YChanged, which carries the current X
 * and the new Y.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    public class GraphicsMeasurementPoint : GraphicsPoint, IMovable
    {
        protected override Shape CreateShape()
        {
            return Factory.CreateMeasurementPointShape(Colors.DarkGray, Colors.DarkGray);
        }

        public event PointChangedEventHandler YChanged;

        void OnYChanged(double value)
        {
            if (YChanged != null)
            {
                YChanged(new PointChangedEventArgs(this.X, value));
            }
        }

        public override double X
        {
            get
            {
                return base.X;
            }
            set
            {
                // Keeps the current Y; the surface recalculation runs after the move so it sees
                // the new position.
                this.MoveTo(new Point(value, Y)); 
                
                RecalculateAllDependents();
            }
        }

        public override double Y
        {
            get
            {
                return base.Y;
            }
            set
            {
                this.MoveTo(new Point(X, value));

                RecalculateAllDependents();

                // Raised last, after the move and the surface recalculation, so handlers read the
                // settled state.
                OnYChanged(value);
            }
        }

        /// <summary>
        /// Przelicz wszystkie figury zależne od tego punktu.
        /// </summary>
        private void RecalculateAllDependents()
        {
            if (Surface != null)
            {
                Surface.Recalculate();
            }
        }

        public override void UpdateVisual()
        {
            Shape.CenterAt(ToPhysical(Coordinates));
        }
    }
}
