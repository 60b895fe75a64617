using System.Windows;
using System.Windows.Input;
using DemandCalculator.Controls.Document;
using DemandCalculator.Core;

namespace DemandCalculator.Tools
{
    /// <summary>
    /// A tool of the surface. The surface switches tools by stopping the old one and detaching it
    /// (Surface = null), then attaching the new one, setting its cursor and starting it.
    /// </summary>
    public abstract class Tool
    {
        public abstract Surface Surface { get; set; }

        public virtual void SetCursor(Surface surface)
        {
            surface.Cursor = Cursors.Arrow;
        }

        public virtual void Started()
        {
        }

        public virtual void Stopping()
        {
        }

        /// <summary>
        /// Acts as a click at the logical coordinates and returns the graphic it made or found.
        /// </summary>
        public virtual IGraphics MouseClick(Point coordinates)
        {
            return null;
        }

        /// <summary>
        /// Hands the tool the object it works on, such as the shape to modify.
        /// </summary>
        public virtual void InitializeToolData(object data)
        {
        }
    }
}
