/*
 * Holds one row of product-set data as a serializable model with sixteen properties, built the
 * same way as ps_LibraryOptimizingProductBrs_Result. Each setter sends its backing field, the
 * value and a literal property name to SetProperty inherited from BaseEntityModel. DataContract
 * with IsReference makes shared instances serialize once and be referenced afterwards. DataMember
 * and Display expose every property to the serializer and take labels from DataTranslation.
 * Properties are independent of one another.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using FENRANIA.Localization;

    [DataContract(IsReference = true)]
    public partial class ps_LibraryProductSetBrs_Result : BaseEntityModel
    {
    
        #region Primitive Properties
        
        /// <summary>
        /// Not nullable, so an unassigned set still has a Guid value rather than null.
        /// </summary>
        private System.Guid _productSetID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETID")]
        public System.Guid ProductSetID
        {
            get { return _productSetID; }
            set { this.SetProperty(ref _productSetID, value, "ProductSetID"); }
        }

        /// <summary>
        /// Plain int here but nullable in ps_LibraryOptimizingProductBrs_Result, so an unassigned
        /// CompanyID reads 0 instead of null.
        /// </summary>
        private int _companyID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get { return _companyID; }
            set { this.SetProperty(ref _companyID, value, "CompanyID"); }
        }

        private string _productSetName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETNAME")]
        public string ProductSetName
        {
            get { return _productSetName; }
            set { this.SetProperty(ref _productSetName, value, "ProductSetName"); }
        }

        /// <summary>
        /// The type ID and ProductSetTypeCode are stored separately and never checked against each
        /// other in this class.
        /// </summary>
        private Nullable<int> _productSetTypeID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETTYPEID")]
        public Nullable<int> ProductSetTypeID
        {
            get { return _productSetTypeID; }
            set { this.SetProperty(ref _productSetTypeID, value, "ProductSetTypeID"); }
        }

        private string _productSetTypeCode;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETTYPECODE")]
        public string ProductSetTypeCode
        {
            get { return _productSetTypeCode; }
            set { this.SetProperty(ref _productSetTypeCode, value, "ProductSetTypeCode"); }
        }

        private string _manufacturer;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MANUFACTURER")]
        public string Manufacturer
        {
            get { return _manufacturer; }
            set { this.SetProperty(ref _manufacturer, value, "Manufacturer"); }
        }

        /// <summary>
        /// Feature1, Size1 and Size2 are all free text, so any numeric meaning has to be parsed by
        /// the caller.
        /// </summary>
        private string _feature1;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "FEATURE1")]
        public string Feature1
        {
            get { return _feature1; }
            set { this.SetProperty(ref _feature1, value, "Feature1"); }
        }

        private string _size1;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SIZE1")]
        public string Size1
        {
            get { return _size1; }
            set { this.SetProperty(ref _size1, value, "Size1"); }
        }

        private string _size2;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SIZE2")]
        public string Size2
        {
            get { return _size2; }
            set { this.SetProperty(ref _size2, value, "Size2"); }
        }

        /// <summary>
        /// Three separate timestamps are kept: ModifiedDate, SourceModifiedDate and LastUpdated.
        /// Each is nullable and stored unchanged, and the class neither compares nor orders them.
        /// </summary>
        private Nullable<System.DateTime> _modifiedDate;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFIEDDATE")]
        public Nullable<System.DateTime> ModifiedDate
        {
            get { return _modifiedDate; }
            set { this.SetProperty(ref _modifiedDate, value, "ModifiedDate"); }
        }

        /// <summary>
        /// A nullable Guid, so a set with no schema reads null; HasValue separates that case from
        /// any assigned Guid.
        /// </summary>
        private Nullable<System.Guid> _optimizingProductSchemaID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTSCHEMAID")]
        public Nullable<System.Guid> OptimizingProductSchemaID
        {
            get { return _optimizingProductSchemaID; }
            set { this.SetProperty(ref _optimizingProductSchemaID, value, "OptimizingProductSchemaID"); }
        }

        private string _productSetDescription;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETDESCRIPTION")]
        public string ProductSetDescription
        {
            get { return _productSetDescription; }
            set { this.SetProperty(ref _productSetDescription, value, "ProductSetDescription"); }
        }

        private Nullable<System.DateTime> _sourceModifiedDate;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SOURCEMODIFIEDDATE")]
        public Nullable<System.DateTime> SourceModifiedDate
        {
            get { return _sourceModifiedDate; }
            set { this.SetProperty(ref _sourceModifiedDate, value, "SourceModifiedDate"); }
        }

        /// <summary>
        /// A non-nullable int, so it reads 0 until it is assigned.
        /// </summary>
        private int _downloaded;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOWNLOADED")]
        public int Downloaded
        {
            get { return _downloaded; }
            set { this.SetProperty(ref _downloaded, value, "Downloaded"); }
        }

        private Nullable<System.DateTime> _lastUpdated;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "LASTUPDATED")]
        public Nullable<System.DateTime> LastUpdated
        {
            get { return _lastUpdated; }
            set { this.SetProperty(ref _lastUpdated, value, "LastUpdated"); }
        }

        /// <summary>
        /// Null and 0 mean different things here. When totalling counts over several sets, for
        /// example 3, null and 2, GetValueOrDefault gives 5, while the Sum of nullable ints skips
        /// the null and also returns 5.
        /// </summary>
        private Nullable<int> _containsProductCount;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CONTAINSPRODUCTCOUNT")]
        public Nullable<int> ContainsProductCount
        {
            get { return _containsProductCount; }
            set { this.SetProperty(ref _containsProductCount, value, "ContainsProductCount"); }
        }

        #endregion

    }

}
