/*
 * Selects, drags and resizes existing graphics instead of creating points. A left press hit-tests
 * the surface and toggles the hit object's selection, or clears all selection when nothing is hit.
 * For movable objects it also records the cursor offset. While the button is held, moves pan the
 * coordinate system when nothing was hit, and otherwise move or resize the hit object, but only
 * after the adjusted cursor leaves the press point. Release forwards double clicks to the view
 * model and otherwise ends a drag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using DemandCalculator;
using DemandCalculator.Helpers;
using DemandCalculator.Core;
using System.IO.IsolatedStorage;

namespace DemandCalculator.Tools
{
    public class ToolPointer : ToolObject
    {
        private IGraphics found;
        protected Point oldCoordinates;
        private Point offsetOneMove;

        /// <summary>
        /// Separate from the base class's private field of the same name; set once a drag actually
        /// starts and reset on release.
        /// </summary>
        private bool startedMoving;

        public ToolPointer()
        {
        }
        /// <summary>
        /// Yields one null element rather than a figure.
        /// </summary>
        protected override IEnumerable<IGraphics> CreateFigures()
        {
            yield return null;
        }

        public override void OnMouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            IsMouseButtonDown = true;
            Point point = Coordinates(e);
            found = Surface.GraphicsList.HitTest(point);

            if (found != null)
            {
                found.Selected = !found.Selected;
            }
            else
            {
                Surface.UnSelectAll();
                Surface.SelectedPoint = null;
            }

            Surface.Selection = found;

            oldCoordinates = point;

            if (found is IMovable)
                offsetOneMove = point.Minus((found as IMovable).Coordinates);

        }

        public override void OnMouseLeftUp(object sender, MouseButtonEventArgs e)
        {
            Surface.Cursor = Cursors.Arrow;
            if (MouseButtonHelper.IsDoubleClick(sender, e))

            {
                Surface.DemandDocumentViewModel.DblClick(sender, e);
            }
            else
            {
                // State is updated and OnStopMoving raised only after a real drag, and only when
                // the hit test at the release point finds a movable object.
                if (startedMoving)
                {
                    Surface.UpdateState();

                    Point point = Coordinates(e);
                    found = Surface.GraphicsList.HitTest(point);

                    if (found is IMovable)
                        Surface.OnStopMoving();
                }

            }

            startedMoving = false;
            IsMouseButtonDown = false;
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point point = Coordinates(e);
            if (Surface != null)
            {
                Surface.SurfacePositionChanged(point);
            }
            if (IsMouseButtonDown)
            {
                point = AdjustCurrentCoordinates(point);
                if (!startedMoving)
                {
                    // A press without movement, measured on adjusted coordinates, does not start a
                    // drag.
                    if (point == MouseDownCoordinates)
                        return;
                    startedMoving = true;
                }

                if (found == null)
                {
                    Surface.Cursor = Cursors.Hand;
                    // The pan amount is always taken from oldCoordinates, the press point, since
                    // it is not updated during the drag.
                    var moveBackground = point.Minus(oldCoordinates);
                    Surface.CoordinateSystem.MoveTo(moveBackground);
                    Surface.UpdateState();
                }
                else if (!found.Locked)
                {
                    // Free points are not dragged by this tool.
                    if (found is GraphicsFreePoint)
                    {
                        return;
                    }
                    if (found is IMovable)
                    {
                        Surface.Cursor = Cursors.Hand;
                        var movable = found as IMovable;
                        if (movable != null)
                        {
                            found.Selected = true;
                            var differenceToMove = point.Minus(movable.Coordinates);

                            movable.MoveTo(point.Minus(offsetOneMove));
                            Surface.Recalculate();
                        }
                    }
                    else if (found is IResizableY)
                    {
                        Surface.Cursor = Cursors.SizeNS;
                        (found as IResizableY).ResizeY(point.Y);
                        Surface.Recalculate();
                    }
                    else if (found is IResizableX)
                    {
                        Surface.Cursor = Cursors.SizeWE;
                        (found as IResizableX).ResizeX(point.X);
                        Surface.Recalculate();
                    }
                }

            }

            // A resizable hit object keeps its resize cursor after each move, whether or not the
            // button is down.
            if (found != null)
            {
                if (found is IResizableY)
                {
                    Surface.Cursor = Cursors.SizeNS;
                }
                else if (found is IResizableX)
                {
                    Surface.Cursor = Cursors.SizeWE;
                }
            }
        }


        /// <summary>
        /// Only resets the cursor; unlike the base, nothing is committed or removed.
        /// </summary>
        public override void Stopping()
        {
            if (Surface != null)
            {
                Surface.Cursor = Cursors.Arrow;
            }
        }
    }
}
