/*
 * Names a property schema owned by a company as a serializable data contract. PropertySchemaLink
 * rows carry the same int PropertySchemaID alongside a PropertyDefID, which ties definitions to a
 * schema.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference = true)]
    public class PropertySchema : BaseEntityModel
    {
        private int _propertySchemaID;
    	
        /// <summary>
        /// A non-nullable company link that reads 0 until assigned; no Company navigation object is
        /// serialized with the schema.
        /// </summary>
        private int _companyID;
    	
        private string _propertySchemaName;
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYSCHEMAID")]
        [DataMember]
        public int PropertySchemaID
        {
        	get { return _propertySchemaID; }
        	set { SetProperty(ref _propertySchemaID, value, "PropertySchemaID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        [DataMember]
        public int CompanyID
        {
        	get { return _companyID; }
        	set { SetProperty(ref _companyID, value, "CompanyID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYSCHEMANAME")]
        [DataMember]
        public string PropertySchemaName
        {
        	get { return _propertySchemaName; }
        	set { SetProperty(ref _propertySchemaName, value, "PropertySchemaName"); }
        }

    }
}
