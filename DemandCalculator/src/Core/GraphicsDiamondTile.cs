/*
 * A GraphicsSheet variant whose MoveToCore does nothing, so MoveTo leaves its points in place and
 * only redraws.
 */
using System.Windows;
using System.Windows.Controls;

namespace DemandCalculator.Core
{
    public class GraphicsDiamondTile : GraphicsSheet
    {
        public GraphicsDiamondTile(string className, int xAlternates, int yAlternates) : base(className, xAlternates, yAlternates)
        {

        }

        public override void MoveToCore(Point position)
        { }
    }
}
