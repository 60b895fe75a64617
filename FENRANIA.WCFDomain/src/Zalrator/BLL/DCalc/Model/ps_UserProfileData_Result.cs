/*
 * Holds one user profile record: a next number, a document Guid, a company ID, a validity end
 * date, the company's name, address, telephone, VAT ID and e-mail, and five optional role flags.
 * Every value-typed member is Nullable, so each can carry null independently of the others.
 * Properties keep their values in private fields and send writes through the base class's
 * SetProperty with the property name as a literal, and none of them depends on another.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference = true makes the serializer emit an identifier for this object and a reference
    /// for repeat occurrences, so a profile object reached twice in one graph is written only once.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ps_UserProfileData_Result : BaseEntityModel
    {

        #region Primitive Properties
    
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "NEXTNO")]
        public Nullable<int> NextNo
        {
            get { return _nextNo; }
            set { SetProperty(ref _nextNo, value, "NextNo"); }
        }
        /// <summary>
        /// NextNo is only stored here; this class does not increment it or reserve numbers.
        /// </summary>
        private Nullable<int> _nextNo;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DMDDOCUMENTID")]
        public Nullable<System.Guid> DmdDocumentID
        {
            get { return _dmdDocumentID; }
            set { SetProperty(ref _dmdDocumentID, value, "DmdDocumentID"); }
        }
        /// <summary>
        /// DmdDocumentID may be null here, whereas the member of the same name in
        /// ps_RptUserOffers_Result is a plain Guid. Code that moves values between the two must
        /// decide what a null becomes, for example Guid.Empty.
        /// </summary>
        private Nullable<System.Guid> _dmdDocumentID;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYID")]
        public Nullable<int> CompanyID
        {
            get { return _companyID; }
            set { SetProperty(ref _companyID, value, "CompanyID"); }
        }
        private Nullable<int> _companyID;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "VALIDTO")]
        public Nullable<System.DateTime> ValidTo
        {
            get { return _validTo; }
            set { SetProperty(ref _validTo, value, "ValidTo"); }
        }
        /// <summary>
        /// ValidTo is a Nullable&lt;DateTime&gt; that this class never compares with the current
        /// time, and the class gives no meaning to a null value.
        /// </summary>
        private Nullable<System.DateTime> _validTo;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYNAME")]
        public string CompanyName
        {
            get { return _companyName; }
            set { SetProperty(ref _companyName, value, "CompanyName"); }
        }
        private string _companyName;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYCITY")]
        public string CompanyCity
        {
            get { return _companyCity; }
            set { SetProperty(ref _companyCity, value, "CompanyCity"); }
        }
        private string _companyCity;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYSTREET")]
        public string CompanyStreet
        {
            get { return _companyStreet; }
            set { SetProperty(ref _companyStreet, value, "CompanyStreet"); }
        }
        /// <summary>
        /// The company address is split across CompanyCity, CompanyStreet and CompanyPostalCode,
        /// and the class does not join or check them.
        /// </summary>
        private string _companyStreet;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYPOSTALCODE")]
        public string CompanyPostalCode
        {
            get { return _companyPostalCode; }
            set { SetProperty(ref _companyPostalCode, value, "CompanyPostalCode"); }
        }
        private string _companyPostalCode;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYTEL")]
        public string CompanyTel
        {
            get { return _companyTel; }
            set { SetProperty(ref _companyTel, value, "CompanyTel"); }
        }
        private string _companyTel;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYVATID")]
        public string CompanyVATID
        {
            get { return _companyVATID; }
            set { SetProperty(ref _companyVATID, value, "CompanyVATID"); }
        }
        private string _companyVATID;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "SALESMANAGER")]
        public Nullable<bool> SalesManager
        {
            get { return _salesManager; }
            set { SetProperty(ref _salesManager, value, "SalesManager"); }
        }
        /// <summary>
        /// SalesManager and the four flags after it are Nullable&lt;bool&gt;, each with three
        /// states: true, false and null. For example, flag == true yields false for both false and
        /// null, so callers must test HasValue where that difference matters.
        /// </summary>
        private Nullable<bool> _salesManager;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "OPENUSER")]
        public Nullable<bool> OpenUser
        {
            get { return _openUser; }
            set { SetProperty(ref _openUser, value, "OpenUser"); }
        }
        private Nullable<bool> _openUser;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "SALESPERSONUSER")]
        public Nullable<bool> SalesPersonUser
        {
            get { return _salesPersonUser; }
            set { SetProperty(ref _salesPersonUser, value, "SalesPersonUser"); }
        }
        private Nullable<bool> _salesPersonUser;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DEVELOPERUSER")]
        public Nullable<bool> DeveloperUser
        {
            get { return _developerUser; }
            set { SetProperty(ref _developerUser, value, "DeveloperUser"); }
        }
        private Nullable<bool> _developerUser;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "CALCULATORUSER")]
        public Nullable<bool> CalculatorUser
        {
            get { return _calculatorUser; }
            set { SetProperty(ref _calculatorUser, value, "CalculatorUser"); }
        }
        private Nullable<bool> _calculatorUser;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYEMAIL")]
        public string CompanyEmail
        {
            get { return _companyEmail; }
            set { SetProperty(ref _companyEmail, value, "CompanyEmail"); }
        }
        /// <summary>
        /// CompanyEmail is a plain string that can be null or empty, and no format is enforced by
        /// this class.
        /// </summary>
        private string _companyEmail;



        #endregion

    }
}
