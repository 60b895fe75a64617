using System;
using System.Collections.Generic;
using System.Linq;
using FENRANIA.WCFDomain.Core.RoofRepository;
using Xunit;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using Zalrator.Example;
using Zalrator.WebSCM.Services;

namespace Zalrator.Tests
{
    /// <summary>
    /// One test per material family: a product set of the sample catalog through OptProductSet and
    /// the layer optimizer its material definition names.
    /// </summary>
    public class CalculationTests
    {
        internal static Catalog LoadCatalog()
        {
            return Catalog.Load(System.IO.Path.Combine("samples", "catalog.xml"));
        }

        /// <summary>The TORLADOR sample: planes A (with a 600 mm chimney) and B, 10 x 5 m, no roof.</summary>
        internal static DmdObject Planes(Catalog catalog)
        {
            var dmdObject = ImportAndRoofTests.ImportTorlador(DomainRunsTests.Sample("torlador-plain.xml"), false);
            dmdObject.DmdMaterialSystem = catalog.MaterialSystem;
            return dmdObject;
        }

        /// <summary>ROOFL1: an L-shaped gable roof with eaves, an inner and an outer corner and gable ends.</summary>
        internal static DmdObject Roof(Catalog catalog)
        {
            var design = RoofRepository.GetRoofList(DomainRunsTests.Profile()).Single(r => r.RoofCode == "ROOFL1");
            design.CreateDocumentInstance(DomainRunsTests.Profile());
            design.PrepareOutlines();
            design.DmdObject.DmdMaterialSystem = catalog.MaterialSystem;
            return design.DmdObject;
        }

        internal static OptimizingProduct Product(Catalog catalog, string name)
        {
            return catalog.Company.OptimizingProducts.Single(p => p.OptimizingProductName == name);
        }

        /// <summary>Runs a product set of the given type made of the named catalog products.</summary>
        internal static void Run(DmdObject dmdObject, Catalog catalog, int setType, params string[] products)
        {
            var productSet = new ProductSet { ProductSetTypeID = setType };
            foreach (var name in products)
                productSet.ProductSetMembers.Add(new ProductSetMember { OptimizingProduct = Product(catalog, name), Selected = true });
            new OptProductSet(dmdObject).Optimize(productSet);
        }

        /// <summary>Adds a rectangular gap, given as x1, y1, x2, y2, to the outline.</summary>
        internal static void AddGap(DmdOutline outline, int[] gap)
        {
            var shape = new DmdShape { DmdShapeID = outline.DmdShapes.Count + 1, ShapeTypeID = 1, DmdOutline = outline };
            foreach (var p in new[] { new[] { gap[0], gap[1] }, new[] { gap[2], gap[1] }, new[] { gap[2], gap[3] }, new[] { gap[0], gap[3] } })
                shape.DmdPoints.Add(new DmdPoint { DmdPointID = shape.DmdPoints.Count + 1, X = p[0], Y = p[1], DmdShape = shape });
            outline.DmdShapes.Add(shape);
        }

        internal static DmdObjectMaterial Material(DmdObject dmdObject, string name)
        {
            return dmdObject.DmdObjectMaterials.Single(m => m.OptimizingProduct.OptimizingProductName == name);
        }

        /// <summary>The placed pieces of a product, on one outline or on all.</summary>
        internal static List<ReqUsage> Pieces(DmdObject dmdObject, string name, string outline = null)
        {
            return dmdObject.DmdOutlines.Where(o => outline == null || o.OutlineName == outline)
                .SelectMany(o => o.DmdOutlinesLayers).Where(l => l.OptimizingProductRef?.OptimizingProductName == name)
                .SelectMany(l => l.ResultsList).ToList();
        }

        [Fact]
        public void TrapezoidalSheetsCoverEachPlaneInStripsOfTheEffectiveWidth()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);

            Run(planes, catalog, 1, "Trapezoidal sheet T35");

            var sheets = Pieces(planes, "Trapezoidal sheet T35", "B");
            Assert.Equal(Enumerable.Range(0, 10).Select(i => i * 1000.0), sheets.Select(s => s.PositionX).OrderBy(x => x));
            // BOTTOM_EMERGENCY lets each sheet start 50 below the eaves.
            Assert.All(sheets, s => Assert.Equal(new[] { -50.0, 1000, 5050 }, new[] { s.PositionY, s.ReqTransportRef.Width, s.ReqTransportRef.Height }));
            Assert.Equal(2 * 10 * 1.0 * 5.05, Material(planes, "Trapezoidal sheet T35").Qty, 6);
        }

        [Theory]
        [InlineData("1010", new[] { 0, 2, 4, 5, 6, 7, 8, 9 })]
        [InlineData("OnlyLeft", new[] { 0 })]
        [InlineData("OnlyLeftAndRight", new[] { 0, 9 })]
        [InlineData("UserCustom", new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 })]
        [InlineData("OnlyLeftAndRight", new[] { 0, 9 }, "FromRight")]
        [InlineData(null, new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 })]
        public void CoverPatternChoosesTheStripsThatAreLaid(string pattern, int[] strips, string direction = "FromLeft")
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);
            var product = Product(catalog, "Trapezoidal sheet T35 pattern");
            // No pattern definition at all lays every strip.
            if (pattern == null)
                product.CalibrationDefList.Remove(product.CalibrationDefByName("ASSEMBLY_PATTERN"));
            else
                product.CalibrationDefByName("ASSEMBLY_PATTERN").CalibrationParamValue = pattern;
            product.CalibrationDefByName("HORIZONTAL_ASSEMBLY_DIRECTION").CalibrationParamValue = direction;

            Run(planes, catalog, 1, "Trapezoidal sheet T35 pattern");

            Assert.Equal(strips.Select(i => i * 1000.0), Pieces(planes, "Trapezoidal sheet T35 pattern", "B").Select(s => s.PositionX).OrderBy(x => x));
        }

        [Fact]
        public void SheetMetalTilesAreWholeModulesLong()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);

            Run(planes, catalog, 1, "Sheet-metal tile");

            var tiles = Pieces(planes, "Sheet-metal tile", "B");
            Assert.Equal(10, tiles.Count);
            // FULL_MODULES_ONLY: the length less the overlap is a multiple of MODULE_LENGTH 350.
            Assert.All(tiles, t => Assert.Equal(0, (t.ReqTransportRef.Height - 200) % 350));
            Assert.All(tiles, t => Assert.True(t.ReqTransportRef.Height >= 5000));
        }

        [Fact]
        public void ModularSheetsAreLaidOnTheWaveGrid()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);

            Run(planes, catalog, 1, "Modular sheet");

            var modules = Pieces(planes, "Modular sheet", "B");
            // 3 modules of 350 and a 100 overlap make a 1150 long sheet; sheets step by 6 waves of
            // 1000 / 6 = 166.
            Assert.All(modules, m => Assert.Equal(new[] { 1000.0, 1150 }, new[] { m.ReqTransportRef.Width, m.ReqTransportRef.Height }));
            Assert.Equal(modules.Count, modules.Select(m => m.PositionX + ";" + m.PositionY).Distinct().Count());
            Assert.All(modules, m => Assert.Equal(0, m.PositionX % 996));
            Assert.Equal(modules.Count, (int)Material(planes, "Modular sheet").Qty / 2);
        }

        [Fact]
        public void RoofTilesAndRidgeTilesFollowTheRoofEdges()
        {
            var catalog = LoadCatalog();
            var roof = Roof(catalog);
            var req = new RequirementsGen(roof);
            roof.Calculator = req;

            Run(roof, catalog, 1, "Ceramic roof tile", "Ridge tile");

            // P4, the last plane, has no ridge edge, so it is not calculated and leaves no error.
            Assert.Empty(req.Errors);
            Assert.Equal(1322, Material(roof, "Ceramic roof tile").Qty);
            // Ridge tiles only on the two planes that reach the ridge with a contour edge.
            Assert.Equal(new[] { "P1", "P3" }, roof.DmdOutlines.Where(o => Pieces(roof, "Ridge tile", o.OutlineName).Count > 0).Select(o => o.OutlineName));
            // With a ridge product in the set only the top keeps its finish row.
            var layer = roof.DmdOutlines.First().DmdOutlinesLayers.Single(l => l.OptimizingProductRef.OptimizingProductName == "Ceramic roof tile");
            Assert.Equal(new[] { "False", "True", "False", "False" }, new[] { "BOTTOM", "TOP", "LEFT", "RIGHT" }.Select(s => layer.OutlineLayerCalibrationDefByName("USING_" + s + "_FINISH").CalibrationParamValue));
        }

        [Fact]
        public void DiamondTilesFillThePlanesWithWholeTiles()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);

            Run(planes, catalog, 1, "Diamond tile");

            var tiles = Pieces(planes, "Diamond tile", "B");
            Assert.True(tiles.Count > 0);
            Assert.All(tiles, t => Assert.True(DemandOperations.PointInsideContourOutline(planes.DmdOutlines.Last(), new System.Windows.Point(t.PositionX, t.PositionY))));
            Assert.Equal(Pieces(planes, "Diamond tile").Count, Material(planes, "Diamond tile").Qty);
        }

        [Fact]
        public void FlashingsGoOnTheEavesOnlyInWholeBars()
        {
            var catalog = LoadCatalog();
            var roof = Roof(catalog);

            Run(roof, catalog, 1, "Eaves flashing");

            // Each eave takes as many 1900 mm bars as cover it: 14, 7, 5 and 10 m.
            Assert.Equal(new[] { 8, 4, 3, 6 }, roof.DmdOutlines.Select(o => Pieces(roof, "Eaves flashing", o.OutlineName).Count));
            Assert.Equal(21 * 1.9, Material(roof, "Eaves flashing").Qty, 6);
            // A stock length is looked up by its length, so asking twice finds the same entry.
            var layer = Pieces(roof, "Eaves flashing").First().OutlineLayer;
            Assert.Same(ReqItemFlashing.FindReqTransport(layer, 3000), ReqItemFlashing.FindReqTransport(layer, 3000));
        }

        [Fact]
        public void CornersArePlacedOnTheMarkedPoints()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);
            var outline = planes.DmdOutlines.Last();
            var layer = outline.GetLayerForPolygon(Product(catalog, "Corner piece"), outline.ContourShape.DmdShapeID);
            layer.PointsList.Add(2);
            layer.PointsList.Add(3);
            // A gap over the eaves is cut out of the contour first; the marked points keep their IDs.
            AddGap(outline, new[] { 1500, -500, 2500, 1000 });

            Run(planes, catalog, 1, "Corner piece");

            Assert.Equal(new[] { "10000;0", "10000;5000" }, layer.ResultsList.Select(r => r.PositionX + ";" + r.PositionY));
            Assert.Equal(2, Material(planes, "Corner piece").Qty);
        }

        [Fact]
        public void AreaAccessoriesFollowTheOutlineArea()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);

            Run(planes, catalog, 1, "Roof vent");

            // MULTIPLIER 1 and DIVISOR 10: one vent for every 10 m2, rounded to the product precision.
            Assert.Equal(planes.DmdOutlines.Sum(o => Math.Round(o.OutlineArea / 10, 2)), Material(planes, "Roof vent").Qty, 6);
            // A second run replaces the vents of the first.
            Run(planes, catalog, 1, "Roof vent");
            Assert.Equal(planes.DmdOutlines.Count, Pieces(planes, "Roof vent").Count);
        }

        [Fact]
        public void InsulationPanelsAndRollsCoverThePlanes()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);

            Run(planes, catalog, 8, "Insulation panel", "Insulation roll", "Membrane fixing");

            Assert.All(Material(planes, "Insulation panel").ResultsSheetList, t => Assert.Equal(new[] { 600.0, 1200 }, new[] { t.Width, t.Height }));
            double area = planes.DmdOutlines.Sum(o => o.OutlineArea);
            Assert.InRange(Material(planes, "Insulation panel").Qty, area, area * 1.2);
            // A roll covers 1.2 x 8 m.
            Assert.InRange(Material(planes, "Insulation roll").Qty * 9.6, area, area * 1.3);
            Assert.Equal(planes.DmdOutlines.Sum(o => Math.Round(o.OutlineArea * 2, 2)), Material(planes, "Membrane fixing").Qty, 6);
        }

        [Fact]
        public void SoffitBoardsAndBordersRunUnderTheEaves()
        {
            var catalog = LoadCatalog();
            var roof = Roof(catalog);

            // An outline without a contour shape is passed over.
            roof.DmdOutlines.Add(new DmdOutline { DmdObject = roof, OutlineName = "empty" });

            Run(roof, catalog, 6, "Soffit board", "Soffit border");

            // Boards 100 wide cut from 4 m panels under the 500 deep eaves and gable ends; borders
            // along them in 3 m bars.
            double eaves = roof.DmdOutlines.Sum(o => o.GetHoodEdgesLenth());
            Assert.All(Material(roof, "Soffit board").ResultsSheetList, t => Assert.Equal(new[] { 100.0, 4000 }, new[] { t.Width, t.Height }));
            Assert.True(Material(roof, "Soffit board").Qty > eaves / 1000 * 0.5);
            Assert.All(Material(roof, "Soffit border").ResultsSheetList, t => Assert.Equal(3000, t.Width));
            Assert.True(Material(roof, "Soffit border").Qty >= eaves / 1000);
        }

        [Fact]
        public void GutterSystemFollowsTheEavesCornersAndDownpipes()
        {
            var catalog = LoadCatalog();
            var roof = Roof(catalog);

            Run(roof, catalog, 5, catalog.Company.ProductSets.Single(s => s.ProductSetTypeID == 5).ProductSetMembers.Select(m => m.OptimizingProduct.OptimizingProductName).ToArray());

            double eaves = roof.DmdOutlines.Sum(o => o.GetHoodEdgesLenth());
            Assert.InRange(Pieces(roof, "Gutter 125").Sum(p => p.Usage) * 4000, eaves, eaves + 4000);
            Assert.Equal(new[] { 1.0, 1, 4 }, new[] { "Gutter inner corner", "Gutter outer corner", "Gutter end cap" }.Select(n => Material(roof, n).Qty));
            Assert.True(Material(roof, "Gutter hanger").Qty >= eaves / 600);
            Assert.Equal(Pieces(roof, "Gutter 125").Count - roof.DmdOutlines.Count(o => o.GetHoodEdges().Count > 0), Pieces(roof, "Gutter connector").Count);
            // Every drop outlet gets a 4 m downpipe (3 m eave height, eaves raised to 1 m): two 2 m
            // pieces, two elbows round the eaves, one connector, one outlet bend and three clamps.
            double outlets = Material(roof, "Drop outlet").Qty;
            Assert.True(outlets > 0);
            Assert.Equal(new[] { 2, 2, 1, 1, 3 }.Select(n => n * outlets),
                new[] { "Downpipe 90", "Downpipe elbow", "Downpipe connector", "Downpipe outlet", "Downpipe clamp" }.Select(n => Material(roof, n).Qty));
        }

        [Fact]
        public void PvPanelsRailsAndMountsAreLaidAroundTheChimney()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);

            Run(planes, catalog, 7, "PV panel 400W", "PV end clamp", "PV middle clamp", "PV rail", "PV rail connector", "PV bracket", "PV screw");

            // Panels 1700 across and 1000 up, 20 apart, 300 from the edges: 5 x 4 on B, and on A
            // the four panels that would reach into the chimney margin are left out.
            Assert.Equal(20, Pieces(planes, "PV panel 400W", "B").Count);
            Assert.Equal(16, Pieces(planes, "PV panel 400W", "A").Count);
            var rails = Pieces(planes, "PV rail", "B");
            // Two rails under each row of 5 panels, 8580 long from X 300: two stock lengths and a
            // 580 piece.
            Assert.Equal(8, rails.Select(r => r.PositionY).Distinct().Count());
            Assert.All(rails.GroupBy(r => r.PositionY), row => Assert.Equal(new[] { 300.0, 4300, 8300 }, row.Select(r => r.PositionX)));
            Assert.Equal(16, Pieces(planes, "PV rail connector", "B").Count);
            Assert.Equal(16, Pieces(planes, "PV end clamp", "B").Count);
            // On A the chimney leaves the panel at X 300 alone in two rows; a lone panel gets end
            // clamps on both edges: 4 + 2 x (4 + 4) + 4.
            Assert.Equal(24, Pieces(planes, "PV end clamp", "A").Count);
            Assert.Equal(32, Pieces(planes, "PV middle clamp", "B").Count);
            // Brackets at both ends of each rail and every 1000 along it: 5 + 5 + 2 a row.
            Assert.Equal(96, Pieces(planes, "PV bracket", "B").Count);
            Assert.Equal(Pieces(planes, "PV bracket").Count * 2, Material(planes, "PV screw").Qty);
            // Whole rails share the first stock entry; each cut piece takes room left on a bar.
            Assert.Equal(24, Material(planes, "PV rail").ResultsSheetList.First().Quantity);
            Assert.All(Material(planes, "PV rail").ResultsSheetList.Skip(1), t => Assert.InRange(t.Quantity, 0, 1.000001));
            Assert.Same(ReqItemPvRail.FindReqTransport(rails[0].OutlineLayer, 580), ReqItemPvRail.FindReqTransport(rails[0].OutlineLayer, 580));
        }

        [Fact]
        public void PvPanelLimitAndRemovedPanelsCountOverAllPlanes()
        {
            var catalog = LoadCatalog();
            var planes = Planes(catalog);
            var panel = Product(catalog, "PV panel 400W");
            var productSet = new ProductSet { ProductSetTypeID = 7 };
            productSet.ProductSetMembers.Add(new ProductSetMember { OptimizingProduct = panel, Selected = true });
            var limit = new List<ProductLimitJS> { new ProductLimitJS { ProductID = panel.OptimizingProductID.ToString(), Limit = 25 } };

            // An outline name may hold a hyphen too.
            planes.DmdOutlines.First().OutlineName = "A-1";

            new OptProductSet(planes, limit, null).Optimize(productSet, new List<string> { "AA_B!300-300", "AA_A-1!300-300" });

            Assert.Equal(15, Pieces(planes, "PV panel 400W", "A-1").Count);
            Assert.Equal(8, Pieces(planes, "PV panel 400W", "B").Count);
            Assert.DoesNotContain(Pieces(planes, "PV panel 400W"), p => p.PositionX == 300 && p.PositionY == 300);
            Assert.Equal(23, Material(planes, "PV panel 400W").Qty);
        }

        [Fact]
        public void AssemblySetCalculatesItsAreaProducts()
        {
            var catalog = LoadCatalog();
            var roof = Roof(catalog);

            Catalog.Calculate(roof.DmdDocument, new Catalog { MaterialSystem = catalog.MaterialSystem, Company = new Company { ProductSets = catalog.Company.ProductSets.Where(s => s.ProductSetTypeID == 8).ToList() } });

            Assert.Equal(new[] { "Insulation panel", "Insulation roll", "Membrane fixing" }, roof.DmdObjectMaterials.Select(m => m.OptimizingProduct.OptimizingProductName));
            Assert.All(roof.DmdObjectMaterials, m => Assert.True(m.Qty > 0));
            Assert.All(roof.DmdDocument.VariantAll.DmdOfferLines, l => Assert.True(l.CalculatedQty > 0));
        }
    }
}
