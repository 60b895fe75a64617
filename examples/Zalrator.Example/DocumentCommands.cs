using System;
using System.IO;
using System.Linq;
using FENRANIA.WCFDomain.Helpers;
using FENRANIA.WCFDomain.Models.TORLADOR4;
using Zalrator.BLL.DCalc.Model;
using Zalrator.WebSCM.Services;

namespace Zalrator.Example
{
    /// <summary>
    /// The offer document: numbered offer with its price lines, saved into its compressed wrapper
    /// file and loaded back, and exported as TORLADOR4 offer lines.
    /// </summary>
    static partial class Program
    {
        static partial void AddDocumentCommands()
        {
            Commands["save"] = a => DocSave(DocCalculated(a[0], a.Contains("--encoded")), a[1]);
            Commands["load"] = a => DocSummary(DocLoad(a[0]));
            Commands["export"] = DocExport;
        }

        /// <summary>
        /// A TORLADOR4 file as a new numbered offer, calculated with every product set of the
        /// sample catalog (samples/catalog.xml): the layers bring the materials and their price
        /// lines, the placed pieces their quantities.
        /// </summary>
        static DmdDocument DocCalculated(string torladorFile, bool encoded)
        {
            var document = new DmdDocument();
            new DemandObjectParser { DemandDocument = document }.ParseFromTorladorXml(File.ReadAllText(torladorFile), encoded);
            document.NewDocument(ExampleProfile(), document.DmdDocumentID.ToString());
            document.CurrencyID = "EUR";
            document.FileName = Path.GetFileNameWithoutExtension(torladorFile);
            Catalog.Calculate(document, Catalog.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples", "catalog.xml")));
            document.VariantAll.DmdOfferLines.ToList().ForEach(l => l.VatRate = 23);
            return document;
        }

        /// <summary>save TORLADOR.xml OUT.dmd [--encoded]: the models written to their XML forms, the links cut, the wrapper written, the links restored.</summary>
        static void DocSave(DmdDocument document, string file)
        {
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
            var wrapper = DocWrapperHelper.DocumentToWrapper(document, Path.GetFileName(file), document.SalesPersonEmail);
            document.SetReferences();
            File.WriteAllText(file, wrapper.SerializeNet());
            Console.WriteLine("{0}: {1} compressed bytes", file, wrapper.CompressedDocument.Length);
            foreach (var marker in wrapper.MarkerMetaData)
                Console.WriteLine("{0}: {1}", marker.Key, (marker.Value ?? "").Trim().Replace(Environment.NewLine, " | "));
        }

        static DmdDocument DocLoad(string file)
        {
            var wrapper = (DmdDocumentWrapper)File.ReadAllText(file).DeserializeNet(typeof(DmdDocumentWrapper));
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
            Console.WriteLine("{0} (saved as {1})", file, wrapper.FileName);
            return document;
        }

        /// <summary>load FILE.dmd: the restored document's objects, planes, layers, placed pieces and offer lines.</summary>
        static void DocSummary(DmdDocument document)
        {
            Console.WriteLine("offer {0} of {1:yyyy-MM-dd}, {2} {3}", document.DmdNumber, document.DmdSysDate, document.DmdDocumentID, document.CurrencyID);
            foreach (var obj in document.DmdObjects)
            {
                Console.WriteLine("object {0}: {1}", obj.ObjectName, obj.ObjectDescription);
                foreach (var outline in obj.DmdOutlines)
                    Console.WriteLine("  plane {0}: {1} shapes, layers (product:pieces): {2}", outline.OutlineName, outline.DmdShapes.Count,
                        string.Join(", ", outline.DmdOutlinesLayers.Where(l => l.ObjectMaterial != null).Select(l => l.OptimizingProductRef.OptimizingProductCode + ":" + l.ResultsList.Count)));
                foreach (var material in obj.DmdObjectMaterials)
                    Console.WriteLine("  material {0}: {1} {2}", material.OptimizingProduct.OptimizingProductName, material.Qty, material.UomID);
            }
            var all = document.VariantAll;
            foreach (var line in all.DmdOfferLines)
                Console.WriteLine("line {0}: {1} {2} x {3:0.00}, discount {4:0.00}, net {5:0.00}, VAT {6:0.00}, gross {7:0.00}, profit {8:0.00}",
                    line.OfferLineDescription, line.CalculatedQty, line.UomID, line.SalesPrice, line.DiscountValue, line.SalesValue, line.Vat, line.GrossSalesValue, line.ProfitOnSales);
            Console.WriteLine("total: net {0:0.00}, VAT {1:0.00}, to pay {2:0.00}, cost {3:0.00}, profit {4:0.00}", all.TotalSales, all.TotalVAT, all.TotalToPay, all.TotalCost, all.TotalProfit);
        }

        /// <summary>export FILE [OUT.txt] [--encoded]: the TORLADOR4 offer lines of a document (a saved .dmd, or a TORLADOR4 file calculated as for save).</summary>
        static void DocExport(string[] args)
        {
            var document = args[0].EndsWith(".dmd") ? DocLoad(args[0]) : DocCalculated(args[0], args.Contains("--encoded"));
            var export = new export();
            export.FillHeader(document);
            foreach (var material in document.DmdObjects.SelectMany(o => o.DmdObjectMaterials))
                export.FillDetail(material);
            var lines = export.offerlines.Select(l => export.ExtractLine(l)).ToList();
            lines.ForEach(Console.WriteLine);
            if (args.Length > 1 && !args[1].StartsWith("--"))
                File.WriteAllLines(args[1], lines);
        }
    }
}
