/*
 * Holds one value of a property definition as a serializable data contract: its own ID, the
 * PropertyDefID of the definition it belongs to, a code and a name. Only the ID of the definition
 * is held, with no navigation object, so loading the definition itself is left to the caller.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference = true)]
    public class PropertyDefValue : BaseEntityModel
    {
        private int _propertyDefValueID;
    	
        /// <summary>
        /// A plain int link to PropertyDef.PropertyDefID; nothing here checks that the definition
        /// exists.
        /// </summary>
        private int _propertyDefID;
    	
        /// <summary>
        /// The code and the name are independent strings; changing one does not touch the other.
        /// </summary>
        private string _propertyDefValueCode;
    	
        private string _propertyDefValueName;
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYDEFVALUEID")]
        [DataMember]
        public int PropertyDefValueID
        {
        	get { return _propertyDefValueID; }
        	set { SetProperty(ref _propertyDefValueID, value, "PropertyDefValueID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYDEFID")]
        [DataMember]
        public int PropertyDefID
        {
        	get { return _propertyDefID; }
        	set { SetProperty(ref _propertyDefID, value, "PropertyDefID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYDEFVALUECODE")]
        [DataMember]
        public string PropertyDefValueCode
        {
        	get { return _propertyDefValueCode; }
        	set { SetProperty(ref _propertyDefValueCode, value, "PropertyDefValueCode"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYDEFVALUENAME")]
        [DataMember]
        public string PropertyDefValueName
        {
        	get { return _propertyDefValueName; }
        	set { SetProperty(ref _propertyDefValueName, value, "PropertyDefValueName"); }
        }
    }
}
