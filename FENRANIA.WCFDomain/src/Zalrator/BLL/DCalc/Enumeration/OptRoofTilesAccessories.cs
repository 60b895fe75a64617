/*
 * Builds roof-tile accessory items along the edges of an outline layer. Optimize runs the base
 * step and DeleteResults, then calls PrepareElements. PrepareElements puts the two end points of
 * each segment into the GeneratorEdge made in the constructor as P1 and P2, then calls Generate.
 * The handler subscribed in the constructor reads P1 and P2 back, works out how many tiles the
 * edge needs and the slot between them, and places them through CreateRoofTile. Which edges get
 * tiles depends on the edge direction and on the roof tile type read in ReadCalibrationParams. The
 * rows, cols and slot fields are rewritten for every edge.
 */
using System;
using System.Windows;
using System.ComponentModel.DataAnnotations;
using Zalrator.BLL.DCalc.Model;
using DemandCalculator.Core;
using System.Globalization;
namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptRoofTilesAccessories : OptBase
    {
        /// <summary>
        /// Calibration sizes: a min size plus its slot is the step between tiles, and a max size
        /// sets how many tiles an edge needs when the default slot is used.
        /// </summary>
        protected Double minEffectiveWidth;
        protected Double maxEffectiveWidth;
        protected Double minEffectiveLength;
        protected Double maxEffectiveLength;
        protected Double unitWeight;
        protected RoofTileType roofTileType;
        /// <summary>
        /// Gap added after each tile along an edge, either computed per edge or taken from the
        /// layer's SlotX/SlotY.
        /// </summary>
        protected Double slotWidth;
        protected Double slotLength;
        protected Double firstRowPosition;

        /// <summary>
        /// Recreated for every edge by the generate handler.
        /// </summary>
        protected RoofingHelpers helper;

        private Double ConvertToDouble(String value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            string sep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            value = value.Replace(",", sep);
            value = value.Replace(".", sep);
            return Double.Parse(value);
        }


        /// <summary>
        /// Typed view of the inherited materialGenerator; the "as" cast yields null if the
        /// generator is of another type.
        /// </summary>
        public GeneratorEdge RoofTilesAccessoriesMaterialGenerator
        {
            get{return materialGenerator as GeneratorEdge;}
        }

        public OptRoofTilesAccessories()
            : base()
        {
            materialGenerator = new GeneratorEdge(this);
            // The generator itself places nothing; all tile placement happens in this handler.
            materialGenerator.GenerateEvent += new GenerateHandler(materialGenerator_GenerateEvent);
        }

        /// <summary>
        /// Handles one edge: it counts tiles from the edge length, fixes the slot, then emits tiles
        /// only for the matching pair of edge direction and roof tile type.
        /// </summary>
        void materialGenerator_GenerateEvent(object sender)
        {
            GeneratorEdge generator = sender as GeneratorEdge;

            Point p1 = generator.P1;
            Point p2 = generator.P2;

            helper = new RoofingHelpers(calculatingOutlineLayer);

            Double length = MathAlgorithms.Dist(generator.P1, generator.P2);

            // Default slot: the tile count is the length divided by the max size, rounded up. The
            // slot then stretches the tiles so that they fill the edge evenly.
            if (calculatingOutlineLayer.UseDefaultSlot)
            {
                rows = (int)(length / maxEffectiveWidth);
                cols = (int)(length / maxEffectiveLength);
                if (length % maxEffectiveWidth > 0)
                    rows++;

                if (length % maxEffectiveLength > 0)
                    cols++;
                
                // Example: length 1000 and maxEffectiveWidth 300 give rows 3, plus 1 for the
                // remainder 100, so 4. Then (int)(1000 / 4) = 250, and with minEffectiveWidth 240
                // the slot is 10, so 4 tiles at step 250 fill the edge exactly. A negative slot is
                // clamped to 0.
                slotWidth = (int)(length / rows) - minEffectiveWidth;
                if (slotWidth < 0) slotWidth = 0;
                slotLength = (int)(length / cols) - minEffectiveLength;
                if (slotLength < 0) slotLength = 0;
                // The computed slots are stored on the layer, so a later run with UseDefaultSlot
                // off starts from them.
                calculatingOutlineLayer.SlotX = slotWidth;
                calculatingOutlineLayer.SlotY = slotLength;
            }
            else
            {
                slotWidth = calculatingOutlineLayer.SlotX;
                slotLength = calculatingOutlineLayer.SlotY;
                // Fixed slot: the count is the length over the step, rounded up. Example: length
                // 1000 and step 240 + 20 = 260 give 3 with remainder 220, so 4 tiles, and the last
                // one ends at 1040, past the edge end.
                rows = (int)(length / (minEffectiveWidth + slotWidth));
                cols = (int)(length / (minEffectiveLength + slotLength));

                if (length % (minEffectiveWidth + slotWidth) > 0)
                    rows++;

                if (length % (minEffectiveLength + slotLength)>0)
                    cols++;
            }

            //Przypadek krawędzi pionowych
            if (DemandCalculator.Core.Math.EdgeIsVertical(p1, p2)) 
            {
                //Obsluga pokrycia bocznego
                if (roofTileType == RoofTileType.Side || roofTileType == RoofTileType.SideLeft)
                {
                    // Tiles go from the end with the smaller Y toward larger Y. Point is a struct,
                    // so moving startPoint leaves p1 and p2 unchanged.
                    Point startPoint= p1.Y < p2.Y ? p1 : p2;
                    for (int i = 0; i < cols; i++)
                    {
                        CreateRoofTile(startPoint.X, startPoint.Y);
                        startPoint.Y += minEffectiveLength + slotLength;                        
                    }
                }
            }

            // This check is separate from the one above, so a Side edge passes both and gets two
            // columns: one at the edge X and one a full step to the lower-X side.
            if (DemandCalculator.Core.Math.EdgeIsVertical(p1, p2))
            {
                //Obsluga pokrycia bocznego
                if (roofTileType == RoofTileType.Side || roofTileType == RoofTileType.SideRight)
                {
                    Point startPoint = p1.Y < p2.Y ? p1 : p2;

                    for (int i = 0; i < cols; i++)
                    {
                        // The tile is shifted by one width plus slot so that this column lies on
                        // the lower-X side of the edge.
                        CreateRoofTile(startPoint.X - minEffectiveWidth - slotWidth, startPoint.Y);
                        startPoint.Y += minEffectiveLength + slotLength;
                    }
                }
            }

            //Przypadek krawędzi poziomych
            if (DemandCalculator.Core.Math.EdgeIsHorizontal(p1, p2))
            {
                //Obsluga pokrycia kalenicy
                if (roofTileType == RoofTileType.Ridge)
                {
                    // Horizontal edges step along X using rows, while vertical edges use cols.
                    // Both counts come from the same edge length.
                    Point startPoint = p1.X < p2.X ? p1 : p2;
                    for (int i = 0; i < rows; i++)
                    {
                        CreateRoofTile(startPoint.X, startPoint.Y);
                        startPoint.X += minEffectiveWidth + slotWidth;
                    }
                }
            }

            if (DemandCalculator.Core.Math.EdgeIsHorizontal(p1, p2))
            {
                //Obsluga pokrycia okapu
                if (roofTileType == RoofTileType.Eaves)
                {
                    // Eaves tiles are placed exactly as Ridge tiles are.
                    Point startPoint = p1.X < p2.X ? p1 : p2;
                    for (int i = 0; i < rows; i++)
                    {
                        CreateRoofTile(startPoint.X, startPoint.Y);
                        startPoint.X += minEffectiveWidth + slotWidth;
                    }
                }
            }

        }

        /// <summary>
        /// Adds one tile item to the layer being calculated at the given point. The string names
        /// the kind of item that ReqItemFactory creates.
        /// </summary>
        private void CreateRoofTile(double x, double y)
        {
            ReqItemFactory.CreateTile(
                "Zalrator.BLL.DCalc.Enumeration.RqItemTile",
                calculatingOutlineLayer,
                new Point(
                    x, y));
        }

        /// <summary>
        /// The base parameters are read first. ROOF_TILE_TYPE is matched case-insensitively, and
        /// Enum.Parse throws on a name that RoofTileType lacks.
        /// </summary>
        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();

            minEffectiveWidth = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_WIDTH").CalibrationParamValue);
            maxEffectiveWidth = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MAX_EFFECTIVE_WIDTH").CalibrationParamValue);
            minEffectiveLength = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_LENGTH").CalibrationParamValue);
            maxEffectiveLength = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("MAX_EFFECTIVE_LENGTH").CalibrationParamValue);
            unitWeight = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("UNIT_WEIGHT").CalibrationParamValue);
            firstRowPosition = EntityOperations.ConvertToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("FIRST_ROW_POSITION").CalibrationParamValue);
            roofTileType = (RoofTileType)Enum.Parse(typeof(RoofTileType), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("ROOF_TILE_TYPE").CalibrationParamValue, true);
        }

        private Rect area;
        /// <summary>
        /// Set by the generate handler for the current edge and read by its placement loops.
        /// </summary>
        private Int32 rows;
        private Int32 cols;


        /// <summary>
        /// Segments whose end point IDs are not found in the outline are skipped. P1 and P2 must be
        /// set before each Generate call, because the handler reads them from the generator.
        /// </summary>
        private void PrepareElements()
        {
            DmdOutline outline = calculatingOutlineLayer.DmdOutline;
            foreach (DmdSegment segment in calculatingOutlineLayer.SegmentList)
            {
                DmdPoint point1 = outline.GetPointByID(segment.DmdPoint1ID);
                DmdPoint point2 = outline.GetPointByID(segment.DmdPoint2ID);
                if (point1 != null && point2 != null)
                {
                    RoofTilesAccessoriesMaterialGenerator.P1 = MetadataOperation.ConvertDmdPointToSysPoint(point1);
                    RoofTilesAccessoriesMaterialGenerator.P2 = MetadataOperation.ConvertDmdPointToSysPoint(point2);

                    //Uruchomienie generatora
                    RoofTilesAccessoriesMaterialGenerator.Generate(calculatingOutlineLayer.DmdOutline);
                }
            }
        }

        /// <summary>
        /// Rebuilds this layer's tiles. Any exception from deleting, generating or notifying is
        /// caught and reported as false, and the base result is overwritten either way.
        /// </summary>
        public override bool Optimize(DmdOutlinesLayer OutlineLayer)
        {
            bool result = base.Optimize(OutlineLayer);
            try
            {
                DeleteResults(OutlineLayer);
                PrepareElements();
                DmdObjectMaterial oMaterial = OutlineLayer.ObjectMaterial;
                if (oMaterial != null)
                {
                    // Notification is skipped when the layer has no object material.
                    oMaterial.RaiseChange(); //informuje o przeliczeniu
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
