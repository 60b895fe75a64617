using DevExpress.XtraReports.UI;
using static Zalrator.BLL.DCalc.Model.ReportParts;

namespace Zalrator.BLL.DCalc.Model
{
    public partial class xtraDrariRoOffer
    {
        /// <summary>
        /// Layout of the offer over the ps_PrnDrariRoOfferHeader_Result list: the parties and the offer
        /// header, then for each object its lines, the line values and the summary lines, then the
        /// footer, the company seal, the QR codes and the advertisement. Captions are set by
        /// TranslateResources.
        /// </summary>
        private void InitializeComponent()
        {
            // Seller, customer and performer side by side.
            this.xrSeller = Label("xrSeller", 0F, 0F);
            this.xrLabel32 = Label("xrLabel32", 0F, 12F, "calcSellerName");
            this.xrLabel28 = Label("xrLabel28", 0F, 24F, "calkCompanyAddress");
            this.xrLabel39 = Label("xrLabel39", 0F, 36F, "CompanyTelephone");
            this.xrLabel33 = Label("xrLabel33", 0F, 48F, "VATID");
            this.xrPanelSeller = Add(Control<XRPanel>("xrPanelSeller", 0F, 0F), this.xrSeller, this.xrLabel32, this.xrLabel28, this.xrLabel39, this.xrLabel33);
            this.xrCustomer = Label("xrCustomer", 0F, 0F);
            this.xrLabel36 = Label("xrLabel36", 0F, 12F, "CustomerName");
            this.xrLabel5 = Label("xrLabel5", 0F, 24F, "CustomerStreet");
            this.xrLabel7 = Label("xrLabel7", 0F, 36F, "CustomerPostalCode");
            this.xrLabel6 = Label("xrLabel6", 60F, 36F, "CustomerCity");
            this.xrLabel2 = Label("xrLabel2", 0F, 48F, "CustomerTelephone");
            this.xrLabel8 = Label("xrLabel8", 0F, 60F, "CustomerEmail");
            this.xrPanelCustomer = Add(Control<XRPanel>("xrPanelCustomer", 260F, 0F), this.xrCustomer, this.xrLabel36, this.xrLabel5, this.xrLabel7, this.xrLabel6, this.xrLabel2, this.xrLabel8);
            this.xrPerformer = Label("xrPerformer", 0F, 0F);
            this.xrSalesRepresentative = Label("xrSalesRepresentative", 0F, 0F);
            this.xrLabel35 = Label("xrLabel35", 0F, 12F, "PerformerName");
            this.xrLabel9 = Label("xrLabel9", 0F, 24F, "PerformerAddress");
            this.xrLabel34 = Label("xrLabel34", 0F, 36F, "PerformerTelephone");
            this.xrLabel40 = Label("xrLabel40", 0F, 48F, "PerformerEmail");
            this.xrPanelPerformer = Add(Control<XRPanel>("xrPanelPerformer", 520F, 0F), this.xrPerformer, this.xrSalesRepresentative, this.xrLabel35, this.xrLabel9, this.xrLabel34, this.xrLabel40);
            this.ReportHeader = NewBand<ReportHeaderBand>("ReportHeader", this.xrPanelSeller, this.xrPanelCustomer, this.xrPanelPerformer);

            this.TopMargin = NewBand<TopMarginBand>("TopMargin");
            this.xrPicCompanyLogo = Control<XRPictureBox>("xrPicCompanyLogo", 0F, 0F);
            this.PageHeader = NewBand<PageHeaderBand>("PageHeader", this.xrPicCompanyLogo);

            // Offer number, dates and what the offer concerns.
            this.xrOfferNumber = Label("xrOfferNumber", 0F, 0F);
            this.xrLabel1 = Label("xrLabel1", 130F, 0F, "DmdNumber");
            this.xrLabel12 = Label("xrLabel12", 300F, 0F, "OfferCreateDateText");
            this.xrLabel3 = Label("xrLabel3", 300F, 12F, "OfferModifyDateText");
            this.xrLabelExpires = Label("xrLabelExpires", 300F, 24F, "OfferExpiresText");
            this.xrConcerns = Label("xrConcerns", 0F, 36F);
            this.xrLabel10 = Label("xrLabel10", 130F, 36F, "Description");
            this.Detail = NewBand<DetailBand>("Detail", this.xrOfferNumber, this.xrLabel1, this.xrLabel12, this.xrLabel3, this.xrLabelExpires, this.xrConcerns, this.xrLabel10);

            // One block per object.
            this.xrLine1 = Control<XRLine>("xrLine1", 0F, 0F);
            this.xrObject = Label("xrObject", 0F, 12F);
            this.xrLabel16 = Label("xrLabel16", 130F, 12F, "DmdObjects.ObjectName");
            this.xrLocation = Label("xrLocation", 0F, 24F);
            this.xrLabel20 = Label("xrLabel20", 130F, 24F, "DmdObjects.ObjectLocation");
            this.xrDescription = Label("xrDescription", 0F, 36F);
            this.xrLabel18 = Label("xrLabel18", 130F, 36F, "DmdObjects.ObjectDescription");
            this.xrLine2 = Control<XRLine>("xrLine2", 0F, 48F);
            this.Detail1 = NewBand<DetailBand>("Detail1", this.xrLine1, this.xrObject, this.xrLabel16, this.xrLocation, this.xrLabel20, this.xrDescription, this.xrLabel18, this.xrLine2);

            // Column captions (xrItem...) and the line values under them (xrTable...).
            this.xrItemSymbol = Cell("xrItemSymbol");
            this.xrItemDescription = Cell("xrItemDescription");
            this.xrItemManufacturer = Cell("xrItemManufacturer");
            this.xrItemQty = Cell("xrItemQty");
            this.xrItemUom = Cell("xrItemUom");
            this.xrItemPrice = Cell("xrItemPrice");
            this.xrItemCurrency = Cell("xrItemCurrency");
            this.xrItemDiscount = Cell("xrItemDiscount");
            this.xrItemSpecialDiscount = Cell("xrItemSpecialDiscount");
            this.xrItemVat = Cell("xrItemVat");
            this.xrItemPriceNet = Cell("xrItemPriceNet");
            this.xrItemPriceGross = Cell("xrItemPriceGross");
            this.xrItemValueNet = Cell("xrItemValueNet");
            this.xrItemValueGross = Cell("xrItemValueGross");
            this.xrTableRow1 = Add(new XRTableRow { Name = "xrTableRow1", Weight = 1D }, this.xrItemSymbol, this.xrItemDescription, this.xrItemManufacturer, this.xrItemQty, this.xrItemUom,
                this.xrItemPrice, this.xrItemCurrency, this.xrItemDiscount, this.xrItemSpecialDiscount, this.xrItemVat, this.xrItemPriceNet, this.xrItemPriceGross, this.xrItemValueNet, this.xrItemValueGross);
            this.xrTable1 = Add(Control<XRTable>("xrTable1", 0F, 0F), this.xrTableRow1);
            this.GroupHeader1 = NewBand<GroupHeaderBand>("GroupHeader1", this.xrTable1);

            this.xrTableSymbol = Cell("xrTableSymbol", "DmdObjects.DmdLines.OptimizingProductCode");
            this.xrTableDescription = Cell("xrTableDescription", "DmdObjects.DmdLines.OfferLineDescription");
            this.xrTableManufacturer = Cell("xrTableManufacturer", "DmdObjects.DmdLines.Manufacturer");
            this.xrTableQty = Cell("xrTableQty", "DmdObjects.DmdLines.Qty");
            this.xrTableUom = Cell("xrTableUom", "DmdObjects.DmdLines.UomID");
            this.xrTablePrice = Cell("xrTablePrice", "DmdObjects.DmdLines.SalesPrice");
            this.xrTableCurrency = Cell("xrTableCurrency", "DmdObjects.DmdLines.CurrencyID");
            this.xrTableDiscount = Cell("xrTableDiscount", "DmdObjects.DmdLines.Discount");
            this.xrTableSpecialDiscount = Cell("xrTableSpecialDiscount", "calcSpecialDiscount");
            this.xrTableVat = Cell("xrTableVat", "DmdObjects.DmdLines.VatRate");
            this.xrTablePriceNet = Cell("xrTablePriceNet", "calcSalesPriceNetAfterDiscount");
            this.xrTablePriceGross = Cell("xrTablePriceGross", "calcSalesPriceGrossAfterDiscount");
            this.xrTableValueNet = Cell("xrTableValueNet", "calcNetValueAfterDiscount");
            this.xrTableValueGross = Cell("xrTableValueGross", "calcGrossValueAfterDiscount");
            this.xrTableRow2 = Add(new XRTableRow { Name = "xrTableRow2", Weight = 1D }, this.xrTableSymbol, this.xrTableDescription, this.xrTableManufacturer, this.xrTableQty, this.xrTableUom,
                this.xrTablePrice, this.xrTableCurrency, this.xrTableDiscount, this.xrTableSpecialDiscount, this.xrTableVat, this.xrTablePriceNet, this.xrTablePriceGross, this.xrTableValueNet, this.xrTableValueGross);
            this.xrTableCell4 = Cell("xrTableCell4");
            this.xrTableCell1 = Cell("xrTableCell1", "DmdObjects.DmdLines.LineDescription");
            this.xrTableRowDescription = Add(new XRTableRow { Name = "xrTableRowDescription", Weight = 1D }, this.xrTableCell4, this.xrTableCell1);
            this.xrTable2 = Add(Control<XRTable>("xrTable2", 0F, 0F), this.xrTableRow2, this.xrTableRowDescription);
            this.Detail2 = NewBand<DetailBand>("Detail2", this.xrTable2);

            // Net value of the object's lines, then the caption of its summary lines.
            this.xrNet = Label("xrNet", 300F, 0F);
            this.xrLabelNetValue = Sum("xrLabelNetValue", 430F, 0F, "calcNetValueAfterDiscount");
            this.xrLabelCurr = Label("xrLabelCurr", 560F, 0F, "DmdObjects.DmdLines.CurrencyID");
            this.c = Label("c", 0F, 12F);
            this.xrLabel13 = Label("xrLabel13", 130F, 12F);
            this.xrTotal = Label("xrTotal", 0F, 24F);
            this.GroupFooter1 = NewBand<GroupFooterBand>("GroupFooter1", this.xrNet, this.xrLabelNetValue, this.xrLabelCurr, this.c, this.xrLabel13, this.xrTotal);
            this.DetailReport1 = NewDetailReport("DetailReport1", "DmdObjects.DmdLines", this.GroupHeader1, this.Detail2, this.GroupFooter1);

            this.xrTableCell2 = Cell("xrTableCell2", "DmdObjects.SummaryLines.SummaryLineName");
            this.xrTableCell3 = Cell("xrTableCell3", "DmdObjects.SummaryLines.TotalValue");
            this.xrTableCell5 = Cell("xrTableCell5", "DmdObjects.SummaryLines.CurrencyCode");
            this.xrTableRow3 = Add(new XRTableRow { Name = "xrTableRow3", Weight = 1D }, this.xrTableCell2, this.xrTableCell3, this.xrTableCell5);
            this.xrTableSummary = Add(Control<XRTable>("xrTableSummary", 300F, 0F), this.xrTableRow3);
            this.Detail3 = NewBand<DetailBand>("Detail3", this.xrTableSummary);
            this.DetailReport2 = NewDetailReport("DetailReport2", "DmdObjects.SummaryLines", this.Detail3);
            this.DetailReport = NewDetailReport("DetailReport", "DmdObjects", this.Detail1, this.DetailReport1, this.DetailReport2);

            // Closing texts, the company seal, the QR codes and the advertisement.
            this.xrSummary = Label("xrSummary", 0F, 0F, "Summary");
            this.xrPrintFooter = Label("xrPrintFooter", 0F, 12F, "FooterText");
            this.xrLabel29 = Label("xrLabel29", 0F, 0F, "CompanyName");
            this.xrLabel31 = Label("xrLabel31", 0F, 12F, "calkCompanyAddress");
            this.xrLabel30 = Label("xrLabel30", 0F, 24F, "CompanyTelephone");
            this.xrLabel37 = Label("xrLabel37", 0F, 36F, "SalesPersonFirstName");
            this.xrLabel38 = Label("xrLabel38", 130F, 36F, "SalesPersonLastName");
            this.xrPanelCompanySeal = Add(Control<XRPanel>("xrPanelCompanySeal", 400F, 36F), this.xrLabel29, this.xrLabel31, this.xrLabel30, this.xrLabel37, this.xrLabel38);
            this.ReportFooter1 = NewBand<ReportFooterBand>("ReportFooter1", this.xrSummary, this.xrPrintFooter, this.xrPanelCompanySeal);
            this.xrQrOfferSection = Label("xrQrOfferSection", 0F, 0F);
            this.xrBarCodeProductsCaption = Label("xrBarCodeProductsCaption", 0F, 12F);
            this.xrBarCodeAccessoryCaption = Label("xrBarCodeAccessoryCaption", 260F, 12F);
            this.xrBarCodeAssemblyCaption = Label("xrBarCodeAssemblyCaption", 520F, 12F);
            this.xrBarCodeProducts = Control<XRBarCode>("xrBarCodeProducts", 0F, 24F);
            this.xrBarCodeAccessory = Control<XRBarCode>("xrBarCodeAccessory", 260F, 24F);
            this.xrBarCodeAssembly = Control<XRBarCode>("xrBarCodeAssembly", 520F, 24F);
            this.xrBarCodeProductsHand = Control<XRPictureBox>("xrBarCodeProductsHand", 130F, 24F);
            this.xrBarCodeAccessoryHand = Control<XRPictureBox>("xrBarCodeAccessoryHand", 390F, 24F);
            this.xrBarCodeAssemblyHand = Control<XRPictureBox>("xrBarCodeAssemblyHand", 650F, 24F);
            this.d = Label("d", 0F, 36F);
            this.e = Label("e", 260F, 36F);
            this.qrBand = NewBand<SubBand>("qrBand", this.xrQrOfferSection, this.xrBarCodeProductsCaption, this.xrBarCodeAccessoryCaption, this.xrBarCodeAssemblyCaption, this.xrBarCodeProducts,
                this.xrBarCodeAccessory, this.xrBarCodeAssembly, this.xrBarCodeProductsHand, this.xrBarCodeAccessoryHand, this.xrBarCodeAssemblyHand, this.d, this.e);
            this.xrRichText1 = Control<XRRichText>("xrRichText1", 0F, 0F);
            this.SubBand3 = NewBand<SubBand>("SubBand3", this.xrRichText1);
            this.ReportFooter1.SubBands.AddRange(new[] { this.qrBand, this.SubBand3 });

            this.xrLine3 = Control<XRLine>("xrLine3", 0F, 0F);
            this.xrOfferFor = Label("xrOfferFor", 0F, 4F);
            this.xrLabel27 = Label("xrLabel27", 100F, 4F, "CustomerName");
            this.xrOfferNo = Label("xrOfferNo", 300F, 4F);
            this.xrLabel24 = Label("xrLabel24", 400F, 4F, "DmdNumber");
            this.xrLabel4 = Label("xrLabel4", 520F, 4F, "PrintDate");
            this.picHosted = Control<XRPictureBox>("picHosted", 600F, 16F);
            this.xrSystemName = Label("xrSystemName", 0F, 16F);
            this.PageFooter = NewBand<PageFooterBand>("PageFooter", this.xrLine3, this.xrOfferFor, this.xrLabel27, this.xrOfferNo, this.xrLabel24, this.xrLabel4, this.picHosted, this.xrSystemName);
            this.BottomMargin = NewBand<BottomMarginBand>("BottomMargin");

            // Line values: the discount is a percentage of the price, the special discount an amount
            // per line, and the VAT rate a percentage of the net value.
            this.calcSalesPriceAfterDiscount = Calc("calcSalesPriceAfterDiscount", "[SalesPrice] * (100 - [Discount]) / 100");
            this.calcValueAfterDiscount = Calc("calcValueAfterDiscount", "[Qty] * [calcSalesPriceAfterDiscount]");
            this.calcSpecialDiscount = Calc("calcSpecialDiscount", "[SpecialDiscountAmount]");
            this.calcNetValueAfterDiscount = Calc("calcNetValueAfterDiscount", "[calcValueAfterDiscount] - [SpecialDiscountAmount]");
            this.calcGrossValueAfterDiscount = Calc("calcGrossValueAfterDiscount", "[calcNetValueAfterDiscount] * (100 + [VatRate]) / 100");
            this.calcSalesPriceNetAfterDiscount = Calc("calcSalesPriceNetAfterDiscount", "[calcNetValueAfterDiscount] / [Qty]");
            this.calcSalesPriceGrossAfterDiscount = Calc("calcSalesPriceGrossAfterDiscount", "[calcGrossValueAfterDiscount] / [Qty]");
            this.calcSellerName = Calc("calcSellerName", "[CompanyName]");
            this.calkCompanyAddress = Calc("calkCompanyAddress", "[CompanyStreet] + ', ' + [CompanyPostalCode] + ' ' + [CompanyCity]");

            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.Bands.AddRange(new Band[] { this.TopMargin, this.ReportHeader, this.PageHeader, this.Detail, this.DetailReport, this.ReportFooter1, this.PageFooter, this.BottomMargin });
            this.CalculatedFields.AddRange(new CalculatedField[] { this.calcSalesPriceAfterDiscount, this.calcValueAfterDiscount, this.calcSpecialDiscount,
                this.calcNetValueAfterDiscount, this.calcGrossValueAfterDiscount, this.calcSalesPriceNetAfterDiscount, this.calcSalesPriceGrossAfterDiscount,
                this.calcSellerName, this.calkCompanyAddress });
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
