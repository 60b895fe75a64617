/*
 * Holds one price list row for a product property as a serializable data contract: an integer key,
 * an optional optimizing product Guid and optional company ID, two property codes, a nullable net
 * price with its currency code, and a free comment. Every scalar property stores into its private
 * field through the inherited SetProperty, passing its own name as a string. The two navigation
 * properties are plain auto-properties that carry the related Company and OptimizingProduct
 * objects.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// IsReference makes the data contract serializer write each object once and refer back to it,
    /// so a Company or OptimizingProduct shared by several rows, or a cycle back to this row,
    /// survives a round trip. The KnownType entries register both related types with the serializer
    /// for this contract.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))][KnownType(typeof(OptimizingProduct))]
    public class ProductPropertyPriceList : BaseEntityModel
    {
        private int _productPropertyPriceListID;
    	
        private System.Nullable<System.Guid> _optimizingProductID;
    	
        private string _propertyCode;
    	
        private string _productPropertyCode;
    	
        private System.Nullable<int> _companyID;
    	
        /// <summary>
        /// Nullable, so a missing net price stays null and is not the same as a price of zero.
        /// </summary>
        private System.Nullable<decimal> _priceNet;
    	
        private string _comment;
    	
        /// <summary>
        /// The currency code is a free string kept beside PriceNet; either one can be null without
        /// the other.
        /// </summary>
        private string _currencyID;
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTPROPERTYPRICELISTID")]
        [DataMember]
        public int ProductPropertyPriceListID
        {
        	get { return _productPropertyPriceListID; }
        	// The literal passed to SetProperty is this property's own name, so renaming the
        	// property means changing the literal too; every setter in these classes follows the
        	// same pattern.
        	set { SetProperty(ref _productPropertyPriceListID, value, "ProductPropertyPriceListID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        [DataMember]
        public System.Nullable<System.Guid> OptimizingProductID
        {
        	get { return _optimizingProductID; }
        	set { SetProperty(ref _optimizingProductID, value, "OptimizingProductID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYCODE")]
        [DataMember]
        public string PropertyCode
        {
        	get { return _propertyCode; }
        	set { SetProperty(ref _propertyCode, value, "PropertyCode"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTPROPERTYCODE")]
        [DataMember]
        public string ProductPropertyCode
        {
        	get { return _productPropertyCode; }
        	set { SetProperty(ref _productPropertyCode, value, "ProductPropertyCode"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        [DataMember]
        public System.Nullable<int> CompanyID
        {
        	get { return _companyID; }
        	set { SetProperty(ref _companyID, value, "CompanyID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PRICENET")]
        [DataMember]
        public System.Nullable<decimal> PriceNet
        {
        	get { return _priceNet; }
        	set { SetProperty(ref _priceNet, value, "PriceNet"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMMENT")]
        [DataMember]
        public string Comment
        {
        	get { return _comment; }
        	set { SetProperty(ref _comment, value, "Comment"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "CURRENCYID")]
        [DataMember]
        public string CurrencyID
        {
        	get { return _currencyID; }
        	set { SetProperty(ref _currencyID, value, "CurrencyID"); }
        }

        #region Navigation Properties
    
        /// <summary>
        /// These auto-properties bypass SetProperty, and nothing in this class keeps Company in
        /// step with CompanyID or OptimizingProduct with OptimizingProductID; each pair is set
        /// independently.
        /// </summary>
        [DataMember]
        public virtual Company Company
        {
            get;
            set;
        }
        [DataMember]
        public virtual OptimizingProduct OptimizingProduct
        {
            get;
            set;
        }
    
        #endregion
    }
}
