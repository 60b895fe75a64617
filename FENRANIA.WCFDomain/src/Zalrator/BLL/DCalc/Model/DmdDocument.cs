/*
 * Holds one demand/offer document as a data-contract entity: flat header fields for the customer,
 * company, sales person, performer and offer terms, plus navigation collections of objects,
 * document-level offer lines and offer variants. Every property setter hands its backing field to
 * the inherited SetProperty together with the property's name. NewDocument fills a fresh instance
 * from a user profile and seeds the variant numbered 0, which VariantAll later looks up or
 * recreates. SetReferences rebuilds the child-to-parent links of the object graph, and the three
 * Clear methods cut different sets of those links and cached data before the graph is persisted or
 * sent. The Settings string is parsed lazily into DocumentSettings and written back only by
 * Update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Services.Common;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Xml.Serialization;
using DemandCalcLib.Helpers;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference = true makes the DataContractSerializer keep object identity, so the cycles this
    /// graph contains (document to variant to line and back) serialize as references instead of
    /// recursing forever. The KnownType list names the related types the serializer must accept
    /// inside this graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Uoms))]
    [KnownType(typeof(DmdObject))]
    [KnownType(typeof(DmdOfferLine))]
    [KnownType(typeof(DmdOfferVariant))]
    [KnownType(typeof(AspNetUser))]
    public class DmdDocument : BaseEntityModel, IAdvancedEntity
    {
		#region Properties

        /// <summary>
        /// Primary key of the document. NewDocument, CreateDmdObject, VariantAll and
        /// ChangeDmdDocumentID copy this value into child records, so children carry the value it
        /// had when they were created or last propagated.
        /// </summary>
        private Guid _dmdDocumentID;
        /// <summary>
        /// Only members marked DataMember take part in the data contract; the Display attribute
        /// takes its label from the DataTranslation resources under the given key.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDDOCUMENTID")]
          public Guid DmdDocumentID
        {
            get { return this._dmdDocumentID; }
            set
            {
                // Each setter in this region follows this pattern; the name literal is not tied to
                // the property by the compiler, so renaming a property means editing its string
                // too.
                this.SetProperty(ref this._dmdDocumentID, value, "DmdDocumentID");
            }
        }

        /// <summary>
        /// Copied from the user profile's UserID in NewDocument.
        /// </summary>
        private string _userID;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "USERID")]
          public string UserID
        {
            get { return this._userID; }
            set
            {
                this.SetProperty(ref this._userID, value, "UserID");
            }
        }

        private Nullable<int> _dmdSysNumberInt;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDSYSNUMBERINT")]
          public Nullable<int> DmdSysNumberInt
        {
            get { return this._dmdSysNumberInt; }
            set
            {
                this.SetProperty(ref this._dmdSysNumberInt, value, "DmdSysNumberInt");
            }
        }

        private Nullable<int> _dmdSysYear;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDSYSYEAR")]
          public Nullable<int> DmdSysYear
        {
            get { return this._dmdSysYear; }
            set
            {
                this.SetProperty(ref this._dmdSysYear, value, "DmdSysYear");
            }
        }

        /// <summary>
        /// Human-facing offer number; NewDocument takes it from the profile's NextOfferNo and then
        /// advances the profile counter. It is also published as the DmdNumber marker.
        /// </summary>
        private string _dmdNumber;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDNUMBER")]
          public string DmdNumber
        {
            get { return this._dmdNumber; }
            set
            {
                this.SetProperty(ref this._dmdNumber, value, "DmdNumber");
            }
        }

        /// <summary>
        /// Set to DateTime.Now by NewDocument and used there as the base date for OfferExpires.
        /// </summary>
        private Nullable<System.DateTime> _dmdSysDate;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDSYSDATE")]
          public Nullable<System.DateTime> DmdSysDate
        {
            get { return this._dmdSysDate; }
            set
            {
                this.SetProperty(ref this._dmdSysDate, value, "DmdSysDate");
            }
        }

        private Nullable<Guid> _createUserID;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CREATEUSERID")]
          public Nullable<Guid> CreateUserID
        {
            get { return this._createUserID; }
            set
            {
                this.SetProperty(ref this._createUserID, value, "CreateUserID");
            }
        }

        private Nullable<System.DateTime> _createDate;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CREATEDATE")]
          public Nullable<System.DateTime> CreateDate
        {
            get { return this._createDate; }
            set
            {
                this.SetProperty(ref this._createDate, value, "CreateDate");
            }
        }

        private Nullable<Guid> _modifyUserID;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFYUSERID")]
          public Nullable<Guid> ModifyUserID
        {
            get { return this._modifyUserID; }
            set
            {
                this.SetProperty(ref this._modifyUserID, value, "ModifyUserID");
            }
        }

        private Nullable<System.DateTime> _modifyDate;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFYDATE")]
          public Nullable<System.DateTime> ModifyDate
        {
            get { return this._modifyDate; }
            set
            {
                this.SetProperty(ref this._modifyDate, value, "ModifyDate");
            }
        }

        private string _performerName;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PERFORMERNAME")]
          public string PerformerName
        {
            get { return this._performerName; }
            set
            {
                this.SetProperty(ref this._performerName, value, "PerformerName");
            }
        }

        private string _performerAddress;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PERFORMERADDRESS")]
          public string PerformerAddress
        {
            get { return this._performerAddress; }
            set
            {
                this.SetProperty(ref this._performerAddress, value, "PerformerAddress");
            }
        }

        private string _performerTelephone;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PERFORMERTELEPHONE")]
          public string PerformerTelephone
        {
            get { return this._performerTelephone; }
            set
            {
                this.SetProperty(ref this._performerTelephone, value, "PerformerTelephone");
            }
        }

        private string _performerEmail;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PERFORMEREMAIL")]
          public string PerformerEmail
        {
            get { return this._performerEmail; }
            set
            {
                this.SetProperty(ref this._performerEmail, value, "PerformerEmail");
            }
        }

        private string _description;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DESCRIPTION")]
          public string Description
        {
            get { return this._description; }
            set
            {
                this.SetProperty(ref this._description, value, "Description");
            }
        }

        /// <summary>
        /// Chooses the language for the localized name of variant 0 when VariantAll has to create
        /// it.
        /// </summary>
        private string _languageID;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "LANGUAGEID")]
          public string LanguageID
        {
            get { return this._languageID; }
            set
            {
                this.SetProperty(ref this._languageID, value, "LanguageID");
            }
        }

        private string _customerName;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERNAME")]
          public string CustomerName
        {
            get { return this._customerName; }
            set
            {
                this.SetProperty(ref this._customerName, value, "CustomerName");
            }
        }

        private string _customerStreet;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERSTREET")]
          public string CustomerStreet
        {
            get { return this._customerStreet; }
            set
            {
                this.SetProperty(ref this._customerStreet, value, "CustomerStreet");
            }
        }

        /// <summary>
        /// Combined with CustomerStreet by the CustomerAddress property.
        /// </summary>
        private string _customerCity;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERCITY")]
          public string CustomerCity
        {
            get { return this._customerCity; }
            set
            {
                this.SetProperty(ref this._customerCity, value, "CustomerCity");
            }
        }

        private string _customerPostalCode;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERPOSTALCODE")]
          public string CustomerPostalCode
        {
            get { return this._customerPostalCode; }
            set
            {
                this.SetProperty(ref this._customerPostalCode, value, "CustomerPostalCode");
            }
        }

        private string _customerCountryCode;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERCOUNTRYCODE")]
          public string CustomerCountryCode
        {
            get { return this._customerCountryCode; }
            set
            {
                this.SetProperty(ref this._customerCountryCode, value, "CustomerCountryCode");
            }
        }

        private string _customerEmail;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMEREMAIL")]
          public string CustomerEmail
        {
            get { return this._customerEmail; }
            set
            {
                this.SetProperty(ref this._customerEmail, value, "CustomerEmail");
            }
        }

        private string _customerTelephone;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERTELEPHONE")]
          public string CustomerTelephone
        {
            get { return this._customerTelephone; }
            set
            {
                this.SetProperty(ref this._customerTelephone, value, "CustomerTelephone");
            }
        }

        private string _summary;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SUMMARY")]
          public string Summary
        {
            get { return this._summary; }
            set
            {
                this.SetProperty(ref this._summary, value, "Summary");
            }
        }

        /// <summary>
        /// XML text of a serialized ObservableCollection of SettingItem. DocumentSettings parses it
        /// on first access and Update regenerates it; assigning this property directly does not
        /// refresh an already cached DocumentSettings.
        /// </summary>
        private string _settings;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SETTINGS")]
          public string Settings
        {
            get { return this._settings; }
            set
            {
                this.SetProperty(ref this._settings, value, "Settings");
            }
        }

        private string _fileName;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "FILENAME")]
          public string FileName
        {
            get { return this._fileName; }
            set
            {
                this.SetProperty(ref this._fileName, value, "FileName");
            }
        }

        private string _salesPersonCompanyName;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESPERSONCOMPANYNAME")]
          public string SalesPersonCompanyName
        {
            get { return this._salesPersonCompanyName; }
            set
            {
                this.SetProperty(ref this._salesPersonCompanyName, value, "SalesPersonCompanyName");
            }
        }

        private string _salesPersonFirstName;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESPERSONFIRSTNAME")]
          public string SalesPersonFirstName
        {
            get { return this._salesPersonFirstName; }
            set
            {
                this.SetProperty(ref this._salesPersonFirstName, value, "SalesPersonFirstName");
            }
        }

        private string _salesPersonLastName;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESPERSONLASTNAME")]
          public string SalesPersonLastName
        {
            get { return this._salesPersonLastName; }
            set
            {
                this.SetProperty(ref this._salesPersonLastName, value, "SalesPersonLastName");
            }
        }

        private string _salesPersonEmail;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESPERSONEMAIL")]
          public string SalesPersonEmail
        {
            get { return this._salesPersonEmail; }
            set
            {
                this.SetProperty(ref this._salesPersonEmail, value, "SalesPersonEmail");
            }
        }

        private string _companyName;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYNAME")]
          public string CompanyName
        {
            get { return this._companyName; }
            set
            {
                this.SetProperty(ref this._companyName, value, "CompanyName");
            }
        }

        private string _vATID;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "VATID")]
          public string VATID
        {
            get { return this._vATID; }
            set
            {
                this.SetProperty(ref this._vATID, value, "VATID");
            }
        }

        private string _companyStreet;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYSTREET")]
          public string CompanyStreet
        {
            get { return this._companyStreet; }
            set
            {
                this.SetProperty(ref this._companyStreet, value, "CompanyStreet");
            }
        }

        private string _companyPostalCode;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYPOSTALCODE")]
          public string CompanyPostalCode
        {
            get { return this._companyPostalCode; }
            set
            {
                this.SetProperty(ref this._companyPostalCode, value, "CompanyPostalCode");
            }
        }

        private string _companyCity;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYCITY")]
          public string CompanyCity
        {
            get { return this._companyCity; }
            set
            {
                this.SetProperty(ref this._companyCity, value, "CompanyCity");
            }
        }

        private string _companyTelephone;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYTELEPHONE")]
          public string CompanyTelephone
        {
            get { return this._companyTelephone; }
            set
            {
                this.SetProperty(ref this._companyTelephone, value, "CompanyTelephone");
            }
        }

        private string _telephone;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "TELEPHONE")]
          public string Telephone
        {
            get { return this._telephone; }
            set
            {
                this.SetProperty(ref this._telephone, value, "Telephone");
            }
        }

        private string _uomID;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "UOMID")]
          public string UomID
        {
            get { return this._uomID; }
            set
            {
                this.SetProperty(ref this._uomID, value, "UomID");
            }
        }

        /// <summary>
        /// NewDocument stamps it with Constants.FENRANIA_DOC_VER.
        /// </summary>
        private Nullable<int> _documentVersion;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTVERSION")]
          public Nullable<int> DocumentVersion
        {
            get { return this._documentVersion; }
            set
            {
                this.SetProperty(ref this._documentVersion, value, "DocumentVersion");
            }
        }

        /// <summary>
        /// Non-nullable, so it reads 0 until assigned; NewDocument sets it with Convert.ToInt32 on
        /// the profile's MeasureSystem value.
        /// </summary>
        private int _measureSystem;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "MEASURESYSTEM")]
          public int MeasureSystem
        {
            get { return this._measureSystem; }
            set
            {
                this.SetProperty(ref this._measureSystem, value, "MeasureSystem");
            }
        }

        private string _currencyID;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CURRENCYID")]
          public string CurrencyID
        {
            get { return this._currencyID; }
            set
            {
                this.SetProperty(ref this._currencyID, value, "CurrencyID");
            }
        }

        private Nullable<System.DateTime> _printDate;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRINTDATE")]
          public Nullable<System.DateTime> PrintDate
        {
            get { return this._printDate; }
            set
            {
                this.SetProperty(ref this._printDate, value, "PrintDate");
            }
        }

        /// <summary>
        /// NewDocument sets it to DmdSysDate plus the profile's DaysToExpireOffer; for example 30
        /// days after the creation moment. GetMarkerDetails emits it as yyyy-MM-dd only when it has
        /// a value.
        /// </summary>
        private Nullable<System.DateTime> _offerExpires;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFEREXPIRES")]
          public Nullable<System.DateTime> OfferExpires
        {
            get { return this._offerExpires; }
            set
            {
                this.SetProperty(ref this._offerExpires, value, "OfferExpires");
            }
        }

        private string _salesRepresentativeCompanyName;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESREPRESENTATIVECOMPANYNAME")]
          public string SalesRepresentativeCompanyName
        {
            get { return this._salesRepresentativeCompanyName; }
            set
            {
                this.SetProperty(ref this._salesRepresentativeCompanyName, value, "SalesRepresentativeCompanyName");
            }
        }

        private string _salesRepresentativeName;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESREPRESENTATIVENAME")]
          public string SalesRepresentativeName
        {
            get { return this._salesRepresentativeName; }
            set
            {
                this.SetProperty(ref this._salesRepresentativeName, value, "SalesRepresentativeName");
            }
        }

        private string _salesRepresentativeTelephone;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESREPRESENTATIVETELEPHONE")]
          public string SalesRepresentativeTelephone
        {
            get { return this._salesRepresentativeTelephone; }
            set
            {
                this.SetProperty(ref this._salesRepresentativeTelephone, value, "SalesRepresentativeTelephone");
            }
        }

        private string _salesRepresentativeEmail;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESREPRESENTATIVEEMAIL")]
          public string SalesRepresentativeEmail
        {
            get { return this._salesRepresentativeEmail; }
            set
            {
                this.SetProperty(ref this._salesRepresentativeEmail, value, "SalesRepresentativeEmail");
            }
        }

        private string _salesRepresentativeDescription;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESREPRESENTATIVEDESCRIPTION")]
          public string SalesRepresentativeDescription
        {
            get { return this._salesRepresentativeDescription; }
            set
            {
                this.SetProperty(ref this._salesRepresentativeDescription, value, "SalesRepresentativeDescription");
            }
        }

        private Nullable<decimal> _specialDiscount;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SPECIALDISCOUNT")]
          public Nullable<decimal> SpecialDiscount
        {
            get { return this._specialDiscount; }
            set
            {
                this.SetProperty(ref this._specialDiscount, value, "SpecialDiscount");
            }
        }


		#endregion

		#region Navigation Properties

        [DataMember()]
        public virtual Uoms Uom { get; set; }

        /// <summary>
        /// The constructor starts this as a DataCollection; after data-contract deserialization
        /// OnDeserializedMehtod swaps it for an ObservableCollection with the same items.
        /// </summary>
        [DataMember()]
        public virtual ICollection<DmdObject> DmdObjects { get; set; }

        /// <summary>
        /// Document-level offer lines, separate from the lines each variant holds. ClearReferences
        /// and ClearReferencesBeforeSave set this to null outright.
        /// </summary>
        [DataMember()]
        public virtual ICollection<DmdOfferLine> DmdOfferLines { get; set; }

        /// <summary>
        /// The variant whose OfferVariantNumber is 0 is the one VariantAll returns and the one
        /// GetMarkerDetails and GetOfferContent read.
        /// </summary>
        [DataMember()]
        public virtual ICollection<DmdOfferVariant> DmdOfferVariants { get; set; }

        [DataMember()]
        public virtual AspNetUser AspNetUser { get; set; }

        #endregion

        #region Contructor

        /// <summary>
        /// The DataContractSerializer does not run constructors, so these empty collections exist
        /// only for instances built in code; deserialized instances get their collections from the
        /// stream and are rewrapped in OnDeserializedMehtod.
        /// </summary>
        public DmdDocument()
        {
            // BeforeInitialize runs before any collection is assigned.
            this.BeforeInitialize();
              this.DmdObjects = new DataCollection<DmdObject>();
            this.DmdOfferLines = new DataCollection<DmdOfferLine>();
            this.DmdOfferVariants = new DataCollection<DmdOfferVariant>();
        }

		#endregion

        #region Events
        
        /// <summary>
        /// Raised only through RaiseChange with the property name "DimensionsChanged"; the handler
        /// receives this document as sender plus the outline involved.
        /// </summary>
        public event DmdObjectDimesionsChangedHandler DmdObjectDimesionsChanged;

        protected void OnDmdObjectDimesionsChanged(DmdOutline outline, EventArgs e)
        {
            // The null test leaves raising with no subscribers as a no-op.
            if (DmdObjectDimesionsChanged != null)
                DmdObjectDimesionsChanged(this, outline, e);
        }

        /// <summary>
        /// Runs after the data-contract serializer has filled the instance. Each collection that
        /// arrived non-null is copied item by item into a new ObservableCollection, so later code
        /// works with that type whatever collection type the serializer produced; a collection that
        /// arrived null stays null.
        /// </summary>
        [OnDeserialized()]
        public void OnDeserializedMehtod(StreamingContext context)
        {
            if (this.DmdOfferVariants != null)
            {
                this.DmdOfferVariants = new ObservableCollection<DmdOfferVariant>(this.DmdOfferVariants.ToList<DmdOfferVariant>());
            }
            if (this.DmdObjects != null)
            {
                this.DmdObjects = new ObservableCollection<DmdObject>(this.DmdObjects.ToList<DmdObject>());
            }
            if (this.DmdOfferLines != null)
            {
                this.DmdOfferLines = new ObservableCollection<DmdOfferLine>(this.DmdOfferLines.ToList<DmdOfferLine>());
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Routes a change notice by name. The reserved name "DimensionsChanged" raises
        /// DmdObjectDimesionsChanged with sender cast to DmdOutline, so a sender of any other type
        /// arrives in the handler as null; every other name becomes an ordinary property-changed
        /// notification on the document.
        /// </summary>
        public void RaiseChange(string property, object sender)
        {
            if (property == "DimensionsChanged")
            {
                this.OnDmdObjectDimesionsChanged(sender as DmdOutline, new EventArgs());
            }
            else
            {
                this.OnPropertyChanged(property);
            }
        }

        /// <summary>
        /// Writes the current DocumentSettings.SettingsList back into Settings as XML. Edits made
        /// through DocumentSettings reach the Settings string only when this runs; if
        /// DocumentSettings has never been read, the getter first parses Settings, so calling this
        /// then round-trips the stored text.
        /// </summary>
        public void Update()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ObservableCollection<SettingItem>));
            using (StringWriter sw = new StringWriter())
            {
                xmlSerializer.Serialize(sw, this.DocumentSettings.SettingsList);
                this.Settings = sw.ToString();
                sw.Close();
            }
        }

        /// <summary>
        /// Excluded from XmlSerializer output. The getter has side effects: it creates the
        /// collection if null and, when the collection is empty, adds a variant numbered 0 named
        /// with the localized "ALL" text and raises a change for DmdOfferVariants. If the
        /// collection already holds variants but none numbered 0, nothing is added and null is
        /// returned.
        /// </summary>
        [XmlIgnore]
        public DmdOfferVariant VariantAll
        {
            get
            {
                if (this.DmdOfferVariants == null) { this.DmdOfferVariants = new ObservableCollection<DmdOfferVariant>(); }
                if (this.DmdOfferVariants.Count == 0)
                {
                    DmdOfferVariant variant = new DmdOfferVariant();
                    variant.OfferVariantNumber = 0;
                    variant.DmdDocumentID = this.DmdDocumentID;
                    variant.DmdDocument = this;
                    variant.OfferVariantName = LocalizedStrings.GetGlobalResourceString("ALL", this.LanguageID);
                    this.DmdOfferVariants.Add(variant);
                    this.OnPropertyChanged("DmdOfferVariants");
                }
                // With two or more variants numbered 0, the first in collection order is returned.
                return this.DmdOfferVariants.Where(p => p.OfferVariantNumber == 0).FirstOrDefault();
            }
        }

        /// <summary>
        /// Drops offer lines of LineType 0 whose material no object still uses. For each such line
        /// in each variant it counts the objects owning a DmdObjectMaterial with the line's
        /// DmdObjectMaterialID; a count of 0 removes the line, any larger count keeps it. Lines of
        /// other types are never removed. Expects DmdOfferVariants, each variant's DmdOfferLines,
        /// DmdObjects and every object's DmdObjectMaterials to be non-null.
        /// </summary>
        public void RefreshOfferVariants()
        {
             foreach (var o in this.DmdOfferVariants)
                {

                   // ToList takes a snapshot, so removing from o.DmdOfferLines inside the loop
                   // does not disturb the enumeration.
                   foreach (var ol in o.DmdOfferLines.Where(p =>  p.LineType == 0).ToList())
                   {
                       int numberOfParts = 0;
                       foreach (var obj in this.DmdObjects)
                       {
                           DmdObjectMaterial om = obj.DmdObjectMaterials.Where(p => p.DmdObjectMaterialID == ol.DmdObjectMaterialID).FirstOrDefault();
                           if (om != null)
                           { numberOfParts++; }
                       }
                       if (numberOfParts == 0)
                       {
                           o.DmdOfferLines.Remove(ol);
                       }
                   }
                   // Each variant is notified once after its pass, even when no line was removed.
                   o.RaiseChange("DmdOfferLines");

                }
        }

        /// <summary>
        /// Initializes this instance as a new document and returns it for chaining. A null or empty
        /// dmdDocumentID yields a fresh Guid; otherwise Guid.Parse is used and a malformed string
        /// throws FormatException. DmdOfferVariants is replaced by a new collection holding only
        /// variant 0 with an empty line list. With a null profile the expiry offset is 0 days and
        /// no profile fields are copied.
        /// </summary>
        public DmdDocument NewDocument(UserProfile userProfile, string dmdDocumentID = null)
        {
            if (string.IsNullOrEmpty(dmdDocumentID))
            {
                this.DmdDocumentID = Guid.NewGuid();
            }
            else
            {
                this.DmdDocumentID = Guid.Parse(dmdDocumentID);
            }
            // A missing profile or a null DaysToExpireOffer both give 0, making OfferExpires equal
            // to DmdSysDate.
            int daysToExpire = (userProfile != null) ? userProfile.DaysToExpireOffer.GetValueOrDefault() : 0;
            this.DmdSysDate = DateTime.Now;
            this.OfferExpires = this.DmdSysDate.Value.AddDays(daysToExpire);
            this.DocumentVersion = Constants.FENRANIA_DOC_VER;
            this.DmdOfferVariants = new ObservableCollection<DmdOfferVariant>();
            // The variant name reads the profile's LanguageID directly because this.LanguageID is
            // assigned from the profile only further down.
            DmdOfferVariant variant = new DmdOfferVariant()
            {
                DmdDocumentID = this.DmdDocumentID,
                DmdDocument = this,
                OfferVariantName = LocalizedStrings.GetGlobalResourceString("ALL", (userProfile != null) ? userProfile.LanguageID : this.LanguageID),
                OfferVariantNumber = 0
            };
            variant.DmdOfferLines = new ObservableCollection<DmdOfferLine>();
            this.DmdOfferVariants.Add(variant);
            this.OnPropertyChanged("DmdOfferVariants");
            if (userProfile != null)
            {
                this.UserID = userProfile.UserID;
                this.LanguageID = userProfile.LanguageID;
                this.CompanyName = userProfile.CompanyName;
                this.MeasureSystem = Convert.ToInt32(userProfile.MeasureSystem);
                this.CompanyStreet = userProfile.CompanyStreet;
                this.CompanyCity = userProfile.CompanyCity;
                this.SalesPersonFirstName = userProfile.SalesPersonFirstName;
                this.SalesPersonCompanyName = userProfile.SalesPersonCompanyName;
                this.SalesPersonEmail = userProfile.Email;
                this.SalesPersonLastName = userProfile.SalesPersonLastName;
                this.CompanyPostalCode = userProfile.CompanyPostalCode;
                this.CompanyTelephone = userProfile.CompanyTelephone;
                this.CustomerCountryCode = userProfile.CountryCode;
                this.Telephone = userProfile.Telephone;
                this.VATID = userProfile.VATID;
                // The offer number is taken before IncDocNo advances the profile, so every call
                // consumes one number from the profile, whether or not the document is saved.
                this.DmdNumber = userProfile.NextOfferNo.ToString();
                userProfile.IncDocNo();
                this.UomID = userProfile.InputUom;
                this.CurrencyID = userProfile.DefaultCurrencyID;
            }
            return this;
        }

        /// <summary>
        /// True when at least one object has IsConectedIntoRoof equal to true; a null DmdObjects
        /// gives false.
        /// </summary>
        [XmlIgnore]
        public bool IsRoofConnected
        {
            get
            {
                if (this.DmdObjects != null) return this.DmdObjects.Count(p => p.IsConectedIntoRoof == true) > 0;
                return false;
            }
        }

        /// <summary>
        /// Sums OutlineArea over every outline of every object, with no filtering; no objects or no
        /// outlines give 0. Unlike IsRoofConnected there is no null test, so DmdObjects and each
        /// object's DmdOutlines must be non-null.
        /// </summary>
        [XmlIgnore]
        public double TotalOutlineArea
        {
            get
            {
                double result = 0;
                foreach (var o in this.DmdObjects)
                {
                    foreach (var outl in o.DmdOutlines)
                    { result = result + outl.OutlineArea; }
                }
                return result;
            }
        }

        /// <summary>
        /// Joins city and street as "city, street". With city "A" and street "B" the result is "A,
        /// B"; city "A" alone gives "A, " with the separator kept; street "B" alone gives "B"; both
        /// empty give an empty string.
        /// </summary>
        [XmlIgnore]
        public string CustomerAddress
        {
            get
            {
                string result = (string.IsNullOrEmpty(this.CustomerCity)) ? string.Empty : this.CustomerCity + ", ";
                result = result + ((string.IsNullOrEmpty(this.CustomerStreet)) ? string.Empty : this.CustomerStreet);
                return result;
            }
        }

        /// <summary>
        /// Adds an outline's whole OutlineArea when any of its layers has the given
        /// OptimizationProductID. FirstOrDefault means an outline with several matching layers is
        /// still counted once; for example outlines of area 10 and 4 where only the first matches
        /// give 10.
        /// </summary>
        public double MaterialOutlineArea(Guid optimizingProductID)
        {
            double result = 0;
            foreach (var o in this.DmdObjects)
            {
                foreach (var outl in o.DmdOutlines)
                {
                    DmdOutlinesLayer l = outl.DmdOutlinesLayers.Where(p => p.OptimizationProductID == optimizingProductID).FirstOrDefault();
                    if (l != null)
                    {
                        result += outl.OutlineArea;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sums the straight-line lengths of the segments in the first matching layer of each
        /// outline, then divides by 1000 and rounds to two decimals. For each segment the shape is
        /// looked up by the layer's LocationShapeID and its two points by DmdPoint1ID and
        /// DmdPoint2ID; a segment with either point not found adds nothing. Segments of 3000 and
        /// 1234.4 give 4234.4, so the method returns 4.23.
        /// </summary>
        public double MaterialEdgeLength(Guid optimizingProductID)
        {
            double result = 0;
            foreach (var o in this.DmdObjects)
            {
                foreach (var outl in o.DmdOutlines)
                {
                    DmdOutlinesLayer lay = outl.DmdOutlinesLayers.Where(p => p.OptimizationProductID == optimizingProductID).FirstOrDefault();
                    if (lay != null)
                    {
                        foreach (var seg in lay.SegmentList)
                        {
                            // The shape found here is used without a null test, so a layer's
                            // LocationShapeID must match a shape of the same outline.
                            DmdShape sh = outl.Find<DmdShape>((DmdShape p) => p.DmdShapeID == lay.LocationShapeID);
                            DmdPoint p1 = sh.Find<DmdPoint>((DmdPoint p) => p.DmdShapeID == lay.LocationShapeID && p.DmdPointID == seg.DmdPoint1ID);
                            DmdPoint p2 = sh.Find<DmdPoint>((DmdPoint p) => p.DmdShapeID == lay.LocationShapeID && p.DmdPointID == seg.DmdPoint2ID);
                            if (p1 != null && p2 != null)
                            {
                                Point pt = MetadataOperation.ConvertDmdPointToSysPoint(p1);
                                Point pt2 = MetadataOperation.ConvertDmdPointToSysPoint(p2);
                                // Euclidean distance between the two points after conversion to
                                // System.Windows.Point.
                                result = result + Math.Sqrt((pt.X - pt2.X) * (pt.X - pt2.X) + (pt.Y - pt2.Y) * (pt.Y - pt2.Y));
                            }
                        }
                    }
                }
            }
            return Math.Round(result / 1000, 2);
        }

        /// <summary>
        /// Builds an object linked to this document with a new DmdObjectID, empty material and
        /// outline collections and DmdMaterialSystemID 1, but does not add it to DmdObjects. The
        /// name is the localized "PI_OBJECT" text with "1" appended, whatever the number of
        /// existing objects.
        /// </summary>
        public DmdObject CreateDmdObject()
        {
            DmdObject o = new DmdObject()
            {
                DmdDocument = this,
                DmdDocumentID = this.DmdDocumentID,
                DmdMaterialSystemID = 1,
                DmdObjectMaterials = new ObservableCollection<DmdObjectMaterial>(),
                ObjectName = LocalizedStrings.GetGlobalResourceString("PI_OBJECT")+"1",
                DmdObjectID = Guid.NewGuid(),
                DmdOutlines = new ObservableCollection<DmdOutline>(),
            };
            return o;
        }

        /// <summary>
        /// CreateDmdObject plus insertion into DmdObjects, which must therefore be non-null.
        /// </summary>
        public DmdObject NewDmdObject()
        {
            DmdObject o = this.CreateDmdObject();
            this.DmdObjects.Add(o);
            return o;
        }

        /// <summary>
        /// Assigns the new key to the document and to each item in its three direct collections,
        /// skipping any that are null. Only those direct children are updated; lines held inside
        /// variants and deeper records keep the values they had.
        /// </summary>
        public void ChangeDmdDocumentID(Guid newID)
        {
            this.DmdDocumentID = newID;
            if (this.DmdObjects != null)
            {
                foreach (var o in this.DmdObjects)
                {
                    o.DmdDocumentID = newID;
                }
            }
            if (this.DmdOfferLines != null)
            {
                foreach (var ol in this.DmdOfferLines)
                {
                    ol.DmdDocumentID = newID;
                }
            }
            if (this.DmdOfferVariants != null)
            {
                foreach (var ov in this.DmdOfferVariants)
                {
                    ov.DmdDocumentID = newID;
                }
            }
        }

        /// <summary>
        /// Restores child-to-parent links throughout the graph: objects, roofs and their edges,
        /// outlines, shapes, points, layers, materials, variants and variant lines. Every shape is
        /// also marked Locked. Roof lists and variant line lists may be null; DmdObjects,
        /// DmdOfferVariants, outlines, shapes, points, layers, materials and each roof's EdgeList
        /// must be non-null.
        /// </summary>
        public void SetReferences()
        {
            foreach (var o in this.DmdObjects)
            {
                o.DmdDocument = this;
                if (o.DmdObjectRoofs != null)
                {
                    foreach (var r in o.DmdObjectRoofs)
                    {
                        r.DmdObject = o;
                        foreach (var edg in r.EdgeList)
                        {
                            edg.DmdObjectRoof = r;
                        }
                    }
                }
                foreach (var t in o.DmdOutlines)
                {
                    // An outline that already points to an object keeps that link.
                    if (t.DmdObject == null) { t.DmdObject = o; }
                    foreach (var s in t.DmdShapes)
                    {
                        s.DmdOutline = t;
                        s.Locked = true;
                        foreach (var pt in s.DmdPoints)
                        {
                            pt.DmdShape = s;
                        }
                    }
                    foreach (var l in t.DmdOutlinesLayers)
                    {
                        l.DmdOutline = t;
                    }
                }
                foreach (var m in o.DmdObjectMaterials)
                {
                    m.DmdObject = o;
                }
            }
            foreach (var v in this.DmdOfferVariants)
            {
                v.DmdDocument = this;
                if (v.DmdOfferLines != null)
                {
                    foreach (var l in v.DmdOfferLines)
                    {
                        l.DmdOfferVariant = v;
                        l.DmdDocument = this;
                    }
                }
            }
        }

        /// <summary>
        /// Strips data before a save: each outline's OutlineDataXML, each object's projections, and
        /// the schema, its company link and several related-product and price collections of every
        /// material's product, then the document and variant back-links of variants and their
        /// lines. SetReferences rebuilds the variant and line links removed here. Each material
        /// must have a non-null OptimizingProduct, since only the schema step is guarded.
        /// </summary>
        public void ClearBeforeSave()
        {
            foreach (var o in this.DmdObjects)
            {
                foreach (var t in o.DmdOutlines)
                {
                    t.OutlineDataXML = null;
                }
                foreach (DmdObjectMaterial m in o.DmdObjectMaterials)
                {
                    if (m.OptimizingProduct != null && m.OptimizingProduct.OptimizingProductSchema != null)
                    {
                        m.OptimizingProduct.OptimizingProductSchema.Company = null;
                        m.OptimizingProduct.OptimizingProductSchema = null;
                    }
                    m.OptimizingProduct.OptimizingRelatedProducts = null;
                    m.OptimizingProduct.OptimizingRelatedProducts1 = null;
                    m.OptimizingProduct.ProductPriceLists = null;
                    m.OptimizingProduct.ProductPropertyPriceLists = null;
                    m.OptimizingProduct.PurchaseOrderDetails = null;
                }
                o.DmdObjectProjections = null;
            }
            foreach (var v in this.DmdOfferVariants)
            {
                v.DmdDocument = null;
                if (v.DmdOfferLines != null)
                {
                    foreach (var l in v.DmdOfferLines)
                    {
                        l.DmdOfferVariant = null;
                        l.DmdDocument = null;
                    }
                }
            }
        }

        /// <summary>
        /// Collects display and search values under fixed keys; values may be null when the fields
        /// are. Reading VariantAll can add variant 0 to an empty DmdOfferVariants, so this call can
        /// change the document. OfferAmount is the variant's TotalToPay written with
        /// Convert.ToString, which follows the current culture, or 0 when the variant or its lines
        /// are missing.
        /// </summary>
        public Dictionary<String, String> GetMarkerDetails()
        {
            var markerDetails = new Dictionary<String, String>();
            markerDetails.Add("SearchKeyWords", this.GetSearchKeywords());
            markerDetails.Add("CustomerName", this.CustomerName);
            markerDetails.Add("CustomerTelephone", this.CustomerTelephone);
            markerDetails.Add("CustomerAddress", this.CustomerAddress);
            markerDetails.Add("DmdNumber", this.DmdNumber);
            decimal amount = (this.VariantAll != null && this.VariantAll.DmdOfferLines != null) ? this.VariantAll.TotalToPay : 0M;
            markerDetails.Add("OfferAmount", Convert.ToString(amount));
            markerDetails.Add("CurrencyID", this.CurrencyID);
            markerDetails.Add("PerformerName", this.PerformerName);
            markerDetails.Add("OfferContent", this.GetOfferContent());
            // The OfferExpires key is present only when the date has a value, so consumers cannot
            // rely on it.
            if (this.OfferExpires.HasValue) markerDetails.Add("OfferExpires", this.OfferExpires.Value.ToString("yyyy-MM-dd"));
            markerDetails.Add("Summary", this.Summary);
            return markerDetails;
        }

        /// <summary>
        /// Seven customer and description fields, each followed by a newline; a null field adds
        /// only the newline, so the text always has seven line breaks.
        /// </summary>
        public string GetSearchKeywords()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.CustomerCity + Environment.NewLine);
            sb.Append(this.CustomerEmail + Environment.NewLine);
            sb.Append(this.CustomerName + Environment.NewLine);
            sb.Append(this.CustomerPostalCode + Environment.NewLine);
            sb.Append(this.CustomerStreet + Environment.NewLine);
            sb.Append(this.CustomerTelephone + Environment.NewLine);
            sb.Append(this.Description + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Lists the distinct names of products with DmdMaterialDefinitionTypeID 1 referenced by
        /// the lines of variant 0, one per line, and cuts the text to at most 1024 characters.
        /// Lines whose material or product is null are skipped. Any exception during collection is
        /// swallowed, and whatever was appended before it is still returned.
        /// </summary>
        public string GetOfferContent()
        {
            StringBuilder sb = new StringBuilder();
            string content;
            try
            {
                if (this.VariantAll != null && this.VariantAll.DmdOfferLines != null)
                {
                    var productNames = this.VariantAll.DmdOfferLines.Where(p => p.DmdObjectMaterial != null && p.DmdObjectMaterial.OptimizingProduct != null && p.DmdObjectMaterial.OptimizingProduct.DmdMaterialDefinitionTypeID == 1)
                   .Select(s => s.DmdObjectMaterial.OptimizingProduct.OptimizingProductName).ToList().Distinct();
                    foreach (string productName in productNames) sb.Append(productName + Environment.NewLine);
                }
            }
            catch { }

            content = sb.ToString();
            // For example 1500 characters of names give the first 1024; shorter text is returned
            // whole.
            return (content != null) ? content.Substring(0, Math.Min(content.Length, 1024)) : string.Empty;
        }

        /// <summary>
        /// A wider cleanup than ClearBeforeSave: it also drops the document-level offer lines, the
        /// products linked from variant lines, the product lists of each object's material
        /// definitions, roof back-links and the materials' own offer lines. Material products are
        /// cleared twice over, first guarded and then from a later block that dereferences
        /// OptimizingProduct without a test, so each material must have a product. Each object's
        /// DmdObjectRoofs must also be non-null here.
        /// </summary>
        public void ClearReferencesBeforeSave()
        {
            this.DmdOfferLines = null;
            if (this.DmdOfferVariants != null)
            {
                foreach (var v in this.DmdOfferVariants)
                {
                    v.DmdDocument = null;
                    if (v.DmdOfferLines != null)
                    {
                        foreach (DmdOfferLine l in v.DmdOfferLines)
                        {
                            l.DmdDocument = null;
                            l.DmdOfferVariant = null;
                            if (l.OptimizingProduct != null)
                            {
                                l.OptimizingProduct.DmdMaterialDefinition = null;
                                l.OptimizingProduct.OptimizingProductSchema = null;
                                l.OptimizingProduct.OptimizingProductBaskets = null;
                                l.OptimizingProduct.OptimizingRelatedProducts = null;
                                l.OptimizingProduct.OptimizingRelatedProducts1 = null;
                            }
                        }
                    }
                }
            }
            foreach (var o in this.DmdObjects)
            {
                if (o.DmdMaterialSystem != null)
                {
                    foreach (DmdMaterialDefinition md in o.DmdMaterialSystem.DmdMaterialDefinitions)
                    {
                        md.OptimizingProducts = null;
                    }
                }
                o.DmdObjectProjections = null;

                foreach (var rf in o.DmdObjectRoofs)
                {
                    rf.DmdObject = null;
                }
                foreach (DmdObjectMaterial m in o.DmdObjectMaterials)
                {
                    m.DmdOfferLines = null;
                    if (m.OptimizingProduct != null)
                    {
                        m.OptimizingProduct.OptimizingProductBaskets = null;
                        m.OptimizingProduct.CalibrationDefList = null;
                        m.OptimizingProduct.ProductSetMembers = null;
                        m.OptimizingProduct.Company = null;
                        if (m.OptimizingProduct.OptimizingProductSchema != null)
                        {
                            m.OptimizingProduct.OptimizingProductSchema.Company = null;
                        }
                    }
                    if (m.OptimizingProduct != null && m.OptimizingProduct.OptimizingProductSchema != null)
                    {
                        m.OptimizingProduct.OptimizingProductSchema.Company = null;
                        m.OptimizingProduct.OptimizingProductSchema = null;
                    }
                    m.OptimizingProduct.OptimizingRelatedProducts = null;
                    m.OptimizingProduct.OptimizingRelatedProducts1 = null;
                    m.OptimizingProduct.ProductPriceLists = null;
                    m.OptimizingProduct.ProductPropertyPriceLists = null;
                    m.OptimizingProduct.PurchaseOrderDetails = null;
                }
                foreach (var t in o.DmdOutlines)
                {

                    t.OutlineDataXML = null;

                }
            }
        }

        /// <summary>
        /// A lighter cleanup than ClearReferencesBeforeSave: it keeps outline XML, projections,
        /// product schemas and price lists, and clears a variant line's DmdDocument but not its
        /// DmdOfferVariant. Each object's DmdObjectRoofs must be non-null.
        /// </summary>
        public void ClearReferences()
        {
            this.DmdOfferLines = null;
            if (this.DmdOfferVariants != null)
            {
                foreach (var v in this.DmdOfferVariants)
                {
                    v.DmdDocument = null;
                    if (v.DmdOfferLines != null)
                    {
                        foreach (DmdOfferLine l in v.DmdOfferLines)
                        {
                            l.DmdDocument = null;
                        }
                    }
                }
            }
            foreach (var o in this.DmdObjects)
            {
                if (o.DmdMaterialSystem != null)
                {
                    foreach (DmdMaterialDefinition md in o.DmdMaterialSystem.DmdMaterialDefinitions)
                    {
                        md.OptimizingProducts = null;
                    }
                }
               
                foreach (var rf in o.DmdObjectRoofs)
                {
                    rf.DmdObject = null;
                }
                foreach (DmdObjectMaterial m in o.DmdObjectMaterials)
                {
                    m.DmdOfferLines = null;
                    if (m.OptimizingProduct != null)
                    {
                        m.OptimizingProduct.CalibrationDefList = null;
                        m.OptimizingProduct.ProductSetMembers = null;
                        m.OptimizingProduct.Company = null;
                        if (m.OptimizingProduct.OptimizingProductSchema != null)
                        {
                            m.OptimizingProduct.OptimizingProductSchema.Company = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Not a DataMember, so it is left out of the data contract. On first read it is parsed
        /// from the Settings string and cached; later changes to Settings do not reach the cache.
        /// The setter replaces the cache without touching Settings, which only Update writes.
        /// </summary>
        public DocumentSettings DocumentSettings
        {
            get
            {
                if (this.documentSettings == null)
                {
                    this.documentSettings = new DocumentSettings(this.Settings);

                }
                return this.documentSettings;
            }
            set
            {
                this.documentSettings = value;
            }
        }

        /// <summary>
        /// Backing cache for DocumentSettings; null until the first read or an explicit assignment.
        /// </summary>
        DocumentSettings documentSettings;

        #endregion
    }
}
