/*
 * Joins a PropertySchema to a PropertyDef by their two int IDs as a serializable data contract,
 * with an extra integer Number on each link.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference = true)]
    public class PropertySchemaLink : BaseEntityModel
    {
        private int _propertySchemaID;
    	
        private int _propertyDefID;
    	
        /// <summary>
        /// A plain int that defaults to 0; this class applies no range or uniqueness rule to it
        /// within a schema.
        /// </summary>
        private int _number;
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYSCHEMAID")]
        [DataMember]
        public int PropertySchemaID
        {
        	get { return _propertySchemaID; }
        	set { SetProperty(ref _propertySchemaID, value, "PropertySchemaID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYDEFID")]
        [DataMember]
        public int PropertyDefID
        {
        	get { return _propertyDefID; }
        	set { SetProperty(ref _propertyDefID, value, "PropertyDefID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "NUMBER")]
        [DataMember]
        public int Number
        {
        	get { return _number; }
        	set { SetProperty(ref _number, value, "Number"); }
        }

    }
}
