/*
 * Builds a DevExpress report whose bands nest by data member. It shows the offer number first,
 * then for each object its outlines with their area and circuit. Under each outline come its
 * layers, each with product, quantity, unit and drawing image, and under each layer the size and
 * quantity of its specification pieces. The constructor builds only the layout. Caption labels are
 * kept in fields so that TranslateResources can fill their text from global resources.
 */
using DevExpress.XtraReports.UI;
using FENRANIA.Localization;
using static Zalrator.BLL.DCalc.Model.ReportParts;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Assembly drawings: for each object and roof plane, each material layer with its drawing (Detail2)
    /// and the pieces of its specification (Detail3).
    /// </summary>
    public class XtraDrawing : DevExpress.XtraReports.UI.XtraReport
    {
        protected XRLabel xrTitle, xrOfferNumber, xrObject, xrOutline, xrArea, xrCircuit, xrMaterial, xrMaterialQty, xrMaterialSpec;

        public XtraDrawing()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each nested report's data member extends its parent's path, so DetailReport3 reads the
        /// specification of the layer that DetailReport2 is on. Detail2 and Detail3 are built first
        /// because they are passed into those reports.
        /// </summary>
        private void InitializeComponent()
        {
            this.xrTitle = Label("xrTitle", 0F, 0F);
            this.xrOfferNumber = Label("xrOfferNumber", 0F, 0F);
            this.xrObject = Label("xrObject", 0F, 0F);
            this.xrOutline = Label("xrOutline", 0F, 0F);
            this.xrArea = Label("xrArea", 300F, 0F);
            this.xrCircuit = Label("xrCircuit", 300F, 12F);
            this.xrMaterial = Label("xrMaterial", 0F, 0F);
            this.xrMaterialQty = Label("xrMaterialQty", 0F, 12F);
            this.xrMaterialSpec = Label("xrMaterialSpec", 0F, 36F);
            XRPictureBox xrPictureBox1 = Control<XRPictureBox>("xrPictureBox1", 0F, 24F);
            xrPictureBox1.DataBindings.Add(new XRBinding("Image", null, "DmdObjects.DmdOutlines.DmdLayers.OutlineDrawing"));
            DetailBand detail2 = NewBand<DetailBand>("Detail2", this.xrMaterial, Label("xrLabel5", 130F, 0F, "DmdObjects.DmdOutlines.DmdLayers.OptimizingProductName"),
                this.xrMaterialQty, Label("xrLabel6", 130F, 12F, "DmdObjects.DmdOutlines.DmdLayers.LayerMaterialQty"),
                Label("xrLabel7", 200F, 12F, "DmdObjects.DmdOutlines.DmdLayers.LayerMaterialUom"), xrPictureBox1, this.xrMaterialSpec);
            DetailBand detail3 = NewBand<DetailBand>("Detail3", Label("xrLabel8", 0F, 0F, "DmdObjects.DmdOutlines.DmdLayers.DmdSpecification.ResultSize"),
                Label("xrLabel9", 130F, 0F, "DmdObjects.DmdOutlines.DmdLayers.DmdSpecification.Quantity"));
            this.Bands.AddRange(new Band[] {
                NewBand<PageHeaderBand>("PageHeader", Control<XRPictureBox>("xrPicCompanyLogo", 0F, 0F), this.xrTitle),
                NewBand<DetailBand>("Detail", this.xrOfferNumber, Label("xrLabel1", 130F, 0F, "DmdNumber")),
                NewDetailReport("DetailReport", "DmdObjects",
                    NewBand<DetailBand>("Detail1", this.xrObject, Label("xrLabel2", 130F, 0F, "DmdObjects.ObjectName")),
                    NewDetailReport("DetailReport1", "DmdObjects.DmdOutlines",
                        NewBand<DetailBand>("Detail4", this.xrOutline, Label("xrLabel3", 130F, 0F, "DmdObjects.DmdOutlines.OutlineName"),
                            this.xrArea, Label("xrLabel4", 430F, 0F, "DmdObjects.DmdOutlines.OutlineArea"),
                            this.xrCircuit, Label("xrLabel10", 430F, 12F, "DmdObjects.DmdOutlines.OutlineCircuit")),
                        NewDetailReport("DetailReport2", "DmdObjects.DmdOutlines.DmdLayers", detail2,
                            NewDetailReport("DetailReport3", "DmdObjects.DmdOutlines.DmdLayers.DmdSpecification", detail3)))) });
        }

        /// <summary>
        /// Each call re-reads the resource strings and overwrites the captions.
        /// </summary>
        public void TranslateResources()
        {
            this.xrTitle.Text = LocalizedStrings.GetGlobalResourceString("OF_ASSEMBLYDRAWINGS");
            this.xrOfferNumber.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROFFERNUMBER");
            this.xrObject.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROBJECT");
            this.xrOutline.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROUTLINE");
            this.xrArea.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRAREA");
            this.xrCircuit.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRCIRCUIT");
            this.xrMaterial.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRMATERIAL");
            this.xrMaterialQty.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRMATERIALQTY");
            this.xrMaterialSpec.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRMATERIALSPEC");
        }
    }
}
