/*
 * Holds one user account as a serializable entity that reports its own changes. Scalar values sit
 * in private fields and are written only through the base class SetProperty, so each real change
 * raises PropertyChanged with the property's name. The constructor runs the BeforeInitialize hook
 * and then gives every navigation collection an empty DataCollection, so related items can be
 * added to a new user straight away. Related parameters and roles point back through their own
 * AspNetUser property. Reference-preserving data contracts let these two-way links be serialized,
 * and TotalLoginCount is computed from the two nullable login counters.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// IsReference makes the data contract serializer write each object once and refer back to it
    /// afterwards. This matters because AspNetUserParameter and AspNetUserRole reference this user
    /// while sitting in its collections. The KnownType list names the related entity types so the
    /// serializer accepts them in this graph.
    /// </summary>
    [DataContract(IsReference=true)]    
    [KnownType(typeof(CompanyMember))]
    [KnownType(typeof(DmdDocument))]
    [KnownType(typeof(ProductPriceList))]
    [KnownType(typeof(AspNetUserParameter))]
    [KnownType(typeof(DmdDocumentSharing))]
    [KnownType(typeof(AspNetUserRole))]
    [KnownType(typeof(PurchaseOrder))]
    [KnownType(typeof(ApiSetting))]
    [KnownType(typeof(ExternalSharing))]
    public class AspNetUser :BaseEntityModel
    {
    /// <summary>
    /// Backing fields for the data members below. Assigning one directly skips SetProperty, so no
    /// PropertyChanged is raised.
    /// </summary>
    private string _id;
    private string _email;
    private bool _emailConfirmed;
    private string _passwordHash;
    private string _securityStamp;
    private string _phoneNumber;
    private bool _phoneNumberConfirmed;
    private bool _twoFactorEnabled;
    /// <summary>
    /// Null means no lockout end is stored. LockoutEnabled and AccessFailedCount beside it are
    /// non-nullable, so they start as false and 0 on a new instance.
    /// </summary>
    private Nullable<System.DateTime> _lockoutEndDateUtc;
    private bool _lockoutEnabled;
    private int _accessFailedCount;
    private string _userName;
    private string _companyName;
    private string _firstName;
    private string _lastName;
    private string _companyContact;
    private string _languageID;
    /// <summary>
    /// Nullable numbers keep null distinct from 0. TotalLoginCount is the only member here that
    /// turns a null counter into 0.
    /// </summary>
    private Nullable<int> _nextOfferNo;
    private string _defaultCurrencyID;
    private Nullable<int> _measureSystem;
    private string _inputUom;
    private Nullable<int> _snapToGrid;
    private Nullable<int> _loginCount;
    private Nullable<System.DateTime> _lastLogin;
    private Nullable<bool> _emailsAgreement;
    private Nullable<System.DateTime> _createDate;
    private Nullable<int> _daysToExpireOffer;
    private Nullable<decimal> _defaultVAT;
    private Nullable<int> _dLoginCount;
    private Nullable<System.DateTime> _dLastLogin;
    private string _dVersion;
    /// <summary>
    /// Runs only when code calls new AspNetUser(). The data contract serializer builds instances
    /// without calling constructors, so after deserialization a collection missing from the payload
    /// stays null.
    /// </summary>
    public AspNetUser()
    {
        // Runs before any collection is assigned, so an override of BeforeInitialize sees every
        // navigation property still null.
        BeforeInitialize();
        // Each collection starts empty rather than null, so callers can Add without a null check
        // on a constructed instance.
        this.CompanyMembers = new DataCollection<CompanyMember>();
        this.DmdDocuments = new DataCollection<DmdDocument>();
        this.ProductPriceLists = new DataCollection<ProductPriceList>();
        this.AspNetUserParameters = new DataCollection<AspNetUserParameter>();
        this.DmdDocumentSharings = new DataCollection<DmdDocumentSharing>();
        this.AspNetUserRoles = new DataCollection<AspNetUserRole>();
        this.PurchaseOrders = new DataCollection<PurchaseOrder>();
        this.ApiSettings = new DataCollection<ApiSetting>();
        this.ExternalSharings = new DataCollection<ExternalSharing>();
    }
    
        /// <summary>
        /// The related entities carry their own UserId string next to their AspNetUser reference.
        /// Nothing in this class copies Id into them.
        /// </summary>
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="ID")]
        public string Id
        {
            get  { return _id; }
            // SetProperty compares with object.Equals, which for strings compares text. Setting
            // "a" when "a" is stored returns early and raises no event, even if it is a different
            // string instance.
            set  { SetProperty(ref _id, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="EMAIL")]
        public string Email
        {
            get  { return _email; }
            set  { SetProperty(ref _email, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="EMAILCONFIRMED")]
        public bool EmailConfirmed
        {
            get  { return _emailConfirmed; }
            set  { SetProperty(ref _emailConfirmed, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="PASSWORDHASH")]
        public string PasswordHash
        {
            get  { return _passwordHash; }
            set  { SetProperty(ref _passwordHash, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="SECURITYSTAMP")]
        public string SecurityStamp
        {
            get  { return _securityStamp; }
            set  { SetProperty(ref _securityStamp, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="PHONENUMBER")]
        public string PhoneNumber
        {
            get  { return _phoneNumber; }
            set  { SetProperty(ref _phoneNumber, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="PHONENUMBERCONFIRMED")]
        public bool PhoneNumberConfirmed
        {
            get  { return _phoneNumberConfirmed; }
            set  { SetProperty(ref _phoneNumberConfirmed, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="TWOFACTORENABLED")]
        public bool TwoFactorEnabled
        {
            get  { return _twoFactorEnabled; }
            set  { SetProperty(ref _twoFactorEnabled, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="LOCKOUTENDDATEUTC")]
        public Nullable<System.DateTime> LockoutEndDateUtc
        {
            get  { return _lockoutEndDateUtc; }
            // For Nullable values, null to null counts as unchanged, and null to any date raises
            // the event.
            set  { SetProperty(ref _lockoutEndDateUtc, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="LOCKOUTENABLED")]
        public bool LockoutEnabled
        {
            get  { return _lockoutEnabled; }
            set  { SetProperty(ref _lockoutEnabled, value); }
        }
        /// <summary>
        /// Because the field defaults to 0, setting AccessFailedCount to 0 on a new user raises no
        /// PropertyChanged, while setting it to 1 does.
        /// </summary>
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="ACCESSFAILEDCOUNT")]
        public int AccessFailedCount
        {
            get  { return _accessFailedCount; }
            set  { SetProperty(ref _accessFailedCount, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="USERNAME")]
        public string UserName
        {
            get  { return _userName; }
            set  { SetProperty(ref _userName, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="COMPANYNAME")]
        public string CompanyName
        {
            get  { return _companyName; }
            set  { SetProperty(ref _companyName, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="FIRSTNAME")]
        public string FirstName
        {
            get  { return _firstName; }
            set  { SetProperty(ref _firstName, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="LASTNAME")]
        public string LastName
        {
            get  { return _lastName; }
            set  { SetProperty(ref _lastName, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="COMPANYCONTACT")]
        public string CompanyContact
        {
            get  { return _companyContact; }
            set  { SetProperty(ref _companyContact, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="LANGUAGEID")]
        public string LanguageID
        {
            get  { return _languageID; }
            set  { SetProperty(ref _languageID, value); }
        }
        /// <summary>
        /// Null to 0 is a change and raises the event, because a null Nullable is not equal to 0.
        /// </summary>
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="NEXTOFFERNO")]
        public Nullable<int> NextOfferNo
        {
            get  { return _nextOfferNo; }
            set  { SetProperty(ref _nextOfferNo, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="DEFAULTCURRENCYID")]
        public string DefaultCurrencyID
        {
            get  { return _defaultCurrencyID; }
            set  { SetProperty(ref _defaultCurrencyID, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="MEASURESYSTEM")]
        public Nullable<int> MeasureSystem
        {
            get  { return _measureSystem; }
            set  { SetProperty(ref _measureSystem, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="INPUTUOM")]
        public string InputUom
        {
            get  { return _inputUom; }
            set  { SetProperty(ref _inputUom, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="SNAPTOGRID")]
        public Nullable<int> SnapToGrid
        {
            get  { return _snapToGrid; }
            set  { SetProperty(ref _snapToGrid, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="LOGINCOUNT")]
        public Nullable<int> LoginCount
        {
            get  { return _loginCount; }
            set  { SetProperty(ref _loginCount, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="LASTLOGIN")]
        public Nullable<System.DateTime> LastLogin
        {
            // DateTime equality compares ticks only and ignores Kind. A UTC and a local value with
            // the same ticks therefore count as equal, so the new Kind is not stored and no event
            // fires.
            get  { return _lastLogin; }
            set  { SetProperty(ref _lastLogin, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="EMAILSAGREEMENT")]
        public Nullable<bool> EmailsAgreement
        {
            get  { return _emailsAgreement; }
            set  { SetProperty(ref _emailsAgreement, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="CREATEDATE")]
        public Nullable<System.DateTime> CreateDate
        {
            get  { return _createDate; }
            set  { SetProperty(ref _createDate, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="DAYSTOEXPIREOFFER")]
        public Nullable<int> DaysToExpireOffer
        {
            get  { return _daysToExpireOffer; }
            set  { SetProperty(ref _daysToExpireOffer, value); }
        }
        /// <summary>
        /// Decimal equality compares the numeric value, not the scale. With 19.0m stored, setting
        /// 19.00m counts as unchanged, so 19.0m is kept and no event fires.
        /// </summary>
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="DEFAULTVAT")]
        public Nullable<decimal> DefaultVAT
        {
            get  { return _defaultVAT; }
            set  { SetProperty(ref _defaultVAT, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="DLOGINCOUNT")]
        public Nullable<int> DLoginCount
        {
            // Read together with LoginCount by TotalLoginCount; each is stored and notified on its
            // own.
            get  { return _dLoginCount; }
            set  { SetProperty(ref _dLoginCount, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="DLASTLOGIN")]
        public Nullable<System.DateTime> DLastLogin
        {
            get  { return _dLastLogin; }
            set  { SetProperty(ref _dLastLogin, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="DVERSION")]
        public string DVersion
        {
            get  { return _dVersion; }
            set  { SetProperty(ref _dVersion, value); }
        }
        //Navigation Properties
        [DataMember]
        public virtual ICollection<CompanyMember> CompanyMembers { get; set; }
        /// <summary>
        /// These collection properties, like CompanyMembers above, are auto-implemented. Replacing
        /// a whole collection raises no PropertyChanged, and a setter may put null in place of the
        /// constructor's empty collection.
        /// </summary>
        [DataMember]
        public virtual ICollection<DmdDocument> DmdDocuments { get; set; }
        [DataMember]
        public virtual ICollection<ProductPriceList> ProductPriceLists { get; set; }
        [DataMember]
        public virtual ICollection<AspNetUserParameter> AspNetUserParameters { get; set; }
        [DataMember]
        public virtual ICollection<DmdDocumentSharing> DmdDocumentSharings { get; set; }
        /// <summary>
        /// Adding a role here does not set that role's AspNetUser or UserId, and setting a role's
        /// AspNetUser does not add it here. The two sides are kept in step only by callers.
        /// </summary>
        [DataMember]
        public virtual ICollection<AspNetUserRole> AspNetUserRoles { get; set; }
        [DataMember]
        public virtual ICollection<PurchaseOrder> PurchaseOrders { get; set; }
        [DataMember]
        public virtual ICollection<ApiSetting> ApiSettings { get; set; }
        [DataMember]
        public virtual ICollection<ExternalSharing> ExternalSharings { get; set; }

        public string UserRoleName => "test";

        /// <summary>
        /// Not a data member, so it is not serialized and is recomputed on every read. A null
        /// counter counts as 0: LoginCount 7 with DLoginCount null gives 7, and 7 with 3 gives 10.
        /// It raises no PropertyChanged of its own when either counter changes.
        /// </summary>
        public int TotalLoginCount => LoginCount.GetValueOrDefault() + DLoginCount.GetValueOrDefault();
    }
}
