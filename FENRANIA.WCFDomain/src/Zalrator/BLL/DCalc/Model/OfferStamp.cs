/*
 * Describes a stored offer for display and for sharing. Its fields are set through
 * BaseEntityModel's SetProperty and carry Display keys from DataTranslation, while computed
 * read-only properties turn them into labels. StorageType and DocumentStatusID are kept as plain
 * ints and cast to the StorageType and DocumentStatusEnum enums when read, so values outside those
 * enums give an empty label. SharingInfo, SharedOffers and IsSharedWithMe derive from StorageType,
 * SharedCount, EditPrivileges and UserName. GetOfferLinkForUser combines HostName, EntryName,
 * FullName and EditPrivileges with the given user into an edit link.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer keep object identity, so an instance reached
    /// twice in one graph is written once and referenced after that.
    /// </summary>
    [DataContract(IsReference = true)]
    public class OfferStamp : BaseEntityModel
    {
        /// <summary>
        /// Recomputed from SharedCount on each read; it has no backing field and no DataMember, so
        /// it is not part of the serialized contract.
        /// </summary>
        public string SharedOffers
        {
            // The translated label is the format string; its {0} placeholder takes the count.
            get { return string.Format(DataTranslation.MVC_SHAREDOFFER, this.SharedCount); }
        }

        /// <summary>
        /// True only when the stored int equals the SharedWithMe enum value; any other number,
        /// including one with no enum member, gives false.
        /// </summary>
        public bool IsSharedWithMe
        {
            get { return this.StorageType == (int)Zalrator.BLL.DCalc.Model.StorageType.SharedWithMe; }
        }

        /// <summary>
        /// For SharedWithMe the label takes UserName and its wording depends on EditPrivileges; for
        /// SharedByMe it shows SharedCount; every other value yields an empty string.
        /// </summary>
        public string SharingInfo
        {
            get
            {
                switch ((StorageType)this.StorageType)
                {
                    case Zalrator.BLL.DCalc.Model.StorageType.SharedWithMe:
                        // EditPrivileges picks between two translated lines, and both receive
                        // UserName as their only format argument.
                        if (this.EditPrivileges)
                        {
                            return string.Format(DataTranslation.MVC_SHAREEMAILLINE1, this.UserName);
                        }
                        else
                        {
                            return string.Format(DataTranslation.MVC_SHAREEMAILLINE2, this.UserName);
                        }

                    case Zalrator.BLL.DCalc.Model.StorageType.SharedByMe:
                        // As in SharedOffers, the count is passed as a format argument, so
                        // the label must contain {0} to show it.
                        return string.Format(DataTranslation.MVC_SHAREDOFFER, this.SharedCount);

                    // Covers the remaining enum members and any int that has no member, since
                    // casting an int to an enum never fails in C#.
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Plain auto-property that does not go through SetProperty; it is serialized, and
        /// GetOfferLinkForUser returns a link only when it is non-empty.
        /// </summary>
        [DataMember]
        public string HostName { get; set; }

        /// <summary>
        /// Builds an http edit link on HostName with storage fixed to the SharedWithMe value; with
        /// HostName null or empty it returns an empty string without touching user, otherwise user
        /// must be non-null. EntryName and FullName are escaped with Uri.EscapeDataString, which
        /// throws ArgumentNullException if either is null, so an EntryName of a b becomes
        /// fileName=a%20b. user.Id and user.UserName are inserted as they stand, and EditPrivileges
        /// is formatted as True or False.
        /// </summary>
        public string GetOfferLinkForUser(AspNetUser user)
        {
            if (!string.IsNullOrEmpty(this.HostName))
            {
                return string.Format("http://{0}/fenrania/edit?storage={1}&fileName={2}&userid={3}&fullName={4}&userName={5}&editPrivileges={6}",
                    this.HostName, (int)Zalrator.BLL.DCalc.Model.StorageType.SharedWithMe, System.Uri.EscapeDataString(this.EntryName), user.Id, System.Uri.EscapeDataString(this.FullName), user.UserName, this.EditPrivileges);
            }

            return string.Empty;
        }

        public string GetOfferDesktopLinkForUser(AspNetUser user)
        {
            return string.Empty;
        }

        /// <summary>
        /// Maps DocumentStatusID through DocumentStatusEnum to the matching translated status name;
        /// five statuses are named and any other value returns an empty string.
        /// </summary>
        public string OfferStatusName
        {
            get
            {
                switch ((DocumentStatusEnum)this.DocumentStatusID)
                {
                    case DocumentStatusEnum.New:
                        return DataTranslation.DOCSTATUSNEW;
                    case DocumentStatusEnum.Sent:
                        return DataTranslation.DOCSTATUSSENT;
                    case DocumentStatusEnum.Sold:
                        return DataTranslation.DOCSTATUSSOLD;
                    case DocumentStatusEnum.NotSold:
                        return DataTranslation.DOCSTATUSNOTSOLD;
                    case DocumentStatusEnum.Trash:
                        return DataTranslation.DOCSTATUSTRASH;
                    default:
                        return string.Empty;
                }
            }
        }

		#region -- Properties --
		
		/// <summary>
		/// Every setter in this region passes its backing field by reference, together with the
		/// property's name as a string, to SetProperty; when a property is renamed, that string
		/// must be renamed with it. Nullable dates stay null until set.
		/// </summary>
		private System.Nullable<System.DateTime> _createDate;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CREATEDATE")]
		public System.Nullable<System.DateTime> CreateDate 
		{
			get
			{
				return this._createDate;
			}
			set
			{
				this.SetProperty<System.Nullable<System.DateTime>>(ref this._createDate, value, "CreateDate");
			}
		}

		private System.Nullable<System.DateTime> _modifyDate;
		/// <summary>
		/// Display reads its label from the DataTranslation resource whose key is the Name string,
		/// so each Name used in this region must exist as a key there.
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFYDATE")]
		public System.Nullable<System.DateTime> ModifyDate 
		{
			get
			{
				return this._modifyDate;
			}
			set
			{
				this.SetProperty<System.Nullable<System.DateTime>>(ref this._modifyDate, value, "ModifyDate");
			}
		}

		/// <summary>
		/// Sent as the fileName query value in GetOfferLinkForUser after escaping, so it must not
		/// be null when HostName is set.
		/// </summary>
		private string _entryName;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ENTRYNAME")]
		public string EntryName 
		{
			get
			{
				return this._entryName;
			}
			set
			{
				this.SetProperty<string>(ref this._entryName, value, "EntryName");
			}
		}

		/// <summary>
		/// Kept as an int rather than the StorageType enum; IsSharedWithMe and SharingInfo compare
		/// or cast it, so it must hold an enum value for the sharing labels to appear.
		/// </summary>
		private int _storageType;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "STORAGETYPE")]
		public int StorageType 
		{
			get
			{
				return this._storageType;
			}
			set
			{
				this.SetProperty<int>(ref this._storageType, value, "StorageType");
			}
		}

		/// <summary>
		/// Escaped and sent as the fullName query value in GetOfferLinkForUser, so it must be
		/// non-null whenever a link is built.
		/// </summary>
		private string _fullName;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "FULLNAME")]
		public string FullName 
		{
			get
			{
				return this._fullName;
			}
			set
			{
				this.SetProperty<string>(ref this._fullName, value, "FullName");
			}
		}

		private System.Guid _dmdDocumentID;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDDOCUMENTID")]
		public System.Guid DmdDocumentID 
		{
			get
			{
				return this._dmdDocumentID;
			}
			set
			{
				this.SetProperty<System.Guid>(ref this._dmdDocumentID, value, "DmdDocumentID");
			}
		}

		/// <summary>
		/// Fills the sharing lines in SharingInfo; this is the offer's stored user name, not the
		/// one taken from the AspNetUser passed to GetOfferLinkForUser.
		/// </summary>
		private string _userName;
		[DataMember]
                [Display(ResourceType = typeof(DataTranslation), Name = "USERNAME")]
		public string UserName 
		{
			get
			{
				return this._userName;
			}
			set
			{
				this.SetProperty<string>(ref this._userName, value, "UserName");
			}
		}

		private string _companyName;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYNAME")]
		public string CompanyName 
		{
			get
			{
				return this._companyName;
			}
			set
			{
				this.SetProperty<string>(ref this._companyName, value, "CompanyName");
			}
		}

		/// <summary>
		/// Read by OfferStatusName through a cast to DocumentStatusEnum; DocumentStatusCode below
		/// is stored separately and is not consulted there.
		/// </summary>
		private int _documentStatusID;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTSTATUSID")]
		public int DocumentStatusID 
		{
			get
			{
				return this._documentStatusID;
			}
			set
			{
				this.SetProperty<int>(ref this._documentStatusID, value, "DocumentStatusID");
			}
		}

		private string _documentStatusCode;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTSTATUSCODE")]
		public string DocumentStatusCode 
		{
			get
			{
				return this._documentStatusCode;
			}
			set
			{
				this.SetProperty<string>(ref this._documentStatusCode, value, "DocumentStatusCode");
			}
		}

		/// <summary>
		/// Amount and commission are nullable decimals, so a missing value stays null rather than
		/// becoming zero; the currency is held separately in CurrencyID.
		/// </summary>
		private System.Nullable<decimal> _offerAmount;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERAMOUNT")]
		public System.Nullable<decimal> OfferAmount 
		{
			get
			{
				return this._offerAmount;
			}
			set
			{
				this.SetProperty<System.Nullable<decimal>>(ref this._offerAmount, value, "OfferAmount");
			}
		}

		private System.Nullable<decimal> _offerCommission;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERCOMMISSION")]
		public System.Nullable<decimal> OfferCommission 
		{
			get
			{
				return this._offerCommission;
			}
			set
			{
				this.SetProperty<System.Nullable<decimal>>(ref this._offerCommission, value, "OfferCommission");
			}
		}

		private string _currencyID;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CURRENCYID")]
		public string CurrencyID 
		{
			get
			{
				return this._currencyID;
			}
			set
			{
				this.SetProperty<string>(ref this._currencyID, value, "CurrencyID");
			}
		}

		private string _customerName;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERNAME")]
		public string CustomerName 
		{
			get
			{
				return this._customerName;
			}
			set
			{
				this.SetProperty<string>(ref this._customerName, value, "CustomerName");
			}
		}

		private string _customerAddress;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERADDRESS")]
		public string CustomerAddress 
		{
			get
			{
				return this._customerAddress;
			}
			set
			{
				this.SetProperty<string>(ref this._customerAddress, value, "CustomerAddress");
			}
		}

		private string _customerTelephone;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERTELEPHONE")]
		public string CustomerTelephone 
		{
			get
			{
				return this._customerTelephone;
			}
			set
			{
				this.SetProperty<string>(ref this._customerTelephone, value, "CustomerTelephone");
			}
		}

		/// <summary>
		/// Send and sold dates are separate nullable fields; nothing in this class sets them from
		/// DocumentStatusID, so keeping them in line with the status is up to callers.
		/// </summary>
		private System.Nullable<System.DateTime> _sendDate;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SENDDATE")]
		public System.Nullable<System.DateTime> SendDate 
		{
			get
			{
				return this._sendDate;
			}
			set
			{
				this.SetProperty<System.Nullable<System.DateTime>>(ref this._sendDate, value, "SendDate");
			}
		}

		private System.Nullable<System.DateTime> _soldDate;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SOLDDATE")]
		public System.Nullable<System.DateTime> SoldDate 
		{
			get
			{
				return this._soldDate;
			}
			set
			{
				this.SetProperty<System.Nullable<System.DateTime>>(ref this._soldDate, value, "SoldDate");
			}
		}

		private int _companyID;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
		public int CompanyID 
		{
			get
			{
				return this._companyID;
			}
			set
			{
				this.SetProperty<int>(ref this._companyID, value, "CompanyID");
			}
		}

		private System.Nullable<int> _documentNumber;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTNUMBER")]
		public System.Nullable<int> DocumentNumber 
		{
			get
			{
				return this._documentNumber;
			}
			set
			{
				this.SetProperty<System.Nullable<int>>(ref this._documentNumber, value, "DocumentNumber");
			}
		}

		/// <summary>
		/// Feeds both SharedOffers and the SharedByMe branch of SharingInfo; a count of zero is
		/// still formatted into the label.
		/// </summary>
		private int _sharedCount;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SHAREDCOUNT")]
		public int SharedCount 
		{
			get
			{
				return this._sharedCount;
			}
			set
			{
				this.SetProperty<int>(ref this._sharedCount, value, "SharedCount");
			}
		}

		/// <summary>
		/// Chooses between the two SharedWithMe lines in SharingInfo and is written into the edit
		/// link as True or False.
		/// </summary>
		private bool _editPrivileges;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "EDITPRIVILEGES")]
		public bool EditPrivileges 
		{
			get
			{
				return this._editPrivileges;
			}
			set
			{
				this.SetProperty<bool>(ref this._editPrivileges, value, "EditPrivileges");
			}
		}

		private string _fileFormat;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "FILEFORMAT")]
		public string FileFormat 
		{
			get
			{
				return this._fileFormat;
			}
			set
			{
				this.SetProperty<string>(ref this._fileFormat, value, "FileFormat");
			}
		}

		private string _offerContent;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERCONTENT")]
		public string OfferContent 
		{
			get
			{
				return this._offerContent;
			}
			set
			{
				this.SetProperty<string>(ref this._offerContent, value, "OfferContent");
			}
		}

		private string _performerName;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PERFORMERNAME")]
		public string PerformerName 
		{
			get
			{
				return this._performerName;
			}
			set
			{
				this.SetProperty<string>(ref this._performerName, value, "PerformerName");
			}
		}

		private System.Nullable<System.DateTime> _offerExpires;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFEREXPIRES")]
		public System.Nullable<System.DateTime> OfferExpires 
		{
			get
			{
				return this._offerExpires;
			}
			set
			{
				this.SetProperty<System.Nullable<System.DateTime>>(ref this._offerExpires, value, "OfferExpires");
			}
		}

		private string _summary;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SUMMARY")]
		public string Summary 
		{
			get
			{
				return this._summary;
			}
			set
			{
				this.SetProperty<string>(ref this._summary, value, "Summary");
			}
		}

		private string _notes;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "NOTES")]
		public string Notes 
		{
			get
			{
				return this._notes;
			}
			set
			{
				this.SetProperty<string>(ref this._notes, value, "Notes");
			}
		}
		
		#endregion
	}
}
