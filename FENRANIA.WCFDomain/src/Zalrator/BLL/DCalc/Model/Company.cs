/*
 * Represents a company record that travels over a WCF data contract together with its related
 * records: products, members, parameters, orders and more. Scalar fields are written through the
 * base class's SetProperty. The related collections start empty when the constructor runs. After
 * deserialization, three of those collections are rebuilt as observable collections. Several
 * read-only properties pull service settings out of CompanyParameters by code, returning an empty
 * string when no match exists. The computed properties carry no [DataMember], so they are not
 * serialized and are recomputed from the collections on whichever side reads them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using FENRANIA.Localization;
using Svg.FilterEffects;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference = true makes the serializer keep object identity, so a Company and the
    /// CompanyMember or CompanyParameter pointing back to it are written once instead of recursing.
    /// The KnownType list lets the serializer resolve each related entity type found in the graph.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(OptimizingProduct))]
    [KnownType(typeof(CompanyMember))]
    [KnownType(typeof(ProductGroup))]
    [KnownType(typeof(ProductVendor))]
    [KnownType(typeof(CompanyParameter))]
    [KnownType(typeof(ProductSet))]
    [KnownType(typeof(Order))]
    [KnownType(typeof(RegistrationCode))]
    [KnownType(typeof(OptimizingProductSchema))]
    [KnownType(typeof(ProductPropertyPriceList))]
    [KnownType(typeof(CompanyRegion))]

    [KnownType(typeof(PurchaseOrder))]
    [KnownType(typeof(ApiSetting))]

    [KnownType(typeof(OptimizingProductBasket))]
    [KnownType(typeof(SalesRepresentative))]
    [KnownType(typeof(ExternalSharing))]
    public class Company : BaseEntityModel
    {
        #region PrivateFields

        /// <summary>
        /// Backing fields for the [DataMember] properties below; every setter assigns through
        /// SetProperty rather than writing the field directly.
        /// </summary>
        private int _companyID;
        private string _companyName;
        private string _companyStreet;
        private string _companyCity;
        private string _companyPostalCode;
        private string _companyVATID;
        private string _companyTel;
        private string _companyEmail;
        private int? _licenceType;
        private string _companyWebsiteURL;
        private string _companyLogoURL;
        private bool? _isCompanyLogoPublished;
        private string _smallCompanyLogoURL;
        private decimal? _contractPrice;
        private string _countryCode;
        private bool? _inVIES;
        private string _contractPriceCurrencyID;
        private string _companyCode;


        #endregion PrivateFields

        /// <summary>
        /// DataContractSerializer does not run constructors, so these empty collections exist only
        /// for instances created in code, not for deserialized ones.
        /// </summary>
        public Company()
        {
            // BeforeInitialize runs before any collection is assigned, so whatever it does sees
            // all relation properties still unset.
            BeforeInitialize();

            OptimizingProducts = new DataCollection<OptimizingProduct>();
            CompanyMembers = new DataCollection<CompanyMember>();
            ProductGroups = new DataCollection<ProductGroup>();
            ProductVendors = new DataCollection<ProductVendor>();
            CompanyParameters = new DataCollection<CompanyParameter>();
            ProductSets = new DataCollection<ProductSet>();
            Orders = new DataCollection<Order>();
            RegistrationCodes = new DataCollection<RegistrationCode>();
            OptimizingProductSchemas = new DataCollection<OptimizingProductSchema>();
            ProductPropertyPriceLists = new DataCollection<ProductPropertyPriceList>();
            CompanyRegions = new DataCollection<CompanyRegion>();

            PurchaseOrders = new DataCollection<PurchaseOrder>();
            ApiSettings = new DataCollection<ApiSetting>();

            OptimizingProductBaskets = new DataCollection<OptimizingProductBasket>();
            SalesRepresentatives = new DataCollection<SalesRepresentative>();
            ExternalSharings = new DataCollection<ExternalSharing>();
        }

        #region Properties

        /// <summary>
        /// This value is also the filter key in the ServiceURL_* and Service_* getters, which only
        /// accept parameters carrying the same CompanyID.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get { return _companyID; }
            set { SetProperty(ref _companyID, value); }
        } // CompanyID

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYNAME")]
        public string CompanyName
        {
            get { return _companyName; }
            set { SetProperty(ref _companyName, value); }
        } // CompanyName

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYSTREET")]
        public string CompanyStreet
        {
            get { return _companyStreet; }
            set { SetProperty(ref _companyStreet, value); }
        } // CompanyStreet

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYCITY")]
        public string CompanyCity
        {
            get { return _companyCity; }
            set { SetProperty(ref _companyCity, value); }
        } // CompanyCity

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYPOSTALCODE")]
        public string CompanyPostalCode
        {
            get { return _companyPostalCode; }
            set { SetProperty(ref _companyPostalCode, value); }
        } // CompanyPostalCode

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYVATID")]
        public string CompanyVATID
        {
            get { return _companyVATID; }
            set { SetProperty(ref _companyVATID, value); }
        } // CompanyVATID

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYTEL")]
        public string CompanyTel
        {
            get { return _companyTel; }
            set { SetProperty(ref _companyTel, value); }
        } // CompanyTel

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYEMAIL")]
        public string CompanyEmail
        {
            get { return _companyEmail; }
            set { SetProperty(ref _companyEmail, value); }
        } // CompanyEmail

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "LICENCETYPE")]
        public int? LicenceType
        {
            get { return _licenceType; }
            set { SetProperty(ref _licenceType, value); }
        } // LicenceType

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYWEBSITEURL")]
        public string CompanyWebsiteURL
        {
            get { return _companyWebsiteURL; }
            set { SetProperty(ref _companyWebsiteURL, value); }
        } // CompanyWebsiteURL

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYLOGOURL")]
        public string CompanyLogoURL
        {
            get { return _companyLogoURL; }
            set { SetProperty(ref _companyLogoURL, value); }
        } // CompanyLogoURL

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ISCOMPANYLOGOPUBLISHED")]
        public bool? IsCompanyLogoPublished
        {
            get { return _isCompanyLogoPublished; }
            set { SetProperty(ref _isCompanyLogoPublished, value); }
        } // IsCompanyLogoPublished

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SMALLCOMPANYLOGOURL")]
        public string SmallCompanyLogoURL
        {
            get { return _smallCompanyLogoURL; }
            set { SetProperty(ref _smallCompanyLogoURL, value); }
        } // SmallCompanyLogoURL

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CONTRACTPRICE")]
        public decimal? ContractPrice
        {
            get { return _contractPrice; }
            set { SetProperty(ref _contractPrice, value); }
        } // ContractPrice

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COUNTRYCODE")]
        public string CountryCode
        {
            get { return _countryCode; }
            set { SetProperty(ref _countryCode, value); }
        } // CountryCode

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "INVIES")]
        public bool? InVIES
        {
            get { return _inVIES; }
            set { SetProperty(ref _inVIES, value); }
        } // InVIES

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CONTRACTPRICECURRENCYID")]
        public string ContractPriceCurrencyID
        {
            get { return _contractPriceCurrencyID; }
            set { SetProperty(ref _contractPriceCurrencyID, value); }
        } // ContractPriceCurrencyID

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYCODE")]
        public string CompanyCode
        {
            get { return _companyCode; }
            set { SetProperty(ref _companyCode, value); }
        } // CompanyCode
        #endregion Properties


        #region RelationProperties

        /// <summary>
        /// Declared as ICollection, so any collection type can be stored here; OnDeserializedMehtod
        /// relies on that to swap in ObservableCollection instances.
        /// </summary>
        [DataMember]
        public virtual ICollection<OptimizingProduct> OptimizingProducts { get; set; }

        [DataMember]
        public virtual ICollection<CompanyMember> CompanyMembers { get; set; }

        [DataMember]
        public virtual ICollection<ProductGroup> ProductGroups { get; set; }

        [DataMember]
        public virtual ICollection<ProductVendor> ProductVendors { get; set; }

        [DataMember]
        public virtual ICollection<CompanyParameter> CompanyParameters { get; set; }

        [DataMember]
        public virtual ICollection<ProductSet> ProductSets { get; set; }

        [DataMember]
        public virtual ICollection<Order> Orders { get; set; }

        [DataMember]
        public virtual ICollection<RegistrationCode> RegistrationCodes { get; set; }

        [DataMember]
        public virtual ICollection<OptimizingProductSchema> OptimizingProductSchemas { get; set; }

        [DataMember]
        public virtual ICollection<ProductPropertyPriceList> ProductPropertyPriceLists { get; set; }

        [DataMember]
        public virtual ICollection<CompanyRegion> CompanyRegions { get; set; }

        [DataMember]
        public virtual ICollection<PurchaseOrder> PurchaseOrders { get; set; }

        [DataMember]
        public virtual ICollection<ApiSetting> ApiSettings { get; set; }
        
        [DataMember]
        public virtual ICollection<OptimizingProductBasket> OptimizingProductBaskets { get; set; }

        [DataMember]
        public virtual ICollection<SalesRepresentative> SalesRepresentatives { get; set; }

        [DataMember]
        public virtual ICollection<ExternalSharing> ExternalSharings { get; set; }
        #endregion RelationProperties

        #region EntityNavigator

        // This Action's Call During Deserialization from WCF Service Side.
        // Deserialized PolyType Collection of Some Navigaitonal Properties.
        [System.Runtime.Serialization.OnDeserialized]
        public void OnDeserializedMehtod(StreamingContext context)
        {
            // Runs after the deserializer has filled the object, so the instance already holds the
            // incoming items. The null checks matter because a collection missing from the payload
            // stays null (no constructor ran). Each list is copied with ToList before wrapping,
            // keeping item order. Only these three collections are replaced; the rest keep
            // whatever type the deserializer produced.
            if (OptimizingProducts != null)
                OptimizingProducts = new ObservableCollection<OptimizingProduct>(OptimizingProducts.ToList());

            if (OptimizingProductSchemas != null)
                OptimizingProductSchemas = new ObservableCollection<OptimizingProductSchema>(OptimizingProductSchemas.ToList());

            if (ProductSets != null)
                ProductSets = new ObservableCollection<ProductSet>(ProductSets.ToList());
        }
        #endregion EntityNavigator

        public string ServiceURL_Properties
        {
            get
            {
                // Matching needs both an equal CompanyID and an exact, case-sensitive code. If
                // several parameters match, the first in collection order wins. Example: on
                // company 5, a parameter {CompanyID 5, code SERVICE_URL_PROPERTIES} returns its
                // value, while the same code with CompanyID 0 is skipped and yields an empty
                // string. A null CompanyParameters makes Where throw ArgumentNullException.
                var result = CompanyParameters.Where(v =>
                                                            v.CompanyID == CompanyID &&
                                                            v.CompanyParameterCode == "SERVICE_URL_PROPERTIES")
                    .FirstOrDefault();
                // A missing parameter yields string.Empty rather than null, so callers cannot tell
                // "not configured" from a parameter stored with an empty value.
                if (result == null)
                    return string.Empty;
                return result.CompanyParameterValue;
            }


        }
        public string ServiceURL_PriceList
        {
            get
            {
                // Same lookup as ServiceURL_Properties, keyed on SERVICE_URL_PRICELIST, with the
                // same first-match, empty-string and null-collection behaviour.
                var result = CompanyParameters.Where(v =>
                                                            v.CompanyID == CompanyID &&
                                                            v.CompanyParameterCode == "SERVICE_URL_PRICELIST")
                    .FirstOrDefault();
                if (result == null)
                    return string.Empty;
                return result.CompanyParameterValue;
            }


        }
        public string ServiceURL_Token
        {
            get
            {
                // Same lookup pattern, keyed on SERVICE_URL_TOKEN.
                var result = CompanyParameters.Where(v =>
                                                            v.CompanyID == CompanyID &&
                                                            v.CompanyParameterCode == "SERVICE_URL_TOKEN")
                    .FirstOrDefault();
                if (result == null)
                    return string.Empty;
                return result.CompanyParameterValue;
            }
        }

        public string Service_UserName
        {
            get
            {
                // Same lookup pattern, keyed on SERVICE_USERNAME.
                var result = CompanyParameters.Where(v =>
                                                            v.CompanyID == CompanyID &&
                                                            v.CompanyParameterCode == "SERVICE_USERNAME")
                    .FirstOrDefault();
                if (result == null)
                    return string.Empty;
                return result.CompanyParameterValue;
            }
        }

        public string Service_Password
        {
            get
            {
                // Same lookup pattern, keyed on SERVICE_PASSWORD; the value is returned exactly as
                // stored in CompanyParameterValue.
                var result = CompanyParameters.Where(v =>
                                                     v.CompanyID == CompanyID &&
                                                     v.CompanyParameterCode == "SERVICE_PASSWORD")
                    .FirstOrDefault();
                if (result == null)
                    return string.Empty;
                return result.CompanyParameterValue;
            }
        }

        /// <summary>
        /// Builds a new list on every read, so edits to the returned list do not touch
        /// OptimizingProducts. OrderBy uses the default string comparer, which places null names
        /// first, and it is stable, so equal names keep their original relative order. A null
        /// OptimizingProducts makes OrderBy throw ArgumentNullException.
        /// </summary>
        public List<OptimizingProduct> OptimizingProductsSorted
        {
            get { return OptimizingProducts.OrderBy(s => s.OptimizingProductName).ToList(); }
        }
    }
} // Zalrator.BLL.DCalc.Model
