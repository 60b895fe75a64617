/*
 * Sheet subtype that forwards its constructor arguments to GraphicsSheet and adds nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace DemandCalculator.Core
{
    public class GraphicsSheetSteelTile : GraphicsSheet
    {
        public GraphicsSheetSteelTile(string className, int xAlternates, int yAlternates)
            : base(className, xAlternates, yAlternates)
        { }
    }
}
