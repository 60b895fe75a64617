/*
 * Lays insulation pieces over a roof outline in horizontal bands. PrepareCuttingPanels slices the
 * outline's bounding box into bands of the calibrated effective width, shifted by the layer
 * offset. It also records, for each band, where a gap shape crosses the band's full height.
 * GenerateSheets walks the bands in order, asks the roofing helper for each band's sheet spans and
 * runs the sheet generator on them; the event handler splits each span around its holes and calls
 * CreateSheet for every solid stretch. CreateSheet fills a stretch with full, half or third
 * lengths or reusable scrap, and keeps piece ends away from the previous band's joints through
 * lastXDivision.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENRANIA.Localization;
using Zalrator.BLL.DCalc.Model;
using Zalrator.BLL.DCalc;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptInsulation : OptRoofings
    {
        /// <summary>
        /// Overall width read from TOTAL_WIDTH; the band pitch comes from effectiveWidth, not from
        /// this value.
        /// </summary>
        protected double totalWidth;

        /// <summary>
        /// Length of one full piece, which CreateSheet uses as the base for full, half and third
        /// lengths. The base value 0 makes CreateSheet stop on its first pass without creating any
        /// item, so subclasses that produce pieces override it.
        /// </summary>
        protected virtual double MaterialLength()
        {
            return 0;
        }
        public OptInsulation()
        {
            // Hooks the handler that splits a generated cutting panel around its holes and calls
            // CreateSheet for each solid stretch.
            materialGenerator.GenerateEvent += new GenerateHandler(generator_GenerateEvent);

        }

        /// <summary>
        /// Accepts either ',' or '.' as the decimal mark by replacing both with the current
        /// culture's separator, so "1.5" and "1,5" both give 1.5. Null or empty gives 0. A value
        /// holding both marks, such as "1,000.5", ends up with two separators, and Double.Parse
        /// throws FormatException.
        /// </summary>
        protected double ConvertToDouble(string value)
        {
            if (string.IsNullOrEmpty(value))
                return 0;

            string comma = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            value = value.Replace(",", comma);
            value = value.Replace(".", comma);
            return Double.Parse(value);
        }
        protected override void ReadCalibrationParams()
        {
            // Widths are read as whole numbers. EFFECTIVE_WIDTH is the band pitch and divisor in
            // PrepareCuttingPanels, so it must be read before that method runs and must be
            // non-zero.
            effectiveWidth = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
            totalWidth = Convert.ToInt32(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("TOTAL_WIDTH").CalibrationParamValue);
            // Parsed case-insensitively; a name outside the enum makes Enum.Parse throw.
            hAssemblyDirection = (RoofingAssemblyDirectionHorizontal)Enum.Parse(typeof(RoofingAssemblyDirectionHorizontal), calculatingOutlineLayer.OutlineLayerCalibrationDefByName("HORIZONTAL_ASSEMBLY_DIRECTION").CalibrationParamValue, true);
            lengthRounding = Convert.ToDouble(calculatingOutlineLayer.OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
        }



        protected override void PrepareCuttingPanels()
        {
            // Panels are rebuilt from scratch on every call.
            countourCuttingPanels.Clear();
            Rect outlineRect = DemandOperations.OutlineDimension(calculatingOutlineLayer.DmdOutline);
            // A missing layer offset counts as 0.
            int bandOffset = (calculatingOutlineLayer.LayerOffsetX == null ? 0 : calculatingOutlineLayer.LayerOffsetX).Value;
            // Band count is the height divided by the effective width, rounded up. Example: height
            // 1000 and width 300 give 3 whole bands plus a remainder of 100, so 4 bands.
            int itemCount = (int)(outlineRect.Height / this.effectiveWidth);
            if (outlineRect.Height % effectiveWidth > 0)
                itemCount++;
            // Clamps the offset to the bands' overhang past the outline. With 4 bands of 300 over
            // 1000 the overhang is 200, so an offset of 250 becomes a positive 200, which is then
            // written back to the layer.
            if (Math.Abs(bandOffset) > Math.Abs(outlineRect.Height - itemCount * effectiveWidth))
            {
                bandOffset = (int)Math.Abs(outlineRect.Height - itemCount * effectiveWidth);
            }
            calculatingOutlineLayer.LayerOffsetX = bandOffset;
            double y = 0;
            double h = 0;
            // Starts one width above, so the first y += h puts the first band at the outline top
            // minus the offset.
            y = outlineRect.Y - effectiveWidth - bandOffset;
            h = effectiveWidth;
            double lastel = outlineRect.Height % effectiveWidth;

            for (int i = 0; i < itemCount; i++)
            {
                double deltaY = effectiveWidth;

                // Only OptInsulationPanels shortens the last band to the remainder (100 in the
                // example). Other types keep a full-width last band.
                if (i == itemCount - 1 && lastel > 0 && this is OptInsulationPanels)
                    deltaY = lastel;

                y += h;
                CuttingPanel cp = new CuttingPanel(outlineRect.X, y, outlineRect.X + outlineRect.Width, y + deltaY);
                countourCuttingPanels.Add(cp);

                foreach (DmdShape hole in calculatingOutlineLayer.DmdOutline.GapShapes)
                {
                    Rect holeRect = DemandOperations.ShapeDimention(hole);
                    // Clips the hole polygon to the band's strip across the hole's width. list2
                    // keeps the clipped points in polygon order for the intersection tests, while
                    // list is re-sorted by X descending.
                    List<Point> list = MathAlgorithms.SutherlandHodgman(new Rect(holeRect.Left, y, holeRect.Width, deltaY), MetadataOperation.ConvertDmdPointsToSysPoints(hole.DmdPoints));
                    List<Point> list2 = new List<Point>();
                    list2.AddRange(list);
                    list.Sort((p1, p2) =>
                    {
                        return p2.X.CompareTo(p1.X);
                    });

                    // Points lying on the band's top and bottom edges. They are only counted: a
                    // hole is recorded only when its clipped part touches each edge at two or more
                    // points, so it spans the whole band height.
                    List<Point> list11 = list.Where(p => p.Y == y).ToList();
                    list11.Sort((p1, p2) =>
                    {
                        return p1.X.CompareTo(p2.X);
                    });

                    List<Point> list12 = list.Where(p => p.Y == y + deltaY).ToList();
                    list12.Sort((p1, p2) =>
                    {
                        return p1.X.CompareTo(p2.X);
                    });

                    if (list11.Count > 1 && list12.Count > 1)
                    {
                        double left = 0;
                        double right = 0;

                        // Walks the vertices from the largest X down. It takes the first X whose
                        // vertical through the band, or the vertical one unit to its left, meets
                        // the clipped hole exactly twice with both hits on band edges. If no
                        // vertex qualifies, left stays 0.
                        for (int j = 0; j < list.Count; j++)
                        {
                            Point p1 = new Point(list[j].X, y);
                            Point p2 = new Point(list[j].X, y + deltaY);
                            List<Point> intersections = Polygons.FindPolygonIntersection(list2.ToArray(), p1, p2);
                            bool isNear = false;
                            if (intersections.Count == 2 && (intersections[0].Y == p1.Y || intersections[0].Y == p2.Y) && (intersections[1].Y == p1.Y || intersections[1].Y == p2.Y))
                                isNear = true;
                            else
                            {
                                p1 = new Point(list[j].X - 1, y);
                                p2 = new Point(list[j].X - 1, y + deltaY);
                                intersections = Polygons.FindPolygonIntersection(list2.ToArray(), p1, p2);
                                if (intersections.Count == 2 && (intersections[0].Y == p1.Y || intersections[0].Y == p2.Y) && (intersections[1].Y == p1.Y || intersections[1].Y == p2.Y))
                                    isNear = true;
                            }

                            if (isNear)
                            {
                                left = list[j].X;
                                break;
                            }
                        }


                        // Mirror scan from the smallest X upward, with its fallback one unit to
                        // the right; index 0 is never tested. If nothing qualifies, right stays 0.
                        for (int j = list.Count - 1; j > 0; j--)
                        {
                            Point p1 = new Point(list[j].X, y);
                            Point p2 = new Point(list[j].X, y + deltaY);
                            List<Point> intersections = Polygons.FindPolygonIntersection(list2.ToArray(), p1, p2);
                            bool isNear = false;
                            if (intersections.Count == 2 && (intersections[0].Y == p1.Y || intersections[0].Y == p2.Y) && (intersections[1].Y == p1.Y || intersections[1].Y == p2.Y))
                                isNear = true;
                            else
                            {
                                p1 = new Point(list[j].X + 1, y);
                                p2 = new Point(list[j].X + 1, y + deltaY);
                                intersections = Polygons.FindPolygonIntersection(list2.ToArray(), p1, p2);
                                if (intersections.Count == 2 && (intersections[0].Y == p1.Y || intersections[0].Y == p2.Y) && (intersections[1].Y == p1.Y || intersections[1].Y == p2.Y))
                                    isNear = true;
                            }

                            if (isNear)
                            {
                                right = list[j].X;
                                break;
                            }
                        }

                        // This span is what generator_GenerateEvent later cuts out of the band.
                        cp.ListHoles.Add(new CuttingPanel(left, y, right, y + deltaY));
                    }
                }
            }
        }

        /// <summary>
        /// Start X of every piece placed in the previous band (lastXDivision) and in the band being
        /// filled (currentXDivision). GenerateSheets rotates the two lists per band.
        /// </summary>
        protected List<double> lastXDivision;
        private List<double> currentXDivision;

        protected override void CreateSheet(double x1, double y1, double x2, double y2)
        {
            double xx = x1;
            double sheetHeight = Math.Abs(y2 - y1);

            double constLen = MaterialLength();

            double constLenD = constLen / 2;
            double constLenE = constLen / 3;

            // Pieces are placed left to right. The loop ends once no more than overlapLength is
            // left to cover.
            while (xx < x2 - overlapLength)
            {
                ReqTransport existRI = null;

                double diff = 0;// row length 
                // The remaining stretch is shorter than a full length, so the piece covers the
                // rest, or a scrap is used. Scrap usable length is a full length when the band is
                // narrower than effectiveWidth, otherwise (1 - Quantity) of a full length, capped
                // at what remains. The scrap is taken only if its end avoids the previous band's
                // joints.
                if (x2 - xx < constLen)
                {
                    //wstawiam kawalek wyciety z mniejszego rzedu
                    diff = x2 - xx;
                    var newScrapItem = ReqItemFactory.ExistingScrap(calculatingOutlineLayer, ConstReqType, sheetHeight, diff);

                    if (newScrapItem != null)
                    {
                        double scrapLen = 0;
                        scrapLen = sheetHeight < this.effectiveWidth ? constLen : (1 - newScrapItem.Quantity) * constLen;

                        if (scrapLen > diff)
                            scrapLen = diff;

                        if (!FulfilledLimitX(xx + scrapLen, constLen))
                        {
                            diff = scrapLen;
                            existRI = newScrapItem;
                        }

                    }
                }
                else
                {
                    //wstawiam nowy pelny kawalek
                    var newScrapItem = ReqItemFactory.ExistingScrap(calculatingOutlineLayer, ConstReqType, sheetHeight, constLen);
                    // A fitting scrap is tried first here, with no cap on its length.
                    if (newScrapItem != null)
                    {
                        double scrapLen = 0;
                        scrapLen = sheetHeight < this.effectiveWidth ? constLen : (1 - newScrapItem.Quantity) * constLen;

                        if (!FulfilledLimitX(xx + scrapLen, constLen))
                        {
                            diff = scrapLen;
                            existRI = newScrapItem;
                        }
                    }

                    // Full, half and third lengths are tried in turn; the first whose end stays
                    // clear of previous joints wins. Example: length 1200, previous joint at 1200,
                    // xx 0: the full length ends at 1200 and is rejected, so the half ending at
                    // 600 is taken. If all collide, a full length is used anyway.
                    if (diff == 0 && !FulfilledLimitX(xx + constLen, constLen))
                        diff = constLen;
                    if (diff == 0 && !FulfilledLimitX(xx + constLenD, constLen))
                        diff = constLenD;
                    if (diff == 0 && !FulfilledLimitX(xx + constLenE, constLen))
                        diff = constLenE;

                    if (diff == 0)
                        diff = constLen;

                }

                // Reached when MaterialLength gives 0 or less, which ends the fill without items.
                if (diff <= 0)
                    break;


                // existRI is null unless a scrap was chosen, so the factory either creates a new
                // piece or reuses that scrap.
                ReqItemFactory.CreateInsulationItem(ConstReqType, calculatingOutlineLayer, new Point(xx, y1), Math.Abs(y2 - y1), diff, existRI);
                currentXDivision.Add(xx);
                // The next piece starts overlapLength before this one ends. Example: 1200 pieces
                // with an overlap of 100 start at 0, 1100 and 2200.
                xx += diff - overlapLength;
            }

        }

        /// <summary>
        /// Type name handed to the factory for both the scrap lookup and item creation; subclasses
        /// override it.
        /// </summary>
        protected virtual string ConstReqType
        {
            get { return "Zalrator.BLL.DCalc.Enumeration.RqItemInsulPanel"; }
        }

        /// <summary>
        /// True when a previous-band joint lies within a tenth of len of x. For len 1200 the
        /// tolerance is 120, so a joint at 2450 blocks x = 2400.
        /// </summary>
        protected virtual bool FulfilledLimitX(double x, double len)
        {
            double diff = len / 10;
            return lastXDivision.Where(p => p >= x - diff && p <= x + diff).FirstOrDefault() != 0;
        }

        protected override void GenerateSheets()
        {
            // All per-run state is reset, so the first band has no joints to avoid.
            bandnumber = 0;
            this.helper = new RoofingHelpers(calculatingOutlineLayer);
            currentXDivision = new List<double>();
            lastXDivision = new List<double>();
            for (int j = 0; j < countourCuttingPanels.Count; j++)
            {
                // The band just filled becomes the reference for staggering. The swap also happens
                // when a band is skipped, so the band after a skipped one has no joints to avoid.
                lastXDivision = currentXDivision;
                currentXDivision = new List<double>();

                if (helper.PrepareCuttingPanelH(countourCuttingPanels[j].Rect))
                {
                    double y1 = countourCuttingPanels[j].Y1;
                    double y2 = countourCuttingPanels[j].Y2;
                    bandnumber++;

                    List<SheetSizeV> sheetSizes = helper.FindSheetSizeH2(y1, y2, countourCuttingPanels[j].Rect.Left, countourCuttingPanels[j].Rect.Right).ToList();

                    foreach (var sz in sheetSizes)
                    {
                        // The sheet span arrives in YP/YK and is written into the panel's X1/X2.
                        // The same panel object is overwritten for each span before generating.
                        countourCuttingPanels[j].X1 = sz.YP;
                        countourCuttingPanels[j].X2 = sz.YK;
                        this.SheetMaterialGenerator.CuttingPanel = this.countourCuttingPanels[j];
                        this.SheetMaterialGenerator.Generate(calculatingOutlineLayer.DmdOutline);
                    }
                }
            }
        }

        /// <summary>
        /// Turns a generated panel into solid stretches by sorting the panel ends and each hole's
        /// ends, then taking them in pairs from the right. Example: panel 0..3000 with a hole at
        /// 1000..1400 gives [0,1000,1400,3000], so CreateSheet runs on 1400..3000 and then on
        /// 0..1000.
        /// </summary>
        void generator_GenerateEvent(object sender)
        {
            GeneratorSheets gs = sender as GeneratorSheets;

            double x1 = gs.CuttingPanel.X1;
            double x2 = gs.CuttingPanel.X2;
            double y1 = gs.CuttingPanel.Y1;
            double y2 = gs.CuttingPanel.Y2;

            List<double> listDiv = new List<double>();
            listDiv.Add(x1);
            listDiv.Add(x2);
            foreach (CuttingPanel cp in gs.CuttingPanel.ListHoles)
            {
                listDiv.Add(cp.X1);
                listDiv.Add(cp.X2);
            }

            listDiv.Sort((p1, p2) => { return p1.CompareTo(p2); });
            // Bounds are always added in pairs, so the count is even and i - 2 never drops below
            // 0.
            for (int i = listDiv.Count; i > 0; i -= 2)
            {
                this.CreateSheet(listDiv[i - 2], y1, listDiv[i - 1], y2);
            }
        }



    }

}
