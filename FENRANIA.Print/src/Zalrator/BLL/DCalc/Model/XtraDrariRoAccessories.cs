/*
 * Builds the accessories report in code: a page header with logo and title, the DmdNumber, then
 * per DmdObjects row its name and a nested DmdAccessories list, whose group header table carries
 * the column captions above one table row per accessory.
 */
using DevExpress.XtraReports.UI;
using FENRANIA.Localization;
using static Zalrator.BLL.DCalc.Model.ReportParts;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Accessories list: for each object the accessories with product code, name, quantity and unit.
    /// </summary>
    public class XtraDrariRoAccessories : DevExpress.XtraReports.UI.XtraReport
    {
        protected XRLabel xrTitle, xrOfferNumber, xrObject;
        /// <summary>
        /// Column header cells of the group header table; their captions come from
        /// TranslateResources.
        /// </summary>
        protected XRTableCell xrItemCode, xrItemName, xrItemQty, xrItemUom;

        public XtraDrariRoAccessories()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.xrTitle = Label("xrTitle", 0F, 0F);
            this.xrOfferNumber = Label("xrOfferNumber", 0F, 0F);
            this.xrObject = Label("xrObject", 0F, 0F);
            this.xrItemCode = Cell("xrItemCode");
            this.xrItemName = Cell("xrItemName");
            this.xrItemQty = Cell("xrItemQty");
            this.xrItemUom = Cell("xrItemUom");
            this.Bands.AddRange(new Band[] {
                NewBand<PageHeaderBand>("PageHeader", Control<XRPictureBox>("xrPicCompanyLogo", 0F, 0F), this.xrTitle),
                NewBand<DetailBand>("Detail", this.xrOfferNumber, Label("xrLabel1", 130F, 0F, "DmdNumber")),
                NewDetailReport("DetailReport", "DmdObjects",
                    NewBand<DetailBand>("Detail1", this.xrObject, Label("xrLabel16", 130F, 0F, "DmdObjects.ObjectName")),
                    NewDetailReport("DetailReport1", "DmdObjects.DmdAccessories",
                        NewBand<GroupHeaderBand>("GroupHeader1", Add(Control<XRTable>("xrTable1", 0F, 0F), Add(new XRTableRow { Name = "xrTableRow1" },
                            this.xrItemCode, this.xrItemName, this.xrItemQty, this.xrItemUom))),
                        NewBand<DetailBand>("Detail2", Add(Control<XRTable>("xrTable2", 0F, 0F), Add(new XRTableRow { Name = "xrTableRow2" },
                            Cell("xrTableCode", "DmdObjects.DmdAccessories.OptimizingProductCode"), Cell("xrTableName", "DmdObjects.DmdAccessories.OptimizingProductName"),
                            Cell("xrTableQty", "DmdObjects.DmdAccessories.Qty"), Cell("xrTableUom", "DmdObjects.DmdAccessories.UomID")))))) });
        }

        /// <summary>
        /// Until this runs, the title, caption labels and column headers print no text.
        /// </summary>
        public void TranslateResources()
        {
            this.xrTitle.Text = LocalizedStrings.GetGlobalResourceString("ADDITIONALACCESSORIES");
            this.xrOfferNumber.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROFFERNUMBER");
            this.xrObject.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROBJECT");
            this.xrItemCode.Text = LocalizedStrings.GetGlobalResourceString("OF_PRODUCTCODE");
            this.xrItemName.Text = LocalizedStrings.GetGlobalResourceString("OF_PRODUCTNAME");
            this.xrItemQty.Text = LocalizedStrings.GetGlobalResourceString("QUANTITY");
            this.xrItemUom.Text = LocalizedStrings.GetGlobalResourceString("UOM");
        }
    }
}
