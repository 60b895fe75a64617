/*
 * Lays out a one-page offer report in code: a page header, the offer's header fields, then for
 * each object its lines and summary lines as nested detail reports, and a footer.
 * TranslateResources then fills the fixed captions in one language.
 */
using DevExpress.XtraReports.UI;
using FENRANIA.Localization;
using static Zalrator.BLL.DCalc.Model.ReportParts;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// One-page offer: the offer header, for each object its lines with quantity, price and value,
    /// and its summary lines.
    /// </summary>
    public class xtraDrariRoSimpleOffer : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// These are kept as fields so TranslateResources can set their text after construction.
        /// The item captions head the lines' columns from the group header.
        /// </summary>
        protected XRLabel xrTitle, xrOfferNumber, xrCustomer, xrObject;
        protected XRTableCell xrItemDescription, xrItemQty, xrItemUom, xrItemPrice, xrItemValue;
        /// <summary>
        /// This is protected so derived offers can add controls to the footer.
        /// </summary>
        protected ReportFooterBand ReportFooter;

        public xtraDrariRoSimpleOffer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// calcValue feeds the value column. For example, Qty 2, SalesPrice 50, Discount 10 and
        /// SpecialDiscountAmount 5 give 2*50*90/100-5 = 85.
        /// </summary>
        private void InitializeComponent()
        {
            this.xrTitle = Label("xrTitle", 0F, 0F);
            this.xrOfferNumber = Label("xrOfferNumber", 0F, 0F);
            this.xrCustomer = Label("xrCustomer", 0F, 12F);
            this.xrObject = Label("xrObject", 0F, 0F);
            this.xrItemDescription = Cell("xrItemDescription");
            this.xrItemQty = Cell("xrItemQty");
            this.xrItemUom = Cell("xrItemUom");
            this.xrItemPrice = Cell("xrItemPrice");
            this.xrItemValue = Cell("xrItemValue");
            this.ReportFooter = NewBand<ReportFooterBand>("ReportFooter", Label("xrPrintFooter", 0F, 0F, "FooterText"));

            DetailReportBand lines = NewDetailReport("DetailReport1", "DmdObjects.DmdLines",
                NewBand<GroupHeaderBand>("GroupHeader1", Add(Control<XRTable>("xrTable1", 0F, 0F), Add(new XRTableRow { Name = "xrTableRow1" },
                    this.xrItemDescription, this.xrItemQty, this.xrItemUom, this.xrItemPrice, this.xrItemValue))),
                NewBand<DetailBand>("Detail2", Add(Control<XRTable>("xrTable2", 0F, 0F), Add(new XRTableRow { Name = "xrTableRow2" },
                    Cell("xrTableDescription", "DmdObjects.DmdLines.OfferLineDescription"), Cell("xrTableQty", "DmdObjects.DmdLines.Qty"),
                    Cell("xrTableUom", "DmdObjects.DmdLines.UomID"), Cell("xrTablePrice", "DmdObjects.DmdLines.SalesPrice"), Cell("xrTableValue", "calcValue")))));
            DetailReportBand summary = NewDetailReport("DetailReport2", "DmdObjects.SummaryLines",
                NewBand<DetailBand>("Detail3", Add(Control<XRTable>("xrTableSummary", 300F, 0F), Add(new XRTableRow { Name = "xrTableRow3" },
                    Cell("xrTableCell2", "DmdObjects.SummaryLines.SummaryLineName"), Cell("xrTableCell3", "DmdObjects.SummaryLines.TotalValue"),
                    Cell("xrTableCell5", "DmdObjects.SummaryLines.CurrencyCode")))));

            this.Bands.AddRange(new Band[] {
                NewBand<PageHeaderBand>("PageHeader", Control<XRPictureBox>("xrPicCompanyLogo", 0F, 0F), this.xrTitle),
                NewBand<DetailBand>("Detail", this.xrOfferNumber, Label("xrLabel1", 130F, 0F, "DmdNumber"), Label("xrLabel12", 300F, 0F, "OfferCreateDateText"),
                    this.xrCustomer, Label("xrLabel36", 130F, 12F, "CustomerName"), Label("xrLabel10", 0F, 24F, "Description")),
                NewDetailReport("DetailReport", "DmdObjects", NewBand<DetailBand>("Detail1", this.xrObject, Label("xrLabel16", 130F, 0F, "DmdObjects.ObjectName")), lines, summary),
                this.ReportFooter });
            this.CalculatedFields.Add(Calc("calcValue", "[Qty] * [SalesPrice] * (100 - [Discount]) / 100 - [SpecialDiscountAmount]"));
        }

        public void TranslateResources(string langID)
        {
            this.xrTitle.Text = LocalizedStrings.GetGlobalResourceString("OF_OFFER", langID);
            this.xrOfferNumber.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROFFERNUMBER", langID);
            this.xrCustomer.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRCUSTOMER", langID);
            this.xrObject.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROBJECT", langID);
            this.xrItemDescription.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMDESCRIPTION", langID);
            this.xrItemQty.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMQTY", langID);
            this.xrItemUom.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMUOM", langID);
            this.xrItemPrice.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMPRICE", langID);
            this.xrItemValue.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMVALUEAFTERDISCOUNT", langID);
        }
    }
}
