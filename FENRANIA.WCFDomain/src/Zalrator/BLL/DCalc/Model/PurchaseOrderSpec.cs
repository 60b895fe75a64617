/*
 * Holds one width, height and quantity entry, tied to a purchase-order detail line by that line's
 * Guid key. It has no navigation properties, so the detail line must be looked up through the key.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Localization = FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public class PurchaseOrderSpec : BaseEntityModel
    {
        /// <summary>
        /// The only link to the detail line. No navigation object or KnownType accompanies it.
        /// </summary>
        private System.Guid _purchaseOrderDetailID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "PURCHASEORDERDETAILID")]
        public System.Guid PurchaseOrderDetailID
        {
            get { return _purchaseOrderDetailID; }
            set
            {
                SetProperty(ref _purchaseOrderDetailID, value, "PurchaseOrderDetailID");
            }
        }
    
        /// <summary>
        /// Width, Height and Qty are doubles with no range check, so zero, negative or fractional
        /// values are accepted as given.
        /// </summary>
        private double _width;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "WIDTH")]
        public double Width
        {
            get { return _width; }
            set
            {
                SetProperty(ref _width, value, "Width");
            }
        }
    
        private double _height;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "HEIGHT")]
        public double Height
        {
            get { return _height; }
            set
            {
                SetProperty(ref _height, value, "Height");
            }
        }
    
        /// <summary>
        /// A double rather than an int, so fractional quantities such as 2.5 pass through
        /// unchanged.
        /// </summary>
        private double _qty;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "QTY")]
        public double Qty
        {
            get { return _qty; }
            set
            {
                SetProperty(ref _qty, value, "Qty");
            }
        }
    }
}
