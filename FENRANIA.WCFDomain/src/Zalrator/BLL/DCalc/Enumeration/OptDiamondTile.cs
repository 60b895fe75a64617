/*
 * Lays a staggered grid of diamond tiles over a layer's outline and creates one item per accepted
 * cell. Optimize runs base.Optimize and DeleteResults, then PrepareGrid fills the shared begin/end
 * fields from the outline's bounding box. GenerateTiles then walks rows between those bounds, asks
 * DoCreateTile about each cell and creates accepted ones through CreateDiamondTile. PrepareGrid
 * must run before GenerateTiles, and both rely on tileSize and the four ending methods set in
 * ReadCalibrationParams.
 */
using System;
using System.Linq;
using Zalrator.BLL.DCalc.Model;
using System.Windows;
using FENRANIA.WCFDomain.Helpers;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptDiamondTile : OptBase
    {

        /// <summary>
        /// Tile width and height in outline units. Halves use integer division, so 25 gives 12.
        /// </summary>
        private int tileSize;

        /// <summary>
        /// Ending method per side. FillSpace widens the grid by half a tile on that side and lets
        /// DoCreateTile accept cells that reach past the contour there.
        /// </summary>
        private DiamondTileAssembly leftTileAssembly;
        private DiamondTileAssembly rightTileAssembly;
        private DiamondTileAssembly topTileAssembly;
        private DiamondTileAssembly bottomTileAssembly;

        /// <summary>
        /// Grid bounds in outline coordinates, written by PrepareGrid and read by GenerateTiles.
        /// </summary>
        private int beginX;
        private int endX;
        private int beginY;
        private int endY;
        /// <summary>
        /// FromRight makes each row run from endX down to beginX; any other value runs from beginX
        /// up to endX.
        /// </summary>
        protected RoofingAssemblyDirectionHorizontal hAssemblyDirection;

        public OptDiamondTile() { }

        /// <summary>
        /// Reads the layer's named calibration values. Int32.Parse and Enum.Parse throw when a
        /// value does not parse, and enum names match without regard to case.
        /// </summary>
        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            tileSize = Int32.Parse(base.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("TILE_SIZE").CalibrationParamValue);
            hAssemblyDirection = (RoofingAssemblyDirectionHorizontal)Enum.Parse(typeof(RoofingAssemblyDirectionHorizontal), base.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("HORIZONTAL_ASSEMBLY_DIRECTION").CalibrationParamValue, true);
            leftTileAssembly = (DiamondTileAssembly)Enum.Parse(typeof(DiamondTileAssembly), base.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("LEFT_ENDING_METHOD").CalibrationParamValue, true);
            rightTileAssembly = (DiamondTileAssembly)Enum.Parse(typeof(DiamondTileAssembly), base.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("RIGHT_ENDING_METHOD").CalibrationParamValue, true);
            topTileAssembly = (DiamondTileAssembly)Enum.Parse(typeof(DiamondTileAssembly), base.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("TOP_ENDING_METHOD").CalibrationParamValue, true);
            bottomTileAssembly = (DiamondTileAssembly)Enum.Parse(typeof(DiamondTileAssembly), base.calculatingOutlineLayer.OutlineLayerCalibrationDefByName("BOTTOM_ENDING_METHOD").CalibrationParamValue, true);
        }

        /// <summary>
        /// Sets the grid to the outline's bounding box in whole units, then pushes each FillSpace
        /// side out by half a tile. Example: with tileSize 40 and the box starting at X 100,
        /// FillSpace on the left gives beginX 80. Bottom lowers beginY and top raises endY.
        /// </summary>
        private void PrepareGrid()
        {
            int d = tileSize / 2;

            beginX = 0;
            beginY = 0;
            endX = 0;
            endY = 0;
            System.Windows.Rect dim = DemandOperations.OutlineDimension(calculatingOutlineLayer.DmdOutline);
            beginX = (int)Math.Round(dim.X, 0);
            endX = (int)Math.Round(dim.X + dim.Width, 2);
            beginY = (int)Math.Round(dim.Y, 0);
            endY = (int)Math.Round(dim.Y + dim.Height, 0);

            if (leftTileAssembly == DiamondTileAssembly.FillSpace)
                beginX -= d;
            if (rightTileAssembly == DiamondTileAssembly.FillSpace)
                endX += d;
            beginY = (int)Math.Round(dim.Y, 0);
            if (bottomTileAssembly == DiamondTileAssembly.FillSpace)
                beginY -= d;
            if (topTileAssembly == DiamondTileAssembly.FillSpace)
                endY += d;
        }

        /// <summary>
        /// Tests four corners of the diamond anchored at (x, y): left and right at mid height,
        /// "bottom" at y + tileSize and "top" at y. Example: tileSize 40 at (100,200) gives
        /// (100,220), (140,220), (120,240) and (120,200). Each corner is checked against the
        /// outline, its holes and its contour.
        /// </summary>
        private bool DoCreateTile(bool leftEdge, bool rightEdge, bool topEdge, bool bottomEdge, int x, int y)
        {
            System.Windows.Point p1 = new System.Windows.Point(x, y + tileSize / 2), p2 = new System.Windows.Point(x + tileSize, y + tileSize / 2), p3 = new System.Windows.Point(x + tileSize / 2, y + tileSize), p4 = new System.Windows.Point(x + tileSize / 2, y);
            
            bool inLeft = DemandOperations.PointInsideOutline(calculatingOutlineLayer.DmdOutline, p1), inRight = DemandOperations.PointInsideOutline(calculatingOutlineLayer.DmdOutline, p2), inBottom = DemandOperations.PointInsideOutline(calculatingOutlineLayer.DmdOutline, p3), inTop = DemandOperations.PointInsideOutline(calculatingOutlineLayer.DmdOutline, p4);
            bool inHoleLeft = DemandOperations.PointInsideOutlineHoles(calculatingOutlineLayer.DmdOutline, p1), inHoleRight = DemandOperations.PointInsideOutlineHoles(calculatingOutlineLayer.DmdOutline, p2), inHoleBottom = DemandOperations.PointInsideOutlineHoles(calculatingOutlineLayer.DmdOutline, p3), inHoleTop = DemandOperations.PointInsideOutlineHoles(calculatingOutlineLayer.DmdOutline, p4);
            bool inContourLeft = DemandOperations.PointInsideContourOutline(calculatingOutlineLayer.DmdOutline, p1), inContourRight = DemandOperations.PointInsideContourOutline(calculatingOutlineLayer.DmdOutline, p2), inContourBottom = DemandOperations.PointInsideContourOutline(calculatingOutlineLayer.DmdOutline, p3), inContourTop = DemandOperations.PointInsideContourOutline(calculatingOutlineLayer.DmdOutline, p4);

            int sumInHoles = (inHoleLeft ? 1 : 0) + (inHoleRight ? 1 : 0) + (inHoleTop ? 1 : 0) + (inHoleBottom ? 1 : 0);
            int sumContour =
                (inContourLeft ? 1 : 0) + (inContourRight ? 1 : 0) + (inContourTop ? 1 : 0) + (inContourBottom ? 1 : 0);
            int sum = (inLeft ? 1 : 0) + (inRight ? 1 : 0) + (inTop ? 1 : 0) + (inBottom ? 1 : 0);

            // Rules are tried in order and the first match decides. All corners in holes rejects.
            // A FillSpace side whose corner is outside the contour accepts when any corner is
            // inside the outline and the cell is flagged as that edge. A FillSpace side also
            // accepts when the opposite corner is inside the contour. Otherwise a cell is accepted
            // when all four corners are inside the outline, or all four are inside the contour
            // with only some inside the outline.
            if (sumInHoles == 4)
                return false;
            if (leftTileAssembly == DiamondTileAssembly.FillSpace && !inContourLeft && sum > 0 && leftEdge)
                return true;
            else if (rightTileAssembly == DiamondTileAssembly.FillSpace && !inContourRight && sum > 0 && rightEdge)
                return true;
            else if (topTileAssembly == DiamondTileAssembly.FillSpace && !inContourTop && sum > 0 && topEdge)
                return true;
            else if (bottomTileAssembly == DiamondTileAssembly.FillSpace && !inContourBottom && sum > 0 && bottomEdge)
                return true;

            else if (leftTileAssembly == DiamondTileAssembly.FillSpace && inContourRight)
                return true;
            else if (rightTileAssembly == DiamondTileAssembly.FillSpace && inContourLeft)
                return true;
            else if (topTileAssembly == DiamondTileAssembly.FillSpace && inContourBottom)
                return true;
            else if (bottomTileAssembly == DiamondTileAssembly.FillSpace && inContourTop)
                return true;

            else if (sum == 4)
                return true;
            else if (sumContour == 4 && sum > 0 && sum < 4)
                return true;
            return false;
        }

        /// <summary>
        /// Rows advance half a tile in Y and cells a whole tile in X. The row counter starts at 1,
        /// so the first row and every second row after it shift half a tile in X, and neighbouring
        /// rows interlock. Example with tileSize 40, beginX 0 and beginY 0, left to right: row 1 at
        /// Y 0 anchors X 20, 60 and on, and row 2 at Y 20 anchors X 0, 40 and on.
        /// </summary>
        private void GenerateTiles()
        {
            int y = beginY, i = 0;
            bool leftEdge = false;
            bool rightEdge = false;
            bool topEdge = false;
            bool bottomEdge = false;

            // Converted once and reused for every cell's FindBounds call.
            var contour = MetadataOperation.ConvertDmdPointsToSysPoints(calculatingOutlineLayer.DmdOutline.ContourShape.DmdPoints).ToArray();

            while (y < endY)
            {
                ++i;
                int x;
                int limitX;
                int incX = tileSize;


                if (hAssemblyDirection == RoofingAssemblyDirectionHorizontal.FromRight)
                {
                    x = endX;
                    limitX = beginX;
                    incX = -tileSize;
                }
                else
                {
                    x = beginX;
                    limitX = endX;
                }

                bool dd = i % 2 == 1;
                while (incX > 0 ? x < limitX : x > limitX)
                {
                    int x1 = x;
                    int y1 = y;
                    if (dd)
                    {
                        x1 = x + tileSize / 2;
                    }

                    var bounds = GeometryUtils.FindBounds(x1, y1, contour);

                    // Edge flags compare the contour bounds found for this cell with the cell's
                    // span. Going from the right, x1 is the cell's right side and the span reaches
                    // one tile to its left.
                    if (hAssemblyDirection == RoofingAssemblyDirectionHorizontal.FromLeft)
                    {
                        leftEdge = bounds.Left >= x1;
                        rightEdge = bounds.Right <= x1 + tileSize;
                    }
                    else
                    {
                        rightEdge = bounds.Right <= x1;
                        leftEdge = bounds.Left >= x1 - tileSize;
                    }

                    topEdge = bounds.Top <= y1 + tileSize;
                    bottomEdge = bounds.Bottom >= y1;
                    if (DoCreateTile(leftEdge, rightEdge, topEdge, bottomEdge, x1, y1))
                    {
                        CreateDiamondTile(x1, y1);
                    }
                    x += incX;
                }
                y += tileSize / 2;
            }
        }

        /// <summary>
        /// The factory receives the item type by name plus the anchor point, and the new item's
        /// pattern comes from ReqItemDiamond.DefaultPattern. Any exception is caught and ignored,
        /// so a failing cell is skipped and the walk continues.
        /// </summary>
        private void CreateDiamondTile(int x, int y)
        {
            try
            {
                ReqUsage cureq = ReqItemFactory.CreateDiamondTile("Zalrator.BLL.DCalc.Enumeration.ReqItemDiamond", calculatingOutlineLayer, new System.Windows.Point(x, y));
                cureq.Pattern = MetadataOperation.ArrayToPattern(ReqItemDiamond.DefaultPattern(cureq));
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// The value from base.Optimize is overwritten. The method returns true once the tiles are
        /// built and the material change is raised; otherwise it sets false and rethrows.
        /// DeleteResults runs before the grid is prepared, so it acts before any new tile exists.
        /// </summary>
        public override bool Optimize(DmdOutlinesLayer OutlineLayer)
        {
            bool bResult = false;
            bResult = base.Optimize(OutlineLayer);
            try
            {
                this.DeleteResults(OutlineLayer);
                this.PrepareGrid();
                this.GenerateTiles();

                OutlineLayer.ObjectMaterial.RaiseChange();

                bResult = true;
            }
            catch (Exception)
            {
                bResult = false;
                throw;
            }

            return bResult;
        }
    }
}
