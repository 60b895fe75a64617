/*
 * Lays roof tiles over an outline layer on a regular grid. Calibration values read by name from
 * the layer set the tile sizes, the edge finishes, the first-row shift, a coverage threshold and
 * the horizontal direction. PrepareGrid trims the outline's bounding rectangle and fixes the cell
 * counts and slot sizes. GenerateTiles then walks that grid and asks ReqItemFactory for a tile at
 * each cell it keeps. Optimize runs the two steps in that order, because GenerateTiles reads the
 * area, counts and slots that PrepareGrid leaves in fields.
 */
using System;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptRoofTiles : OptBase
    {
        /// <summary>
        /// The minimum effective size plus the slot gives the grid step. The maximum size is used
        /// only to count cells when the default slot is in force.
        /// </summary>
        protected double minEffectiveWidth;
        protected double maxEffectiveWidth;
        protected double minEffectiveLength;
        protected double maxEffectiveLength;
        protected double unitWeight;
        protected double declaredNormM2;
        /// <summary>
        /// Extra spacing added to the minimum effective size of each cell. PrepareGrid either
        /// computes it or takes it from the layer's SlotX and SlotY.
        /// </summary>
        protected double slotWidth;
        protected double slotLength;
        /// <summary>
        /// A finish strip is cut off a side only when its flag is set and the outline has a
        /// straight edge on that side, as the edge checks below decide.
        /// </summary>
        protected bool usingBottomFinish = false, usingTopFinish = false, usingLeftFinish = false, usingRightFinish = false;        
        /// <summary>
        /// A percentage on a 0–100 scale of each cell that must be common area with the outline; a
        /// value of 0 or less turns the check off.
        /// </summary>
        protected double minimumCoverage;
        protected RoofingHelpers helper;
        protected double bottomFinishLength, topFinishLength, leftFinishWidth, rightFinishWidth;

        protected double firstRowPosition;
        protected RoofingAssemblyDirectionHorizontal hAssemblyDirection;

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            minEffectiveWidth = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_WIDTH").CalibrationParamValue);
            maxEffectiveWidth = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MAX_EFFECTIVE_WIDTH").CalibrationParamValue);
            minEffectiveLength = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_LENGTH").CalibrationParamValue);
            maxEffectiveLength = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MAX_EFFECTIVE_LENGTH").CalibrationParamValue);
            unitWeight = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("UNIT_WEIGHT").CalibrationParamValue);
            declaredNormM2 = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("DECLARED_NORM_M2").CalibrationParamValue);
            usingBottomFinish = Convert.ToBoolean(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("USING_BOTTOM_FINISH").CalibrationParamValue);
            usingTopFinish = Convert.ToBoolean(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("USING_TOP_FINISH").CalibrationParamValue);
            usingLeftFinish = Convert.ToBoolean(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("USING_LEFT_FINISH").CalibrationParamValue);
            usingRightFinish = Convert.ToBoolean(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("USING_RIGHT_FINISH").CalibrationParamValue);
            minimumCoverage = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MINIMUM_COVERAGE").CalibrationParamValue);
            bottomFinishLength = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("BOTTOM_FINISH_LENGTH").CalibrationParamValue);
            topFinishLength = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("TOP_FINISH_LENGTH").CalibrationParamValue);
            leftFinishWidth = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("LEFT_FINISH_WIDTH").CalibrationParamValue);
            rightFinishWidth = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("RIGHT_FINISH_WIDTH").CalibrationParamValue);

            firstRowPosition = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("FIRST_ROW_POSITION").CalibrationParamValue);

            // The direction is the only setting whose presence is checked first. It is parsed
            // ignoring case and defaults to FromRight.
            if (calculatingOutlineLayer.OutlineLayerCalibrationDefExists("HORIZONTAL_ASSEMBLY_DIRECTION"))
                hAssemblyDirection = (RoofingAssemblyDirectionHorizontal)Enum.Parse(typeof(RoofingAssemblyDirectionHorizontal), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("HORIZONTAL_ASSEMBLY_DIRECTION").CalibrationParamValue, true);
            else
                hAssemblyDirection = RoofingAssemblyDirectionHorizontal.FromRight;
        }

        /// <summary>
        /// Finds the outline point with the smallest X and reports whether the edge to either
        /// neighbour is vertical; returns false when no point is found. The next three checks do
        /// the same for largest X, smallest Y and largest Y.
        /// </summary>
        private bool LeftEdgeIsVertical()
        {
            bool result = false;
            DmdPoint p1 = EntityOperations.ShapeMinXPoint(calculatingOutlineLayer.DmdOutline.ContourShape);
            if (p1 != null)
            {
                DmdPoint prevPoint = p1.PrevPoint;
                DmdPoint nextPoint = p1.NextPoint;
                result = (EntityOperations.EdgeIsVertical(p1, prevPoint) || EntityOperations.EdgeIsVertical(p1, nextPoint));
            }
            return result;
        }

        private bool RightEdgeIsVertical()
        {
            bool result = false;
            DmdPoint p1 = EntityOperations.ShapeMaxXPoint(calculatingOutlineLayer.DmdOutline.ContourShape);
            if (p1 != null)
            {
                DmdPoint prevPoint = p1.PrevPoint;
                DmdPoint nextPoint = p1.NextPoint;
                result = (EntityOperations.EdgeIsVertical(p1, prevPoint) || EntityOperations.EdgeIsVertical(p1, nextPoint));
            }
            return result;
        }

        private bool BottomEdgeIsHorizontal()
        {
            bool result = false;
            DmdPoint p1 = EntityOperations.ShapeMinYPoint(calculatingOutlineLayer.DmdOutline.ContourShape);
            if (p1 != null)
            {
                DmdPoint prevPoint = p1.PrevPoint;
                DmdPoint nextPoint = p1.NextPoint;
                result = (EntityOperations.EdgeIsHorizontal(p1, prevPoint) || EntityOperations.EdgeIsHorizontal(p1, nextPoint));
            }
            return result;
        }

        private bool TopEdgeIsHorizontal()
        {
            bool result = false;
            DmdPoint p1 = EntityOperations.ShapeMaxYPoint(calculatingOutlineLayer.DmdOutline.ContourShape);
            if (p1 != null)
            {
                DmdPoint prevPoint = p1.PrevPoint;
                DmdPoint nextPoint = p1.NextPoint;
                result = (EntityOperations.EdgeIsHorizontal(p1, prevPoint) || EntityOperations.EdgeIsHorizontal(p1, nextPoint));
            }
            return result;
        }
        /// <summary>
        /// Set by PrepareGrid and read by GenerateTiles: rows counts cells across the width (X) and
        /// cols counts them along the height (Y).
        /// </summary>
        private Rect area;
        private int rows, cols;

        protected void PrepareGrid()
        {
            area = DemandOperations.OutlineDimension(calculatingOutlineLayer.DmdOutline);
            // Y moves by firstRowPosition − minEffectiveLength and the height grows by the
            // opposite amount, so Y + Height stays put. For example, minEffectiveLength 350 and
            // firstRowPosition 100 move Y back by 250 and add 250 to the height.
            if (firstRowPosition > 0)
                area = new Rect(area.Left, (area.Y - minEffectiveLength) + firstRowPosition, area.Width, area.Height + minEffectiveLength - firstRowPosition);

            // The left strip moves Left right and narrows the area, while the right strip only
            // narrows it. The bottom strip (the minimum-Y side) raises Y and shortens the area,
            // while the top strip only shortens it.
            if (usingLeftFinish && LeftEdgeIsVertical())
                area = new Rect(area.Left + leftFinishWidth, area.Y, area.Width - leftFinishWidth, area.Height);
            if (usingRightFinish && RightEdgeIsVertical())
                area = new Rect(area.Left, area.Y, area.Width - rightFinishWidth, area.Height);
            if (usingBottomFinish && BottomEdgeIsHorizontal())
                area = new Rect(area.Left, area.Y + bottomFinishLength, area.Width, area.Height - bottomFinishLength);
            if (usingTopFinish && TopEdgeIsHorizontal())
                area = new Rect(area.Left, area.Y, area.Width, area.Height - topFinishLength);
            
            if (calculatingOutlineLayer.UseDefaultSlot)
            {
                // Counts are rounded up from the maximum size. For example, width 1000 and
                // maxEffectiveWidth 300 give 3 by truncation, and the remainder of 100 makes it 4.
                rows = (int)((area.Right - area.Left) / maxEffectiveWidth);
                cols = (int)((area.Bottom - area.Top) / maxEffectiveLength);

                if ((area.Right - area.Left) % maxEffectiveWidth > 0) rows++;
                if ((area.Bottom - area.Top) % maxEffectiveLength > 0) cols++;

                // obliczony pas do zamowienia
                slotWidth = (int)((area.Right - area.Left) / rows) - minEffectiveWidth;
                if (slotWidth < 0) slotWidth = 0;
                slotLength = (int)((area.Bottom - area.Top) / cols) - minEffectiveLength;
                if (slotLength < 0) slotLength = 0;
                // Stores the computed slots on the layer, in the same properties the other branch
                // reads.
                calculatingOutlineLayer.SlotX = slotWidth;
                calculatingOutlineLayer.SlotY = slotLength;
            }
            else
            {
                slotWidth = calculatingOutlineLayer.SlotX;
                slotLength = calculatingOutlineLayer.SlotY;

                // Here the layer's slots fix the step (minimum + slot) and counts round up. For
                // example, width 1000 with a step of 250 gives exactly 4, and with a step of 300
                // gives 3 plus 1 for the remainder.
                rows = (int)((area.Right - area.Left) / (minEffectiveWidth + slotWidth)) ;
                cols = (int)((area.Bottom - area.Top) / (minEffectiveLength + slotLength)) ;
                if ((area.Right - area.Left) % (minEffectiveWidth + slotWidth) > 0) rows++;
                if ((area.Bottom - area.Top) % (minEffectiveLength + slotLength) > 0) cols++;
            }
        }

        /// <summary>
        /// Creates one tile item through the factory by type name, anchored at the point passed in.
        /// </summary>
        private void CreateRoofTile(double x, double y)
        {
            ReqItemFactory.CreateTile("Zalrator.BLL.DCalc.Enumeration.RqItemTile", calculatingOutlineLayer, new Point(x, y));
        }

        protected void GenerateTiles()
        {
            helper = new RoofingHelpers(calculatingOutlineLayer);

            // LayerOffsetX, or 0 when unset, moves the starting edge outward: it is added to the
            // right edge for FromRight and subtracted from the left edge otherwise.
            int offset = calculatingOutlineLayer.LayerOffsetX.HasValue ? calculatingOutlineLayer.LayerOffsetX.Value : 0;
            double x1, x2;
            for (int row = 0; row < rows; row++)
                for (int col = 0; col < cols; col++)
                {
                    // x1 is the cell's right edge and x2 its left edge. With FromRight, row 0
                    // starts at the right edge and each row steps left by minEffectiveWidth +
                    // slotWidth. For example, with X 0, width 1000, offset 0 and step 250, row 1
                    // spans 500..750.
                    if (hAssemblyDirection == RoofingAssemblyDirectionHorizontal.FromRight)
                    {
                        x1 = area.X + area.Width + offset - row * (minEffectiveWidth + slotWidth);
                        x2 = x1 - minEffectiveWidth - slotWidth;
                    }
                    else
                    {
                        x2 = (area.X - offset) + row * (minEffectiveWidth + slotWidth);
                        x1 = x2 + minEffectiveWidth + slotWidth;
                    }
                    // Along Y the cells always start at area.Y and step by minEffectiveLength +
                    // slotLength, whatever the horizontal direction.
                    double y1 = area.Y + col * (minEffectiveLength + slotLength);
                    double y2 = y1 + minEffectiveLength + slotLength;
                    // A tile is made only when RectOverlapOutline returns false for the cell,
                    // passed as left, low Y, right, high Y.
                    if (!helper.RectOverlapOutline(x2, y1, x1, y2))
                    {
                        if (minimumCoverage > 0.0)
                        {
                            // Coverage is common area over cell area times 100. For example, 30000
                            // common out of a 250×400 cell (100000) gives 30, so a threshold of 50
                            // skips the cell.
                            double common = helper.GetCommonArea(x2, y1, x1, y2);
                            double area = (x1 - x2) * (y2 - y1);
                            if (((common / area) * (double)100)<minimumCoverage)
                                continue;
                        }                        
                        // The tile is anchored at the cell's minimum-X, minimum-Y corner.
                        CreateRoofTile(x2, y1);
                    }
                }
        }

        public override bool Optimize(DmdOutlinesLayer OutlineLayer)
        {
            // The base result is replaced by true once every step finishes. An exception sets
            // result to false and is rethrown, so the caller sees the exception instead of a
            // return value.
            bool result = base.Optimize(OutlineLayer);
            try
            {
                DeleteResults(OutlineLayer);
                // The grid must be prepared before tiles are generated, since GenerateTiles reads
                // area, rows, cols and the slots set here.
                PrepareGrid();

                GenerateTiles();
                OutlineLayer.ObjectMaterial.RaiseChange();
                result = true;
            }
            catch (Exception)
            {
                result = false;
                throw;
            }

            return result;
        }
    }
}
