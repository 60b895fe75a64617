/*
 * Describes a product schema with up to five property slots, each made of an enabled flag, a code
 * symbol and a display name, plus a list of ProductProperty records per slot. SetPropertyLists
 * fills the lists for enabled slots from one flat list by matching PropertyCode against the slot
 * symbol. The lookup methods then find a slot by its symbol and a record by
 * PropertyValueSearchKey, and return a description, a name or a mask part. The per-slot lists are
 * not serialized and must be filled again on the receiving side, and the deserialization hook
 * drops the incoming OptimizingProducts and ProductSets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Linq;
using FENRANIA.WCFDomain.Models.Abstaractions;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// KnownType lets the serializer accept these four types inside the graph, and IsReference
    /// writes shared instances once and refers back to them after that.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))]
    [KnownType(typeof(OptimizingProduct))]
    [KnownType(typeof(ProductSet))]
    [KnownType(typeof(ProductProperty))]
    public class OptimizingProductSchema : BaseEntityModel, FENRANIA.WCFDomain.Models.Abstaractions.ICloneableR
    {
        /// <summary>
        /// Runs after DataContractSerializer has filled the object and sets OptimizingProducts and
        /// ProductSets to null whatever was received, so code using a deserialized schema must not
        /// assume those two are non-null. ProductProperties keeps its deserialized value. The
        /// constructor does not run during this kind of deserialization, so its empty collections
        /// are not there to fall back on.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMehtod(StreamingContext context)
        {
            if (this.OptimizingProducts != null)
                this.OptimizingProducts = null;

            if (this.ProductSets != null)
                this.ProductSets = null;
        }


        /// <summary>
        /// Each slot whose flag is exactly true gets the records whose PropertyCode equals its
        /// symbol, while a null or false flag leaves that slot's list unchanged rather than
        /// cleared. For example, with Property2 true, Property2Symbol C and records coded C, D, C,
        /// PropertyList2 becomes the two C records. list must be non-null whenever any flag is
        /// true.
        /// </summary>
        public void SetPropertyLists(List<ProductProperty> list)
        {

            if (Property1 == true)
                PropertyList1 = list.Where(p => p.PropertyCode == Property1Symbol).ToList();

            if (Property2 == true)
                PropertyList2 = list.Where(p => p.PropertyCode == Property2Symbol).ToList();

            if (Property3 == true)
                PropertyList3 = list.Where(p => p.PropertyCode == Property3Symbol).ToList();

            if (Property4 == true)
                PropertyList4 = list.Where(p => p.PropertyCode == Property4Symbol).ToList();

            if (Property5 == true)
                PropertyList5 = list.Where(p => p.PropertyCode == Property5Symbol).ToList();
        }

        /// <summary>
        /// Compares the five symbols in order, so when two slots share a symbol the lower-numbered
        /// one wins; returns null when none matches, and a null code matches the first slot whose
        /// symbol is null.
        /// </summary>
        private List<ProductProperty> GetPropertyListByCode(string propertyCode)
        {
            if (Property1Symbol == propertyCode)
                return PropertyList1;

            if (Property2Symbol == propertyCode)
                return PropertyList2;

            if (Property3Symbol == propertyCode)
                return PropertyList3;

            if (Property4Symbol == propertyCode)
                return PropertyList4;

            if (Property5Symbol == propertyCode)
                return PropertyList5;

            return null;
        }

        /// <summary>
        /// Uses the same slot search as GetPropertyListByCode, but falls back to the code itself
        /// when no slot matches.
        /// </summary>
        private string GetPropertyName(string propertyCode)
        {
            if (Property1Symbol == propertyCode)
                return Property1Name;

            if (Property2Symbol == propertyCode)
                return Property2Name;

            if (Property3Symbol == propertyCode)
                return Property3Name;

            if (Property4Symbol == propertyCode)
                return Property4Name;

            if (Property5Symbol == propertyCode)
                return Property5Name;

            return propertyCode;
        }

        /// <summary>
        /// Takes the first record in the slot's list whose PropertyValueSearchKey equals the value
        /// code and returns the slot name, a spaced colon and that record's ProductPropertyName; if
        /// the slot, its list or the record is missing, it returns the code and value joined by an
        /// unspaced colon. Example: with Property1Symbol C, Property1Name Colour and a record with
        /// search key R named Red, (C, R) gives Colour : Red and (C, X) gives C:X.
        /// </summary>
        public string GetProductPropertyDescription(string propertyCode, string propertyValueCode)
        {
            List<ProductProperty> propertyList = GetPropertyListByCode(propertyCode);
            string propertyName = GetPropertyName(propertyCode);
            if (propertyList != null && propertyList.Count > 0)
            {
                var item = propertyList.Where(p => p.PropertyValueSearchKey == propertyValueCode).FirstOrDefault();
                if (item != null)
                {
                    return propertyName + " : " + item.ProductPropertyName;
                }
            }


            return propertyCode + ":" + propertyValueCode;
        }

        /// <summary>
        /// Same lookup as GetProductPropertyDescription, but returns only the record's
        /// ProductPropertyName, or an empty string when nothing matches.
        /// </summary>
        public string GetProductPropertyName(string propertyCode, string propertyValueCode)
        {
            List<ProductProperty> propertyList = GetPropertyListByCode(propertyCode);
            string propertyName = GetPropertyName(propertyCode);
            if (propertyList != null && propertyList.Count > 0)
            {
                var item = propertyList.Where(p => p.PropertyValueSearchKey == propertyValueCode).FirstOrDefault();
                if (item != null)
                {
                    return item.ProductPropertyName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Finds the record by PropertyValueSearchKey but returns its PropertyValueKey, a different
        /// field; returns an empty string when no slot or record matches.
        /// </summary>
        public string GetProductPropertyMaskPart(string propertyCode, string propertyValueCode)
        {
            List<ProductProperty> propertyList = GetPropertyListByCode(propertyCode);
            string propertyName = GetPropertyName(propertyCode);
            if (propertyList != null && propertyList.Count > 0)
            {
                var item = propertyList.Where(p => p.PropertyValueSearchKey == propertyValueCode).FirstOrDefault();
                if (item != null)
                {
                    return item.PropertyValueKey;
                }
            }

            return string.Empty;
        }

        #region -- Property Lists --

        /// <summary>
        /// Only PropertyList1 goes through SetProperty, while the other four are plain
        /// auto-properties. None of the five carries DataMember, so all of them are left out of
        /// serialization.
        /// </summary>
        private List<ProductProperty> propertyList1;

        public List<ProductProperty> PropertyList1
        {
            get { return propertyList1; }
            set { SetProperty(ref propertyList1, value, "PropertyList1"); }
        }

        public List<ProductProperty> PropertyList2
        {
            get;
            set;
        }

        public List<ProductProperty> PropertyList3
        {
            get;
            set;
        }

        public List<ProductProperty> PropertyList4
        {
            get;
            set;
        }

        public List<ProductProperty> PropertyList5
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares the property lists, the
        /// Company and the three collections with the original, and a change made through one shows
        /// in both.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Calls BeforeInitialize first and then gives each of the three collections an empty
        /// DataCollection, so a schema built in code starts with non-null collections.
        /// </summary>
        public OptimizingProductSchema()
        {
            this.BeforeInitialize();

            this.OptimizingProducts = new DataCollection<OptimizingProduct>();
            this.ProductSets = new DataCollection<ProductSet>();
            this.ProductProperties = new DataCollection<ProductProperty>();
        }

        #region -- Properties --

		/// <summary>
		/// Every setter in this region passes its backing field, together with the property's name
		/// as a string, to SetProperty; that string must follow any rename.
		/// </summary>
		private System.Guid _optimizingProductSchemaID;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTSCHEMAID")]
		public System.Guid OptimizingProductSchemaID 
		{
			get
			{
				return this._optimizingProductSchemaID;
			}
			set
			{
				this.SetProperty<System.Guid>(ref this._optimizingProductSchemaID, value, "OptimizingProductSchemaID");
			}
		}

		private string _optimizingProductSchemaName;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTSCHEMANAME")]
		public string OptimizingProductSchemaName 
		{
			get
			{
				return this._optimizingProductSchemaName;
			}
			set
			{
				this.SetProperty<string>(ref this._optimizingProductSchemaName, value, "OptimizingProductSchemaName");
			}
		}

		private int _companyID;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
		public int CompanyID 
		{
			get
			{
				return this._companyID;
			}
			set
			{
				this.SetProperty<int>(ref this._companyID, value, "CompanyID");
			}
		}

		/// <summary>
		/// Property1 to Property5 are nullable flags, and SetPropertyLists treats only true as
		/// enabled, so null acts like false.
		/// </summary>
		private Nullable<bool> _property1;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY1")]
		public Nullable<bool> Property1 
		{
			get
			{
				return this._property1;
			}
			set
			{
				this.SetProperty<Nullable<bool>>(ref this._property1, value, "Property1");
			}
		}

		private Nullable<bool> _property2;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY2")]
		public Nullable<bool> Property2 
		{
			get
			{
				return this._property2;
			}
			set
			{
				this.SetProperty<Nullable<bool>>(ref this._property2, value, "Property2");
			}
		}

		private Nullable<bool> _property3;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY3")]
		public Nullable<bool> Property3 
		{
			get
			{
				return this._property3;
			}
			set
			{
				this.SetProperty<Nullable<bool>>(ref this._property3, value, "Property3");
			}
		}

		private Nullable<bool> _property4;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY4")]
		public Nullable<bool> Property4 
		{
			get
			{
				return this._property4;
			}
			set
			{
				this.SetProperty<Nullable<bool>>(ref this._property4, value, "Property4");
			}
		}

		private Nullable<bool> _property5;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY5")]
		public Nullable<bool> Property5 
		{
			get
			{
				return this._property5;
			}
			set
			{
				this.SetProperty<Nullable<bool>>(ref this._property5, value, "Property5");
			}
		}

		/// <summary>
		/// Each symbol links a slot to ProductProperty.PropertyCode in SetPropertyLists and to the
		/// propertyCode argument of the lookup methods; in lookups, a slot shadows any later slot
		/// with an equal symbol.
		/// </summary>
		private string _property1Symbol;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY1SYMBOL")]
		public string Property1Symbol 
		{
			get
			{
				return this._property1Symbol;
			}
			set
			{
				this.SetProperty<string>(ref this._property1Symbol, value, "Property1Symbol");
			}
		}

		private string _property2Symbol;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY2SYMBOL")]
		public string Property2Symbol 
		{
			get
			{
				return this._property2Symbol;
			}
			set
			{
				this.SetProperty<string>(ref this._property2Symbol, value, "Property2Symbol");
			}
		}

		private string _property3Symbol;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY3SYMBOL")]
		public string Property3Symbol 
		{
			get
			{
				return this._property3Symbol;
			}
			set
			{
				this.SetProperty<string>(ref this._property3Symbol, value, "Property3Symbol");
			}
		}

		private string _property4Symbol;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY4SYMBOL")]
		public string Property4Symbol 
		{
			get
			{
				return this._property4Symbol;
			}
			set
			{
				this.SetProperty<string>(ref this._property4Symbol, value, "Property4Symbol");
			}
		}

		private string _property5Symbol;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY5SYMBOL")]
		public string Property5Symbol 
		{
			get
			{
				return this._property5Symbol;
			}
			set
			{
				this.SetProperty<string>(ref this._property5Symbol, value, "Property5Symbol");
			}
		}

		/// <summary>
		/// Slot names are the labels GetProductPropertyDescription puts before the colon; when no
		/// slot matches, the code appears instead.
		/// </summary>
		private string _property1Name;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY1NAME")]
		public string Property1Name 
		{
			get
			{
				return this._property1Name;
			}
			set
			{
				this.SetProperty<string>(ref this._property1Name, value, "Property1Name");
			}
		}

		private string _property2Name;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY2NAME")]
		public string Property2Name 
		{
			get
			{
				return this._property2Name;
			}
			set
			{
				this.SetProperty<string>(ref this._property2Name, value, "Property2Name");
			}
		}

		private string _property3Name;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY3NAME")]
		public string Property3Name 
		{
			get
			{
				return this._property3Name;
			}
			set
			{
				this.SetProperty<string>(ref this._property3Name, value, "Property3Name");
			}
		}

		private string _property4Name;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY4NAME")]
		public string Property4Name 
		{
			get
			{
				return this._property4Name;
			}
			set
			{
				this.SetProperty<string>(ref this._property4Name, value, "Property4Name");
			}
		}

		private string _property5Name;
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTY5NAME")]
		public string Property5Name 
		{
			get
			{
				return this._property5Name;
			}
			set
			{
				this.SetProperty<string>(ref this._property5Name, value, "Property5Name");
			}
		}

		/// <summary>
		/// Company and the three collections are virtual; only ProductProperties keeps its
		/// deserialized value, because the deserialization hook sets the other two collections to
		/// null.
		/// </summary>
		[DataMember]
		public virtual Zalrator.BLL.DCalc.Model.Company Company { get; set; }

		[DataMember]
		public virtual ICollection<Zalrator.BLL.DCalc.Model.OptimizingProduct> OptimizingProducts { get; set; }
		[DataMember]
		public virtual ICollection<Zalrator.BLL.DCalc.Model.ProductSet> ProductSets { get; set; }
		[DataMember]
		public virtual ICollection<Zalrator.BLL.DCalc.Model.ProductProperty> ProductProperties { get; set; }
		
		#endregion
	}
}
