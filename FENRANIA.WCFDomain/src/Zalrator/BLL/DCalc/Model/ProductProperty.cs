/*
 * Models a product property belonging to an OptimizingProductSchema, holding its own code, a
 * parent code, a name, free data and a mask part, each through SetProperty. Two read-only keys are
 * built from these on every read: PropertyValueKey prefers the mask part over the code, and
 * PropertyValueSearchKey joins the parent product property code with the own code. Neither key is
 * a DataMember, so they are not serialized and a receiver rebuilds them from the transmitted
 * fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(OptimizingProductSchema))]
    public class ProductProperty: BaseEntityModel
    {

        /// <summary>
        /// Null and empty MaskPart both fall back to ProductPropertyCode, which itself may be null.
        /// Example: MaskPart "A1" with code "XY" gives "A1"; MaskPart "" with code "XY" gives "XY".
        /// </summary>
        public string PropertyValueKey
        {
            get
            {
                if (!string.IsNullOrEmpty(MaskPart))
                {
                    return MaskPart;
                }
                return ProductPropertyCode;
            }
        }

        /// <summary>
        /// Without a parent code the key is the own code alone; with one it is plain concatenation
        /// with no separator, so parent "P" with code "QR" and parent "PQ" with code "R" both give
        /// "PQR". A null ProductPropertyCode with a parent present yields the parent code alone,
        /// since C# string concatenation treats null as empty.
        /// </summary>
        public string PropertyValueSearchKey
        {
            get
            {
                if (string.IsNullOrEmpty(ParentProductPropertyCode))
                    return ProductPropertyCode;
                return ParentProductPropertyCode + ProductPropertyCode;
            }
        }


		#region fields
        private int _productPropertyID;

        private Guid _optimizingProductSchemaID;

        /// <summary>
        /// PropertyCode and ParentPropertyCode are not used by either key; only
        /// ProductPropertyCode, ParentProductPropertyCode and MaskPart feed them.
        /// </summary>
        private string _propertyCode;

        private string _productPropertyCode;

        private string _productPropertyName;

        private string _parentPropertyCode;

        private string _parentProductPropertyCode;

        private string _data;

        private string _maskPart;
		#endregion


		#region Properties

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTPROPERTYID")]
        public int ProductPropertyID
        {
            get
            {
                return this._productPropertyID;
            }
            set { this.SetProperty<int>(ref _productPropertyID, value, "ProductPropertyID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTSCHEMAID")]
        public Guid OptimizingProductSchemaID
        {
            get
            {
                return this._optimizingProductSchemaID;
            }
            set { this.SetProperty<Guid>(ref _optimizingProductSchemaID, value, "OptimizingProductSchemaID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYCODE")]
        public string PropertyCode
        {
            get
            {
                return this._propertyCode;
            }
            set { this.SetProperty<string>(ref _propertyCode, value, "PropertyCode"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTPROPERTYCODE")]
        public string ProductPropertyCode
        {
            get
            {
                return this._productPropertyCode;
            }
            set { this.SetProperty<string>(ref _productPropertyCode, value, "ProductPropertyCode"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTPROPERTYNAME")]
        public string ProductPropertyName
        {
            get
            {
                return this._productPropertyName;
            }
            set { this.SetProperty<string>(ref _productPropertyName, value, "ProductPropertyName"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PARENTPROPERTYCODE")]
        public string ParentPropertyCode
        {
            get
            {
                return this._parentPropertyCode;
            }
            set { this.SetProperty<string>(ref _parentPropertyCode, value, "ParentPropertyCode"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PARENTPRODUCTPROPERTYCODE")]
        public string ParentProductPropertyCode
        {
            get
            {
                return this._parentProductPropertyCode;
            }
            set { this.SetProperty<string>(ref _parentProductPropertyCode, value, "ParentProductPropertyCode"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DATA")]
        public string Data
        {
            get
            {
                return this._data;
            }
            set { this.SetProperty<string>(ref _data, value, "Data"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MASKPART")]
        public string MaskPart
        {
            get
            {
                return this._maskPart;
            }
            set { this.SetProperty<string>(ref _maskPart, value, "MaskPart"); }        
        }

        #endregion

        #region Navigation Properties


        /// <summary>
        /// The schema reference and OptimizingProductSchemaID are set separately; nothing here
        /// keeps them matching.
        /// </summary>
        [DataMember]
        public virtual OptimizingProductSchema OptimizingProductSchema
        {
            get;
            set;
        }

		#endregion
    }
}
