/*
 * Holds one flat record that combines document, offer, customer and sharing values as a
 * serializable model, with one private field behind each public property. Each setter passes its
 * field by reference, the value and the property's name to the inherited SetProperty. Each
 * property is a WCF data member labelled through a DataTranslation key. Unlike
 * ps_CompanyOffers_Result, every value-typed member here is nullable, including DmdDocumentID and
 * DocumentStatusID. No member depends on another, so properties can be set in any order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
	/// <summary>
	/// IsReference=true makes the serializer track object identity, writing each instance once and
	/// later occurrences as references. This also lets cyclic graphs serialize, and the XML carries
	/// id and ref attributes.
	/// </summary>
	[DataContract(IsReference=true)]
	public class ps_GetOfferStampByID_Result : BaseEntityModel
	{
        #region Model

		private string _userID;
		private string _userName;
		/// <summary>
		/// Nullable here, so copying it into ps_CompanyOffers_Result's non-nullable Guid needs a
		/// decision on what to do with null.
		/// </summary>
		private System.Guid? _dmdDocumentID;
		private string _markerType;
		/// <summary>
		/// EditPrivileges, IsSharedToMe and IsSharedByMe are independent nullable flags. Nothing
		/// here ties the two sharing flags together, and null is distinct from false.
		/// </summary>
		private bool? _editPrivileges;
		private bool? _isSharedToMe;
		private bool? _isSharedByMe;
		/// <summary>
		/// SharingCount has no lower bound enforced here, and null and 0 are separate states.
		/// </summary>
		private int? _sharingCount;
		private System.DateTime? _sharedDate;
		private System.DateTime? _createDate;
		private string _fileName;
		private string _filePath;
		private System.DateTime? _modifiedDate;
		private string _currencyID;
		private string _customerAddress;
		private string _customerName;
		private string _customerTelephone;
		private int? _documentStatusID;
		private decimal? _offerAmount;
		private decimal? _offerCommission;
		private System.DateTime? _sentDate;
		private System.DateTime? _soldDate;
		private int? _documentNumber;
		private string _offerContent;
		private string _performerName;
		private System.DateTime? _offerExpires;
		private string _summary;
		private string _notes;
		private string _searchKeywords;
		private string _tags;

		/// <summary>
		/// Members without an explicit Order are serialized alphabetically by name after the base
		/// type's members, not in the order written here. Reordering this file keeps the wire
		/// format, but renaming a property changes it.
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "USERID")]
		public string UserID
		{
			get { return _userID; }
			// The name string is a literal that nothing checks against the property, so a rename
			// must update both or SetProperty receives a name that no longer matches.
			set { SetProperty(ref _userID, value,"UserID"); }
		}
		/// <summary>
		/// DisplayAttribute.GetName reads a public static property on DataTranslation named by the
		/// key, here USERNAME. It throws InvalidOperationException if that property is missing, so
		/// each new key needs a resource entry.
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "USERNAME")]
		public string UserName
		{
			get { return _userName; }
			set { SetProperty(ref _userName, value,"UserName"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDDOCUMENTID")]
		public System.Guid? DmdDocumentID
		{
			get { return _dmdDocumentID; }
			set { SetProperty(ref _dmdDocumentID, value,"DmdDocumentID"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MARKERTYPE")]
		public string MarkerType
		{
			get { return _markerType; }
			set { SetProperty(ref _markerType, value,"MarkerType"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "EDITPRIVILEGES")]
		public bool? EditPrivileges
		{
			get { return _editPrivileges; }
			set { SetProperty(ref _editPrivileges, value,"EditPrivileges"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ISSHAREDTOME")]
		public bool? IsSharedToMe
		{
			get { return _isSharedToMe; }
			set { SetProperty(ref _isSharedToMe, value,"IsSharedToMe"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ISSHAREDBYME")]
		public bool? IsSharedByMe
		{
			get { return _isSharedByMe; }
			set { SetProperty(ref _isSharedByMe, value,"IsSharedByMe"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SHARINGCOUNT")]
		public int? SharingCount
		{
			get { return _sharingCount; }
			set { SetProperty(ref _sharingCount, value,"SharingCount"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SHAREDDATE")]
		public System.DateTime? SharedDate
		{
			get { return _sharedDate; }
			set { SetProperty(ref _sharedDate, value,"SharedDate"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CREATEDATE")]
		public System.DateTime? CreateDate
		{
			get { return _createDate; }
			set { SetProperty(ref _createDate, value,"CreateDate"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "FILENAME")]
		public string FileName
		{
			get { return _fileName; }
			set { SetProperty(ref _fileName, value,"FileName"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "FILEPATH")]
		public string FilePath
		{
			get { return _filePath; }
			set { SetProperty(ref _filePath, value,"FilePath"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFIEDDATE")]
		public System.DateTime? ModifiedDate
		{
			get { return _modifiedDate; }
			set { SetProperty(ref _modifiedDate, value,"ModifiedDate"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CURRENCYID")]
		public string CurrencyID
		{
			get { return _currencyID; }
			set { SetProperty(ref _currencyID, value,"CurrencyID"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERADDRESS")]
		public string CustomerAddress
		{
			get { return _customerAddress; }
			set { SetProperty(ref _customerAddress, value,"CustomerAddress"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERNAME")]
		public string CustomerName
		{
			get { return _customerName; }
			set { SetProperty(ref _customerName, value,"CustomerName"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERTELEPHONE")]
		public string CustomerTelephone
		{
			get { return _customerTelephone; }
			set { SetProperty(ref _customerTelephone, value,"CustomerTelephone"); }
		}
		/// <summary>
		/// This is int? here but int in ps_CompanyOffers_Result. Moving a value from this type to
		/// that one needs a rule for null, and the reverse direction always yields a non-null
		/// value.
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTSTATUSID")]
		public int? DocumentStatusID
		{
			get { return _documentStatusID; }
			set { SetProperty(ref _documentStatusID, value,"DocumentStatusID"); }
		}
		/// <summary>
		/// Decimal keeps base-10 amounts exact, and null keeps "no amount" apart from 0.
		/// OfferCommission is not derived from this amount or tied to CurrencyID here.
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
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTNUMBER")]
		public int? DocumentNumber
		{
			get { return _documentNumber; }
			set { SetProperty(ref _documentNumber, value,"DocumentNumber"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERCONTENT")]
		public string OfferContent
		{
			get { return _offerContent; }
			set { SetProperty(ref _offerContent, value,"OfferContent"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PERFORMERNAME")]
		public string PerformerName
		{
			get { return _performerName; }
			set { SetProperty(ref _performerName, value,"PerformerName"); }
		}
		/// <summary>
		/// OfferExpires is not compared with CreateDate or SentDate here, so this type does not
		/// enforce any date ordering.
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
        [Display(ResourceType = typeof(DataTranslation), Name = "SEARCHKEYWORDS")]
		public string SearchKeywords
		{
			get { return _searchKeywords; }
			set { SetProperty(ref _searchKeywords, value,"SearchKeywords"); }
		}
		/// <summary>
		/// Tags and SearchKeywords are plain strings; any separator or format inside them is
		/// neither parsed nor checked here.
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "TAGS")]
		public string Tags
		{
			get { return _tags; }
			set { SetProperty(ref _tags, value,"Tags"); }
		}
		#endregion Model

    }
}
