/*
 * Tests the layout rules behind a calculation and the hand edits of placed sheets. Helpers
 * imported from CalculationTests do the setup: each test loads the catalog, builds the sample
 * planes or roof, changes product settings on that catalog, then runs a product set through Run.
 * The test then reads back placed pieces with Pieces and totals with Material. The editing tests
 * start from Sheets and call ReqItemFactory static methods, which change the sheet, its stock
 * entry and its layer in place. So each assertion checks the state those calls left behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENRANIA.WCFDomain.Enumerations;
using Xunit;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using static Zalrator.Tests.CalculationTests;

namespace Zalrator.Tests
{
    /// <summary>
    /// The rules the calculation rests on, and editing placed sheets through ReqItemFactory.
    /// </summary>
    public class CalculationRuleTests
    {
        /// <summary>
        /// The catalog product name that most tests here place and look up, so it must match a
        /// product name in the sample catalog exactly.
        /// </summary>
        const string Sheet = "Trapezoidal sheet T35";

        /// <summary>Plane B of the TORLADOR sample with its ten trapezoidal sheets, 1000 x 5050 from Y -50.</summary>
        static List<ReqUsage> Sheets(out DmdObject planes)
        {
            // Set type 1 with this single product, and only outline B's pieces are returned; the
            // planes come back through the out parameter for later Pieces and Material checks.
            var catalog = LoadCatalog();
            planes = Planes(catalog);
            Run(planes, catalog, 1, Sheet);
            return Pieces(planes, Sheet, "B");
        }

        [Fact]
        public void SheetsLongerThanMaxLengthAreSplitWithAnOverlap()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);
            // Lowered before Run so the 5050 run from Y -50 to 5000 no longer fits in one piece.
            Product(catalog, Sheet).CalibrationDefByName("MAX_LENGTH").CalibrationParamValue = "3000";

            Run(planes, catalog, 1, Sheet);

            // 5050 needs two pieces: 3000 from -50, then the rest from 3000 - 200 overlap higher.
            Assert.All(Pieces(planes, Sheet, "B").GroupBy(s => s.PositionX),
                strip => Assert.Equal(new[] { "-50:3000", "2750:2250" }, strip.OrderBy(s => s.PositionY).Select(s => s.PositionY + ":" + s.ReqTransportRef.Height)));

            // Sheet-metal tiles cut in equal parts (cuts at 1650 and 3350): each piece reaches past its cut.
            var tile = Product(catalog, "Sheet-metal tile");
            // The tile limit of 2000 splits the run into three pieces of at most 1950; consecutive
            // pieces overlap by 200 (1900 over 1700, 3650 over 3450).
            tile.CalibrationDefByName("MAX_LENGTH").CalibrationParamValue = "2000";
            tile.CalibrationDefList.Add(new CalibrationDefinition { CalibrationParamName = "VERTICAL_ASSEMBLY_MODE", CalibrationParamValue = "Proportional" });
            Run(planes, catalog, 1, "Sheet-metal tile");
            Assert.All(Pieces(planes, "Sheet-metal tile", "B").GroupBy(s => s.PositionX),
                strip => Assert.Equal(new[] { "-50:1950", "1700:1950", "3450:1600" }, strip.OrderBy(s => s.PositionY).Select(s => s.PositionY + ":" + s.ReqTransportRef.Height)));
        }

        [Fact]
        public void NotAllowedLengthsArePassedOver()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);
            // Any length from 5000 to 5300 is barred for tiles, which the natural 5050 falls into.
            Product(catalog, "Sheet-metal tile").NotAllowedDimensionsList.Add(new NotAllowedDimension { FromDim = 5000, ToDim = 5300 });

            Run(planes, catalog, 1, "Sheet-metal tile");

            // 5050 falls in 5000-5300, so 5301 is taken and made up to whole 350 modules: 5450.
            Assert.All(Pieces(planes, "Sheet-metal tile", "B"), t => Assert.Equal(5450, t.ReqTransportRef.Height));
        }

        [Fact]
        public void OffcutOfOneEaveIsUsedOnTheNext()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);

            // Set type 5 runs the gutter through its edge optimizer instead of covering the area.
            Run(planes, catalog, 5, "Gutter 125");

            // Each 10 m eave takes two 4 m gutters and 2 m; the second 2 m comes from the first offcut.
            Assert.Equal(6, Pieces(planes, "Gutter 125").Count);
            Assert.Equal(new[] { 1.0, 1, 1, 1, 1 }, Material(planes, "Gutter 125").ResultsSheetList.Select(t => t.Quantity));
            var layer = Pieces(planes, "Gutter 125").First().OutlineLayer;
            // Looking up the same 3000 length twice yields one object, so a lookup finds an
            // existing entry rather than adding another.
            Assert.Same(ReqItemGutter.FindReqTransport(layer, 3000), ReqItemGutter.FindReqTransport(layer, 3000));
        }

        [Fact]
        public void StockLengthsAreChosenToFitTheEdge()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);
            var gutter = Product(catalog, "Gutter 125");
            // A second gutter product with the same material definition but a 3000 LENGTH, so the
            // edge can mix 4 m and 3 m stock.
            var shortGutter = new OptimizingProduct { OptimizingProductID = Guid.NewGuid(), OptimizingProductName = "Gutter 125 3 m", DmdMaterialDefinitionID = 12, DmdMaterialDefinition = gutter.DmdMaterialDefinition, Uom = gutter.Uom, Dimensioning = 0, DmdMaterialDefinitionTypeID = 2 };
            shortGutter.CalibrationDefList = new List<CalibrationDefinition> { new CalibrationDefinition { CalibrationParamName = "LENGTH", CalibrationParamValue = "3000" }, new CalibrationDefinition { CalibrationParamName = "SIZE", CalibrationParamValue = "125" } };
            catalog.Company.OptimizingProducts.Add(shortGutter);
            // The edge generator is driven directly here, with a hand-built segment between points
            // 1 and 2, instead of through Run.
            var req = new RequirementsEdgeMultiGen(planes);
            var outline = planes.DmdOutlines.Last();
            var layers = new List<DmdOutlinesLayer> { outline.GetLayerForPolygon(gutter, 1), outline.GetLayerForPolygon(shortGutter, 1) };
            layers.ForEach(l => l.SegmentList.Add(new DmdSegment { DmdPoint1ID = 1, DmdPoint2ID = 2 }));

            // One 10000 long edge along the X axis; the two points carry the IDs the segments
            // refer to.
            req.CalculateRequirements(layers, new List<BatchOptimizationParams> { new BatchOptimizationParams { Point1 = new Point(0, 0), Point2 = new Point(10000, 0), PID1 = 1, PID2 = 2 } });

            // 4 + 3 + 3 m fill the 10 m edge exactly, with joins at 4 and 7 m.
            Assert.Equal(new[] { 0.0, 4000, 7000, 10000 }, req.Connections.Single().Points.Select(p => p.X));
            // One 4 m piece on the long gutter's layer and two 3 m pieces on the short one.
            Assert.Equal(new[] { 1, 2 }, layers.Select(l => l.ResultsList.Count));
        }

        [Fact]
        public void GapsCrossingTheContourAreCutOutAndGapsAcrossAStripMakeAHole()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);
            var outline = planes.DmdOutlines.Last();
            // This gap runs from Y -500 to 1000 and so crosses the eave at Y 0; the contour's four
            // points gain four more for the notch.
            AddGap(outline, new[] { 1500, -500, 2500, 1000 });
            // Lies wholly inside the plane and spans X 3900 to 5100, the full width of the strip
            // at X 4000, so that strip is interrupted between Y 2000 and 2600.
            AddGap(outline, new[] { 3900, 2000, 5100, 2600 });

            Run(planes, catalog, 1, Sheet);

            // The gap over the eaves became a notch in the contour; the inner one stays a gap.
            Assert.Equal(8, outline.ContourShape.DmdPoints.Count);
            Assert.Single(outline.GapShapes);
            // The strip under the inner gap has a sheet below and one above it.
            Assert.Equal(new[] { -50.0, 2600 }, Pieces(planes, Sheet, "B").Where(s => s.PositionX == 4000).Select(s => s.PositionY).OrderBy(y => y));
        }

        [Theory]
        [InlineData("FromLeft", "P2", 8500)]
        [InlineData("FromRight", "P3", 3500)]
        public void OnlyMiddleLaysTheStripOverTheMiddleOfAnUnevenPlane(string direction, string outline, double strip)
        {
            var catalog = LoadCatalog();
            var roof = Roof(catalog);
            var product = Product(catalog, "Trapezoidal sheet T35 pattern");
            // ASSEMBLY_PATTERN and HORIZONTAL_ASSEMBLY_DIRECTION together decide which single
            // strip is laid on each uneven plane.
            product.CalibrationDefByName("ASSEMBLY_PATTERN").CalibrationParamValue = "OnlyMiddle";
            product.CalibrationDefByName("HORIZONTAL_ASSEMBLY_DIRECTION").CalibrationParamValue = direction;

            Run(roof, catalog, 1, "Trapezoidal sheet T35 pattern");

            // P2 runs from X 4500 to 14000 and P3 from 0 to 7500.
            Assert.Equal(new[] { strip }, Pieces(roof, "Trapezoidal sheet T35 pattern", outline).Select(s => s.PositionX));
        }

        [Fact]
        public void MissingOptimizerClassOrDefinitionIsReportedNotThrown()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);
            var first = planes.DmdOutlines.First();
            // Baseline: the unchanged first outline calculates and returns true.
            Assert.True(new RequirementsGen(planes).CalculateRequirements(first.GetLayerForPolygon(Product(catalog, Sheet), first.ContourShape.DmdShapeID)));
            var outline = planes.DmdOutlines.Last();
            var layer = outline.GetLayerForPolygon(Product(catalog, Sheet), outline.ContourShape.DmdShapeID);
            // Definition 1 now names an optimizer class that does not exist; the call must return
            // false, report the name and place nothing.
            catalog.MaterialSystem.DmdMaterialDefinitions.Single(d => d.DmdMaterialDefinitionID == 1).OptimizationClass = "OptNothing";
            var req = new RequirementsGen(planes);

            Assert.False(req.CalculateRequirements(layer));
            Assert.Contains(req.Errors, e => e.Contains("OptNothing"));
            Assert.Empty(layer.ResultsList);

            // Now the product points at a definition ID that is absent. Errors holds only this
            // message afterwards, so each call replaces the errors of the one before.
            Product(catalog, Sheet).DmdMaterialDefinitionID = 99;
            req.CalculateRequirements(layer);
            Assert.Equal(new[] { "Definicja optymalizacji ID='99' niezleziona!" }, req.Errors);
        }

        [Fact]
        public void MovedSheetSnapsToWholeEffectiveWidths()
        {
            var sheet = Sheets(out var planes).Single(s => s.PositionX == 3000);

            // X snaps to whole 1000 effective widths: 3400 returns to 3000, while 5000 is already
            // on the grid and is kept.
            Assert.Equal(new Point(3000, -50), ReqItemFactory.MoveValidate(sheet, new Point(3400, -50)));
            Assert.Equal(new Point(5000, -50), ReqItemFactory.MoveValidate(sheet, new Point(5000, -50)));
            ReqItemFactory.MoveLeft(sheet);
            Assert.Equal(4000, sheet.PositionX);
        }

        [Fact]
        public void ResizeKeepsTheSheetWithinItsLengthLimits()
        {
            var sheet = Sheets(out var planes).Single(s => s.PositionX == 3000);

            // Dragging the top edge to 5450 makes the sheet run from -50 to 5450, so its height
            // becomes 5500.
            Assert.Equal(new Point(3000, 5450), ReqItemFactory.ResizeValidate(sheet, new Point(3000, 5000), new Point(3000, 5450)));
            Assert.Equal(5500, sheet.ReqTransportRef.Height);
            // Past MAX_LENGTH 6000 the edge stays where it was.
            Assert.Equal(new Point(3000, 5450), ReqItemFactory.ResizeValidate(sheet, new Point(3000, 5450), new Point(3000, 6450)));
            Assert.Equal(5500, sheet.ReqTransportRef.Height);
        }

        [Fact]
        public void DividedSheetBecomesTwoOverlappingSheets()
        {
            var sheet = Sheets(out var planes).Single(s => s.PositionX == 3000);

            // Splits the 5050 sheet into two pieces that overlap by 200: -50 to 2675 and 2475 to
            // 5000, heights 2725 + 2525 = 5250.
            ReqItemFactory.DivideIn(sheet, false);

            Assert.Equal(new[] { "-50:2725", "2475:2525" }, Pieces(planes, Sheet, "B").Where(s => s.PositionX == 3000).OrderBy(s => s.PositionY).Select(s => s.PositionY + ":" + s.ReqTransportRef.Height));
            // Any hand edit marks the layer as adjusted by a person.
            Assert.True(sheet.OutlineLayer.HumanAdjustment);
        }

        [Fact]
        public void ClonedSheetJoinsTheSameStockLength()
        {
            var sheet = Sheets(out var planes).Single(s => s.PositionX == 3000);

            // The clone takes the original's position and stock entry rather than a new one.
            var clone = ReqItemFactory.CloneReqUsage(sheet.ReqTransportRef.ReqType, sheet.OutlineLayer, sheet);

            Assert.Equal(new[] { 3000.0, -50 }, new[] { clone.PositionX, clone.PositionY });
            Assert.Same(sheet.ReqTransportRef, clone.ReqTransportRef);
            // Twenty sheets over both planes plus the clone gives 21 on the shared entry.
            Assert.Equal(21, sheet.ReqTransportRef.Quantity);
        }

        [Fact]
        public void DeletedSheetLeavesTheQuantity()
        {
            var sheet = Sheets(out var planes).Single(s => s.PositionX == 3000);

            // Removes the piece from its layer and takes it off the material quantity.
            ReqItemFactory.Delete(sheet);

            Assert.Equal(9, Pieces(planes, Sheet, "B").Count);
            // Nineteen 1 m wide, 5.05 m long sheets remain across both planes.
            Assert.Equal(19 * 5.05, Material(planes, Sheet).Qty, 6);
            // A stock entry not yet given to a material has no pieces.
            Assert.Equal(0, new ReqTransport().QuantityToPay);
            Assert.True(sheet.OutlineLayer.HumanAdjustment);
        }

        [Fact]
        public void TooltipShowsPositionAndSize()
        {
            var sheet = Sheets(out var planes).Single(s => s.PositionX == 3000);

            // Position as (x;y), then width/height, each line ended by the platform newline.
            Assert.Equal("(x;y)=>(3000;-50)" + Environment.NewLine + "1000/5050" + Environment.NewLine, ReqItemFactory.SheetTooltip(sheet));
        }
    }
}
