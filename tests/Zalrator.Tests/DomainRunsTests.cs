/*
 * Holds the fixtures the other test classes share and two smoke runs. Sample reads a file from a
 * samples folder relative to the working directory, and Profile returns a fresh user profile on
 * each call. The runs parse the plain TORLADOR4 sample into its planes and build a classic roof
 * design that renders to SVG.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DemandCalcLib.Core;
using FENRANIA.WCFDomain.Core.RoofRepository;
using Xunit;
using Zalrator.BLL.DCalc.Model;
using Zalrator.WebSCM.Services;

namespace Zalrator.Tests
{
    public class DomainRunsTests
    {
        internal static string Sample(string name)
        {
            return File.ReadAllText(Path.Combine("samples", name));
        }

        internal static UserProfile Profile()
        {
            // A new profile on each call, so a test that advances NextOfferNo or sets company
            // parameters does not leak into another. Measure system "0" is the metric one and cm
            // is the input unit.
            return new UserProfile { CompanyParameters = new Dictionary<string, string>(), UserParameters = new Dictionary<string, string>(), MeasureSystem = "0", NextOfferNo = "1", InputUom = "cm" };
        }

        [Fact]
        public void TorladorImportMakesTwoPlanesWithTheirPoints()
        {
            var parser = new DemandObjectParser { DemandDocument = new DmdDocument() };

            Assert.True(parser.ParseFromTorladorXml(Sample("torlador-plain.xml"), false));

            var outlines = parser.DemandDocument.DmdObjects.Single().DmdOutlines.ToList();
            Assert.Equal(new[] { "A", "B" }, outlines.Select(o => o.OutlineName));
            Assert.Equal(new[] { 4, 4 }, outlines[0].DmdShapes.Select(s => s.DmdPoints.Count));
            // The second plane's first shape reaches X 10000.
            Assert.Equal(10000, outlines[1].DmdShapes.First().DmdPoints.Max(p => p.X));
        }

        [Fact]
        public void ClassicRoofDesignIsBuiltAndRenderedToSvg()
        {
            var design = RoofRepository.GetRoofList(Profile()).First(r => r.RoofCode == "ENVELOPEROOF2");
            design.CreateDocumentInstance(Profile());
            design.PrepareOutlines();

            // Only the root tag and a selection marker are checked in the rendered SVG.
            string svg = SVGCreator2.SvgRoofDesignToString("1", design, 800, null, true, design.PatternType);

            Assert.Contains("<svg", svg);
            Assert.Contains("_selection", svg);
        }
    }
}
