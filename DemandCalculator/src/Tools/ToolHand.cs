using System.Windows.Input;
using DemandCalculator.Controls.Document;

namespace DemandCalculator.Tools
{
    /// <summary>
    /// Pans the view: dragging with the left button moves the drawing with the mouse.
    /// </summary>
    public class ToolHand : ToolBase
    {
        public override void SetCursor(Surface surface)
        {
            surface.Cursor = Cursors.Hand;
        }

        public override void OnMouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            IsMouseButtonDown = true;
            MouseDownCoordinates = Coordinates(e);
        }

        /// <summary>
        /// The logical point grabbed at the press stays under the cursor.
        /// </summary>
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (IsMouseButtonDown)
            {
                Surface.CoordinateSystem.MoveTo(Coordinates(e).Minus(MouseDownCoordinates));
            }
        }

        public override void OnMouseLeftUp(object sender, MouseButtonEventArgs e)
        {
            if (IsMouseButtonDown)
            {
                IsMouseButtonDown = false;
                Surface.UpdateState();
            }
        }
    }
}
