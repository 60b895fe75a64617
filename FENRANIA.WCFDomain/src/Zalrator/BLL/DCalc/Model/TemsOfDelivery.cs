/*
 * Represents a delivery term keyed by a string ID, with the purchase orders that refer to it.
 */
using FENRANIA.Localization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(PurchaseOrder))]
    public class TemsOfDelivery : BaseEntityModel
    {
        private string _termOfDeliveryID;
        /// <summary>
        /// BeforeInitialize runs first, then PurchaseOrders starts as an empty DataCollection, so
        /// callers can add without a null check. DataContractSerializer does not run constructors,
        /// so a deserialized instance gets its collection only from the message.
        /// </summary>
        public TemsOfDelivery()
        {
            BeforeInitialize();
            PurchaseOrders = new DataCollection<PurchaseOrder>();
        }
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "TERMOFDELIVERYID")]
        public string TermOfDeliveryID
        {
            get { return _termOfDeliveryID; }
            set { SetProperty(ref _termOfDeliveryID, value); }
        }

        [DataMember()]
        public virtual ICollection<PurchaseOrder> PurchaseOrders { get; set; }

    }
}
