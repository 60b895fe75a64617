/*
 * Models one line of a demand offer and the offer variant that groups such lines, for WCF data
 * contract serialization and a data service. Each line derives its money figures from price,
 * discount, markup, VAT and a quantity. That quantity comes either from a linked material or from
 * the line's own Qty. The special discount percentage of the variant's document reduces every line
 * except those whose product has material definition 32. When a line's price, discount, markup or
 * quantity changes, its own PropertyChanged handler raises its derived values and asks its
 * DmdOfferVariant to raise every total, so bound views refresh from line up to variant.
 */
using FENRANIA.Localization;
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Data.Services.Common;
using System.ComponentModel;
using System.Data.Services;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Windows;
using System.Collections.ObjectModel;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Lists computed properties, derived from the stored fields, that the data service provider
    /// should leave out. IsReference = true lets the serializer keep object references between
    /// lines, variants and documents, which point back at each other.
    /// </summary>
    [IgnoreProperties(new string[] { 
        nameof(SalesValue), 
        nameof(DiscountValue), 
        nameof(PurchaseValue), 
        nameof(ProfitOnSales) ,
        nameof(CalculatedQty),
        nameof(SalesValueBeforeDiscount),
        nameof(SalesValueBeforeSpecialDiscount)
    })]
    [DataContract(IsReference = true)]
    [KnownType(typeof(DmdObjectMaterial))]
    [KnownType(typeof(DmdOfferVariant))]
    [KnownType(typeof(Uoms))]
    [KnownType(typeof(DmdDocument))]
    [KnownType(typeof(OptimizingProduct))]
    [DataServiceKey("DemandOfferLineID")]
    public class DmdOfferLine : BaseEntityModel
    {
        #region Primitive Properties
        // Key of the line for the data service, as named in DataServiceKey on the class.
        private int _demandOfferLineID;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "DEMANDOFFERLINEID")]
        public int DemandOfferLineID
        {
            get
            {
                return _demandOfferLineID;
            }
            set
            {
                    SetProperty(ref _demandOfferLineID, value, "DemandOfferLineID");
            }
        }
        private System.Guid _dmdDocumentID;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "DMDDOCUMENTID")]
        public System.Guid DmdDocumentID
        {
            get
            {
                return _dmdDocumentID;
            }
            set
            {
                    SetProperty(ref _dmdDocumentID, value, "DmdDocumentID");
            }
        }
        private Nullable<System.Guid> _dmdObjectMaterialID;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTMATERIALID")]
        public Nullable<System.Guid> DmdObjectMaterialID
        {
            get
            {
                return _dmdObjectMaterialID;
            }
            set
            {
                    SetProperty(ref _dmdObjectMaterialID, value, "DmdObjectMaterialID");
            }
        }
        private decimal _salesPrice;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "SALESPRICE")]
        public decimal SalesPrice
        {
            get
            {
                return _salesPrice;
            }
            set
            {
                    SetProperty(ref _salesPrice, value, "SalesPrice");
            }
        }
        // Percentage discount on SalesPrice; the value formulas apply it as (100 - Discount) /
        // 100, so 10 means ten percent.
        private decimal _discount;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "DISCOUNT")]
        public decimal Discount
        {
            get
            {
                return _discount;
            }
            set
            {
                    SetProperty(ref _discount, value, "Discount");
            }
        }
        private string _offerLineDescription;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "OFFERLINEDESCRIPTION")]
        public string OfferLineDescription
        {
            get
            {
                return _offerLineDescription;
            }
            set
            {
                    SetProperty(ref _offerLineDescription, value, "OfferLineDescription");
            }
        }
        private string _uomID;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "UOMID")]
        public string UomID
        {
            get
            {
                return _uomID;
            }
            set
            {
                    SetProperty(ref _uomID, value, "UomID");
            }
        }
        // Quantity typed for the line; it is used through CalculatedQty only when LineType is not
        // 0, and is rounded there to three decimals.
        private double _qty;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "QTY")]
        public double Qty
        {
            get
            {
                return _qty;
            }
            set
            {
                    SetProperty(ref _qty, value, "Qty");
            }
        }
        private string _currencyID;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "CURRENCYID")]
        public string CurrencyID
        {
            get
            {
                return _currencyID;
            }
            set
            {
                    SetProperty(ref _currencyID, value, "CurrencyID");
            }
        }
        private decimal _retailPrice;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "RETAILPRICE")]
        public decimal RetailPrice
        {
            get
            {
                return _retailPrice;
            }
            set
            {
                    SetProperty(ref _retailPrice, value, "RetailPrice");
            }
        }
        // Percentage taken off RetailPrice to give the purchase cost; for example, RetailPrice 20
        // with MarkUp 25 costs 15 per unit.
        private decimal _markUp;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "MARKUP")]
        public decimal MarkUp
        {
            get
            {
                return _markUp;
            }
            set
            {
                    SetProperty(ref _markUp, value, "MarkUp");
            }
        }
        private int _offerVariantNumber;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "OFFERVARIANTNUMBER")]
        public int OfferVariantNumber
        {
            get
            {
                return _offerVariantNumber;
            }
            set
            {
                    SetProperty(ref _offerVariantNumber, value, "OfferVariantNumber");
            }
        }
        // 0 marks a line built from a material by FromDmdObjectMaterial and 1 a line typed in by
        // FromUserInput; CalculatedQty treats null and any value other than 0 like a typed line.
        private Nullable<int> _lineType;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "LINETYPE")]
        public Nullable<int> LineType
        {
            get
            {
                return _lineType;
            }
            set
            {
                    SetProperty(ref _lineType, value, "LineType");
            }
        }
        private Nullable<System.Guid> _optimizingProductID;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public Nullable<System.Guid> OptimizingProductID
        {
            get
            {
                return _optimizingProductID;
            }
            set
            {
                    SetProperty(ref _optimizingProductID, value, "OptimizingProductID");
            }
        }
        // VAT percentage; a null rate counts as 0 in Vat and GrossSalesValue.
        private Nullable<decimal> _vatRate;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "VATRATE")]
        public Nullable<decimal> VatRate
        {
            get
            {
                return _vatRate;
            }
            set
            {
                    SetProperty(ref _vatRate, value, "VatRate");
            }
        }
        private string _lineDescription;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "LINEDESCRIPTION")]
        public string LineDescription
        {
            get
            {
                return _lineDescription;
            }
            set
            {
                    SetProperty(ref _lineDescription, value, "LineDescription");
            }
        }
        private string _optimizingProductCode;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTCODE")]
        public string OptimizingProductCode
        {
            get
            {
                return _optimizingProductCode;
            }
            set
            {
                    SetProperty(ref _optimizingProductCode, value, "OptimizingProductCode");
            }
        }
        private Nullable<System.Guid> _purchaseOrderID;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "PURCHASEORDERID")]
        public Nullable<System.Guid> PurchaseOrderID
        {
            get
            {
                return _purchaseOrderID;
            }
            set
            {
                    SetProperty(ref _purchaseOrderID, value, "PurchaseOrderID");
            }
        }
        // Template in which MaskUpdated replaces bracketed property symbols with the material's
        // property values.
        private string _productMask;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTMASK")]
        public string ProductMask
        {
            get
            {
                return _productMask;
            }
            set
            {
                    SetProperty(ref _productMask, value, "ProductMask");
            }
        }
    
        #endregion

        #region Navigation Properties
    
    
    
        // Material whose Qty supplies CalculatedQty on lines of type 0.
        [DataMember]
        public virtual DmdObjectMaterial DmdObjectMaterial { get; set; }

        // Variant that owns this line; its document gives the special discount, and it receives
        // RaiseTotalChange after relevant edits.
        [DataMember]
        public virtual DmdOfferVariant DmdOfferVariant { get; set; }

        [DataMember]
        public virtual Uoms Uoms { get; set; }

        [DataMember]
        public virtual DmdDocument DmdDocument { get; set; }

        // Product whose material definition decides whether the special discount applies to this
        // line.
        [DataMember]
        public virtual OptimizingProduct OptimizingProduct { get; set; }

        #endregion

        // DataContractSerializer does not run constructors, so without this a deserialized line
        // would have no handler on PropertyChanged, and its derived values and the variant totals
        // would stop refreshing.
        [OnDeserialized]
        public void OnDeserializedMehtod(StreamingContext context)
        {
            this.PropertyChanged += DmdOfferLine__propertyChanged;
        }

        // Subscribes to its own PropertyChanged so edits flow into RaisePropertyChanged, and
        // stamps the local creation time; a deserialized line keeps the CreationDateTime it was
        // sent with, because the constructor is skipped.
        public DmdOfferLine()
        {
            this.PropertyChanged += DmdOfferLine__propertyChanged;
            CreationDateTime = DateTime.Now;
        }

        // Called for every PropertyChanged of this line, including the ones it raises itself.
        // PurchaseValue, SalesValue and ProfitOnSales are not among the five trigger names, so
        // raising them re-enters here once each and stops without looping.
        public void RaisePropertyChanged(string propertyName)
        {
            if (propertyName == null) return;

            if (propertyName == nameof(SalesPrice)
                    || propertyName == nameof(RetailPrice)
                    || propertyName == nameof(MarkUp)
                    || propertyName == nameof(Discount)
                    || propertyName == nameof(Qty)
                    )
            {
                OnPropertyChanged(nameof(PurchaseValue));
                OnPropertyChanged(nameof(SalesValue));
                OnPropertyChanged(nameof(ProfitOnSales));

                // A line not yet attached to a variant only refreshes its own values.
                if (DmdOfferVariant != null)
                {
                    DmdOfferVariant.RaiseTotalChange();
                }
            }
        }

        // Raises a change for the given name, then swaps ForeignMatchingProductMaskList for a new
        // ObservableCollection holding the same items in the same order, so the property refers to
        // a different object after each call.
        public void RaisePropertiesChangedManual(string propertyName)
        {
            if (propertyName == null) return;
            OnPropertyChanged(propertyName);

            // Refresh indexes
            ForeignMatchingProductMaskList = new ObservableCollection<ProductMaskIndex>(ForeignMatchingProductMaskList);
        }

        private void DmdOfferLine__propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        // Net sales value after the line discount and the document's special discount. Example:
        // SalesPrice 10, CalculatedQty 3, Discount 10 and SpecialDiscount 5 give 27.00 before the
        // special discount, then 27.00 * 95 / 100 = 25.65. A missing variant, document or discount
        // counts as 0.
        [XmlIgnore]
        public decimal SalesValue
        {
            get
            {
                decimal specialDiscount = DmdOfferVariant?.DmdDocument?.SpecialDiscount ?? 0;
                // Lines whose product has material definition 32 never get the special discount; a
                // line without a product does get it, because the lifted comparison with null is
                // false.
                if(OptimizingProduct?.DmdMaterialDefinitionID == 32) // Szyba
                {
                    specialDiscount = 0;
                }
                return Math.Round(SalesValueBeforeSpecialDiscount * (100 - specialDiscount) / 100, 2);
            }
        }

        // Money the special discount takes off this line, rounded per line. With the numbers above
        // it is 27.00 * 5 / 100 = 1.35, and SalesValue plus this amount equals
        // SalesValueBeforeSpecialDiscount up to rounding.
        [XmlIgnore]
        public decimal SpecialDiscountAmount
        {
            get
            {
                decimal specialDiscount = DmdOfferVariant?.DmdDocument?.SpecialDiscount ?? 0;
                if (OptimizingProduct?.DmdMaterialDefinitionID == 32) // Szyba
                {
                    specialDiscount = 0;
                }
                return Math.Round(SalesValueBeforeSpecialDiscount * (specialDiscount) / 100, 2);
            }
        }

        // Unit price after both discounts: the line discount is taken from SalesPrice, and the
        // line's special discount amount is spread over CalculatedQty. With SalesPrice 10,
        // Discount 10, a special amount of 1.35 and quantity 3, this is 9.00 - 0.45 = 8.55.
        [XmlIgnore]
        public decimal SalesPriceAfterDiscount
        {
            get
            {
                decimal value = Math.Round(Math.Round(this.SalesPrice - (SalesPrice * Discount / 100), 2), 2);
                // A zero quantity skips the spread, which avoids dividing by zero and leaves only
                // the line discount.
                if(CalculatedQty != 0)
                {
                    value -= Math.Round(SpecialDiscountAmount / (decimal)CalculatedQty, 2);
                }
                return value;
            }
        }


        // Value of the line before any discount: SalesPrice times CalculatedQty, rounded to cents.
        [XmlIgnore]
        public decimal SalesValueBeforeDiscount
        {
            get
            {
                return Math.Round(this.SalesPrice * (decimal)CalculatedQty, 2);
            }
        }


        // Value after the line discount but before the special discount; SalesValue and both
        // SpecialDiscountAmount properties start from it.
        [XmlIgnore]
        public decimal SalesValueBeforeSpecialDiscount
        {
            get
            {
                return Math.Round(this.SalesPrice * (decimal)CalculatedQty * (100 - Discount) / 100, 2);
            }
        }

        /// <summary>
        /// Field used to set time of inserted offer line, application to catch assign selected material to offer.
        /// </summary>
        [DataMember]
        public DateTime CreationDateTime { get; set; }

        // SalesValue plus VAT, rounded once on its own; with SalesValue 25.65 and VatRate 23 it is
        // 31.5495, giving 31.55. Because Vat is rounded separately, this can differ from
        // SalesValue + Vat by a cent.
        [XmlIgnore]
        public decimal GrossSalesValue
        {
            get
            {
                decimal vat = VatRate ?? 0;
                return Math.Round(this.SalesValue * (100 + vat) / 100, 2);
            }
        }

        // VAT on SalesValue; with 25.65 and 23 percent it is 5.8995, rounded to 5.90.
        [XmlIgnore]
        public decimal Vat
        {
            get
            {
                decimal vat = VatRate ?? 0;
                return Math.Round(this.SalesValue * vat / 100, 2);
            }
        }
            

        // Returns UomID passed through the localization extension GetGlobalResourceString, for
        // display.
        [XmlIgnore]
        public string LocalUomID
        {
            get
            {
                return UomID.GetGlobalResourceString();
            }
        }

        // Money taken off by the percentage discount alone; with SalesPrice 10, quantity 3 and
        // Discount 10 it is 3.00. It excludes the special discount.
        [XmlIgnore]
        public decimal DiscountValue
        {
            get
            {
                return Math.Round(
                            SalesPrice * ((decimal)CalculatedQty) * Discount / 100
                        , 2);
            }
        }

        // Purchase cost of the line from RetailPrice reduced by MarkUp; RetailPrice 20, quantity 3
        // and MarkUp 25 give 60 * 75 / 100 = 45.00.
        [XmlIgnore]
        public decimal PurchaseValue
        {
            get
            {
                return Math.Round( 
                            RetailPrice * (decimal)CalculatedQty * (100 - MarkUp) / 100
                        , 2);
            }
        }

        // Difference of two values already rounded to cents, so it needs no rounding of its own;
        // 25.65 - 45.00 gives -19.35, a loss.
        [XmlIgnore]
        public decimal ProfitOnSales
        {
            get
            {
                return SalesValue - PurchaseValue;
            }
            
        }


        // Turns the line into a material line: description, unit, IDs and product come from the
        // material. LineType 0 then makes CalculatedQty read the material's Qty instead of this
        // line's Qty, which is left as it was.
        public void FromDmdObjectMaterial(DmdObjectMaterial material)
        {
            OfferLineDescription = material.OptimizingProduct.OptimizingProductName;
            DmdObjectMaterial = material;
            UomID = material.UomID;
            DmdObjectMaterialID = material.DmdObjectMaterialID;
            // The line carries the material's product, which the export and the glass rule read.
            OptimizingProductID = material.OptimizationProductID;
            OptimizingProduct = material.OptimizingProduct;
            LineType = 0;
        }

        // Turns the line into a typed line; LineType 1 makes CalculatedQty and its setter use Qty.
        public void FromUserInput(string offerLineDescription, double qty, string uom)
        {
            OfferLineDescription = offerLineDescription;
            Qty = qty;
            UomID = uom;
            LineType = 1;
        }

        // Builds the product mask with the material's property values filled in and returns it;
        // ProductMask itself is not changed. Each of the five schema properties whose flag is true
        // replaces every occurrence of its symbol in square brackets with the matching
        // PropertyValue. Example: mask "P-[W]x[H]" with Property1Symbol "W" and PropertyValue1
        // "1200" becomes "P-1200x[H]" when only Property1 is on.
        public string MaskUpdated()
        {
            string result = ProductMask;

            // Without a material, product or schema, the mask is returned unchanged.
            if(DmdObjectMaterial != null
                   && DmdObjectMaterial.OptimizingProduct != null
                   && DmdObjectMaterial.OptimizingProduct.OptimizingProductSchema != null
                    )
            {
                if(
                            DmdObjectMaterial.OptimizingProduct.OptimizingProductSchema.Property1 == true
                        )
                {
                    result = result.Replace("[" + DmdObjectMaterial.OptimizingProduct.OptimizingProductSchema.Property1Symbol + "]"
                                            , DmdObjectMaterial.PropertyValue1);
                }

                if (
                            DmdObjectMaterial.OptimizingProduct.OptimizingProductSchema.Property2 == true
                        )
                {
                    result = result.Replace("[" + DmdObjectMaterial.OptimizingProduct.OptimizingProductSchema.Property2Symbol + "]"
                                            , DmdObjectMaterial.PropertyValue2);
                }


                if (
                            DmdObjectMaterial.OptimizingProduct.OptimizingProductSchema.Property3 == true
                        )
                {
                    result = result.Replace("[" + DmdObjectMaterial.OptimizingProduct.OptimizingProductSchema.Property3Symbol + "]"
                                            , DmdObjectMaterial.PropertyValue3);
                }

                if (
                            DmdObjectMaterial.OptimizingProduct.OptimizingProductSchema.Property4 == true
                        )
                {
                    result = result.Replace("[" + DmdObjectMaterial.OptimizingProduct.OptimizingProductSchema.Property4Symbol + "]"
                                            , DmdObjectMaterial.PropertyValue4);
                }


                if (
                            DmdObjectMaterial.OptimizingProduct.OptimizingProductSchema.Property5 == true
                        )
                {
                    result = result.Replace("[" + DmdObjectMaterial.OptimizingProduct.OptimizingProductSchema.Property5Symbol + "]"
                                            , DmdObjectMaterial.PropertyValue5);
                }
            }

            return result;
        }

        // Quantity that all value formulas use. A material line (LineType 0) reads
        // DmdObjectMaterial.Qty unchanged; any other line returns Qty rounded to three decimals,
        // so 2.34567 becomes 2.346.
        [XmlIgnore]
        public double CalculatedQty
        {
            get
            {
                if (LineType == 0)
                {
                    return DmdObjectMaterial.Qty;
                }
                else
                {
                    return Math.Round(Qty, 3);
                }
            }
            set
            {
                // Writes to a material line are ignored, because its quantity comes from the
                // material; other lines store the value in Qty.
                if (LineType != 0)
                {
                    Qty = value;
                }
            }
        }

        // Plain value with no change notification, unlike DataError and FoundIndexCount.
        [XmlIgnore]
        public int DataStatus { get; set; }

        private string dataError;

        // Raises a change on every assignment, even when the value is the same.
        [XmlIgnore]
        public string DataError
        {
            get
            {
                return dataError;
            }
            set
            {
                dataError = value;
                OnPropertyChanged(nameof(DataError));
            }
        }

        [XmlIgnore]
        private int foundIndexCount = 0;
        public int FoundIndexCount
        {
            get
            {
                return foundIndexCount;
            }
            set
            {
                foundIndexCount = value;
                OnPropertyChanged(nameof(FoundIndexCount));
            }
        }


        [XmlIgnore]
        public ObservableCollection<ProductMaskIndex> ForeignMatchingProductMaskList { get; set; }
    }




    /// <summary>
    /// Groups the lines of one offer variant and computes its totals from them on each read;
    /// IgnoreProperties keeps several of these totals out of the data service provider.
    /// </summary>
    [IgnoreProperties(new string[] { 
        nameof(TotalCost), 
        nameof(TotalSalesBeforeDiscount), 
        nameof(TotalDiscount), 
        nameof(TotalToPay), 
        nameof(TotalProfit)    ,
        nameof(SpecialDiscountAmount)
    })]
    [DataContract(IsReference = true)]
    [KnownType(typeof(DmdOfferLine))]
    [KnownType(typeof(DmdDocument))]
    [DataServiceKey("OfferVariantNumber")]
    public class DmdOfferVariant : BaseEntityModel
    {
        // BeforeInitialize runs before the line collection is created; a deserialized variant
        // skips this constructor and gets its collection from the data instead.
        public DmdOfferVariant()
        {
            BeforeInitialize();
            DmdOfferLines = new DataCollection<DmdOfferLine>();
        }

        private int _offerVariantNumber;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "OFFERVARIANTNUMBER")]
        public int OfferVariantNumber
        {
            get
            {
                return _offerVariantNumber;
            }
            set
            {
                    SetProperty(ref _offerVariantNumber, value, "OfferVariantNumber");
            }
        }
        private string _offerVariantName;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "OFFERVARIANTNAME")]
        public string OfferVariantName
        {
            get
            {
                return _offerVariantName;
            }
            set
            {
                    SetProperty(ref _offerVariantName, value, "OfferVariantName");
            }
        }
        private System.Guid _dmdDocumentID;
        [DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "DMDDOCUMENTID")]
        public System.Guid DmdDocumentID
        {
            get
            {
                return _dmdDocumentID;
            }
            set
            {
                    SetProperty(ref _dmdDocumentID, value, "DmdDocumentID");
            }
        }

        [DataMember]
        public virtual ICollection<DmdOfferLine> DmdOfferLines { get; set; }

        [DataMember]
        public virtual DmdDocument DmdDocument { get; set; }

        // A null collection is left null; otherwise the received lines are copied in order into a
        // new collection that replaces the deserialized one.
        [OnDeserialized]
        public void OnDeserializedMehtod(StreamingContext context)
        {
            if(DmdOfferLines != null)
            {
                DmdOfferLines = new ObservableCollection<DmdOfferLine>(DmdOfferLines.ToList()); // Create collection with INotifyPropertyChanged
            }
        }

        // Raises every total of the variant. Each line calls this after its price, retail price,
        // markup, discount or quantity changes, so one edit refreshes all totals bound to the
        // variant.
        public void RaiseTotalChange()
        {
            OnPropertyChanged(nameof(TotalCost));
            OnPropertyChanged(nameof(TotalSalesBeforeDiscount));
            OnPropertyChanged(nameof(TotalSales));
            OnPropertyChanged(nameof(TotalVAT));
            OnPropertyChanged(nameof(TotalDiscount));
            OnPropertyChanged(nameof(TotalToPay));
            OnPropertyChanged(nameof(TotalToPayTo02));
            OnPropertyChanged(nameof(TotalProfit));
            OnPropertyChanged(nameof(SpecialDiscountAmount));
            OnPropertyChanged(nameof(TotalDiscountWithSpecial));
        }

        // Raises a change notification for whatever property name the caller gives, without
        // checking it.
        public void RaiseChange(string entityName)
        {
            OnPropertyChanged(entityName);
        }

        // Sum of the lines' PurchaseValue; an empty variant totals 0, as do the other sums below.
        [XmlIgnore]
        public decimal TotalCost
        {
            get
            {
                return this.DmdOfferLines.Sum(p => p.PurchaseValue);
            }
        }

        [XmlIgnore]
        public decimal TotalSalesBeforeDiscount
        {
            get
            {
                return this.DmdOfferLines.Sum(p => p.SalesValueBeforeDiscount);
            }
        }

        // Sum of each line's SalesValue, so lines of material definition 32 enter without the
        // special discount.
        [XmlIgnore]
        public decimal TotalSales
        {
            get
            {
                return this.DmdOfferLines.Sum(p => p.SalesValue);
            }
        }

        [XmlIgnore]
        public decimal TotalDiscount
        {
            get
            {
                return this.DmdOfferLines.Sum(p => p.DiscountValue);
            }
        }
        // Combines the per-line percentage discounts with the variant's special discount amount.
        [XmlIgnore]
        public decimal TotalDiscountWithSpecial
        {
            get
            {
                return TotalDiscount + SpecialDiscountAmount;
            }
        }

        // Computes the special discount once over the summed line values, rather than adding the
        // lines' own rounded amounts, so it can differ from that sum by a cent or so. Example:
        // eligible lines of 27.00 and 13.00 with SpecialDiscount 5 give 40.00 * 0.05 = 2.00.
        [XmlIgnore]
        public decimal SpecialDiscountAmount
        {
            get
            {
                decimal specialDiscount = DmdDocument?.SpecialDiscount ?? 0;

                // Lines with material definition 32 are left out, matching the exemption in
                // DmdOfferLine; lines without a product are included.
                decimal sum = DmdOfferLines.Where(x => x.OptimizingProduct?.DmdMaterialDefinitionID != 32).Sum(p => p.SalesValueBeforeSpecialDiscount);

                // A missing document, a null discount or a zero discount all give 0.
                if(specialDiscount == 0 || DmdDocument?.SpecialDiscount == null)
                {
                    return 0;
                }

                return Math.Round(sum * (specialDiscount / 100), 2);
            }
        }

        // Gross total to pay, summed from each line's separately rounded GrossSalesValue.
        [XmlIgnore]
        public decimal TotalToPay
        {
            get
            {
                return this.DmdOfferLines.Sum(p => p.GrossSalesValue);
            }
        }

        // Rounds the gross total to the nearest 0.05: 123.47 times 20 is 2469.4, which rounds to
        // 2469 and divides back to 123.45. Math.Round on decimal rounds halves to even, so 2469.5
        // gives 123.50, while 2468.5 gives 123.40.
        [XmlIgnore]
        public decimal TotalToPayTo02
        {
            get
            {
                return Math.Round(this.DmdOfferLines.Sum(p => p.GrossSalesValue) * 20) / 20;
            }
        }

        [XmlIgnore]
        public decimal TotalVAT
        {
            get
            {
                return this.DmdOfferLines.Sum(p => p.Vat);
            }
        }

        // Sum of line profits; negative when purchase costs exceed net sales.
        [XmlIgnore]
        public decimal TotalProfit
        {
            get
            {
                return this.DmdOfferLines.Sum(p => p.ProfitOnSales);
            }
        }
    }
}
