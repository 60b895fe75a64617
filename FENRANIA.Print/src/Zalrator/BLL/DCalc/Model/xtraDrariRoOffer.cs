/*
 * Fills in the captions of an offer report from localized resources and decides which price
 * columns, header cells and summary labels the report shows. TranslateResources sets only the Text
 * of the controls, and the two visibility methods set only their Visible flags, so the captions
 * and the column layout can be changed separately. Each column is a pair of table cells named
 * "xrItem" plus a column name and "xrTable" plus the same name. SetColumnVisibility and
 * SetValueFieldsVisible both switch these pairs together.
 */
using System.Xml.Serialization;
using DevExpress.XtraReports.UI;
using Zalrator.BLL.DCalc.Enumeration;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    using System.Windows.Forms;
    using FENRANIA.Localization;

    public partial class xtraDrariRoOffer : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Each caption is read by its resource key, and the keys are used exactly as written,
        /// whether or not they carry the PRN_ prefix. The method is virtual, so a derived report
        /// can replace or extend the set of captions.
        /// </summary>
        public virtual void TranslateResources()
        {
            this.xrObject.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROBJECT");
            this.xrOfferFor.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROFFERFOR");
            this.xrOfferNo.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROFFERNO");
            this.xrLocation.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRLOCATION");
            this.xrConcerns.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRCONCERNS");

            this.xrCustomer.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRCUSTOMER");

            this.xrDescription.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRDESCRIPTION");

            this.xrItemCurrency.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMCURRENCY");
            this.xrItemDescription.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMDESCRIPTION");
            this.xrItemDiscount.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMDISCOUNT");
            this.xrItemPriceNet.Text = LocalizedStrings.GetGlobalResourceString("NETPRICE");
            this.xrItemQty.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMQTY");
            this.xrItemUom.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMUOM");
            this.xrOfferNumber.Text = LocalizedStrings.GetGlobalResourceString("PRN_XROFFERNUMBER");

            this.xrPerformer.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRPERFORMER");
            // Both the sales representative and the performer captions get text here, but
            // SetValueFieldsVisible shows only one of them.
            this.xrSalesRepresentative.Text = LocalizedStrings.GetGlobalResourceString("OF_SALESREPRESENTATIVE");
            this.xrSeller.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRSELLER");
            this.xrSystemName.Text = LocalizedStrings.GetGlobalResourceString("xrSystemName");

            this.xrNet.Text = LocalizedStrings.GetGlobalResourceString("WITHOUTVAT");

            this.xrTotal.Text = LocalizedStrings.GetGlobalResourceString("TOTAL");

            this.xrItemVat.Text = LocalizedStrings.GetGlobalResourceString("VATPERCENT");
            this.xrItemManufacturer.Text = LocalizedStrings.GetGlobalResourceString("MANUFACTURER");
            this.xrItemValueGross.Text = LocalizedStrings.GetGlobalResourceString("GROSSVALUE");
            this.xrItemValueNet.Text = LocalizedStrings.GetGlobalResourceString("NETVALUE");
            this.xrItemPriceGross.Text = LocalizedStrings.GetGlobalResourceString("GROSSPRICE");
            this.xrItemPrice.Text = LocalizedStrings.GetGlobalResourceString("PRN_XRITEMPRICE");
            this.xrItemSymbol.Text = LocalizedStrings.GetGlobalResourceString("OF_PRODUCTCODE");
            this.xrItemSpecialDiscount.Text = LocalizedStrings.GetGlobalResourceString("SPECIALDISCOUNTAMOUNT");

            // These captions head the QR code section of the offer and the three catalog and
            // manual codes inside it.
            this.xrQrOfferSection.Text = LocalizedStrings.GetGlobalResourceString("KNOWMORE");
            this.xrBarCodeProductsCaption.Text = LocalizedStrings.GetGlobalResourceString("QR_PRODUCTSCATALOG_TITLE");
            this.xrBarCodeAccessoryCaption.Text = LocalizedStrings.GetGlobalResourceString("QR_ACCESSORIESCATALOG_TITLE");
            this.xrBarCodeAssemblyCaption.Text = LocalizedStrings.GetGlobalResourceString("QR_ASSEMBLYMANUAL_TITLE");
        }

        /// <summary>
        /// Builds both cell names from one column name; for example, "Vat" resolves to xrItemVat
        /// and xrTableVat.
        /// </summary>
        public void SetColumnVisibility(string columnName, bool isVisible)
        {
            // The type pattern fails on a null result and on a control that is not a table cell,
            // so an unknown column name changes nothing.
            if (FindControl("xrItem" + columnName, false) is XRTableCell itemCell)
            {
                itemCell.Visible = isVisible;
            }

            // The header cell is handled on its own, so a column whose item cell is missing can
            // still have its header switched.
            if (FindControl("xrTable" + columnName, false) is XRTableCell headerCell)
            {
                headerCell.Visible = isVisible;
            }
        }

        /// <summary>
        /// Maps the print version to a set of visible columns. With_Vat_Price_And_Currency shows
        /// all eight priced columns. Without_Vat_Price shows Currency, PriceNet and Discount.
        /// Gross_Price shows PriceNet, PriceGross, ValueNet and ValueGross. Any other version hides
        /// all eight.
        /// </summary>
        public virtual void SetValueFieldsVisible(PrintVersion version, bool isSalesRepresentative)
        {
            // Exactly one of these two captions is visible for any flag value.
            this.xrSalesRepresentative.Visible = isSalesRepresentative;
            this.xrPerformer.Visible = !isSalesRepresentative;

            this.xrItemVat.Visible = version == PrintVersion.With_Vat_Price_And_Currency;
            this.xrItemCurrency.Visible = version == PrintVersion.With_Vat_Price_And_Currency || version == PrintVersion.Without_Vat_Price;
            this.xrItemPrice.Visible = version == PrintVersion.With_Vat_Price_And_Currency;
            this.xrItemPriceNet.Visible = version == PrintVersion.With_Vat_Price_And_Currency || version == PrintVersion.Without_Vat_Price || version == PrintVersion.Gross_Price;
            this.xrItemPriceGross.Visible = version == PrintVersion.Gross_Price || version == PrintVersion.With_Vat_Price_And_Currency;
            this.xrItemDiscount.Visible = version == PrintVersion.With_Vat_Price_And_Currency || version == PrintVersion.Without_Vat_Price;
            this.xrItemValueNet.Visible = version == PrintVersion.Gross_Price || version == PrintVersion.With_Vat_Price_And_Currency;
            this.xrItemValueGross.Visible = version == PrintVersion.Gross_Price || version == PrintVersion.With_Vat_Price_And_Currency;

            // The header conditions repeat the item-cell conditions above one for one; if a rule
            // in one block changes, the same change must be made in the other, or a header will
            // not line up with its column.
            this.xrTableVat.Visible = version == PrintVersion.With_Vat_Price_And_Currency;
            this.xrTableCurrency.Visible = version == PrintVersion.With_Vat_Price_And_Currency || version == PrintVersion.Without_Vat_Price;
            this.xrTablePrice.Visible = version == PrintVersion.With_Vat_Price_And_Currency;
            this.xrTablePriceNet.Visible = version == PrintVersion.With_Vat_Price_And_Currency || version == PrintVersion.Without_Vat_Price || version == PrintVersion.Gross_Price;
            this.xrTablePriceGross.Visible = version == PrintVersion.Gross_Price || version == PrintVersion.With_Vat_Price_And_Currency;
            this.xrTableDiscount.Visible = version == PrintVersion.With_Vat_Price_And_Currency || version == PrintVersion.Without_Vat_Price;
            this.xrTableValueNet.Visible = version == PrintVersion.Gross_Price || version == PrintVersion.With_Vat_Price_And_Currency;
            this.xrTableValueGross.Visible = version == PrintVersion.Gross_Price || version == PrintVersion.With_Vat_Price_And_Currency;

            // The net value label, the currency label and the net caption appear together in the
            // three priced versions and are hidden for any other version.
            this.xrLabelNetValue.Visible = version == PrintVersion.With_Vat_Price_And_Currency || version == PrintVersion.Without_Vat_Price || version == PrintVersion.Gross_Price;
            this.xrLabelCurr.Visible = version == PrintVersion.With_Vat_Price_And_Currency || version == PrintVersion.Without_Vat_Price || version == PrintVersion.Gross_Price;
            this.xrNet.Visible = version == PrintVersion.With_Vat_Price_And_Currency || version == PrintVersion.Without_Vat_Price || version == PrintVersion.Gross_Price;

            // Total and summary are hidden only for Not_Valid. Every other version, including ones
            // that hide all eight priced columns, keeps them visible.
            this.xrTotal.Visible = version != PrintVersion.Not_Valid;
            this.xrTableSummary.Visible = version != PrintVersion.Not_Valid;
        }
    }
}
