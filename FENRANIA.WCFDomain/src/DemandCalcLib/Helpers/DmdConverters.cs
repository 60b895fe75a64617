using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace DemandCalcLib.Helpers
{
    /// <summary>
    /// Builds the print data of an offer, the rows the ps_PrnDrariRoOffer* procedures return, from a
    /// document held in memory.
    /// </summary>
    public static class DmdConverters
    {
        /// <summary>
        /// One header row for the document. Each object carries the lines of the offer variant whose
        /// material is its own (lines without a material go with the first object), its roof planes
        /// with the layers of its materials and their pieces, its accessories and its summary lines; the
        /// object, outline and layer rows keep the model objects the drawings are made from.
        /// </summary>
        public static List<ps_PrnDrariRoOfferHeader_Result> DrariRoDataFromObj(DmdDocument document, int offerVariantNumber, PrintVersion printVersion)
        {
            var head = new ps_PrnDrariRoOfferHeader_Result();
            Copy(document, head);
            head.PrintDate = document.PrintDate ?? document.DmdSysDate;
            var variant = document.DmdOfferVariants?.FirstOrDefault(p => p.OfferVariantNumber == offerVariantNumber);
            var offerLines = variant?.DmdOfferLines?.ToList() ?? new List<DmdOfferLine>();
            var objects = document.DmdObjects?.ToList() ?? new List<DmdObject>();
            var linesOfObject = offerLines.ToLookup(l => objects.FirstOrDefault(o => o.DmdObjectMaterials.Any(m => m.DmdObjectMaterialID == l.DmdObjectMaterialID)) ?? objects.FirstOrDefault());
            head.DmdObjects = new List<ps_PrnDrariRoOfferObjects_Result>();
            foreach (var obj in objects)
            {
                var row = new ps_PrnDrariRoOfferObjects_Result { DmdObject = obj, DmdOutlines = new List<ps_PrnDrariRoOfferOutlines_Result>(), DmdAccessories = new List<ps_PrnDrariRoOfferAccessories_Result>() };
                Copy(obj, row);
                var lines = linesOfObject[obj].ToList();
                row.DmdLines = lines.Select(l => LineRow(l, obj, document)).ToList();
                row.SummaryLines = SummaryLines(lines, row.DmdLines.Select(l => l.CurrencyID).FirstOrDefault() ?? document.CurrencyID, printVersion);
                foreach (var outline in obj.DmdOutlines)
                {
                    var outlineRow = new ps_PrnDrariRoOfferOutlines_Result { DmdOutline = outline, DmdLayers = new List<ps_PrnDrariRoOfferOutlineLayers_Result>() };
                    Copy(outline, outlineRow);
                    outlineRow.OutlineDataXML = outline.SerializeOutlineDataXML();
                    outlineRow.OutlineArea = outline.OutlineArea.ToString("0.##", CultureInfo.InvariantCulture);
                    outlineRow.OutlineCircuit = outline.OutlineCircuit.ToString("0.##", CultureInfo.InvariantCulture);
                    foreach (var layer in outline.DmdOutlinesLayers.Where(l => l.OptimizingProductRef != null))
                    {
                        var product = layer.OptimizingProductRef;
                        var layerRow = new ps_PrnDrariRoOfferOutlineLayers_Result { Outline = outlineRow, OutlineLayer = layer, LayerMaterialQty = layer.GetLayerMaterialQty(), LayerMaterialUom = product.UomID };
                        Copy(outline, layerRow);
                        Copy(product, layerRow);
                        Copy(layer, layerRow);
                        layerRow.OutlineDataXML = outlineRow.OutlineDataXML;
                        layerRow.DmdSpecification = layer.ResultsList.Where(u => u.ReqTransportRef != null).GroupBy(u => u.ReqTransportRef)
                            .Select(g => new ps_PrnDrariRoOfferLayerSpec_Result { DmdObjectID = obj.DmdObjectID, DmdOutlineID = outline.DmdOutlineID, OptimizingProductID = product.OptimizingProductID,
                                OptimizingProductCode = product.OptimizingProductCode, OptimizingProductName = product.OptimizingProductName, ResultSize = g.Key.HeightConvertedFormated,
                                Quantity = (decimal)g.Sum(u => u.Usage), ResultArea = g.Key.MaterialArea, ResultAreaT = (decimal)g.Key.MaterialAreaByTotalWidth }).ToList();
                        outlineRow.DmdLayers.Add(layerRow);
                        if (product.DmdMaterialDefinitionTypeID == 4)
                        {
                            var accessory = new ps_PrnDrariRoOfferAccessories_Result();
                            Copy(obj, accessory);
                            Copy(outline, accessory);
                            Copy(product, accessory);
                            accessory.Qty = (decimal)layerRow.LayerMaterialQty;
                            row.DmdAccessories.Add(accessory);
                        }
                    }
                    row.DmdOutlines.Add(outlineRow);
                }
                head.DmdObjects.Add(row);
            }
            return new List<ps_PrnDrariRoOfferHeader_Result> { head };
        }

        /// <summary>
        /// A line as printed: the values of the offer line, the product's code and maker, the
        /// quantity the model calculates and the pieces of the line's material.
        /// </summary>
        private static ps_PrnDrariRoOfferLines_Result LineRow(DmdOfferLine line, DmdObject obj, DmdDocument document)
        {
            var row = new ps_PrnDrariRoOfferLines_Result();
            var material = obj.DmdObjectMaterials.FirstOrDefault(m => m.DmdObjectMaterialID == line.DmdObjectMaterialID);
            var product = line.OptimizingProduct ?? material?.OptimizingProduct;
            Copy(product, row);
            Copy(obj, row);
            Copy(material, row);
            Copy(line, row);
            row.OptimizingProductCode = line.OptimizingProductCode ?? product?.OptimizingProductCode;
            row.CurrencyID = line.CurrencyID ?? document.CurrencyID;
            row.Qty = line.CalculatedQty;
            row.SpecialDiscount = document.SpecialDiscount;
            row.DmdSpecification = (material?.ResultsSheetList ?? Enumerable.Empty<ReqTransport>()).Select(rt => new ps_PrnDrariRoOfferSpec_Result { DemandOfferLineID = line.DemandOfferLineID,
                OfferLineDescription = line.OfferLineDescription, DmdObjectMaterialID = material.DmdObjectMaterialID, DmdObjectID = obj.DmdObjectID, OptimizingProductID = material.OptimizationProductID,
                ResultSize = rt.HeightConvertedFormated, Quantity = (decimal)rt.QuantityToPay, ResultArea = rt.MaterialArea, ResultAreaT = (decimal)rt.MaterialAreaByTotalWidth }).ToList();
            return row;
        }

        /// <summary>
        /// The totals under an object's lines: the net value, VAT and the gross total; without VAT
        /// the total is the net value, and a quantities-only printout has none.
        /// </summary>
        private static List<ps_PrnDrariRoOfferSummary_ResultExtensions> SummaryLines(List<DmdOfferLine> lines, string currency, PrintVersion printVersion)
        {
            var result = new List<ps_PrnDrariRoOfferSummary_ResultExtensions>();
            if (printVersion == PrintVersion.OnlyQty)
            {
                return result;
            }
            decimal net = lines.Sum(l => l.SalesValue), vat = lines.Sum(l => l.Vat), gross = lines.Sum(l => l.GrossSalesValue);
            if (printVersion != PrintVersion.WithoutVAT)
            {
                result.Add(new ps_PrnDrariRoOfferSummary_ResultExtensions { SummaryLineCode = "NETVALUE", TotalValue = net, CurrencyCode = currency });
                result.Add(new ps_PrnDrariRoOfferSummary_ResultExtensions { SummaryLineCode = "VATVALUE", TotalValue = vat, CurrencyCode = currency });
            }
            result.Add(new ps_PrnDrariRoOfferSummary_ResultExtensions { SummaryLineCode = "TOTAL", TotalValue = printVersion == PrintVersion.WithoutVAT ? net : gross, CurrencyCode = currency, BoldFont = true });
            return result;
        }

        /// <summary>
        /// Copies the values of the source's properties into the row's properties of the same name
        /// and type, as the procedures return the columns of their tables.
        /// </summary>
        private static void Copy(object source, object row)
        {
            if (source == null)
            {
                return;
            }
            foreach (var target in row.GetType().GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                var property = source.GetType().GetProperty(target.Name);
                if (property != null && property.CanRead && property.GetIndexParameters().Length == 0 && property.PropertyType == target.PropertyType)
                {
                    target.SetValue(row, property.GetValue(source));
                }
            }
        }
    }
}
