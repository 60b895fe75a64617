/*
 * Holds a sales representative of a company: an int id, the company id, the representative's
 * company name and personal name, contact details, an active flag, a description and an optional
 * region id. Navigation properties carry the company and the region. Each scalar writes through
 * SetProperty and uses a DataTranslation resource key as its label.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Localization = FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference keeps shared Company and CompanyRegion objects written once per serialized
    /// graph. The KnownType entries name those two types.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))]
    [KnownType(typeof(CompanyRegion))]
    public class SalesRepresentative : BaseEntityModel
    {
        /// <summary>
        /// Int key of the representative.
        /// </summary>
        private int _salesRepresentativeID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "SALESREPRESENTATIVEID")]
        public int SalesRepresentativeID
        {
            get { return _salesRepresentativeID; }
            set
            {
                SetProperty(ref _salesRepresentativeID, value, "SalesRepresentativeID");
            }
        }
    
        /// <summary>
        /// Required company id, non-nullable. It is not synced with the Company navigation property
        /// below.
        /// </summary>
        private int _companyID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                SetProperty(ref _companyID, value, "CompanyID");
            }
        }
    
        /// <summary>
        /// A company name held as its own string beside CompanyID. It is not derived from the
        /// Company object.
        /// </summary>
        private string _salesRepresentativeCompanyName;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "SALESREPRESENTATIVECOMPANYNAME")]
        public string SalesRepresentativeCompanyName
        {
            get { return _salesRepresentativeCompanyName; }
            set
            {
                SetProperty(ref _salesRepresentativeCompanyName, value, "SalesRepresentativeCompanyName");
            }
        }
    
        private string _salesRepresentativeName;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "SALESREPRESENTATIVENAME")]
        public string SalesRepresentativeName
        {
            get { return _salesRepresentativeName; }
            set
            {
                SetProperty(ref _salesRepresentativeName, value, "SalesRepresentativeName");
            }
        }
    
        /// <summary>
        /// Telephone and Email are free strings with no format check in this class.
        /// </summary>
        private string _telephone;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "TELEPHONE")]
        public string Telephone
        {
            get { return _telephone; }
            set
            {
                SetProperty(ref _telephone, value, "Telephone");
            }
        }
    
        private string _email;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "EMAIL")]
        public string Email
        {
            get { return _email; }
            set
            {
                SetProperty(ref _email, value, "Email");
            }
        }
    
        /// <summary>
        /// A non-nullable bool, so a new instance reads false until Active is set to true.
        /// </summary>
        private bool _active;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "ACTIVE")]
        public bool Active
        {
            get { return _active; }
            set
            {
                SetProperty(ref _active, value, "Active");
            }
        }
    
        private string _description;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "DESCRIPTION")]
        public string Description
        {
            get { return _description; }
            set
            {
                SetProperty(ref _description, value, "Description");
            }
        }
    
        /// <summary>
        /// Nullable, so null means the representative has no region. CompanyRegion should then also
        /// be null, though this class does not enforce it.
        /// </summary>
        private Nullable<int> _companyRegionID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "COMPANYREGIONID")]
        public Nullable<int> CompanyRegionID
        {
            get { return _companyRegionID; }
            set
            {
                SetProperty(ref _companyRegionID, value, "CompanyRegionID");
            }
        }

        /// <summary>
        /// Navigation to the owning company, serialized with the record.
        /// </summary>
        [DataMember]
        public virtual Company Company { get; set; }

        /// <summary>
        /// Navigation to the optional region that matches CompanyRegionID.
        /// </summary>
        [DataMember]
        public virtual CompanyRegion CompanyRegion { get; set; }
    }
}
