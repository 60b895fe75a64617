/*
 * Places PV panel mounts for the panels laid out on the outline's PV panel layer.
 * ReadCalibrationParams decides whether mounts go at the edges of each run of panels or in the
 * gaps between panels. Optimize then clears this layer's results and runs PrepareElements, which
 * splits each row of panels, keyed by exact Y, into runs via RowRanges. For each panel it picks,
 * it calls CreateMount twice: once near the panel's lower Y and once near its upper Y. Panels come
 * from the panel layer's current results, so that layer needs to be optimized first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DemandCalculator.Core;
using System.Windows;
using Zalrator.BLL.DCalc.Model;
using System.Collections.ObjectModel;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptPvMount : OptBase
    {
        /// <summary>
        /// X span of one run of panels in a row: From is the X of the first panel and To is the X
        /// of the last, both panel positions rather than the run's far edge.
        /// </summary>
        internal struct RowRange
        {
            public double From { get; set; }

            public double To { get; set; }
        }

        private PvMountPlace mountPlace;

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            // Parsed case-insensitively; a value that names no PvMountPlace member makes
            // Enum.Parse throw and stops the read.
            this.mountPlace = (PvMountPlace)Enum.Parse(typeof(PvMountPlace), this.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("PVMOUNT_PLACE").CalibrationParamValue, true);
        }

        /// <summary>
        /// Sorts the panels of one row by X and merges neighbours whose X positions differ by at
        /// most allowedDistance into one range. Example: X values 0, 1000, 2000 and 5000 with
        /// allowedDistance 2000 give gaps of 1000, 1000 and 3000, hence ranges 0..2000 and
        /// 5000..5000. A null or empty collection gives no ranges; otherwise yposition must match
        /// at least one panel, or indexing the first sorted panel throws.
        /// </summary>
        internal static List<RowRange> RowRanges(ObservableCollection<ReqUsage> panels, double yposition, double allowedDistance)
        {
            var result = new List<RowRange>();
            if (panels == null || panels.Count == 0)
                return result;
            var sortedpanels = panels.Where(p => p.PositionY == yposition).OrderBy(x => x.PositionX).ToArray();
            var range = new RowRange() { From = sortedpanels[0].PositionX, To = sortedpanels[0].PositionX };
            for (int i = 1; i < sortedpanels.Length; i++)
            {
                var current = sortedpanels[i];
                var prev = sortedpanels[i - 1];
                var distance = current.PositionX - prev.PositionX;
                if (distance <= allowedDistance)
                {
                    range.To = current.PositionX;
                }
                else
                {
                    result.Add(range);

                    range = new RowRange() { From = current.PositionX, To = current.PositionX };

                }
            }
            result.Add(range);
            return result;
        }

        private void PrepareElements()
        {
            var optLayer = this.calculatingOutlineLayer.DmdOutline.DmdOutlinesLayers.Where(p => p.OptimizingProductRef?.DmdMaterialDefinitionID == (int)ProductTypeEnum.PV_PANEL).FirstOrDefault();
            if (optLayer == null)
            {
                throw new ArgumentException("No PV Panel layer found");
            }


            var assemblyPlane = (RoofingAssemblyPlane)Enum.Parse(typeof(RoofingAssemblyPlane), optLayer.OutlineLayerCalibrationDefByName("ASSEMBLY_PLANE").CalibrationParamValue, true);

            var width = Convert.ToInt32(optLayer.OutlineLayerCalibrationDefByName("WIDTH").CalibrationParamValue);
            var height = Convert.ToInt32(optLayer.OutlineLayerCalibrationDefByName("HEIGHT").CalibrationParamValue);

            var leftMargin = optLayer.OutlineLayerCalibrationDefByName("LEFT_MARGIN").CalibrationParamValueAsInteger;
            var rightMargin = optLayer.OutlineLayerCalibrationDefByName("RIGHT_MARGIN").CalibrationParamValueAsInteger;
            var upperMargin = optLayer.OutlineLayerCalibrationDefByName("UPPER_MARGIN").CalibrationParamValueAsInteger;
            var bottomMargin = optLayer.OutlineLayerCalibrationDefByName("BOTTOM_MARGIN").CalibrationParamValueAsInteger;
            double minDistance = optLayer.OutlineLayerCalibrationDefByName("MINDISTANCE").CalibrationParamValueAsInteger;

            // With a vertical assembly plane the panel is turned, so width and height swap places
            // as the along-row and across-row sizes.
            var panelWidth = assemblyPlane == RoofingAssemblyPlane.Horizontal ? width : height;
            var panelHeight = assemblyPlane == RoofingAssemblyPlane.Horizontal ? height : width;
            try
            {
                var usages = optLayer.ResultsList;
                foreach (var y in usages.Select(p => p.PositionY).Distinct().ToList())
                {
                    var mountPlaceList = new List<double>();
                    // Panels whose X positions are up to twice the panel width apart stay in one
                    // run; with width 1000, panels at 0 and 2000 form one run, but panels at 0 and
                    // 2100 form two.
                    var ranges = RowRanges(usages, y, panelWidth * 2);

                    foreach (var rr in ranges)
                    {
                        double minPanelX = rr.From;
                        double maxPanelX = rr.To;


                        if (this.mountPlace == PvMountPlace.Edge)
                        {
                            // A single-panel run has From equal to To. It matches both branches,
                            // so it gets the left-edge and the right-edge pairs.
                            foreach (var p in usages.Where(p => p.PositionY == y && (p.PositionX == minPanelX || p.PositionX == maxPanelX)).ToList())
                            {
                                if (p.PositionX == minPanelX)
                                {
                                    // The left-edge pair sits at the panel's own X, one mount 100
                                    // above its Y and one at its Y plus panelHeight minus 200.
                                    Point point1 = new System.Windows.Point(p.PositionX, p.PositionY + 100);
                                    this.CreateMount(point1);
                                    point1 = new System.Windows.Point(p.PositionX, p.PositionY - 200 + panelHeight);
                                    this.CreateMount(point1);
                                }
                                if (p.PositionX == maxPanelX)
                                {
                                    // The right-edge pair is 100 inside the run's far edge, taken
                                    // as the last panel's X plus panelWidth.
                                    Point point1 = new System.Windows.Point(p.PositionX + panelWidth - 100, p.PositionY + 100);

                                    this.CreateMount(point1);
                                    point1 = new System.Windows.Point(p.PositionX + panelWidth - 100, p.PositionY - 200 + panelHeight);
                                    this.CreateMount(point1);
                                }
                            }
                        }
                        else
                        {
                            // These are the start X values of every run in the row; the first
                            // panel of a run gets no mount before it, because the run has no panel
                            // on that side.
                            var begins = ranges.Select(x => x.From).ToList();
                            foreach (var p in usages.Where(p => p.PositionY == y && !begins.Contains(p.PositionX) && (p.PositionX >= rr.From && p.PositionX <= rr.To)).ToList())
                            {
                                // The mount X is half of minDistance plus 50 below the panel's X.
                                // Example: a panel at X 1020 with minDistance 20 gives 1020 − 10 −
                                // 50 = 960. A run of n panels therefore gets 2(n−1) mounts.
                                Point point1 = new System.Windows.Point(p.PositionX - (minDistance / 2) - 50, p.PositionY + 100);

                                this.CreateMount(point1);
                                point1 = new System.Windows.Point(p.PositionX - (minDistance / 2) - 50, p.PositionY + panelHeight - 200);
                                this.CreateMount(point1);
                            }
                        }
                    }
                    
                }


            }
            catch (Exception)
            {

                // Rethrows unchanged, so the catch in Optimize turns the failure into a false
                // result.
                throw;
            }

        }

        private void CreateMount(System.Windows.Point point1)
        {
            var ru = ReqItemFactory.CreatePvAccessory("Zalrator.BLL.DCalc.Enumeration.ReqItemPvAcc", this.calculatingOutlineLayer, point1);
            var points = new System.Windows.Point[4];
            // A diamond of four vertices, each 100 from the mount point along an axis; unlike the
            // bracket outline, the first vertex is not repeated at the end.
            points[0] = new System.Windows.Point(0, 100);
            points[1] = new System.Windows.Point(100, 0);
            points[2] = new System.Windows.Point(0, -100);
            points[3] = new System.Windows.Point(-100, 0);

            ru.Pattern = MetadataOperation.ArrayToPattern(points);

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
            catch (Exception ex)
            {
                // A missing panel layer, bad calibration values and any other exception all give
                // false here, replacing the result of base.Optimize.
                result = false;
            }
            return result;
        }
    }
}
