/*
 * Models a product set owned by a company, grouping OptimizingProducts through ProductSetMember
 * entries and carrying descriptive fields, an optional type, an optional schema and an image.
 * Scalar fields go through SetProperty, while the image setter raises OnPropertyChanged directly.
 * ProductSetMembers starts as an empty DataCollection in the constructor and is rewrapped as an
 * ObservableCollection both before serialization and after deserialization. Two XmlIgnore
 * read-only properties derive display data: the names of member products and the type name, the
 * latter taken from ProductSetType, which localizes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))]
    [KnownType(typeof(ProductSetMember))]
    [KnownType(typeof(ProductSetType))]
    [KnownType(typeof(OptimizingProductSchema))]
    public class ProductSet : BaseEntityModel
    {
        /// <summary>
        /// The setter stores the caller's array itself with no copy, so later writes into that
        /// array change the image without any notification.
        /// </summary>
        private byte[] productSetImage;
        [DataMember]
        public byte[] ProductSetImage
        {
            get { return productSetImage; }
            // Notification is raised on every assignment, even when the same array is assigned
            // again.
            set
            {
                productSetImage = value;
                OnPropertyChanged("ProductSetImage");
            }
        }

        /// <summary>
        /// DataContractSerializer does not run the constructor, so the received collection is
        /// whatever type it built; ToList copies the members in order into a new
        /// ObservableCollection, and a null collection stays null.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMehtod(StreamingContext context)
        {
            if (this.ProductSetMembers != null)
            {
                this.ProductSetMembers = new System.Collections.ObjectModel.ObservableCollection<ProductSetMember>(this.ProductSetMembers.ToList());
            }
        }

        /// <summary>
        /// Runs before this instance is written and replaces the live instance's collection: after
        /// serializing, ProductSetMembers refers to a new ObservableCollection, and code still
        /// holding the earlier collection no longer sees the set's members through it.
        /// </summary>
        [OnSerializing]
        public void OnSerializing(StreamingContext context)
        {
            if (this.ProductSetMembers != null)
            {
                this.ProductSetMembers = new System.Collections.ObjectModel.ObservableCollection<ProductSetMember>(this.ProductSetMembers.ToList());
            }
        }

        /// <summary>
        /// Requires ProductSetMembers to be non-null, as Select on a null collection throws
        /// ArgumentNullException. The list has one entry per member in collection order, with null
        /// for a member whose OptimizingProduct is not loaded; members A (loaded, named "Base") and
        /// B (not loaded) give ["Base", null]. It is rebuilt on each read, so editing the returned
        /// list changes nothing.
        /// </summary>
        [XmlIgnore]
        public List<string> ContainsOptimizingProducts
        {
            get
            {
                return this.ProductSetMembers.Select(w => w.OptimizingProduct?.OptimizingProductName).ToList();
            }
        }

        /// <summary>
        /// Falls back to an empty string when no ProductSetType object is attached, even if
        /// ProductSetTypeID holds a value, because only the navigation reference is consulted.
        /// </summary>
        [XmlIgnore]
        public string ProductSetTypeName
        {
            get
            {
                if (this.ProductSetType != null)
                {
                    return this.ProductSetType.ProductSetTypeName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// BeforeInitialize runs before the collection is created; deserialized instances skip
        /// both, relying on OnDeserializedMehtod for the collection.
        /// </summary>
        public ProductSet()
        {
            BeforeInitialize();
            ProductSetMembers = new DataCollection<ProductSetMember>();
        }



        #region fields
        private Guid _productSetID;

        private int _companyID;

        private string _productSetName;

        private string _productSetDescription;

        private string _manufacturer;

        private Nullable<int> _productSetTypeID;

        private Nullable<Guid> _sourceProductSetID;

        private Nullable<DateTime> _modifiedDate;

        private Nullable<DateTime> _sourceModifiedDate;

        private string _feature1;

        private string _size1;

        private string _size2;

        private Nullable<Guid> _optimizingProductSchemaID;

        private string _techLink;
        #endregion


        #region Properties

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETID")]
        public Guid ProductSetID
        {
            get
            {
                return this._productSetID;
            }
            set { this.SetProperty<Guid>(ref _productSetID, value, "ProductSetID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get
            {
                return this._companyID;
            }
            set { this.SetProperty<int>(ref _companyID, value, "CompanyID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETNAME")]
        public string ProductSetName
        {
            get
            {
                return this._productSetName;
            }
            set { this.SetProperty<string>(ref _productSetName, value, "ProductSetName"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETDESCRIPTION")]
        public string ProductSetDescription
        {
            get
            {
                return this._productSetDescription;
            }
            set { this.SetProperty<string>(ref _productSetDescription, value, "ProductSetDescription"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MANUFACTURER")]
        public string Manufacturer
        {
            get
            {
                return this._manufacturer;
            }
            set { this.SetProperty<string>(ref _manufacturer, value, "Manufacturer"); }        
        }

        /// <summary>
        /// This ID and the ProductSetType reference are independent here; setting the ID alone does
        /// not change ProductSetTypeName.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETTYPEID")]
        public Nullable<int> ProductSetTypeID
        {
            get
            {
                return this._productSetTypeID;
            }
            set { this.SetProperty<Nullable<int>>(ref _productSetTypeID, value, "ProductSetTypeID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SOURCEPRODUCTSETID")]
        public Nullable<Guid> SourceProductSetID
        {
            get
            {
                return this._sourceProductSetID;
            }
            set { this.SetProperty<Nullable<Guid>>(ref _sourceProductSetID, value, "SourceProductSetID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFIEDDATE")]
        public Nullable<DateTime> ModifiedDate
        {
            get
            {
                return this._modifiedDate;
            }
            set { this.SetProperty<Nullable<DateTime>>(ref _modifiedDate, value, "ModifiedDate"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SOURCEMODIFIEDDATE")]
        public Nullable<DateTime> SourceModifiedDate
        {
            get
            {
                return this._sourceModifiedDate;
            }
            set { this.SetProperty<Nullable<DateTime>>(ref _sourceModifiedDate, value, "SourceModifiedDate"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "FEATURE1")]
        public string Feature1
        {
            get
            {
                return this._feature1;
            }
            set { this.SetProperty<string>(ref _feature1, value, "Feature1"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SIZE1")]
        public string Size1
        {
            get
            {
                return this._size1;
            }
            set { this.SetProperty<string>(ref _size1, value, "Size1"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SIZE2")]
        public string Size2
        {
            get
            {
                return this._size2;
            }
            set { this.SetProperty<string>(ref _size2, value, "Size2"); }        
        }

        /// <summary>
        /// As with the type, this key and the OptimizingProductSchema reference are not kept in
        /// step by this class.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTSCHEMAID")]
        public Nullable<Guid> OptimizingProductSchemaID
        {
            get
            {
                return this._optimizingProductSchemaID;
            }
            set { this.SetProperty<Nullable<Guid>>(ref _optimizingProductSchemaID, value, "OptimizingProductSchemaID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "TECHLINK")]
        public string TechLink
        {
            get
            {
                return this._techLink;
            }
            set { this.SetProperty<string>(ref _techLink, value, "TechLink"); }        
        }

        #endregion

        #region Navigation Properties


        [DataMember]
        public virtual Company Company
        {
            get;
            set;
        }
        /// <summary>
        /// Three states can appear here: a DataCollection from the constructor, an
        /// ObservableCollection after either serialization hook, or null if a received set had
        /// none; callers should use only ICollection members.
        /// </summary>
        [DataMember]
        public virtual ICollection<ProductSetMember> ProductSetMembers
        {
            get;
            set;
        }
        [DataMember]
        public virtual ProductSetType ProductSetType
        {
            get;
            set;
        }
        [DataMember]
        public virtual OptimizingProductSchema OptimizingProductSchema
        {
            get;
            set;
        }

        #endregion
    }
}
