/*
 * A GraphicsLine whose on-screen end points are computed on every read, by passing its Coordinates
 * and the canvas logical borders to Math.GetLineFromSegment; its tooltip text is always empty.
 */
namespace DemandCalculator.Core
{
    using Zalrator.BLL.DCalc;
    using Zalrator.BLL.DCalc.Model;
    using System;
    using System.ComponentModel;
    using System.Windows;


    /// <summary>
    /// Description of Line.
    /// </summary>
    public class LineTwoPoints : GraphicsLine, ILine
    {
        #region Properties

        public override PointPair OnScreenCoordinates
        {
            get
            {
                return Math.GetLineFromSegment(Coordinates, CanvasLogicalBorders);
            }
        }

        #endregion Properties

        #region Methods

        #region IGraphics members

        public string ToolTipText()
        {
            return string.Empty;
        }

        #endregion
        #endregion Methods
    }
}
