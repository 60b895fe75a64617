/*
 * Checks helpers that work on their own inputs rather than on a whole document; each test builds
 * its data inline and asserts exact strings or numbers. Square and Value feed the shape and
 * outline action tests: a square whose corners run from the origin, and the one-entry parameter
 * dictionary from which move actions read their distance. The object reader test depends on
 * ImportAndRoofTests.ImportEagleView. Several asserts build the expected text with string.Format,
 * so they follow the current culture's decimal separator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Windows;
using FENRANIA.WCFDomain.Core.RoofRepository;
using FENRANIA.WCFDomain.Enumerations;
using FENRANIA.WCFDomain.Helpers;
using Xunit;
using Zalrator.BLL.DCalc;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using Zalrator.WebSCM.Services;

namespace Zalrator.Tests
{
    public class HelpersTests
    {
        /// <summary>
        /// Corners in the order (0,0), (s,0), (s,s), (0,s): index 0 is the origin and index 2 is
        /// the far corner that the rotation tests check.
        /// </summary>
        static DmdShape Square(int size)
        {
            var shape = new DmdShape { DmdPoints = new ObservableCollection<DmdPoint>() };
            foreach (var p in new[] { new Point(0, 0), new Point(size, 0), new Point(size, size), new Point(0, size) })
                shape.DmdPoints.Add(new DmdPoint { X = p.X, Y = p.Y });
            return shape;
        }

        static Dictionary<string, string> Value(string value)
        {
            // Move actions take their distance as a string under ParMoveValue; a value that is not
            // a number makes the action fail.
            return new Dictionary<string, string> { { DemandShapeActions.ParMoveValue, value } };
        }

        /// <summary>
        /// AnalyseEdges classifies the edges before the reader counts them. Two planes of 31.16 m²
        /// give 62.32, edges are listed as start-&gt;end point indexes and corners as point
        /// indexes, and each summary entry ends with ", ".
        /// </summary>
        [Fact]
        public void ObjectReaderSumsAreasEdgesAndCornersOfAnImportedRoof()
        {
            var obj = ImportAndRoofTests.ImportEagleView();
            obj.AnalyseEdges();

            var reader = new DmdObjectReader(obj);
            reader.Read();

            Assert.Equal(string.Format("{0} m2", 62.32), reader.GetTotalString("AREA"));
            Assert.Equal(string.Format("[A={0}m²], [B={0}m²], ", 31.16), reader.GetSummaryString("AREA"));
            Assert.Equal(string.Format("[0->1={0}m], [4->5={0}m], ", 9.14), reader.GetSummaryString("ROOFEDGETYPE_HOOD"));
            Assert.Equal(string.Format("{0} m", 9.14), reader.GetTotalString("ROOFEDGETYPE_RIDGE"));
            // An edge type the roof does not have still yields a total, "0 m".
            Assert.Equal("0 m", reader.GetTotalString("ROOFEDGETYPE_BASKET"));
            Assert.Equal("[0], [5], ", reader.GetSummaryString("CORNERTYPE_ENDCAPLEFT"));
        }

        /// <summary>
        /// In system "1", 10 m² is 107.625 sq ft and 25.4 mm is 1 inch; in system "0", 2500 mm is
        /// 2.5 m. A pitch of "12" gives 45°, 1.5 in rounds to 38 mm, and 10 ft is 3048 mm.
        /// </summary>
        [Fact]
        public void MeasureSystemConvertsAreasLengthsAndPitches()
        {
            Assert.Equal(107.625, MeasureSystemConverts.ConvertFromM2("1", "ft", 10));
            Assert.Equal(10, MeasureSystemConverts.ConvertFromM2("0", "m", 10));
            Assert.Equal(1.0, MeasureSystemConverts.ConvertFromMM("1", "inch", 25.4));
            Assert.Equal(2.5, MeasureSystemConverts.ConvertFromMM("0", "m", 2500));
            Assert.Equal("1\"", MeasureSystemConverts.ConvertFromMMFormated("1", "inch", 25.4));
            Assert.Equal(string.Format("{0} sq.ft ", 107.625), MeasureSystemConverts.ConvertFromM2Formated("1", "ft", 10));
            Assert.Equal(45, MeasureSystemConverts.PitchToSlopeDeg("12"), 6);
            Assert.Equal(38, MeasureSystemConverts.InchToMm("1.5", CultureInfo.InvariantCulture));
            Assert.Equal(3048, MeasureSystemConverts.FeetToMm("10", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void DocumentSettingsGoIntoTheDocumentAndComeBack()
        {
            var document = new DmdDocument();
            Assert.Equal(0, document.DocumentSettings.MeasurementSystem);
            document.DocumentSettings.MeasurementSystem = 1;
            document.DocumentSettings.InputUnits = 2;
            document.DocumentSettings.SheetRoundingValue = 50;
            // Update writes the settings object into the Settings string. A document given only
            // that string rebuilds equal settings, with OutputUnits, which was never set, left at
            // 0.
            document.Update();

            var loaded = new DmdDocument { Settings = document.Settings }.DocumentSettings;
            Assert.Equal(1, loaded.MeasurementSystem);
            Assert.Equal(2, loaded.InputUnits);
            Assert.Equal(0, loaded.OutputUnits);
            Assert.Equal(50, loaded.SheetRoundingValue);
            // Serializing the loaded settings gives back the very string that was stored.
            Assert.Equal(document.Settings, loaded.Serialize());
        }

        /// <summary>
        /// Covering 1000 along X with stock of 700 and 400 takes 700 and then 400, joined at 700.
        /// Along Y, with offcuts of 250 and 350, the remaining 300 is filled by the 350 offcut
        /// instance itself, and the join lands at (0, 700).
        /// </summary>
        [Fact]
        public void LengthOptimizerTakesTheCheapestStockAndAnOffcutForTheRest()
        {
            var lengths = new List<RecomendedLengthConfiguration>
            {
                new RecomendedLengthConfiguration { NominalLength = 700, Rate = 1 },
                new RecomendedLengthConfiguration { NominalLength = 400, Rate = 1 },
            };

            var plain = new LenghtOptimizer().FindSolution(new Point(0, 0), new Point(1000, 0), lengths, new List<RecomendedLengthConfiguration>());
            Assert.Equal(new[] { 700, 400 }, plain.Elements.Select(e => e.NominalLength));
            Assert.Equal(new[] { new Point(700, 0) }, plain.JoinPoints);

            var offcut = new RecomendedLengthConfiguration { NominalLength = 350, Rate = 1 };
            var withOffcut = new LenghtOptimizer().FindSolution(new Point(0, 0), new Point(0, 1000), lengths,
                new List<RecomendedLengthConfiguration> { new RecomendedLengthConfiguration { NominalLength = 250, Rate = 1 }, offcut });
            Assert.Equal(new[] { 700, 350 }, withOffcut.Elements.Select(e => e.NominalLength));
            Assert.Same(offcut, withOffcut.Elements[1]);
            Assert.Equal(new[] { new Point(0, 700) }, withOffcut.JoinPoints);
        }

        [Fact]
        public void ZipHoldsOneTextEntryAndAnEmptyArchiveGivesAnEmptyText()
        {
            // Zip stores the stream as one named entry, and Unzip returns that entry's text with
            // its non-ASCII letters intact.
            byte[] zipped = ZipUtils.Zip(new MemoryStream(Encoding.UTF8.GetBytes("<Document>zażółć</Document>")), "offer.XML");

            Assert.Equal("<Document>zażółć</Document>", ZipUtils.Unzip(zipped));
            // An end-of-central-directory record alone: an archive without entries.
            Assert.Equal(string.Empty, ZipUtils.Unzip(new byte[] { 0x50, 0x4B, 0x05, 0x06 }.Concat(new byte[18]).ToArray()));
        }

        [Fact]
        public void TokensAreUrlSafeAndDecodeBackAndSha256MatchesTheStandard()
        {
            string token = Cryptography.GenerateBase64UrlToken();

            // 43 URL-safe characters without padding carry 32 bytes, since 32 × 4 / 3 rounded up
            // is 43.
            Assert.Equal(43, token.Length);
            Assert.DoesNotContain(token, c => c == '+' || c == '/' || c == '=');
            Assert.Equal(32, Cryptography.Base64UrlToBytes(token).Length);
            // '-' and '_' take the place of '+' and '/', and decoding accepts the missing '='
            // padding.
            Assert.Equal(new byte[] { 0xfb, 0xff }, Cryptography.Base64UrlToBytes("-_8"));
            // The digest of "abc" is compared with its known hex value.
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad",
                string.Concat(Cryptography.Sha256(Encoding.ASCII.GetBytes("abc")).Select(b => b.ToString("x2"))));
        }

        [Fact]
        public void EnumCaptionsComeFromTheTranslationsByTypeAndMemberName()
        {
            // Values come in the enum's order. Members with a translation get it; others fall back
            // to a key made of the type and member names in capitals, as CORNERTYPE_NONE shows.
            var values = EnumExtensions.GetEnumValues(null, "Zalrator.BLL.DCalc.Enumeration.CornerType");
            Assert.Equal(Enum.GetValues(typeof(CornerType)).Cast<object>(), values.Select(v => v.ID));
            Assert.Equal("Outside corner 90°", values[1].Caption);
            Assert.Equal("CORNERTYPE_NONE", values[0].Caption);
            Assert.Equal("Left end cap", EnumExtensions.GetEnumValue(null, "Zalrator.BLL.DCalc.Enumeration.CornerType", CornerType.EndCapLeft).Caption);

            // A calibration enum with an alias member (Left = FromLeft) lists each value once.
            var directions = EnumExtensions.GetEnumValues(null, "Zalrator.BLL.DCalc.Enumeration.RoofingAssemblyDirectionHorizontal");
            // Only FromLeft and FromRight come back, so the Left alias adds no entry.
            Assert.Equal(new object[] { RoofingAssemblyDirectionHorizontal.FromLeft, RoofingAssemblyDirectionHorizontal.FromRight }, directions.Select(v => v.ID));
        }

        [Fact]
        public void PrintSettingsReadAndWriteTheirDigitStrings()
        {
            // The digits set the sections one by one: 1 turns the offer section on, 0 leaves the
            // cutting list off, and 2 puts the assembly drawing on A3 landscape, whose printout is
            // 1550 × 730.
            var sections = new PrintSections("1021");
            Assert.True(sections.OfferPrintSection);
            Assert.False(sections.CuttingListPrintSection);
            Assert.Equal(PrintoutSectionSettings.A3Landscape, sections.AssemblyDrawingPrintSection);
            Assert.Equal(1550, sections.AssemblyDrawingPrintoutWidth());
            Assert.Equal(730, sections.AssemblyDrawingPrintoutHeight());
            Assert.Equal("1021", sections.ToString());
            // A two-digit string is not taken over; ToString then gives four zeros, and empty
            // print options give "0".
            Assert.Equal("0000", new PrintSections("11").ToString());

            Assert.True(new PrintOptions("1").PrintSheets);
            Assert.Equal("0", new PrintOptions("").ToString());

            // The without-VAT version shows the net price and hides the gross and VAT columns; a
            // column name it does not know also counts as hidden.
            var withoutVat = new OfferColumnSetter(PrintVersion.WithoutVAT);
            Assert.True(withoutVat.IsColumnVisible("PriceNet"));
            Assert.False(withoutVat.IsColumnVisible("PriceGross"));
            Assert.False(withoutVat.IsColumnVisible("Vat"));
            Assert.False(withoutVat.IsColumnVisible("NoSuchColumn"));
            Assert.True(new OfferColumnSetter(PrintVersion.Full).IsColumnVisible("ValueGross"));
            // A digit string sets the columns over the version: with "11", Description is shown
            // and Qty is not.
            var custom = new OfferColumnSetter(PrintVersion.Full, "11");
            Assert.True(custom.IsColumnVisible("Description"));
            Assert.False(custom.IsColumnVisible("Qty"));
        }

        [Fact]
        public void AssemblyPatternHasSixTranslatedChoices()
        {
            // The six pattern choices come with translated captions, none left as a raw
            // TRAPEZOIDCOVERPATTERN_ key. A name with no special type, such as WIDTH, gives an
            // empty list.
            var values = SpecialTypesExtensions.GetSpecialTypeValues("ASSEMBLY_PATTERN");

            Assert.Equal(6, values.Count);
            Assert.Equal(TrapezoidCoverPattern.AllCovered, values[0].ID);
            Assert.DoesNotContain(values, v => v.Caption.StartsWith("TRAPEZOIDCOVERPATTERN_"));
            Assert.Empty(SpecialTypesExtensions.GetSpecialTypeValues("WIDTH"));
        }

        [Fact]
        public void RoofRecognitionMarksTheShortEndsAsWingsAndStartsTheSkeleton()
        {
            var recognition = new RoofRecognition();
            // SampleInputMeasures(1) loads sample measures giving four walls; the second and
            // fourth are marked as roof wings.
            Assert.True(recognition.SampleInputMeasures(1));

            Assert.Equal(4, recognition.HoodOrWallsVerges.Count);
            Assert.Equal(new[] { false, true, false, true }, recognition.Verges.Select(v => v.IsRoofWing));
            // Recognize builds the skeleton entry points. Those on layer 1 all lie inside the wall
            // polygon, which contains (750, 450) but not (1600, 450).
            Assert.True(recognition.Recognize());
            var polygon = recognition.HoodOrWallsVergesAsVectors.ToArray();
            Assert.True(recognition.IsPointInPolygon(new Vector2(750, 450), polygon));
            Assert.False(recognition.IsPointInPolygon(new Vector2(1600, 450), polygon));
            var skeleton = recognition.ListEntryPoints.Where(p => p.LayerNo == 1).ToList();
            Assert.NotEmpty(skeleton);
            Assert.All(skeleton, p => Assert.True(recognition.IsPointInPolygon(new Vector2((float)p.X, (float)p.Y), polygon)));
        }

        [Fact]
        public void EventStackRaisesEachDistinctEventOnceAndEmpties()
        {
            // AddUnique drops an item whose type and DataContext instance match one already
            // queued. The third item has the same type but another context, so two events are
            // raised.
            var stack = new EventStackManage();
            var raised = new List<EventStackItem>();
            stack.CallEventHandler += (sender, e) => raised.Add((EventStackItem)sender);
            var context = new object();
            var first = new EventStackItem { EventStackType = "DimensionsChanged", DataContext = context };

            stack.AddUnique(first);
            stack.AddUnique(new EventStackItem { EventStackType = "DimensionsChanged", DataContext = context });
            stack.AddUnique(new EventStackItem { EventStackType = "DimensionsChanged", DataContext = new object() });
            // The first Flush raises the events and empties the queue, so the second raises
            // nothing; the item added first is raised first.
            stack.Flush();
            stack.Flush();

            Assert.Equal(2, raised.Count);
            Assert.Same(first, raised[0]);
        }

        [Fact]
        public void ShapeActionsMoveAndRotateThePoints()
        {
            // Right 50 and left 10 take X to 40; top 20 and bottom 5 take Y to 15, so top adds to
            // Y and bottom subtracts from it.
            var shapes = new ObservableCollection<DmdShape> { Square(100) };

            Assert.Equal(0, DemandShapeActions.Invoke(shapes, DemandShapeActions.AcMoveRight, Value("50")).Result);
            Assert.Equal(0, DemandShapeActions.Invoke(shapes, DemandShapeActions.AcMoveTop, Value("20")).Result);
            Assert.Equal(0, DemandShapeActions.Invoke(shapes, DemandShapeActions.AcMoveLeft, Value("10")).Result);
            Assert.Equal(0, DemandShapeActions.Invoke(shapes, DemandShapeActions.AcMoveBottom, Value("5")).Result);
            Assert.Equal(new[] { 40.0, 15 }, new[] { shapes[0].DmdPoints[0].X, shapes[0].DmdPoints[0].Y });

            // A distance that does not parse gives -1 and leaves the points where they were. A
            // vertical flip with these parameters also returns -1.
            var failed = DemandShapeActions.Invoke(shapes, DemandShapeActions.AcMoveRight, Value("far"));
            Assert.Equal(-1, failed.Result);
            Assert.Equal(40, shapes[0].DmdPoints[0].X);
            Assert.Equal(-1, DemandShapeActions.Invoke(shapes, DemandShapeActions.AcFlipVertical, Value("1")).Result);

            // Rotate90 needs no parameters and turns each point about the origin, (x, y) to (−y,
            // x): (40, 15) becomes (−15, 40) and (140, 115) becomes (−115, 140).
            Assert.Equal(0, DemandShapeActions.Invoke(shapes, DemandShapeActions.AcRotate90, new Dictionary<string, string>()).Result);
            Assert.Equal(new[] { -15.0, 40, -15, 140, -115, 140, -115, 40 }, shapes[0].DmdPoints.SelectMany(p => new[] { p.X, p.Y }));
        }

        [Fact]
        public void OutlineRotationTurnsEveryShapeOfEveryOutline()
        {
            var outline = new DmdOutline();
            outline.DmdShapes.Add(Square(1000));
            outline.DmdShapes.Add(Square(100));

            // The outline action applies the same rotation to every shape: the small square's far
            // corner (100, 100) becomes (−100, 100).
            Assert.Equal(0, DemandOutlineActions.Invoke(new List<DmdOutline> { outline }, DemandShapeActions.AcRotate90, null).Result);
            Assert.Equal(new[] { 0.0, 0, 0, 1000, -1000, 1000, -1000, 0 }, outline.DmdShapes[0].DmdPoints.SelectMany(p => new[] { p.X, p.Y }));
            Assert.Equal(new[] { -100.0, 100 }, new[] { outline.DmdShapes[1].DmdPoints[2].X, outline.DmdShapes[1].DmdPoints[2].Y });
            // Moving is refused at the outline level and returns -1.
            Assert.Equal(-1, DemandOutlineActions.Invoke(new List<DmdOutline> { outline }, DemandShapeActions.AcMoveLeft, Value("1")).Result);
        }
    }
}
