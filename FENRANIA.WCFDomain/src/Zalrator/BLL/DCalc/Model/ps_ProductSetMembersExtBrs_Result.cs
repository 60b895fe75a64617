/*
 * Carries one member of a product set for transfer through DataContractSerializer, with every
 * display label taken from a DataTranslation resource key. The twenty-five properties follow one
 * pattern: the getter returns the private field, and the setter hands the field by reference, the
 * new value and a property-name literal to SetProperty from BaseEntityModel. No property depends
 * on another and none is computed, so the class imposes no order in which properties must be set.
 * Several names here (ProductSetID, Manufacturer, OptimizingProductSchemaID, CompanyID) recur in
 * the other result classes, sometimes with different nullability.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;

    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    /// <summary>
    /// IsReference = true lets the serializer keep object identity, writing each instance once and
    /// emitting references for repeat appearances in the same graph.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ps_ProductSetMembersExtBrs_Result : BaseEntityModel
    {
        /// <summary>
        /// Non-nullable Guid; together with _productSetID it is one of the two Guid fields that can
        /// never be null.
        /// </summary>
        private System.Guid _optimizingProductID;
        private string _calibrationDef;
        private System.Guid _productSetID;
        /// <summary>
        /// Nullable here, while ps_ProductsConfiguratorBrs_Result declares DefaultIncluded as plain
        /// bool, so moving a value from this class to that one needs a rule for null.
        /// </summary>
        private Nullable<bool> _defaultIncluded;
        private Nullable<int> _dmdMaterialDefinitionTypeID;
        private string _optimizingProductCode;
        private string _optimizingProductName;
        private string _notAllowedDimensions;
        private string _materialDefinitionCode;
        private string _optimizingProductDescription;
        /// <summary>
        /// Held as a byte array reference; it is the only array-typed member of these classes.
        /// </summary>
        private byte[] _smallImage;
        /// <summary>
        /// Plain bool, so an unset object reads false and the serializer always writes a value.
        /// </summary>
        private bool _active;
        private Nullable<int> _dmdMaterialSystemID;
        private Nullable<int> _dimensioning;
        private string _uomID;
        private Nullable<int> _precision;
        /// <summary>
        /// Nullable int here, whereas ps_ProductSetExtBrs_Result declares CompanyID as plain int;
        /// copying this value into that class needs a rule for null.
        /// </summary>
        private Nullable<int> _companyID;
        private Nullable<int> _dmdMaterialDefinitionID;
        private string _productProperties;
        private Nullable<int> _pricingMethodID;
        private string _productTechnicalSpecURL;
        private string _manufacturer;
        private Nullable<System.Guid> _optimizingProductSchemaID;
        private string _productMask;
        private string _productCalibrationDef;
    
        /// <summary>
        /// The data member takes the property name, and the Display key OPTIMIZINGPRODUCTID must
        /// exist on DataTranslation or label lookup throws.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public System.Guid OptimizingProductID
        {
            get
            {
                return this._optimizingProductID;
            }
            set
            {
                this.SetProperty(ref this._optimizingProductID, value, "OptimizingProductID");
            }
        }
    
        /// <summary>
        /// CalibrationDef and ProductCalibrationDef are separate strings with separate keys; the
        /// class never relates or merges them.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CALIBRATIONDEF")]
        public string CalibrationDef
        {
            get
            {
                return this._calibrationDef;
            }
            set
            {
                // The literal passed here matches the property name exactly, as in every setter of
                // the class, and must be updated by hand on a rename.
                this.SetProperty(ref this._calibrationDef, value, "CalibrationDef");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETID")]
        public System.Guid ProductSetID
        {
            get
            {
                return this._productSetID;
            }
            set
            {
                this.SetProperty(ref this._productSetID, value, "ProductSetID");
            }
        }
    
        /// <summary>
        /// A null value is kept as null through both the getter and serialization; it is not turned
        /// into false.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DEFAULTINCLUDED")]
        public Nullable<bool> DefaultIncluded
        {
            get
            {
                return this._defaultIncluded;
            }
            set
            {
                this.SetProperty(ref this._defaultIncluded, value, "DefaultIncluded");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONTYPEID")]
        public Nullable<int> DmdMaterialDefinitionTypeID
        {
            get
            {
                return this._dmdMaterialDefinitionTypeID;
            }
            set
            {
                this.SetProperty(ref this._dmdMaterialDefinitionTypeID, value, "DmdMaterialDefinitionTypeID");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTCODE")]
        public string OptimizingProductCode
        {
            get
            {
                return this._optimizingProductCode;
            }
            set
            {
                this.SetProperty(ref this._optimizingProductCode, value, "OptimizingProductCode");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTNAME")]
        public string OptimizingProductName
        {
            get
            {
                return this._optimizingProductName;
            }
            set
            {
                this.SetProperty(ref this._optimizingProductName, value, "OptimizingProductName");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "NOTALLOWEDDIMENSIONS")]
        public string NotAllowedDimensions
        {
            get
            {
                return this._notAllowedDimensions;
            }
            set
            {
                this.SetProperty(ref this._notAllowedDimensions, value, "NotAllowedDimensions");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "MATERIALDEFINITIONCODE")]
        public string MaterialDefinitionCode
        {
            get
            {
                return this._materialDefinitionCode;
            }
            set
            {
                this.SetProperty(ref this._materialDefinitionCode, value, "MaterialDefinitionCode");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTDESCRIPTION")]
        public string OptimizingProductDescription
        {
            get
            {
                return this._optimizingProductDescription;
            }
            set
            {
                this.SetProperty(ref this._optimizingProductDescription, value, "OptimizingProductDescription");
            }
        }
    
        /// <summary>
        /// Non-nullable-by-type reference: it may hold null, an empty array or image bytes, and the
        /// class does not check which.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SMALLIMAGE")]
        public byte[] SmallImage
        {
            // Returns the stored array itself, so changing its elements changes this object's data
            // without going through the setter or SetProperty.
            get
            {
                return this._smallImage;
            }
            // Only assigning a whole new array passes through SetProperty; element writes on the
            // returned array do not.
            set
            {
                this.SetProperty(ref this._smallImage, value, "SmallImage");
            }
        }
    
        /// <summary>
        /// Set straight from the assigned bool; no other member reads it, so inactive rows are not
        /// filtered here.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "ACTIVE")]
        public bool Active
        {
            get
            {
                return this._active;
            }
            set
            {
                this.SetProperty(ref this._active, value, "Active");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALSYSTEMID")]
        public Nullable<int> DmdMaterialSystemID
        {
            get
            {
                return this._dmdMaterialSystemID;
            }
            set
            {
                this.SetProperty(ref this._dmdMaterialSystemID, value, "DmdMaterialSystemID");
            }
        }
    
        /// <summary>
        /// Nullable int with no range check in this class.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DIMENSIONING")]
        public Nullable<int> Dimensioning
        {
            get
            {
                return this._dimensioning;
            }
            set
            {
                this.SetProperty(ref this._dimensioning, value, "Dimensioning");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "UOMID")]
        public string UomID
        {
            get
            {
                return this._uomID;
            }
            set
            {
                this.SetProperty(ref this._uomID, value, "UomID");
            }
        }
    
        /// <summary>
        /// Nullable int stored as given; negative or null values are not rejected here.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRECISION")]
        public Nullable<int> Precision
        {
            get
            {
                return this._precision;
            }
            set
            {
                this.SetProperty(ref this._precision, value, "Precision");
            }
        }
    
        /// <summary>
        /// Same Display key COMPANYID as the plain int CompanyID in ps_ProductSetExtBrs_Result, so
        /// both show the same label despite their different types.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public Nullable<int> CompanyID
        {
            get
            {
                return this._companyID;
            }
            set
            {
                this.SetProperty(ref this._companyID, value, "CompanyID");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONID")]
        public Nullable<int> DmdMaterialDefinitionID
        {
            get
            {
                return this._dmdMaterialDefinitionID;
            }
            set
            {
                this.SetProperty(ref this._dmdMaterialDefinitionID, value, "DmdMaterialDefinitionID");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTPROPERTIES")]
        public string ProductProperties
        {
            get
            {
                return this._productProperties;
            }
            set
            {
                this.SetProperty(ref this._productProperties, value, "ProductProperties");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRICINGMETHODID")]
        public Nullable<int> PricingMethodID
        {
            get
            {
                return this._pricingMethodID;
            }
            set
            {
                this.SetProperty(ref this._pricingMethodID, value, "PricingMethodID");
            }
        }
    
        /// <summary>
        /// Stored as a plain string with no format check.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTTECHNICALSPECURL")]
        public string ProductTechnicalSpecURL
        {
            get
            {
                return this._productTechnicalSpecURL;
            }
            set
            {
                this.SetProperty(ref this._productTechnicalSpecURL, value, "ProductTechnicalSpecURL");
            }
        }
    
        /// <summary>
        /// Same data member name and Display key as Manufacturer in ps_ProductSetExtBrs_Result; the
        /// two are not linked and can hold different values.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "MANUFACTURER")]
        public string Manufacturer
        {
            get
            {
                return this._manufacturer;
            }
            set
            {
                this.SetProperty(ref this._manufacturer, value, "Manufacturer");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTSCHEMAID")]
        public Nullable<System.Guid> OptimizingProductSchemaID
        {
            get
            {
                return this._optimizingProductSchemaID;
            }
            set
            {
                this.SetProperty(ref this._optimizingProductSchemaID, value, "OptimizingProductSchemaID");
            }
        }
    
        /// <summary>
        /// ProductMask is an opaque string to this class; nothing here parses or applies it.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTMASK")]
        public string ProductMask
        {
            get
            {
                return this._productMask;
            }
            set
            {
                this.SetProperty(ref this._productMask, value, "ProductMask");
            }
        }
    
        /// <summary>
        /// Last of the twenty-five properties, declared in the same order as its field.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTCALIBRATIONDEF")]
        public string ProductCalibrationDef
        {
            get
            {
                return this._productCalibrationDef;
            }
            set
            {
                // Follows the shared setter pattern: field by reference, value, then the literal
                // property name.
                this.SetProperty(ref this._productCalibrationDef, value, "ProductCalibrationDef");
            }
        }
    }
}
