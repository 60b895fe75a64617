/*
 * Carries one product row for a configurator, with identifiers, inclusion flag, four nullable int
 * values, an exception count and a price, for transfer through DataContractSerializer. Every
 * property reads its private field and writes through SetProperty from BaseEntityModel with a
 * literal property name, and display labels come from DataTranslation resource keys. Unlike the
 * members class, DefaultIncluded and several flags here are non-nullable, so an unset object reads
 * false or 0 rather than null.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;

    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    /// <summary>
    /// IsReference = true keeps object identity in serialization, writing a shared instance once
    /// and referring to it afterwards.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ps_ProductsConfiguratorBrs_Result : BaseEntityModel
    {
        private System.Guid _productSetID;
        private System.Guid _optimizingProductID;
        private string _optimizingProductName;
        private string _optimizingProductCode;
        /// <summary>
        /// Plain bool here but Nullable&lt;bool&gt; in ps_ProductSetMembersExtBrs_Result, so a null
        /// there has no direct counterpart here.
        /// </summary>
        private bool _defaultIncluded;
        /// <summary>
        /// Declared as int rather than bool, so any integer is accepted; the class does not limit
        /// it to 0 or 1.
        /// </summary>
        private int _coverProduct;
        private Nullable<int> _dmdMaterialDefinitionID;
        /// <summary>
        /// Also an int rather than bool, with no range check.
        /// </summary>
        private int _exceptionExists;
        /// <summary>
        /// Four nullable ints whose names are kept as they stand; each one is set and read
        /// independently, and the class never combines them.
        /// </summary>
        private Nullable<int> _b0H0;
        private Nullable<int> _b1H1;
        private Nullable<int> _b1H0;
        private Nullable<int> _b0H1;
        /// <summary>
        /// Non-nullable decimal, so an unset price reads 0 and cannot be told apart from a real
        /// price of 0.
        /// </summary>
        private decimal _price;
    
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
    
        /// <summary>
        /// The serializer always writes a true or false value for this member, since it cannot be
        /// null.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DEFAULTINCLUDED")]
        public bool DefaultIncluded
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
        [Display(ResourceType = typeof(DataTranslation), Name = "COVERPRODUCT")]
        public int CoverProduct
        {
            get
            {
                return this._coverProduct;
            }
            set
            {
                this.SetProperty(ref this._coverProduct, value, "CoverProduct");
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
        [Display(ResourceType = typeof(DataTranslation), Name = "EXCEPTIONEXISTS")]
        public int ExceptionExists
        {
            get
            {
                return this._exceptionExists;
            }
            set
            {
                this.SetProperty(ref this._exceptionExists, value, "ExceptionExists");
            }
        }
    
        /// <summary>
        /// Display key B0H0 must exist on DataTranslation like every other key here.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "B0H0")]
        public Nullable<int> B0H0
        {
            get
            {
                return this._b0H0;
            }
            set
            {
                this.SetProperty(ref this._b0H0, value, "B0H0");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "B1H1")]
        public Nullable<int> B1H1
        {
            get
            {
                return this._b1H1;
            }
            set
            {
                this.SetProperty(ref this._b1H1, value, "B1H1");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "B1H0")]
        public Nullable<int> B1H0
        {
            get
            {
                return this._b1H0;
            }
            set
            {
                this.SetProperty(ref this._b1H0, value, "B1H0");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "B0H1")]
        public Nullable<int> B0H1
        {
            get
            {
                return this._b0H1;
            }
            set
            {
                this.SetProperty(ref this._b0H1, value, "B0H1");
            }
        }
    
        /// <summary>
        /// Decimal keeps exact base-10 values, so amounts such as 0.1 are stored exactly rather
        /// than approximated as a double would be.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRICE")]
        public decimal Price
        {
            get
            {
                return this._price;
            }
            set
            {
                // Setter of the last property; the literal "Price" matches the property name, as
                // in every setter of the class.
                this.SetProperty(ref this._price, value, "Price");
            }
        }
    }
}
