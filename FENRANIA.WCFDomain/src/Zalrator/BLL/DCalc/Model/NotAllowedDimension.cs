namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// A range of lengths a product is not made in, FromDim to ToDim inclusive. Stored as XML in
    /// OptimizingProduct.NotAllowedDimensions.
    /// </summary>
    [DataContract(IsReference = true)]
    public class NotAllowedDimension : BaseEntityModel
    {
        private double _fromDim;
        private double _toDim;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "FROMDIM")]
        public double FromDim
        {
            get { return _fromDim; }
            set { SetProperty(ref _fromDim, value); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "TODIM")]
        public double ToDim
        {
            get { return _toDim; }
            set { SetProperty(ref _toDim, value); }
        }
    }
}
