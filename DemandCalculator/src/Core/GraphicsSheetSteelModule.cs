/*
 * A sheet subtype that passes its class name and alternates straight to GraphicsSheet, adding no
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Fasada dla <see cref="GraphicsSheetSteelModule"/>
    /// </summary>
    public class GraphicsSheetSteelModule : GraphicsSheet
    {
        public GraphicsSheetSteelModule(string className, int xAlternates, int yAlternates)
            : base(className, xAlternates, yAlternates)
        { }
    }
}
