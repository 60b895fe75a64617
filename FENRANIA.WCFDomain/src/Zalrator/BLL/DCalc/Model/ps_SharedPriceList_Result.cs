/*
 * Holds one price record: a product Guid, a decimal Price, a price list class string and an
 * optional default discount, each kept in a backing field and written through the base class's
 * SetProperty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public class ps_SharedPriceList_Result : BaseEntityModel
    {

        #region Primitive Properties

        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public System.Guid OptimizingProductID
        {
            get { return _optimizingProductID; }
            set { SetProperty(ref _optimizingProductID, value, "OptimizingProductID"); }
        }
        private System.Guid _optimizingProductID;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "PRICE")]
        public decimal Price
        {
            get { return _price; }
            set { SetProperty(ref _price, value, "Price"); }
        }
        /// <summary>
        /// Price is a non-nullable decimal, so an unset price reads as 0. DefaultDiscount below can
        /// be null to mean no discount value was supplied, which is different from a discount of 0.
        /// </summary>
        private decimal _price;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "PRICELISTCLASS")]
        public string PriceListClass
        {
            get { return _priceListClass; }
            set { SetProperty(ref _priceListClass, value, "PriceListClass"); }
        }
        private string _priceListClass;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DEFAULTDISCOUNT")]
        public Nullable<decimal> DefaultDiscount
        {
            get { return _defaultDiscount; }
            set { SetProperty(ref _defaultDiscount, value, "DefaultDiscount"); }
        }
        private Nullable<decimal> _defaultDiscount;



        #endregion

    }
}
