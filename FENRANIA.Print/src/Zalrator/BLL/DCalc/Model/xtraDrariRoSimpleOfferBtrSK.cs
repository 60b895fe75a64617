/*
 * Adds a warranty picture to the inherited footer, 24 units below its text label. The base
 * constructor has already built ReportFooter, so the picture can be added here.
 */
using DevExpress.XtraReports.UI;
using static Zalrator.BLL.DCalc.Model.ReportParts;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Simple offer ("torveza") closing with the warranty picture.
    /// </summary>
    public class xtraDrariRoSimpleOfferBtrSK : xtraDrariRoSimpleOffer
    {
        protected XRPictureBox xrPictureBoxWarranty;

        public xtraDrariRoSimpleOfferBtrSK()
        {
            this.xrPictureBoxWarranty = Control<XRPictureBox>("xrPictureBoxWarranty", 0F, 24F);
            this.ReportFooter.Controls.Add(this.xrPictureBoxWarranty);
        }
    }
}
