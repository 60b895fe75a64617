/*
 * Checks that the drawing code turns designs, error messages, imported roofs, PV panel layers,
 * builder previews and offer pages into SVG text or PNG bitmaps. Fixtures come from
 * DomainRunsTests and ImportAndRoofTests. SVG output is checked by searching for the ids, classes,
 * points and labels it must contain. Bitmap output goes through two helpers: Png checks the bytes
 * and decodes them, and HasInk checks that something visible was drawn.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using DemandCalcLib.Core;
using DemandCalcLib.Core.ObjectRepository;
using FENRANIA.WCFDomain.Core;
using FENRANIA.WCFDomain.Core.RoofRepository;
using Xunit;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.Tests
{
    public class RenderingTests
    {
        static Bitmap Png(byte[] bytes)
        {
            // Compares the first four bytes with the start of the PNG signature, so non-PNG output
            // fails here before decoding.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, bytes.Take(4));
            return new Bitmap(new MemoryStream(bytes));
        }

        static bool HasInk(Bitmap bitmap)
        {
            // Samples every third pixel in each direction to keep the scan cheap on large images.
            for (int x = 0; x < bitmap.Width; x += 3)
                for (int y = 0; y < bitmap.Height; y += 3)
                {
                    var c = bitmap.GetPixel(x, y);
                    // A pixel counts as ink only if it is not fully transparent and at least one
                    // channel is below 200, so white, near-white and empty pixels all read as
                    // blank.
                    if (c.A > 0 && (c.R < 200 || c.G < 200 || c.B < 200))
                        return true;
                }
            return false;
        }

        [Fact]
        public void DesignIsDrawnAsPngWithInlineStyles()
        {
            var design = RoofRepository.GetRoofList(DomainRunsTests.Profile()).First(r => r.RoofCode == "ROOFG1");
            // The design gets its document instance and prepared outlines before it is drawn as a
            // bitmap.
            design.CreateDocumentInstance(DomainRunsTests.Profile());
            design.PrepareOutlines();

            using (var png = Png(SVGCreator2.SvgObjectToBitmap("1", design, 400, "P1", true, design.PatternType)))
            {
                // With a requested size of 400 the bitmap comes out square, 400 by 400.
                Assert.Equal(new Size(400, 400), png.Size);
                Assert.True(HasInk(png));
            }
        }

        [Fact]
        public void ErrorFrameShowsTheCaptionAndEveryLine()
        {
            var design = RoofRepository.GetRoofList(DomainRunsTests.Profile()).First();

            string svg = SVGCreator2.SvgTextFrameToString("1", design, 800, "first problem\r\nsecond problem");

            // Carriage returns are removed first so the check holds for either line ending; the
            // SVG text begins with a newline before the doctype.
            Assert.StartsWith("\n<!DOCTYPE svg", svg.Replace("\r", ""));
            Assert.Contains(">Error<", svg);
            // Each line of the CRLF-separated message must appear as its own text element, next to
            // the fixed Error caption.
            Assert.Contains(">first problem<", svg);
            Assert.Contains(">second problem<", svg);
            using (var png = Png(SVGCreator2.SvgTextFrameToBitmap("1", design, 300, "problem")))
                Assert.True(HasInk(png));
        }

        [Fact]
        public void ImportedRoofIsDrawnWithItsEdgesAndCorners()
        {
            var obj = ImportAndRoofTests.ImportEagleView();

            string svg = obj.DmdObjectSVG("1", 800, 600, PatternType.Tile);

            // Edge ids join the edge type with two point indices, such as points 0 and 1 for an
            // eaves edge.
            Assert.Contains("id=\"Eaves_0_1\"", svg);
            Assert.Contains("id=\"Ridge_2_3\"", svg);
            Assert.Contains("id=\"A_selection\"", svg);
            Assert.Contains("class=\"svg-selection svg-corner\"", svg);

            // A roof just created has no points yet; it is drawn without edge labels.
            obj.DmdObjectRoofs.Clear();
            obj.CreateRoof();
            Assert.Contains("id=\"A_selection\"", obj.DmdObjectSVG("1", 800, 600, PatternType.Tile));
        }

        [Fact]
        public void PvPanelsOfAPanelLayerAreDrawnOnTheirSlope()
        {
            var obj = ImportAndRoofTests.ImportEagleView();
            var productID = Guid.NewGuid();
            // The material and the layer share productID; that shared ID is how the layer is tied
            // to its optimizing product.
            obj.DmdObjectMaterials.Add(new DmdObjectMaterial { OptimizationProductID = productID, DmdObject = obj, OptimizingProduct = new OptimizingProduct { DmdMaterialDefinitionID = 25 } });
            var outline = obj.DmdOutlines.First();
            var layer = new DmdOutlinesLayer { DmdOutline = outline, OptimizationProductID = productID };
            // Panel width and height are stored as calibration parameters with string values.
            layer.CalibrationDefList.Add(new CalibrationDefinition { CalibrationParamName = "WIDTH", CalibrationParamValue = "1000" });
            layer.CalibrationDefList.Add(new CalibrationDefinition { CalibrationParamName = "HEIGHT", CalibrationParamValue = "1700" });
            outline.DmdOutlinesLayers.Add(layer);
            ReqItemFactory.CreatePvPanel(layer, new System.Windows.Point(100, 200));

            string svg = obj.DmdObjectPV_SVG("1", 800, 600, PatternType.Tile);

            // The expected polygon is the panel placed at point (100,200), and its id ends with
            // that point; the next line checks that no panel id for B appears.
            Assert.Contains("points=\"110,-188 1090,-188 1090,-1690 110,-1690\" id=\"pv_A!100-200\"", svg);
            Assert.DoesNotContain("pv_B", svg);

            // The same outline is also rasterized from its serialized XML, and the result must not
            // be blank.
            using (var drawing = new PrnDrawings(600, 400) { OutlineField = outline, OutlineLayerField = layer }.DrawOutline(false, outline.SerializeOutlineDataXML()))
                Assert.True(HasInk(drawing));
        }

        [Fact]
        public void BuilderPreviewShowsOutlinesAndParameterArrows()
        {
            var obj = new DmdDocument().NewDmdObject();
            // The builder is created from its full type name, and Prepare then sets it up for the
            // new object.
            var builder = (ObjectBase)ObjectLibraryCreator.Instance.GetInstance("DemandCalcLib.Core.ObjectRepository.ObjectRoofL");
            ObjectLibraryCreator.Instance.Prepare(obj, builder);

            string svg = obj.GenerateSVG(builder, 800);

            // The preview is expected to contain this closed five-point outline.
            Assert.Contains("points=\"3000,0 0,-3000 12000,-3000 12000,0 3000,0\"", svg);
            // Splitting on the marker text gives one more piece than there are matches, so
            // subtracting one counts the arrows: four are expected.
            Assert.Equal(4, svg.Split(new[] { "marker-end=\"url(#arrowEnd)\"" }, StringSplitOptions.None).Length - 1);
            Assert.All(new[] { ">A<", ">B<", ">C<", ">h1<" }, label => Assert.Contains(label, svg));
        }

        [Fact]
        public void RoofDrawingOfTheOfferShowsTheImportedRoofAndStaysBlankWithoutOne()
        {
            // The offer drawing keeps the requested 767 by 700 size and shows the imported roof in
            // centimetres.
            using (var drawing = new PrnDrawings(767, 700) { ObjectField = ImportAndRoofTests.ImportEagleView(), UomID = "cm" }.Draw2D())
            {
                Assert.Equal(new Size(767, 700), drawing.Size);
                Assert.True(HasInk(drawing));
            }

            // The plain sample has no roof, so every sampled pixel stays blank.
            using (var drawing = new PrnDrawings(100, 100) { ObjectField = ImportAndRoofTests.ImportTorlador(DomainRunsTests.Sample("torlador-plain.xml"), false), UomID = "cm" }.Draw2D())
                Assert.False(HasInk(drawing));
        }
    }
}
