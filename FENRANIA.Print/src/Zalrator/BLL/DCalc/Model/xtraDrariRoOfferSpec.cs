/*
 * Builds a cutting-list report with an offer header, then a report over DmdObjects that nests
 * DmdLines, which in turn nests DmdSpecification. Each line therefore lists its pieces with a
 * running number, size, quantity and area. GroupFooter2 closes those pieces with summed quantity
 * and area. Caption texts come from TranslateResources, which is virtual, so a derived report can
 * replace or extend it.
 */
using DevExpress.XtraReports.UI;
using FENRANIA.Localization;
using static Zalrator.BLL.DCalc.Model.ReportParts;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Cutting list of the offer: for each object its lines, and under each line the pieces of its
    /// specification with their sizes, quantities and areas.
    /// </summary>
    public class xtraDrariRoOfferSpec : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Owns bindingSource1; Dispose releases it through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.BindingSource bindingSource1;
        protected DetailBand Detail;
        protected DetailBand Detail1;
        protected DetailBand Detail2;
        protected DetailBand Detail3;
        protected TopMarginBand TopMargin;
        protected BottomMarginBand BottomMargin;
        protected PageHeaderBand PageHeader;
        protected DetailReportBand DetailReport;
        private DetailReportBand DetailReport1;
        private DetailReportBand DetailReport2;
        protected GroupHeaderBand GroupHeader1;
        private GroupFooterBand GroupFooter2;
        protected PageFooterBand PageFooter;
        private XRPictureBox xrPicCompanyLogo;
        private XRLabel xrLabelTitle;
        protected XRLabel xrLabel1, xrLabel2, xrLabel4, xrLabel10, xrLabel12, xrLabel16, xrLabel20, xrLabel24, xrLabel26, xrLabel27, xrLabel29, xrLabel30, xrLabel31, xrLabel37;
        protected XRLabel xrOfferNumber, xrOfferDate, xrConcerns, xrLocation, xrObject, xrSystemName, xrOfferFor, xrOfferNo;
        protected XRLine xrLine1, xrLine3;
        protected XRPictureBox picHosted;
        protected XRTable xrTable1, xrTable2, xrTable3;
        protected XRTableRow xrTableRow1, xrTableRow2;
        private XRTableRow xrTableRow3;
        protected XRTableCell xrTableCell1, xrTableCell2, xrTableCell9, xrTableCell10, xrTableCell11, xrTableCell17, xrTableCell18, xrItemDescription, xrItemQuantity, xrItemUom;
        /// <summary>
        /// calcCurrentRow adds 1 to the zero-based CurrentRowIndex, so the first piece shows 1.
        /// calcArea multiplies the piece count by ResultArea, so 4 pieces of 0.5 give 2.0.
        /// </summary>
        protected CalculatedField calcValueBeforeDiscount, calcValueAfterDiscount, calcArea, calcCurrRow, calcRowCount, calcCurrentRow;
        protected FormattingRule formattingRule1;

        public xtraDrariRoOfferSpec()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Child bands are built before the detail report that receives them, so DetailReport2
        /// exists before it is passed to DetailReport1. Adding bands and calculated fields happens
        /// between BeginInit and EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.TopMargin = NewBand<TopMarginBand>("TopMargin");
            this.BottomMargin = NewBand<BottomMarginBand>("BottomMargin");
            this.xrPicCompanyLogo = Control<XRPictureBox>("xrPicCompanyLogo", 0F, 0F);
            this.xrLabelTitle = Label("xrLabelTitle", 0F, 0F);
            this.xrLabel2 = Label("xrLabel2", 400F, 0F, "CompanyName");
            this.PageHeader = NewBand<PageHeaderBand>("PageHeader", this.xrPicCompanyLogo, this.xrLabelTitle, this.xrLabel2);

            this.xrOfferNumber = Label("xrOfferNumber", 0F, 0F);
            this.xrLabel1 = Label("xrLabel1", 130F, 0F, "DmdNumber");
            this.xrOfferDate = Label("xrOfferDate", 300F, 0F);
            this.xrLabel12 = Label("xrLabel12", 430F, 0F, "DmdSysDate");
            this.xrConcerns = Label("xrConcerns", 0F, 12F);
            this.xrLabel10 = Label("xrLabel10", 130F, 12F, "Description");
            this.Detail = NewBand<DetailBand>("Detail", this.xrOfferNumber, this.xrLabel1, this.xrOfferDate, this.xrLabel12, this.xrConcerns, this.xrLabel10);

            this.xrLine1 = Control<XRLine>("xrLine1", 0F, 0F);
            this.xrObject = Label("xrObject", 0F, 12F);
            this.xrLabel16 = Label("xrLabel16", 130F, 12F, "DmdObjects.ObjectName");
            this.xrLocation = Label("xrLocation", 0F, 24F);
            this.xrLabel20 = Label("xrLabel20", 130F, 24F, "DmdObjects.ObjectLocation");
            this.Detail1 = NewBand<DetailBand>("Detail1", this.xrLine1, this.xrObject, this.xrLabel16, this.xrLocation, this.xrLabel20);

            this.xrItemDescription = Cell("xrItemDescription");
            this.xrItemQuantity = Cell("xrItemQuantity");
            this.xrItemUom = Cell("xrItemUom");
            this.xrTableRow1 = Add(new XRTableRow { Name = "xrTableRow1", Weight = 1D }, this.xrItemDescription, this.xrItemQuantity, this.xrItemUom);
            this.xrTable1 = Add(Control<XRTable>("xrTable1", 0F, 0F), this.xrTableRow1);
            this.GroupHeader1 = NewBand<GroupHeaderBand>("GroupHeader1", this.xrTable1);
            this.xrTableCell9 = Cell("xrTableCell9", "DmdObjects.DmdLines.OfferLineDescription");
            this.xrTableCell10 = Cell("xrTableCell10", "DmdObjects.DmdLines.Qty");
            this.xrTableCell11 = Cell("xrTableCell11", "DmdObjects.DmdLines.UomID");
            this.xrTableRow2 = Add(new XRTableRow { Name = "xrTableRow2", Weight = 1D }, this.xrTableCell9, this.xrTableCell10, this.xrTableCell11);
            this.xrTable2 = Add(Control<XRTable>("xrTable2", 0F, 0F), this.xrTableRow2);
            this.Detail2 = NewBand<DetailBand>("Detail2", this.xrTable2);

            // The pieces of a line: number, size, quantity and area (quantity times the area of one piece).
            this.xrTableCell17 = Cell("xrTableCell17", "calcCurrentRow");
            this.xrTableCell18 = Cell("xrTableCell18", "DmdObjects.DmdLines.DmdSpecification.ResultSize");
            this.xrTableCell1 = Cell("xrTableCell1", "DmdObjects.DmdLines.DmdSpecification.Quantity");
            this.xrTableCell2 = Cell("xrTableCell2", "calcArea");
            this.xrTableRow3 = Add(new XRTableRow { Name = "xrTableRow3", Weight = 1D }, this.xrTableCell17, this.xrTableCell18, this.xrTableCell1, this.xrTableCell2);
            this.xrTable3 = Add(Control<XRTable>("xrTable3", 30F, 0F), this.xrTableRow3);
            this.Detail3 = NewBand<DetailBand>("Detail3", this.xrTable3);
            this.xrLabel29 = Label("xrLabel29", 30F, 0F);
            this.xrLabel30 = Sum("xrLabel30", 130F, 0F, "DmdObjects.DmdLines.DmdSpecification.Quantity");
            this.xrLabel31 = Label("xrLabel31", 260F, 0F);
            this.xrLabel37 = Sum("xrLabel37", 360F, 0F, "calcArea");
            this.GroupFooter2 = NewBand<GroupFooterBand>("GroupFooter2", this.xrLabel29, this.xrLabel30, this.xrLabel31, this.xrLabel37);
            this.DetailReport2 = NewDetailReport("DetailReport2", "DmdObjects.DmdLines.DmdSpecification", this.Detail3, this.GroupFooter2);
            this.DetailReport1 = NewDetailReport("DetailReport1", "DmdObjects.DmdLines", this.GroupHeader1, this.Detail2, this.DetailReport2);
            this.DetailReport = NewDetailReport("DetailReport", "DmdObjects", this.Detail1, this.DetailReport1);

            this.xrLine3 = Control<XRLine>("xrLine3", 0F, 0F);
            this.xrOfferFor = Label("xrOfferFor", 0F, 4F);
            this.xrLabel27 = Label("xrLabel27", 100F, 4F, "CustomerName");
            this.xrOfferNo = Label("xrOfferNo", 300F, 4F);
            this.xrLabel24 = Label("xrLabel24", 400F, 4F, "DmdNumber");
            this.xrLabel4 = Label("xrLabel4", 520F, 4F, "PrintDate");
            this.picHosted = Control<XRPictureBox>("picHosted", 600F, 16F);
            this.xrSystemName = Label("xrSystemName", 0F, 16F);
            this.xrLabel26 = Label("xrLabel26", 300F, 16F);
            this.PageFooter = NewBand<PageFooterBand>("PageFooter", this.xrLine3, this.xrOfferFor, this.xrLabel27, this.xrOfferNo, this.xrLabel24, this.xrLabel4, this.picHosted, this.xrSystemName, this.xrLabel26);

            this.calcValueBeforeDiscount = Calc("calcValueBeforeDiscount", "[Qty] * [SalesPrice]");
            this.calcValueAfterDiscount = Calc("calcValueAfterDiscount", "[Qty] * [SalesPrice] * (100 - [Discount]) / 100");
            this.calcArea = Calc("calcArea", "[Quantity] * [ResultArea]");
            this.calcCurrRow = Calc("calcCurrRow", "[DataSource.CurrentRowIndex]");
            this.calcRowCount = Calc("calcRowCount", "[DataSource.RowCount]");
            this.calcCurrentRow = Calc("calcCurrentRow", "[calcCurrRow] + 1");
            this.formattingRule1 = new FormattingRule();

            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.Bands.AddRange(new Band[] { this.TopMargin, this.PageHeader, this.Detail, this.DetailReport, this.PageFooter, this.BottomMargin });
            this.CalculatedFields.AddRange(new CalculatedField[] { this.calcValueBeforeDiscount, this.calcValueAfterDiscount, this.calcArea, this.calcCurrRow, this.calcRowCount, this.calcCurrentRow });
            this.FormattingRuleSheet.Add(this.formattingRule1);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the managed container is left alone; the null check covers
            // a container that was never created.
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each call overwrites the captions with the current resource strings.
        /// </summary>
        public virtual void TranslateResources()
        {
            this.xrLabelTitle.Text = LocalizedStrings.GetGlobalResourceString("SPECIFICATION");
            this.xrOfferNumber.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROFFERNUMBER");
            this.xrOfferDate.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROFFERDATE");
            this.xrConcerns.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRCONCERNS");
            this.xrObject.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROBJECT");
            this.xrLocation.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRLOCATION");
            this.xrItemDescription.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMDESCRIPTION");
            this.xrItemQuantity.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMQUANTITY");
            this.xrItemUom.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMUOM");
            // xrLabel29 and xrLabel31 are the captions beside the quantity and area sums in
            // GroupFooter2.
            this.xrLabel29.Text = LocalizedStrings.GetGlobalResourceString("QUANTITY");
            this.xrLabel31.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRAREA");
            this.xrOfferFor.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROFFERFOR");
            this.xrOfferNo.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROFFERNO");
            this.xrSystemName.Text = LocalizedStrings.GetGlobalResourceString("xrSystemName");
        }
    }
}
