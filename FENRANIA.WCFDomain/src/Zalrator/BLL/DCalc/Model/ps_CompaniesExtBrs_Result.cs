/*
 * Carries one company row with extended details as a serializable data contract: ID, name,
 * address, VAT ID, phone, email, licence type, web and logo URLs, a logo publication flag, a
 * contract price with its currency, a country code, an InVIES flag and a company code. Every
 * property stores into its private field through the inherited SetProperty under its own name.
 * CompanyID is the only non-nullable value field; the other value types are Nullable, so a missing
 * value stays null rather than falling back to a default.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference = true)]
    public class ps_CompaniesExtBrs_Result : BaseEntityModel
    {
        /// <summary>
        /// Same int type as the CompanyID of ProductVendor, PropertyDef and PropertySchema, so a
        /// row here can be matched to those by ID.
        /// </summary>
        private int _companyID;
    	
        private string _companyName;
    	
        /// <summary>
        /// Street, city and postal code are kept as separate free strings, with no format check in
        /// this class.
        /// </summary>
        private string _companyStreet;
    	
        private string _companyCity;
    	
        private string _companyPostalCode;
    	
        /// <summary>
        /// Stored as given; this class neither validates nor normalises it.
        /// </summary>
        private string _companyVATID;
    	
        private string _companyTel;
    	
        private string _companyEmail;
    	
        /// <summary>
        /// A nullable int with no meaning given here to its values; null means no licence type was
        /// supplied.
        /// </summary>
        private System.Nullable<int> _licenceType;
    	
        private string _companyWebsiteURL;
    	
        /// <summary>
        /// The full and small logo URLs are held independently; setting one does not fill the
        /// other.
        /// </summary>
        private string _companyLogoURL;
    	
        private string _smallCompanyLogoURL;
    	
        /// <summary>
        /// A three-state flag that is true, false, or null when unknown, so a plain bool test needs
        /// HasValue or GetValueOrDefault first.
        /// </summary>
        private System.Nullable<bool> _isCompanyLogoPublished;
    	
        /// <summary>
        /// Paired with ContractPriceCurrencyID, since the amount alone carries no currency. Either
        /// one can be null without the other, for example a price of 100 with a null currency.
        /// </summary>
        private System.Nullable<decimal> _contractPrice;
    	
        /// <summary>
        /// A free string; no length or case rule is applied to it here.
        /// </summary>
        private string _countryCode;
    	
        /// <summary>
        /// Three-state like IsCompanyLogoPublished, so null is distinct from false.
        /// </summary>
        private System.Nullable<bool> _inVIES;
    	
        private string _contractPriceCurrencyID;
    	
        /// <summary>
        /// A string code kept alongside the int CompanyID; nothing here ties the two together.
        /// </summary>
        private string _companyCode;
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        [DataMember]
        public int CompanyID
        {
        	get { return _companyID; }
        	set { SetProperty(ref _companyID, value, "CompanyID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYNAME")]
        [DataMember]
        public string CompanyName
        {
        	get { return _companyName; }
        	set { SetProperty(ref _companyName, value, "CompanyName"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYSTREET")]
        [DataMember]
        public string CompanyStreet
        {
        	get { return _companyStreet; }
        	set { SetProperty(ref _companyStreet, value, "CompanyStreet"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYCITY")]
        [DataMember]
        public string CompanyCity
        {
        	get { return _companyCity; }
        	set { SetProperty(ref _companyCity, value, "CompanyCity"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYPOSTALCODE")]
        [DataMember]
        public string CompanyPostalCode
        {
        	get { return _companyPostalCode; }
        	set { SetProperty(ref _companyPostalCode, value, "CompanyPostalCode"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYVATID")]
        [DataMember]
        public string CompanyVATID
        {
        	get { return _companyVATID; }
        	set { SetProperty(ref _companyVATID, value, "CompanyVATID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYTEL")]
        [DataMember]
        public string CompanyTel
        {
        	get { return _companyTel; }
        	set { SetProperty(ref _companyTel, value, "CompanyTel"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYEMAIL")]
        [DataMember]
        public string CompanyEmail
        {
        	get { return _companyEmail; }
        	set { SetProperty(ref _companyEmail, value, "CompanyEmail"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "LICENCETYPE")]
        [DataMember]
        public System.Nullable<int> LicenceType
        {
        	get { return _licenceType; }
        	set { SetProperty(ref _licenceType, value, "LicenceType"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYWEBSITEURL")]
        [DataMember]
        public string CompanyWebsiteURL
        {
        	get { return _companyWebsiteURL; }
        	set { SetProperty(ref _companyWebsiteURL, value, "CompanyWebsiteURL"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYLOGOURL")]
        [DataMember]
        public string CompanyLogoURL
        {
        	get { return _companyLogoURL; }
        	set { SetProperty(ref _companyLogoURL, value, "CompanyLogoURL"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "SMALLCOMPANYLOGOURL")]
        [DataMember]
        public string SmallCompanyLogoURL
        {
        	get { return _smallCompanyLogoURL; }
        	set { SetProperty(ref _smallCompanyLogoURL, value, "SmallCompanyLogoURL"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "ISCOMPANYLOGOPUBLISHED")]
        [DataMember]
        public System.Nullable<bool> IsCompanyLogoPublished
        {
        	get { return _isCompanyLogoPublished; }
        	set { SetProperty(ref _isCompanyLogoPublished, value, "IsCompanyLogoPublished"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "CONTRACTPRICE")]
        [DataMember]
        public System.Nullable<decimal> ContractPrice
        {
        	get { return _contractPrice; }
        	set { SetProperty(ref _contractPrice, value, "ContractPrice"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COUNTRYCODE")]
        [DataMember]
        public string CountryCode
        {
        	get { return _countryCode; }
        	set { SetProperty(ref _countryCode, value, "CountryCode"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "INVIES")]
        [DataMember]
        public System.Nullable<bool> InVIES
        {
        	get { return _inVIES; }
        	set { SetProperty(ref _inVIES, value, "InVIES"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "CONTRACTPRICECURRENCYID")]
        [DataMember]
        public string ContractPriceCurrencyID
        {
        	get { return _contractPriceCurrencyID; }
        	set { SetProperty(ref _contractPriceCurrencyID, value, "ContractPriceCurrencyID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYCODE")]
        [DataMember]
        public string CompanyCode
        {
        	get { return _companyCode; }
        	set { SetProperty(ref _companyCode, value, "CompanyCode"); }
        }
    }
}
