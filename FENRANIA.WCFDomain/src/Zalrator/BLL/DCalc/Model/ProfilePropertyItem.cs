/*
 * Carries one name/value pair of profile properties as a serializable data contract. Both parts
 * are plain strings stored through the inherited SetProperty.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference = true)]
    public class ProfilePropertyItem : BaseEntityModel
    {
        private string _propertyName;
    	
        /// <summary>
        /// Stored as text whatever it represents, so callers convert it themselves; it is null
        /// until set.
        /// </summary>
        private string _propertyValue;
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYNAME")]
        [DataMember]
        public string PropertyName
        {
        	get { return _propertyName; }
        	set { SetProperty(ref _propertyName, value, "PropertyName"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYVALUE")]
        [DataMember]
        public string PropertyValue
        {
        	get { return _propertyValue; }
        	set { SetProperty(ref _propertyValue, value, "PropertyValue"); }
        }

    }
}
