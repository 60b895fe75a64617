/*
 * Sheet subtype that forwards its class name and alternates to GraphicsSheet unchanged, with no
 * behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Fasada dla <seealso cref="GraphicsSheetSoffit"/>
    /// </summary>
    public class GraphicsSheetSoffit : GraphicsSheet
    {
        public GraphicsSheetSoffit(string className, int xAlternates, int yAlternates)
            : base(className, xAlternates, yAlternates)
        { }

    }
}
