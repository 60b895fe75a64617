/*
 * Holds the same four members as ps_SharedPriceList_Result, with the same types and the same
 * DataMember and Display settings. The default data contract name comes from the class name, so a
 * serialized instance of one type is not read back as the other.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public class ps_SharedPriceList_Result1 : BaseEntityModel
    {

        #region Primitive Properties

        /// <summary>
        /// OptimizingProductID holds Guid.Empty when it was never assigned.
        /// </summary>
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
        /// An unset Price reads as decimal 0 and an unset DefaultDiscount as null, so only the
        /// discount can express a missing value.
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
