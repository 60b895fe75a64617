/*
 * Holds one calibration parameter tied to a product by OptimizingProductID. It carries a name,
 * caption, string value and optional numeric type, each raising change notification through
 * SetProperty.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;
    
    /// <summary>
    /// IsReference together with KnownType(ProductCpx) lets the ProductCpx navigation property be
    /// serialized as a shared reference.
    /// </summary>
    [DataContract(IsReference=true)]    
    [KnownType(typeof(ProductCpx))]
    public class CalibrationDefinitionCpx :BaseEntityModel
    {
    private Guid _optimizingProductID;
    private string _calibrationParamName;
    private string _calibrationParamCaption;
    private string _calibrationParamValue;
    private Nullable<int> _calibrationType;
    public CalibrationDefinitionCpx()
    {
    }
    
        /// <summary>
        /// A new instance starts with Guid.Empty, and Guids compare by value, so assigning
        /// Guid.Empty first raises no event. This id and the ProductCpx navigation property are set
        /// separately; nothing here keeps them consistent.
        /// </summary>
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="OPTIMIZINGPRODUCTID")]
        public Guid OptimizingProductID
        {
            get  { return _optimizingProductID; }
            set  { SetProperty(ref _optimizingProductID, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="CALIBRATIONPARAMNAME")]
        public string CalibrationParamName
        {
            get  { return _calibrationParamName; }
            set  { SetProperty(ref _calibrationParamName, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="CALIBRATIONPARAMCAPTION")]
        public string CalibrationParamCaption
        {
            get  { return _calibrationParamCaption; }
            set  { SetProperty(ref _calibrationParamCaption, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="CALIBRATIONPARAMVALUE")]
        public string CalibrationParamValue
        {
            // Unlike CalibrationDefinition, this class has no typed views, so any parsing of the
            // stored text is left to callers.
            get  { return _calibrationParamValue; }
            set  { SetProperty(ref _calibrationParamValue, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="CALIBRATIONTYPE")]
        public Nullable<int> CalibrationType
        {
            // Null stays distinct from every number, so null to 0 raises PropertyChanged.
            get  { return _calibrationType; }
            set  { SetProperty(ref _calibrationType, value); }
        }
        //Navigation Properties
        [DataMember]
        public virtual ProductCpx ProductCpx { get; set; }
    }
}
