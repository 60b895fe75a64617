/*
 * Restyles the inherited offer specification report. The base detail and footer labels are shrunk
 * and hidden, and it adds a centered title bound to calcTitle, a description heading and a footer
 * web label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using FENRANIA.Localization;


namespace Zalrator.BLL.DCalc.Model
{
    public class xtraDrariRoOfferSpecSelbeto : xtraDrariRoOfferSpec
    {
        private XRLabel xrLabel14;
        /// <summary>
        /// Title joined from DmdNumber and DmdSysDate; xrLabel11 binds to it by name.
        /// </summary>
        private CalculatedField calcTitle;
        /// <summary>
        /// Footer label with fixed web text, added to PageFooter alongside the inherited footer
        /// controls.
        /// </summary>
        private XRLabel xrLabel45;

        private XRLabel xrLabel11;
        public xtraDrariRoOfferSpecSelbeto()
        {
            InitializeComponent();

        }

        #region inicjalizacja  

        private void InitializeComponent()
        {
            this.xrLabel11 = new XRLabel();
            this.xrLabel14 = new XRLabel();
            this.calcTitle = new CalculatedField();
            this.xrLabel45 = new XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] {

                        this.xrLabel14,
                        this.xrLabel11});
            this.Detail.HeightF = 76.26389F;
            this.Detail.Controls.SetChildIndex(this.xrLabel10, 0);
            this.Detail.Controls.SetChildIndex(this.xrOfferNumber, 0);
            this.Detail.Controls.SetChildIndex(this.xrLabel1, 0);
            this.Detail.Controls.SetChildIndex(this.xrOfferDate, 0);
            this.Detail.Controls.SetChildIndex(this.xrLabel12, 0);
            this.Detail.Controls.SetChildIndex(this.xrConcerns, 0);
            this.Detail.Controls.SetChildIndex(this.xrLabel11, 0);
            this.Detail.Controls.SetChildIndex(this.xrLabel14, 0);
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 26.20829F;
            // 
            // xrLabel10
            // 
            this.xrLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(232)))), ((int)(((byte)(231)))));
            this.xrLabel10.Font = new DXFont("Titillium Web", 10.2F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(238))) });
            this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(126.21F, 50F);
            this.xrLabel10.SizeF = new System.Drawing.SizeF(647.7853F, 23F);
            this.xrLabel10.StylePriority.UseBackColor = false;

            this.xrLabel10.StylePriority.UseFont = false;

            // 
            // xrOfferNumber
            // 
            this.xrOfferNumber.SizeF = new System.Drawing.SizeF(27.70094F, 2F);
            this.xrOfferNumber.StylePriority.UseFont = false;
            this.xrOfferNumber.Visible = false;
            // 
            // xrLabel12
            // 
            this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(322.4926F, 0F);
            this.xrLabel12.SizeF = new System.Drawing.SizeF(139.5833F, 2F);
            this.xrLabel12.StylePriority.UseFont = false;
            this.xrLabel12.Visible = false;
            // 
            // xrOfferDate
            // 
            this.xrOfferDate.LocationFloat = new DevExpress.Utils.PointFloat(159.9926F, 0F);
            this.xrOfferDate.SizeF = new System.Drawing.SizeF(162.5F, 2F);
            this.xrOfferDate.StylePriority.UseFont = false;
            this.xrOfferDate.StylePriority.UseTextAlignment = false;
            this.xrOfferDate.Visible = false;
            // 
            // xrLabel1
            // 
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(27.70094F, 0F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(132.2917F, 2F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.Visible = false;
            // 
            // xrConcerns
            // 
            this.xrConcerns.LocationFloat = new DevExpress.Utils.PointFloat(462.076F, 0F);
            this.xrConcerns.SizeF = new System.Drawing.SizeF(99.99997F, 2F);
            this.xrConcerns.StylePriority.UseFont = false;
            this.xrConcerns.Visible = false;
            // 
            // Detail1
            // 
            this.Detail1.HeightF = 59.90277F;
            // 
            // xrLabel20
            // 
            this.xrLabel20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(232)))), ((int)(((byte)(231)))));
            this.xrLabel20.Font = new DXFont("Titillium Web", 10.2F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(238))) });
            this.xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(126.21F, 27.73611F);
            this.xrLabel20.SizeF = new System.Drawing.SizeF(647.7899F, 23F);
            this.xrLabel20.StylePriority.UseBackColor = false;

            this.xrLabel20.StylePriority.UseFont = false;

            // 
            // xrLocation
            // 
            this.xrLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(232)))), ((int)(((byte)(231)))));
            this.xrLocation.Font = new DXFont("Titillium Web", 10.8F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(238))) });
            this.xrLocation.LocationFloat = new DevExpress.Utils.PointFloat(0F, 27.73611F);
            this.xrLocation.SizeF = new System.Drawing.SizeF(122.0238F, 23F);
            this.xrLocation.StylePriority.UseBackColor = false;

            this.xrLocation.StylePriority.UseFont = false;

            // 
            // xrLine1
            // 
            this.xrLine1.Visible = false;
            // 
            // xrObject
            // 
            this.xrObject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(232)))), ((int)(((byte)(231)))));
            this.xrObject.Font = new DXFont("Titillium Web", 10.8F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(238))) });
            this.xrObject.LocationFloat = new DevExpress.Utils.PointFloat(0F, 3.000005F);
            this.xrObject.SizeF = new System.Drawing.SizeF(122.0238F, 23F);
            this.xrObject.StylePriority.UseBackColor = false;

            this.xrObject.StylePriority.UseFont = false;

            // 
            // xrLabel16
            // 
            this.xrLabel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(232)))), ((int)(((byte)(231)))));
            this.xrLabel16.Font = new DXFont("Titillium Web", 10.2F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(238))) });
            this.xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(126.21F, 3.000005F);
            this.xrLabel16.SizeF = new System.Drawing.SizeF(647.7899F, 23F);
            this.xrLabel16.StylePriority.UseBackColor = false;

            this.xrLabel16.StylePriority.UseFont = false;

            // 
            // Detail2
            // 
            this.Detail2.HeightF = 16.67F;
            // 
            // xrTable2
            // 
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.StylePriority.UseBorders = false;

            this.xrTableRow2.StylePriority.UseFont = false;

            // 
            // xrTableCell9
            // 
            this.xrTableCell9.BorderColor = System.Drawing.Color.Silver;
            this.xrTableCell9.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell9.BorderWidth = 3F;
            this.xrTableCell9.Font = new DXFont("Titillium Web", 10.2F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(238))) });

            this.xrTableCell9.StylePriority.UseBorderColor = false;
            this.xrTableCell9.StylePriority.UseBorders = false;
            this.xrTableCell9.StylePriority.UseBorderWidth = false;

            this.xrTableCell9.StylePriority.UseFont = false;
            this.xrTableCell9.StylePriority.UseTextAlignment = false;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.BorderColor = System.Drawing.Color.Silver;
            this.xrTableCell10.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell10.BorderWidth = 3F;

            this.xrTableCell10.StylePriority.UseBorderColor = false;
            this.xrTableCell10.StylePriority.UseBorders = false;
            this.xrTableCell10.StylePriority.UseBorderWidth = false;

            this.xrTableCell10.StylePriority.UseTextAlignment = false;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.BorderColor = System.Drawing.Color.Silver;
            this.xrTableCell11.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableCell11.BorderWidth = 3F;

            this.xrTableCell11.StylePriority.UseBorderColor = false;
            this.xrTableCell11.StylePriority.UseBorders = false;
            this.xrTableCell11.StylePriority.UseBorderWidth = false;

            this.xrTableCell11.StylePriority.UseTextAlignment = false;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.HeightF = 30.83333F;
            // 
            // xrTable1
            // 
            this.xrTable1.SizeF = new System.Drawing.SizeF(774.0001F, 25F);
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.StylePriority.UseBorders = false;

            this.xrTableRow1.StylePriority.UseFont = false;

            this.xrTableRow1.Weight = 0.9999999203889354D;
            // 
            // xrItemDescription
            // 
            this.xrItemDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(232)))), ((int)(((byte)(231)))));
            this.xrItemDescription.BorderColor = System.Drawing.Color.Silver;
            this.xrItemDescription.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrItemDescription.BorderWidth = 3F;

            this.xrItemDescription.StylePriority.UseBackColor = false;
            this.xrItemDescription.StylePriority.UseBorderColor = false;
            this.xrItemDescription.StylePriority.UseBorders = false;
            this.xrItemDescription.StylePriority.UseBorderWidth = false;

            this.xrItemDescription.StylePriority.UseTextAlignment = false;
            // 
            // xrItemQuantity
            // 
            this.xrItemQuantity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(232)))), ((int)(((byte)(231)))));
            this.xrItemQuantity.BorderColor = System.Drawing.Color.Silver;
            this.xrItemQuantity.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrItemQuantity.BorderWidth = 3F;

            this.xrItemQuantity.StylePriority.UseBackColor = false;
            this.xrItemQuantity.StylePriority.UseBorderColor = false;
            this.xrItemQuantity.StylePriority.UseBorders = false;
            this.xrItemQuantity.StylePriority.UseBorderWidth = false;

            this.xrItemQuantity.StylePriority.UseTextAlignment = false;
            // 
            // xrItemUom
            // 
            this.xrItemUom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(232)))), ((int)(((byte)(231)))));
            this.xrItemUom.BorderColor = System.Drawing.Color.Silver;
            this.xrItemUom.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrItemUom.BorderWidth = 3F;

            this.xrItemUom.StylePriority.UseBackColor = false;
            this.xrItemUom.StylePriority.UseBorderColor = false;
            this.xrItemUom.StylePriority.UseBorders = false;
            this.xrItemUom.StylePriority.UseBorderWidth = false;

            this.xrItemUom.StylePriority.UseTextAlignment = false;
            // 
            // Detail3
            // 
            this.Detail3.MultiColumn.ColumnCount = 5;
            this.Detail3.MultiColumn.Mode = DevExpress.XtraReports.UI.MultiColumnMode.UseColumnCount;
            // 
            // xrLabel31
            // 

            this.xrLabel31.StylePriority.UseFont = false;
            this.xrLabel31.StylePriority.UseTextAlignment = false;
            this.xrLabel31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel29
            // 

            this.xrLabel29.StylePriority.UseFont = false;
            this.xrLabel29.StylePriority.UseTextAlignment = false;
            this.xrLabel29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel30
            // 

            this.xrLabel30.StylePriority.UseFont = false;
            this.xrLabel30.StylePriority.UseTextAlignment = false;
            this.xrLabel30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel37
            // 

            this.xrLabel37.StylePriority.UseFont = false;
            this.xrLabel37.StylePriority.UseTextAlignment = false;
            this.xrLabel37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new XRControl[] {
            this.xrLabel45});
            this.PageFooter.HeightF = 41.7501F;
            this.PageFooter.Controls.SetChildIndex(this.xrSystemName, 0);
            this.PageFooter.Controls.SetChildIndex(this.xrLabel4, 0);
            this.PageFooter.Controls.SetChildIndex(this.xrLabel27, 0);
            this.PageFooter.Controls.SetChildIndex(this.xrLabel24, 0);
            this.PageFooter.Controls.SetChildIndex(this.xrOfferNo, 0);
            this.PageFooter.Controls.SetChildIndex(this.xrOfferFor, 0);
            this.PageFooter.Controls.SetChildIndex(this.xrLabel26, 0);
            this.PageFooter.Controls.SetChildIndex(this.picHosted, 0);
            this.PageFooter.Controls.SetChildIndex(this.xrLine3, 0);
            this.PageFooter.Controls.SetChildIndex(this.xrLabel45, 0);
            // 
            // xrLine3
            // 
            this.xrLine3.Visible = false;
            // 
            // picHosted
            // 
            this.picHosted.LocationFloat = new DevExpress.Utils.PointFloat(574.0002F, 5.000102F);
            this.picHosted.SizeF = new System.Drawing.SizeF(200F, 20F);
            // 
            // xrLabel26
            // 
            this.xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(520.6062F, 25.0001F);
            this.xrLabel26.SizeF = new System.Drawing.SizeF(219.8767F, 16.75F);
            this.xrLabel26.StylePriority.UseFont = false;
            this.xrLabel26.StylePriority.UseForeColor = false;
            this.xrLabel26.StylePriority.UseTextAlignment = false;
            this.xrLabel26.Text = "Oferta sporządzona w systemie RS Dachy5";
            this.xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrOfferFor
            // 
            this.xrOfferFor.LocationFloat = new DevExpress.Utils.PointFloat(317.0416F, 0F);
            this.xrOfferFor.SizeF = new System.Drawing.SizeF(93.74997F, 5.000081F);
            this.xrOfferFor.StylePriority.UseFont = false;
            this.xrOfferFor.StylePriority.UseTextAlignment = false;
            this.xrOfferFor.Visible = false;
            // 
            // xrOfferNo
            // 
            this.xrOfferNo.LocationFloat = new DevExpress.Utils.PointFloat(410.7915F, 3.250071F);
            this.xrOfferNo.SizeF = new System.Drawing.SizeF(93.75F, 2F);
            this.xrOfferNo.StylePriority.UseFont = false;
            this.xrOfferNo.StylePriority.UseTextAlignment = false;
            this.xrOfferNo.Visible = false;
            // 
            // xrLabel24
            // 
            this.xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(504.5415F, 2.750041F);
            this.xrLabel24.SizeF = new System.Drawing.SizeF(78.12503F, 2.250039F);
            this.xrLabel24.StylePriority.UseFont = false;
            this.xrLabel24.Visible = false;
            // 
            // xrLabel27
            // 
            this.xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(27.70093F, 0F);
            this.xrLabel27.SizeF = new System.Drawing.SizeF(265.1252F, 5.250072F);
            this.xrLabel27.StylePriority.UseFont = false;
            this.xrLabel27.Visible = false;
            // 
            // xrLabel4
            // 
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(583.6664F, 2.750041F);
            this.xrLabel4.SizeF = new System.Drawing.SizeF(187.0004F, 2.000048F);
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.Visible = false;
            // 
            // xrLabel2
            // 
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;

            // 
            // formattingRule1
            // 
            this.formattingRule1.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            // 
            // xrTable3
            // 
            this.xrTable3.StylePriority.UseBorderColor = false;
            this.xrTable3.StylePriority.UseBorders = false;
            this.xrTable3.StylePriority.UseBorderWidth = false;

            this.xrTableCell17.StylePriority.UseBorders = false;
            this.xrTableCell17.StylePriority.UseFont = false;

            this.xrTableCell18.StylePriority.UseBorders = false;
            this.xrTableCell18.StylePriority.UseFont = false;
            this.xrTableCell18.StylePriority.UseTextAlignment = false;

            this.xrTableCell1.StylePriority.UseBorders = false;
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.StylePriority.UseTextAlignment = false;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.BorderColor = System.Drawing.Color.Silver;
            this.xrTableCell2.StylePriority.UseBorderColor = false;
            this.xrTableCell2.StylePriority.UseBorders = false;
            this.xrTableCell2.StylePriority.UseFont = false;
            // 
            // xrSystemName
            // 
            this.xrSystemName.StylePriority.UseFont = false;
            this.xrSystemName.StylePriority.UseForeColor = false;
            this.xrSystemName.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel11
            // 
            this.xrLabel11.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "calcTitle")});
            this.xrLabel11.Font = new DXFont("Titillium Web", 18F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(238))) });
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(51.20826F, 10.63095F);
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel11.SizeF = new System.Drawing.SizeF(689.2747F, 33.11905F);
            this.xrLabel11.StylePriority.UseFont = false;
            this.xrLabel11.StylePriority.UseTextAlignment = false;
            this.xrLabel11.Text = "xrLabel11";
            this.xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel14
            // 
            this.xrLabel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(232)))), ((int)(((byte)(231)))));
            this.xrLabel14.Font = new DXFont("Titillium Web", 10.2F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(238))) });
            this.xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(0F, 50F);
            this.xrLabel14.Name = "xrLabel14";
            this.xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel14.SizeF = new System.Drawing.SizeF(122.0238F, 23F);
            this.xrLabel14.StylePriority.UseBackColor = false;
            this.xrLabel14.StylePriority.UseFont = false;
            this.xrLabel14.StylePriority.UseTextAlignment = false;
            this.xrLabel14.Text = "OPIS OFERTY";
            this.xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // calcTitle
            // 
            this.calcTitle.Expression = "\'OFERTA nr \' + [DmdNumber]+\' z dnia \'+[DmdSysDate]";
            this.calcTitle.Name = "calcTitle";
            // 
            // xrLabel45
            // 
            this.xrLabel45.Font = new DXFont("Titillium Web", 7.8F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(238))) });
            this.xrLabel45.ForeColor = System.Drawing.Color.Gray;
            this.xrLabel45.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10F);
            this.xrLabel45.Name = "xrLabel45";
            this.xrLabel45.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel45.SizeF = new System.Drawing.SizeF(100F, 18.83334F);
            this.xrLabel45.StylePriority.UseFont = false;
            this.xrLabel45.StylePriority.UseForeColor = false;
            this.xrLabel45.Text = "www.selbeto.example";

            // 
            // xtraDrariRoOfferSpecSelbeto
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.DetailReport,
            this.PageFooter});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calcValueBeforeDiscount,
            this.calcValueAfterDiscount,
            this.calcArea,
            this.calcCurrRow,
            this.calcRowCount,
            this.calcCurrentRow,
            this.calcTitle});
            this.FormattingRuleSheet.AddRange(new DevExpress.XtraReports.UI.FormattingRule[] {
            this.formattingRule1});
            this.Version = "18.2";
            this.Watermark.Font = new DXFont("Verdana", 48F);
            this.Watermark.ShowBehind = false;
            this.Watermark.Text = "RS DACHY";
            this.Watermark.TextTransparency = 122;

            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        public override void TranslateResources()
        {
            base.TranslateResources();
            // Replaces the fixed heading set in InitializeComponent with the translated text,
            // upper-cased to match it.
            xrLabel14.Text = LocalizedStrings.GetGlobalResourceString("OFFERDESCRIPTION").ToUpper();

        }
    }

}
