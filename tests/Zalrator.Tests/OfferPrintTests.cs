/*
 * Builds an offer from a parsed roof sample and checks the text of its printed PDF. Document gives
 * each print a fresh offer. Full renders it with a chosen version, sections and user flag, and
 * Text pulls the shown strings back out of the PDF bytes so the tests can assert on lines. The
 * tests cover the printed number, lines and totals, what each version leaves out, and when
 * drawings appear.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using FENRANIA.Print;
using FENRANIA.WCFDomain.Helpers;
using Xunit;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using Zalrator.WebSCM.Services;

namespace Zalrator.Tests
{
    public class OfferPrintTests
    {
        /// <summary>
        /// The TORLADOR4 sample with a sheet laid on each plane: the layer brings the material and
        /// its price line (25.50, VAT 23 %), ten sheets per plane the quantity.
        /// </summary>
        static DmdDocument Document()
        {
            var document = new DmdDocument().NewDocument(DomainRunsTests.Profile());
            document.CurrencyID = "EUR";
            new DemandObjectParser { DemandDocument = document }.ParseFromTorladorXml(DomainRunsTests.Sample("torlador-plain.xml"), false);
            var product = new OptimizingProduct { OptimizingProductID = Guid.NewGuid(), OptimizingProductName = "Trapezoidal sheet T35", UomID = "szt", UnitPrice = 25.5m,
                DmdMaterialDefinitionTypeID = 1, Dimensioning = 0, Precision = 0, Uom = new Uoms { ConvertionRatio = 1 } };
            // Single requires the parsed sample to hold exactly one object, and each of its
            // outlines gets its own layer and sheet.
            foreach (var outline in document.DmdObjects.Single().DmdOutlines)
            {
                var layer = outline.CreateLayer(product, 1);
                var sheet = layer.ObjectMaterial.CreateRT();
                sheet.Height = 5000;
                layer.ObjectMaterial.Add(sheet);
                // Each usage counts one sheet, so every plane adds ten to the offer line's
                // quantity.
                for (int i = 0; i < 10; i++)
                    layer.AddUsage(new ReqUsage { OutlineLayer = layer, ReqTransportID = sheet.ReqTransportID, Usage = 1 });
            }
            document.VariantAll.DmdOfferLines.Single().VatRate = 23;
            return document;
        }

        /// <summary>The text lines of a PDF the report stand-in wrote.</summary>
        static string Text(byte[] pdf)
        {
            // Code page 28591 (ISO-8859-1) maps each byte to one character, so the PDF bytes read
            // back unchanged; the pattern keeps each string shown by a ' text operator, with
            // backslash escapes dropped.
            return string.Join("\n", Regex.Matches(Encoding.GetEncoding(28591).GetString(pdf), @"\((.*)\) '").Cast<Match>().Select(m => m.Groups[1].Value.Replace("\\", "")));
        }

        /// <summary>
        /// A new profile is taken on each call, so the OpenUser value set for one test does not
        /// reach another.
        /// </summary>
        static string Full(DmdDocument document, PrintVersion version, string sections = "1000", bool open = false)
        {
            var profile = DomainRunsTests.Profile();
            profile.OpenUser = open;
            return Text(OfferPrintout.GetOfferBuffer(document, 0, profile, new PrintSections(sections), new PrintOptions("1"), version));
        }

        [Fact]
        public void OfferPdfShowsNumberLinesAndTotal()
        {
            var document = Document();
            // The labour line gets a quantity and unit but no price, and the net expected below is
            // still the sheets' value alone.
            var labour = new DmdOfferLine { DmdOfferVariant = document.VariantAll, CurrencyID = "EUR" };
            labour.FromUserInput("Assembly", 2, "h");
            document.VariantAll.DmdOfferLines.Add(labour);

            string full = Full(document, PrintVersion.Full);
            string simple = Text(OfferPrintout.GetOfferSimpleBuffer(document, 0, "", 0, false, new PrintSections("1000"), new PrintOptions("0"), PrintVersion.Full, "en-US", false, "", "selbeto2"));
            // The language of one offer is not left set for the next.
            Assert.Null(FENRANIA.Localization.DataTranslation.Culture);

            foreach (string text in new[] { full, simple })
            {
                Assert.Contains("OF-2026-001", text);
                Assert.Contains("Trapezoidal sheet T35  20  szt  25.50", text);
                Assert.Contains("Assembly  2  h", text);
                // 20 sheets at 25.50 give 510.00 net, 23 % of that is 117.30 VAT, and 510.00 +
                // 117.30 = 627.30.
                Assert.Contains("Net value  510.00  EUR\nVAT  117.30  EUR\nTotal  627.30  EUR", text);
            }
        }

        [Theory]
        [InlineData(PrintVersion.WithoutVAT, "Total  510.00  EUR", "117.30")]
        [InlineData(PrintVersion.OnlyQty, "Trapezoidal sheet T35  20  szt\n", "EUR")]
        public void PrintVersionDecidesWhichValuesArePrinted(PrintVersion version, string shown, string left)
        {
            // Without VAT, the total equals the 510.00 net and the VAT figure is absent;
            // quantity-only ends the line at its unit and prints no currency.
            string text = Full(Document(), version);

            Assert.Contains(shown, text);
            Assert.DoesNotContain(left, text);
        }

        [Theory]
        [InlineData("1000", false, null, "Assembly drawings")]
        [InlineData("1010", false, "Roof plane  A  Area  49.64", "Not supported")]
        [InlineData("1020", true, "Assembly drawings\nNot supported", "Roof plane")]
        public void SectionSettingsDecideWhetherDrawingsArePrinted(string sections, bool open, string shown, string left)
        {
            string text = Full(Document(), PrintVersion.Full, sections, open);

            Assert.Contains("Trapezoidal sheet T35", text);
            // A null expectation checks only that the left-out text is absent.
            if (shown != null)
                Assert.Contains(shown, text);
            Assert.DoesNotContain(left, text);
        }
    }
}
