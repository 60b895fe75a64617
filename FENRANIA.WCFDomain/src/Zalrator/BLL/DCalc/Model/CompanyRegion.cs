/*
 * Holds one company region as a WCF data contract: its scalar fields, a link to its company and
 * its sales representatives. Every scalar setter goes through the base class SetProperty with the
 * property's own name, while the two navigation properties are plain auto-properties. IsReference
 * makes the serializer keep object identity, so a region, its company and its representatives can
 * refer to each other without duplicated nodes.
 */
#region

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FENRANIA.Localization;

#endregion

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))]
    [KnownType(typeof(SalesRepresentative))]
    public class CompanyRegion : BaseEntityModel
    {
        private int _companyRegionID;
        private string _regionName;
        private int? _companyID;
        private string _regionManagerUserName;
        private string _regionAssistantsUserName;
        private string _regionAssistantTel;

        /// <summary>
        /// Starts the collection empty so a new region can take representatives at once;
        /// DataContractSerializer does not run constructors, so after deserialization the
        /// collection holds whatever the payload carried, possibly null.
        /// </summary>
        public CompanyRegion()
        {
            BeforeInitialize();
            SalesRepresentatives = new DataCollection<SalesRepresentative>();

        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYREGIONID")]
        public int CompanyRegionID
        {
            get { return _companyRegionID; }
            set { SetProperty(ref _companyRegionID, value, "CompanyRegionID"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "REGIONNAME")]
        public string RegionName
        {
            get { return _regionName; }
            set { SetProperty(ref _regionName, value, "RegionName"); }
        }

        /// <summary>
        /// Nullable, so a region can exist with no company key set.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public int? CompanyID
        {
            get { return _companyID; }
            set { SetProperty(ref _companyID, value, "CompanyID"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "REGIONMANAGERUSERNAME")]
        public string RegionManagerUserName
        {
            get { return _regionManagerUserName; }
            set { SetProperty(ref _regionManagerUserName, value, "RegionManagerUserName"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "REGIONASSISTANTSUSERNAME")]
        public string RegionAssistantsUserName
        {
            get { return _regionAssistantsUserName; }
            set { SetProperty(ref _regionAssistantsUserName, value, "RegionAssistantsUserName"); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "REGIONASSISTANTTEL")]
        public string RegionAssistantTel
        {
            get { return _regionAssistantTel; }
            set { SetProperty(ref _regionAssistantTel, value, "RegionAssistantTel"); }
        }

        /// <summary>
        /// Unlike the scalar properties above, these setters skip SetProperty and just store the
        /// value.
        /// </summary>
        [DataMember]
        public virtual Company Company { get; set; }
        [DataMember]
        public virtual ICollection<SalesRepresentative> SalesRepresentatives { get; set; }

    }
}
