/*
 * One row of an order as a data contract: integer ids for itself, its order and its module, a
 * nullable count and price, and the two related objects. With IsReference set, an Order reached
 * from several details is written once and referred to by id.
 */
using FENRANIA.Localization;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// One line of a licence order: a number of licences of a system module at a unit price.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Order))]
    [KnownType(typeof(SystemModule))]
    public class OrderDetail : BaseEntityModel
    {
        private int _orderDetailID;

        private int _orderID;

        private int _systemModuleID;

        /// <summary>
        /// Nullable: a detail may carry no licence count, and nothing here turns a missing count
        /// into zero.
        /// </summary>
        private int? _licCount;

        /// <summary>
        /// Decimal keeps exact fractions of money; if multiplied with LicCount, the lifted result
        /// is null whenever either value is null.
        /// </summary>
        private decimal? _unitPrice;

        [DataMember]
        public int OrderDetailID
        {
            get { return _orderDetailID; }
            set { SetProperty(ref _orderDetailID, value); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ORDERID")]
        public int OrderID
        {
            get { return _orderID; }
            set { SetProperty(ref _orderID, value); }
        }

        [DataMember]
        public int SystemModuleID
        {
            get { return _systemModuleID; }
            set { SetProperty(ref _systemModuleID, value); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "LICCOUNT")]
        public int? LicCount
        {
            get { return _licCount; }
            set { SetProperty(ref _licCount, value); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "UNITPRICE")]
        public decimal? UnitPrice
        {
            get { return _unitPrice; }
            set { SetProperty(ref _unitPrice, value); }
        }

        /// <summary>
        /// Both navigation properties are virtual, so a derived type may override them.
        /// </summary>
        [DataMember]
        public virtual Order Order { get; set; }

        [DataMember]
        public virtual SystemModule SystemModule { get; set; }
    }
}
