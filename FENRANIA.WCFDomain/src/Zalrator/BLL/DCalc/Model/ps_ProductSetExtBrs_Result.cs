/*
 * Holds one record of product-set data for transfer through DataContractSerializer, with display
 * labels looked up in DataTranslation resources. Each of the fourteen properties reads its private
 * backing field directly and writes through SetProperty inherited from BaseEntityModel, passing
 * the field by reference, the new value and the property name as a string literal. The class adds
 * no checks or computed values of its own, so whatever happens on assignment is decided by
 * SetProperty.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;

    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    /// <summary>
    /// IsReference = true makes the serializer write an instance once with an id and refer back to
    /// it wherever the same object appears again in the graph, so one shared row round-trips as one
    /// object rather than as copies.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ps_ProductSetExtBrs_Result : BaseEntityModel
    {
        /// <summary>
        /// Only properties marked as data members are serialized, so these private fields never
        /// appear on the wire under their own names; setters reach them through SetProperty, and
        /// writing a field directly from inside the class would skip that call.
        /// </summary>
        private string _productSetName;
        /// <summary>
        /// A plain int, unlike the nullable CompanyID of ps_ProductSetMembersExtBrs_Result, so a
        /// missing company cannot be told apart from 0 here.
        /// </summary>
        private int _companyID;
        /// <summary>
        /// Non-nullable Guid; ProductSetID has this same name and type in all four result classes
        /// of this namespace.
        /// </summary>
        private System.Guid _productSetID;
        private string _productSetDescription;
        private string _manufacturer;
        /// <summary>
        /// Nullable fields keep "no value" distinct from 0 or any real date, and a null is
        /// serialized as nil rather than as a default.
        /// </summary>
        private Nullable<int> _productSetTypeID;
        /// <summary>
        /// Stored alongside ProductSetID and ModifiedDate, but nothing in the class compares the
        /// two pairs or keeps them in step.
        /// </summary>
        private Nullable<System.Guid> _sourceProductSetID;
        private Nullable<System.DateTime> _modifiedDate;
        private Nullable<System.DateTime> _sourceModifiedDate;
        private string _feature1;
        private string _size1;
        private string _size2;
        private Nullable<System.Guid> _optimizingProductSchemaID;
        private string _techLink;
    
        /// <summary>
        /// With no Name given, the data member is serialized under the property name; the Display
        /// Name is a resource key that DisplayAttribute resolves to a public static property of
        /// DataTranslation, and GetName throws if that key is missing.
        /// </summary>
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
                // The literal must equal the property name, as it does in every setter here; being
                // a literal rather than nameof, it will not follow a rename.
                this.SetProperty(ref this._productSetName, value, "ProductSetName");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public int CompanyID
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
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETDESCRIPTION")]
        public string ProductSetDescription
        {
            get
            {
                return this._productSetDescription;
            }
            set
            {
                this.SetProperty(ref this._productSetDescription, value, "ProductSetDescription");
            }
        }
    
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
    
        /// <summary>
        /// Reads back null when the value is absent, so callers must check HasValue before using it
        /// as an int.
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
        [Display(ResourceType = typeof(DataTranslation), Name = "SOURCEPRODUCTSETID")]
        public Nullable<System.Guid> SourceProductSetID
        {
            get
            {
                return this._sourceProductSetID;
            }
            set
            {
                this.SetProperty(ref this._sourceProductSetID, value, "SourceProductSetID");
            }
        }
    
        /// <summary>
        /// No time zone handling is done here; the DateTime is stored and returned exactly as
        /// assigned.
        /// </summary>
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFIEDDATE")]
        public Nullable<System.DateTime> ModifiedDate
        {
            get
            {
                return this._modifiedDate;
            }
            set
            {
                this.SetProperty(ref this._modifiedDate, value, "ModifiedDate");
            }
        }
    
        [DataMemberAttribute()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SOURCEMODIFIEDDATE")]
        public Nullable<System.DateTime> SourceModifiedDate
        {
            get
            {
                return this._sourceModifiedDate;
            }
            set
            {
                this.SetProperty(ref this._sourceModifiedDate, value, "SourceModifiedDate");
            }
        }
    
        /// <summary>
        /// Feature1, Size1 and Size2 are plain strings with no length or format check in this
        /// class.
        /// </summary>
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
    
        /// <summary>
        /// Nullable Guid, unlike ProductSetID, so a row may carry no schema at all.
        /// </summary>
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
        /// Stored as an ordinary string; nothing here checks that it is a well-formed address.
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
                // Last setter of the class; like the others it hands the field by reference so
                // SetProperty can assign it in place.
                this.SetProperty(ref this._techLink, value, "TechLink");
            }
        }
    }
}
