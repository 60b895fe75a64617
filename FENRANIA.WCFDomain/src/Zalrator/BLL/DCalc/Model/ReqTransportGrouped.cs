/*
 * Holds one grouped transport requirement row: width, height, a requirement type string, a
 * quantity and the Guid of a product. It has no key of its own and no navigation properties. Each
 * value writes through SetProperty and uses a DataTranslation resource key as its label.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Localization = FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference is set as on the other entities, although this type has no references to other
    /// objects.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ReqTransportGrouped : BaseEntityModel
    {
        /// <summary>
        /// Width, Height and Quantity are doubles with no range check, so zero or negative values
        /// pass through unchanged.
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
        /// A free string with no enumeration or check in this class, so any value, including null,
        /// is kept.
        /// </summary>
        private string _reqType;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "REQTYPE")]
        public string ReqType
        {
            get { return _reqType; }
            set
            {
                SetProperty(ref _reqType, value, "ReqType");
            }
        }
    
        private double _quantity;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "QUANTITY")]
        public double Quantity
        {
            get { return _quantity; }
            set
            {
                SetProperty(ref _quantity, value, "Quantity");
            }
        }
    
        /// <summary>
        /// The only link to a product. Resolving it to a product object has to be done by the
        /// caller.
        /// </summary>
        private System.Guid _optimizationProductID;
        [DataMember]
        [Display(ResourceType = typeof(Localization.DataTranslation), Name = "OPTIMIZATIONPRODUCTID")]
        public System.Guid OptimizationProductID
        {
            get { return _optimizationProductID; }
            set
            {
                SetProperty(ref _optimizationProductID, value, "OptimizationProductID");
            }
        }
    }
}
