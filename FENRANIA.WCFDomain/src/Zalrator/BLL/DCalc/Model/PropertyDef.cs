/*
 * Defines a property for a company as a serializable data contract: a numeric ID, a code, a
 * display name and the owning company ID. PropertyDefValue and PropertySchemaLink rows carry a
 * PropertyDefID of the same int type that refers to this ID.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference = true)]
    public class PropertyDef : BaseEntityModel
    {
        /// <summary>
        /// An int key that reads 0 until assigned, so a new object and a loaded one can be told
        /// apart only by its value.
        /// </summary>
        private int _propertyDefID;
    	
        private string _propertyDefCode;
    	
        private string _propertyDefName;
    	
        /// <summary>
        /// Non-nullable, so every definition carries one company ID, which is 0 when none has been
        /// set.
        /// </summary>
        private int _companyID;
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYDEFID")]
        [DataMember]
        public int PropertyDefID
        {
        	get { return _propertyDefID; }
        	set { SetProperty(ref _propertyDefID, value, "PropertyDefID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYDEFCODE")]
        [DataMember]
        public string PropertyDefCode
        {
        	get { return _propertyDefCode; }
        	set { SetProperty(ref _propertyDefCode, value, "PropertyDefCode"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYDEFNAME")]
        [DataMember]
        public string PropertyDefName
        {
        	get { return _propertyDefName; }
        	set { SetProperty(ref _propertyDefName, value, "PropertyDefName"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        [DataMember]
        public int CompanyID
        {
        	get { return _companyID; }
        	set { SetProperty(ref _companyID, value, "CompanyID"); }
        }

    }
}
