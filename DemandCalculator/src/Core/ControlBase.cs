/*
 * Base class for graphics drawn as a WPF element at one coordinate. It draws at the controls
 * z-order, and on a restyle or an update it moves the element to the physical position of its
 * coordinates.
 */
using System.Windows;

namespace DemandCalculator.Core
{
    public abstract class ControlBase : GraphicsCoordinatesShape<FrameworkElement>
    {
        protected override int DefaultZOrder()
        {
            return (int)ZOrder.Controls;
        }

        public override void ApplyStyle()
        {
            if (Style == null)
                return;

            // A restyle only moves the element when the graphic is attached to a surface.
            if (Surface != null)
            {
                UpdateVisual();
            }
        }

        public override void UpdateVisual()
        {
            var pos = ToPhysical(Coordinates);

            Shape.MoveTo(pos.X, pos.Y);
        }
    }
}
