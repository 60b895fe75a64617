/*
 * Defines two data-contract models built on BaseEntityModel: a link record keyed by two ends, and
 * the header record for a printed offer. ProjectionLinks identifies a link by eight values, an
 * outline Guid plus a shape ID and two point IDs for each of its ends E1 and E2. It also holds
 * object references that are never serialized, and assigning an outline reference copies that
 * outline's ID into the matching key part. ps_PrnDrariRoOfferHeader_Result holds document,
 * company, customer, performer, sales-person and representative fields with a list of object rows.
 * It derives three localized text lines from its date fields. Most setters pass the backing field
 * by ref, the new value and the property name to SetProperty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Services;
using System.Data.Services.Common;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IgnoreProperties hides the three reference properties from the data service, so only the
    /// scalar IDs are exposed. DataServiceKey makes all eight ID properties one composite key: two
    /// instances that differ in any single part, such as only E2DmdPoint2ID, are separate entities.
    /// IsReference = true makes DataContractSerializer keep object identity, so an instance reached
    /// twice in a graph is written once and then referenced.
    /// </summary>
    [IgnoreProperties("DmdObject", "E1DmdOutline", "E2DmdOutline")]
    [DataServiceKey("E1DmdOutlineID", "E1DmdShapeID", "E1DmdPoint1ID", "E1DmdPoint2ID", "E2DmdOutlineID", "E2DmdShapeID", "E2DmdPoint1ID", "E2DmdPoint2ID")]
    [DataContract(IsReference = true)]
    public class ProjectionLinks : BaseEntityModel
    {
        /// <summary>
        /// Backing field for DmdObject. No key part is derived from it, unlike the two outline
        /// fields below.
        /// </summary>
        private DmdObject dmdObject;
        /// <summary>
        /// Reference for end one. Its ID is also stored separately in _e1DmdOutlineID, which is the
        /// value that is serialized and keyed.
        /// </summary>
        private DmdOutline e1DmdOutline;
        /// <summary>
        /// Reference for end two, paired with _e2DmdOutlineID in the same way as the end-one field
        /// above.
        /// </summary>
        private DmdOutline e2DmdOutline;
        /// <summary>
        /// The parameterless constructor leaves every key part at its default value: Guid.Empty for
        /// both outline IDs and 0 for the shape and point IDs. Callers must set them before the key
        /// is meaningful.
        /// </summary>
        public ProjectionLinks()
        {
        }

        /// <summary>
        /// IgnoreDataMember and XmlIgnore keep this reference out of both DataContract and XML
        /// serialization. After a round trip it is therefore null, even though the ID properties
        /// arrive intact.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public DmdObject DmdObject
        {
            get
            {
                return dmdObject;
            }
            set
            {
                // A plain assignment with no SetProperty call and no derived key update, unlike
                // the outline setters.
                dmdObject = value;
            }
        }
        /// <summary>
        /// Serialization is excluded here just as on DmdObject. The setter also keeps the end-one
        /// outline key in step with the reference.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public DmdOutline E1DmdOutline
        {
            get
            {
                return e1DmdOutline;
            }
            set
            {
                // The field is written first. The next line then reads DmdOutlineID from the same
                // value, so callers must pass a non-null outline.
                e1DmdOutline = value;
                // Copies the outline's ID into the key part through the E1DmdOutlineID setter, so
                // the change goes through SetProperty. The copy happens once: changing the
                // outline's DmdOutlineID later, or writing E1DmdOutlineID directly, does not touch
                // the other side.
                E1DmdOutlineID = e1DmdOutline.DmdOutlineID;
            }
        }
        /// <summary>
        /// Mirrors E1DmdOutline for the second end. It is excluded from serialization and writes
        /// E2DmdOutlineID when set.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public DmdOutline E2DmdOutline
        {
            get
            {
                return e2DmdOutline;
            }
            set
            {
                // Stores the reference before its ID is read below. As with end one, the value
                // must not be null.
                e2DmdOutline = value;
                // Keeps the end-two outline key part equal to the assigned outline's ID at the
                // moment of assignment.
                E2DmdOutlineID = e2DmdOutline.DmdOutlineID;
            }
        }
        /// <summary>
        /// First key part for end one. It is filled either directly or through the E1DmdOutline
        /// setter.
        /// </summary>
        private System.Guid _e1DmdOutlineID;
        /// <summary>
        /// DataMember puts this key part on the wire. The Display attribute takes the label from
        /// the DataTranslation resource named E1DMDOUTLINEID.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "E1DMDOUTLINEID")]
        public System.Guid E1DmdOutlineID
        {
            get
            {
                return this._e1DmdOutlineID;
            }
            set
            {
                // SetProperty receives the field by ref so it can write it. nameof keeps the
                // passed name correct if the property is renamed.
                this.SetProperty<System.Guid>(ref this._e1DmdOutlineID, value, nameof(E1DmdOutlineID));
            }
        }
        /// <summary>
        /// Shape part of the end-one key. As an int it defaults to 0 until assigned.
        /// </summary>
        private int _e1DmdShapeID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "E1DMDSHAPEID")]
        public int E1DmdShapeID
        {
            get
            {
                return this._e1DmdShapeID;
            }
            set
            {
                // Goes through SetProperty like every keyed scalar in this class, passing its own
                // name.
                this.SetProperty<int>(ref this._e1DmdShapeID, value, nameof(E1DmdShapeID));
            }
        }
        /// <summary>
        /// First point of end one. Together with the outline, shape and second point it fixes the
        /// end.
        /// </summary>
        private int _e1DmdPoint1ID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "E1DMDPOINT1ID")]
        public int E1DmdPoint1ID
        {
            get
            {
                return this._e1DmdPoint1ID;
            }
            set
            {
                // The value reaches the field through SetProperty, with the property name passed
                // alongside.
                this.SetProperty<int>(ref this._e1DmdPoint1ID, value, nameof(E1DmdPoint1ID));
            }
        }
        /// <summary>
        /// Second point of end one and the last of its four key parts.
        /// </summary>
        private int _e1DmdPoint2ID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "E1DMDPOINT2ID")]
        public int E1DmdPoint2ID
        {
            get
            {
                return this._e1DmdPoint2ID;
            }
            set
            {
                this.SetProperty<int>(ref this._e1DmdPoint2ID, value, nameof(E1DmdPoint2ID));
            }
        }
        /// <summary>
        /// First key part for end two. It is filled directly or by the E2DmdOutline setter and
        /// defaults to Guid.Empty.
        /// </summary>
        private System.Guid _e2DmdOutlineID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "E2DMDOUTLINEID")]
        public System.Guid E2DmdOutlineID
        {
            get
            {
                return this._e2DmdOutlineID;
            }
            set
            {
                // Also written from the E2DmdOutline setter, so both paths go through this
                // SetProperty call.
                this.SetProperty<System.Guid>(ref this._e2DmdOutlineID, value, nameof(E2DmdOutlineID));
            }
        }
        /// <summary>
        /// Shape part of the end-two key, defaulting to 0.
        /// </summary>
        private int _e2DmdShapeID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "E2DMDSHAPEID")]
        public int E2DmdShapeID
        {
            get
            {
                return this._e2DmdShapeID;
            }
            set
            {
                this.SetProperty<int>(ref this._e2DmdShapeID, value, nameof(E2DmdShapeID));
            }
        }
        /// <summary>
        /// First point of end two, paired with E2DmdPoint2ID below.
        /// </summary>
        private int _e2DmdPoint1ID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "E2DMDPOINT1ID")]
        public int E2DmdPoint1ID
        {
            get
            {
                return this._e2DmdPoint1ID;
            }
            set
            {
                this.SetProperty<int>(ref this._e2DmdPoint1ID, value, nameof(E2DmdPoint1ID));
            }
        }
        /// <summary>
        /// Last of the eight key parts listed in DataServiceKey.
        /// </summary>
        private int _e2DmdPoint2ID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "E2DMDPOINT2ID")]
        public int E2DmdPoint2ID
        {
            get
            {
                return this._e2DmdPoint2ID;
            }
            set
            {
                this.SetProperty<int>(ref this._e2DmdPoint2ID, value, nameof(E2DmdPoint2ID));
            }
        }
    }
    /// <summary>
    /// Header model for an offer printout. The printable text properties below are computed from
    /// its date fields each time they are read.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ps_PrnDrariRoOfferHeader_Result : BaseEntityModel
    {
        /// <summary>
        /// Rows attached to this header. The list is never created here, so it stays null until a
        /// caller assigns one.
        /// </summary>
        [DataMember]
        public List<ps_PrnDrariRoOfferObjects_Result> DmdObjects { get; set; }
        /// <summary>
        /// The three members from here are auto-properties. Unlike the Display-annotated fields
        /// below, they do not go through SetProperty.
        /// </summary>
        [DataMember]
        public string FooterText { get; set; }
        [DataMember]
        public string VatRateTable { get; set; }

        /// <summary>
        /// A flag that defaults to false. It is serialized like the other members, and nothing in
        /// this class reads it.
        /// </summary>
        [DataMember]
        public bool IsVATSection
        {
            get;
            set;
        }
        /// <summary>
        /// Also defaults to false. It is independent of the SalesRepresentative* text fields, which
        /// are set separately.
        /// </summary>
        [DataMember]
        public bool IsSalesRepresentative
        {
            get;
            set;
        }
        /// <summary>
        /// Read-only text computed on each get from OfferExpires. It has no backing field and no
        /// setter.
        /// </summary>
        [DataMember]
        public string OfferExpiresText
        {
            get
            {
                // Starts empty, so the result stays empty when the condition below is false.
                string str = string.Empty;
                // The null check runs first. A missing expiry date still produces text, and the
                // lifted comparison is only evaluated with a value. The comparison includes the
                // time: an expiry of today at 10:00 is later than Today, which is midnight, so it
                // still prints. An expiry of exactly midnight today, or any earlier moment, gives
                // an empty string.
                if (OfferExpires == null || OfferExpires > System.DateTime.Today)
                {
                    // Label, one space, then the date as yyyy-MM-dd. When OfferExpires is null,
                    // the boxed null formats as an empty string, so the result is the label
                    // followed by a trailing space.
                    str = FENRANIA.Localization.DataTranslation.OFFERWILLEXPIRE + " " + string.Format("{0:yyyy-MM-dd}", OfferExpires);
                }
                return str;
            }
        }
        /// <summary>
        /// Computed on every read from PrintDate, with no backing field.
        /// </summary>
        [DataMember]
        public string OfferCreateDateText
        {
            get
            {
                // Label, space, then date and time in 24-hour form through HH. The ':' in the
                // custom format is the current culture's time separator. A null PrintDate leaves
                // only the label and a space.
                return FENRANIA.Localization.DataTranslation.PRN_XROFFERDATE + " " + string.Format("{0:yyyy-MM-dd HH:mm}", PrintDate);
            }
        }
        /// <summary>
        /// Computed on every read from ModifyDate, in the same shape as OfferCreateDateText.
        /// </summary>
        [DataMember]
        public string OfferModifyDateText
        {
            get
            {
                // Same layout as the creation-date text. A null ModifyDate gives the label
                // followed by a space.
                return FENRANIA.Localization.DataTranslation.LASTMODDATE + " " + string.Format("{0:yyyy-MM-dd HH:mm}", ModifyDate);
            }
        }

        /// <summary>
        /// From here on, each field backs a serialized property. Its Display label comes from the
        /// DataTranslation resource whose key matches the upper-cased property name.
        /// </summary>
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
                // Stored through SetProperty with the property name, like the other
                // Display-annotated properties in this class.
                this.SetProperty<System.Guid>(ref this._dmdDocumentID, value, nameof(DmdDocumentID));
            }
        }
        private string _dmdNumber;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDNUMBER")]
        public string DmdNumber
        {
            get
            {
                return this._dmdNumber;
            }
            set
            {
                this.SetProperty<string>(ref this._dmdNumber, value, nameof(DmdNumber));
            }
        }
        /// <summary>
        /// Nullable, so a header without this date keeps null rather than DateTime.MinValue.
        /// </summary>
        private System.Nullable<System.DateTime> _dmdSysDate;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDSYSDATE")]
        public System.Nullable<System.DateTime> DmdSysDate
        {
            get
            {
                return this._dmdSysDate;
            }
            set
            {
                this.SetProperty<System.Nullable<System.DateTime>>(ref this._dmdSysDate, value, nameof(DmdSysDate));
            }
        }
        /// <summary>
        /// Customer contact fields start here. They are plain strings with no format check, and
        /// null stays null.
        /// </summary>
        private string _customerEmail;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMEREMAIL")]
        public string CustomerEmail
        {
            get
            {
                return this._customerEmail;
            }
            set
            {
                this.SetProperty<string>(ref this._customerEmail, value, nameof(CustomerEmail));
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
                this.SetProperty<string>(ref this._customerTelephone, value, nameof(CustomerTelephone));
            }
        }
        /// <summary>
        /// Free-text description, stored as given.
        /// </summary>
        private string _description;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DESCRIPTION")]
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this.SetProperty<string>(ref this._description, value, nameof(Description));
            }
        }
        /// <summary>
        /// Performer fields start here. They are separate from the company, customer and
        /// sales-person groups.
        /// </summary>
        private string _performerAddress;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PERFORMERADDRESS")]
        public string PerformerAddress
        {
            get
            {
                return this._performerAddress;
            }
            set
            {
                this.SetProperty<string>(ref this._performerAddress, value, nameof(PerformerAddress));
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
                this.SetProperty<string>(ref this._performerName, value, nameof(PerformerName));
            }
        }
        private string _fileName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "FILENAME")]
        public string FileName
        {
            get
            {
                return this._fileName;
            }
            set
            {
                this.SetProperty<string>(ref this._fileName, value, nameof(FileName));
            }
        }
        /// <summary>
        /// String identifier stored as given, with no check against any list.
        /// </summary>
        private string _languageID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "LANGUAGEID")]
        public string LanguageID
        {
            get
            {
                return this._languageID;
            }
            set
            {
                this.SetProperty<string>(ref this._languageID, value, nameof(LanguageID));
            }
        }
        private string _userID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "USERID")]
        public string UserID
        {
            get
            {
                return this._userID;
            }
            set
            {
                this.SetProperty<string>(ref this._userID, value, nameof(UserID));
            }
        }
        /// <summary>
        /// Company address fields start here. They are independent strings with no combined
        /// formatting in this class.
        /// </summary>
        private string _companyCity;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYCITY")]
        public string CompanyCity
        {
            get
            {
                return this._companyCity;
            }
            set
            {
                this.SetProperty<string>(ref this._companyCity, value, nameof(CompanyCity));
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
                this.SetProperty<string>(ref this._companyName, value, nameof(CompanyName));
            }
        }
        private string _companyPostalCode;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYPOSTALCODE")]
        public string CompanyPostalCode
        {
            get
            {
                return this._companyPostalCode;
            }
            set
            {
                this.SetProperty<string>(ref this._companyPostalCode, value, nameof(CompanyPostalCode));
            }
        }
        private string _companyStreet;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYSTREET")]
        public string CompanyStreet
        {
            get
            {
                return this._companyStreet;
            }
            set
            {
                this.SetProperty<string>(ref this._companyStreet, value, nameof(CompanyStreet));
            }
        }
        /// <summary>
        /// Nullable int, so a missing value is null rather than 0.
        /// </summary>
        private System.Nullable<int> _dmdSysYear;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDSYSYEAR")]
        public System.Nullable<int> DmdSysYear
        {
            get
            {
                return this._dmdSysYear;
            }
            set
            {
                this.SetProperty<System.Nullable<int>>(ref this._dmdSysYear, value, nameof(DmdSysYear));
            }
        }
        /// <summary>
        /// Plain string, stored without validation.
        /// </summary>
        private string _vATID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "VATID")]
        public string VATID
        {
            get
            {
                return this._vATID;
            }
            set
            {
                this.SetProperty<string>(ref this._vATID, value, nameof(VATID));
            }
        }
        /// <summary>
        /// Settings are held as one opaque string. This class does not parse them.
        /// </summary>
        private string _settings;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SETTINGS")]
        public string Settings
        {
            get
            {
                return this._settings;
            }
            set
            {
                this.SetProperty<string>(ref this._settings, value, nameof(Settings));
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
                this.SetProperty<string>(ref this._summary, value, nameof(Summary));
            }
        }
        /// <summary>
        /// Company phone, separate from the customer and performer numbers.
        /// </summary>
        private string _companyTelephone;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYTELEPHONE")]
        public string CompanyTelephone
        {
            get
            {
                return this._companyTelephone;
            }
            set
            {
                this.SetProperty<string>(ref this._companyTelephone, value, nameof(CompanyTelephone));
            }
        }
        /// <summary>
        /// Plain Telephone property, distinct from the prefixed phone fields in this class.
        /// </summary>
        private string _telephone;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "TELEPHONE")]
        public string Telephone
        {
            get
            {
                return this._telephone;
            }
            set
            {
                this.SetProperty<string>(ref this._telephone, value, nameof(Telephone));
            }
        }
        /// <summary>
        /// Customer address parts, stored separately. Nothing in this class joins them into one
        /// line.
        /// </summary>
        private string _customerCity;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERCITY")]
        public string CustomerCity
        {
            get
            {
                return this._customerCity;
            }
            set
            {
                this.SetProperty<string>(ref this._customerCity, value, nameof(CustomerCity));
            }
        }
        private string _customerPostalCode;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERPOSTALCODE")]
        public string CustomerPostalCode
        {
            get
            {
                return this._customerPostalCode;
            }
            set
            {
                this.SetProperty<string>(ref this._customerPostalCode, value, nameof(CustomerPostalCode));
            }
        }
        private string _customerStreet;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERSTREET")]
        public string CustomerStreet
        {
            get
            {
                return this._customerStreet;
            }
            set
            {
                this.SetProperty<string>(ref this._customerStreet, value, nameof(CustomerStreet));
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
                this.SetProperty<string>(ref this._customerName, value, nameof(CustomerName));
            }
        }
        /// <summary>
        /// Country code string for the customer, stored as given.
        /// </summary>
        private string _customerCountryCode;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CUSTOMERCOUNTRYCODE")]
        public string CustomerCountryCode
        {
            get
            {
                return this._customerCountryCode;
            }
            set
            {
                this.SetProperty<string>(ref this._customerCountryCode, value, nameof(CustomerCountryCode));
            }
        }
        /// <summary>
        /// Performer e-mail and phone. Nothing in this class copies them from or to other groups.
        /// </summary>
        private string _performerEmail;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PERFORMEREMAIL")]
        public string PerformerEmail
        {
            get
            {
                return this._performerEmail;
            }
            set
            {
                this.SetProperty<string>(ref this._performerEmail, value, nameof(PerformerEmail));
            }
        }
        private string _performerTelephone;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PERFORMERTELEPHONE")]
        public string PerformerTelephone
        {
            get
            {
                return this._performerTelephone;
            }
            set
            {
                this.SetProperty<string>(ref this._performerTelephone, value, nameof(PerformerTelephone));
            }
        }
        /// <summary>
        /// Sales-person fields start here. They are kept apart from the SalesRepresentative* fields
        /// further down.
        /// </summary>
        private string _salesPersonFirstName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESPERSONFIRSTNAME")]
        public string SalesPersonFirstName
        {
            get
            {
                return this._salesPersonFirstName;
            }
            set
            {
                this.SetProperty<string>(ref this._salesPersonFirstName, value, nameof(SalesPersonFirstName));
            }
        }
        private string _salesPersonLastName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESPERSONLASTNAME")]
        public string SalesPersonLastName
        {
            get
            {
                return this._salesPersonLastName;
            }
            set
            {
                this.SetProperty<string>(ref this._salesPersonLastName, value, nameof(SalesPersonLastName));
            }
        }
        private string _salesPersonCompanyName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESPERSONCOMPANYNAME")]
        public string SalesPersonCompanyName
        {
            get
            {
                return this._salesPersonCompanyName;
            }
            set
            {
                this.SetProperty<string>(ref this._salesPersonCompanyName, value, nameof(SalesPersonCompanyName));
            }
        }
        private string _salesPersonEmail;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESPERSONEMAIL")]
        public string SalesPersonEmail
        {
            get
            {
                return this._salesPersonEmail;
            }
            set
            {
                this.SetProperty<string>(ref this._salesPersonEmail, value, nameof(SalesPersonEmail));
            }
        }
        /// <summary>
        /// Nullable, so a document without this value reports null.
        /// </summary>
        private System.Nullable<int> _documentVersion;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTVERSION")]
        public System.Nullable<int> DocumentVersion
        {
            get
            {
                return this._documentVersion;
            }
            set
            {
                this.SetProperty<System.Nullable<int>>(ref this._documentVersion, value, nameof(DocumentVersion));
            }
        }
        /// <summary>
        /// A non-nullable int, so an unset header reports 0 here. The meaning of the numbers is not
        /// defined in this class.
        /// </summary>
        private int _measureSystem;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MEASURESYSTEM")]
        public int MeasureSystem
        {
            get
            {
                return this._measureSystem;
            }
            set
            {
                this.SetProperty<int>(ref this._measureSystem, value, nameof(MeasureSystem));
            }
        }
        /// <summary>
        /// Unit identifier kept as a string, independent of MeasureSystem.
        /// </summary>
        private string _uomID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "UOMID")]
        public string UomID
        {
            get
            {
                return this._uomID;
            }
            set
            {
                this.SetProperty<string>(ref this._uomID, value, nameof(UomID));
            }
        }
        /// <summary>
        /// Nullable. The OfferCreateDateText property reads it on every get.
        /// </summary>
        private System.Nullable<System.DateTime> _printDate;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRINTDATE")]
        public System.Nullable<System.DateTime> PrintDate
        {
            get
            {
                return this._printDate;
            }
            set
            {
                this.SetProperty<System.Nullable<System.DateTime>>(ref this._printDate, value, nameof(PrintDate));
            }
        }
        /// <summary>
        /// Read by OfferExpiresText, which prints text when this is null or later than midnight
        /// today, and returns an empty string otherwise.
        /// </summary>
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
                this.SetProperty<System.Nullable<System.DateTime>>(ref this._offerExpires, value, nameof(OfferExpires));
            }
        }
        /// <summary>
        /// Read by OfferModifyDateText when formatting the last-modified line.
        /// </summary>
        private System.Nullable<System.DateTime> _modifyDate;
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
                this.SetProperty<System.Nullable<System.DateTime>>(ref this._modifyDate, value, nameof(ModifyDate));
            }
        }
        /// <summary>
        /// Sales-representative fields start here. They are stored independently of the
        /// IsSalesRepresentative flag.
        /// </summary>
        private string _salesRepresentativeCompanyName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESREPRESENTATIVECOMPANYNAME")]
        public string SalesRepresentativeCompanyName
        {
            get
            {
                return this._salesRepresentativeCompanyName;
            }
            set
            {
                this.SetProperty<string>(ref this._salesRepresentativeCompanyName, value, nameof(SalesRepresentativeCompanyName));
            }
        }
        private string _salesRepresentativeName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESREPRESENTATIVENAME")]
        public string SalesRepresentativeName
        {
            get
            {
                return this._salesRepresentativeName;
            }
            set
            {
                this.SetProperty<string>(ref this._salesRepresentativeName, value, nameof(SalesRepresentativeName));
            }
        }
        private string _salesRepresentativeTelephone;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESREPRESENTATIVETELEPHONE")]
        public string SalesRepresentativeTelephone
        {
            get
            {
                return this._salesRepresentativeTelephone;
            }
            set
            {
                this.SetProperty<string>(ref this._salesRepresentativeTelephone, value, nameof(SalesRepresentativeTelephone));
            }
        }
        private string _salesRepresentativeEmail;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESREPRESENTATIVEEMAIL")]
        public string SalesRepresentativeEmail
        {
            get
            {
                return this._salesRepresentativeEmail;
            }
            set
            {
                this.SetProperty<string>(ref this._salesRepresentativeEmail, value, nameof(SalesRepresentativeEmail));
            }
        }
        /// <summary>
        /// Free-text description of the representative, stored as given.
        /// </summary>
        private string _salesRepresentativeDescription;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SALESREPRESENTATIVEDESCRIPTION")]
        public string SalesRepresentativeDescription
        {
            get
            {
                return this._salesRepresentativeDescription;
            }
            set
            {
                this.SetProperty<string>(ref this._salesRepresentativeDescription, value, nameof(SalesRepresentativeDescription));
            }
        }
        /// <summary>
        /// Nullable decimal, so no discount is null rather than 0. This class does not use it in
        /// any computation.
        /// </summary>
        private System.Nullable<decimal> _specialDiscount;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SPECIALDISCOUNT")]
        public System.Nullable<decimal> SpecialDiscount
        {
            get
            {
                return this._specialDiscount;
            }
            set
            {
                this.SetProperty<System.Nullable<decimal>>(ref this._specialDiscount, value, nameof(SpecialDiscount));
            }
        }
    }
}
