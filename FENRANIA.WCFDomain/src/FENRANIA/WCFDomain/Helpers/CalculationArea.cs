/*
 * Declares the printout section layouts and a rectangle of four double edges that marks the bounds
 * of a calculation area.
 */
using BASL.Enumaration;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Helpers
{
    /// <summary>
    /// Typ wydruku
    /// </summary>
    public enum PrintoutSectionSettings
    {
        /// <summary>
        /// Dana sekcja nie jest drukowana
        /// </summary>
        NotPrinted,
        /// <summary>
        /// Each alias equals the member just before it, and implicit numbering continues from the
        /// alias. A4Landscape follows none (0) and so is 1, and A3Landscape follows an alias of 1
        /// and so is 2.
        /// </summary>
        none = NotPrinted,
        A4Landscape,
        print3DLandscape = A4Landscape,
        A3Landscape,
        print3DAndSheetsLandscape = A3Landscape,
    }

    public struct CalculationAreaBounds
    {
        public double Left;
        public double Right;
        public double Bottom;
        public double Top;
    }

}
