/*
 * Holds one purchase order as a serializable record: its key and number, customer contact and
 * address fields, dates, status and export flags, and foreign-key values. Each scalar property
 * keeps a private backing field and writes through the base class's SetProperty. Each scalar's
 * Display attribute names a key in Localization.DataTranslation for its label. Navigation
 * properties carry the related user, company and terms of delivery, plus the detail lines and
 * messages. The constructor gives new instances empty detail and message collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Localization = FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference makes DataContractSerializer write each object once and refer back to it
    /// afterwards. A message pointing back to its order therefore serializes as a reference instead
    /// of recursing without end. The KnownType list names the types the serializer may meet through
    /// the navigation properties below.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(AspNetUser))]
    [KnownType(typeof(Company))]
    [KnownType(typeof(TemsOfDelivery))]
    [KnownType(typeof(PurchaseOrderDetail))]
    [KnownType(typeof(PurchaseOrderMessage))]
    public class PurchaseOrder : BaseEntityModel
    {
        
        /// <summary>
        /// Gives a newly built order empty, non-null detail and message collections, so callers can
        /// add to them without a null check.
        /// </summary>
        public PurchaseOrder()
        {
            // Runs before the two collections are assigned. Any value this call puts in
            // PurchaseOrderDetails or PurchaseOrderMessages is overwritten by the next two lines.
            this.BeforeInitialize();
            // DataContractSerializer does not run constructors on DataContract types. On a
            // deserialized order, both collections therefore hold only what the payload supplied,
            // which may be null if it supplied none.
            this.PurchaseOrderDetails = new DataCollection<PurchaseOrderDetail>();
            this.PurchaseOrderMessages = new DataCollection<PurchaseOrderMessage>();
        }

        /// <summary>
        /// Primary key of the order. PurchaseOrderMessage.PurchaseOrderID holds this same value to
        /// link a message to its order.
        /// </summary>
        private System.Guid _purchaseOrderID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "PURCHASEORDERID")]
        public System.Guid PurchaseOrderID
        {
            get { return _purchaseOrderID; }
            set
            {
                // Every setter in this class follows this pattern: the backing field by ref, the
                // new value, and the property's own name as a string. When renaming a property,
                // keep that string matched by hand.
                SetProperty(ref _purchaseOrderID, value, "PurchaseOrderID");
            }
        }
    
        private string _purchaseOrderNumber;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "PURCHASEORDERNUMBER")]
        public string PurchaseOrderNumber
        {
            get { return _purchaseOrderNumber; }
            set
            {
                SetProperty(ref _purchaseOrderNumber, value, "PurchaseOrderNumber");
            }
        }
    
        /// <summary>
        /// CompanyID and the Company navigation property are separate members. Nothing in this
        /// class keeps them in step, so code that changes one must set the other itself.
        /// </summary>
        private int _companyID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                SetProperty(ref _companyID, value, "CompanyID");
            }
        }
    
        /// <summary>
        /// String key for the ordering user, held beside the AspNetUser navigation property. Like
        /// CompanyID, it is not synchronized with that object here.
        /// </summary>
        private string _userID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "USERID")]
        public string UserID
        {
            get { return _userID; }
            set
            {
                SetProperty(ref _userID, value, "UserID");
            }
        }
    
        /// <summary>
        /// The customer's name, address, e-mail, telephone and VAT id are plain strings on the
        /// order itself rather than a related object. This class applies no format or length check
        /// to any of them.
        /// </summary>
        private string _customerName;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "CUSTOMERNAME")]
        public string CustomerName
        {
            get { return _customerName; }
            set
            {
                SetProperty(ref _customerName, value, "CustomerName");
            }
        }
    
        private string _customerStreet;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "CUSTOMERSTREET")]
        public string CustomerStreet
        {
            get { return _customerStreet; }
            set
            {
                SetProperty(ref _customerStreet, value, "CustomerStreet");
            }
        }
    
        private string _customerCity;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "CUSTOMERCITY")]
        public string CustomerCity
        {
            get { return _customerCity; }
            set
            {
                SetProperty(ref _customerCity, value, "CustomerCity");
            }
        }
    
        private string _customerPostalCode;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "CUSTOMERPOSTALCODE")]
        public string CustomerPostalCode
        {
            get { return _customerPostalCode; }
            set
            {
                SetProperty(ref _customerPostalCode, value, "CustomerPostalCode");
            }
        }
    
        private string _customerCountryCode;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "CUSTOMERCOUNTRYCODE")]
        public string CustomerCountryCode
        {
            get { return _customerCountryCode; }
            set
            {
                SetProperty(ref _customerCountryCode, value, "CustomerCountryCode");
            }
        }
    
        private string _customerEmail;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "CUSTOMEREMAIL")]
        public string CustomerEmail
        {
            get { return _customerEmail; }
            set
            {
                SetProperty(ref _customerEmail, value, "CustomerEmail");
            }
        }
    
        private string _customerTelephone;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "CUSTOMERTELEPHONE")]
        public string CustomerTelephone
        {
            get { return _customerTelephone; }
            set
            {
                SetProperty(ref _customerTelephone, value, "CustomerTelephone");
            }
        }
    
        /// <summary>
        /// A non-nullable DateTime, so an order whose date was never set holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        private System.DateTime _purchaserOrderDate;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "PURCHASERORDERDATE")]
        public System.DateTime PurchaserOrderDate
        {
            get { return _purchaserOrderDate; }
            set
            {
                SetProperty(ref _purchaserOrderDate, value, "PurchaserOrderDate");
            }
        }
    
        /// <summary>
        /// Nullable, so null means no delivery date has been planned yet. Unlike the order date, it
        /// has no default date value.
        /// </summary>
        private Nullable<System.DateTime> _plannedDeliveryDate;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "PLANNEDDELIVERYDATE")]
        public Nullable<System.DateTime> PlannedDeliveryDate
        {
            get { return _plannedDeliveryDate; }
            set
            {
                SetProperty(ref _plannedDeliveryDate, value, "PlannedDeliveryDate");
            }
        }
    
        private string _deliveryRemarks;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "DELIVERYREMARKS")]
        public string DeliveryRemarks
        {
            get { return _deliveryRemarks; }
            set
            {
                SetProperty(ref _deliveryRemarks, value, "DeliveryRemarks");
            }
        }
    
        private string _productionRemarks;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "PRODUCTIONREMARKS")]
        public string ProductionRemarks
        {
            get { return _productionRemarks; }
            set
            {
                SetProperty(ref _productionRemarks, value, "ProductionRemarks");
            }
        }
    
        /// <summary>
        /// Status is a bare int with no enum or range check here. Any integer is accepted and
        /// serialized.
        /// </summary>
        private int _purchaseOrderStatusID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "PURCHASEORDERSTATUSID")]
        public int PurchaseOrderStatusID
        {
            get { return _purchaseOrderStatusID; }
            set
            {
                SetProperty(ref _purchaseOrderStatusID, value, "PurchaseOrderStatusID");
            }
        }
    
        /// <summary>
        /// A nullable bool has three states: null, false and true. Code that treats null as not
        /// exported must test for it explicitly.
        /// </summary>
        private Nullable<bool> _exported;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "EXPORTED")]
        public Nullable<bool> Exported
        {
            get { return _exported; }
            set
            {
                SetProperty(ref _exported, value, "Exported");
            }
        }
    
        /// <summary>
        /// Set independently of Exported. This class does not require a date when Exported is true,
        /// nor clear it when Exported is false.
        /// </summary>
        private Nullable<System.DateTime> _exportedDate;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "EXPORTEDDATE")]
        public Nullable<System.DateTime> ExportedDate
        {
            get { return _exportedDate; }
            set
            {
                SetProperty(ref _exportedDate, value, "ExportedDate");
            }
        }
    
        /// <summary>
        /// String key matching the TemsOfDelivery navigation property further down. The two are not
        /// linked in this class.
        /// </summary>
        private string _termsOfDeliveryID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "TERMSOFDELIVERYID")]
        public string TermsOfDeliveryID
        {
            get { return _termsOfDeliveryID; }
            set
            {
                SetProperty(ref _termsOfDeliveryID, value, "TermsOfDeliveryID");
            }
        }
    
        /// <summary>
        /// Optional Guid reference; null means no document is attached.
        /// </summary>
        private Nullable<System.Guid> _dmdDocumentID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "DMDDOCUMENTID")]
        public Nullable<System.Guid> DmdDocumentID
        {
            get { return _dmdDocumentID; }
            set
            {
                SetProperty(ref _dmdDocumentID, value, "DmdDocumentID");
            }
        }
    
        private string _currencyID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "CURRENCYID")]
        public string CurrencyID
        {
            get { return _currencyID; }
            set
            {
                SetProperty(ref _currencyID, value, "CurrencyID");
            }
        }
    
        private string _foreignPurchaseOrderNumber;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "FOREIGNPURCHASEORDERNUMBER")]
        public string ForeignPurchaseOrderNumber
        {
            get { return _foreignPurchaseOrderNumber; }
            set
            {
                SetProperty(ref _foreignPurchaseOrderNumber, value, "ForeignPurchaseOrderNumber");
            }
        }
    
        private string _customerVATID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "CUSTOMERVATID")]
        public string CustomerVATID
        {
            get { return _customerVATID; }
            set
            {
                SetProperty(ref _customerVATID, value, "CustomerVATID");
            }
        }
    
        private string _salesPointRefID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "SALESPOINTREFID")]
        public string SalesPointRefID
        {
            get { return _salesPointRefID; }
            set
            {
                SetProperty(ref _salesPointRefID, value, "SalesPointRefID");
            }
        }
    
        /// <summary>
        /// The ordering user's e-mail, kept apart from CustomerEmail above. The two may differ.
        /// </summary>
        private string _userEmail;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "USEREMAIL")]
        public string UserEmail
        {
            get { return _userEmail; }
            set
            {
                SetProperty(ref _userEmail, value, "UserEmail");
            }
        }

        /// <summary>
        /// Navigation properties are serialized as DataMembers too. Because of IsReference, one
        /// AspNetUser or Company shared by several orders in a graph is written once and referenced
        /// thereafter.
        /// </summary>
        [DataMember]
        public virtual AspNetUser AspNetUser { get; set; }

        [DataMember]
        public virtual Company Company { get; set; }

        [DataMember]
        public virtual TemsOfDelivery TemsOfDelivery { get; set; }

        /// <summary>
        /// Declared as ICollection, so the setter accepts any collection type, not only the
        /// DataCollection the constructor assigns.
        /// </summary>
        [DataMember]
        public virtual ICollection<PurchaseOrderDetail> PurchaseOrderDetails { get; set; }

        /// <summary>
        /// Each message's PurchaseOrder property points back here. This is the cycle that
        /// IsReference on both classes lets the serializer handle.
        /// </summary>
        [DataMember]
        public virtual ICollection<PurchaseOrderMessage> PurchaseOrderMessages { get; set; }
    }
}
