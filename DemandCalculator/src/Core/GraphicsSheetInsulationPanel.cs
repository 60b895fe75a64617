/*
 * A sheet subtype that passes its class name and X and Y alternates straight to GraphicsSheet,
 * adding no behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Fasada dla <seealso cref="GraphicsSheetInsulationPanel"/>
    /// </summary>
    public class GraphicsSheetInsulationPanel : GraphicsSheet
    {

        public GraphicsSheetInsulationPanel(string className, int xAlternates, int yAlternates)
            : base(className, xAlternates, yAlternates)
        { }

    }
}
