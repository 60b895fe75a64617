/*
 * Splits a roof outline layer into trapezoid-sheet cutting panels that follow an assembly pattern,
 * either as vertical strips across the width or as horizontal rows down the height.
 * ReadCalibrationParams loads the ASSEMBLY_PATTERN calibration value into a string and a bool
 * array. The two PatternMatch overloads read that shared state to decide whether each strip or row
 * is covered. Each covered strip or row becomes a CuttingPanel in countourCuttingPanels, and each
 * gap shape whose clipped outline reaches both side edges of that strip or row adds a rectangular
 * hole to the panel. Optimize turns a user-custom pattern into a string of '1' characters before
 * the base run, and adds a recommendation when that run yields no results.
 */
using FENRANIA.Localization;
using FENRANIA.WCFDomain.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class OptRoofingProfilesPattern : OptRoofingProfiles
    {
        /// <summary>
        /// Per-strip coverage flags parsed from assemblyPatternString, indexed by strip or row
        /// number; while it is null, both PatternMatch overloads cover every strip.
        /// </summary>
        protected bool[] assemblyPattern;
        /// <summary>
        /// Raw ASSEMBLY_PATTERN value, compared by exact equality against the TrapezoidCoverPattern
        /// names; any other value is read as a '0'/'1' mask, and a value with other characters
        /// covers nothing past the named checks.
        /// </summary>
        protected string assemblyPatternString;

        protected override void ReadCalibrationParams()
        {
            base.ReadCalibrationParams();
            // When the layer has no ASSEMBLY_PATTERN definition, both fields keep their previous
            // values, which for a fresh object are null, so every strip is covered.
            if (calculatingOutlineLayer.OutlineLayerCalibrationDefExists("ASSEMBLY_PATTERN"))
            {
                assemblyPatternString = calculatingOutlineLayer.OutlineLayerCalibrationDefByName("ASSEMBLY_PATTERN").CalibrationParamValue;
                assemblyPattern = StringToBoolArrayConverter.ToBoolArray(assemblyPatternString);
            }
        }

        protected override void PrepareVerticalCuttingPanels(RoofingAssemblyDirectionHorizontal AssemblyDirection)
        {
            // Bounding rectangle of the outline; vertical strips span its full height and step
            // across its width.
            Rect dim = DemandOperations.OutlineDimension(calculatingOutlineLayer.DmdOutline);
            int assemblyEffectiveWidth = calculatingOutlineLayer.EffectiveWidth;
            // Other layers on the same outline whose optimizing product has material definition ID
            // 24; the current layer is excluded, and the null-conditional skips layers without a
            // product reference.
            var layersOnLayer = calculatingOutlineLayer.DmdOutline.DmdOutlinesLayers
                .Where(p => p.OptimizingProductRef?.DmdMaterialDefinitionID == 24 && p != calculatingOutlineLayer).ToList();
            double xStart;
            double xEnd;
            int assemblyStep;
            if (layersOnLayer.Count > 0)
            {
                // With such a layer present, the pattern is read again without the existence check
                // used in ReadCalibrationParams.
                assemblyPatternString = calculatingOutlineLayer.OutlineLayerCalibrationDefByName("ASSEMBLY_PATTERN").CalibrationParamValue;
                assemblyPattern = StringToBoolArrayConverter.ToBoolArray(assemblyPatternString);

                var assemblyBottomTrapPlate = layersOnLayer.FirstOrDefault(p => p.OptimizingProductRef.DmdMaterialDefinitionID == 24 && p != calculatingOutlineLayer);
                // The other layer's effective width replaces the step for skipped strips only when
                // it is non-zero and differs; covered strips still advance by effectiveWidth.
                if (assemblyBottomTrapPlate != null && assemblyBottomTrapPlate.EffectiveWidth != 0 && assemblyBottomTrapPlate.EffectiveWidth != calculatingOutlineLayer.EffectiveWidth)
                {
                    assemblyEffectiveWidth = assemblyBottomTrapPlate.EffectiveWidth;
                }
            }
            var offsetX = calculatingOutlineLayer.LayerOffsetX ?? 0;
            // lastOffset is how far the offset exceeds one sheet width, and it shortens the
            // left-to-right run at its far end. Example: effectiveWidth 1000 with LayerOffsetX
            // 1300 gives 300, while 500 gives -500 and is reset to 0 below.
            var lastOffset = offsetX - effectiveWidth;
            if (lastOffset < 0 || lastOffset > effectiveWidth)
            {
                lastOffset = 0;
            }
            // A null offset is written back to the layer as 0.
            calculatingOutlineLayer.LayerOffsetX = offsetX;
            xStart = 0; xEnd = 0;
            var xStep = 0;
            assemblyStep = 0;
            // Skipped strips move by assemblyStep and covered strips by xStep, so a different
            // assembly width shifts the grid after each skipped strip.
            if (AssemblyDirection == RoofingAssemblyDirectionHorizontal.FromRight)
            {
                xStep = -effectiveWidth;
                assemblyStep = -assemblyEffectiveWidth;
                xStart = dim.X + dim.Width;
                // From the right the loop runs while a strip still reaches past the left edge.
                // Example: X 0, width 5000, step 1000 starts at 5000 and ends at 0.
                xEnd = xStart - dim.Width;
            }
            else
            {
                xStep = effectiveWidth;
                assemblyStep = assemblyEffectiveWidth ;
                // From the left, the grid starts offsetX before the outline's left edge, and xEnd
                // moves left by the same amount.
                xStart = dim.X - offsetX;
                xEnd = xStart + dim.Width;
            }
            // rowNo counts every strip, covered or skipped, and is the index PatternMatch looks
            // up.
            double xPos = xStart;
            int rowNo = 0;
            // Example for FromLeft: X 0, width 3000, step 1000 and no offsets give strips at 0,
            // 1000 and 2000; the strip at 2000 is marked last because 3000 reaches xEnd.
            while ((xPos < xEnd - lastOffset && AssemblyDirection == RoofingAssemblyDirectionHorizontal.FromLeft) ||
                (xPos > xEnd && AssemblyDirection == RoofingAssemblyDirectionHorizontal.FromRight))
            {
                // True for the strip with no room for another one after it.
                bool isLast = ((xPos + xStep >= (xEnd - lastOffset) && AssemblyDirection == RoofingAssemblyDirectionHorizontal.FromLeft) ||
                (xPos + xStep <= xEnd && AssemblyDirection == RoofingAssemblyDirectionHorizontal.FromRight));
                // True for the strip over the middle of the outline, in either direction.
                bool isMiddle = (((dim.X + dim.Width / 2).IsWithin(Math.Min(xPos, xPos + xStep), Math.Max(xPos, xPos + xStep), false)));
                // A skipped strip creates no panel and no holes.
                if ((!PatternMatch(rowNo, isLast,isMiddle)))
                {
                    rowNo++;
                    xPos += assemblyStep;
                    continue;
                }
                // The panel spans the strip between its two x edges in either direction, and the
                // outline's full height.
                var rCP = new CuttingPanel(Math.Min(xPos, xPos + xStep), dim.Y, Math.Max(xPos, xPos + xStep), dim.Y + dim.Height);
                countourCuttingPanels.Add(rCP);

                foreach (var gap in calculatingOutlineLayer.DmdOutline.GapShapes)
                {
                    Rect gapDim = DemandOperations.ShapeDimention(gap);
                    // Clipping the gap to the strip's column over the gap's own vertical range
                    // leaves only the part of the gap inside this strip.
                    List<Point> gapPunkty = MathAlgorithms.SutherlandHodgman(
                        new Rect(Math.Min(xPos, xPos + xStep), gapDim.Top, Math.Abs(xStep), gapDim.Height),
                        gap.DmdPoints.ConvertDmdPointsToSysPoints());
                    //przygotowanie punktów do sprawdzenia czy linia przecina poligon
                    List<Point> sprPunkty = new List<Point>();
                    // sprPunkty keeps the clipped polygon in vertex order for the intersection
                    // tests, because gapPunkty is re-sorted on the next line.
                    sprPunkty.AddRange(gapPunkty);
                    // After this sort, index 0 holds the largest Y.
                    gapPunkty.Sort((Point p1, Point p2) => p2.Y.CompareTo(p1.Y));
                    // Clipped points lying on the strip's left and right edges, found by exact
                    // double equality.
                    var pktX1 = gapPunkty.Where(p => p.X == Math.Min(xPos, xPos + xStep)).ToList();
                    pktX1.Sort((Point p1, Point p2) => p1.Y.CompareTo(p2.Y));
                    var pktX2 = gapPunkty.Where(p => p.X == Math.Max(xPos, xPos + xStep)).ToList();
                    pktX2.Sort((Point p1, Point p2) => p1.Y.CompareTo(p2.Y));

                    // A hole is added only when each side edge carries at least two clipped
                    // points, that is, the gap meets both sides of the strip; a gap that lies
                    // wholly inside a strip or touches one side adds no hole.
                    if (pktX1.Count > 1 && pktX2.Count > 1)
                    {
                        // A bound stays 0 when no scanline qualifies, and the hole then uses 0 for
                        // that coordinate.
                        double minY = 0;
                        double maxY = 0;
                        for (int i = 0; i < gapPunkty.Count; i++)
                        {
                            //przebiegniemy scanlinem od punktu maksymalnego w dol do momentu przeciecia gornej powierzchni
                            var sprPoint1 = new Point(xPos, gapPunkty[i].Y);
                            var sprPoint2 = new Point(xPos + xStep, gapPunkty[i].Y);
                            var przeciecia = Polygons.FindPolygonIntersection(sprPunkty.ToArray(), sprPoint1, sprPoint2);
                            bool isAtBorder = false;
                            // A level counts as the gap's border when the horizontal line meets
                            // the clipped polygon exactly twice and both hits lie on the strip's
                            // edges, so the gap spans the full strip width at that Y.
                            if (przeciecia.Count == 2)
                            {
                                isAtBorder = (((przeciecia[0].X == sprPoint1.X || przeciecia[0].X == sprPoint2.X) && (przeciecia[1].X == sprPoint1.X || przeciecia[1].X == sprPoint2.X))) ? true : false;
                            }
                            else
                            {
                                //sprawdzamy o odleglosc 1 jednostki do gory w przypadku gdy przeciecie nie nastapilo 
                                sprPoint1 = new Point(xPos, gapPunkty[i].Y - 1);
                                sprPoint2 = new Point(xPos + xStep, gapPunkty[i].Y - 1);
                                przeciecia = Polygons.FindPolygonIntersection(sprPunkty.ToArray(), sprPoint1, sprPoint2);
                                if (przeciecia.Count == 2)
                                {
                                    isAtBorder = (((przeciecia[0].X == sprPoint1.X || przeciecia[0].X == sprPoint2.X) && (przeciecia[1].X == sprPoint1.X || przeciecia[1].X == sprPoint2.X))) ? true : false;
                                }
                            }
                            if (isAtBorder)
                            {
                                // The first qualifying Y found from the top becomes minY, and the
                                // scan stops.
                                minY = gapPunkty[i].Y;
                                break;
                            }
                        }
                        //przebiegniemy scanlinem od punktu minimalnego w gore do momentu przeciecia dolnej powierzchni
                        for (int i = gapPunkty.Count - 1; i > 0; i--)
                        {
                            // The reverse scan starts from the smallest Y, retries one unit
                            // further by using Y + 1 instead of Y - 1, and stops before index 0.
                            var sprPoint1 = new Point(xPos, gapPunkty[i].Y);
                            var sprPoint2 = new Point(xPos + xStep, gapPunkty[i].Y);
                            var przeciecia = Polygons.FindPolygonIntersection(sprPunkty.ToArray(), sprPoint1, sprPoint2);
                            bool isAtBorder = false;
                            if (przeciecia.Count == 2)
                            {
                                isAtBorder = (((przeciecia[0].X == sprPoint1.X || przeciecia[0].X == sprPoint2.X) && (przeciecia[1].X == sprPoint1.X || przeciecia[1].X == sprPoint2.X))) ? true : false;
                            }
                            else
                            {
                                //sprawdzamy o odleglosc 1 jednostki do gory w przypadku gdy przeciecie nie nastapilo 
                                sprPoint1 = new Point(xPos, gapPunkty[i].Y + 1);
                                sprPoint2 = new Point(xPos + xStep, gapPunkty[i].Y + 1);
                                przeciecia = Polygons.FindPolygonIntersection(sprPunkty.ToArray(), sprPoint1, sprPoint2);
                                if (przeciecia.Count == 2)
                                {
                                    isAtBorder = (((przeciecia[0].X == sprPoint1.X || przeciecia[0].X == sprPoint2.X) && (przeciecia[1].X == sprPoint1.X || przeciecia[1].X == sprPoint2.X))) ? true : false;
                                }
                            }
                            if (isAtBorder)
                            {
                                // The first qualifying Y found from the bottom becomes maxY.
                                maxY = gapPunkty[i].Y;
                                break;
                            }
                        }
                        // The hole covers the strip's full width between the two bounds found.
                        rCP.ListHoles.Add(new CuttingPanel(Math.Min(xPos, xPos + xStep), minY, Math.Max(xPos, xPos + xStep), maxY));
                    }
                }
                // Covered strips always advance by the sheet width, unlike skipped ones.
                rowNo++;
                xPos += xStep;
            }
        }

        /// <summary>
        /// Decides coverage for a vertical strip, testing in order: no pattern or AllCovered, the
        /// edge patterns, the middle patterns, then the raw mask. Edge patterns use rowNo 0 for the
        /// first strip and isLast for the final one, so they need no strip count in advance.
        /// </summary>
        private bool PatternMatch(int rowNo, bool isLast, bool isMiddle)
        {
            if (string.IsNullOrEmpty(assemblyPatternString) || assemblyPattern == null || assemblyPatternString == TrapezoidCoverPattern.AllCovered)
            {
                return true;
            }
            // An edge pattern that does not match here falls through to the later checks instead
            // of returning false at once.
            if (assemblyPatternString == TrapezoidCoverPattern.OnlyLeft && rowNo == 0)
            {
                return true;
            }
            if (assemblyPatternString == TrapezoidCoverPattern.OnlyRight && isLast)
            {
                return true;
            }
            if (assemblyPatternString == TrapezoidCoverPattern.OnlyLeftAndRight && (rowNo == 0 || isLast))
            {
                return true;
            }
            // On a rectangular outline, AllExceptMiddle covers every strip and OnlyMiddle covers
            // none; the middle strip is singled out only on other outlines.
            bool isRectangularOutline = OutlineRecognizerHelper.IsOutlineRectangle(calculatingOutlineLayer.DmdOutline);
            if (isRectangularOutline && assemblyPatternString == TrapezoidCoverPattern.AllExceptMiddle)
            {
                return true;
            }
            if (isRectangularOutline && assemblyPatternString == TrapezoidCoverPattern.OnlyMiddle)
            {
                return false;
            }
            // Here isMiddle, taken from the outline's centre line, picks the single strip to drop
            // or keep.
            if (assemblyPatternString == TrapezoidCoverPattern.AllExceptMiddle)
            {
                if (!isMiddle)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            if (assemblyPatternString == TrapezoidCoverPattern.OnlyMiddle)
            {
                if (isMiddle)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // A named pattern that did not match above keeps the strip out. Strips past the end of
            // a "1010" pattern are kept, so a short pattern covers the rest of the roof.
            if (assemblyPatternString.Trim('0', '1').Length > 0)
            {
                return false;
            }
            // Example with mask "101": strips 0 and 2 are covered, strip 1 is skipped, and strips
            // 3 onward are covered.
            if (assemblyPattern.Length <= rowNo || assemblyPattern[rowNo])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Makes the same decision for horizontal rows, where the count is known up front: the last
        /// row is rowCount - 1, and a middle row exists only when rowCount is odd. Unlike the other
        /// overload, it does not test for an empty pattern string.
        /// </summary>
        private bool PatternMatch(int rowNo, int rowCount)
        {
            if (assemblyPattern == null || assemblyPatternString == TrapezoidCoverPattern.AllCovered)
            {
                return true;
            }
            if (assemblyPatternString == TrapezoidCoverPattern.OnlyLeft && rowNo == 0)
            {
                return true;
            }
            if (assemblyPatternString == TrapezoidCoverPattern.OnlyRight && rowNo == (rowCount - 1))
            {
                return true;
            }
            if (assemblyPatternString == TrapezoidCoverPattern.OnlyLeftAndRight && (rowNo == 0 || rowNo == (rowCount - 1)))
            {
                return true;
            }
            bool isRectangularOutline = OutlineRecognizerHelper.IsOutlineRectangle(calculatingOutlineLayer.DmdOutline);
            if (isRectangularOutline && assemblyPatternString == TrapezoidCoverPattern.AllExceptMiddle)
            {
                return true;
            }
            if (isRectangularOutline && assemblyPatternString == TrapezoidCoverPattern.OnlyMiddle)
            {
                return false;
            }
            if (assemblyPatternString == TrapezoidCoverPattern.AllExceptMiddle)
            {
                // Example: rowCount 5 drops row 2, while rowCount 4 has no middle row, so every
                // row is covered.
                if ((rowCount % 2) == 0 || ((rowCount % 2) == 1 && rowNo != (rowCount - 1) / 2))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            if (assemblyPatternString == TrapezoidCoverPattern.OnlyMiddle)
            {
                // With an even rowCount, no row is kept.
                if ((rowCount % 2) == 1 && rowNo == (rowCount - 1) / 2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            if (assemblyPatternString.Trim('0', '1').Length > 0)
            {
                return false;
            }
            if (assemblyPattern.Length <= rowNo || assemblyPattern[rowNo])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lays horizontal rows, each effectiveWidth high, from the top or bottom edge of the
        /// outline; rows excluded by the pattern are skipped, and holes are cut where gaps cross a
        /// covered row.
        /// </summary>
        protected override void PrepareHorizontalCuttingPanels(RoofingAssemblyDirectionVertical AssemblyDirection)
        {
            var dim = DemandOperations.OutlineDimension(calculatingOutlineLayer.DmdOutline);

            var offsetX = calculatingOutlineLayer.LayerOffsetX ?? 0;

            // Rounds the height up to whole rows. Example: height 3500 with effectiveWidth 1000
            // gives 3, then 4 after the remainder check.
            var rowCount = (int)(dim.Height / effectiveWidth);
            if (dim.Height % effectiveWidth > 0)
            {
                rowCount++;
            }
            // Limits the offset to the overhang of the last row: in the example the rows overhang
            // by 500, so an offset of 700 becomes 500. The clamped value is non-negative even when
            // the original was negative.
            if (Math.Abs(offsetX) > Math.Abs(dim.Height - rowCount * effectiveWidth))
            {
                offsetX = (int)Math.Abs(dim.Height - (rowCount * effectiveWidth));
            }

            calculatingOutlineLayer.LayerOffsetX = offsetX;
            double yPos = 0;
            int ySkok = 0;

            // yPos starts one step before the first row, because the loop adds the step before
            // using it.
            if (AssemblyDirection == RoofingAssemblyDirectionVertical.FromDown)
            {
                // From the bottom, the first row ends offsetX below the outline's bottom edge.
                yPos = dim.Y + dim.Height + offsetX;
                ySkok = -effectiveWidth;
            }
            else
            {
                // Example from the top: Y 0, offset 500 and width 1000 give rows starting at -500,
                // 500, 1500 and 2500.
                yPos = dim.Y - effectiveWidth - offsetX;
                ySkok = effectiveWidth;
            }
            for (int i = 0; i < rowCount; i++)
            {
                yPos += ySkok;

                // The position advances before the pattern test, so skipped rows keep their place
                // in the grid.
                if (!PatternMatch(i, rowCount))
                {
                    continue;
                }

                var rCP = new CuttingPanel(dim.X, yPos, dim.X + dim.Width, yPos + effectiveWidth);
                countourCuttingPanels.Add(rCP);


                foreach (var gap in calculatingOutlineLayer.DmdOutline.GapShapes)
                {
                    Rect gapDim = DemandOperations.ShapeDimention(gap);
                    // Clipping the gap to the row's band over the gap's own horizontal range
                    // leaves only the part of the gap inside this row.
                    List<Point> gapPunkty = MathAlgorithms.SutherlandHodgman(
                        new Rect(gapDim.Left, yPos, gapDim.Width, effectiveWidth),
                        gap.DmdPoints.ConvertDmdPointsToSysPoints());
                    //przygotowanie punktów do sprawdzenia czy linia poziomna przecina poligon
                    List<Point> sprPunkty = new List<Point>();
                    sprPunkty.AddRange(gapPunkty);

                    // gapPunkty is sorted by descending X, while sprPunkty keeps the polygon's
                    // vertex order for the intersection tests.
                    gapPunkty.Sort((Point p1, Point p2) => p2.X.CompareTo(p1.X));
                    var pktY1 = gapPunkty.Where(p => p.Y == yPos).ToList();
                    pktY1.Sort((Point p1, Point p2) => p1.X.CompareTo(p2.X));
                    var pktY2 = gapPunkty.Where(p => p.Y == yPos + effectiveWidth).ToList();
                    pktY2.Sort((Point p1, Point p2) => p1.X.CompareTo(p2.X));

                    // A hole is added only when the clipped gap has at least two points on both
                    // the top and the bottom edge of the row.
                    if (pktY1.Count > 1 && pktY2.Count > 1)
                    {
                        double minX = 0;
                        double maxX = 0;
                        for (int j = 0; j < gapPunkty.Count; j++)
                        {
                            //przebiegniemy scanlinem od punktu maksymalnego w lewo do momentu przeciecia gornej powierzchni
                            var sprPoint1 = new Point(gapPunkty[j].X, yPos);
                            var sprPoint2 = new Point(gapPunkty[j].X, yPos + effectiveWidth);
                            var przeciecia = Polygons.FindPolygonIntersection(sprPunkty.ToArray(), sprPoint1, sprPoint2);
                            bool isAtBorder = false;
                            // A vertical line qualifies when it meets the polygon exactly twice
                            // and both hits lie on the row's top and bottom edges.
                            if (przeciecia.Count == 2)
                            {
                                isAtBorder = (((przeciecia[0].Y == sprPoint1.Y || przeciecia[0].Y == sprPoint2.Y) && (przeciecia[1].Y == sprPoint1.Y || przeciecia[1].Y == sprPoint2.Y))) ? true : false;
                            }
                            else
                            {
                                //sprawdzamy o odleglosc 1 jednostki do gory w przypadku gdy przeciecie nie nastapilo
                                sprPoint1 = new Point(gapPunkty[j].X - 1, yPos);
                                sprPoint2 = new Point(gapPunkty[j].X - 1, yPos + effectiveWidth);
                                przeciecia = Polygons.FindPolygonIntersection(sprPunkty.ToArray(), sprPoint1, sprPoint2);
                                if (przeciecia.Count == 2)
                                {
                                    isAtBorder = (((przeciecia[0].Y == sprPoint1.Y || przeciecia[0].Y == sprPoint2.Y) && (przeciecia[1].Y == sprPoint1.Y || przeciecia[1].Y == sprPoint2.Y))) ? true : false;
                                }
                            }
                            if (isAtBorder)
                            {
                                // Scanning from the largest X, the first qualifying X is stored as
                                // minX.
                                minX = gapPunkty[j].X;
                                break;
                            }
                        }
                        //przebiegniemy scanlinem od punktu minimalnego w prawo do momentu przeciecia dolnej powierzchni
                        for (int j = gapPunkty.Count - 1; j > 0; j--)
                        {
                            // The reverse scan starts at the smallest X, retries one unit to the
                            // right and stops before index 0.
                            var sprPoint1 = new Point(gapPunkty[j].X, yPos);
                            var sprPoint2 = new Point(gapPunkty[j].X, yPos + effectiveWidth);
                            var przeciecia = Polygons.FindPolygonIntersection(sprPunkty.ToArray(), sprPoint1, sprPoint2);
                            bool isAtBorder = false;
                            if (przeciecia.Count == 2)
                            {
                                isAtBorder = (((przeciecia[0].Y == sprPoint1.Y || przeciecia[0].Y == sprPoint2.Y) && (przeciecia[1].Y == sprPoint1.Y || przeciecia[1].Y == sprPoint2.Y))) ? true : false;
                            }
                            else
                            {
                                //sprawdzamy o odleglosc 1 jednostki do gory w przypadku gdy przeciecie nie nastapilo 
                                sprPoint1 = new Point(gapPunkty[j].X + 1, yPos);
                                sprPoint2 = new Point(gapPunkty[j].X + 1, yPos + effectiveWidth);
                                przeciecia = Polygons.FindPolygonIntersection(sprPunkty.ToArray(), sprPoint1, sprPoint2);
                                if (przeciecia.Count == 2)
                                {
                                    isAtBorder = (((przeciecia[0].Y == sprPoint1.Y || przeciecia[0].Y == sprPoint2.Y) && (przeciecia[1].Y == sprPoint1.Y || przeciecia[1].Y == sprPoint2.Y))) ? true : false;
                                }
                            }
                            if (isAtBorder)
                            {
                                // The first qualifying X found from the left becomes maxX.
                                maxX = gapPunkty[j].X;
                                break;
                            }
                        }
                        // Either bound stays 0 when no line qualified.
                        rCP.ListHoles.Add(new CuttingPanel(minX, yPos, maxX, yPos + effectiveWidth));
                    }
                }
            }
        }

        /// <summary>
        /// Adds a localized recommendation, prefixed with the outline name, when the pattern keeps
        /// only the middle strip.
        /// </summary>
        public override void WriteRecommendations()
        {
            base.WriteRecommendations();
            if (assemblyPatternString != null && assemblyPatternString == TrapezoidCoverPattern.OnlyMiddle)
            {
                string trapezPanelPattern = LocalizedStrings.GetGlobalResourceString("TRAPEZPANELPATTERNRECOMMENDATION");
                calculatingOutlineLayer.OptimizationRecomendations.Add(calculatingOutlineLayer.DmdOutline.OutlineName + " - " + trapezPanelPattern);
            }
        }

        public override bool Optimize(DmdOutlinesLayer OutlineLayer)
        {
            OutlineLayer.OptimizationRecomendations.Clear();
            // A user-custom pattern becomes one '1' per whole sheet: width 5500 with effective
            // width 1000 on a vertical plane gives "11111". The cast truncates, so a partial sheet
            // adds no character.
            if (OutlineLayer.AssemblyPattern == TrapezoidCoverPattern.UserCustom)
            {
                optimizingArguments?.Clear();
                var trapezLenght = (int)(((OutlineLayer.RoofingAssemblyPlane == RoofingAssemblyPlane.Vertical ? OutlineLayer.DmdOutline.ContourShape.Width() : OutlineLayer.DmdOutline.ContourShape.Height()) / OutlineLayer.EffectiveWidth));
                OutlineLayer.AssemblyPattern = new String('1', trapezLenght);
            }

            var result = base.Optimize(OutlineLayer);
            // Recommendations, cleared at the start, are written only when the base run left no
            // results on the layer being calculated.
            if (calculatingOutlineLayer.ResultsList.Count == 0)
            {
                WriteRecommendations();
            }
            return result;
        }
    }
}
