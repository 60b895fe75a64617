/*
 * Sheet subtype that forwards its class name and alternates to GraphicsSheet unchanged, with no
 * behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace DemandCalculator.Core
{
    /// <summary>
    /// Płyta izolacyjna - rolka
    /// </summary>
    public class GraphicsSheetInsulationRoll : GraphicsSheet
    {
        public GraphicsSheetInsulationRoll(string className, int xAlternates, int yAlternates)
            : base(className, xAlternates, yAlternates)
        { }

    }
}
