/*
 * Builds a priced offer document from the plain TORLADOR4 sample and checks it along three paths:
 * the offer-line arithmetic of the all-variants view, a save to a compressed wrapper and back, and
 * a semicolon-separated export. CalculatedDocument is the shared starting point. Save and Restore
 * are the two halves of the round trip and run in that order, because Restore reads only the
 * CompressedDocument that Save produced. The last test writes an imported object to a temporary
 * file and loads it into another document's object, including the failing cases.
 */
using System;
using System.IO;
using System.Linq;
using FENRANIA.WCFDomain.Helpers;
using FENRANIA.WCFDomain.Models.TORLADOR4;
using Xunit;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;
using Zalrator.WebSCM.Services;

namespace Zalrator.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// The TORLADOR4 sample as a numbered offer with one trapezoidal sheet laid on both planes:
        /// the layers bring the material and its price line, the placed sheets (10 on A, 6 on B, all
        /// 5 m, the sheet optimizer's result form) its quantity of 80 m.
        /// </summary>
        internal static DmdDocument CalculatedDocument(UserProfile profile)
        {
            var document = new DmdDocument();
            // The flag false reads the sample as plain XML. The parsed object becomes the
            // document's one object, which the Single() call below depends on.
            new DemandObjectParser { DemandDocument = document }.ParseFromTorladorXml(DomainRunsTests.Sample("torlador-plain.xml"), false);
            // NewDocument takes the offer number from the profile and advances it: the first test
            // sees "41" become the document number and "42" left in the profile.
            document.NewDocument(profile, document.DmdDocumentID.ToString());
            document.CurrencyID = "EUR";
            document.CustomerName = "Jan Nowak";
            var obj = document.DmdObjects.Single();
            // The definition's result class is the sheet request type, so the material built from
            // it keeps sheet results that the layer usages below can refer to.
            var definition = new DmdMaterialDefinition { DmdMaterialDefinitionID = 1, DmdMaterialDefinitionTypeID = 1, OptimizationClass = "OptRoofingProfiles", ResultClassName = ReqItemSheetT.ConstReqType };
            obj.DmdMaterialSystem = new DmdMaterialSystem();
            obj.DmdMaterialSystem.DmdMaterialDefinitions.Add(definition);
            // A unit ratio of 1000 is what turns the placed sheets into metres on the offer line:
            // 16 sheets of height 5000 give a quantity of 80.
            var product = new OptimizingProduct { OptimizingProductID = Guid.NewGuid(), OptimizingProductCode = "T18", OptimizingProductName = "Trapezoidal sheet T18", UnitPrice = 12.5m,
                UomID = "m", Uom = new Uoms { UomID = "m", ConvertionRatio = 1000 }, Dimensioning = 1, Precision = 2, DmdMaterialDefinitionID = 1, DmdMaterialDefinitionTypeID = 1, DmdMaterialDefinition = definition };
            // Number of sheets to place on the current outline: 10 on the first, then 6 on every
            // later one. The sample has planes A and B.
            int sheets = 10;
            foreach (var outline in obj.DmdOutlines)
            {
                // Each outline gets its own layer for the product, yet the tests still find a
                // single material on the object through their Single() calls.
                var layer = outline.CreateLayer(product, 1);
                var material = layer.ObjectMaterial;
                // Uses the material's first sheet result when one exists and creates one
                // otherwise. Either way, the height and width are set on it before the usages
                // refer to its ReqTransportID.
                var sheet = material.ResultsSheetList.FirstOrDefault() ?? material.CreateRT();
                sheet.Height = 5000;
                sheet.Width = 1100;
                sheet.ReqType = ReqItemSheetT.ConstReqType;
                material.Add(sheet);
                // Each usage is one sheet at X = i × 1000, so the first outline's last sheet sits
                // at 9000, which is the position checked after the restore.
                for (int i = 0; i < sheets; i++)
                    layer.AddUsage(new ReqUsage { OutlineLayer = layer, ReqTransportID = sheet.ReqTransportID, PositionX = i * 1000, Usage = 1 });
                // Set after the first pass, so only the first outline gets 10.
                sheets = 6;
            }
            return document;
        }

        /// <summary>Saving as the program does it: models written to their XML forms, links cut, wrapped, links restored.</summary>
        internal static DmdDocumentWrapper Save(DmdDocument document)
        {
            // The document, every outline, every layer and every material are updated before
            // ClearBeforeSave, so the wrapper carries their current XML forms.
            document.Update();
            foreach (var obj in document.DmdObjects)
            {
                foreach (var outline in obj.DmdOutlines)
                {
                    outline.Update();
                    foreach (var layer in outline.DmdOutlinesLayers)
                        layer.Update();
                }
                foreach (var material in obj.DmdObjectMaterials)
                    material.Update();
            }
            document.ClearBeforeSave();
            // The wrapper also gets marker metadata (number, amount, content), which the
            // round-trip test reads straight from it.
            var wrapper = DocWrapperHelper.DocumentToWrapper(document, "offer.dmd", "seller@example.com");
            // Without this step the caller's document would keep its cut links; the round-trip
            // test checks that the variant points back to the document after saving.
            document.SetReferences();
            return wrapper;
        }

        /// <summary>
        /// Rebuilds a document from a wrapper: the wrapper is unpacked into its DmdDocument, the
        /// links are set again, and then every material and layer runs AfterLoad, after which the
        /// layers' ResultsList holds the placed sheets again.
        /// </summary>
        internal static DmdDocument Restore(DmdDocumentWrapper wrapper)
        {
            DocWrapperHelper.WrapperToDocument(wrapper);
            var document = wrapper.DmdDocument;
            document.SetReferences();
            foreach (var obj in document.DmdObjects)
            {
                foreach (var material in obj.DmdObjectMaterials)
                    material.AfterLoad();
                foreach (var layer in obj.DmdOutlines.SelectMany(o => o.DmdOutlinesLayers))
                    layer.AfterLoad();
            }
            return document;
        }

        /// <summary>
        /// Quantity 80 at 12.5 gives 1000. A 10% discount makes 100 off and 900 net, and 23% VAT on
        /// 900 is 207, so the gross is 1107. The purchase value of 512 is 8 × 80 less the 20 markup
        /// percent, and the profit is 900 − 512 = 388.
        /// </summary>
        [Fact]
        public void OfferLinesPriceTheCalculatedMaterialAndTheVariantSumsThem()
        {
            var profile = DomainRunsTests.Profile();
            profile.NextOfferNo = "41";
            var document = CalculatedDocument(profile);

            Assert.Equal("41", document.DmdNumber);
            Assert.Equal("42", profile.NextOfferNo);
            var material = document.DmdObjects.Single().DmdObjectMaterials.Single();
            var line = document.VariantAll.DmdOfferLines.Single();
            Assert.Same(document.VariantAll, line.DmdOfferVariant);
            Assert.Equal(material.DmdObjectMaterialID, line.DmdObjectMaterialID);
            Assert.Equal(new object[] { "Trapezoidal sheet T18", "m", 12.5m, 80.0 }, new object[] { line.OfferLineDescription, line.UomID, line.SalesPrice, line.CalculatedQty });

            line.Discount = 10;
            line.VatRate = 23;
            line.RetailPrice = 8;
            line.MarkUp = 20;
            // A manual line priced 100 at 8% VAT, attached to the same variant so that the variant
            // totals include it.
            var transport = new DmdOfferLine { SalesPrice = 100, VatRate = 8, DmdOfferVariant = document.VariantAll };
            // The entered quantity 1.0004 comes back as a calculated quantity of 1.0, so the line
            // is worth 100.
            transport.FromUserInput("Transport", 1.0004, "szt");
            document.VariantAll.DmdOfferLines.Add(transport);

            Assert.Equal(new[] { 1000m, 100m, 900m, 207m, 1107m, 512m, 388m },
                new[] { line.SalesValueBeforeDiscount, line.DiscountValue, line.SalesValue, line.Vat, line.GrossSalesValue, line.PurchaseValue, line.ProfitOnSales });
            Assert.Equal(1.0, transport.CalculatedQty);
            // The totals add the transport line: sales 1000 + 100, VAT 207 + 8, to pay 1215. The
            // cost stays 512, so the transport line adds no purchase value and the profit rises to
            // 488.
            var all = document.VariantAll;
            Assert.Equal(new[] { 1100m, 100m, 1000m, 215m, 1215m, 512m, 488m },
                new[] { all.TotalSalesBeforeDiscount, all.TotalDiscount, all.TotalSales, all.TotalVAT, all.TotalToPay, all.TotalCost, all.TotalProfit });

            // The document's special discount comes on top of the line discount.
            document.SpecialDiscount = 5;
            // A 5% special discount takes 900 to 855 (45 off) and the transport line from 100 to
            // 95. The variant sums 45 + 5 = 50 and adds the 100 line discount for 150.
            Assert.Equal(new[] { 855m, 45m, 95m }, new[] { line.SalesValue, line.SpecialDiscountAmount, transport.SalesValue });
            Assert.Equal(new[] { 50m, 150m }, new[] { all.SpecialDiscountAmount, all.TotalDiscountWithSpecial });
        }

        /// <summary>
        /// VAT of 23% on the 1000 line gives 1230, which appears both as OfferAmount in the wrapper
        /// metadata and as TotalToPay after the restore.
        /// </summary>
        [Fact]
        public void SavedDocumentComesBackWithItsObjectsLayersPiecesAndLines()
        {
            var document = CalculatedDocument(DomainRunsTests.Profile());
            document.VariantAll.DmdOfferLines.Single().VatRate = 23;
            // A value other than the default, so the check after the restore shows that the
            // settings string is stored.
            document.DocumentSettings.MeasurementSystem = 1;

            var wrapper = Save(document);
            // The number comes from the fresh profile's NextOfferNo of "1".
            Assert.Equal("1", wrapper.MarkerMetaData["DmdNumber"]);
            Assert.Equal(1230m, decimal.Parse(wrapper.MarkerMetaData["OfferAmount"]));
            // OfferContent holds each line's description followed by a newline.
            Assert.Equal("Trapezoidal sheet T18" + Environment.NewLine, wrapper.MarkerMetaData["OfferContent"]);
            Assert.Same(document, document.VariantAll.DmdDocument);
            // Sheets stored in ResultsSheet survive an Update before the list is read, and an emptied list stays empty.
            var stored = new DmdObjectMaterial { ResultsSheet = document.DmdObjects.Single().DmdObjectMaterials.Single().ResultsSheet };
            stored.Update();
            Assert.Single(stored.ResultsSheetList);
            stored.ResultsSheetList.Clear();
            Assert.Empty(stored.ResultsSheetList);

            // Only the compressed bytes are passed on, so everything checked below has to come out
            // of them.
            var restored = Restore(new DmdDocumentWrapper { CompressedDocument = wrapper.CompressedDocument });

            Assert.Equal(document.DmdDocumentID, restored.DmdDocumentID);
            Assert.Equal(1, restored.DocumentSettings.MeasurementSystem);
            var obj = restored.DmdObjects.Single();
            Assert.Equal(new[] { "A", "B" }, obj.DmdOutlines.Select(o => o.OutlineName));
            Assert.Equal(new[] { 2, 1 }, obj.DmdOutlines.Select(o => o.DmdShapes.Count));
            // Point coordinates come back unchanged: the first plane's second shape still has a
            // point at X 4600.
            Assert.Equal(4600, obj.DmdOutlines.First().DmdShapes[1].DmdPoints[2].X);
            // The usages come back per layer, 10 on A and 6 on B, and the last one on A is at
            // 9000.
            Assert.Equal(new[] { 10, 6 }, obj.DmdOutlines.Select(o => o.DmdOutlinesLayers.Single().ResultsList.Count));
            Assert.Equal(9000, obj.DmdOutlines.First().DmdOutlinesLayers.Single().ResultsList.Last().PositionX);
            var line = restored.VariantAll.DmdOfferLines.Single();
            // The restored line is linked to the restored material instance itself, not only by
            // ID.
            Assert.Same(obj.DmdObjectMaterials.Single(), line.DmdObjectMaterial);
            Assert.Same(restored.VariantAll, line.DmdOfferVariant);
            Assert.Equal(80.0, line.CalculatedQty);
            Assert.Equal(1230m, restored.VariantAll.TotalToPay);
        }

        /// <summary>
        /// FillHeader reads the document and FillDetail adds one line per sheet length of a
        /// material. Here all 16 sheets are 5000 long, so a single line carries 16;5000 with price
        /// 12.5, discount 10 and unit m.
        /// </summary>
        [Fact]
        public void ExportWritesTheHeaderAndOneLinePerSheetLength()
        {
            var document = CalculatedDocument(DomainRunsTests.Profile());
            document.FileName = "Offer 1";
            // Tab, newline and carriage return are dropped from the text in the output, which
            // leaves "Gableroof".
            document.Summary = "Gable\t\n\rroof";
            document.DmdSysDate = new DateTime(2026, 3, 4);
            document.VariantAll.DmdOfferLines.Single().Discount = 10;

            var export = new export();
            export.FillHeader(document);
            foreach (var material in document.DmdObjects.Single().DmdObjectMaterials)
                export.FillDetail(material);

            Assert.Equal(new[] { "\"Offer 1\";\"Jan Nowak\";\"Gableroof\";\"\";2026-03-04;\"1\";\"\";\"\";\"T18\";\"Trapezoidal sheet T18\";16;5000;12.5;10;\"m\"" },
                export.offerlines.Select(l => export.ExtractLine(l)));
            // Set after FillHeader and still exported without the newline, so the removal also
            // applies to a value changed after the header was filled.
            export.offerheader.description = "Gable\nroof";
            Assert.Contains("\"Gableroof\"", export.ExtractLine(export.offerlines[0]));
        }

        [Fact]
        public void ObjectLoadedFromItsXmlFileGetsThePlanesOfTheSavedObject()
        {
            // GetTempFileName creates an empty file, which is then overwritten with the imported
            // object's serialized XML.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, ImportAndRoofTests.ImportTorlador(DomainRunsTests.Sample("torlador-plain.xml"), false).SerializeNet());
            // The target's document works in cm, so user-unit coordinates come out ten times
            // smaller than the stored values: X 10000 gives 1000.
            var target = new DmdDocument { UomID = "cm" }.NewDmdObject();

            // A successful load gives the target the saved planes A and B, each pointing back at
            // the target.
            Assert.True(DemandOperations.LoadObjectFromXML(target, file));
            Assert.Equal(new[] { "A", "B" }, target.DmdOutlines.Select(o => o.OutlineName));
            Assert.All(target.DmdOutlines, o => Assert.Same(target, o.DmdObject));
            Assert.Equal(10000, target.DmdOutlines.Last().DmdShapes[0].DmdPoints.Max(p => p.X));
            Assert.Equal(1000, target.DmdOutlines.Last().DmdShapes[0].DmdPoints.Max(p => p.XinUserUom));

            // Valid XML that is not an object fails, and so does a missing file; neither failure
            // changes the two planes loaded before.
            File.WriteAllText(file, "<not-an-object/>");
            Assert.False(DemandOperations.LoadObjectFromXML(target, file));
            Assert.False(DemandOperations.LoadObjectFromXML(target, file + ".missing"));
            Assert.Equal(2, target.DmdOutlines.Count);
            File.Delete(file);
        }
    }
}
