/*
 * Models one price entry tying a product, by OptimizingProductID and the OptimizingProduct
 * reference, to a user, by UserId and AspNetUser, with a price, currency, class and optional
 * default discount. The ID-backed fields go through SetProperty, while the product name, code and
 * UomID are plain serialized auto-properties that sit beside the product reference rather than
 * reading from it. There is no constructor, so instances start with every field at its type's
 * default and no references.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(AspNetUser))]
    [KnownType(typeof(OptimizingProduct))]
    public class ProductPriceList : BaseEntityModel
    {
        #region fields
        private int _productPriceListID;

        private decimal _price;

        private string _userId;

        private Guid _optimizingProductID;

        private string _currencyID;

        private string _priceListClass;

        private Nullable<decimal> _defaultDiscount;
        #endregion


        #region Properties

        /// <summary>
        /// A stored value, not read from OptimizingProduct: it can differ from
        /// OptimizingProduct.OptimizingProductName unless whoever fills the entry keeps them in
        /// step; the same holds for OptimizingProductCode and UomID.
        /// </summary>
        [DataMember]
        public string OptimizingProductName { get; set; }

        [DataMember]
        public string OptimizingProductCode { get; set; }

        [DataMember]
        public string UomID { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTPRICELISTID")]
        public int ProductPriceListID
        {
            get
            {
                return this._productPriceListID;
            }
            set { this.SetProperty<int>(ref _productPriceListID, value, "ProductPriceListID"); }        
        }

        /// <summary>
        /// Non-nullable, so an unset price reads as zero rather than as missing, unlike
        /// DefaultDiscount, which can be null.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRICE")]
        public decimal Price
        {
            get
            {
                return this._price;
            }
            set { this.SetProperty<decimal>(ref _price, value, "Price"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "USERID")]
        public string UserId
        {
            get
            {
                return this._userId;
            }
            set { this.SetProperty<string>(ref _userId, value, "UserId"); }        
        }

        /// <summary>
        /// Nothing here keeps this ID and the OptimizingProduct reference matching; setting one
        /// leaves the other as it was.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public Guid OptimizingProductID
        {
            get
            {
                return this._optimizingProductID;
            }
            set { this.SetProperty<Guid>(ref _optimizingProductID, value, "OptimizingProductID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CURRENCYID")]
        public string CurrencyID
        {
            get
            {
                return this._currencyID;
            }
            set { this.SetProperty<string>(ref _currencyID, value, "CurrencyID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRICELISTCLASS")]
        public string PriceListClass
        {
            get
            {
                return this._priceListClass;
            }
            set { this.SetProperty<string>(ref _priceListClass, value, "PriceListClass"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DEFAULTDISCOUNT")]
        public Nullable<decimal> DefaultDiscount
        {
            get
            {
                return this._defaultDiscount;
            }
            set { this.SetProperty<Nullable<decimal>>(ref _defaultDiscount, value, "DefaultDiscount"); }        
        }

        #endregion

        #region Navigation Properties


        /// <summary>
        /// Like OptimizingProduct below, this reference is set independently of its key property
        /// UserId, and both are serialized, so a sender can transmit a key and a reference that
        /// disagree.
        /// </summary>
        [DataMember]
        public virtual  AspNetUser AspNetUser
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
