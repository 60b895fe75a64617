/*
 * Holds one record of offer-related columns: customer contact strings, a document identified by a
 * Guid, a number and a status, the file attached to it, an offer amount with its currency, and
 * creation, modification and expiry times. Each property follows the same pattern of a private
 * backing field written through the base class's SetProperty, with the property name passed as a
 * literal. Most value-typed members are Nullable, so a missing value travels as null.
 * DocumentStatusID and DmdDocumentID are not Nullable and fall back to 0 and Guid.Empty when
 * unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// With IsReference = true, an instance that appears several times in one serialized graph is
    /// written once and referred to by identifier afterwards, which also lets graphs with cycles
    /// serialize.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ps_RptUserOffers_Result : BaseEntityModel
    {

        #region Primitive Properties
    
        /// <summary>
        /// None of these DataMember attributes sets Order, so DataContractSerializer writes the
        /// members in alphabetical order of their names rather than in the order declared here.
        /// Reordering the declarations therefore does not change the serialized layout.
        /// </summary>
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "EMAIL")]
        public string Email
        {
            get { return _email; }
            set { SetProperty(ref _email, value, "Email"); }
        }
        private string _email;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CUSTOMERNAME")]
        public string CustomerName
        {
            get { return _customerName; }
            set { SetProperty(ref _customerName, value, "CustomerName"); }
        }
        private string _customerName;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DOCUMENTNUMBER")]
        public Nullable<int> DocumentNumber
        {
            get { return _documentNumber; }
            set { SetProperty(ref _documentNumber, value, "DocumentNumber"); }
        }
        /// <summary>
        /// A null DocumentNumber means no number was supplied, which is not the same as 0, so code
        /// formatting it has to handle HasValue being false.
        /// </summary>
        private Nullable<int> _documentNumber;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CREATEDATE")]
        public Nullable<System.DateTime> CreateDate
        {
            get { return _createDate; }
            set { SetProperty(ref _createDate, value, "CreateDate"); }
        }
        /// <summary>
        /// CreateDate, ModifiedDate and OfferExpires are all Nullable&lt;DateTime&gt;, and this
        /// class does no time zone conversion on any of them.
        /// </summary>
        private Nullable<System.DateTime> _createDate;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DOCUMENTSTATUSID")]
        public int DocumentStatusID
        {
            get { return _documentStatusID; }
            set { SetProperty(ref _documentStatusID, value, "DocumentStatusID"); }
        }
        /// <summary>
        /// DocumentStatusID is a plain int, so a record built without it reports 0 rather than a
        /// missing value. DocumentStatusCode beside it is a separate string that this class does
        /// not keep consistent with the ID.
        /// </summary>
        private int _documentStatusID;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DOCUMENTSTATUSCODE")]
        public string DocumentStatusCode
        {
            get { return _documentStatusCode; }
            set { SetProperty(ref _documentStatusCode, value, "DocumentStatusCode"); }
        }
        private string _documentStatusCode;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DMDDOCUMENTID")]
        public System.Guid DmdDocumentID
        {
            get { return _dmdDocumentID; }
            set { SetProperty(ref _dmdDocumentID, value, "DmdDocumentID"); }
        }
        /// <summary>
        /// DmdDocumentID reads Guid.Empty if it was never set, unlike the member of the same name
        /// in ps_UserProfileData_Result, which is Nullable.
        /// </summary>
        private System.Guid _dmdDocumentID;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "MODIFIEDDATE")]
        public Nullable<System.DateTime> ModifiedDate
        {
            get { return _modifiedDate; }
            set { SetProperty(ref _modifiedDate, value, "ModifiedDate"); }
        }
        private Nullable<System.DateTime> _modifiedDate;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "FILEPATH")]
        public string FilePath
        {
            get { return _filePath; }
            set { SetProperty(ref _filePath, value, "FilePath"); }
        }
        /// <summary>
        /// FilePath, FileName and FileFormat are three independent strings; the class neither
        /// combines them nor checks that they describe the same file.
        /// </summary>
        private string _filePath;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "FILENAME")]
        public string FileName
        {
            get { return _fileName; }
            set { SetProperty(ref _fileName, value, "FileName"); }
        }
        private string _fileName;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "FILEFORMAT")]
        public string FileFormat
        {
            get { return _fileFormat; }
            set { SetProperty(ref _fileFormat, value, "FileFormat"); }
        }
        private string _fileFormat;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CUSTOMERADDRESS")]
        public string CustomerAddress
        {
            get { return _customerAddress; }
            set { SetProperty(ref _customerAddress, value, "CustomerAddress"); }
        }
        private string _customerAddress;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CUSTOMERTELEPHONE")]
        public string CustomerTelephone
        {
            get { return _customerTelephone; }
            set { SetProperty(ref _customerTelephone, value, "CustomerTelephone"); }
        }
        private string _customerTelephone;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "OFFERAMOUNT")]
        public Nullable<decimal> OfferAmount
        {
            get { return _offerAmount; }
            set { SetProperty(ref _offerAmount, value, "OfferAmount"); }
        }
        /// <summary>
        /// OfferAmount may be null, which is distinct from an amount of zero. CurrencyID is held
        /// separately as a string and is not tied to the amount by this class.
        /// </summary>
        private Nullable<decimal> _offerAmount;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CURRENCYID")]
        public string CurrencyID
        {
            get { return _currencyID; }
            set { SetProperty(ref _currencyID, value, "CurrencyID"); }
        }
        private string _currencyID;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "PERFORMERNAME")]
        public string PerformerName
        {
            get { return _performerName; }
            set { SetProperty(ref _performerName, value, "PerformerName"); }
        }
        private string _performerName;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "OFFERCONTENT")]
        public string OfferContent
        {
            get { return _offerContent; }
            set { SetProperty(ref _offerContent, value, "OfferContent"); }
        }
        /// <summary>
        /// OfferContent and Summary are free strings with no length limit imposed here.
        /// </summary>
        private string _offerContent;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "OFFEREXPIRES")]
        public Nullable<System.DateTime> OfferExpires
        {
            get { return _offerExpires; }
            set { SetProperty(ref _offerExpires, value, "OfferExpires"); }
        }
        private Nullable<System.DateTime> _offerExpires;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "SUMMARY")]
        public string Summary
        {
            get { return _summary; }
            set { SetProperty(ref _summary, value, "Summary"); }
        }
        private string _summary;



        #endregion

    }
}
