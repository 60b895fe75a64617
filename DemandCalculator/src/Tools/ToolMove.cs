/*
 * Drags one unlocked movable figure. A left press hit-tests at the snapped press position, and the
 * figure follows the snapped cursor once it leaves that spot. The release clears the grab and
 * restarts the surface, while a right press cancels the grab without restarting. Since found is
 * null outside a press, moves without a grab change nothing.
 */
using DemandCalculator.Core;
using System.Windows;
using System.Windows.Input;

namespace DemandCalculator.Tools
{
    public class ToolMove : ToolBase
    {
        IGraphics found;
        protected Point oldCoordinates = new Point();
        bool startedMoving;

        public override void OnMouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            IsMouseButtonDown = true;
            var p = Coordinates(e);
            p = AdjustCurrentCoordinates(p);
            MouseDownCoordinates = p;
            // The hit-tested figure is stored in found by MouseClick.
            MouseClick(MouseDownCoordinates);
        }

        public override void OnMouseLeftUp(object sender, MouseButtonEventArgs e)
        {
            startedMoving = false;
            found = null;
            Surface.Restart();
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            var p = Coordinates(e);
            p = AdjustCurrentCoordinates(p);
            // The first move that stays on the snapped press position is ignored, so a plain click
            // moves nothing; once another position is seen, later moves skip this check.
            if (!startedMoving)
            {
                if (p == MouseDownCoordinates)
                {
                    return;
                }
                else
                {
                    startedMoving = true;
                }
            }
            if (found != null)
            {
                IMovable movable = found as IMovable;
                if (movable != null && !found.Locked)
                {
                    movable.MoveTo(p);
                    Surface.Recalculate();
                }
            }
        }

        public override void OnMouseRightDown(object sender, MouseButtonEventArgs e)
        {
            startedMoving = false;
            found = null;
        }

        /// <summary>
        /// Ignores its parameter and hit-tests MouseDownCoordinates; it always returns null, with
        /// found as its only result.
        /// </summary>
        public override IGraphics MouseClick(Point coordinates)
        {
            found = Surface.GraphicsList.HitTest(MouseDownCoordinates);
            if (found is IMovable)
            {
                var movable = found as IMovable;
                // Only unlocked points store their start coordinates; the drag in OnMouseMove also
                // skips locked items.
                if (!found.Locked)
                {
                    if (movable is IPoint)
                    {
                        oldCoordinates = movable.Coordinates;
                    }
                }
            }
            return null;
        }

        public override void InitializeToolData(object data)
        {
        }
    }
}
