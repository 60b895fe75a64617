/*
 * Holds a flat roof-project record: an int id and string code, a class type name, a display name,
 * and the ids of a roof type and a company. It carries ids only, with no navigation objects or
 * collections, so related data has to be looked up by key. Each value writes through SetProperty
 * and uses a DataTranslation resource key as its label.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Localization = FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Has no KnownType entries because no member refers to another entity type.
    /// </summary>
    [DataContract(IsReference = true)]
    public class RoofProjectCpx : BaseEntityModel
    {
        /// <summary>
        /// Int key of the project. Separate from RoofProjectCode, which is a string.
        /// </summary>
        private int _roofProjectID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "ROOFPROJECTID")]
        public int RoofProjectID
        {
            get { return _roofProjectID; }
            set
            {
                SetProperty(ref _roofProjectID, value, "RoofProjectID");
            }
        }
    
        private string _roofProjectCode;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "ROOFPROJECTCODE")]
        public string RoofProjectCode
        {
            get { return _roofProjectCode; }
            set
            {
                SetProperty(ref _roofProjectCode, value, "RoofProjectCode");
            }
        }
    
        /// <summary>
        /// Stored as a plain string. Nothing here turns it into a type or checks it.
        /// </summary>
        private string _classTypeName;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "CLASSTYPENAME")]
        public string ClassTypeName
        {
            get { return _classTypeName; }
            set
            {
                SetProperty(ref _classTypeName, value, "ClassTypeName");
            }
        }
    
        private string _roofProjectName;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "ROOFPROJECTNAME")]
        public string RoofProjectName
        {
            get { return _roofProjectName; }
            set
            {
                SetProperty(ref _roofProjectName, value, "RoofProjectName");
            }
        }
    
        /// <summary>
        /// RoofTypeID and CompanyID are non-nullable ints, so an unset value reads as 0 rather than
        /// null.
        /// </summary>
        private int _roofTypeID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "ROOFTYPEID")]
        public int RoofTypeID
        {
            get { return _roofTypeID; }
            set
            {
                SetProperty(ref _roofTypeID, value, "RoofTypeID");
            }
        }
    
        /// <summary>
        /// An int company id only, without a Company navigation property as the other models have.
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
    }
}
