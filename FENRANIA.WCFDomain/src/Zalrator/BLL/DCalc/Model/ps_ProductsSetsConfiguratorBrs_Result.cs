/*
 * Carries a product set's summary fields (identifier, name, type, one feature, two sizes, schema
 * id and link) for transfer through DataContractSerializer, with display labels from
 * DataTranslation keys. Each property reads its private field and writes through SetProperty from
 * BaseEntityModel, passing the field by reference, the value and the literal property name. Its
 * eight members are a subset of ps_ProductSetExtBrs_Result with the same names, types and Display
 * keys.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;

    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    /// <summary>
    /// IsReference = true keeps object identity in the serialized graph, so an instance appearing
    /// twice is written once.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ps_ProductsSetsConfiguratorBrs_Result : BaseEntityModel
    {
        /// <summary>
        /// Non-nullable Guid, the one member here that can never be null.
        /// </summary>
        private System.Guid _productSetID;
        private string _productSetName;
        private Nullable<int> _productSetTypeID;
        private string _feature1;
        private string _size1;
        private string _size2;
        private Nullable<System.Guid> _optimizingProductSchemaID;
        private string _techLink;
    
        /// <summary>
        /// Listed first here but after ProductSetName in ps_ProductSetExtBrs_Result; the order of
        /// data members with no Order value follows serializer rules, not declaration order.
        /// </summary>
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
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETNAME")]
        public string ProductSetName
        {
            get
            {
                return this._productSetName;
            }
            set
            {
                this.SetProperty(ref this._productSetName, value, "ProductSetName");
            }
        }
    
        /// <summary>
        /// Nullable int, so a set with no type reads back null rather than 0.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETTYPEID")]
        public Nullable<int> ProductSetTypeID
        {
            get
            {
                return this._productSetTypeID;
            }
            set
            {
                this.SetProperty(ref this._productSetTypeID, value, "ProductSetTypeID");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "FEATURE1")]
        public string Feature1
        {
            get
            {
                return this._feature1;
            }
            set
            {
                this.SetProperty(ref this._feature1, value, "Feature1");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SIZE1")]
        public string Size1
        {
            get
            {
                return this._size1;
            }
            set
            {
                this.SetProperty(ref this._size1, value, "Size1");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SIZE2")]
        public string Size2
        {
            get
            {
                return this._size2;
            }
            set
            {
                this.SetProperty(ref this._size2, value, "Size2");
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
        /// Stored as a string with no check that it is a valid address.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "TECHLINK")]
        public string TechLink
        {
            get
            {
                return this._techLink;
            }
            set
            {
                // Last setter of the file, using the same field-by-reference pattern as the rest.
                this.SetProperty(ref this._techLink, value, "TechLink");
            }
        }
    }
}
