/*
 * Builds the plan page in code: a detail band with the title and DmdNumber, then a nested report
 * repeated per DmdObjects row with its name and Drawing2D image.
 */
using DevExpress.XtraReports.UI;
using FENRANIA.Localization;
using static Zalrator.BLL.DCalc.Model.ReportParts;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// 2D plan page: for each object its name and its plan drawing.
    /// </summary>
    public class Xtra2D : DevExpress.XtraReports.UI.XtraReport
    {
        protected XRLabel xrTitle, xrObject;

        public Xtra2D()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.xrTitle = Label("xrTitle", 0F, 0F);
            this.xrObject = Label("xrObject", 0F, 0F);
            XRPictureBox xrPictureBox1 = Control<XRPictureBox>("xrPictureBox1", 0F, 12F);
            xrPictureBox1.DataBindings.Add(new XRBinding("Image", null, "DmdObjects.Drawing2D"));
            this.Bands.AddRange(new Band[] {
                NewBand<DetailBand>("Detail", this.xrTitle, Label("xrLabel1", 300F, 0F, "DmdNumber")),
                NewDetailReport("DetailReport", "DmdObjects",
                    NewBand<DetailBand>("Detail1", this.xrObject, Label("xrLabel16", 130F, 0F, "DmdObjects.ObjectName"), xrPictureBox1)) });
        }

        /// <summary>
        /// Gives the caption labels their text, which InitializeComponent leaves empty.
        /// </summary>
        public void TranslateResources()
        {
            this.xrTitle.Text = LocalizedStrings.GetGlobalResourceString("DRAWING2D");
            this.xrObject.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROBJECT");
        }
    }
}
