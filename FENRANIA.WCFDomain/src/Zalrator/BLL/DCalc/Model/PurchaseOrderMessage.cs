/*
 * Holds one message attached to a purchase order: its own int key, an optional timestamp, the
 * text, and the order's Guid key with a navigation property back to that order. Each scalar writes
 * through SetProperty and uses a DataTranslation resource key as its label.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Localization = FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference lets an order and its messages serialize as a graph. The KnownType entry covers
    /// the PurchaseOrder reached through the navigation property.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(PurchaseOrder))]
    public class PurchaseOrderMessage : BaseEntityModel
    {
    
        /// <summary>
        /// Holds the PurchaseOrderID of the owning order. It is not synced with the PurchaseOrder
        /// navigation property below.
        /// </summary>
        private System.Guid _purchaseOrderID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "PURCHASEORDERID")]
        public System.Guid PurchaseOrderID
        {
            get { return _purchaseOrderID; }
            set
            {
                SetProperty(ref _purchaseOrderID, value, "PurchaseOrderID");
            }
        }
    
        /// <summary>
        /// Nullable, so a message may carry no date. Sorting by date must place null entries
        /// somewhere explicit.
        /// </summary>
        private Nullable<System.DateTime> _messageDate;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "MESSAGEDATE")]
        public Nullable<System.DateTime> MessageDate
        {
            get { return _messageDate; }
            set
            {
                SetProperty(ref _messageDate, value, "MessageDate");
            }
        }
    
        private string _message;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "MESSAGE")]
        public string Message
        {
            get { return _message; }
            set
            {
                SetProperty(ref _message, value, "Message");
            }
        }
    
        private int _purchaseOrderMessageID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "PURCHASEORDERMESSAGEID")]
        public int PurchaseOrderMessageID
        {
            get { return _purchaseOrderMessageID; }
            set
            {
                SetProperty(ref _purchaseOrderMessageID, value, "PurchaseOrderMessageID");
            }
        }

        /// <summary>
        /// Back-reference to the owning order. Serializing it without IsReference would loop
        /// through the order's PurchaseOrderMessages.
        /// </summary>
        [DataMember]
        public virtual PurchaseOrder PurchaseOrder { get; set; }
    }
}
