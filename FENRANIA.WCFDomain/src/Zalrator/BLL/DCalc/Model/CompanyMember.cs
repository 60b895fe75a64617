/*
 * Links a user, identified by UserID, to a company, and records registration code, usage period,
 * disabled flag, expiry and privilege level. Derived read-only properties turn the privilege ID
 * into flags and a localized label, and turn the expiration date into a day count. Those derived
 * properties are not [DataMember], so they are recomputed from the serialized fields on each side.
 */
using Zalrator.BLL.DCalc.Model;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Security.Principal;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference = true keeps a shared Company or AspNetUser as a single object when many members
    /// point to it.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))]
    [KnownType(typeof(AspNetUser))]
    [KnownType(typeof(RegistrationCode))]
    public class CompanyMember : BaseEntityModel
    {
        #region PrivateFields

        private int _companyMemberID;
        private string _userID;
        private int _companyID;
        private Guid? _registrationCode;
        private DateTime? _usedFrom;
        private DateTime? _usedTo;
        private bool _disabled;
        private DateTime? _expirationDate;
        private int _expired;
        private int _aspUserPrivilegeID;
        private bool? _apiEnabled;

        #endregion PrivateFields

        #region Properties

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYMEMBERID")]
        public int CompanyMemberID
        {
            get { return _companyMemberID; }
            set { SetProperty(ref _companyMemberID, value); }
        } // CompanyMemberID

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "USERID")]
        public string UserID
        {
            get { return _userID; }
            set { SetProperty(ref _userID, value); }
        } // UserID

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get { return _companyID; }
            set { SetProperty(ref _companyID, value); }
        } // CompanyID

        /// <summary>
        /// Nullable Guid scalar, separate from the RegistrationCode1 navigation below; nothing in
        /// this class keeps the two consistent.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "REGISTRATIONCODE")]
        public Guid? RegistrationCode
        {
            get { return _registrationCode; }
            set { SetProperty(ref _registrationCode, value); }
        } // RegistrationCode

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "USEDFROM")]
        public DateTime? UsedFrom
        {
            get { return _usedFrom; }
            set { SetProperty(ref _usedFrom, value); }
        } // UsedFrom

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "USEDTO")]
        public DateTime? UsedTo
        {
            get { return _usedTo; }
            set { SetProperty(ref _usedTo, value); }
        } // UsedTo

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DISABLED")]
        public bool Disabled
        {
            get { return _disabled; }
            set { SetProperty(ref _disabled, value); }
        } // Disabled

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "EXPIRATIONDATE")]
        public DateTime? ExpirationDate
        {
            get { return _expirationDate; }
            set { SetProperty(ref _expirationDate, value); }
        } // ExpirationDate

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "EXPIRED")]
        public int Expired
        {
            get { return _expired; }
            set { SetProperty(ref _expired, value); }
        } // Expired

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ASPUSERPRIVILEGEID")]
        public int AspUserPrivilegeID
        {
            get { return _aspUserPrivilegeID; }
            set { SetProperty(ref _aspUserPrivilegeID, value); }
        } // AspUserPrivilegeID

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "APIENABLED")]
        public bool? ApiEnabled
        {
            get { return _apiEnabled; }
            set { SetProperty(ref _apiEnabled, value); }
        } // ApiEnabled

        #endregion Properties

        #region RelationProperties

        /// <summary>
        /// Navigation objects are not synchronized with CompanyID or UserID here; setting one
        /// leaves the other unchanged.
        /// </summary>
        [DataMember]
        public virtual Company Company { get; set; }

        [DataMember]
        public virtual AspNetUser AspNetUser { get; set; }

        [DataMember]
        public virtual RegistrationCode RegistrationCode1 { get; set; }

        #endregion RelationProperties

        #region ExtendedProperties

        /// <summary>
        /// True only for an exact match on eAspUserPrivilege.Main; any other ID, including unknown
        /// ones, gives false.
        /// </summary>
        public bool MainUser
        {
            get { return AspUserPrivilegeID == (int)eAspUserPrivilege.Main; }
        }

        public bool StandardUser
        {
            get { return AspUserPrivilegeID == (int)eAspUserPrivilege.StandardUser; }
        }

        /// <summary>
        /// The remaining time is measured against local DateTime.Now, and TimeSpan.Days truncates
        /// toward zero. Example: expiring 36 hours from now gives 1, 12 hours ago gives 0, and 36
        /// hours ago gives -1. With no ExpirationDate the result is also 0, so a zero does not
        /// distinguish "no expiry" from "expires within a day".
        /// </summary>
        public int ExpireInDays
        {
            get
            {
                if (this.ExpirationDate.HasValue)
                {
                    return (this.ExpirationDate.Value - DateTime.Now).Days;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// IDs other than StandardUser and Main fall through to the standard user label rather than
        /// an error, so an unknown privilege is shown as a normal account user.
        /// </summary>
        public string AspUserPrivilegeName
        {
            get
            {
                switch (AspUserPrivilegeID)
                {
                    case (int)eAspUserPrivilege.StandardUser:
                        return DataTranslation.MVC_ACCOUNTUSER;
                    case (int)eAspUserPrivilege.Main:
                        return DataTranslation.MVC_ACCOUNTMAINUSER;
                    default:
                        return DataTranslation.MVC_ACCOUNTUSER;
                }
            }
        }
        #endregion ExtendedProperties
    }
}
