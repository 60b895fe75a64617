using System.Windows;
using System.Windows.Input;
using DemandCalculator.Controls.Document;
using DemandCalculator.Core;

namespace DemandCalculator.Tools
{
    /// <summary>
    /// Finds the outline point under a left click and hands it to Surface.FoundPoint; a click
    /// beside every point clears it.
    /// </summary>
    public class ToolFindPoint : ToolBase
    {
        public override void SetCursor(Surface surface)
        {
            surface.Cursor = Cursors.Cross;
        }

        public override void OnMouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            MouseClick(Coordinates(e));
        }

        public override IGraphics MouseClick(Point coordinates)
        {
            Surface.FoundPoint = Surface.GraphicsList.HitTest(coordinates) as GraphicsFreePoint;
            return Surface.FoundPoint;
        }
    }
}
