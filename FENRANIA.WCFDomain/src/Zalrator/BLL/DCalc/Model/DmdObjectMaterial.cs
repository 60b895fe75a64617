/*
 * Models one material placed on a demand object. It ties a DmdObject to an OptimizingProduct and
 * keeps that product's cut sheets as ReqTransport items, stored as XML text in ResultsSheet and
 * parsed lazily into ResultsSheetList. Quantity, running-meter, area and efficiency values are
 * computed on every read from that list, the product's dimensioning, conversion ratio and
 * precision, and the owning document's outline area or edge length. QtyCalculationMethod selects
 * real or grouped lengths, and changing the method or its argument regroups the usages on the
 * object's outlines by rewriting each usage's ReqGroupedTransportID. Callers edit the list through
 * Add, Remove and the Find helpers and call Update to write it back into ResultsSheet, while
 * RaiseChange and the property-changed hook tell bound views that computed values have moved.
 */
using FENRANIA.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Services;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Zalrator.BLL.DCalc.Enumeration;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference = true makes the data contract serializer keep object identity, so an entity
    /// reached through several navigation properties is written once and reference cycles can be
    /// serialized. KnownType names the related types the serializer must accept, and
    /// IgnoreProperties hides the listed computed members from the data service.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(DmdObject))]
    [KnownType(typeof(DmdOfferLine))]
    [KnownType(typeof(Uoms))]
    [KnownType(typeof(OptimizingProduct))]
    [KnownType(typeof(ReqSheetDescriptor))]
    [KnownType(typeof(ReqDescriptor))]
    [KnownType(typeof(ReqFlashingDescriptor))]
    [KnownType(typeof(ReqCornerDescriptor))]
    [IgnoreProperties("RoundingMethods", "MaterialRoundingMethod", "ReqTransportResults")]
    public class DmdObjectMaterial : BaseEntityModel, IAdvancedEntity, IExtendedEntity
    {
        #region Fields
        private Guid _dmdObjectID;
        private Guid _optimizationProductID;
        private string _uomID;
        private string _resultsSheet;
        /// <summary>
        /// Nullable on purpose: the MaterialRoundingMethod getter replaces null with 0 on its first
        /// read.
        /// </summary>
        private Int32? _qtyCalculationMethod;
        /// <summary>
        /// Backing value shared by QtyCalculationArg and QtyCalculationArg2. FindGroupID adds it
        /// above a sheet's height as the grouping tolerance.
        /// </summary>
        private Int32 _qtyCalculationArg;
        private Guid _dmdObjectMaterialID;
        private bool? _areaProductToAllOutlines;
        private string _propertyValue1;
        private string _propertyValue2;
        private string _propertyValue3;
        private string _propertyValue4;
        private string _propertyValue5;
        private string _propertyValueName1;
        private string _propertyValueName2;
        private string _propertyValueName3;
        private string _propertyValueName4;
        private string _propertyValueName5;
        /// <summary>
        /// Cache of the parsed ResultsSheet XML. It stays null until the ResultsSheetList getter
        /// first runs.
        /// </summary>
        private ObservableCollection<ReqTransport> resultsSheetList;
        /// <summary>
        /// Last ResultsSheet text that was parsed into the list or written from it. The getter
        /// compares against it so the same text is not parsed twice.
        /// </summary>
        private string _loadedResultsSheet;
        /// <summary>
        /// Starts true. It is exposed only through SnapSheet, which is not a DataMember.
        /// </summary>
        private bool snapSheet = true;
        #endregion Fields

        #region Constructors
        public DmdObjectMaterial()
        {
            // BeforeInitialize hooks the property-changed handler before anything else happens.
            // DmdOfferLines starts as an empty collection rather than null.
            this.BeforeInitialize();
            this.DmdOfferLines = new DataCollection<DmdOfferLine>();
        }
        #endregion Constructors

        #region Public properties
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTID")]
        public Guid DmdObjectID
        {
            get { return _dmdObjectID; }
            set { this.SetProperty(ref _dmdObjectID, value, "DmdObjectID"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZATIONPRODUCTID")]
        public Guid OptimizationProductID
        {
            get { return _optimizationProductID; }
            set { this.SetProperty(ref _optimizationProductID, value, "OptimizationProductID"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "UOMID")]
        public string UomID
        {
            get { return _uomID; }
            set { this.SetProperty(ref _uomID, value, "UomID"); }
        }
        /// <summary>
        /// XML form of ResultsSheetList as written by Update. Setting new text does not replace a
        /// list that already holds sheets, since the getter only parses while the list is empty.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "RESULTSSHEET")]        
        public string ResultsSheet
        {
            get
            {
                return _resultsSheet;
            }
            set
            {
                this.SetProperty(ref _resultsSheet, value, "ResultsSheet");

            }
        }
        /// <summary>
        /// Stores a DimensionRoundingMethod as an int. Read it through MaterialRoundingMethod,
        /// which maps the number back to the enum.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "QTYCALCULATIONMETHOD")]
        public Int32? QtyCalculationMethod
        {
            get { return _qtyCalculationMethod; }
            set { this.SetProperty(ref _qtyCalculationMethod, value, "QtyCalculationMethod"); }
        }
        /// <summary>
        /// A set here raises PropertyChanged, which the hook turns into Qty, Efficiency and
        /// ReqTransportResults notifications. It does not regroup usages; QtyCalculationArg2 does.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "QTYCALCULATIONARG")]
        public Int32 QtyCalculationArg
        {
            get { return _qtyCalculationArg; }
            set { this.SetProperty(ref _qtyCalculationArg, value, "QtyCalculationArg"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTMATERIALID")]
        public Guid DmdObjectMaterialID
        {
            get { return _dmdObjectMaterialID; }
            set { this.SetProperty(ref _dmdObjectMaterialID, value, "DmdObjectMaterialID"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "AREAPRODUCTTOALLOUTLINES")]
        public bool? AreaProductToAllOutlines
        {
            get { return _areaProductToAllOutlines; }
            set { this.SetProperty(ref _areaProductToAllOutlines, value, "AreaProductToAllOutlines"); }
        }
        /// <summary>
        /// PropertyValue1 to PropertyValue5 hold the selected codes for the product schema's
        /// properties. SetPropertiesValues turns them into PropertyValueName1 to
        /// PropertyValueName5.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYVALUE1")]
        public string PropertyValue1
        {
            get { return _propertyValue1; }
            set { this.SetProperty(ref _propertyValue1, value, "PropertyValue1"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYVALUE2")]
        public string PropertyValue2
        {
            get { return _propertyValue2; }
            set { this.SetProperty(ref _propertyValue2, value, "PropertyValue2"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYVALUE3")]
        public string PropertyValue3
        {
            get { return _propertyValue3; }
            set { this.SetProperty(ref _propertyValue3, value, "PropertyValue3"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYVALUE4")]
        public string PropertyValue4
        {
            get { return _propertyValue4; }
            set { this.SetProperty(ref _propertyValue4, value, "PropertyValue4"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYVALUE5")]
        public string PropertyValue5
        {
            get { return _propertyValue5; }
            set { this.SetProperty(ref _propertyValue5, value, "PropertyValue5"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYVALUENAME1")]
        public string PropertyValueName1
        {
            get { return _propertyValueName1; }
            set { this.SetProperty(ref _propertyValueName1, value, "PropertyValueName1"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYVALUENAME2")]
        public string PropertyValueName2
        {
            get { return _propertyValueName2; }
            set { this.SetProperty(ref _propertyValueName2, value, "PropertyValueName2"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYVALUENAME3")]
        public string PropertyValueName3
        {
            get { return _propertyValueName3; }
            set { this.SetProperty(ref _propertyValueName3, value, "PropertyValueName3"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYVALUENAME4")]
        public string PropertyValueName4
        {
            get { return _propertyValueName4; }
            set { this.SetProperty(ref _propertyValueName4, value, "PropertyValueName4"); }
        }
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PROPERTYVALUENAME5")]
        public string PropertyValueName5
        {
            get { return _propertyValueName5; }
            set { this.SetProperty(ref _propertyValueName5, value, "PropertyValueName5"); }
        }


        /// <summary>
        /// Many computed members below read DmdObject and OptimizingProduct without a null check.
        /// Both must be loaded before those members are read.
        /// </summary>
        [DataMember]
        public virtual DmdObject DmdObject { get; set; }
        [DataMember]
        public virtual ICollection<DmdOfferLine> DmdOfferLines { get; set; }
        [DataMember]
        public virtual Uoms Uoms { get; set; }
        [DataMember]
        public virtual OptimizingProduct OptimizingProduct { get; set; }

        #endregion Public properties
        /// <summary>
        /// After data contract deserialization, whatever collection the serializer built for the
        /// offer lines is copied into an ObservableCollection. Bound views then receive change
        /// notifications when lines are added or removed.
        /// </summary>
        [OnDeserialized]
        public new void OnDeserializedMehtod(StreamingContext context)
        {
            if (this.DmdOfferLines != null)
            {
                this.DmdOfferLines = new ObservableCollection<DmdOfferLine>(this.DmdOfferLines.ToList());
            }
        }


        /// <summary>
        /// Hooks the entity's own PropertyChanged so changes to the stored calculation fields are
        /// re-announced for the computed properties that depend on them.
        /// </summary>
        public override void BeforeInitialize()
        {
            base.BeforeInitialize();

            this.PropertyChanged += DmdObjectMaterial__propertyChanged;
        }

        /// <summary>
        /// Qty, Efficiency and ReqTransportResults have no setters, so views refresh them only
        /// through these extra notifications. The write that MaterialRoundingMethod's getter makes
        /// to a null QtyCalculationMethod also arrives here.
        /// </summary>
        private void DmdObjectMaterial__propertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "QtyCalculationArg" || e.PropertyName == "QtyCalculationMethod")
            {
                OnPropertyChanged("Qty");
                OnPropertyChanged("Efficiency");
                OnPropertyChanged("ReqTransportResults");
            }
        }

        #region ReqMemo Configuration
        /// <summary>
        /// Built fresh on every read, mapping each DimensionRoundingMethod value to its name.
        /// MaterialRoundingMethod looks up the stored method in this dictionary.
        /// </summary>
        [XmlIgnore]
        public Dictionary<DimensionRoundingMethod, string> RoundingMethods
        {
            get
            {
                var dictionary = new Dictionary<DimensionRoundingMethod, string>();

                foreach (var value in ((DimensionRoundingMethod[])Enum.GetValues(typeof(DimensionRoundingMethod))).Cast<DimensionRoundingMethod>().ToArray())
                {
                    dictionary.Add(value, value.ToString());
                }

                return dictionary;
            }
        }
        #endregion ReqMemo

        #region Fields

        /// <summary>
        /// Raises SnapSheet on every set, even when the value is unchanged, because it writes the
        /// field directly instead of going through SetProperty.
        /// </summary>
        [XmlIgnore]
        public bool SnapSheet
        {
            get { return snapSheet; }
            set
            {
                snapSheet = value;
                OnPropertyChanged("SnapSheet");
            }
        }

        /// <summary>
        /// Finds the definition in the owning object's material system whose ID matches the
        /// product's definition ID. It returns null when there is no product or no match. Only the
        /// product is null-checked, so DmdObject and its material system must already be loaded.
        /// </summary>
        [XmlIgnore]
        public DmdMaterialDefinition DmdMaterialDefinition
        {
            get
            {
                var product = this.OptimizingProduct;
                if (product != null)
                {
                    return this.DmdObject.DmdMaterialSystem.DmdMaterialDefinitions.Where(p => p.DmdMaterialDefinitionID == product.DmdMaterialDefinitionID).FirstOrDefault();
                }
                return null;
            }
        }

        #endregion Fields

        /// <summary>
        /// Reading ResultsSheetList here may parse ResultsSheet first. Each sheet is told to
        /// refresh, and then every derived quantity of this material is announced so views
        /// recompute them from the current list.
        /// </summary>
        public void RaiseChange()
        {
            this.OnPropertyChanged("Qty");
            foreach (var rt in ResultsSheetList)
            {
                rt.RaiseChange();
            }
            OnPropertyChanged("QtyOptimum");
            OnPropertyChanged("QtyRunningMeters");
            OnPropertyChanged("ResultsSheetList");
            OnPropertyChanged("ReqTransportResults");
            OnPropertyChanged("MaterialQtyAreaEffectiveWidth");
            OnPropertyChanged("MaterialQtyAreaTotalWidth");
            OnPropertyChanged("Efficiency");
        }


        #region Sprintf

        /// <summary>
        /// Fully qualified result class name taken from the material definition, or empty when
        /// there is none. GetRealDim, GetRunningMeters and ReqTransportResults compare it with
        /// fixed names, so an empty name falls through to their default cases.
        /// </summary>
        [XmlIgnore]
        public string ResultClassName
        {
            get
            {
                if (this.DmdMaterialDefinition != null)
                {
                    return this.DmdMaterialDefinition.ResultClassName;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Sums the paid quantity of every sheet in the unit chosen by Dimensioning. Mode 0 counts
        /// pieces, 1 adds length as Height / ratio, and 2 adds area as PricingWidth × Height /
        /// ratio. Any other value, including null, gives 0. Example: Dimensioning 1, ratio 1000,
        /// and sheets of Height 3000 × 4 and 2000 × 2 give 12 + 4 = 16.
        /// </summary>
        private double GetGroupedDim()
        {
            double result = 0;
            // The product's unit conversion ratio divides every length. It is read before the
            // switch, so OptimizingProduct and its Uom must be set even for the piece count.
            double convertionRatio = (double)this.OptimizingProduct.Uom.ConvertionRatio;

            switch (this.Dimensioning)
            {
                case 0:
                    {
                        result = ResultsSheetList.Sum(p => p.QuantityToPay);
                        break;
                    }
                case 1:
                    {
                        result = ResultsSheetList.Sum(p => (p.Height / convertionRatio) * p.QuantityToPay);
                        break;
                    }
                case 2:
                    {
                        result = ResultsSheetList.Sum(p => (p.PricingWidth * p.Height / convertionRatio) * p.QuantityToPay);
                        break;
                    }
                default:
                    result = 0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Produces the same sums as GetGroupedDim, case for case: pieces, Height-based length, or
        /// PricingWidth × Height area, each weighted by QuantityToPay.
        /// </summary>
        private double GetRoundedDim()
        {
            double result = 0;
            double convertionRatio = (double)this.OptimizingProduct.Uom.ConvertionRatio;

            switch (this.Dimensioning)
            {
                case 0:
                    {
                        result = ResultsSheetList.Sum(p => p.QuantityToPay);
                        break;
                    }
                case 1:
                    {
                        result = ResultsSheetList.Sum(p => (p.Height / convertionRatio) * p.QuantityToPay);
                        break;
                    }
                case 2:
                    {
                        result = ResultsSheetList.Sum(p => (p.PricingWidth * p.Height / convertionRatio) * p.QuantityToPay);
                        break;
                    }
                default:
                    result = 0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Computes the area of all sheets as the chosen width × (Height − overlap) / ratio /
        /// sqrRatio × QuantityToPay. Example: Dimensioning 0, ratio 1, PricingWidth 1100, Height
        /// 3000 and 2 pieces give 1100 × 3000 / 1 000 000 × 2 = 6.6.
        /// </summary>
        private double GetRealDimSqm(WidthType wdthType)
        {
            double convertionRatio = (double)this.OptimizingProduct.Uom.ConvertionRatio;
            // Dimensioning 0 divides by 1 000 000, 1 divides by 1000, and any other value,
            // including null, divides by 1.
            double sqrRatio = this.Dimensioning == 0 ? 1000000 : this.Dimensioning == 1 ? 1000 : 1;
            var totalWidth = this.OptimizingProduct.TotalWidth;
            var effectiveWidth = this.OptimizingProduct.EffectiveWidth;
            var overlap = this.OptimizingProduct.OverlapLength;

            // The overlap is subtracted only for material definition ID 6, and never for the Total
            // width. The grouped and rounded variants keep the overlap for Total as well.
            if (this.OptimizingProduct.DmdMaterialDefinitionID != 6 || wdthType == WidthType.Total)
            {
                overlap = 0;
            }
            switch (wdthType)
            {
                case WidthType.Total:
                    return ResultsSheetList.Sum(item => totalWidth * (item.Height - overlap) / convertionRatio / sqrRatio * item.QuantityToPay);
                case WidthType.Effective:
                    return ResultsSheetList.Sum(item => effectiveWidth * (item.Height - overlap) / convertionRatio / sqrRatio * item.QuantityToPay);
                case WidthType.Pricing:
                default:
                    return ResultsSheetList.Sum(p => (p.PricingWidth * (p.Height - overlap)) / convertionRatio / sqrRatio * p.QuantityToPay);
            }
        }

        /// <summary>
        /// Returns the product's effective width, or 0 when no product is set.
        /// </summary>
        public double EffectiveWidth()
        {
            if (this.OptimizingProduct != null)
            {
                return this.OptimizingProduct.EffectiveWidth;
            }
            return 0;
        }

        /// <summary>
        /// Returns the product's total width, or 0 when no product is set.
        /// </summary>
        public double TotalWidth()
        {
            if (this.OptimizingProduct != null)
            {
                return this.OptimizingProduct.TotalWidth;
            }
            return 0;
        }

        /// <summary>
        /// Same area sum as GetRealDimSqm, except that for definition ID 6 the overlap is
        /// subtracted whichever width is chosen, Total included. Example: Total width 1200, Height
        /// 3000, overlap 200, ratio 1, Dimensioning 0 and 1 piece give 1200 × 2800 / 1 000 000 =
        /// 3.36.
        /// </summary>
        private double GetRoundedDimSqm(WidthType wdthType)
        {
            double convertionRatio = (double)this.OptimizingProduct.Uom.ConvertionRatio;
            double sqrRatio = this.Dimensioning == 0 ? 1000000 : this.Dimensioning == 1 ? 1000 : 1;
            var totalWidth = this.OptimizingProduct.TotalWidth;
            var effectiveWidth = this.OptimizingProduct.EffectiveWidth;
            var overlap = this.OptimizingProduct.OverlapLength;
            if (this.OptimizingProduct.DmdMaterialDefinitionID != 6)
            {
                overlap = 0;
            }
            switch (wdthType)
            {
                case WidthType.Total:
                    return ResultsSheetList.Sum(item => totalWidth * (item.Height - overlap) / convertionRatio / sqrRatio * item.QuantityToPay);
                case WidthType.Effective:
                    return ResultsSheetList.Sum(item => effectiveWidth * (item.Height - overlap) / convertionRatio / sqrRatio * item.QuantityToPay);
                case WidthType.Pricing:
                default:
                    return ResultsSheetList.Sum(p => (p.PricingWidth * (p.Height - overlap)) / convertionRatio / sqrRatio * p.QuantityToPay);
            }
        }

        /// <summary>
        /// Body identical to GetRoundedDimSqm. MaterialQtyArea and its two width variants call it
        /// when the rounding method is GroupingLength.
        /// </summary>
        private double GetGroupedDimSqm(WidthType wdthType)
        {
            double convertionRatio = (double)this.OptimizingProduct.Uom.ConvertionRatio;
            double sqrRatio = this.Dimensioning == 0 ? 1000000 : this.Dimensioning == 1 ? 1000 : 1;
            var totalWidth = this.OptimizingProduct.TotalWidth;
            var effectiveWidth = this.OptimizingProduct.EffectiveWidth;
            var overlap = this.OptimizingProduct.OverlapLength;
            if (this.OptimizingProduct.DmdMaterialDefinitionID != 6)
            {
                overlap = 0;
            }
            switch (wdthType)
            {
                case WidthType.Total:
                    return ResultsSheetList.Sum(item => totalWidth * (item.Height - overlap) / convertionRatio / sqrRatio * item.QuantityToPay);
                case WidthType.Effective:
                    return ResultsSheetList.Sum(item => effectiveWidth * (item.Height - overlap) / convertionRatio / sqrRatio * item.QuantityToPay);
                case WidthType.Pricing:
                default:
                    return ResultsSheetList.Sum(p => (p.PricingWidth * (p.Height - overlap)) / convertionRatio / sqrRatio * p.QuantityToPay);
            }

        }

        /// <summary>
        /// Works like GetGroupedDim, except that for Dimensioning 1 a ReqItemFlashing result class
        /// sums Width instead of Height. The area properties also fall back to this method for an
        /// unrecognized rounding method.
        /// </summary>
        private double GetRealDim()
        {
            double result = 0;
            double convertionRatio = (double)this.OptimizingProduct.Uom.ConvertionRatio;
            switch (this.Dimensioning)
            {
                case 0:
                    {
                        result = ResultsSheetList.Sum(p => p.QuantityToPay);
                        break;
                    }
                case 1:
                    {
                        if (ResultClassName == "Zalrator.BLL.DCalc.Enumeration.ReqItemFlashing")
                        {
                            result = ResultsSheetList.Sum(p => (p.Width / convertionRatio) * p.QuantityToPay);
                        }
                        else
                        {
                            result = ResultsSheetList.Sum(p => (p.Height / convertionRatio) * p.QuantityToPay);
                        }
                        break;
                    }
                case 2:
                    {
                        result = ResultsSheetList.Sum(p => (p.PricingWidth * p.Height / convertionRatio) * p.QuantityToPay);
                        break;
                    }
                default:
                    result = 0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sums length × QuantityToPay over all sheets and divides by a fixed 1000, whatever the
        /// conversion ratio. Height is the length for the sheet, panel and roll classes, and Width
        /// for flashings; any other class name, including empty, gives 0. Example: sheets of Height
        /// 2500 × 3 and 1200 × 2 give (7500 + 2400) / 1000 = 9.9.
        /// </summary>
        private double GetRunningMeters()
        {
            double? meters = 0;
            switch (this.ResultClassName)
            {
                case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetP":
                    meters = this.ResultsSheetList.Sum(p => p.Height * p.QuantityToPay) / 1000;
                    break;
                case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetT":
                    meters = this.ResultsSheetList.Sum(p => p.Height * p.QuantityToPay) / 1000;
                    break;
                case "Zalrator.BLL.DCalc.Enumeration.ReqItemFlashing":
                    meters = this.ResultsSheetList.Sum(p => p.Width * p.QuantityToPay) / 1000;
                    break;
                case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulPanel":
                    meters = this.ResultsSheetList.Sum(p => p.Height * p.QuantityToPay) / 1000;
                    break;
                case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulRoll":
                    meters = this.ResultsSheetList.Sum(p => p.Height * p.QuantityToPay) / 1000;
                    break;
                default:
                    meters = 0;
                    break;
            }
            // The nullable holder turns a null sum into 0.
            if (meters != null)
            {
                return (double)meters;
            }
            return 0;
        }

        /// <summary>
        /// Picks real or grouped lengths from the stored rounding method, with unknown methods
        /// falling back to real lengths. It then rounds to the product's precision, or to 3
        /// decimals when the product has none.
        /// </summary>
        [XmlIgnore]
        public double Qty
        {
            get
            {
                double result = 0;

                switch (this.MaterialRoundingMethod.Key)
                {
                    case DimensionRoundingMethod.RealLength:
                        result = GetRealDim();
                        break;
                    case DimensionRoundingMethod.GroupingLength:
                        result = GetGroupedDim();
                        break;
                    default:
                        result = GetRealDim();
                        break;

                }
                // For material definition types 2 and 6 with precision 0, the quantity is rounded
                // up, so 12.1 becomes 13 rather than 12.
                int[] skipround = new int[] { 2, 6 };

                int precision = this.OptimizingProduct == null || !this.OptimizingProduct.Precision.HasValue ? 3 : this.OptimizingProduct.Precision.Value;
                if (skipround.Contains((int)this.OptimizingProduct.DmdMaterialDefinitionTypeID) && precision == 0)
                {
                    return Math.Ceiling(result);
                }

                // Math.Round uses banker's rounding here, so at precision 0 a value of 2.5 becomes
                // 2 and 3.5 becomes 4.
                return Math.Round(result, precision);
            }
        }

        [XmlIgnore]
        public double QtyRunningMeters
        {
            // Running meters from GetRunningMeters, rounded to two decimals.
            get { return Math.Round(GetRunningMeters(), 2); }
        }

        /// <summary>
        /// Reference amount the sheets are measured against: for definition type 1 the document's
        /// outline area for this product, for type 2 its edge length, and otherwise 0. Efficiency
        /// divides by this value.
        /// </summary>
        [XmlIgnore]
        public double QtyOptimum
        {
            get
            {
                var p = this.DmdObject.DmdDocument;
                switch ((int?)this.OptimizingProduct.DmdMaterialDefinitionTypeID)
                {
                    case 1:
                        return p.MaterialOutlineArea(this.OptimizationProductID);
                    case 2:
                        return p.MaterialEdgeLength(this.OptimizationProductID);
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Accepts a number written with either a comma or a dot by turning both into the current
        /// culture's decimal separator before double.Parse, so "12,5" and "12.5" both give 12.5.
        /// Null or empty text gives 0. Text holding both characters, such as "1.234,5", ends up
        /// with two separators, and double.Parse then throws FormatException.
        /// </summary>
        double ConvertToDouble(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            string he = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            value = value.Replace(",", he);
            value = value.Replace(".", he);
            return double.Parse(value);
        }

        /// <summary>
        /// Text giving the piece count from the product's declared norm per square metre. The norm
        /// comes from the DECLARED_NORM_M2 calibration entry and is multiplied by the document's
        /// outline area. Only definition type 1 produces text; other types or a missing entry give
        /// an empty string. Example: norm "12,5" and area 10 give "(12.5/m²) 125" followed by the
        /// DataTranslation.szt text, with the numbers formatted in the current culture.
        /// </summary>
        [XmlIgnore]
        public string QtyRoofTileByNorm
        {
            get
            {
                var calibrationDef = OptimizingProduct.CalibrationDefList.Where(p => p.CalibrationParamName == "DECLARED_NORM_M2").FirstOrDefault();
                if (calibrationDef != null)
                {
                    DmdDocument p = this.DmdObject.DmdDocument;
                    switch ((int?)this.OptimizingProduct.DmdMaterialDefinitionTypeID)
                    {
                        case 1:
                            double qty = p.MaterialOutlineArea(this.OptimizationProductID);
                            double declaredNorm = ConvertToDouble(calibrationDef.CalibrationParamValue);
                            return string.Format("({0}/m²) {1}{2}", declaredNorm, qty * declaredNorm, DataTranslation.szt);
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Material area as a percentage of QtyOptimum, rounded to two decimals, so 55 m² of sheets
        /// over a 50 m² outline gives 110. When QtyOptimum is 0, the double division gives
        /// Infinity, or NaN when the area is also 0, and Math.Round returns those unchanged.
        /// </summary>
        [XmlIgnore]
        public double Efficiency
        {
            get { return Math.Round(MaterialQtyArea / QtyOptimum * 100, 2); }
        }

        /// <summary>
        /// Sheet area using each sheet's PricingWidth, rounded to three decimals. An unrecognized
        /// rounding method falls back to GetRealDim, which returns a count, a length or an area
        /// depending on Dimensioning.
        /// </summary>
        [XmlIgnore]
        public double MaterialQtyArea
        {
            get
            {
                double result = 0;
                switch (this.MaterialRoundingMethod.Key)
                {
                    case DimensionRoundingMethod.RealLength:
                        result = GetRealDimSqm(WidthType.Pricing);
                        break;
                    case DimensionRoundingMethod.GroupingLength:
                        result = GetGroupedDimSqm(WidthType.Pricing);
                        break;
                    default:
                        result = GetRealDim();
                        break;

                }
                return Math.Round(result, 3);
            }
        }

        /// <summary>
        /// Same as MaterialQtyArea but with the product's TotalWidth for every sheet. For
        /// definition ID 6, GetRealDimSqm leaves out the overlap while the grouped sum subtracts
        /// it.
        /// </summary>
        [XmlIgnore]
        public double MaterialQtyAreaTotalWidth
        {
            get
            {
                double result = 0;
                switch (this.MaterialRoundingMethod.Key)
                {
                    case DimensionRoundingMethod.RealLength:
                        result = GetRealDimSqm(WidthType.Total);
                        break;
                    case DimensionRoundingMethod.GroupingLength:
                        result = GetGroupedDimSqm(WidthType.Total);
                        break;
                    default:
                        result = GetRealDim();
                        break;
                }
                return Math.Round(result, 3);
            }
        }

        /// <summary>
        /// Same calculation using the product's EffectiveWidth. This is the variant where the ID 6
        /// overlap is subtracted under both rounding methods.
        /// </summary>
        [XmlIgnore]
        public double MaterialQtyAreaEffectiveWidth
        {
            get
            {
                double result = 0;
                switch (this.MaterialRoundingMethod.Key)
                {
                    case DimensionRoundingMethod.RealLength:
                        result = GetRealDimSqm(WidthType.Effective);
                        break;
                    case DimensionRoundingMethod.GroupingLength:
                        result = GetGroupedDimSqm(WidthType.Effective);
                        break;
                    default:
                        result = GetRealDim();
                        break;

                }
                return Math.Round(result, 3);
            }
        }

        /// <summary>
        /// Returns the product's dimensioning mode, or 0 when no product is loaded. The dimension
        /// sums switch on this value, and a null from the product reaches their default case.
        /// </summary>
        [XmlIgnore]
        public int? Dimensioning
        {
            get
            {
                var product = this.OptimizingProduct;
                if (product != null)
                {
                    return product.Dimensioning;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns the product's precision, or 0 without a product. Qty reads the product's
        /// precision directly and uses 3, not this 0, when the precision is missing.
        /// </summary>
        [XmlIgnore]
        public int? Precision
        {
            get
            {
                var product = this.OptimizingProduct;
                if (product != null)
                {
                    return product.Precision;
                }
                return 0;
            }
        }

        /// <summary>
        /// Among sheets whose Height lies between currentHeight and currentHeight + arg inclusive,
        /// returns the ReqTransportID of the one with the most usage references; ties keep list
        /// order because OrderByDescending is stable. Example: currentHeight 2000, arg 50 and
        /// sheets 2000, 2030 and 2060 high consider only the first two. No candidate, as with a
        /// negative arg, gives 0, which callers treat as no group.
        /// </summary>
        private int FindGroupID(double currentHeight, int arg)
        {
            var q = ResultsSheetList.Where(p => p.Height >= (currentHeight - 0) && p.Height <= (currentHeight + arg)).OrderByDescending(k => k.UsageReferenceList.Count).ToList();
            if (q != null && q.Count > 0)
            {
                return q.FirstOrDefault().ReqTransportID;
            }
            return 0;
        }

        /// <summary>
        /// Always resets before recalculating, so usages that no longer fit a group lose their
        /// stale grouped ID. The grouped list and quantity are then re-announced.
        /// </summary>
        public void SetGroupedTransportID()
        {
            ClearGroupedTransportID();
            CalculateGroupedTransportID();
            OnPropertyChanged("ReqTransportResults");
            OnPropertyChanged("Qty");

        }

        /// <summary>
        /// For each outline, takes the first layer that carries this product and points every
        /// usage's grouped ID back to its own transport ID, making ungrouped the baseline.
        /// </summary>
        private void ClearGroupedTransportID()
        {
            foreach (var outline in this.DmdObject.DmdOutlines)
            {
                var layer = outline.DmdOutlinesLayers.Where(p => p.OptimizationProductID == this.OptimizationProductID).FirstOrDefault();

                if (layer != null)
                {
                    foreach (var usage in layer.ResultsList)
                    {
                        usage.ReqGroupedTransportID = usage.ReqTransportID;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the shared field directly, so no PropertyChanged is raised for QtyCalculationArg.
        /// Regrouping then announces ReqTransportResults and Qty.
        /// </summary>
        public int QtyCalculationArg2
        {
            get { return _qtyCalculationArg; }
            set
            {
                _qtyCalculationArg = value;
                SetGroupedTransportID();
            }
        }

        /// <summary>
        /// Only definition IDs 1 and 2 are grouped; every other material keeps the IDs set by the
        /// reset. Each usage on this product's layer takes the group that FindGroupID picks for its
        /// sheet's height and the QtyCalculationArg tolerance. It keeps its own ID when
        /// ReqItemFactory reports the sheet cannot be rounded, or when no group is found.
        /// </summary>
        private void CalculateGroupedTransportID()
        {
            if (this.OptimizingProduct == null)
            {
                return;
            }
            int arg = this.QtyCalculationArg;
            var d = this.DmdObject;

            if (new int[] { 1, 2 }.Contains((int)this.OptimizingProduct.DmdMaterialDefinitionID))
            {
                foreach (var outline in d.DmdOutlines)
                {
                    var layer = outline.DmdOutlinesLayers.Where(p => p.OptimizationProductID == this.OptimizationProductID).FirstOrDefault();

                    if (layer != null)
                    {
                        foreach (var usage in layer.ResultsList)
                        {
                            if (!ReqItemFactory.SheetCanBeRounded(layer, usage))
                            {
                                usage.ReqGroupedTransportID = usage.ReqTransportID;
                                continue;
                            }

                            // Groups reach only upward from the usage's sheet height: with arg 50,
                            // a 2000 usage may join a 2030 sheet but never a 1980 one.
                            var gID = FindGroupID(usage.ReqTransportRef.Height, arg);
                            if (gID != 0)
                            {
                                usage.ReqGroupedTransportID = gID;
                            }
                            else
                            {
                                usage.ReqGroupedTransportID = usage.ReqTransportID;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reading writes 0 into a null QtyCalculationMethod through its setter. When no enum value
        /// matches the stored number, the lookup returns the default pair, whose key has the value
        /// 0 and whose text is null. Setting stores the key as an int and regroups the usages.
        /// </summary>
        [XmlIgnore]
        public KeyValuePair<DimensionRoundingMethod, string> MaterialRoundingMethod
        {
            get
            {
                if (!this.QtyCalculationMethod.HasValue)
                {
                    this.QtyCalculationMethod = 0;
                }
                return RoundingMethods.Where(p => (int)p.Key == this.QtyCalculationMethod.Value).FirstOrDefault();
            }
            set
            {
                this.QtyCalculationMethod = (int)value.Key;
                SetGroupedTransportID();
            }
        }

        /// <summary>
        /// Drops every sheet whose usage reference list exists and is empty. The loop walks a copy
        /// so that Remove can change the original list. Any exception ends the pass quietly,
        /// leaving the sheets after the failing one in place.
        /// </summary>
        public void BuildSheetList()
        {
            try
            {
                foreach (var item in ResultsSheetList.ToList())
                {
                    var refs = item.UsageReferenceList;
                    if (refs != null && refs.Count == 0)
                    {
                        this.Remove(item);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        #endregion Sprintf

        [DataMember]
        public ObservableCollection<ReqTransport> ResultsSheetList
        {
            get
            {
                // The getter never returns null: a missing list is replaced by an empty one before
                // the lazy parse.
                if (resultsSheetList == null)
                {
                    resultsSheetList = new ObservableCollection<ReqTransport>();
                }
                if (resultsSheetList.Count == 0 && !string.IsNullOrEmpty(ResultsSheet) && ResultsSheet != _loadedResultsSheet)
                {
                    var serializer = new XmlSerializer(typeof(ObservableCollection<ReqTransport>));
                    // The serialized sheet list is parsed lazily, only while the in-memory list is
                    // empty and ResultsSheet has text not yet parsed or written by Update.
                    resultsSheetList = (ObservableCollection<ReqTransport>)serializer.Deserialize(new StringReader(ResultsSheet));
                    _loadedResultsSheet = ResultsSheet;
                    // Each parsed sheet is linked back to this material and given this material's
                    // product ID.
                    foreach (var rt in resultsSheetList)
                    {
                        rt.DmdObjectMaterialsRef = this;
                        rt.OptimizationProductID = this.OptimizationProductID;
                    }
                }
                return resultsSheetList;

            }
            // Setting the list leaves ResultsSheet and _loadedResultsSheet untouched. Setting an
            // empty list lets the next read parse ResultsSheet again, provided its text was never
            // loaded.
            set
            {
                this.resultsSheetList = value;
            }
        }

        /// <summary>
        /// Afterwards ResultsSheet and _loadedResultsSheet hold the same text, so the getter will
        /// not parse that text back into a list that was emptied later.
        /// </summary>
        public void Update()
        {

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ObservableCollection<ReqTransport>));
            using (StringWriter textWriter = new StringWriter())
            {
                // Serializes the property, so a list never read is first loaded from
                // ResultsSheet.
                xmlSerializer.Serialize(textWriter, ResultsSheetList);
                this.ResultsSheet = textWriter.ToString();
                _loadedResultsSheet = this.ResultsSheet;
                textWriter.Close();
            }
        }

        /// <summary>
        /// Reading the list here also triggers the lazy parse. Every sheet is then re-linked to
        /// this material.
        /// </summary>
        public void AfterLoad()
        {
            if (this.ResultsSheetList == null)
            {
                this.ResultsSheetList = new ObservableCollection<ReqTransport>();
            }
            foreach (var item in this.ResultsSheetList)
            {
                item.DmdObjectMaterialsRef = this;
            }
        }

        /// <summary>
        /// Returns the first sheet matching the predicate, or null.
        /// </summary>
        public ReqTransport Find<T>(Func<ReqTransport, bool> whereClause)
        {
            return this.ResultsSheetList.Where(whereClause).FirstOrDefault();
        }

        /// <summary>
        /// A newly created sheet is linked to this material but not added to the list. The caller
        /// must pass it to Add, which assigns its ID.
        /// </summary>
        public ReqTransport FindOrCreateRT(Func<ReqTransport, bool> whereClause)
        {
            var rt = Find<ReqTransport>(whereClause);
            if (rt == null)
            {
                rt = new ReqTransport();
                rt.DmdObjectMaterialsRef = this;
            }
            return rt;
        }

        public ReqTransport CreateRT()
        {
            return new ReqTransport() { DmdObjectMaterialsRef = this };
        }

        /// <summary>
        /// Duplicates are detected by reference, so an equal but distinct sheet is still added. A
        /// new sheet gets the lowest free ID, replacing any ID it carried. When that exact instance
        /// is already present, the method returns false and leaves the sheet unchanged.
        /// </summary>
        public bool Add(ReqTransport transport)
        {
            bool flag = false;
            var f = this.ResultsSheetList.Where(p => ReferenceEquals(p, transport)).FirstOrDefault();
            if (f == null)
            {
                transport.ReqTransportID = this.RqTransportMaxID();
                ResultsSheetList.Add(transport);
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Removes a sheet only when it has no usage references. A sheet still referenced stays in
        /// the list and false is returned.
        /// </summary>
        public bool Remove(ReqTransport transport)
        {
            bool flag = false;
            if (transport.UsageReferenceList.Count == 0)
            {
                ResultsSheetList.Remove(transport);
                transport = null;
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Builds a descriptor view of the sheets shaped by the result class name. Flashings get
        /// one row per sheet that also carries the sheet itself, corners and accessories get
        /// quantity-only rows, and any other name gives null. The queries are deferred, so they run
        /// against the list at the time of enumeration.
        /// </summary>
        [XmlIgnore]
        public System.Collections.IEnumerable ReqTransportResults
        {
            get
            {
                switch (this.ResultClassName)
                {
                    case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetP":
                    case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetT":
                    case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetM":
                    case "Zalrator.BLL.DCalc.Enumeration.RqItemTile":
                    case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulPanel":
                    case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulRoll":
                        {
                            // Sheets with equal Height, PricingWidth and product ID merge into one
                            // row, and groups whose paid total is not positive are dropped. For
                            // example, 3000 × 1100 sheets with 2 and 3 pieces become one row of 5.
                            return this.ResultsSheetList.GroupBy(n => new { n.Height, n.PricingWidth, n.OptimizationProductID })
                                                        .Where(g => g.Sum(n => n.QuantityToPay) > 0)
                                                        .Select(g => new ReqSheetDescriptor()
                                                        {
                                                            Width = g.Key.PricingWidth,
                                                            Height = g.Key.Height,
                                                            Qty = g.Sum(n => n.QuantityToPay),
                                                        }).AsEnumerable();
                        }
                    case "Zalrator.BLL.DCalc.Enumeration.ReqItemFlashing":
                        {
                            return this.ResultsSheetList.Select(n => new ReqFlashingDescriptor()
                            {
                                Width = n.PricingWidth,
                                Qty = n.QuantityToPay,
                                ReqTransportRef = n
                            }).AsEnumerable();
                        }
                    case "Zalrator.BLL.DCalc.Enumeration.ReqItemCorner":
                    case "Zalrator.BLL.DCalc.Enumeration.ReqItemAccessory":
                        {
                            return this.ResultsSheetList.Select(n => new ReqCornerDescriptor()
                            {
                                Qty = n.QuantityToPay,
                            }).AsEnumerable();
                        }
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Returns the smallest positive ID not yet in use, not the largest. With IDs 1, 2 and 4
        /// present it returns 3, and an empty list gives 1. Except is lazy and First stops at the
        /// first gap, so the range up to Int32.MaxValue is never walked in full.
        /// </summary>
        private int RqTransportMaxID()
        {
            var f = this.ResultsSheetList.Select(p => p.ReqTransportID).AsEnumerable();
            var fNumbers = Enumerable.Range(1, Int32.MaxValue).Except(f);
            return fNumbers.First();
        }

        public void BeforeUpdate()
        {
        }

        /// <summary>
        /// These flags read the product's definition without null checks, so OptimizingProduct and
        /// its DmdMaterialDefinition must be loaded.
        /// </summary>
        public bool IsAreaProduct
        {
            get { return this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionTypeID == (int)DmdMaterialDefinitionTypeEnum.Plane; }
        }
        /// <summary>
        /// True for the Plane type or for definition type 4.
        /// </summary>
        public bool IsAreaOrAccessoryProduct
        {
            get { return this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionTypeID == (int)DmdMaterialDefinitionTypeEnum.Plane || this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionTypeID == 4; }
        }
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true for a Plane definition with ID 1 or 2,
        /// for definition ID 9 of any type, or for any Edge type.
        /// </summary>
        public bool IsAreaOrSegmentProduct
        {
            get
            {
                return this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionTypeID == (int)DmdMaterialDefinitionTypeEnum.Plane && (
                    this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionID == 1 ||
                    this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionID == 2 ) ||
                    this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionID == 9 ||
                    this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionTypeID == (int)DmdMaterialDefinitionTypeEnum.Edge;
            }
        }
        /// <summary>
        /// True only for Plane-type definitions with ID 1 or 2, the same as the first branch of
        /// IsAreaOrSegmentProduct.
        /// </summary>
        public bool IsSteelRoofTileOrTrapez
        {
            get
            {
                return this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionTypeID == (int)DmdMaterialDefinitionTypeEnum.Plane && (
                    this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionID == 1 ||
                    this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionID == 2 );
            }
        }

        public bool IsRoofingTileProduct
        {
            get
            {
                return this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionTypeID == (int)DmdMaterialDefinitionTypeEnum.Plane &&
                    this.OptimizingProduct.DmdMaterialDefinition.DmdMaterialDefinitionID == 8;
            }
        }
        /// <summary>
        /// IsProperty1 to IsProperty5 return false when the product has no schema, and otherwise
        /// the schema's flag, which may be null. Callers compare the result with true, so null
        /// counts as off.
        /// </summary>
        public bool? IsProperty1
        {
            get
            {
                if (this.OptimizingProduct.OptimizingProductSchema == null)
                {
                    return false;
                }
                return this.OptimizingProduct.OptimizingProductSchema.Property1;
            }
        }
        public bool? IsProperty2
        {
            get
            {
                if (this.OptimizingProduct.OptimizingProductSchema == null)
                {
                    return false;
                }
                return this.OptimizingProduct.OptimizingProductSchema.Property2;
            }
        }
        public bool? IsProperty3
        {
            get
            {
                if (this.OptimizingProduct.OptimizingProductSchema == null)
                {
                    return false;
                }
                return this.OptimizingProduct.OptimizingProductSchema.Property3;
            }
        }
        public bool? IsProperty4
        {
            get
            {
                if (this.OptimizingProduct.OptimizingProductSchema == null)
                {
                    return false;
                }
                return this.OptimizingProduct.OptimizingProductSchema.Property4;
            }
        }
        public bool? IsProperty5
        {
            get
            {
                if (this.OptimizingProduct.OptimizingProductSchema == null)
                {
                    return false;
                }
                return this.OptimizingProduct.OptimizingProductSchema.Property5;
            }
        }
        /// <summary>
        /// For each flagged slot, resolves the stored code into its name using the schema's symbol
        /// for that slot; unflagged slots keep their old names. SelectedPropertyValuesLine is then
        /// announced because it is built from the same flags and codes.
        /// </summary>
        public void SetPropertiesValues()
        {
            if (this.OptimizingProduct == null || this.OptimizingProduct.OptimizingProductSchema == null)
            {
                return;
            }
            if (IsProperty1 == true)
            {
                this.PropertyValueName1 = this.OptimizingProduct.OptimizingProductSchema.GetProductPropertyName(this.OptimizingProduct.OptimizingProductSchema.Property1Symbol, this.PropertyValue1);
            }
            if (IsProperty2 == true)
            {
                this.PropertyValueName2 = this.OptimizingProduct.OptimizingProductSchema.GetProductPropertyName(this.OptimizingProduct.OptimizingProductSchema.Property2Symbol, this.PropertyValue2);
            }
            if (IsProperty3 == true)
            {
                this.PropertyValueName3 = this.OptimizingProduct.OptimizingProductSchema.GetProductPropertyName(this.OptimizingProduct.OptimizingProductSchema.Property3Symbol, this.PropertyValue3);
            }
            if (IsProperty4 == true)
            {
                this.PropertyValueName4 = this.OptimizingProduct.OptimizingProductSchema.GetProductPropertyName(this.OptimizingProduct.OptimizingProductSchema.Property4Symbol, this.PropertyValue4);
            }
            if (IsProperty5 == true)
            {
                this.PropertyValueName5 = this.OptimizingProduct.OptimizingProductSchema.GetProductPropertyName(this.OptimizingProduct.OptimizingProductSchema.Property5Symbol, this.PropertyValue5);
            }
            this.OnPropertyChanged("SelectedPropertyValuesLine");
        }

        /// <summary>
        /// Joins the descriptions of the flagged slots with "/". The separator comes before slots 2
        /// to 5 even when slot 1 is off, so slots 1 and 3 with descriptions A and C give "A/C",
        /// while slot 2 alone with B gives "/B".
        /// </summary>
        [XmlIgnore]
        public string SelectedPropertyValuesLine
        {
            get
            {
                string result = string.Empty;
                if (this.OptimizingProduct.OptimizingProductSchema != null)
                {
                    result += IsProperty1 == true ? this.OptimizingProduct.OptimizingProductSchema.GetProductPropertyDescription(this.OptimizingProduct.OptimizingProductSchema.Property1Symbol, this.PropertyValue1) ?? string.Empty : string.Empty;
                    result += IsProperty2 == true ? "/" + this.OptimizingProduct.OptimizingProductSchema.GetProductPropertyDescription(this.OptimizingProduct.OptimizingProductSchema.Property2Symbol, this.PropertyValue2) : string.Empty;
                    result += IsProperty3 == true ? "/" + this.OptimizingProduct.OptimizingProductSchema.GetProductPropertyDescription(this.OptimizingProduct.OptimizingProductSchema.Property3Symbol, this.PropertyValue3) : string.Empty;
                    result += IsProperty4 == true ? "/" + this.OptimizingProduct.OptimizingProductSchema.GetProductPropertyDescription(this.OptimizingProduct.OptimizingProductSchema.Property4Symbol, this.PropertyValue4) : string.Empty;
                    result += IsProperty5 == true ? "/" + this.OptimizingProduct.OptimizingProductSchema.GetProductPropertyDescription(this.OptimizingProduct.OptimizingProductSchema.Property5Symbol, this.PropertyValue5) : string.Empty;
                }
                return result;
            }
        }
    }
}
