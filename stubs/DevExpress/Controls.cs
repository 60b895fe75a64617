// Stand-in for DevExpress XtraReports written for this project (no registry serves DevExpress).
// Report controls, bands, data bindings and calculated fields: only what the offer printout (FENRANIA.Print) uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// Base of every report element. Position and size place the text when the report is printed;
    /// the style members are kept but not drawn.
    /// </summary>
    public class XRControl : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public string NavigateUrl { get; set; }
        public DXFont Font { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public float BorderWidth { get; set; }
        public BorderSide Borders { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public XRControlCollection Controls { get; } = new XRControlCollection();
        public List<XRBinding> DataBindings { get; } = new List<XRBinding>();

        public float LeftF
        {
            get { return LocationFloat.X; }
            set { LocationFloat = new PointFloat(value, LocationFloat.Y); }
        }

        public float TopF
        {
            get { return LocationFloat.Y; }
            set { LocationFloat = new PointFloat(LocationFloat.X, value); }
        }

        public float WidthF
        {
            get { return SizeF.Width; }
            set { SizeF = new SizeF(value, SizeF.Height); }
        }

        public float HeightF
        {
            get { return SizeF.Height; }
            set { SizeF = new SizeF(SizeF.Width, value); }
        }

        internal virtual IEnumerable<XRControl> Children
        {
            get { return Controls; }
        }

        /// <summary>
        /// Searches all nested controls and bands, depth first, for the first one with this name.
        /// </summary>
        public XRControl FindControl(string name, bool ignoreCase)
        {
            foreach (XRControl child in Children)
            {
                if (string.Equals(child.Name, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    return child;
                }
                XRControl found = child.FindControl(name, ignoreCase);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class StylePriority
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextAlignment { get; set; }
        public bool UseBorders { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseBorderWidth { get; set; }
    }

    public class XRControlCollection : List<XRControl>
    {
        public void SetChildIndex(XRControl control, int index)
        {
            if (Remove(control))
            {
                Insert(Math.Min(index, Count), control);
            }
        }
    }

    /// <summary>
    /// Binds a property of a control ("Text" is printed) to a data member: a field path from the
    /// report's data source, for example "DmdObjects.DmdLines.Qty", or the name of a calculated field.
    /// The report's own data source is used; dataSource is not kept.
    /// </summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember)
        {
            PropertyName = propertyName;
            DataMember = dataMember;
        }

        public string PropertyName { get; }
        public string DataMember { get; }
    }

    /// <summary>
    /// A field computed from an expression of [Field] names, 'text' and numbers with + - * / and
    /// brackets; "+" joins text when one side is text. [DataSource.CurrentRowIndex] and
    /// [DataSource.RowCount] give the position in the current list.
    /// </summary>
    public class CalculatedField
    {
        public string Name { get; set; }
        public string Expression { get; set; }
    }

    public class FormattingRule
    {
        public Formatting Formatting { get; } = new Formatting();
    }

    public class Formatting
    {
        public DefaultBoolean Visible { get; set; }
    }

    public class XRWatermark
    {
        public DXFont Font { get; set; }
        public bool ShowBehind { get; set; }
        public string Text { get; set; }
        public int TextTransparency { get; set; }
    }

    /// <summary>
    /// Makes a label in a footer print the sum of its bound value over the rows of its list.
    /// </summary>
    public class XRSummary
    {
    }

    public class XRLabel : XRControl
    {
        public XRSummary Summary { get; set; }
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class XRTableRow : XRControl
    {
        public double Weight { get; set; }
    }

    public class XRTableCell : XRControl
    {
    }

    public class XRPictureBox : XRControl
    {
        public string ImageUrl { get; set; }
        public ImageSource ImageSource { get; set; }
        public Image Image { get; set; }
    }

    public class XRBarCode : XRControl
    {
    }

    public class XRRichText : XRControl
    {
        public string Html { get; set; }
    }

    public class XRLine : XRControl
    {
    }

    public class XRPanel : XRControl
    {
    }

    /// <summary>
    /// Print order of the bands in a report or detail report, first to last.
    /// </summary>
    public enum BandKind { TopMargin, ReportHeader, PageHeader, GroupHeader, Detail, DetailReport, GroupFooter, ReportFooter, PageFooter, BottomMargin, SubBand }

    public enum MultiColumnMode { None, UseColumnCount }

    public class MultiColumn
    {
        public int ColumnCount { get; set; }
        public MultiColumnMode Mode { get; set; }
    }

    /// <summary>
    /// A band prints its controls, then its sub-bands.
    /// </summary>
    public abstract class Band : XRControl
    {
        public abstract BandKind Kind { get; }
        public List<SubBand> SubBands { get; } = new List<SubBand>();

        internal override IEnumerable<XRControl> Children
        {
            get { return Controls.Concat(SubBands); }
        }
    }

    public class BandCollection : List<Band>
    {
        public Band this[BandKind kind]
        {
            get { return Find(b => b.Kind == kind); }
        }

        /// <summary>
        /// Adds the bands not yet in the collection, so a derived layout may list its bands again.
        /// </summary>
        public new void AddRange(IEnumerable<Band> bands)
        {
            foreach (Band band in bands)
            {
                if (!Contains(band))
                {
                    Add(band);
                }
            }
        }
    }

    public class DetailBand : Band
    {
        public override BandKind Kind => BandKind.Detail;
        public MultiColumn MultiColumn { get; } = new MultiColumn();
    }

    public class TopMarginBand : Band { public override BandKind Kind => BandKind.TopMargin; }
    public class BottomMarginBand : Band { public override BandKind Kind => BandKind.BottomMargin; }
    public class ReportHeaderBand : Band { public override BandKind Kind => BandKind.ReportHeader; }
    public class ReportFooterBand : Band { public override BandKind Kind => BandKind.ReportFooter; }
    public class PageHeaderBand : Band { public override BandKind Kind => BandKind.PageHeader; }
    public class PageFooterBand : Band { public override BandKind Kind => BandKind.PageFooter; }
    public class GroupHeaderBand : Band { public override BandKind Kind => BandKind.GroupHeader; }
    public class GroupFooterBand : Band { public override BandKind Kind => BandKind.GroupFooter; }
    public class SubBand : Band { public override BandKind Kind => BandKind.SubBand; }

    /// <summary>
    /// A report nested in a band: its bands print once for each row of the list named by DataMember,
    /// a field path from the report's data source (for example "DmdObjects.DmdLines").
    /// </summary>
    public class DetailReportBand : Band
    {
        public override BandKind Kind => BandKind.DetailReport;
        public BandCollection Bands { get; } = new BandCollection();
        public string DataMember { get; set; }

        internal override IEnumerable<XRControl> Children
        {
            get { return base.Children.Concat(Bands); }
        }
    }
}
