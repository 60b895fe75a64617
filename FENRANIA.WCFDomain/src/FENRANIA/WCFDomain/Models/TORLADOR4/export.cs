/*
 * Turns a DmdDocument into TORLADOR4 offer rows. FillHeader must run first: it builds offerheader
 * from document fields and starts an empty offerlines list. FillDetail then fills that list once
 * per material, merging area product sheets of the same product and length. ExtractLine renders
 * the header plus one line as a semicolon-separated row, so every exported row repeats the header
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Models.TORLADOR4;

public class export
{
    /// <summary>
    ///     Eksportuje ca³¹ lini do TORLADOR4 w stringu
    /// </summary>
    /// <param name="detail"></param>
    /// <returns>String rozdzielony ";"</returns>
    public string ExtractLine(offerline detail)
    {
        // The pattern matches any single tab, newline or carriage return, so no line break stays
        // in the exported description.
        var description = offerheader.description != null
            ? Regex.Replace(offerheader.description, "[\t\n\r]", "")
            : string.Empty;
        // Text fields are wrapped in double quotes, while the yyyy-MM-dd date and the numbers are
        // not. Numbers use the current culture, so a price of 12.5 is written "12,5" under a
        // Polish culture.
        return
            $"\"{offerheader.offername}\";\"{offerheader.customername}\";\"{description}\";\"{offerheader.username}\";{offerheader.createdate:yyyy-MM-dd};\"{offerheader.roofingrounding}\";\"{offerheader.roofingwidthmethod}\";\"{offerheader.customercontact}\";\"{detail.productsymbol}\";\"{detail.productname}\";{detail.qty};{detail.length};{detail.price};{detail.discount};\"{detail.uom}\"";
    }

    public offerheader offerheader { get; set; }

    public List<offerline> offerlines { get; set; }

    public void FillHeader(DmdDocument document)
    {
        // Calling this again replaces both the header and the line list, discarding any lines
        // already added.
        offerheader = new offerheader();
        offerheader.currency = document.CurrencyID;
        offerheader.createdate = document.DmdSysDate.HasValue ? document.DmdSysDate.Value : System.DateTime.Now;
        offerheader.customeraddress1 = document.CustomerAddress;
        offerheader.customercontact = document.CustomerTelephone;
        offerheader.customeremail = document.CustomerEmail;
        offerheader.customername = document.CustomerName;
        offerheader.customerpostalcity = document.CustomerCity;
        offerheader.description = document.Summary;
        offerheader.offername = document.FileName;
        offerheader.performercontact = document.PerformerTelephone;
        offerheader.performername = document.PerformerName;
        offerheader.username = document.SalesPersonEmail;
        offerlines = new List<offerline>();
    }

    public void FillDetail(DmdObjectMaterial material)
    {
        // Price and discount come from the first offer line in VariantAll with the same optimizing
        // product ID. With no parent object or no match, both are zero.
        DmdOfferLine detailPrice = null;
        var parentObject = material.DmdObject;
        if (parentObject != null)
            detailPrice = parentObject.DmdDocument.VariantAll.DmdOfferLines
                .Where(k => k.OptimizingProductID == material.OptimizationProductID)
                .FirstOrDefault();

        if (material.IsAreaProduct)
        {
            // Sheets are visited tallest first and those with nothing to pay are skipped, so lines
            // for a product follow descending height.
            foreach (var itm in material.ResultsSheetList.OrderByDescending(x => x.Height))
                if (itm.QuantityToPay > 0)
                {
                    // Lines merge on product code, name and integer length; Convert.ToInt32 rounds
                    // a fractional height to the nearest integer rather than truncating it.
                    var existLine = offerlines
                        .Where(h => h.productsymbol == material.OptimizingProduct.OptimizingProductCode &&
                                    h.productname == material.OptimizingProduct.OptimizingProductName &&
                                    h.length == Convert.ToInt32(itm.Height))
                        .FirstOrDefault();
                    if (existLine != null)
                    {
                        // Two sheets of height 3000 paying 2 and 3 give one line with length 3000
                        // and qty 5; the price and discount stay as set when the line was made.
                        existLine.qty += Convert.ToInt32(itm.QuantityToPay);
                    }
                    else
                    {
                        var line = new offerline();
                        line.productname = material.OptimizingProduct.OptimizingProductName;
                        line.productsymbol = material.OptimizingProduct.OptimizingProductCode;
                        line.length = Convert.ToInt32(itm.Height);
                        line.qty = Convert.ToInt32(itm.QuantityToPay);
                        line.uom = material.OptimizingProduct.Uom.UomID;
                        line.fullcode = material.OptimizingProduct.OptimizingProductCode;
                        line.discount = detailPrice != null ? detailPrice.Discount : decimal.Zero;
                        line.price = detailPrice != null ? detailPrice.SalesPrice : decimal.Zero;
                        line.dmdmaterialdefinitiontypeid = itm.DmdObjectMaterialsRef.DmdMaterialDefinition
                            .DmdMaterialDefinitionTypeID;
                        // roofingrounding becomes 1 whenever any line is added, and otherwise
                        // stays at its default of 0.
                        offerheader.roofingrounding = 1;
                        offerlines.Add(line);
                    }
                }
        }
        else
        {
            // Non-area materials always add a fresh line with length 1 and the material's
            // quantity, without merging, so the same product twice yields two lines.
            var line = new offerline();
            line.productname = material.OptimizingProduct.OptimizingProductName;
            line.productsymbol = material.OptimizingProduct.OptimizingProductCode;
            line.length = 1;
            line.qty = material.Qty;
            line.uom = material.OptimizingProduct.Uom.UomID;
            line.fullcode = material.OptimizingProduct.OptimizingProductCode;
            line.discount = detailPrice != null ? detailPrice.Discount : decimal.Zero;
            line.price = detailPrice != null ? detailPrice.SalesPrice : decimal.Zero;
            // Area lines take the definition type from each sheet's referenced material; this line
            // takes it from the material itself.
            line.dmdmaterialdefinitiontypeid = material.DmdMaterialDefinition.DmdMaterialDefinitionTypeID;
            offerheader.roofingrounding = 1;
            offerlines.Add(line);
        }
    }
}
