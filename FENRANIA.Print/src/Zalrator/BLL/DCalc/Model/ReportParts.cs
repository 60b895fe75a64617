using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Builders the report layouts use to create their named controls and bands in few lines.
    /// </summary>
    internal static class ReportParts
    {
        /// <summary>
        /// A control at (x, y), printing the value of member when one is given.
        /// </summary>
        internal static T Control<T>(string name, float x, float y, string member = null) where T : XRControl, new()
        {
            T control = new T { Name = name, LocationFloat = new PointFloat(x, y), SizeF = new SizeF(120F, 12F) };
            if (member != null)
            {
                control.DataBindings.Add(new XRBinding("Text", null, member));
            }
            return control;
        }

        internal static XRLabel Label(string name, float x, float y, string member = null)
        {
            return Control<XRLabel>(name, x, y, member);
        }

        internal static XRTableCell Cell(string name, string member = null)
        {
            return Control<XRTableCell>(name, 0F, 0F, member);
        }

        /// <summary>
        /// A label that prints the sum of member over the rows of its list (for footers).
        /// </summary>
        internal static XRLabel Sum(string name, float x, float y, string member)
        {
            XRLabel label = Label(name, x, y, member);
            label.Summary = new XRSummary();
            return label;
        }

        internal static T Add<T>(T parent, params XRControl[] controls) where T : XRControl
        {
            parent.Controls.AddRange(controls);
            return parent;
        }

        internal static T NewBand<T>(string name, params XRControl[] controls) where T : Band, new()
        {
            return Add(new T { Name = name }, controls);
        }

        /// <summary>
        /// A nested report printing its bands once for each row of the list at member.
        /// </summary>
        internal static DetailReportBand NewDetailReport(string name, string member, params Band[] bands)
        {
            DetailReportBand band = new DetailReportBand { Name = name, DataMember = member };
            band.Bands.AddRange(bands);
            return band;
        }

        internal static CalculatedField Calc(string name, string expression)
        {
            return new CalculatedField { Name = name, Expression = expression };
        }
    }
}
