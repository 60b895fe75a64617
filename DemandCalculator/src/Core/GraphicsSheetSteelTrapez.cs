/*
 * Sheet subtype that forwards its constructor arguments to GraphicsSheet and adds nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace DemandCalculator.Core
{
    public class GraphicsSheetSteelTrapez : GraphicsSheet
    {

        public GraphicsSheetSteelTrapez(string className, int xAlternates, int yAlternates)
            : base(className, xAlternates, yAlternates)
        { }
    }
}
