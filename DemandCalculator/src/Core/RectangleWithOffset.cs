/*
 * A control graphic drawn as a white-filled polygon frame from the graphics factory, sized 200 by
 * 100. It is placed at its coordinates the same way as ControlBase, and restyles only when a style
 * is set and it is on a surface.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DemandCalculator.Core
{
    public class RectangleWithOffset : ControlBase
    {
        public Point Offset { get; set; }
        public Polygon Frame { get; set; }
        public RectangleWithOffset()
        {

        }
        protected override int DefaultZOrder()
        {
            return (int)ZOrder.Controls;
        }
        public override void ApplyStyle()
        {
            if (Style == null)
                return;

            if (Surface != null)
            {
                UpdateVisual();
            }
        }
        protected override FrameworkElement CreateShape()
        {
            // The created polygon is kept in Frame so other code can reach the shape after
            // creation.
            Frame = Factory.CreateAreaShape(new SolidColorBrush(Colors.White));
           Frame.Width = 200;
            Frame.Height = 100;
          

            return Frame;
        }


    }
}
