/*
 * Carries one offer line result row: currency, quantity, unit, discount, mark-up, retail and sales
 * prices, VAT rate and the document and object identifiers it belongs to, plus a nested list of
 * specification rows. Properties with a backing field send every write through the base class
 * SetProperty, passing the field by reference. The auto-properties at the top store their values
 * directly and skip that call. Every public member carries DataMember, so the
 * DataContractSerializer sends it, and the Display attributes take their captions from
 * DataTranslation resource keys. The type holds no logic of its own, so whatever fills it sets
 * each value independently and no call order is needed.
 */
using FENRANIA.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference = true makes the serializer write object identities, so an instance reached
    /// twice in one graph is emitted once and then referenced rather than duplicated.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ps_PrnDrariRoOfferLines_Result : BaseEntityModel
    {

        /// <summary>
        /// Backing fields for the SetProperty-based properties below; each getter returns its field
        /// directly, so a value stays at its type default (null, 0 or Guid.Empty) until a setter
        /// runs.
        /// </summary>
        private string _currencyID;
        private int _demandOfferLineID;
        private decimal _discount;
        private Guid _dmdDocumentID;
        private Guid? _dmdObjectMaterialID;
        private decimal _markUp;
        private string _offerLineDescription;
        private int _offerVariantNumber;
        /// <summary>
        /// Quantity is a double while every price, discount and rate field is decimal, so
        /// arithmetic mixing Qty with prices needs an explicit conversion.
        /// </summary>
        private double _qty;
        private decimal _retailPrice;
        private decimal _salesPrice;
        private string _uomID;
        private Guid _dmdObjectID;
        private int _qtyCalculationArg;
        /// <summary>
        /// Nullable, unlike the int argument field just above: a missing method stays null, while
        /// QtyCalculationArg reads as 0 when never set.
        /// </summary>
        private int? _qtyCalculationMethod;
        private string _objectDescription;
        private string _objectLocation;
        private string _objectName;
        /// <summary>
        /// VAT rate and special discount are nullable, so null (no value) stays distinct from an
        /// explicit 0.
        /// </summary>
        private decimal? _vatRate;
        private string _lineDescription;
        private decimal? _specialDiscount;
        /// <summary>
        /// Non-nullable, so an unset product ID reads as Guid.Empty; compare OptimizingProductID
        /// below, which is nullable and stored separately.
        /// </summary>
        private Guid _optimizationProductID;

        /// <summary>
        /// These auto-properties have no backing field, do not call SetProperty and have no Display
        /// caption; they only carry data through serialization.
        /// </summary>
        [DataMember()]
        public string OptimizingProductCode { get; set; }
        /// <summary>
        /// Separate from OptimizationProductID: the class never copies one into the other, so each
        /// must be filled on its own.
        /// </summary>
        [DataMember()]
        public Guid? OptimizingProductID { get; set; }
        /// <summary>
        /// Set independently of the nullable SpecialDiscount property; nothing here derives one
        /// from the other.
        /// </summary>
        [DataMember()]
        public Decimal SpecialDiscountAmount { get; set; }
        [DataMember()]
        public string GroupCode { get; set; }
        [DataMember()]
        public int GroupSeq { get; set; }
        [DataMember()]
        public string ProductMask { get; set; }
        /// <summary>
        /// No initializer, so the list is null until assigned; code walking the specification rows
        /// must handle null as well as empty.
        /// </summary>
        [DataMember()]
        public System.Collections.Generic.List<ps_PrnDrariRoOfferSpec_Result> DmdSpecification { get; set; }
        [DataMember()]
        public string Manufacturer { get; set; }

        /// <summary>
        /// Each Display attribute looks up its caption in DataTranslation under the upper-case key
        /// given in Name, so a renamed key needs a matching resource entry.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CURRENCYID")]
        public string CurrencyID
        {
            get
            {
                return _currencyID;
            }
            set
            {
                // Writes pass the field by ref to SetProperty, so the base class, not this setter,
                // decides how the new value is stored; every setter below follows the same
                // pattern.
                SetProperty(ref _currencyID, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DEMANDOFFERLINEID")]
        public int DemandOfferLineID
        {
            get
            {
                return _demandOfferLineID;
            }
            set
            {
                SetProperty(ref _demandOfferLineID, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DISCOUNT")]
        public decimal Discount
        {
            get
            {
                return _discount;
            }
            set
            {
                SetProperty(ref _discount, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDDOCUMENTID")]
        public Guid DmdDocumentID
        {
            get
            {
                return _dmdDocumentID;
            }
            set
            {
                SetProperty(ref _dmdDocumentID, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTMATERIALID")]
        public Guid? DmdObjectMaterialID
        {
            get
            {
                return _dmdObjectMaterialID;
            }
            set
            {
                SetProperty(ref _dmdObjectMaterialID, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "MARKUP")]
        public decimal MarkUp
        {
            get
            {
                return _markUp;
            }
            set
            {
                SetProperty(ref _markUp, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERLINEDESCRIPTION")]
        public string OfferLineDescription
        {
            get
            {
                return _offerLineDescription;
            }
            set
            {
                SetProperty(ref _offerLineDescription, value);
            }
        }

      

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERVARIANTNUMBER")]
        public int OfferVariantNumber
        {
            get
            {
                return _offerVariantNumber;
            }
            set
            {
                SetProperty(ref _offerVariantNumber, value);
            }
        }


        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "QTY")]
        public double Qty
        {
            get
            {
                return _qty;
            }
            set
            {
                SetProperty(ref _qty, value);
            }
        }


        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "RETAILPRICE")]
        public decimal RetailPrice
        {
            get
            {
                return _retailPrice;
            }
            set
            {
                SetProperty(ref _retailPrice, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESPRICE")]
        public decimal SalesPrice
        {
            get
            {
                return _salesPrice;
            }
            set
            {
                SetProperty(ref _salesPrice, value);
            }
        }

       
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "UOMID")]
        public string UomID
        {
            get
            {
                return _uomID;
            }
            set
            {
                SetProperty(ref _uomID, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTID")]
        public Guid DmdObjectID
        {
            get
            {
                return _dmdObjectID;
            }
            set
            {
                SetProperty(ref _dmdObjectID, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "QTYCALCULATIONARG")]
        public int QtyCalculationArg
        {
            get
            {
                return _qtyCalculationArg;
            }
            set
            {
                SetProperty(ref _qtyCalculationArg, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "QTYCALCULATIONMETHOD")]
        public int? QtyCalculationMethod
        {
            get
            {
                return _qtyCalculationMethod;
            }
            set
            {
                SetProperty(ref _qtyCalculationMethod, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OBJECTDESCRIPTION")]
        public string ObjectDescription
        {
            get
            {
                return _objectDescription;
            }
            set
            {
                SetProperty(ref _objectDescription, value);
            }
        }


        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OBJECTLOCATION")]
        public string ObjectLocation
        {
            get
            {
                return _objectLocation;
            }
            set
            {
                SetProperty(ref _objectLocation, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OBJECTNAME")]
        public string ObjectName
        {
            get
            {
                return _objectName;
            }
            set
            {
                SetProperty(ref _objectName, value);
            }
        }

       
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "VATRATE")]
        public decimal? VatRate
        {
            get
            {
                return _vatRate;
            }
            set
            {
                SetProperty(ref _vatRate, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "LINEDESCRIPTION")]
        public string LineDescription
        {
            get
            {
                return _lineDescription;
            }
            set
            {
                SetProperty(ref _lineDescription, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SPECIALDISCOUNT")]
        public decimal? SpecialDiscount
        {
            get
            {
                return _specialDiscount;
            }
            set
            {
                SetProperty(ref _specialDiscount, value);
            }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZATIONPRODUCTID")]
        public Guid OptimizationProductID
        {
            get
            {
                return _optimizationProductID;
            }
            set
            {
                SetProperty(ref _optimizationProductID, value);
            }
        }
    }
}
