using System;
using System.IO;
using System.Linq;
using FENRANIA.WCFDomain.Core.RoofRepository;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.Example
{
    /// <summary>
    /// Demand calculation: every product set of the catalog on a document, through OptProductSet.
    /// </summary>
    static partial class Program
    {
        static partial void AddCalculationCommands()
        {
            Commands["calc"] = Calc;
        }

        /// <summary>
        /// calc [document] [catalog]: the document is a TORLADOR4 .xml or EagleView .json file, or a
        /// roof code of the roof repository (ROOFL1 by default); the catalog is samples/catalog.xml
        /// by default.
        /// </summary>
        static void Calc(string[] args)
        {
            string source = args.Length > 0 ? args[0] : "ROOFL1";
            var catalog = Catalog.Load(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples", "catalog.xml"));
            DmdObject dmdObject;
            if (File.Exists(source))
            {
                dmdObject = Import(source, false);
            }
            else
            {
                var design = RoofRepository.GetRoofList(ExampleProfile()).First(r => r.RoofCode == source);
                design.CreateDocumentInstance(ExampleProfile());
                design.PrepareOutlines();
                dmdObject = design.DmdObject;
            }
            // Corners go where the user puts them in the editor; here on every contour point.
            foreach (var product in catalog.Company.OptimizingProducts.Where(p => p.DmdMaterialDefinition.OptimizationClass == "OptCorner"))
                foreach (var outline in dmdObject.DmdOutlines)
                    foreach (var point in outline.ContourShape.DmdPoints)
                        outline.GetLayerForPolygon(product, outline.ContourShape.DmdShapeID).PointsList.Add(point.DmdPointID);

            Catalog.Calculate(dmdObject.DmdDocument, catalog);

            foreach (var material in dmdObject.DmdObjectMaterials)
            {
                var layers = dmdObject.DmdOutlines.SelectMany(o => o.DmdOutlinesLayers).Where(l => l.OptimizationProductID == material.OptimizationProductID);
                Console.WriteLine("{0}: {1:0.##} {2}; placed {3}", material.OptimizingProduct.OptimizingProductName, material.Qty, material.UomID,
                    string.Join(" ", layers.Select(l => l.DmdOutline.OutlineName + ":" + l.ResultsList.Count)));
                foreach (var stock in material.ResultsSheetList.GroupBy(t => new { t.Width, t.Height }))
                    Console.WriteLine("  stock {0:0} x {1:0}: {2:0.##}", stock.Key.Width, stock.Key.Height, stock.Sum(t => t.QuantityToPay));
            }
            Console.WriteLine("offer lines:");
            foreach (var line in dmdObject.DmdDocument.VariantAll.DmdOfferLines)
                Console.WriteLine("  {0}: {1:0.##} {2} x {3:0.00}", line.OfferLineDescription, line.CalculatedQty, line.UomID, line.SalesPrice);
        }
    }
}
