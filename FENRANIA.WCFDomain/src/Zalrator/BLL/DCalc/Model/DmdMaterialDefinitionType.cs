/*
 * Names one kind of material definition by id and code, and holds the definitions and optimizing
 * products of that kind. A new instance gets new DataCollection instances from the constructor,
 * while a deserialized instance has both collections rewrapped as ObservableCollection copies by
 * the OnDeserialized hook.
 */
using FENRANIA.Localization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Services.Common;
using System.Linq;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// DataServiceKey marks DmdMaterialDefinitionTypeID as the entity key for WCF Data Services.
    /// The key is given as a string, so renaming that property without changing the string breaks
    /// the key.
    /// </summary>
    [KnownType(typeof(DmdMaterialDefinition))]
    [KnownType(typeof(OptimizingProduct))]
    [DataContract(IsReference = true)]
    [DataServiceKey("DmdMaterialDefinitionTypeID")]
    public class DmdMaterialDefinitionType : BaseEntityModel
    {
        #region Constructors

        public DmdMaterialDefinitionType()
        {
            BeforeInitialize();
       
           this.DmdMaterialDefinitions = new DataCollection<DmdMaterialDefinition>();
            this.OptimizingProducts = new DataCollection<OptimizingProduct>();
       }

        #endregion

        #region Properties

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONTYPEID")]
        public int DmdMaterialDefinitionTypeID
        {
            get { return this._dmdMaterialDefinitionTypeID; }
            set { this.SetProperty(ref this._dmdMaterialDefinitionTypeID, value,"DmdMaterialDefinitionTypeID"); }
        }
        private int _dmdMaterialDefinitionTypeID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONTYPECODE")]
        public string DmdMaterialDefinitionTypeCode
        {
            get { return this._dmdMaterialDefinitionTypeCode; }
            set { this.SetProperty(ref this._dmdMaterialDefinitionTypeCode, value,"DmdMaterialDefinitionTypeCode"); }
        }
        private string _dmdMaterialDefinitionTypeCode;

        [DataMember()]
        public virtual ICollection<DmdMaterialDefinition> DmdMaterialDefinitions { get; set; }
        
        [DataMember()]
        public virtual ICollection<OptimizingProduct> OptimizingProducts { get; set; }
        
        /// <summary>
        /// After deserialization, each non-null collection is copied through ToList into a new
        /// ObservableCollection. The property then no longer refers to the instance the serializer
        /// built, and later adds and removes raise CollectionChanged. A null collection stays null.
        /// </summary>
        [OnDeserialized()]
        public void OnDeserializedMehtod(StreamingContext context) 
        {
            // Creating ObservableCollection from Entity Navigation Properties 
            if (this.OptimizingProducts != null)
            {
                this.OptimizingProducts = new System.Collections.ObjectModel.ObservableCollection<OptimizingProduct>(this.OptimizingProducts.ToList());
            }
            if (this.DmdMaterialDefinitions != null)
            {
                this.DmdMaterialDefinitions = new System.Collections.ObjectModel.ObservableCollection<DmdMaterialDefinition>(this.DmdMaterialDefinitions.ToList());
            }
        }
        #endregion

        #region DataMembers

    

        /// <summary>
        /// This is a serialized auto-property outside SetProperty, with no Display resource key.
        /// </summary>
        [DataMember()]
        public string DmdMaterialDefinitionTypeName { get; set; }
    
    #endregion
    }
}
