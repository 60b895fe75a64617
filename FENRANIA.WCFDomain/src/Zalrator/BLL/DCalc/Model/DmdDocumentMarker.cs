/*
 * Carries one document record across the service boundary as a DataContract entity: scalar fields
 * for the file, its status, offer figures, customer contact details and dates, plus navigation
 * references to a status object, a user object and the document's sharings. Every scalar setter
 * passes its backing field by reference, the new value and a literal property name to SetProperty,
 * which is inherited from BaseEntityModel. The navigation members are plain auto-properties that
 * bypass SetProperty. Because the contract keeps object references, a sharing that points back at
 * this marker is written as a reference and not as a second copy, so the
 * marker-to-sharing-to-marker cycle does not recurse.
 */
using FENRANIA.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// KnownType lets the DataContractSerializer accept these related types wherever they appear
    /// under the declared member types. IsReference = true writes each instance once with an id and
    /// later occurrences as references, and the back-links from DmdDocumentSharing depend on that.
    /// </summary>
    [KnownType(typeof(DocumentStatus))]
    [KnownType(typeof(AspNetUser))]
    [KnownType(typeof(DmdDocumentSharing))]
    [DataContract(IsReference = true)]
public class DmdDocumentMarker : BaseEntityModel
    {
        #region Constructors

        /// <summary>
        /// BeforeInitialize runs first, and only then is the sharing collection created, so a
        /// marker built with new starts with a non-null DataCollection. DataContractSerializer does
        /// not run constructors when it rebuilds an object, so after deserialization the collection
        /// is whatever the stream held and can be null.
        /// </summary>
        public DmdDocumentMarker()
        {
            BeforeInitialize();
    
           this.DmdDocumentSharings = new DataCollection<DmdDocumentSharing>();
       }

        #endregion

        #region Properties

        /// <summary>
        /// DmdDocumentID is the marker's Guid key, and DmdDocumentSharing.DmdDocumentID uses the
        /// same Guid type to point at a marker. The Display Name is a resource key looked up in
        /// DataTranslation, not the label itself.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDDOCUMENTID")]
        public System.Guid DmdDocumentID
        {
            get { return this._dmdDocumentID; }
            // The third argument is a string literal, so renaming the property leaves it stale
            // unless it is edited by hand; the same holds for every SetProperty call below.
            set { this.SetProperty(ref this._dmdDocumentID, value,"DmdDocumentID"); }
        }
        private System.Guid _dmdDocumentID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "FILEPATH")]
        public string FilePath
        {
            get { return this._filePath; }
            set { this.SetProperty(ref this._filePath, value,"FilePath"); }
        }
        private string _filePath;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SEARCHKEYWORDS")]
        public string SearchKeywords
        {
            get { return this._searchKeywords; }
            set { this.SetProperty(ref this._searchKeywords, value,"SearchKeywords"); }
        }
        private string _searchKeywords;

        /// <summary>
        /// DocumentStatusID is a non-nullable int, so an unset marker holds 0 here, and nothing in
        /// this class keeps it in step with the DocumentStatu navigation property.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTSTATUSID")]
        public int DocumentStatusID
        {
            get { return this._documentStatusID; }
            set { this.SetProperty(ref this._documentStatusID, value,"DocumentStatusID"); }
        }
        private int _documentStatusID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "TAGS")]
        public string Tags
        {
            get { return this._tags; }
            set { this.SetProperty(ref this._tags, value,"Tags"); }
        }
        private string _tags;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "FLAG")]
        public string Flag
        {
            get { return this._flag; }
            set { this.SetProperty(ref this._flag, value,"Flag"); }
        }
        private string _flag;

        /// <summary>
        /// ModifiedDate, SentDate, SoldDate, CreateDate and OfferExpires are all nullable and start
        /// as null on a new marker. Nothing here orders them or checks them against each other.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFIEDDATE")]
        public Nullable<System.DateTime> ModifiedDate
        {
            get { return this._modifiedDate; }
            set { this.SetProperty(ref this._modifiedDate, value,"ModifiedDate"); }
        }
        private Nullable<System.DateTime> _modifiedDate;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SENTDATE")]
        public Nullable<System.DateTime> SentDate
        {
            get { return this._sentDate; }
            set { this.SetProperty(ref this._sentDate, value,"SentDate"); }
        }
        private Nullable<System.DateTime> _sentDate;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SOLDDATE")]
        public Nullable<System.DateTime> SoldDate
        {
            get { return this._soldDate; }
            set { this.SetProperty(ref this._soldDate, value,"SoldDate"); }
        }
        private Nullable<System.DateTime> _soldDate;

        /// <summary>
        /// OfferAmount and OfferCommission are nullable decimals stored independently. No code here
        /// derives one from the other or ties them to CurrencyID, which is a free string.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERAMOUNT")]
        public Nullable<decimal> OfferAmount
        {
            get { return this._offerAmount; }
            set { this.SetProperty(ref this._offerAmount, value,"OfferAmount"); }
        }
        private Nullable<decimal> _offerAmount;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERCOMMISSION")]
        public Nullable<decimal> OfferCommission
        {
            get { return this._offerCommission; }
            set { this.SetProperty(ref this._offerCommission, value,"OfferCommission"); }
        }
        private Nullable<decimal> _offerCommission;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CURRENCYID")]
        public string CurrencyID
        {
            get { return this._currencyID; }
            set { this.SetProperty(ref this._currencyID, value,"CurrencyID"); }
        }
        private string _currencyID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERNAME")]
        public string CustomerName
        {
            get { return this._customerName; }
            set { this.SetProperty(ref this._customerName, value,"CustomerName"); }
        }
        private string _customerName;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERADDRESS")]
        public string CustomerAddress
        {
            get { return this._customerAddress; }
            set { this.SetProperty(ref this._customerAddress, value,"CustomerAddress"); }
        }
        private string _customerAddress;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERTELEPHONE")]
        public string CustomerTelephone
        {
            get { return this._customerTelephone; }
            set { this.SetProperty(ref this._customerTelephone, value,"CustomerTelephone"); }
        }
        private string _customerTelephone;

        /// <summary>
        /// Archival is a three-state bool: null, true and false are distinct values, so readers
        /// must decide how to treat null.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "ARCHIVAL")]
        public Nullable<bool> Archival
        {
            get { return this._archival; }
            set { this.SetProperty(ref this._archival, value,"Archival"); }
        }
        private Nullable<bool> _archival;

        /// <summary>
        /// UserID holds the user's key string, while AspNetUser is the navigation object; setting
        /// one does not set the other in this class.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "USERID")]
        public string UserID
        {
            get { return this._userID; }
            set { this.SetProperty(ref this._userID, value,"UserID"); }
        }
        private string _userID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "FILENAME")]
        public string FileName
        {
            get { return this._fileName; }
            set { this.SetProperty(ref this._fileName, value,"FileName"); }
        }
        private string _fileName;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CREATEDATE")]
        public Nullable<System.DateTime> CreateDate
        {
            get { return this._createDate; }
            set { this.SetProperty(ref this._createDate, value,"CreateDate"); }
        }
        private Nullable<System.DateTime> _createDate;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTNUMBER")]
        public Nullable<int> DocumentNumber
        {
            get { return this._documentNumber; }
            set { this.SetProperty(ref this._documentNumber, value,"DocumentNumber"); }
        }
        private Nullable<int> _documentNumber;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "FILEFORMAT")]
        public string FileFormat
        {
            get { return this._fileFormat; }
            set { this.SetProperty(ref this._fileFormat, value,"FileFormat"); }
        }
        private string _fileFormat;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PERFORMERNAME")]
        public string PerformerName
        {
            get { return this._performerName; }
            set { this.SetProperty(ref this._performerName, value,"PerformerName"); }
        }
        private string _performerName;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERCONTENT")]
        public string OfferContent
        {
            get { return this._offerContent; }
            set { this.SetProperty(ref this._offerContent, value,"OfferContent"); }
        }
        private string _offerContent;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFEREXPIRES")]
        public Nullable<System.DateTime> OfferExpires
        {
            get { return this._offerExpires; }
            set { this.SetProperty(ref this._offerExpires, value,"OfferExpires"); }
        }
        private Nullable<System.DateTime> _offerExpires;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SUMMARY")]
        public string Summary
        {
            get { return this._summary; }
            set { this.SetProperty(ref this._summary, value,"Summary"); }
        }
        private string _summary;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "NOTES")]
        public string Notes
        {
            get { return this._notes; }
            set { this.SetProperty(ref this._notes, value,"Notes"); }
        }
        private string _notes;

        /// <summary>
        /// Assigning these navigation auto-properties skips SetProperty. They are virtual, so a
        /// derived type can override them.
        /// </summary>
        [DataMember()]
        public virtual DocumentStatus DocumentStatu { get; set; }
        
        [DataMember()]
        public virtual AspNetUser AspNetUser { get; set; }
        
        /// <summary>
        /// DmdDocumentSharing carries its own DmdDocumentMarker reference and DmdDocumentID, and
        /// nothing in this class sets either of them when an item is added here.
        /// </summary>
        [DataMember()]
        public virtual ICollection<DmdDocumentSharing> DmdDocumentSharings { get; set; }
        #endregion

    }
}
