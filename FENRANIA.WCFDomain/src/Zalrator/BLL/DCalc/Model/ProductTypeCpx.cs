/*
 * Describes a product type as a serializable data contract: an integer type ID, a display name and
 * a string of the products it includes, each stored through the inherited SetProperty under its
 * own name.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference = true)]
    public class ProductTypeCpx : BaseEntityModel
    {
        private int _dmdMaterialDefinitionTypeID;
    	
        private string _productTypeName;
    	
        /// <summary>
        /// Kept as a single string. This class does not parse or split it, so any list format is
        /// set by whoever fills it.
        /// </summary>
        private string _productsIncluded;
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONTYPEID")]
        [DataMember]
        public int DmdMaterialDefinitionTypeID
        {
        	get { return _dmdMaterialDefinitionTypeID; }
        	set { SetProperty(ref _dmdMaterialDefinitionTypeID, value, "DmdMaterialDefinitionTypeID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTTYPENAME")]
        [DataMember]
        public string ProductTypeName
        {
        	get { return _productTypeName; }
        	set { SetProperty(ref _productTypeName, value, "ProductTypeName"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSINCLUDED")]
        [DataMember]
        public string ProductsIncluded
        {
        	get { return _productsIncluded; }
        	set { SetProperty(ref _productsIncluded, value, "ProductsIncluded"); }
        }

    }
}
