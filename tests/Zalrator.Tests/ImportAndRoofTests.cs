/*
 * Covers the ways an object and its roof are built: parsing TORLADOR4 XML, plain or encoded, and
 * EagleView JSON; the classic designs from RoofRepository with their parameter checks and visible
 * measures; modern roofs built by ModernRoofBuilder; and the object builders that
 * ObjectLibraryCreator finds by type name. ImportTorlador and ImportEagleView assert that parsing
 * succeeded and return the single parsed object, and the other test classes reuse them. Design
 * picks a classic design by code from a fresh profile and overwrites the given parameter values
 * before a test checks it.
 */
using System.Collections.Generic;
using System.Linq;
using DemandCalcLib.Core.ObjectRepository;
using FENRANIA.WCFDomain.Core;
using FENRANIA.WCFDomain.Core.ModernRoofLib;
using FENRANIA.WCFDomain.Core.RoofRepository;
using FENRANIA.WCFDomain.Helpers;
using Xunit;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using Zalrator.WebSCM.Services;

namespace Zalrator.Tests
{
    public class ImportAndRoofTests
    {
        internal static DmdObject ImportTorlador(string xml, bool encoded)
        {
            var parser = new DemandObjectParser { DemandDocument = new DmdDocument() };
            Assert.True(parser.ParseFromTorladorXml(xml, encoded));
            return parser.DemandDocument.DmdObjects.Single();
        }

        internal static DmdObject ImportEagleView()
        {
            var document = new DmdDocument();
            Assert.True(new EagleViewObjectParser { DemandDocument = document }.ParseFromJson(DomainRunsTests.Sample("eagleview.json")));
            return document.DmdObjects.Single();
        }

        static RoofDesign Design(string code, Dictionary<string, double> values = null)
        {
            // Single fails unless exactly one design in the list has the code.
            var design = RoofRepository.GetRoofList(DomainRunsTests.Profile()).Single(r => r.RoofCode == code);
            foreach (var value in values ?? new Dictionary<string, double>())
                design.Parameters[value.Key].Value = value.Value;
            return design;
        }

        [Fact]
        public void HexEncodedTorladorFileGivesTheSameDocumentAsThePlainOne()
        {
            // Both samples describe the same roof. The encoded one, read with the flag true, must
            // give the same planes, slopes, shape types and points as the plain one, and it also
            // fills the document's customer email and number and the object description.
            var encoded = ImportTorlador(DomainRunsTests.Sample("torlador-encoded.xml"), true);
            var plain = ImportTorlador(DomainRunsTests.Sample("torlador-plain.xml"), false);

            Assert.Equal("investor@example.com", encoded.DmdDocument.CustomerEmail);
            Assert.Equal("OF-2026-001", encoded.DmdDocument.DmdNumber);
            Assert.Equal("Gable roof", encoded.ObjectDescription);
            Assert.Equal(plain.DmdOutlines.Select(o => o.OutlineName + o.Slope), encoded.DmdOutlines.Select(o => o.OutlineName + o.Slope));
            Assert.Equal(new byte[] { 0, 1 }, encoded.DmdOutlines.First().DmdShapes.Select(s => s.ShapeTypeID));
            Assert.Equal(plain.DmdOutlines.First().DmdShapes[1].DmdPoints.Select(p => p.X + ";" + p.Y), encoded.DmdOutlines.First().DmdShapes[1].DmdPoints.Select(p => p.X + ";" + p.Y));
        }

        [Fact]
        public void TorladorCopiesAreNumberedAndSlopeTypesSwapped()
        {
            string xml = DomainRunsTests.Sample("torlador-plain.xml");
            // The first <ILOSC> value goes from 1 to 3, where 16 is the length of the replaced
            // element. Every SPOSOBWPROWADZANIA value of 0 after it becomes 1.
            int first = xml.IndexOf("<ILOSC>1</ILOSC>");
            xml = xml.Substring(0, first) + "<ILOSC>3</ILOSC>" + xml.Substring(first + 16).Replace("<SPOSOBWPROWADZANIA>0<", "<SPOSOBWPROWADZANIA>1<");

            var obj = ImportTorlador(xml, false);

            // Plane A comes out three times: the copies get the _01 and _02 suffixes and IDs of
            // their own, and every plane ends with slope type 2.
            Assert.Equal(new[] { "A", "A_01", "A_02", "B" }, obj.DmdOutlines.Select(o => o.OutlineName));
            Assert.Equal(new int?[] { 2, 2, 2, 2 }, obj.DmdOutlines.Select(o => o.SlopeType));
            Assert.Equal(4, obj.DmdOutlines.Select(o => o.DmdOutlineID).Distinct().Count());
        }

        [Fact]
        public void TorladorFileThatDoesNotParseGivesFalse()
        {
            // Text that is not XML, an empty root, a plain file read as encoded, and a parser
            // without a DemandDocument all make the parse return false.
            Assert.False(new DemandObjectParser { DemandDocument = new DmdDocument() }.ParseFromTorladorXml("not xml", false));
            Assert.False(new DemandObjectParser { DemandDocument = new DmdDocument() }.ParseFromTorladorXml("<TORLADOR4/>", false));
            Assert.False(new DemandObjectParser { DemandDocument = new DmdDocument() }.ParseFromTorladorXml(DomainRunsTests.Sample("torlador-plain.xml"), true));
            Assert.False(new DemandObjectParser().ParseFromTorladorXml(DomainRunsTests.Sample("torlador-plain.xml"), false));
        }

        [Fact]
        public void EagleViewFacesBecomeOutlinesOfOneRoofWithClassifiedEdges()
        {
            // The two faces become planes A and B with a slope of 26.57°. The roof gets six
            // points, one ridge referencing both planes, two eaves, four edges with the verge bit
            // set, and two left and two right end caps.
            var obj = ImportEagleView();

            Assert.Equal(new[] { "A", "B" }, obj.DmdOutlines.Select(o => o.OutlineName));
            Assert.Equal(26.57, (double)obj.DmdOutlines.First().Slope, 2);
            Assert.Equal(9144, obj.DmdOutlines.First().ContourShape.DmdPoints.Max(p => p.X), 0);
            var roof = obj.DmdObjectRoofs.Single();
            Assert.Equal(6, roof.PointsList.Count);
            var ridge = roof.EdgeList.Single(e => e.RoofEdgeType == (byte)RoofEdgeType.Ridge);
            Assert.Equal(2, ridge.ReferencedOutlineID.Count);
            Assert.Equal(2, roof.EdgeList.Count(e => e.RoofEdgeType == (byte)RoofEdgeType.Hood));
            // The verge type is tested as a bit with & rather than by equality, so edges that
            // carry it together with other bits also count.
            Assert.Equal(4, roof.EdgeList.Count(e => (e.RoofEdgeType & (byte)RoofEdgeType.Verge) != 0));
            Assert.Equal(new[] { CornerType.EndCapLeft, CornerType.EndCapLeft, CornerType.EndCapRight, CornerType.EndCapRight },
                roof.PointsList.Where(p => p.CornerType != CornerType.None).Select(p => p.CornerType).OrderBy(c => c).ToArray());

            var reader = new DmdObjectReader(obj);
            reader.Read();
            // Two eaves of 9.14 m sum to 18.28 m, and their info element carries the translated
            // name.
            Assert.Equal("18.28 m", reader.GetTotalString("ROOFEDGETYPE_HOOD"));
            Assert.Equal("Eaves", reader.InfoElements.Single(i => i.ObjectItemInfoSymbol == "ROOFEDGETYPE_HOOD").ObjectItemInfoName);
            Assert.False(new EagleViewObjectParser { DemandDocument = new DmdDocument() }.ParseFromJson(""));
        }

        [Fact]
        public void RoofListGivesSixteenDesignsWithTheCompanyPatternAndTranslatedTexts()
        {
            var profile = DomainRunsTests.Profile();
            // PATTERNTYPE "2" in the company parameters sets the pattern of every one of the 16
            // designs, which are numbered 1 to 16. Names, parameter groups and descriptions come
            // out translated.
            profile.CompanyParameters["PATTERNTYPE"] = "2";

            var roofs = RoofRepository.GetRoofList(profile);

            Assert.Equal(Enumerable.Range(1, 16), roofs.Select(r => r.Id));
            Assert.All(roofs, r => Assert.Equal((PatternType)2, r.PatternType));
            Assert.Equal("Mono-pitch roof", roofs[0].RoofName);
            Assert.Equal("North bay", roofs[1].ParameterGroups["BAYNORTH"].ParameterGroupName);
            Assert.Equal("Slope (°)", roofs[1].Parameters["ALFA°"].Description);
            // GetInstance creates a design from its type's full name.
            Assert.IsType<RoofDesignG>(RoofRepository.GetInstance(typeof(RoofDesignG).FullName));
        }

        [Fact]
        public void DesignFromParameterValuesBuildsItsOutlinesAndRoof()
        {
            // The same values build two ROOFL3 designs. Turning off BEZELEAST and BEZELSOUTH takes
            // two planes away, leaving 4 instead of 6, and the first plane then spans 14000.
            var values = new Dictionary<string, double> { { "ALFA", 36 }, { "A", 1400 }, { "B", 1000 }, { "C", 500 }, { "D", 700 }, { "E", 480 }, { "F", 700 } };
            var withHips = new RoofDesignL("ROOFL3", values, new Dictionary<string, bool>());
            var withoutHips = new RoofDesignL("ROOFL3", values, new Dictionary<string, bool> { { "BEZELEAST", false }, { "BEZELSOUTH", false } });
            foreach (var design in new[] { withHips, withoutHips })
            {
                design.CreateDocumentInstance(DomainRunsTests.Profile());
                design.PrepareOutlines();
            }

            Assert.Equal(6, withHips.DmdObject.DmdOutlines.Count);
            Assert.Equal(4800, withHips.DmdObject.DmdOutlines.Single(o => o.OutlineName == "P5").ContourShape.DmdPoints.Max(p => p.X), 0);
            // The hip face has the roof slope: its height on the slope is 2400 / cos 36°.
            Assert.Equal(2966.6, withHips.DmdObject.DmdOutlines.Single(o => o.OutlineName == "P5").ContourShape.DmdPoints.Max(p => p.Y), 1);
            Assert.Equal(4, withoutHips.DmdObject.DmdOutlines.Count);
            Assert.Equal(14000, withoutHips.DmdObject.DmdOutlines.First().ContourShape.DmdPoints.Max(p => p.X), 0);
            // The design with hips has at least one Basket edge.
            Assert.Contains(withHips.DmdObject.DmdObjectRoofs.Single().EdgeList, e => e.RoofEdgeType == (byte)RoofEdgeType.Basket);
        }

        [Fact]
        public void CheckParametersRefusesBadValuesWithTheirMessages()
        {
            // ROOFL1 passes with its stored values.
            Assert.True(Design("ROOFL1").CheckParameters().Result);

            // A value over a limit gives a false result and a message naming the limit: A at 8000
            // exceeds 7500, and a 70° slope exceeds 65.
            var tooLong = Design("ROOFL1", new Dictionary<string, double> { { "A", 8000 } }).CheckParameters();
            Assert.False(tooLong.Result);
            Assert.Contains("The value cannot be greater than 7500", tooLong.ErrorMesage);

            var tooSteep = Design("ONESIDE1", new Dictionary<string, double> { { "ALFA°", 70 } }).CheckParameters();
            Assert.Contains("The slope must be less than 65 degrees", tooSteep.ErrorMesage);

            // A slope of 0 with L at 300 is refused with a message about A's lower bound.
            var shortRafter = Design("ENVELOPEROOF2", new Dictionary<string, double> { { "ALFA°", 0 }, { "L", 300 } }).CheckParameters();
            Assert.Contains("A cannot be less than", shortRafter.ErrorMesage);

            // A parameter of a hidden group is not checked.
            Assert.True(Design("ROOFL1", new Dictionary<string, double> { { "E", 9000 } }).CheckParameters().Result);
        }

        [Fact]
        public void VisibleMeasuresLeaveOutSlopesHiddenGroupsAndOverlaps()
        {
            var design = Design("ENVELOPEROOF1");
            // Measures on the Scope edge are left out, and the twelve remaining names are sorted
            // before the comparison.
            var all = design.VisibleMeasures(string.Empty);
            Assert.DoesNotContain(all, m => m.ParameterEdge == ParamEdge.Scope);
            Assert.Equal(new[] { "A", "B", "C", "D", "E", "F", "G", "H", "HE", "I", "J", "XE" }, all.Select(m => m.Parameter.Name).OrderBy(n => n));

            // G set to -1 hides both its own measure and C's.
            design.Parameters["G"].Value = -1;
            Assert.DoesNotContain(design.VisibleMeasures(string.Empty), m => m.Parameter.Name == "C" || m.Parameter.Name == "G");

            // Selecting E shows E's measure and leaves out C's.
            var selected = Design("ROOFL1").VisibleMeasures("E");
            Assert.Contains(selected, m => m.Parameter.Name == "E");
            Assert.DoesNotContain(selected, m => m.Parameter.Name == "C");
            // L's measure ends at X 700.
            Assert.Equal(700, Design("ROOFL1").ParamMeasure("L").X2);
        }

        [Fact]
        public void ModernRoofListDependsOnTheInstance()
        {
            // The instance name selects the list: "almenia" and null give only ROOFMONO1,
            // "lanlalix" with en-US gives ten roofs, and an unknown name gives none.
            Assert.Equal(new[] { "ROOFMONO1" }, ModernRoofLibrary.GetModernRoofsList("almenia").Select(r => r.RoofCode));
            Assert.Equal(new[] { "ROOFMONO1" }, ModernRoofLibrary.GetModernRoofsList(null).Select(r => r.RoofCode));
            Assert.Equal(new[] { "ROOFMONO1", "ROOFTWOSIDE1", "ROOFENVELOPE1", "ROOFENVELOPE2", "ROOFG4", "ROOFG5", "ROOFL1", "ROOFL2", "ROOFG1", "ROOFH1" },
                ModernRoofLibrary.GetModernRoofsList("lanlalix", "en-US").Select(r => r.RoofCode));
            Assert.Empty(ModernRoofLibrary.GetModernRoofsList("nowhere"));
        }

        static ModernRoof BuildModernRoof(string code, out ModernRoofBuilder builder)
        {
            // The canvas size is set before Build, which fills SVG, RoofInfo and Error on the roof
            // and DmdObject on the builder.
            var roof = ModernRoofLibrary.GetModernRoofsList("lanlalix", "en-US").Single(r => r.RoofCode == code);
            builder = new ModernRoofBuilder(roof, "en-US");
            builder.SetCanvasSize(800, 600);
            builder.Build();
            return roof;
        }

        [Fact]
        public void ModernRoofBuildGivesSvgAndRoofInfo()
        {
            ModernRoofBuilder builder;
            var roof = BuildModernRoof("ROOFTWOSIDE1", out builder);

            // Two flats with 108 m² in total, each eave 12000 and a single ridge; the SVG includes
            // a polygon named poly_P2.
            Assert.Null(roof.Error);
            Assert.Contains("<svg", roof.SVG);
            Assert.Contains("poly_P2", roof.SVG);
            Assert.Equal(2, roof.RoofInfo.FlatsCount);
            Assert.Equal(108, roof.RoofInfo.TotalRoofArea, 1);
            Assert.Equal(new double[] { 12000, 12000 }, roof.RoofInfo.HoodLenght);
            Assert.Single(builder.DmdObject.DmdObjectRoofs.Single().EdgeList, e => e.RoofEdgeType == (byte)RoofEdgeType.Ridge);

            // After a switch to percent, a rebuild reports L1 as 450.
            roof.SlopeType = (int)SlopeType.Percent;
            builder.Build();
            Assert.Equal(450, roof.ParValue("L1"), 0);
        }

        [Fact]
        public void ModernRoofParameterOutOfRangeGivesErrorAndKeepsTheLastValue()
        {
            ModernRoofBuilder builder;
            var roof = BuildModernRoof("ROOFMONO1", out builder);

            // 99999 is over the 6000 limit: Build sets Error, P1A stays at 1200 and the area stays
            // at 84.
            roof.SetParValue("P1A", 99999);
            builder.Build();

            Assert.Equal("The value cannot be greater than 6000", roof.Error);
            Assert.Equal(1200, roof.ParValue("P1A"));
            Assert.Equal(84, roof.RoofInfo.TotalRoofArea, 1);

            // The errors are cleared and the slope is read in degrees, so 70 falls outside 4–65
            // and P1ALFA stays at 34.
            roof.ParamsList.ForEach(p => p.ClearErrors());
            roof.SlopeType = (int)SlopeType.Degree;
            roof.SetParValue("P1ALFA", 70);
            builder.Build();
            Assert.Equal("The slope must be between 4 and 65 degrees", roof.Error);
            Assert.Equal(34, roof.ParValue("P1ALFA"));
        }

        [Fact]
        public void ModernRoofGMakesTheBayEdgesOfOneFlatValleys()
        {
            ModernRoofBuilder builder;
            BuildModernRoof("ROOFG1", out builder);

            var edges = builder.DmdObject.DmdObjectRoofs.Single().EdgeList;
            // ROOFG1 yields eight Basket edges, and every Hood edge has its two ends at the same
            // height.
            Assert.Equal(8, edges.Count(e => e.RoofEdgeType == (byte)RoofEdgeType.Basket));
            Assert.All(edges.Where(e => e.RoofEdgeType == (byte)RoofEdgeType.Hood), e => Assert.Equal(e.Point1.Z, e.Point2.Z, 0));
        }

        [Fact]
        public void ObjectBuilderByNameBuildsOutlinesFromTheStoredValues()
        {
            var obj = new DmdDocument().NewDmdObject();

            // Prepare returns an empty string on success and builds P1–P4 together with parameters
            // A, B, C and h1.
            Assert.Equal(string.Empty, ObjectLibraryCreator.Instance.Prepare(obj, "DemandCalcLib.Core.ObjectRepository.ObjectRoofL"));
            Assert.Equal(new[] { "P1", "P2", "P3", "P4" }, obj.DmdOutlines.Select(o => o.OutlineName));
            Assert.Equal(new[] { "A", "B", "C", "h1" }, obj.DmdObjectParameters.Select(p => p.ParID));

            // Preparing again after changing a stored value rebuilds the planes: P2 becomes 20000
            // wide.
            obj.DmdObjectParameters.First(p => p.ParID == "A").ParValue = 20000;
            ObjectLibraryCreator.Instance.Prepare(obj, "DemandCalcLib.Core.ObjectRepository.ObjectRoofL");
            Assert.Equal(20000, obj.DmdOutlines.Single(o => o.OutlineName == "P2").ContourShape.DmdPoints.Max(p => p.X), 0);
            // B at or above 2*h1 (9000) makes the slope height NaN: B is refused and kept.
            obj.DmdObjectParameters.First(p => p.ParID == "C").ParValue = 10000;
            obj.DmdObjectParameters.First(p => p.ParID == "B").ParValue = 9500;
            // The refused value returns the message naming B and puts B back to 6000.
            Assert.Equal("Wartość parametru B niepoprawna!\n", ObjectLibraryCreator.Instance.Prepare(obj, "DemandCalcLib.Core.ObjectRepository.ObjectRoofL"));
            Assert.Equal(6000m, obj.DmdObjectParameters.First(p => p.ParID == "B").ParValue);

            // Another builder run on the same object leaves it with a single plane.
            ObjectLibraryCreator.Instance.Prepare(obj, "DemandCalcLib.Core.ObjectRepository.ObjectOutlineTriagle1");
            Assert.Single(obj.DmdOutlines);

            var other = new DmdDocument().NewDmdObject();
            // An unknown builder name returns an empty string and builds nothing.
            Assert.Equal(string.Empty, ObjectLibraryCreator.Instance.Prepare(other, "DemandCalcLib.Core.ObjectRepository.NoSuchBuilder"));
            Assert.Empty(other.DmdOutlines);
        }

        [Fact]
        public void ObjectBuilderCheckParametersRollsBackARefusedValue()
        {
            const string name = "DemandCalcLib.Core.ObjectRepository.ObjectRoofEnvelope";
            var obj = new DmdDocument().NewDmdObject();
            // CheckParameters with the stored values returns an empty string.
            Assert.Equal(string.Empty, ObjectLibraryCreator.Instance.CheckParameters(obj, name));

            var h1 = obj.DmdObjectParameters.Single(p => p.ParID == "h1");
            h1.ParValue = 1000;
            // h1 at 1000 is refused: its value goes back to 8000, and the check builds no planes.
            Assert.Contains("Wartość parametru h1 niepoprawna!", ObjectLibraryCreator.Instance.CheckParameters(obj, name));
            Assert.Equal(8000, h1.ParValue);
            Assert.Empty(obj.DmdOutlines);
        }
    }
}
