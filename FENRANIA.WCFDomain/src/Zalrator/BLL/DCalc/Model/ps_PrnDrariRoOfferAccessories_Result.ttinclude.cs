/*
 * Holds one accessory row, linking an object and its outline to an optimizing product with a
 * quantity. It serializes as a reference-preserving data contract, and every property routes its
 * setter through BaseEntityModel.SetProperty using a literal name. Display labels come from
 * DataTranslation keys. The thirteen properties are independent, so they can be filled in any
 * order.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using FENRANIA.Localization;

    [DataContract(IsReference = true)]
    public partial class ps_PrnDrariRoOfferAccessories_Result : BaseEntityModel
    {
    
        #region Primitive Properties
        
        /// <summary>
        /// The object name, location and description are free-text strings and may be null.
        /// </summary>
        private string _objectName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OBJECTNAME")]
        public string ObjectName
        {
            get { return _objectName; }
            set { this.SetProperty(ref _objectName, value, "ObjectName"); }
        }

        private string _objectLocation;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OBJECTLOCATION")]
        public string ObjectLocation
        {
            get { return _objectLocation; }
            set { this.SetProperty(ref _objectLocation, value, "ObjectLocation"); }
        }

        private string _objectDescription;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OBJECTDESCRIPTION")]
        public string ObjectDescription
        {
            get { return _objectDescription; }
            set { this.SetProperty(ref _objectDescription, value, "ObjectDescription"); }
        }

        /// <summary>
        /// DmdObjectID and DmdOutlineID are non-nullable Guids here, whereas
        /// ps_PrnDrariRoOfferLayerSpec_Result declares them as Nullable&lt;Guid&gt;. Copying in
        /// that direction needs an explicit choice for null.
        /// </summary>
        private System.Guid _dmdObjectID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTID")]
        public System.Guid DmdObjectID
        {
            get { return _dmdObjectID; }
            set { this.SetProperty(ref _dmdObjectID, value, "DmdObjectID"); }
        }

        private System.Guid _dmdOutlineID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOUTLINEID")]
        public System.Guid DmdOutlineID
        {
            get { return _dmdOutlineID; }
            set { this.SetProperty(ref _dmdOutlineID, value, "DmdOutlineID"); }
        }

        private string _outlineName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OUTLINENAME")]
        public string OutlineName
        {
            get { return _outlineName; }
            set { this.SetProperty(ref _outlineName, value, "OutlineName"); }
        }

        private string _outlineDescription;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OUTLINEDESCRIPTION")]
        public string OutlineDescription
        {
            get { return _outlineDescription; }
            set { this.SetProperty(ref _outlineDescription, value, "OutlineDescription"); }
        }

        /// <summary>
        /// A non-nullable Guid, while OptimizingProductSchemaID below is nullable, so only the
        /// schema link can be absent.
        /// </summary>
        private System.Guid _optimizingProductID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public System.Guid OptimizingProductID
        {
            get { return _optimizingProductID; }
            set { this.SetProperty(ref _optimizingProductID, value, "OptimizingProductID"); }
        }

        private string _optimizingProductCode;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTCODE")]
        public string OptimizingProductCode
        {
            get { return _optimizingProductCode; }
            set { this.SetProperty(ref _optimizingProductCode, value, "OptimizingProductCode"); }
        }

        private string _optimizingProductName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTNAME")]
        public string OptimizingProductName
        {
            get { return _optimizingProductName; }
            set { this.SetProperty(ref _optimizingProductName, value, "OptimizingProductName"); }
        }

        private Nullable<System.Guid> _optimizingProductSchemaID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTSCHEMAID")]
        public Nullable<System.Guid> OptimizingProductSchemaID
        {
            get { return _optimizingProductSchemaID; }
            set { this.SetProperty(ref _optimizingProductSchemaID, value, "OptimizingProductSchemaID"); }
        }

        /// <summary>
        /// A decimal keeps base-10 fractions exactly, so 0.1 plus 0.2 equals 0.3, which is not true
        /// for double. Null means no quantity, not zero.
        /// </summary>
        private Nullable<decimal> _qty;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "QTY")]
        public Nullable<decimal> Qty
        {
            get { return _qty; }
            set { this.SetProperty(ref _qty, value, "Qty"); }
        }

        /// <summary>
        /// Text, like UomID in ps_LibraryOptimizingProductBrs_Result, so values can be matched
        /// between the two by string comparison.
        /// </summary>
        private string _uomID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "UOMID")]
        public string UomID
        {
            get { return _uomID; }
            set { this.SetProperty(ref _uomID, value, "UomID"); }
        }

        #endregion

    }

}
