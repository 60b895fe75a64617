/*
 * Holds a product record for data-contract transfer, with its calibration parameters and
 * not-allowed dimensions stored as XML strings (CalibrationDef, NotAllowedDimensions). Each string
 * is parsed into a list the first time that list is read, and the list is cached from then on.
 * Most computed properties look up one named calibration entry in the cached list and convert its
 * text value to a number or enum. Edits to either list reach the strings only when Update is
 * called. UpdateCalibrationParams swaps in a new calibration string and drops the cached list.
 * After data-contract deserialization, five of the related-entity collections are set to null.
 */
using FENRANIA.Localization;
using System.ComponentModel.DataAnnotations;

namespace Zalrator.BLL.DCalc.Model
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Zalrator.BLL.DCalc;

    /// <summary>
    /// KnownType lets DataContractSerializer resolve these related model types when they show up in
    /// the object graph. IsReference = true writes shared objects once and refers back to them, so
    /// cycles between a product and its related entities can be serialized.
    /// </summary>
    [KnownType(typeof(Model.CalibrationDefinition))]
    [DataContractAttribute(IsReference = true)]
    [KnownType(typeof(Model.Company))]
    [KnownType(typeof(Model.DmdMaterialDefinition))]
    [KnownType(typeof(Model.DmdMaterialDefinitionType))]
    [KnownType(typeof(Model.DmdMaterialSystem))]
    [KnownType(typeof(Model.DmdObjectMaterial))]
    [KnownType(typeof(Model.DmdOutlinesLayer))]
    [KnownType(typeof(Model.Uoms))]
    [KnownType(typeof(Model.PricingMethod))]
    [KnownType(typeof(Model.DmdOfferLine))]
    [KnownType(typeof(Model.OptimizingRelatedProduct))]
    [KnownType(typeof(Model.ProductPriceList))]
    [KnownType(typeof(Model.ProductSetMember))]
    [KnownType(typeof(Model.OptimizingProductSchema))]
    [KnownType(typeof(Model.ProductPropertyPriceList))]
    [KnownType(typeof(Model.PurchaseOrderDetail))]
    [KnownType(typeof(Model.OptimizingProductBasket))]
    public class OptimizingProduct : BaseEntityModel, IAdvancedEntity
    {
        /// <summary>
        /// Cached parse of CalibrationDef. Null means not parsed yet, and the next read of
        /// CalibrationDefList parses the string again.
        /// </summary>
        private List<CalibrationDefinition> _calibrationDefList;
        /// <summary>
        /// Cached parse of NotAllowedDimensions, with the same null-means-unparsed rule as
        /// _calibrationDefList.
        /// </summary>
        private List<NotAllowedDimension> _notAllowedDimensionsList;

        /// <summary>
        /// Runs after DataContractSerializer fills the object. It sets DmdOutlinesLayers,
        /// DmdObjectMaterials, ProductPriceLists, ProductSetMembers and DmdOfferLines to null, so
        /// anything received for them is dropped and later readers must handle null. The other
        /// collections keep what was received.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMehtod(StreamingContext context)
        {
            if (DmdOutlinesLayers != null)
                DmdOutlinesLayers = null;
            if (DmdObjectMaterials != null)
                DmdObjectMaterials = null;
            if (ProductPriceLists != null)
                ProductPriceLists = null;
            if (ProductSetMembers != null)
                ProductSetMembers = null;
            if (DmdOfferLines != null)
                DmdOfferLines = null;
        }

        /// <summary>
        /// Being a DataMember, this getter runs during serialization, which triggers the parse of
        /// CalibrationDef before the list is written.
        /// </summary>
        [DataMember]
        public List<CalibrationDefinition> CalibrationDefList
        {
            get
            {
                // Lazy load: start with an empty list so that a null or empty CalibrationDef
                // yields an empty list rather than null.
                if (_calibrationDefList == null)
                {
                    _calibrationDefList = new List<CalibrationDefinition>();

                    //deserialize logic
                    if (!String.IsNullOrEmpty(this.CalibrationDef))
                    {

                        XmlSerializer serializer = new XmlSerializer(typeof(List<CalibrationDefinition>));
                        // XmlSerializer throws InvalidOperationException on malformed XML. The
                        // empty list from the line above is already stored by then, so later reads
                        // return that empty list without parsing again.
                        _calibrationDefList = (List<CalibrationDefinition>)serializer.Deserialize(new StringReader(this.CalibrationDef));

                    }
                }
                return _calibrationDefList;
            }
            // Assigning null clears the cache, so the next get parses CalibrationDef again.
            // UpdateCalibrationParams relies on this.
            set
            {
                if (_calibrationDefList != value){
                    _calibrationDefList = value;
                }
            }
        }

        /// <summary>
        /// Linear search with an exact, case-sensitive name match. It returns true if any entry has
        /// that name.
        /// </summary>
        public bool CalibrationDefExists(string calibrationParamName)
        {
            var param = CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == calibrationParamName);
            return (param != null);
        }

        /// <summary>
        /// Returns the first entry with that name, or null. When names repeat, later duplicates are
        /// never seen by this method or by the typed properties below.
        /// </summary>
        public CalibrationDefinition CalibrationDefByName(string calibrationParamName)
        {
            return CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == calibrationParamName);
        }

        /// <summary>
        /// With MODULE_LENGTH defined, returns the distance from pointY up to the next module
        /// boundary counted from start. Example: ModuleLength 350, start 100, pointY 1000 gives h =
        /// 900, 900 % 350 = 200, result 150. When h is an exact multiple such as 700, the result is
        /// a full 350, not 0. When h &lt;= 0 the result is 0.
        /// </summary>
        public double ValidStart(double pointY, double start)
        {
            if (CalibrationDefExists("MODULE_LENGTH"))
            {
                var h = (pointY - start);
                // If MODULE_LENGTH is present but ModuleLength reads 0, h % 0 on doubles is NaN,
                // and NaN is returned.
                if (h > 0)
                    return this.ModuleLength - (h % this.ModuleLength);
                else
                    return 0;
            }
            else
            {
                // Without MODULE_LENGTH, pointY itself is returned, which is a position rather
                // than a distance as in the branch above.
                return pointY;
            }
        }

        /// <summary>
        /// Not a DataMember, so it is never transferred. It is worked out from the Uom navigation
        /// property, not from UomID.
        /// </summary>
        [XmlIgnore]
        public string BaseUom
        {
            get
            {
                if (this.Uom != null)
                {
                    // Only MeasureSystem 1 selects "inch". Any other value, or a null Uom, gives
                    // "mm".
                    if (this.Uom.MeasureSystem == 1)
                    {
                        return "inch";
                    }
                    else
                    {
                        return "mm";
                    }
                }
                else
                {
                    return "mm";
                }
            }
        }

        //TOTAL_WIDTH
        [XmlIgnore]
        public double TotalWidth
        {
            get
            {
                double result = 0;
                // A missing entry and unparseable text both give 0, because double.TryParse sets
                // result to 0 on failure. Parsing uses the current culture.
                var param = CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == "TOTAL_WIDTH");
                if (param != null)
                {
                    double.TryParse(param.CalibrationParamValue, out result);
                }
                return result;
            }
        }

        //MODULE_LENGTH
        [XmlIgnore]
        public int ModuleLength
        {
            get
            {
                // Unlike the TryParse-based properties, int.Parse throws FormatException on text
                // that is not an integer, such as "350.5".
                if (CalibrationDefExists("MODULE_LENGTH"))
                {
                    return int.Parse(CalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            // The setter only changes an existing MODULE_LENGTH entry; with no entry, the
            // assignment is silently ignored. The change lives in the cached list only until
            // Update writes it back to CalibrationDef.
            set
            {
                if (CalibrationDefExists("MODULE_LENGTH"))
                {
                    CalibrationDefByName("MODULE_LENGTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public int OfferSectionID
        {
            get
            {
                // Enum.Parse with ignoreCase true accepts a member name in any case, or a numeric
                // string, and throws ArgumentException for anything else. Convert.ToInt32 then
                // turns the parsed member into its underlying number.
                if (CalibrationDefExists("OFFERSECTION"))
                {
                    return Convert.ToInt32((Zalrator.BLL.DCalc.Enumeration.OfferSection)Enum.Parse(typeof(Zalrator.BLL.DCalc.Enumeration.OfferSection), CalibrationDefByName("OFFERSECTION").CalibrationParamValue, true));
                }

                // Without an OFFERSECTION entry the getter returns 6.
                return 6; //if not defined, it should be at the end 
            }
            // Writes the number as text, for example 3 becomes "3". Enum.Parse accepts that
            // numeric string when the getter reads it back. As with ModuleLength, a missing entry
            // means nothing is stored.
            set
            {
                if (CalibrationDefExists("OFFERSECTION"))
                {
                    CalibrationDefByName("OFFERSECTION").CalibrationParamValue = value.ToString();
                }
            }
        }

        //EFFECTIVE_WIDTH
        [XmlIgnore]
        public double EffectiveWidth
        {
            get
            {
                // Same as TotalWidth: missing or unparseable EFFECTIVE_WIDTH gives 0, parsed with
                // the current culture.
                double result = 0;
                var param = CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == "EFFECTIVE_WIDTH");
                if (param != null)
                {
                    double.TryParse(param.CalibrationParamValue, out result);
                }
                return result;
            }
        }

        //LENGTH
        [XmlIgnore]
        public int Length
        {
            get
            {
                // Parsed as an integer, so a value like "1200.5" fails TryParse and the property
                // returns 0.
                int result = 0;
                var param = CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == "LENGTH");
                if (param != null)
                {
                    int.TryParse(param.CalibrationParamValue, out result);
                }
                return result;
            }
        }

        [XmlIgnore]
        public double Length1
        {
            get
            {
                // double.Parse with NumberStyles.Float accepts a sign, a decimal point and an
                // exponent, but no thousands separators. It uses the current culture and throws on
                // bad text, while a missing entry returns 0.
                if (CalibrationDefExists("LENGTH1"))
                {
                    return double.Parse(CalibrationDefByName("LENGTH1").CalibrationParamValue, System.Globalization.NumberStyles.Float);
                }
                else
                {
                    return 0;
                }
            }
        }

        [XmlIgnore]
        public double Length2
        {
            get
            {
                // Same parsing rules as Length1, applied to LENGTH2.
                if (CalibrationDefExists("LENGTH2"))
                {
                    return double.Parse(CalibrationDefByName("LENGTH2").CalibrationParamValue, System.Globalization.NumberStyles.Float);
                }
                else
                {
                    return 0;
                }
            }
        }

        //LENGTH_ROUNDING
        [XmlIgnore]
        public double LengthRounding
        {
            get
            {
                // Parsed as int and then widened to double, so "2.5" fails TryParse and gives 0.0,
                // while "5" gives 5.0.
                int result = 0;
                var param = CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == "LENGTH_ROUNDING");
                if (param != null)
                {
                    int.TryParse(param.CalibrationParamValue, out result);
                }
                return result;
            }
        }

        //OVERLAP_LENGTH
        [XmlIgnore]
        public double OverlapLength
        {
            get
            {
                // Missing or unparseable OVERLAP_LENGTH gives 0.
                double result = 0;
                var param = CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == "OVERLAP_LENGTH");
                if (param != null)
                {
                    double.TryParse(param.CalibrationParamValue, out result);
                }
                return result;
            }
        }

        //PRODUCT_LOCATION
        [XmlIgnore]
        public int ProductLocation
        {
            get
            {
                int result = 0;
                var param = CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == "PRODUCT_LOCATION");
                // The value is read only when DmdMaterialDefinitionID equals 3. A null ID compares
                // false, so for every other definition the result is 0 even if the entry exists.
                if (param != null && this.DmdMaterialDefinitionID == 3)
                {
                    // Case-insensitive enum parse as in OfferSectionID. An unknown name throws
                    // ArgumentException instead of falling back to 0.
                    result = Convert.ToInt32((Zalrator.BLL.DCalc.Enumeration.RoofEdgeType)Enum.Parse(typeof(Zalrator.BLL.DCalc.Enumeration.RoofEdgeType), param.CalibrationParamValue, true));
                }
                return result;
            }
        }

        //MIN_SLOPE
        [XmlIgnore]
        public double MinSlope
        {
            get
            {
                double result = 0;
                // Missing or unparseable MIN_SLOPE gives 0.
                var param = CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == "MIN_SLOPE");
                if (param != null)
                {
                    double.TryParse(param.CalibrationParamValue, out result);
                }
                return result;
            }
        }

        //ROOF_TILE_TYPE
        [XmlIgnore]
        public int RoofTileType
        {
            get
            {
                int result = 0;
                var param = CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == "ROOF_TILE_TYPE");
                // Read only when DmdMaterialDefinitionID equals 11; otherwise, or when the entry
                // is missing, the result is 0.
                if (param != null && this.DmdMaterialDefinitionID == 11)
                {
                    result = Convert.ToInt32((Zalrator.BLL.DCalc.Enumeration.RoofTileType)Enum.Parse(typeof(Zalrator.BLL.DCalc.Enumeration.RoofTileType), param.CalibrationParamValue, true));
                }
                return result;
            }
        }

        [XmlIgnore]
        public Zalrator.BLL.DCalc.Enumeration.GutterEndingType GutterEndingType
        {
            get
            {
                // Defaults to None when there is no GUTTERENDINGTYPE entry. A present entry with
                // an unknown name throws rather than using the default.
                Zalrator.BLL.DCalc.Enumeration.GutterEndingType result = Zalrator.BLL.DCalc.Enumeration.GutterEndingType.None;
                var param = CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == "GUTTERENDINGTYPE");
                if (param != null)
                {
                    result = (Zalrator.BLL.DCalc.Enumeration.GutterEndingType)Enum.Parse(typeof(Zalrator.BLL.DCalc.Enumeration.GutterEndingType), param.CalibrationParamValue, true);
                }
                return result;
            }
        }

        [XmlIgnore]
        public Zalrator.BLL.DCalc.Enumeration.DropdownPipeConnectorType DropdownPipeConnectorType
        {
            get
            {
                // Defaults to Simple when there is no DROPDOWNCONNECTORTYPE entry. Parsing is
                // case-insensitive and throws on unknown names.
                Zalrator.BLL.DCalc.Enumeration.DropdownPipeConnectorType result = Zalrator.BLL.DCalc.Enumeration.DropdownPipeConnectorType.Simple;
                var param = CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == "DROPDOWNCONNECTORTYPE");
                if (param != null)
                {
                    result = (Zalrator.BLL.DCalc.Enumeration.DropdownPipeConnectorType)Enum.Parse(typeof(Zalrator.BLL.DCalc.Enumeration.DropdownPipeConnectorType), param.CalibrationParamValue, true);
                }
                return result;
            }
        }

        [XmlIgnore]
        public string ProductInfo
        {
            get
            {
                // Builds tab-separated "label:\tvalue" lines: name and code first, read straight
                // from the backing fields, then one line for each calibration entry in list order.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.AppendLine(string.Format("{0}:\t{1}", DataTranslation.OF_PRODUCTNAME, this._optimizingProductName));
                sb.AppendLine(string.Format("{0}:\t{1}", DataTranslation.OF_PRODUCTCODE, this._optimizingProductCode));

                foreach (CalibrationDefinition cDef in this.CalibrationDefList)
                {
                    // Here DataType and CalibrationParamValue must not be null, or StartsWith and
                    // ToUpper throw.
                    if (cDef.DataType.StartsWith("Zalrator.BLL.DCalc.Enumeration"))
                    {
                        // Builds a resource key from the last segment of the type name plus the
                        // value, both upper-cased. Example: DataType
                        // "Zalrator.BLL.DCalc.Enumeration.GutterEndingType" with value "None"
                        // gives "GUTTERENDINGTYPE_NONE".
                        string translationCode = cDef.DataType.Substring(cDef.DataType.LastIndexOf(".") + 1).ToUpper() + "_" + cDef.CalibrationParamValue.ToUpper();
                        sb.AppendLine(string.Format("{0}:\t{1}", LocalizedStrings.GetGlobalResourceString(cDef.CalibrationParamName), LocalizedStrings.GetGlobalResourceString(translationCode)));
                    }
                    else
                    {
                        // For entries that are not enum types, the raw value itself is used as the
                        // resource key, so the displayed text depends on what
                        // GetGlobalResourceString returns for a key it may not know.
                        sb.AppendLine(string.Format("{0}:\t{1}", LocalizedStrings.GetGlobalResourceString(cDef.CalibrationParamName), LocalizedStrings.GetGlobalResourceString(cDef.CalibrationParamValue)));
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Same lazy pattern as CalibrationDefList, parsing NotAllowedDimensions on first read.
        /// Setting null forces a new parse. No method clears this cache when the string changes.
        /// </summary>
        [DataMember]
        public List<NotAllowedDimension> NotAllowedDimensionsList
        {
            get
            {
                if (_notAllowedDimensionsList == null)
                {
                    _notAllowedDimensionsList = new List<NotAllowedDimension>();

                    //deserialize logic
                    if (!String.IsNullOrEmpty(this.NotAllowedDimensions))
                    {

                        XmlSerializer serializer = new XmlSerializer(typeof(List<NotAllowedDimension>));
                        // Malformed XML throws, and the empty list assigned just before stays
                        // cached.
                        _notAllowedDimensionsList = (List<NotAllowedDimension>)serializer.Deserialize(new StringReader(this.NotAllowedDimensions));

                    }
                }
                return _notAllowedDimensionsList;
            }
            set
            {
                if (_notAllowedDimensionsList != value)
                {
                    _notAllowedDimensionsList = value;
                }
            }
        }

        [XmlIgnore]
        private byte[] productImage;

        /// <summary>
        /// Raises OnPropertyChanged on every set, even when the value is unchanged. It has no
        /// DataMember attribute, so data-contract transfer never carries it.
        /// </summary>
        public byte[] ProductImage
        {
            get
            {
                return productImage;
            }
            set
            {
                productImage = value; OnPropertyChanged("ProductImage");
            }
        }

        /// <summary>
        /// The four price tiers and the base price are plain fields. Their setters raise no change
        /// notification, unlike the SetProperty-backed properties further down.
        /// </summary>
        private decimal unitPrice;

        [DataMember]
        public decimal UnitPrice
        {
            get
            {
                return this.unitPrice;
            }
            set
            {
                this.unitPrice = value;
            }
        }

        private decimal unitPriceA;

        [DataMember]
        public decimal UnitPriceA
        {
            get
            {
                return this.unitPriceA;
            }
            set
            {
                this.unitPriceA = value;
            }
        }

        private decimal unitPriceB;

        [DataMember]
        public decimal UnitPriceB
        {
            get
            {
                return this.unitPriceB;
            }
            set
            {
                this.unitPriceB = value;
            }
        }

        private decimal unitPriceC;

        [DataMember]
        public decimal UnitPriceC
        {
            get
            {
                return this.unitPriceC;
            }
            set
            {
                this.unitPriceC = value;
            }
        }

        private decimal unitPriceD;

        [DataMember]
        public decimal UnitPriceD
        {
            get
            {
                return this.unitPriceD;
            }
            set
            {
                this.unitPriceD = value;
            }
        }

        /// <summary>
        /// Backed by a non-nullable decimal: assigning null stores 0, and the getter never returns
        /// null, so a null sent or set comes back as 0.
        /// </summary>
        private decimal defaultDiscountA;

        [DataMember]
        public decimal? DefaultDiscountA
        {
            get
            {
                return new Nullable<decimal>(defaultDiscountA);

            }
            set
            {
                defaultDiscountA = value.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Same null-to-zero behaviour as DefaultDiscountA.
        /// </summary>
        private decimal defaultDiscountB;
        [DataMember]
        public decimal? DefaultDiscountB
        {
            get
            {
                return new Nullable<decimal>(defaultDiscountB);
            }
            set
            {
                defaultDiscountB = value.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Same null-to-zero behaviour as DefaultDiscountA.
        /// </summary>
        private decimal defaultDiscountC;
        [DataMember]
        public decimal? DefaultDiscountC
        {
            get
            {
                return new Nullable<decimal>(defaultDiscountC);
            }
            set
            {
                defaultDiscountC = value.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Same null-to-zero behaviour as DefaultDiscountA.
        /// </summary>
        private decimal defaultDiscountD;
        [DataMember]
        public decimal? DefaultDiscountD
        {
            get
            {
                return new Nullable<decimal>(defaultDiscountD);
            }
            set
            {
                defaultDiscountD = value.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Replaces the stored XML and drops the cached list, so the next read of
        /// CalibrationDefList parses the new text. Unsaved edits to the old list are lost. Null or
        /// empty input leaves both the string and the cache as they are.
        /// </summary>
        public void UpdateCalibrationParams(string newCalibrationParams)
        {
            if (!string.IsNullOrEmpty(newCalibrationParams)) 
            {
                this.CalibrationDef = newCalibrationParams;
                this.CalibrationDefList = null;
            }
        }

        /// <summary>
        /// IgnoreDataMember keeps this UI-style flag out of data-contract transfer, so it resets to
        /// false on the receiving side.
        /// </summary>
        [IgnoreDataMember]
        public virtual bool Selected { get; set; }

        /// <summary>
        /// Writes both cached lists back into their XML strings. It must run after any edit to the
        /// lists, including the ModuleLength and OfferSectionID setters, before the strings are
        /// saved or sent. Reading the lists here parses them first if they are not cached, so even
        /// an untouched product has its strings rewritten in XmlSerializer's format. An empty list
        /// becomes XML for an empty list rather than an empty string.
        /// </summary>
        public void Update()
        {
            //for calibration def 
            XmlSerializer serializer = new XmlSerializer(typeof(List<CalibrationDefinition>));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, this.CalibrationDefList);
                this.CalibrationDef = writer.ToString();
                writer.Close();
            }

            //for dimension convert
            XmlSerializer serializer1 = new XmlSerializer(typeof(List<NotAllowedDimension>));
            using (StringWriter writer = new StringWriter())
            {
                serializer1.Serialize(writer, this.NotAllowedDimensionsList);
                this.NotAllowedDimensions = writer.ToString();
                writer.Close();
            }
        }

        /// <summary>
        /// DataContractSerializer does not run constructors, so on a deserialized object these
        /// collections hold only what was received, and OnDeserializedMehtod then clears five of
        /// them.
        /// </summary>
        public OptimizingProduct()
        {
            // BeforeInitialize is called before any collection is assigned.
            this.BeforeInitialize();
            this.DmdObjectMaterials = new DataCollection<DmdObjectMaterial>();
            this.DmdOutlinesLayers = new DataCollection<DmdOutlinesLayer>();
            this.DmdOfferLines = new DataCollection<DmdOfferLine>();
            this.OptimizingRelatedProducts = new DataCollection<OptimizingRelatedProduct>();
            this.OptimizingRelatedProducts1 = new DataCollection<OptimizingRelatedProduct>();
            this.ProductPriceLists = new DataCollection<ProductPriceList>();
            this.ProductSetMembers = new DataCollection<ProductSetMember>();
            this.ProductPropertyPriceLists = new DataCollection<ProductPropertyPriceList>();
            this.PurchaseOrderDetails = new DataCollection<PurchaseOrderDetail>();
            this.OptimizingProductBaskets = new DataCollection<OptimizingProductBasket>();
        }

        /// <summary>
        /// Scalar properties go through SetProperty with the field by reference and the property
        /// name. The Display attribute takes its label from the DataTranslation resource key given.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public System.Guid OptimizingProductID
        {
            get { return _optimizingProductID; }
            set
            {
                this.SetProperty<System.Guid>(ref this._optimizingProductID, value, "OptimizingProductID");
            }
        }
        private System.Guid _optimizingProductID;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONTYPEID")]
        public Nullable<int> DmdMaterialDefinitionTypeID
        {
            get { return _dmdMaterialDefinitionTypeID; }
            set
            {
                this.SetProperty<Nullable<int>>(ref this._dmdMaterialDefinitionTypeID, value, "DmdMaterialDefinitionTypeID");
            }
        }
        private Nullable<int> _dmdMaterialDefinitionTypeID;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTCODE")]
        public string OptimizingProductCode
        {
            get { return _optimizingProductCode; }
            set
            {
                this.SetProperty<string>(ref this._optimizingProductCode, value, "OptimizingProductCode");
            }
        }
        private string _optimizingProductCode;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTNAME")]
        public string OptimizingProductName
        {
            get { return _optimizingProductName; }
            set
            {
                this.SetProperty<string>(ref this._optimizingProductName, value, "OptimizingProductName");
            }
        }
        private string _optimizingProductName;
    
        /// <summary>
        /// Setting this directly does not clear _calibrationDefList. If the list was already read,
        /// it keeps the old parsed values until UpdateCalibrationParams or a null assignment to
        /// CalibrationDefList.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CALIBRATIONDEF")]
        public string CalibrationDef
        {
            get { return _calibrationDef; }
            set
            {
                this.SetProperty<string>(ref this._calibrationDef, value, "CalibrationDef");
            }
        }
        private string _calibrationDef;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MATERIALDEFINITIONCODE")]
        public string MaterialDefinitionCode
        {
            get { return _materialDefinitionCode; }
            set
            {
                this.SetProperty<string>(ref this._materialDefinitionCode, value, "MaterialDefinitionCode");
            }
        }
        private string _materialDefinitionCode;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTDESCRIPTION")]
        public string OptimizingProductDescription
        {
            get { return _optimizingProductDescription; }
            set
            {
                this.SetProperty<string>(ref this._optimizingProductDescription, value, "OptimizingProductDescription");
            }
        }
        private string _optimizingProductDescription;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SMALLIMAGE")]
        public byte[] SmallImage
        {
            get { return _smallImage; }
            set
            {
                this.SetProperty<byte[]>(ref this._smallImage, value, "SmallImage");
            }
        }
        private byte[] _smallImage;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ACTIVE")]
        public bool Active
        {
            get { return _active; }
            set
            {
                this.SetProperty<bool>(ref this._active, value, "Active");
            }
        }
        private bool _active;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALSYSTEMID")]
        public Nullable<int> DmdMaterialSystemID
        {
            get { return _dmdMaterialSystemID; }
            set
            {
                this.SetProperty<Nullable<int>>(ref this._dmdMaterialSystemID, value, "DmdMaterialSystemID");
            }
        }
        private Nullable<int> _dmdMaterialSystemID;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DIMENSIONING")]
        public Nullable<int> Dimensioning
        {
            get { return _dimensioning; }
            set
            {
                this.SetProperty<Nullable<int>>(ref this._dimensioning, value, "Dimensioning");
            }
        }
        private Nullable<int> _dimensioning;
    
        /// <summary>
        /// Not consulted by BaseUom, which reads the Uom navigation property instead.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "UOMID")]
        public string UomID
        {
            get { return _uomID; }
            set
            {
                this.SetProperty<string>(ref this._uomID, value, "UomID");
            }
        }
        private string _uomID;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRECISION")]
        public Nullable<int> Precision
        {
            get { return _precision; }
            set
            {
                this.SetProperty<Nullable<int>>(ref this._precision, value, "Precision");
            }
        }
        private Nullable<int> _precision;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public Nullable<int> CompanyID
        {
            get { return _companyID; }
            set
            {
                this.SetProperty<Nullable<int>>(ref this._companyID, value, "CompanyID");
            }
        }
        private Nullable<int> _companyID;
    
        /// <summary>
        /// ProductLocation and RoofTileType check this ID for the values 3 and 11 before reading
        /// their calibration entries.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONID")]
        public Nullable<int> DmdMaterialDefinitionID
        {
            get { return _dmdMaterialDefinitionID; }
            set
            {
                this.SetProperty<Nullable<int>>(ref this._dmdMaterialDefinitionID, value, "DmdMaterialDefinitionID");
            }
        }
        private Nullable<int> _dmdMaterialDefinitionID;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTPROPERTIES")]
        public string ProductProperties
        {
            get { return _productProperties; }
            set
            {
                this.SetProperty<string>(ref this._productProperties, value, "ProductProperties");
            }
        }
        private string _productProperties;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRICINGMETHODID")]
        public Nullable<int> PricingMethodID
        {
            get { return _pricingMethodID; }
            set
            {
                this.SetProperty<Nullable<int>>(ref this._pricingMethodID, value, "PricingMethodID");
            }
        }
        private Nullable<int> _pricingMethodID;
        
        /// <summary>
        /// As with CalibrationDef, assigning here leaves a previously parsed
        /// NotAllowedDimensionsList cached. Assign null to that list to make it parse the new text.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "NOTALLOWEDDIMENSIONS")]
        public string NotAllowedDimensions
        {
            get { return _notAllowedDimensions; }
            set
            {
                this.SetProperty<string>(ref this._notAllowedDimensions, value, "NotAllowedDimensions");
            }
        }
        private string _notAllowedDimensions;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTTECHNICALSPECURL")]
        public string ProductTechnicalSpecURL
        {
            get { return _productTechnicalSpecURL; }
            set
            {
                this.SetProperty<string>(ref this._productTechnicalSpecURL, value, "ProductTechnicalSpecURL");
            }
        }
        private string _productTechnicalSpecURL;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MANUFACTURER")]
        public string Manufacturer
        {
            get { return _manufacturer; }
            set
            {
                this.SetProperty<string>(ref this._manufacturer, value, "Manufacturer");
            }
        }
        private string _manufacturer;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTSCHEMAID")]
        public Nullable<System.Guid> OptimizingProductSchemaID
        {
            get { return _optimizingProductSchemaID; }
            set
            {
                this.SetProperty<Nullable<System.Guid>>(ref this._optimizingProductSchemaID, value, "OptimizingProductSchemaID");
            }
        }
        private Nullable<System.Guid> _optimizingProductSchemaID;
    
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTMASK")]
        public string ProductMask
        {
            get { return _productMask; }
            set
            {
                this.SetProperty<string>(ref this._productMask, value, "ProductMask");
            }
        }
        private string _productMask;
    
        /// <summary>
        /// The single-entity navigation properties are not set by the constructor and stay null
        /// until assigned or received.
        /// </summary>
        [DataMember]
        public virtual Model.Company Company
        {
            get;
            set;
        }
    
        [DataMember]
        public virtual Model.DmdMaterialDefinition DmdMaterialDefinition
        {
            get;
            set;
        }
    
        [DataMember]
        public virtual Model.DmdMaterialDefinitionType DmdMaterialDefinitionType
        {
            get;
            set;
        }
    
        [DataMember]
        public virtual Model.DmdMaterialSystem DmdMaterialSystem
        {
            get;
            set;
        }
    
        /// <summary>
        /// Created empty by the constructor, but set to null after data-contract deserialization.
        /// </summary>
        [DataMember]
        public virtual ICollection<Model.DmdObjectMaterial> DmdObjectMaterials
        {
            get;
            set;
        }
    
        /// <summary>
        /// Also set to null after data-contract deserialization.
        /// </summary>
        [DataMember]
        public virtual ICollection<Model.DmdOutlinesLayer> DmdOutlinesLayers
        {
            get;
            set;
        }
    
        [DataMember]
        public virtual Model.Uoms Uom
        {
            get;
            set;
        }
    
        [DataMember]
        public virtual Model.PricingMethod PricingMethod
        {
            get;
            set;
        }
    
        /// <summary>
        /// Also set to null after data-contract deserialization.
        /// </summary>
        [DataMember]
        public virtual ICollection<Model.DmdOfferLine> DmdOfferLines
        {
            get;
            set;
        }
    
        /// <summary>
        /// Both OptimizingRelatedProduct collections are created empty by the constructor and keep
        /// their received contents after deserialization.
        /// </summary>
        [DataMember]
        public virtual ICollection<Model.OptimizingRelatedProduct> OptimizingRelatedProducts
        {
            get;
            set;
        }
    
        [DataMember]
        public virtual ICollection<Model.OptimizingRelatedProduct> OptimizingRelatedProducts1
        {
            get;
            set;
        }
    
        /// <summary>
        /// Set to null after data-contract deserialization, as are ProductSetMembers below.
        /// </summary>
        [DataMember]
        public virtual ICollection<Model.ProductPriceList> ProductPriceLists
        {
            get;
            set;
        }
    
        [DataMember]
        public virtual ICollection<Model.ProductSetMember> ProductSetMembers
        {
            get;
            set;
        }
    
        [DataMember]
        public virtual Model.OptimizingProductSchema OptimizingProductSchema
        {
            get;
            set;
        }
    
        /// <summary>
        /// Kept after deserialization, like the remaining collections below.
        /// </summary>
        [DataMember]
        public virtual ICollection<Model.ProductPropertyPriceList> ProductPropertyPriceLists
        {
            get;
            set;
        }
    
        [DataMember]
        public virtual ICollection<Model.PurchaseOrderDetail> PurchaseOrderDetails
        {
            get;
            set;
        }
    
        [DataMember]
        public virtual ICollection<Model.OptimizingProductBasket> OptimizingProductBaskets
        {
            get;
            set;
        }
    }
}
