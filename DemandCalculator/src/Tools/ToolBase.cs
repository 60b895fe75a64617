using System.Windows;
using System.Windows.Input;
using DemandCalculator.Controls.Document;
using DemandCalculator.Core;

namespace DemandCalculator.Tools
{
    /// <summary>
    /// Tool driven by the mouse on the surface. Attaching it to a surface hooks its mouse handlers
    /// to the surface's mouse events; detaching unhooks them.
    /// </summary>
    public abstract class ToolBase : Tool
    {
        protected Surface surface;

        public override Surface Surface
        {
            get { return surface; }
            set
            {
                if (surface == value)
                    return;

                if (surface != null)
                {
                    surface.MouseLeftButtonDown -= OnMouseLeftDown;
                    surface.MouseLeftButtonUp -= OnMouseLeftUp;
                    surface.MouseMove -= OnMouseMove;
                    surface.MouseRightButtonDown -= OnMouseRightDown;
                }

                surface = value;

                if (surface != null)
                {
                    surface.MouseLeftButtonDown += OnMouseLeftDown;
                    surface.MouseLeftButtonUp += OnMouseLeftUp;
                    surface.MouseMove += OnMouseMove;
                    surface.MouseRightButtonDown += OnMouseRightDown;
                }
            }
        }

        protected bool IsMouseButtonDown { get; set; }

        /// <summary>
        /// Logical coordinates of the last left press.
        /// </summary>
        protected Point MouseDownCoordinates { get; set; }

        /// <summary>
        /// The point that follows the mouse while the tool builds a figure.
        /// </summary>
        protected IPoint TempPoint { get; set; }

        /// <summary>
        /// Logical coordinates of the mouse.
        /// </summary>
        protected Point Coordinates(MouseEventArgs e)
        {
            return Surface.CoordinateSystem.ToLogical(e.GetPosition(Surface));
        }

        /// <summary>
        /// Lets a tool snap the mouse position; by default it is kept.
        /// </summary>
        protected virtual Point AdjustCurrentCoordinates(Point point)
        {
            return point;
        }

        public virtual void OnMouseLeftDown(object sender, MouseButtonEventArgs e)
        {
        }

        public virtual void OnMouseLeftUp(object sender, MouseButtonEventArgs e)
        {
        }

        public virtual void OnMouseMove(object sender, MouseEventArgs e)
        {
        }

        public virtual void OnMouseRightDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Commits a point: a click at its coordinates.
        /// </summary>
        public IGraphics SubmitPoint(Point point)
        {
            return MouseClick(point);
        }

        /// <summary>
        /// Tools that cannot insert into an outline insert nothing and return null.
        /// </summary>
        public IGraphics InsertAfterPoint(IGraphics graphics, int index)
        {
            return null;
        }
    }
}
