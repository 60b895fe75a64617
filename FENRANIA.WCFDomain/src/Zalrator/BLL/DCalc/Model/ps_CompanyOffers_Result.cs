/*
 * Holds one flat record of document, offer and customer values as a serializable model, with one
 * private field behind each public property. Each setter hands its field by reference, the new
 * value and the property's name to the inherited SetProperty. Each property is a WCF data member
 * labelled through a DataTranslation resource key. No member depends on another, so properties can
 * be set in any order. Dates, amounts, Archival and DocumentNumber are nullable, which keeps a
 * missing value apart from zero or false.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
	/// <summary>
	/// IsReference=true makes the serializer write an instance once with an id and write later
	/// occurrences as references. The same object appearing twice in a graph therefore comes back
	/// as one shared instance, and the XML carries id and ref attributes that the receiving side
	/// must accept.
	/// </summary>
	[DataContract(IsReference=true)]
	public class ps_CompanyOffers_Result : BaseEntityModel
	{
        #region Model

		/// <summary>
		/// The fields have no serialization attributes; only the properties below are data members,
		/// so field names never reach the wire and can be renamed without changing the contract.
		/// </summary>
		private System.Guid _dmdDocumentID;
		private string _filePath;
		private string _searchKeywords;
		/// <summary>
		/// This is a plain int, unlike the nullable DocumentStatusID in
		/// ps_GetOfferStampByID_Result, so a record built or deserialized without it reads 0 rather
		/// than null.
		/// </summary>
		private int _documentStatusID;
		private string _tags;
		private string _flag;
		private System.DateTime? _modifiedDate;
		private System.DateTime? _sentDate;
		private System.DateTime? _soldDate;
		private decimal? _offerAmount;
		private decimal? _offerCommission;
		private string _currencyID;
		private string _customerName;
		private string _customerAddress;
		private string _customerTelephone;
		/// <summary>
		/// A nullable bool has three states, so callers must handle null separately from false.
		/// </summary>
		private bool? _archival;
		private string _userID;
		private string _fileName;
		private System.DateTime? _createDate;
		private int? _documentNumber;
		private string _fileFormat;
		private string _performerName;
		private string _offerContent;
		private System.DateTime? _offerExpires;
		private string _summary;
		private string _notes;
		private string _userName;

		/// <summary>
		/// A DataMember without Name or Order goes on the wire under the property's own name and is
		/// sorted alphabetically after any base-type members. Reordering this file leaves the wire
		/// order unchanged, but renaming a property changes the contract both sides must share.
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDDOCUMENTID")]
		public System.Guid DmdDocumentID
		{
			get { return _dmdDocumentID; }
			// The property name reaches SetProperty only as a string literal that nothing checks
			// against the property, so a rename must update both.
			set { SetProperty(ref _dmdDocumentID, value,"DmdDocumentID"); }
		}
		/// <summary>
		/// DisplayAttribute.GetName looks up a public static property on DataTranslation whose name
		/// equals the key, here FILEPATH. It throws InvalidOperationException when that property is
		/// missing, so a new property needs a matching resource entry.
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "FILEPATH")]
		public string FilePath
		{
			get { return _filePath; }
			set { SetProperty(ref _filePath, value,"FilePath"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SEARCHKEYWORDS")]
		public string SearchKeywords
		{
			get { return _searchKeywords; }
			set { SetProperty(ref _searchKeywords, value,"SearchKeywords"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTSTATUSID")]
		public int DocumentStatusID
		{
			get { return _documentStatusID; }
			set { SetProperty(ref _documentStatusID, value,"DocumentStatusID"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "TAGS")]
		public string Tags
		{
			get { return _tags; }
			set { SetProperty(ref _tags, value,"Tags"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "FLAG")]
		public string Flag
		{
			get { return _flag; }
			set { SetProperty(ref _flag, value,"Flag"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFIEDDATE")]
		public System.DateTime? ModifiedDate
		{
			get { return _modifiedDate; }
			set { SetProperty(ref _modifiedDate, value,"ModifiedDate"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SENTDATE")]
		public System.DateTime? SentDate
		{
			get { return _sentDate; }
			set { SetProperty(ref _sentDate, value,"SentDate"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SOLDDATE")]
		public System.DateTime? SoldDate
		{
			get { return _soldDate; }
			set { SetProperty(ref _soldDate, value,"SoldDate"); }
		}
		/// <summary>
		/// Decimal holds base-10 amounts such as 0.1 exactly, and null keeps "no amount" distinct
		/// from 0.
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERAMOUNT")]
		public decimal? OfferAmount
		{
			get { return _offerAmount; }
			set { SetProperty(ref _offerAmount, value,"OfferAmount"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERCOMMISSION")]
		public decimal? OfferCommission
		{
			get { return _offerCommission; }
			set { SetProperty(ref _offerCommission, value,"OfferCommission"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CURRENCYID")]
		public string CurrencyID
		{
			get { return _currencyID; }
			set { SetProperty(ref _currencyID, value,"CurrencyID"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERNAME")]
		public string CustomerName
		{
			get { return _customerName; }
			set { SetProperty(ref _customerName, value,"CustomerName"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERADDRESS")]
		public string CustomerAddress
		{
			get { return _customerAddress; }
			set { SetProperty(ref _customerAddress, value,"CustomerAddress"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERTELEPHONE")]
		public string CustomerTelephone
		{
			get { return _customerTelephone; }
			set { SetProperty(ref _customerTelephone, value,"CustomerTelephone"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ARCHIVAL")]
		public bool? Archival
		{
			get { return _archival; }
			set { SetProperty(ref _archival, value,"Archival"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "USERID")]
		public string UserID
		{
			get { return _userID; }
			set { SetProperty(ref _userID, value,"UserID"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "FILENAME")]
		public string FileName
		{
			get { return _fileName; }
			set { SetProperty(ref _fileName, value,"FileName"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CREATEDATE")]
		public System.DateTime? CreateDate
		{
			get { return _createDate; }
			set { SetProperty(ref _createDate, value,"CreateDate"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTNUMBER")]
		public int? DocumentNumber
		{
			get { return _documentNumber; }
			set { SetProperty(ref _documentNumber, value,"DocumentNumber"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "FILEFORMAT")]
		public string FileFormat
		{
			get { return _fileFormat; }
			set { SetProperty(ref _fileFormat, value,"FileFormat"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PERFORMERNAME")]
		public string PerformerName
		{
			get { return _performerName; }
			set { SetProperty(ref _performerName, value,"PerformerName"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERCONTENT")]
		public string OfferContent
		{
			get { return _offerContent; }
			set { SetProperty(ref _offerContent, value,"OfferContent"); }
		}
		/// <summary>
		/// OfferExpires is not compared with CreateDate or SentDate here, so this type does not
		/// enforce any ordering among the dates.
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFEREXPIRES")]
		public System.DateTime? OfferExpires
		{
			get { return _offerExpires; }
			set { SetProperty(ref _offerExpires, value,"OfferExpires"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SUMMARY")]
		public string Summary
		{
			get { return _summary; }
			set { SetProperty(ref _summary, value,"Summary"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "NOTES")]
		public string Notes
		{
			get { return _notes; }
			set { SetProperty(ref _notes, value,"Notes"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "USERNAME")]
		public string UserName
		{
			get { return _userName; }
			set { SetProperty(ref _userName, value,"UserName"); }
		}
		#endregion Model

    }
}
