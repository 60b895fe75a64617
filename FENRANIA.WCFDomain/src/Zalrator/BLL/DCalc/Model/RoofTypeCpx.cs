/*
 * Holds a roof type as an int id, a string code and a display name. It has no navigation
 * properties. Each value writes through SetProperty and uses a DataTranslation resource key as its
 * label.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Localization = FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public class RoofTypeCpx : BaseEntityModel
    {
        /// <summary>
        /// Int key. Non-nullable, so an unset instance reads 0.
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
        /// RoofTypeCode and RoofTypeName are independent strings with no uniqueness or format check
        /// here.
        /// </summary>
        private string _roofTypeCode;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "ROOFTYPECODE")]
        public string RoofTypeCode
        {
            get { return _roofTypeCode; }
            set
            {
                SetProperty(ref _roofTypeCode, value, "RoofTypeCode");
            }
        }
    
        private string _roofTypeName;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "ROOFTYPENAME")]
        public string RoofTypeName
        {
            get { return _roofTypeName; }
            set
            {
                SetProperty(ref _roofTypeName, value, "RoofTypeName");
            }
        }
    }
}
