/*
 * Holds one record that joins a product, identified by a Guid, a code and a name, with a material
 * definition, identified by two integer IDs and a code, plus two class strings. Each property
 * keeps its value in a private backing field and sends every write through the base class's
 * SetProperty, passing the field by reference and the property name as a literal. The type has no
 * logic of its own: it is data moved by serialization and labelled through localized display
 * names.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer write an identifier for this instance and
    /// only a reference on later occurrences in the same graph, so one object reached twice is
    /// serialized once.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ps_ProductTypeCpxDescription_Result : BaseEntityModel
    {

        #region Primitive Properties
    
        /// <summary>
        /// Every DataMember is serialized, and with no Order set the serializer writes members
        /// alphabetically by name, after base class members. The Display Name is a resource key
        /// that DisplayAttribute resolves as a static property of DataTranslation to obtain the
        /// label.
        /// </summary>
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "OPTIMIZINGPRODUCTCODE")]
        public string OptimizingProductCode
        {
            get { return _optimizingProductCode; }
            // The third argument is a plain string that the compiler does not keep in step with
            // the property name, so renaming one without the other leaves them different.
            set { SetProperty(ref _optimizingProductCode, value, "OptimizingProductCode"); }
        }
        private string _optimizingProductCode;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "OPTIMIZINGPRODUCTNAME")]
        public string OptimizingProductName
        {
            get { return _optimizingProductName; }
            set { SetProperty(ref _optimizingProductName, value, "OptimizingProductName"); }
        }
        private string _optimizingProductName;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public System.Guid OptimizingProductID
        {
            get { return _optimizingProductID; }
            set { SetProperty(ref _optimizingProductID, value, "OptimizingProductID"); }
        }
        /// <summary>
        /// Guid is a value type, so an instance that never had this set holds Guid.Empty rather
        /// than null.
        /// </summary>
        private System.Guid _optimizingProductID;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DMDMATERIALDEFINITIONID")]
        public int DmdMaterialDefinitionID
        {
            get { return _dmdMaterialDefinitionID; }
            set { SetProperty(ref _dmdMaterialDefinitionID, value, "DmdMaterialDefinitionID"); }
        }
        /// <summary>
        /// Both integer IDs default to 0 when never assigned, and such a 0 cannot be told apart
        /// from an assigned 0.
        /// </summary>
        private int _dmdMaterialDefinitionID;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DMDMATERIALDEFINITIONTYPEID")]
        public int DmdMaterialDefinitionTypeID
        {
            get { return _dmdMaterialDefinitionTypeID; }
            set { SetProperty(ref _dmdMaterialDefinitionTypeID, value, "DmdMaterialDefinitionTypeID"); }
        }
        private int _dmdMaterialDefinitionTypeID;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "OPTIMIZATIONCLASS")]
        public string OptimizationClass
        {
            get { return _optimizationClass; }
            set { SetProperty(ref _optimizationClass, value, "OptimizationClass"); }
        }
        private string _optimizationClass;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "RESULTCLASSNAME")]
        public string ResultClassName
        {
            get { return _resultClassName; }
            set { SetProperty(ref _resultClassName, value, "ResultClassName"); }
        }
        private string _resultClassName;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "MATERIALDEFINITIONCODE")]
        public string MaterialDefinitionCode
        {
            get { return _materialDefinitionCode; }
            set { SetProperty(ref _materialDefinitionCode, value, "MaterialDefinitionCode"); }
        }
        private string _materialDefinitionCode;



        #endregion

    }
}
