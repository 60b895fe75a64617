/*
 * Defines the data-contract entity models for units of measure, the current user's profile and
 * sharing records. All three derive from BaseEntityModel and are marked for data-contract
 * serialization with object references preserved. Persisted scalar fields are written through the
 * base class's SetProperty. Computed members derive format masks, canvas defaults, grid steps and
 * parameter lookups from a few string codes such as UomID, InputUom and MeasureSystem. Unit codes
 * are matched exactly against "mm", "cm" and "inch", and any other value falls to a default
 * branch. UserProfile reads its settings from string dictionaries, which must be filled before its
 * lookup helpers are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data.Services.Common;
using System.Runtime.CompilerServices;
using FENRANIA.Localization;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    #region

    /// <summary>
    /// Jednostka metryczna
    /// </summary>
    [DataServiceKeyAttribute("UomID")]
    [DataContract( IsReference = true )]
    [KnownType(typeof(DmdMaterialSystem))]
    [KnownType(typeof(DmdObjectMaterial))]
    [KnownType(typeof(DmdOfferLine))]
    [KnownType(typeof(Uoms))]
    [KnownType(typeof(OptimizingProduct))]
    [KnownType(typeof(DmdDocument))]
    public class Uoms : BaseEntityModel
    {
        /// <summary>
        /// Runs after DataContractSerializer has filled the object. Each of the seven navigation
        /// properties is set to null, so a Uoms received over the wire carries only its scalar
        /// fields and no related objects. The serializer does not run the constructor, so the
        /// collections are not re-created either. Code that adds to them after deserialization must
        /// assign a new collection first.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMehtod(StreamingContext context)
        {
            // The null checks only skip assigning null to a property that is already null, so the
            // end state is the same either way.
            if (DmdDocuments != null) DmdDocuments = null;
            if (Uoms1 != null) Uoms1 = null;
            if (Uoms2 != null) Uoms2 = null;
            if (DmdMaterialSystems != null) DmdMaterialSystems = null;
            if (DmdObjectMaterials != null) DmdObjectMaterials = null;
            if (DmdOfferLines != null) DmdOfferLines = null;
            if (OptimizingProducts != null) OptimizingProducts = null;
        }

        #region Properties

        /// <summary>
        /// Backing field for the unit code. The exact lowercase values "mm", "cm" and "inch" select
        /// the specific branches of GetDefaultMask and the canvas properties below; any other
        /// value, including null, takes their default branch.
        /// </summary>
        private string _uomID;
        /// <summary>
        /// Kód jednotky
        /// </summary>
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "UOMID")]
        public string UomID
        {
            get { return _uomID; }
            set 
            { 
                // The backing field is passed by reference to the base class's SetProperty, the
                // same pattern every persisted scalar in this file uses.
                SetProperty(ref _uomID, value); 
            }
        }
          /// <summary>
          /// Unlike the other scalar fields, UomName is a plain auto-property and does not pass
          /// through SetProperty.
          /// </summary>
          [DataMember]
        public string UomName{ get; set; }


          /// <summary>
          /// Returns a standard .NET numeric format string: "N0" (no decimals) for "mm" and for any
          /// unrecognised code, "N1" for "cm" and "N2" for "inch". For example, 1234.567 formatted
          /// with "N1" shows one decimal, 1234.6 plus the culture's group separator. The method is
          /// not a DataMember, so the value is computed on whichever side calls it.
          /// </summary>
          public string GetDefaultMask()
          {
              switch (UomID)
              {
                  case "mm":              
                       return "N0";
                  case "cm":
                      return "N1";
                  case "inch":
                      return "N2";
                  default:
                      return "N0";
              }
     
          }

          /// <summary>
          /// Horizontal canvas default for each unit: 16000 for "mm", 1600 for "cm" (a tenth of the
          /// mm value), 624 for "inch" and 10000 for anything else. Here the fallback differs from
          /// the "mm" value, whereas in DefaultCanvasSizeV and DefaultCanvasStartV the fallback
          /// equals it. It is not a DataMember, so it is recomputed rather than serialized.
          /// </summary>
          public double DefaultCanvasSizeH
          {
              get {
                  switch (UomID)
                  {
                      case "mm":
                          return 16000;
                      case "cm":
                          return 1600;
                      case "inch":
                          return 624;
                      default:
                          return 10000;
                  }

              }
          }

          /// <summary>
          /// Vertical counterpart: 10000 for "mm", 1000 for "cm" and 396 for "inch". Unknown codes
          /// reuse the mm value of 10000.
          /// </summary>
          public double DefaultCanvasSizeV
          {
              get
              {
                  switch (UomID)
                  {
                      case "mm":
                          return 10000;
                      case "cm":
                          return 1000;
                      case "inch":
                          return 396;                      
                      default:
                          return 10000;
                  }

              }
          }


          /// <summary>
          /// Vertical start offset, negative for every code: -1000 for "mm" and unknown codes, -100
          /// for "cm", -26 for "inch". The cm value is again the mm value divided by ten.
          /// </summary>
          public double DefaultCanvasStartV
          {
              get
              {
                  switch (UomID)
                  {
                      case "mm":
                          return -1000;
                      case "cm":
                          return -100;
                      case "inch":
                          return -26;
                      default:
                          return -1000;
                  }

              }
          }

        /// <summary>
        /// Nullable, so a missing ratio is stored as null. Nothing in this class reads it, so
        /// consumers must handle the null case themselves.
        /// </summary>
        private decimal? _convertionRatio;
        /// <summary>
        /// Koeficient prepočtu na základnú jednotku
        /// </summary>
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CONVERTIONRATIO")]
        public decimal? ConvertionRatio
        {
            get { return _convertionRatio; }
            set 
            { 
                SetProperty(ref _convertionRatio, value); 
            }
        }
    
        /// <summary>
        /// Held as a nullable int here, while UserProfile.MeasureSystem is a string compared
        /// against "0". Converting between the two is left to callers.
        /// </summary>
        private int? _measureSystem;
        /// <summary>
        /// Kód systému merania
        /// </summary>
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "MEASURESYSTEM")]
        public int? MeasureSystem
        {
            get { return _measureSystem; }
            set 
            { 
                SetProperty(ref _measureSystem, value); 
            }
        }

        private int? _dimensioning;
        /// <summary>
        /// Kód rozmeru
        /// </summary>
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DIMENSIONING")]
        public int? Dimensioning
        {
            get { return _dimensioning; }
            set 
            { 
                SetProperty(ref _dimensioning, value); 
            }
        }
    
        /// <summary>
        /// A unit code in the same format as UomID. This class never resolves it to a Uoms
        /// instance.
        /// </summary>
        private string _baseUomID;
        /// <summary>
        /// Kód základnej jednotky
        /// </summary>
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "BASEUOMID")]
        public string BaseUomID
        {
            get { return _baseUomID; }
            set 
            { 
                SetProperty(ref _baseUomID, value); 
            }
        }
    
        private string _languageID;
        /// <summary>
        /// Jazyk lokalizacie
        /// </summary>
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "LANGUAGEID")]
        public string LanguageID
        {
            get { return _languageID; }
            set 
            { 
                SetProperty(ref _languageID, value); 
            }
        }

        /// <summary>
        /// Kept alongside the DmdMaterialSystems reference. The two are set independently, and
        /// nothing here keeps them in step.
        /// </summary>
        private int? _dmdMaterialSystemID;
        /// <summary>
        /// ID systému
        /// </summary>
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DMDMATERIALSYSTEMID")]
        public int? DmdMaterialSystemID
        {
            get { return _dmdMaterialSystemID; }
            set 
            { 
                SetProperty(ref _dmdMaterialSystemID, value); 
            }
        }


        /// <summary>
        /// A single reference despite the plural name. The constructor leaves it null.
        /// </summary>
        [DataMember]
        public virtual DmdMaterialSystem DmdMaterialSystems { get; set; }
        [DataMember]
        public virtual ICollection<DmdObjectMaterial> DmdObjectMaterials { get; set; }
        [DataMember]
        public virtual ICollection<DmdOfferLine> DmdOfferLines { get; set; }

        /// <summary>
        /// A collection and a single reference of this same type let one unit point to others.
        /// Because the contract has IsReference set, a cycle between units is written as references
        /// instead of recursing.
        /// </summary>
        [DataMember]
        public virtual ICollection<Uoms> Uoms1 { get; set; }
        [DataMember]
        public virtual Uoms Uoms2 { get; set; }

        [DataMember]
        public virtual ICollection<OptimizingProduct> OptimizingProducts { get; set; }
        [DataMember]
        public virtual ICollection<DmdDocument> DmdDocuments { get; set; }

        #endregion

        #region Constructors
        /// <summary>
        /// BeforeInitialize from the base class runs first, then the five collection properties get
        /// empty DataCollection instances. The two single references, DmdMaterialSystems and Uoms2,
        /// stay null. This setup applies only to objects built with new, since deserialization
        /// skips the constructor and OnDeserializedMehtod then nulls every navigation property.
        /// </summary>
        public Uoms()
        {
            BeforeInitialize();
            DmdObjectMaterials = new DataCollection<DmdObjectMaterial>();
            DmdOfferLines = new DataCollection<DmdOfferLine>();
            Uoms1 = new DataCollection<Uoms>();
            OptimizingProducts = new DataCollection<OptimizingProduct>();
            DmdDocuments = new DataCollection<DmdDocument>();
        }

        #endregion

    }
    #endregion

    #region UserProfile
    /// <summary>
    /// Carries the current user's identity, company details, role flags and settings. The
    /// constructor initialises nothing, so CompanyList, both parameter dictionaries, ApiSettings
    /// and SalesRepresentatives stay null until they are assigned or filled by deserialization.
    /// </summary>
    [DataContract( IsReference = true )]
    public class UserProfile : BaseEntityModel
    {
        [DataMember]
        public List<int> CompanyList { get; set; }

        /// <summary>
        /// Read by CompanyParameterByNameStr and CompanyParameterByNameBool, which both need it to
        /// be non-null. Their lambdas compare keys with ordinal string equality, not through the
        /// dictionary's own comparer, so each lookup scans every entry.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> CompanyParameters { get; set; }


        /// <summary>
        /// Source of AutoSaveInterval. Unlike the CompanyParameters readers, that getter tolerates
        /// a null dictionary.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> UserParameters { get; set; }

         [DataMember]
        public List<ApiSetting> ApiSettings { get; set; }

         [DataMember]
         public List<SalesRepresentative> SalesRepresentatives { get; set; }

        



        /// <summary>
        /// Returns the "AUTOSAVE-MINUTES" user parameter as an int; a stored value of "5" gives 5.
        /// It returns 0 when UserParameters is null or has no such key.
        /// </summary>
        public int AutoSaveInterval
        {
            get
            {
                int interval = 0;
                if (UserParameters!=null)
                {
                    // When nothing matches, FirstOrDefault on key/value pairs returns a default
                    // pair whose key and value are null. The next line therefore detects absence
                    // by comparing with that default, not with null.
                    var autoSaveParamString = UserParameters.Where(p => p.Key == "AUTOSAVE-MINUTES").FirstOrDefault();
                    if (  !( autoSaveParamString.Equals(default(KeyValuePair<string, string>)) ))
                    {                   
                        // int.Parse throws FormatException for a non-numeric value such as "five"
                        // and ArgumentNullException for a null value. In those cases the getter
                        // throws instead of returning 0.
                        interval = int.Parse(autoSaveParamString.Value);
                    }
                }

                return interval;



            }
        }

        /// <summary>
        /// Finds paramName using the same default-pair test as AutoSaveInterval and returns the
        /// stored value, or string.Empty when the key is absent. A missing key and a key stored
        /// with an empty value both give an empty string, so callers cannot tell them apart.
        /// CompanyParameters must be non-null, otherwise Where throws ArgumentNullException.
        /// </summary>
        public string CompanyParameterByNameStr(string paramName)
        {
            var param = CompanyParameters.Where(p => p.Key == paramName).FirstOrDefault();
            if (!( param.Equals(default(KeyValuePair<string, string>)) )) return param.Value;

            return string.Empty;

        }


        /// <summary>
        /// True only when a pair with exactly that key holds exactly "1". Values such as "true",
        /// "yes" or " 1", or a missing key, all give false. CompanyParameters must be non-null.
        /// </summary>
        public bool CompanyParameterByNameBool(string paramName)
        {
            return CompanyParameters.Where(p => p.Key == paramName && p.Value == "1").Count() > 0;
        }



       



        /// <summary>
        /// String form of the user identifier. GuidUserUD parses it on demand.
        /// </summary>
        private string _userID;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "USERID")]
        public string UserID
        {
            get { return _userID; }
            set 
            { 
                SetProperty(ref _userID, value); 
            }
        }

        /// <summary>
        /// Parses UserID on every read. Guid.Parse throws ArgumentNullException when UserID is null
        /// and FormatException when it is not a GUID string, so read this only after UserID holds a
        /// valid value.
        /// </summary>
        public Guid GuidUserUD
        {
            get { return Guid.Parse(UserID);    }
        }

        private string _languageID;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "LANGUAGEID")]
        public string LanguageID
        {
            get { return _languageID; }
            set 
            { 
                SetProperty(ref _languageID, value); 
            }
        }

        private string _companyName;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYNAME")]
        public string CompanyName
        {
            get { return _companyName; }
            set 
            { 
                SetProperty(ref _companyName, value); 
            }
        }

        private string _companyStreet;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYSTREET")]
        public string CompanyStreet
        {
            get { return _companyStreet; }
            set 
            { 
                SetProperty(ref _companyStreet, value); 
            }
        }

        private string _companyCity;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYCITY")]
        public string CompanyCity
        {
            get { return _companyCity; }
            set 
            { 
                SetProperty(ref _companyCity, value); 
            }
        }

        private string _salesPersonFirstName;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "SALESPERSONFIRSTNAME")]
        public string SalesPersonFirstName
        {
            get { return _salesPersonFirstName; }
            set 
            { 
                SetProperty(ref _salesPersonFirstName, value); 
            }
        }

        private string _email;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "EMAIL")]
        public string Email
        {
            get { return _email; }
            set 
            { 
                SetProperty(ref _email, value); 
            }
        }

        private string _salesPersonLastName;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "SALESPERSONLASTNAME")]
        public string SalesPersonLastName
        {
            get { return _salesPersonLastName; }
            set 
            { 
                SetProperty(ref _salesPersonLastName, value); 
            }
        }

        private string _companyPostalCode;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYPOSTALCODE")]
        public string CompanyPostalCode
        {
            get { return _companyPostalCode; }
            set 
            { 
                SetProperty(ref _companyPostalCode, value); 
            }
        }

        private string _companyTelephone;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYTELEPHONE")]
        public string CompanyTelephone
        {
            get { return _companyTelephone; }
            set 
            { 
                SetProperty(ref _companyTelephone, value); 
            }
        }

        private string _countryCode;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COUNTRYCODE")]
        public string CountryCode
        {
            get { return _countryCode; }
            set 
            { 
                SetProperty(ref _countryCode, value); 
            }
        }

        private string _telephone;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "TELEPHONE")]
        public string Telephone
        {
            get { return _telephone; }
            set 
            { 
                SetProperty(ref _telephone, value); 
            }
        }

        private string _vATID;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "VATID")]
        public string VATID
        {
            get { return _vATID; }
            set 
            { 
                SetProperty(ref _vATID, value); 
            }
        }

        /// <summary>
        /// Kept as a string. IncDocNo advances it only when it holds a plain integer.
        /// </summary>
        private string _nextOfferNo;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "NEXTOFFERNO")]
        public string NextOfferNo
        {
            get { return _nextOfferNo; }
            set 
            { 
                SetProperty(ref _nextOfferNo, value); 
            }
        }

        /// <summary>
        /// Parses NextOfferNo and writes back the next integer, so "41" becomes "42". A value with
        /// leading zeros such as "007" becomes "8", because the number is formatted without
        /// padding. If parsing fails, as for "A-41", an empty string or null, the value stays
        /// unchanged and no error is raised.
        /// </summary>
        public void IncDocNo()
        {
            int number = 0;
            
            if (int.TryParse(NextOfferNo, out number))
            {
                NextOfferNo = (number + 1).ToString();
            }
        }



        /// <summary>
        /// Unit code that MeasurementDistance, ToBaseDivider and SnapToGridUom match against "mm",
        /// "cm" and "inch". Other values take their default branches, which behave like "mm".
        /// </summary>
        private string _inputUom;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "INPUTUOM")]
        public string InputUom
        {
            get { return _inputUom; }
            set 
            { 
                SetProperty(ref _inputUom, value); 
            }
        }

        private string _userName;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "USERNAME")]
        public string UserName
        {
            get { return _userName; }
            set 
            { 
                SetProperty(ref _userName, value); 
            }
        }

        /// <summary>
        /// A string here, unlike the int? of the same name on Uoms. RoundValuesSnap treats exactly
        /// "0" as a special case.
        /// </summary>
        private string _measureSystem;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "MEASURESYSTEM")]
        public string MeasureSystem
        {
            get { return _measureSystem; }
            set 
            { 
                SetProperty(ref _measureSystem, value); 
            }
        }

        private int _ownCompanyID;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "OWNCOMPANYID")]
        public int OwnCompanyID
        {
            get { return _ownCompanyID; }
            set 
            { 
                SetProperty(ref _ownCompanyID, value); 
            }
        }

        private bool _openUser;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "OPENUSER")]
        public bool OpenUser
        {
            get { return _openUser; }
            set 
            { 
                SetProperty(ref _openUser, value); 
            }
        }

        private Guid _dmdDocumentID;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DMDDOCUMENTID")]
        public Guid DmdDocumentID
        {
            get { return _dmdDocumentID; }
            set 
            { 
                SetProperty(ref _dmdDocumentID, value); 
            }
        }

        /// <summary>
        /// Stored grid step. SnapToGridUom replaces 0 with 10 and rescales the step for InputUom.
        /// </summary>
        private int _snapToGrid;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "SNAPTOGRID")]
        public int SnapToGrid
        {
            get { return _snapToGrid; }
            set 
            { 
                SetProperty(ref _snapToGrid, value); 
            }
        }

        private string _defaultCurrencyID;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DEFAULTCURRENCYID")]
        public string DefaultCurrencyID
        {
            get { return _defaultCurrencyID; }
            set 
            { 
                SetProperty(ref _defaultCurrencyID, value); 
            }
        }


        private bool _salesManagerUser;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "SALESMANAGERUSER")]
        public bool SalesManagerUser
        {
            get { return _salesManagerUser; }
            set 
            { 
                SetProperty(ref _salesManagerUser, value); 
            }
        }

        private string _salesPersonCompanyName;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "SALESPERSONCOMPANYNAME")]
        public string SalesPersonCompanyName
        {
            get { return _salesPersonCompanyName; }
            set 
            { 
                SetProperty(ref _salesPersonCompanyName, value); 
            }
        }

        /// <summary>
        /// Neither date is checked against the other here. Both default to DateTime.MinValue on a
        /// new profile.
        /// </summary>
        private DateTime _validTo;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "VALIDTO")]
        public DateTime ValidTo
        {
            get { return _validTo; }
            set 
            { 
                SetProperty(ref _validTo, value); 
            }
        }

        private DateTime _validFrom;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "VALIDFROM")]
        public DateTime ValidFrom
        {
            get { return _validFrom; }
            set 
            { 
                SetProperty(ref _validFrom, value); 
            }
        }

        private bool _salesPersonUser;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "SALESPERSONUSER")]
        public bool SalesPersonUser
        {
            get { return _salesPersonUser; }
            set 
            { 
                SetProperty(ref _salesPersonUser, value); 
            }
        }

        private bool _developerUser;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DEVELOPERUSER")]
        public bool DeveloperUser
        {
            get { return _developerUser; }
            set 
            { 
                SetProperty(ref _developerUser, value); 
            }
        }

        private bool _calculatorUser;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CALCULATORUSER")]
        public bool CalculatorUser
        {
            get { return _calculatorUser; }
            set 
            { 
                SetProperty(ref _calculatorUser, value); 
            }
        }

        private string _key;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "KEY")]
        public string Key
        {
            get { return _key; }
            set 
            { 
                SetProperty(ref _key, value); 
            }
        }

        private int? _daysToExpireOffer;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DAYSTOEXPIREOFFER")]
        public int? DaysToExpireOffer
        {
            get { return _daysToExpireOffer; }
            set 
            { 
                SetProperty(ref _daysToExpireOffer, value); 
            }
        }



        private decimal? _defaultVAT;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DEFAULTVAT")]
        public decimal? DefaultVAT
        {
            get { return _defaultVAT; }
            set 
            { 
                SetProperty(ref _defaultVAT, value); 
            }
        }

        private string _companyEmail;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYEMAIL")]
        public string CompanyEmail
        {
            get { return _companyEmail; }
            set 
            { 
                SetProperty(ref _companyEmail, value); 
            }
        }



        public string VersionName
        {
            // Returns one of two localized resource strings from DataTranslation: the commercial
            // one when OpenUser is false, the open one when it is true.
            get { return !OpenUser ? FENRANIA.Localization.DataTranslation.MVC_COMMERCIAL :  FENRANIA.Localization.DataTranslation.MVC_OPEN; }
        }


        /// <summary>
        /// Returns 500 when MeasureSystem is exactly "0" and 12 for every other value, including
        /// null or an empty string.
        /// </summary>
        public double RoundValuesSnap
        {
            get 
            {
                if (this.MeasureSystem == "0") return 500;
                return 12;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match, so "sk-sk" or "sk" give false. IgnoreDataMember keeps it
        /// out of the serialized form, so the receiving side recomputes it from LanguageID.
        /// </summary>
        [IgnoreDataMember]
        public bool IsSlovakLanguage
        {
            get
            {
                return LanguageID == "sk-SK";
            }
        }

        /// <summary>
        /// 1000 for "mm" and unknown codes, 100 for "cm" and 30 for "inch". The cm value is the mm
        /// value divided by ten.
        /// </summary>
        public double MeasurementDistance
        {
            get
            {
                switch (InputUom)
                {
                    case "mm":
                        return 1000;                        
                    case "cm":
                        return 100;                        
                    case "inch":
                        return 30;
                        
                    default:
                        return 1000;                        
                }         
           
            }
        }

        /// <summary>
        /// 1 for "mm" and unknown codes, 10 for "cm" and 1000 for "inch". A null or unrecognised
        /// InputUom therefore behaves like "mm" here, as it does in MeasurementDistance.
        /// </summary>
        public double ToBaseDivider
        {
            get {
                switch (InputUom)
                {
                    case "mm":
                        return 1;                        
                    case "cm":
                        return 10;                        
                    case "inch":
                        return 1000;
                        
                    default:
                        return 1;                        
                }
            }
        }



    

        /// <summary>
        /// A stored step of 0 becomes 10 before rescaling. For "cm" the step is divided by ten and
        /// rounded up, so 25 gives 3 and 0 gives 1. For "mm", "inch" and any other code it is
        /// returned unchanged, so 25 stays 25.
        /// </summary>
        public double SnapToGridUom
        {
            get 
            {
                double docGridStep = SnapToGrid == 0 ? 10 : SnapToGrid;
                switch (InputUom)
                {
                    case "mm":
                        return docGridStep;
                    case "cm":
                        return Math.Ceiling(docGridStep / 10);
                    case "inch":
                        return docGridStep;

                    default:
                        return docGridStep;
                }
            }
        }


        /// <summary>
        /// Sets nothing. Every collection and dictionary stays null, and value-type fields keep
        /// their defaults, such as OwnCompanyID 0 and ValidFrom DateTime.MinValue.
        /// </summary>
        public UserProfile()
        {
            
        }
    }
    #endregion



    /// <summary>
    /// Holds a sharing record: system, company and user identifiers, a byte-array token hash,
    /// creation, expiry and confirmation timestamps, the confirming IP, a revoked flag and a
    /// confirmation number. The DateTime values are stored as given, and their Kind is never
    /// converted or checked here. The known types let the related AspNetUser and Company objects
    /// travel with the record.
    /// </summary>
    [DataContract( IsReference = true )]
    [KnownType(typeof(AspNetUser))]
    [KnownType(typeof(Company))]
    public class ExternalSharing : BaseEntityModel
    {
        #region Primitive Properties

        private long _externalSharingID;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "EXTERNALSHARINGID")]
        public long ExternalSharingID
        {
            get { return _externalSharingID; }
            set 
            { 
                SetProperty(ref _externalSharingID, value); 
            }
        }
    
        private string _systemID;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "SYSTEMID")]
        public string SystemID
        {
            get { return _systemID; }
            set 
            { 
                SetProperty(ref _systemID, value); 
            }
        }
    
        private int _companyID;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get { return _companyID; }
            set 
            { 
                SetProperty(ref _companyID, value); 
            }
        }
    
        private string _userID;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "USERID")]
        public string UserID
        {
            get { return _userID; }
            set 
            { 
                SetProperty(ref _userID, value); 
            }
        }
    
        private byte[] _tokenHash;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "TOKENHASH")]
        public byte[] TokenHash
        {
            get { return _tokenHash; }
            set 
            { 
                SetProperty(ref _tokenHash, value); 
            }
        }
    
        private System.DateTime _expiresAtUtc;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "EXPIRESATUTC")]
        public System.DateTime ExpiresAtUtc
        {
            get { return _expiresAtUtc; }
            set 
            { 
                SetProperty(ref _expiresAtUtc, value); 
            }
        }

        /// <summary>
        /// The only nullable timestamp in this class. ExpiresAtUtc and CreatedAtUtc are plain
        /// DateTime values and stay DateTime.MinValue when never set.
        /// </summary>
        private Nullable<System.DateTime> _confirmedAtUtc;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CONFIRMEDATUTC")]
        public Nullable<System.DateTime> ConfirmedAtUtc
        {
            get { return _confirmedAtUtc; }
            set 
            { 
                SetProperty(ref _confirmedAtUtc, value); 
            }
        }
    
        private string _confirmedIp;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CONFIRMEDIP")]
        public string ConfirmedIp
        {
            get { return _confirmedIp; }
            set 
            { 
                SetProperty(ref _confirmedIp, value); 
            }
        }
    
        private System.DateTime _createdAtUtc;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CREATEDATUTC")]
        public System.DateTime CreatedAtUtc
        {
            get { return _createdAtUtc; }
            set 
            { 
                SetProperty(ref _createdAtUtc, value); 
            }
        }
    
        private string _createdBy;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CREATEDBY")]
        public string CreatedBy
        {
            get { return _createdBy; }
            set 
            { 
                SetProperty(ref _createdBy, value); 
            }
        }
    
        /// <summary>
        /// Stored independently of ExpiresAtUtc. This class never combines the two into a validity
        /// check.
        /// </summary>
        private bool _isRevoked;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "ISREVOKED")]
        public bool IsRevoked
        {
            get { return _isRevoked; }
            set 
            { 
                SetProperty(ref _isRevoked, value); 
            }
        }

        /// <summary>
        /// A plain int. This class assigns no meaning to particular values.
        /// </summary>
        private int _confirmation;
        [DataMember]
        [global::System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CONFIRMATION")]
        public int Confirmation
        {
            get { return _confirmation; }
            set 
            { 
                SetProperty(ref _confirmation, value); 
            }
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// The related user and company objects are kept separate from the UserID and CompanyID
        /// scalars. Nothing here keeps a reference and its key in step.
        /// </summary>
        [DataMember]
        public virtual AspNetUser AspNetUser { get; set; }

        [DataMember]
        public virtual Company Company { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves both navigation properties null and every field at its type default.
        /// </summary>
        public ExternalSharing()
        {        
        }

        #endregion
    }

}
