using System;
using System.Linq;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    /// <summary>
    /// Lays PV panels on the outline in rows from its lower left corner, MINDISTANCE apart, keeping
    /// the margins to the contour and to the gaps. A batch Count limits the panels of the product
    /// over all outlines.
    /// </summary>
    public class OptPvPanels : OptBase
    {
        private double panelWidth;
        private double panelHeight;
        private double leftMargin;
        private double rightMargin;
        private double upperMargin;
        private double bottomMargin;
        private double minDistance;

        /// <summary>
        /// Reads the same names as OptPvMount, so WIDTH runs along X only in horizontal assembly and
        /// HEIGHT otherwise.
        /// </summary>
        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            var plane = (RoofingAssemblyPlane)Enum.Parse(typeof(RoofingAssemblyPlane), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("ASSEMBLY_PLANE").CalibrationParamValue, true);
            var width = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("WIDTH").CalibrationParamValue);
            var height = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("HEIGHT").CalibrationParamValue);
            panelWidth = plane == RoofingAssemblyPlane.Horizontal ? width : height;
            panelHeight = plane == RoofingAssemblyPlane.Horizontal ? height : width;
            leftMargin = calculatingOutlineLayer.OutlineLayerCalibrationDefByName("LEFT_MARGIN").CalibrationParamValueAsInteger;
            rightMargin = calculatingOutlineLayer.OutlineLayerCalibrationDefByName("RIGHT_MARGIN").CalibrationParamValueAsInteger;
            upperMargin = calculatingOutlineLayer.OutlineLayerCalibrationDefByName("UPPER_MARGIN").CalibrationParamValueAsInteger;
            bottomMargin = calculatingOutlineLayer.OutlineLayerCalibrationDefByName("BOTTOM_MARGIN").CalibrationParamValueAsInteger;
            minDistance = calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MINDISTANCE").CalibrationParamValueAsInteger;
        }

        /// <summary>
        /// A panel fits when the panel widened by the margins lies inside the contour with no gap
        /// corner in it and no corner in a gap. The margins may reach the contour, so their corners
        /// are taken one unit in.
        /// </summary>
        private bool Fits(DmdOutline outline, double x, double y)
        {
            var area = new Rect(x - leftMargin + 1, y - bottomMargin + 1, panelWidth + leftMargin + rightMargin - 2, panelHeight + bottomMargin + upperMargin - 2);
            var corners = new[] { area.TopLeft, area.TopRight, area.BottomRight, area.BottomLeft };
            return corners.All(c => DemandOperations.PointInsideOutline(outline, c))
                && !outline.GapShapes.Any(g => g.DmdPoints.Any(p => p.X > area.Left && p.X < area.Right && p.Y > area.Top && p.Y < area.Bottom));
        }

        private void PrepareElements()
        {
            var outline = calculatingOutlineLayer.DmdOutline;
            int limit = optimizingArguments == null ? 0 : optimizingArguments.Select(a => a.Count).FirstOrDefault(c => c > 0);
            // Panels placed on the other outlines count against the limit.
            double placed = calculatingOutlineLayer.ObjectMaterial.ResultsSheetList.Sum(t => t.Quantity);
            Rect dim = DemandOperations.OutlineDimension(outline);
            for (double y = dim.Y + bottomMargin; y + panelHeight <= dim.Bottom - upperMargin; y += panelHeight + minDistance)
            {
                for (double x = dim.X + leftMargin; x + panelWidth <= dim.Right - rightMargin; x += panelWidth + minDistance)
                {
                    if (limit > 0 && placed >= limit)
                    {
                        return;
                    }
                    if (Fits(outline, x, y))
                    {
                        ReqItemFactory.CreatePvPanel(calculatingOutlineLayer, new Point(x, y));
                        placed++;
                    }
                }
            }
        }

        public override bool Optimize(DmdOutlinesLayer OutlineLayer)
        {
            bool result = base.Optimize(OutlineLayer);
            try
            {
                DeleteResults(OutlineLayer);
                this.PrepareElements();
                var objectMaterial = OutlineLayer.ObjectMaterial;
                if (objectMaterial != null)
                {
                    objectMaterial.RaiseChange();
                }
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
    }
}
