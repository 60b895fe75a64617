/*
 * Models one outline of a DmdObject and derives its measurements. Persisted scalar fields go
 * through SetProperty. The geometry is a list of DmdShape kept as XML in OutlineDataXML: the first
 * shape is the contour and every later shape is a gap. Areas, perimeter, slope-adjusted lengths
 * and roof-edge classes are computed from those shapes. Changes to the shape list run through
 * RaiseChange("DimensionsChanged"), which fires the local event, recomputes OutlineArea and
 * forwards the change to the parent object and document. Layers are kept per optimizing product,
 * and creating one may also add a material and an offer line. Shapes are read from the XML on
 * first access, and only Update writes them back.
 */
using Newtonsoft.Json;
using FENRANIA.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Services;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml.Serialization;
using Zalrator.BLL.DCalc.Enumeration;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference makes the serializer keep object identity, so the outline, its DmdObject and its
    /// layers can point back at each other. The KnownType entries let those related types serialize
    /// through the contract. The attribute names four computed or UI-only properties for
    /// IgnoreProperties.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(DmdObject))]
    [KnownType(typeof(DmdOutlinesLayer))]
    [IgnoreProperties("DrawingMode", "Slopes", "SelectedSlopeTypeObj", "Data")]
    public class DmdOutline : BaseEntityModel, IAdvancedEntity
    {
        /// <summary>
        /// Backing fields for the persisted properties. Each setter passes its field, the new value
        /// and its property name to SetProperty.
        /// </summary>
        private Guid _dmdOutlineID;
        private Guid _dmdObjectID;
        private string _outlineName;
        private string _outlineDescription;
        private string _outlineDataXML;
        private Guid? _createUserID;
        private DateTime? _createDate;
        private Guid? _modifyUserID;
        private DateTime? _modifyDate;
        private bool _onProjection;
        private decimal _angle;
        private decimal _offsetX;
        private decimal _offsetY;
        private decimal? _slope;
        private int? _slopeType;
        private string _bandsX;
        private string _bandsY;
        private decimal? _offsetZ;
        private decimal? _height;
        private decimal? _eave;
        private int? _sequence;
        private DrawingMode drawingMode;
        /// <summary>
        /// Cache for Slopes, built on first read and reused afterwards.
        /// </summary>
        private Dictionary<SlopeType, string> _slopes;
        /// <summary>
        /// NewSlope and NewSlopeType live only in memory (no DataMember). They feed the New*
        /// properties, which compute lengths and areas for a slope other than the stored one.
        /// </summary>
        private decimal? _newSlope;
        private SlopeType? _newSlopeType;
        /// <summary>
        /// Backing store for DmdShapes. It stays null until first read, and that read loads it from
        /// OutlineDataXML.
        /// </summary>
        private ObservableCollection<DmdShape> _dmdDmdShapes;

        /// <summary>
        /// DataContractSerializer does not run constructors, so this layer collection exists only
        /// for instances built in code. Deserialized instances get theirs through
        /// OnDeserializedMehtod.
        /// </summary>
        public DmdOutline()
        {
            BeforeInitialize();
            this.DmdOutlinesLayers = new Model.DataCollection<DmdOutlinesLayer>();
        }

        /// <summary>
        /// CreateLayer copies this ID into each new layer, so it has to be set before layers are
        /// created.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOUTLINEID")]
        public Guid DmdOutlineID
        {
            get { return _dmdOutlineID; }
            set
            {
                SetProperty(ref this._dmdOutlineID, value, "DmdOutlineID");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTID")]
        public Guid DmdObjectID
        {
            get { return _dmdObjectID; }
            set
            {
                SetProperty(ref this._dmdObjectID, value, "DmdObjectID");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OUTLINENAME")]
        public string OutlineName
        {
            get { return _outlineName; }
            set
            {
                SetProperty(ref this._outlineName, value, "OutlineName");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OUTLINEDESCRIPTION")]
        public string OutlineDescription
        {
            get { return _outlineDescription; }
            set
            {
                SetProperty(ref this._outlineDescription, value, "OutlineDescription");
            }
        }

        /// <summary>
        /// Holds the XML form of the shape list. DmdShapes reads it only when its backing field is
        /// null, and only Update assigns it. Editing shapes in memory leaves this text stale until
        /// Update runs.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OUTLINEDATAXML")]
        public string OutlineDataXML
        {
            get { return _outlineDataXML; }
            set
            {
                SetProperty(ref this._outlineDataXML, value, "OutlineDataXML");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CREATEUSERID")]
        public Guid? CreateUserID
        {
            get { return _createUserID; }
            set
            {
                SetProperty(ref this._createUserID, value, "CreateUserID");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CREATEDATE")]
        public DateTime? CreateDate
        {
            get { return _createDate; }
            set
            {
                SetProperty(ref this._createDate, value, "CreateDate");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFYUSERID")]
        public Guid? ModifyUserID
        {
            get { return _modifyUserID; }
            set
            {
                SetProperty(ref this._modifyUserID, value, "ModifyUserID");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MODIFYDATE")]
        public DateTime? ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                SetProperty(ref this._modifyDate, value, "ModifyDate");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ONPROJECTION")]
        public bool OnProjection
        {
            get { return _onProjection; }
            set
            {
                SetProperty(ref this._onProjection, value, "OnProjection");
            }
        }

        /// <summary>
        /// ShadingSide reads this value as an angle in degrees.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ANGLE")]
        public decimal Angle
        {
            get { return _angle; }
            set
            {
                SetProperty(ref this._angle, value, "Angle");
            }
        }

        /// <summary>
        /// MoveOutlineToOrigin adds the X shift of the points here. OffsetY is adjusted with the
        /// opposite sign.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFSETX")]
        public decimal OffsetX
        {
            get { return _offsetX; }
            set
            {
                SetProperty(ref this._offsetX, value, "OffsetX");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFSETY")]
        public decimal OffsetY
        {
            get { return _offsetY; }
            set
            {
                SetProperty(ref this._offsetY, value, "OffsetY");
            }
        }

        /// <summary>
        /// How this number is read depends on SlopeType: percent, degrees, or ignored for other
        /// types. The conversions treat null as 0.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SLOPE")]
        public decimal? Slope
        {
            get { return _slope; }
            set
            {
                SetProperty(ref this._slope, value, "Slope");
            }
        }

        /// <summary>
        /// Stored as an int but compared against the SlopeType enum after casts. IsSlopeEntered
        /// checks for the literal values 1 and 2.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SLOPETYPE")]
        public int? SlopeType
        {
            get { return _slopeType; }
            set
            {
                SetProperty(ref this._slopeType, value, "SlopeType");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "BANDSX")]
        public string BandsX
        {
            get { return _bandsX; }
            set
            {
                SetProperty(ref this._bandsX, value, "BandsX");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "BANDSY")]
        public string BandsY
        {
            get { return _bandsY; }
            set
            {
                SetProperty(ref this._bandsY, value, "BandsY");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFSETZ")]
        public decimal? OffsetZ
        {
            get { return _offsetZ; }
            set
            {
                SetProperty(ref this._offsetZ, value, "OffsetZ");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "HEIGHT")]
        public decimal? Height
        {
            get { return _height; }
            set
            {
                SetProperty(ref this._height, value, "Height");
            }
        }

        /// <summary>
        /// Kept in the base unit. EaveInUserUom converts it to and from the document's unit.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "EAVE")]
        public decimal? Eave
        {
            get { return _eave; }
            set
            {
                SetProperty(ref this._eave, value, "Eave");
            }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SEQUENCE")]
        public int? Sequence
        {
            get { return _sequence; }
            set
            {
                SetProperty(ref this._sequence, value, "Sequence");
            }
        }

        [DataMember]
        public virtual DmdObject DmdObject { get; set; }

        [DataMember]
        public virtual ICollection<DmdOutlinesLayer> DmdOutlinesLayers { get; set; }

        /// <summary>
        /// Swaps whatever collection type the serializer produced for an ObservableCollection copy.
        /// It then raises DimensionsChanged, so OutlineArea is recomputed from the shapes instead
        /// of trusting the serialized number, and the parents are notified.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMehtod(StreamingContext context)
        {
            if (DmdOutlinesLayers != null)
            {
                DmdOutlinesLayers = new ObservableCollection<DmdOutlinesLayer>(DmdOutlinesLayers.ToList());
            }
            RaiseChange("DimensionsChanged", this);
        }

        public event DmdOutlineDimesionsChangedHandler DmdOutlineDimesionsChanged;

        /// <summary>
        /// Runs in a fixed order: subscribers first, then the area recomputation, then change
        /// notices for perimeter and area. The sender passed on is always this outline. The outline
        /// argument can be null when the triggering sender was not a DmdOutline.
        /// </summary>
        protected void OnDmdOutlineDimesionsChanged(DmdOutline outline, EventArgs e)
        {
            if (DmdOutlineDimesionsChanged != null) DmdOutlineDimesionsChanged(this, outline, e);
            RecalculateArea();
            OnPropertyChanged("OutlineCircuit");
            OnPropertyChanged("OutlineArea");
        }

        [XmlIgnore]
        public string OutlineNameWithInclination
        {
            // A null name shows as "???", followed by the bracketed slope text, or nothing when no
            // slope type is set.
            get { return string.Format("{0} {1}", this.OutlineName ?? "???", this.SlopeDescription); }
        }

        [XmlIgnore]
        public string OutlineHeader
        {
            // For example, name "A" with OutlineArea 12.5 gives "A [12.5]m²".
            get { return string.Format("{0} [{1}]m²", this.OutlineName, OutlineArea); }
        }

        [XmlIgnore]
        public Dictionary<SlopeType, string> Slopes
        {
            get
            {
                // Builds one entry per enum value, with the member name as its text. Distinct
                // drops repeated numeric values, which would otherwise make Dictionary.Add throw
                // for enum aliases.
                if (_slopes == null)
                {
                    _slopes = new Dictionary<SlopeType, string>();
                    foreach (SlopeType st in Enum.GetValues(typeof(SlopeType)).Cast<SlopeType>().Distinct().ToArray<SlopeType>())
                    {
                        _slopes.Add(st, st.ToString());
                    }
                }
                return _slopes;
            }
        }

        /// <summary>
        /// Not serialized (XmlIgnore) and not used by any logic in this class.
        /// </summary>
        [XmlIgnore]
        public byte OutlineHue { get; set; }

        [XmlIgnore]
        public string SlopeSymbol
        {
            get
            {
                // Maps the stored int to "%" for Percent and "°" for Degree. Null and any other
                // value give an empty string.
                if (SlopeType != null)
                {
                    switch (SlopeType)
                    {
                        case (int)DCalc.Enumeration.SlopeType.Percent:
                            return "%";
                        case (int)DCalc.Enumeration.SlopeType.Degree:
                            return "°";
                        default:
                            return string.Empty;
                    }
                }
                return string.Empty;
            }
        }

        [XmlIgnore]
        public string NewSlopeSymbol
        {
            // Same mapping as SlopeSymbol, but applied to the in-memory NewSlopeType.
            get
            {
                if (NewSlopeType != null)
                {
                    switch (NewSlopeType)
                    {
                        case DCalc.Enumeration.SlopeType.Percent:
                            return "%";
                        case DCalc.Enumeration.SlopeType.Degree:
                            return "°";
                        default:
                            return string.Empty;
                    }
                }
                return string.Empty;
            }
        }

        [XmlIgnore]
        public bool IsSlopeEntered
        {
            // True only for the raw values 1 and 2.
            get { return SlopeType == 1 || SlopeType == 2; }
        }

        [XmlIgnore]
        public bool IsNewSlopeEntered
        {
            get { return NewSlopeType == DCalc.Enumeration.SlopeType.Percent || NewSlopeType == DCalc.Enumeration.SlopeType.Degree; }
        }

        [XmlIgnore]
        public string SlopeDescription
        {
            get
            {
                // A lifted comparison, so a null SlopeType is false here. Percent with Slope 12.34
                // gives "[12.3%]", and a missing Slope shows "-". Convert.ToString uses the
                // current culture's decimal separator.
                if (SlopeType > 0)
                {
                    return string.Format("[{0}{1}]", Slope.HasValue ? Convert.ToString(Math.Round((double)Slope.Value, 1)) : "-", SlopeSymbol);
                }
                return string.Empty;
            }
        }
        public string NewSlopeDescription
        {
            get
            {
                // Only slope types ordered above Real get a text. A null NewSlopeType compares
                // false and yields an empty string.
                if (NewSlopeType > DCalc.Enumeration.SlopeType.Real)
                {
                    return string.Format("[{0}{1}]", NewSlope.HasValue ? Convert.ToString(Math.Round((double)NewSlope.Value, 1)) : "-", NewSlopeSymbol);
                }
                return string.Empty;
            }
        }
        [XmlIgnore]
        public string SlopeDescriptionDeg
        {
            get
            {
                // Rounds the stored Slope and always appends "°", whatever SlopeType is. No
                // percent-to-degree conversion happens.
                if (SlopeType > 0)
                {
                    return string.Format("[{0}{1}]", Slope.HasValue ? Convert.ToString(Math.Round((double)Slope.Value, 1)) : "-", "°");
                }
                return string.Empty;
            }
        }

        [XmlIgnore]
        public string FullSlopeDescription
        {
            get
            {
                // Builds the resource key from the upper-cased enum name, for example
                // "SLOPETYPE_PERCENT". Reading SelectedSlopeType first writes 0 into a null
                // SlopeType.
                var slopeType = LocalizedStrings.GetGlobalResourceString(string.Format("SLOPETYPE_{0}", SelectedSlopeType.Value.ToUpper()));
                // For the REAL type the numeric part is left blank. Otherwise the unrounded Slope
                // is shown when present.
                var slope = SelectedSlopeType.Value.ToString().ToUpper() == "REAL" ? string.Empty : (Slope.HasValue ? Convert.ToString(Slope) : string.Empty);
                return string.Format("{0} {1}{2}", slopeType, slope, SlopeSymbol);
            }
        }

        [XmlIgnore]
        public string CoordinatesUom
        {
            get
            {
                // When the object or its document is missing, the brackets stay empty.
                var series = string.Empty;
                if (DmdObject != null && DmdObject.DmdDocument != null)
                {
                    series = DmdObject.DmdDocument.UomID;
                }
                return string.Format("{0} [{1}]", DataTranslation.COORDINATESUOM, series);
            }
        }

        [XmlIgnore]
        public decimal? NewSlope
        {
            get
            {
                return _newSlope;
            }
            set
            {
                // There is no equality check, so every assignment raises the notices for all
                // values derived from the new slope.
                _newSlope = value;                
                OnPropertyChanged("NewSlopeType");
                OnPropertyChanged("NewRealOutlineLength");
                OnPropertyChanged("NewOutlineHeight");
                OnPropertyChanged("NewSlopeDescription");
                OnPropertyChanged("NewOutlineArea");
            }
        }

        [XmlIgnore]
        public double EaveInUserUom
        {
            get
            {
                // Falls back to "mm" when there is no DmdObject. With a DmdObject present, it
                // expects DmdDocument to be set. A null Eave is written back as 0 before
                // conversion, so reading this property can itself change Eave.
                var uomBase = "mm";
                if (DmdObject != null)
                {                    
                    uomBase = DmdObject.DmdDocument.UomID;
                }
                Eave = Eave == null ? 0 : Eave;
                return DipHelper.ConvertFromBase((double)Eave.Value, uomBase);
            }
            set
            {
                var uomBase = "mm";
                if (DmdObject != null)
                {
                    uomBase = DmdObject.DmdDocument.UomID;
                }
                // Converts the user-unit value to the base unit and casts the double to decimal
                // for storage.
                Eave = (decimal)DipHelper.ConvertToBase(value, uomBase);
            }
        }

        [XmlIgnore]
        public double HeightInUserUom
        {
            get
            {
                // Follows the same pattern as EaveInUserUom: "mm" default, a null Height replaced
                // by 0 on read, and values converted through DipHelper.
                var uomBase = "mm";
                if (DmdObject != null)
                {
                    uomBase = DmdObject.DmdDocument.UomID;
                }
                Height = Height == null ? 0 : Height;
                return DipHelper.ConvertFromBase((double)Height.Value, uomBase);
            }
            set
            {
                var uomBase = "mm";
                if (DmdObject != null)
                {
                    uomBase = DmdObject.DmdDocument.UomID;
                }
                Height = (decimal)DipHelper.ConvertToBase(value, uomBase);
            }
        }

        [XmlIgnore]
        public SlopeType? NewSlopeType
        {
            get
            {
                return _newSlopeType;
            }
            set
            {
                // Notifies both the New* values and the stored-slope texts, because views may show
                // both side by side.
                _newSlopeType = value;
                OnPropertyChanged("NewSlopeType");
                OnPropertyChanged("NewRealOutlineLength");
                OnPropertyChanged("NewOutlineArea");
                OnPropertyChanged("IsNewSlopeEntered");
                OnPropertyChanged("SlopeSymbol");
                OnPropertyChanged("FullSlopeDescription");
                OnPropertyChanged("NewSlopeDescription");
                OnPropertyChanged("SlopeDescription");
                OnPropertyChanged("SelectedSlopeTypeObj");
            }
        }

        [XmlIgnore]
        public KeyValuePair<SlopeType, string> NewSelectedSlopeType
        {
            get
            {
                // A null NewSlopeType is replaced by enum value 0 through the setter, which raises
                // all of its notices. If no Slopes entry matches, the default pair is returned.
                this.NewSlopeType = this.NewSlopeType != null ? this.NewSlopeType : (DCalc.Enumeration.SlopeType)0;
                return this.Slopes.FirstOrDefault(p => p.Key == this.NewSlopeType);
            }
            set
            {
                // Raises extra notices beyond those the NewSlopeType setter already sends,
                // including NewSlopeSymbol and NewOutlineHeight.
                this.NewSlopeType = value.Key;
                OnPropertyChanged("IsNewSlopeEntered");
                OnPropertyChanged("NewSlopeSymbol");
                OnPropertyChanged("NewRealOutlineLength");
                OnPropertyChanged("NewOutlineHeight");
                OnPropertyChanged("NewOutlineArea");
            }
        }

        [XmlIgnore]
        public DCalc.Enumeration.SlopeType SelectedSlopeTypeObj
        {
            get
            {
                // A null SlopeType is written back as 0. If the stored int is not an enum value in
                // Slopes, FirstOrDefault yields the default pair, whose Key is enum value 0.
                this.SlopeType = this.SlopeType != null ? this.SlopeType : 0;
                var s = this.Slopes.FirstOrDefault(p => p.Key == (DCalc.Enumeration.SlopeType)this.SlopeType);
                return s.Key;
            }
            set
            {
                this.SlopeType = (int)value;
                OnPropertyChanged("IsSlopeEntered");
                OnPropertyChanged("SlopeSymbol");
                OnPropertyChanged("FullSlopeDescription");
                OnPropertyChanged("SelectedSlopeTypeObj");
            }
        }

        /// <summary>
        /// Converts a length measured along the slope to its horizontal projection, rounded to
        /// whole units. For Percent: y = x / sqrt(1 + (a/100)²); at a = 100, x = 1414 gives 1000.
        /// The square root drops the sign of x. Other slope types return the input unchanged.
        /// </summary>
        public double RealtoY(double input)
        {
            double a = (double)(Slope != null ? Slope : 0).Value;
            double output = input;
            switch (SlopeType)
            {
                case (int)DCalc.Enumeration.SlopeType.Percent:
                    output = Math.Round(Math.Sqrt((10000 * input * input) / (a * a + 10000)), 0); break;
                case (int)DCalc.Enumeration.SlopeType.Degree:
                    // The constant is π/180. At a = 60°, x = 2000 gives 2000 × 0.5 = 1000.
                    output = Math.Round(input * Math.Cos(0.017453292519943295 * a), 0); break;
            }
            return output;
        }

        /// <summary>
        /// Inverse of RealtoY, but the result is not rounded. For Percent it adds the vertical rise
        /// b = x·a/100 by Pythagoras and keeps the sign of x: x = 1000 at 100% gives about 1414.21.
        /// For Degree it divides by cos(a): 1000 at 60° gives 2000.
        /// </summary>
        public double YtoReal(double input)
        {
            double a = (double)(Slope != null ? Slope : 0).Value;
            double output = input;
            switch (SlopeType)
            {
                case (int)DCalc.Enumeration.SlopeType.Percent:
                    double b = (input * a / 100); output = Math.Sqrt((b * b + input * input)) * (input < 0 ? -1 : 1); break;
                case (int)DCalc.Enumeration.SlopeType.Degree:
                    output = (input / Math.Cos(a * Math.PI / 180)); break;
            }
            return output;
        }

        [XmlIgnore]
        public KeyValuePair<SlopeType, string> SelectedSlopeType
        {
            get
            {
                // Like SelectedSlopeTypeObj, the getter writes 0 into a null SlopeType and returns
                // the matching Slopes pair or the default pair.
                this.SlopeType = this.SlopeType != null ? this.SlopeType : 0;
                return this.Slopes.FirstOrDefault(p => p.Key == (SlopeType)this.SlopeType);
            }
            set
            {
                // Stores the enum as its int value and refreshes every text derived from the slope
                // type.
                this.SlopeType = (int)value.Key;
                OnPropertyChanged("IsSlopeEntered");
                OnPropertyChanged("SlopeSymbol");
                OnPropertyChanged("SelectedSlopeType");
                OnPropertyChanged("FullSlopeDescription");
            }
        }

        [XmlIgnore]
        public double RealOutlineLength
        {
            get
            {
                // Returns 0 with no contour or no point list. It expects at least one point,
                // because Min and Max throw on an empty sequence. The result is the Y extent of
                // the contour, rounded to 2 decimals.
                if (this.ContourShape == null || this.ContourShape.DmdPoints == null)
                    return 0.0;
                double realMinY = this.ContourShape.DmdPoints.Min(p => p.Y);
                return Math.Round(this.ContourShape.DmdPoints.Max(p => p.Y) - realMinY, 2);
            }
        }

        [XmlIgnore]
        public double NewRealOutlineLength
        {
            get
            {
                if (this.ContourShape == null || this.ContourShape.DmdPoints == null)
                    return 0.0;
                // Takes the contour points with the lowest and highest YCalc and converts each to
                // a real Y through GetRealY with the in-memory slope. A null type becomes the enum
                // default and a null slope becomes 0. The result is the difference between the
                // two.
                var minPointCalc = this.ContourShape.DmdPoints.OrderBy(m => m.YCalc).FirstOrDefault();
                var maxPointCalc = this.ContourShape.DmdPoints.OrderByDescending(m => m.YCalc).FirstOrDefault();
                var realMinYByCalc = DemandCalculator.Core.Math.GetRealY(minPointCalc.YCalc, NewSlopeType.GetValueOrDefault(), NewSlope.HasValue ? (double)NewSlope : 0);
                var realMaxYByCalc = DemandCalculator.Core.Math.GetRealY(maxPointCalc.YCalc, NewSlopeType.GetValueOrDefault(), NewSlope.HasValue ? (double)NewSlope : 0);
                return Math.Round(realMaxYByCalc - realMinYByCalc, 2);
            }
        }

        [XmlIgnore]
        public double HorizontalProjectionLength
        {
            get
            {
                if (this.ContourShape == null || this.ContourShape.DmdPoints == null)
                    return 0.0;
                // The YCalc extent of the contour, not rounded. OutlineHeight and NewOutlineHeight
                // use it as the horizontal leg.
                double minPointCalc = this.ContourShape.DmdPoints.Min(p => p.YCalc);
                double maxPointCalc = this.ContourShape.DmdPoints.Max(p => p.YCalc);
                return maxPointCalc - minPointCalc;
            }
        }

        [XmlIgnore]
        public double OutlineHeight
        {
            get
            {
                // Pythagoras on the two lengths: a real length of 5 and a projection of 4 give 3.
                // If the real length is shorter than the projection, Math.Sqrt receives a negative
                // number and returns NaN.
                return Math.Round(Math.Sqrt(Math.Pow(this.RealOutlineLength, 2) - Math.Pow(this.HorizontalProjectionLength, 2)), 2);
            }
        }

        [XmlIgnore]
        public double NewOutlineHeight
        {
            get
            {
                return Math.Round(Math.Sqrt(Math.Pow(this.NewRealOutlineLength, 2) - Math.Pow(this.HorizontalProjectionLength, 2)), 2);
            }
        }

        /// <summary>
        /// Listed in IgnoreProperties and not used by any logic in this class.
        /// </summary>
        [XmlIgnore]
        public object Data { get; set; }

        public double PAngle { get; set; }
        public int RotationPointId { get; set; }

        /// <summary>
        /// Applies the filter across all shapes in order and returns the first match, or null. The
        /// type parameter plays no part in the search.
        /// </summary>
        public DmdShape Find<T>(Func<DmdShape, bool> whereClause)
        {
            return this.DmdShapes.Where(whereClause).FirstOrDefault();
        }

        /// <summary>
        /// Searches shapes in list order. Point IDs are only numbered per shape (see
        /// GetNewPointID), so when two shapes share an ID, the earlier shape's point is returned.
        /// </summary>
        public DmdPoint FindPointByID(int id)
        {
            foreach (DmdShape shape in this.DmdShapes)
                foreach (DmdPoint point in shape.DmdPoints)
                    if (point.DmdPointID == id)
                        return point;
            return null;
        }

        /// <summary>
        /// Net area is the absolute contour area minus the absolute area of each gap, divided by
        /// 1,000,000 into the m² that OutlineHeader shows. For example, a 5000×4000 contour with
        /// one 1000×1000 gap gives (20,000,000 − 1,000,000) / 1e6 = 19. With no shapes at all,
        /// OutlineArea keeps its previous value.
        /// </summary>
        void RecalculateArea()
        {
            if (DmdShapes.Count > 0)
            {
                var res = Math.Abs(DemandCalcLib.Helpers.MetaUtils.PolygonArea(ContourShape.DmdPoints.ToArray()));
                foreach (DmdShape s in GapShapes)
                {
                    var r = Math.Abs(DemandCalcLib.Helpers.MetaUtils.PolygonArea(s.DmdPoints.ToArray()));
                    res -= r;
                }
                OutlineArea = Math.Round((res / (1000 * 1000)), 2);
            }
        }

        /// <summary>
        /// Same subtraction as the parameterless overload, but each point set is first projected
        /// with GetJSProjectionPoints and then adjusted by AddSlope for the given slope. The result
        /// is returned instead of stored, and it is 0 when there are no shapes.
        /// </summary>
        double RecalculateArea(DCalc.Enumeration.SlopeType newSlopeType, double newSlope)
        {
            double result = 0;
            if (DmdShapes.Count > 0)
            {
                result = Math.Abs(DemandCalcLib.Helpers.MetaUtils.PolygonArea(DemandCalcLib.Helpers.MetaUtils.AddSlope(DemandCalcLib.Helpers.MetaUtils.GetJSProjectionPoints(ContourShape.DmdPoints.ToArray()), newSlopeType, newSlope)));

                foreach (DmdShape s in GapShapes)
                {
                    var r = Math.Abs(DemandCalcLib.Helpers.MetaUtils.PolygonArea(DemandCalcLib.Helpers.MetaUtils.AddSlope(DemandCalcLib.Helpers.MetaUtils.GetJSProjectionPoints(s.DmdPoints.ToArray()), newSlopeType, newSlope)));
                    result -= r;
                }
            }
            return Math.Round((result / (1000 * 1000)), 2);
        }

        /// <summary>
        /// The slope angle in degrees. For Percent it is atan(a/100) converted to degrees, so 100%
        /// gives 45. Degree returns the value as stored, and every other type gives 0.
        /// </summary>
        public double ALFA
        {
            get
            {
                double a = (double)(Slope != null ? Slope : 0).Value;
                switch (SlopeType)
                {
                    case (int)DCalc.Enumeration.SlopeType.Percent: return Math.Atan(a / 100) / Math.PI * 180;
                    case (int)DCalc.Enumeration.SlopeType.Degree: return a;
                    default: return 0;
                }
            }
        }

        public double ALFA_rad
        {
            get
            {
                // Converts ALFA from degrees to radians using the factor π/180.
                return (0.017453292519943295 * ALFA);
            }
        }

        [XmlIgnore]
        public List<DmdShape> GapShapes
        {
            get
            {
                // Every shape after the first, in order. Each call builds a new list, so adding to
                // or removing from it does not change DmdShapes.
                var res = DmdShapes.Where<DmdShape>((p, index) => index != 0).ToList();
                if (res == null)
                    res = new List<DmdShape>();
                return res;
            }
        }

        [XmlIgnore]
        public DmdShape ContourShape
        {
            get
            {
                // The first shape, or null when the list is empty. Many members rely on index 0
                // being the outer contour.
                return DmdShapes.FirstOrDefault();
            }
        }

        /// <summary>
        /// Does nothing, not even removing the layer, when the object has no material for the
        /// layer's product. The layer count is taken before the removal, so cnt == 1 means this
        /// layer was the last one for that product. In that case the material is deleted; otherwise
        /// it is only asked to refresh.
        /// </summary>
        public void DeleteLayer(DmdOutlinesLayer layer)
        {
            DmdObjectMaterial mat = this.DmdObject.DmdObjectMaterials.Where(p => p.OptimizationProductID == layer.OptimizationProductID).FirstOrDefault();
            if (mat != null)
            {
                int cnt = this.DmdObject.OutlineLayerByOptimizationProductID(layer.OptimizationProductID).Count();

                DmdOutlinesLayers.Remove(layer);
                layer.ClearResultsList();
                if (cnt == 1)
                {
                    this.DmdObject.DeleteObjectMaterial(mat);
                }
                else {
                    mat.RaiseChange();
                }
            }
        }
        public DmdPoint Point { get; set; }
        /// <summary>
        /// The first read with a null backing field parses OutlineDataXML, or starts an empty list
        /// when the text is empty. It then subscribes to CollectionChanged, so adding, removing or
        /// replacing shapes raises DimensionsChanged. Moving points inside a shape does not raise
        /// it through this handler. Assigning null unsubscribes, and the next read rebuilds the
        /// list from the XML.
        /// </summary>
        [DataMember]
        public ObservableCollection<DmdShape> DmdShapes
        {
            get
            {
                if (_dmdDmdShapes == null)
                {
                    _dmdDmdShapes = new ObservableCollection<DmdShape>();
                    if (!string.IsNullOrEmpty(this.OutlineDataXML))
                    {
                        var x = new XmlSerializer(typeof(ObservableCollection<DmdShape>));
                        _dmdDmdShapes = (ObservableCollection<DmdShape>)x.Deserialize(new StringReader(this.OutlineDataXML));
                    }
                    _dmdDmdShapes.CollectionChanged += _dmdDmdShapes_CollectionChanged;
                }
                return _dmdDmdShapes;
            }
            set
            {
                if (_dmdDmdShapes != value)
                {
                    if (_dmdDmdShapes != null)
                        _dmdDmdShapes.CollectionChanged -= _dmdDmdShapes_CollectionChanged;
                    _dmdDmdShapes = value;
                    if (_dmdDmdShapes != null)
                        _dmdDmdShapes.CollectionChanged += _dmdDmdShapes_CollectionChanged;
                }
            }
        }

        void _dmdDmdShapes_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.RaiseChange("DimensionsChanged", this);
        }

        /// <summary>
        /// The new ID is the highest existing DmdShapeID plus 1, or 1 for an empty list. ID 1 is
        /// named as the contour and other IDs as a numbered hole, so ID 3 becomes HOLE + "2". The
        /// shape is linked to this outline but not added to DmdShapes; the caller adds it.
        /// </summary>
        public DmdShape CreateShape()
        {
            var result = new DmdShape();
            result.DmdOutline = this;
            var _max = 0;
            if (DmdShapes.Count > 0) _max = DmdShapes.Max(p => p.DmdShapeID);

            result.DmdShapeID = _max + 1;
            result.ShapeName = result.DmdShapeID == 1 ? DataTranslation.DF_SHAPECONTOUR : DataTranslation.HOLE + (result.DmdShapeID - 1).ToString();
            return result;
        }

        /// <summary>
        /// Writes the current shape list into OutlineDataXML, which raises that property's change
        /// through SetProperty. Run it after editing shapes and before persisting.
        /// </summary>
        public void Update()
        {
            var x = new XmlSerializer(typeof(ObservableCollection<DmdShape>));
            using (StringWriter textWriter = new StringWriter())
            {
                x.Serialize(textWriter, DmdShapes);
                this.OutlineDataXML = textWriter.ToString();
                textWriter.Close();
            }
        }

        /// <summary>
        /// Produces the same XML as Update but returns it without touching OutlineDataXML.
        /// </summary>
        public string SerializeOutlineDataXML()
        {
            string result = string.Empty;
            var x = new XmlSerializer(typeof(ObservableCollection<DmdShape>));
            using (StringWriter textWriter = new StringWriter())
            {
                x.Serialize(textWriter, DmdShapes);
                result = textWriter.ToString();
                textWriter.Close();
            }
            return result;
        }
        /// <summary>
        /// Last computed net area in m². It is a DataMember, but OnDeserializedMehtod recomputes it
        /// right after loading.
        /// </summary>
        double outlineArea = 0.0;
        [DataMember]
        public double OutlineArea
        {
            get { return Math.Round(outlineArea, 2); }
            set
            {
                outlineArea = value;
                this.OnPropertyChanged("OutlineArea");
                this.OnPropertyChanged("OutlineHeader");
            }
        }

        [XmlIgnore]
        public double NewOutlineArea
        {
            get
            {
                // Computed on every read from the in-memory slope. A null type becomes the enum
                // default and a null slope becomes 0.
                return this.RecalculateArea(NewSlopeType.GetValueOrDefault(), NewSlope != null ? (double)NewSlope : 0);
            }
        }

        [XmlIgnore]
        public double OutlineCircuit
        {
            get
            {
                // Perimeter of the closed contour using X and Y. The loop runs i = 1 to Count
                // inclusive, so its last step joins the final point back to point 0. A 1000×1000
                // square gives 4000 / 1000 = 4. A single point gives 0, and a missing contour
                // gives 0.
                double circuit = 0.0;
                if (ContourShape != null)
                {
                    if (ContourShape.DmdPoints.Count == 0) return 0.0;
                    DmdPoint lastPoint = ContourShape.DmdPoints[0];
                    DmdPoint point = ContourShape.DmdPoints[0];

                    for (int i = 1; i <= ContourShape.DmdPoints.Count; i++)
                    {
                        lastPoint = ContourShape.DmdPoints[i - 1];
                        if (i == ContourShape.DmdPoints.Count)
                            point = ContourShape.DmdPoints[0];
                        else
                            point = ContourShape.DmdPoints[i];
                        circuit += Math.Sqrt((lastPoint.X - point.X) * (lastPoint.X - point.X) + (lastPoint.Y - point.Y) * (lastPoint.Y - point.Y));
                    }
                }
                return Math.Round((circuit / 1000), 2);
            }
        }

        /// <summary>
        /// Dispatches on a string key; any key other than these two is ignored.
        /// </summary>
        public void RaiseChange(string property, object sender)
        {
            switch (property)
            {
                case "DimensionsChanged":
                    // The outline itself is updated first. The change is then forwarded to the
                    // object and document only when both exist, so a detached outline still
                    // refreshes its own area.
                    this.OnDmdOutlineDimesionsChanged(sender as DmdOutline, new EventArgs());
                    if (DmdObject != null && DmdObject.DmdDocument != null)
                    {
                        DmdObject.RaiseChange("DimensionsChanged", this);
                        DmdObject.DmdDocument.RaiseChange("DimensionsChanged", this);
                    }
                    break;
                case "SelectedSlopeType":
                    // Refreshes every binding that depends on the stored slope type, including the
                    // name text that carries the slope.
                    OnPropertyChanged("SelectedSlopeType");
                    OnPropertyChanged("SelectedSlopeTypeObj");
                    OnPropertyChanged("Slope");
                    OnPropertyChanged("IsSlopeEntered");
                    OnPropertyChanged("FullSlopeDescription");
                    OnPropertyChanged("OutlineNameWithInclination");
                    break;
            }
        }

        /// <summary>
        /// The highest existing LayerNo plus 1, or 1 with no layers; layers 1, 2 and 5 give 6.
        /// Every layer needs a LayerNo, because .Value throws on a null one.
        /// </summary>
        private int GetNewLayerNo()
        {
            if (DmdOutlinesLayers.Count == 0) return 1;
            return DmdOutlinesLayers.Max(p => p.LayerNo.Value) + 1;
        }

        /// <summary>
        /// Matches on both product and location shape and creates the layer when none matches, so a
        /// result is always returned.
        /// </summary>
        public DmdOutlinesLayer GetLayer(OptimizingProduct prop, int locationShapeID)
        {
            DmdOutlinesLayer layer = DmdOutlinesLayers.Where(p => p.OptimizationProductID == prop.OptimizingProductID && p.LocationShapeID == locationShapeID).FirstOrDefault();
            if (layer == null)
            {
                layer = CreateLayer(prop, locationShapeID);
            }
            return layer;
        }

        /// <summary>
        /// Matches on product alone and returns the first hit, or null.
        /// </summary>
        public DmdOutlinesLayer GetLayer(OptimizingProduct prop)
        {
            return DmdOutlinesLayers.Where(p => p.OptimizationProductID == prop.OptimizingProductID).FirstOrDefault();
        }

        /// <summary>
        /// Looks up by product only. locationShapeID is used only when a new layer has to be
        /// created.
        /// </summary>
        public DmdOutlinesLayer GetLayerForPolygon(OptimizingProduct prop, int locationShapeID)
        {
            DmdOutlinesLayer layer = GetLayer(prop);
            if (layer == null)
            {
                layer = CreateLayer(prop, locationShapeID);
            }
            return layer;
        }

        /// <summary>
        /// Same lookup-or-create rule as GetLayerForPolygon.
        /// </summary>
        public DmdOutlinesLayer GetLayerForSoffit(OptimizingProduct prop, int locationShapeID)
        {
            DmdOutlinesLayer layer = GetLayer(prop);
            if (layer == null)
            {
                layer = CreateLayer(prop, locationShapeID);
            }
            return layer;
        }

        /// <summary>
        /// Builds a hidden layer numbered after the existing ones and gives it fresh copies of the
        /// product's calibration definitions, skipping null entries. It adds the layer to this
        /// outline. It requires DmdObject and DmdDocument to be set.
        /// </summary>
        public DmdOutlinesLayer CreateLayer(OptimizingProduct prop, int locationShapeID)
        {
            DmdOutlinesLayer layer = new DmdOutlinesLayer();
            layer.CalibrationDefList = new ObservableCollection<CalibrationDefinition>();
            layer.OptimizationProductID = prop.OptimizingProductID;
            layer.DmdOutlineID = this.DmdOutlineID;
            layer.LayerNo = GetNewLayerNo();
            layer.LocationShapeID = locationShapeID;
            layer.ResultsList = new ObservableCollection<ReqUsage>();
            foreach (var item in prop.CalibrationDefList)
            {
                if (item != null)
                {
                    CalibrationDefinition def = new CalibrationDefinition();
                    def.CalibrationCategory = item.CalibrationCategory;
                    def.CalibrationParamName = item.CalibrationParamName;
                    def.CalibrationParamValue = item.CalibrationParamValue;
                    def.DataType = item.DataType;
                    layer.CalibrationDefList.Add(def);
                }
            }
            DmdOutlinesLayers.Add(layer);
            layer.DmdOutline = this;
            layer.Visible = false;
            // The material and its offer line are created only for the first layer of a product in
            // this object. Later layers reuse the existing material.
            var mats = this.DmdObject.DmdObjectMaterials;
            if (mats.FirstOrDefault(p => p.OptimizationProductID == prop.OptimizingProductID) == null)
            {
                var mat = new DmdObjectMaterial() { OptimizationProductID = prop.OptimizingProductID, OptimizingProduct = prop, UomID = prop.UomID, SnapSheet = true };
                // The material gets its ID here, so the offer line below can reference it.
                mat.DmdObjectMaterialID = Guid.NewGuid();
                mat.DmdObject = this.DmdObject;
                mat.DmdObjectID = this.DmdObject.DmdObjectID;
                mats.Add(mat);
                var offerLine = new DmdOfferLine();
                offerLine.CurrencyID = this.DmdObject.DmdDocument.CurrencyID;
                offerLine.DmdOfferVariant = this.DmdObject.DmdDocument.VariantAll;
                offerLine.DmdDocumentID = this.DmdObject.DmdDocumentID;
                offerLine.DmdObjectMaterialID = mat.DmdObjectMaterialID;
                offerLine.SalesPrice = prop.UnitPrice;
                offerLine.ProductMask = prop.ProductMask;
                offerLine.FromDmdObjectMaterial(mat);
                this.DmdObject.DmdDocument.VariantAll.DmdOfferLines.Add(offerLine);
            }
            return layer;
        }

        public DmdPoint GetPointByID(int ID)
        {
            // Same search as FindPointByID, returning the first match in shape order; empty shapes
            // are skipped.
            foreach (var shape in DmdShapes)
            {
                if (shape.DmdPoints.Count > 0)
                {
                    var point = shape.DmdPoints.Where(k => k.DmdPointID == ID).FirstOrDefault();
                    if (point != null) return point;
                }
            }
            return null;
        }

        /// <summary>
        /// The highest point ID in the shape plus 1; a shape topped by 104 gives 105. For an empty
        /// shape the count starts at its list index × 100, so the first shape begins at 1 and the
        /// second at 101. A shape that is not in DmdShapes has index −1, which gives −99.
        /// </summary>
        public int GetNewPointID(DmdShape shape)
        {
            int _shapeIndex = DmdShapes.IndexOf(shape); // index in array
            int result = 0;
            if (shape.DmdPoints.Count > 0)
            {
                var max = shape.DmdPoints.Max(k => k.DmdPointID);
                if (max > result) result = max;
            }
            else result = _shapeIndex * 100;
            return result + 1;
        }

        /// <summary>
        /// If the object has any roof, the roof decides the edge type. Otherwise the type is
        /// inferred from this outline's own geometry.
        /// </summary>
        public RoofEdgeUnifiedType RecognizeEdgeType(DmdPoint p1, DmdPoint p2)
        {
            if (this.DmdObject.DmdObjectRoofs != null && this.DmdObject.DmdObjectRoofs.Count > 0)
            {
                return RecognizeEdgeTypeByRoof(p1, p2);
            }
            else
                return RecognizeEdgeTypeByOutline(p1, p2);
        }

        /// <summary>
        /// Asks only the first roof for the edge between the two points. The edge's type bit is set
        /// into a byte. With no matching edge the result is the value 0, and with no roof it is
        /// None.
        /// </summary>
        RoofEdgeUnifiedType RecognizeEdgeTypeByRoof(DmdPoint p1, DmdPoint p2)
        {
            byte result = 0;
            if (this.DmdObject.DmdObjectRoofs != null)
            {
                var roof = this.DmdObject.DmdObjectRoofs.FirstOrDefault();
                if (roof != null)
                {
                    var edge = roof.GetEdge(p1, p2, this);
                    if (edge != null)
                        result = MathAlgorithms.SetBitOn(result, edge.RoofEdgeType);
                    return (RoofEdgeUnifiedType)result;
                }
            }
            return RoofEdgeUnifiedType.None;
        }

        /// <summary>
        /// Probes a point 10 units left of the edge midpoint. If that point lies outside the
        /// outline, the edge counts as a left boundary.
        /// </summary>
        public bool IsLeft(double p1x, double p1y, double p2x, double p2y)
        {
            var position = MathAlgorithms.LineMidPoint(new System.Windows.Point(p1x, p1y), new System.Windows.Point(p2x, p2y));
            return !DemandOperations.PointInsideOutline(this, new System.Windows.Point(position.X - 10, position.Y));
        }

        /// <summary>
        /// Mirror of IsLeft, probing 10 units to the right.
        /// </summary>
        public bool IsRight(double p1x, double p1y, double p2x, double p2y)
        {
            var position = MathAlgorithms.LineMidPoint(new System.Windows.Point(p1x, p1y), new System.Windows.Point(p2x, p2y));
            return !DemandOperations.PointInsideOutline(this, new System.Windows.Point(position.X + 10, position.Y));
        }

        /// <summary>
        /// Uses a 50-unit tolerance. A nearly vertical edge is Side, plus Left and/or Right
        /// depending on the probes; a very thin shape can get both. A nearly horizontal edge with
        /// nothing lower under it is Eave. Everything else, including short or diagonal edges, is
        /// Hood.
        /// </summary>
        RoofEdgeUnifiedType RecognizeEdgeTypeByOutline(DmdPoint p1, DmdPoint p2)
        {
            byte result = 0;
            // check if edge is side
            if (p1.AlmostEqualX(p2, 50) && !p1.AlmostEqualY(p2, 50))
            {
                result = MathAlgorithms.SetBitOn(result, (byte)RoofEdgeType.Side);
                if (IsLeft(p1.X, p1.Y, p2.X, p2.Y))
                {
                    result = MathAlgorithms.SetBitOn(result, (byte)RoofEdgeType.Left);
                }
                if (IsRight(p1.X, p1.Y, p2.X, p2.Y))
                {
                    result = MathAlgorithms.SetBitOn(result, (byte)RoofEdgeType.Right);
                }
            } // horizontal edge with no edge below is an eave
            else if (p1.AlmostEqualY(p2, 50) && !p1.AlmostEqualX(p2, 50) && NoneEdgeBelow(p1, p2))
            {
                result = MathAlgorithms.SetBitOn(result, (byte)RoofEdgeType.Eave);
            }
            else
            {
                result = MathAlgorithms.SetBitOn(result, (byte)RoofEdgeType.Hood);
            }
            return (RoofEdgeUnifiedType)result;
        }

        /// <summary>
        /// True when no contour edge that overlaps this edge's X range has an end with a smaller Y
        /// than either end of this edge. The edge itself is skipped.
        /// </summary>
        bool NoneEdgeBelow(DmdPoint p1, DmdPoint p2)
        {
            var shape = ContourShape;
            if (shape != null)
            {
                for (int i = 0; i < shape.DmdPoints.Count; i++)
                {
                    DmdPoint first = shape.DmdPoints[i];
                    DmdPoint second = null;
                    // The last point is paired with point 0, so the closing edge is checked too.
                    if (i == shape.DmdPoints.Count - 1)
                    {
                        second = shape.DmdPoints[0];
                    }
                    else
                    {
                        second = shape.DmdPoints[i + 1];
                    }

                    // Skips the edge being tested by reference, whichever direction it runs.
                    if ((first == p1 && second == p2) || (first == p2 && second == p1))
                        continue;

                    if (EdgesHasCommonRangeX(p1, p2, first, second))
                    {
                        // A single end of an overlapping edge that is lower than either end of the
                        // tested edge is enough to reject it.
                        if (first.Y < p1.Y || second.Y < p1.Y || first.Y < p2.Y || second.Y < p2.Y)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true as soon as some contour edge overlapping in X has both ends at a lower Y
        /// than both ends of the tested edge. It does not skip the tested edge, which can never
        /// meet those strict comparisons against itself.
        /// </summary>
        bool NoneEdgeAbove(DmdPoint p1, DmdPoint p2)
        {
            var shape = ContourShape;
            if (shape != null)
            {
                for (int i = 0; i < shape.DmdPoints.Count; i++)
                {
                    DmdPoint first = shape.DmdPoints[i];
                    DmdPoint second = null;
                    if (i == shape.DmdPoints.Count - 1)
                    {
                        second = shape.DmdPoints[0];
                    }
                    else
                    {
                        second = shape.DmdPoints[i + 1];
                    }
                    if (EdgesHasCommonRangeX(p1, p2, first, second))
                    {
                        if (first.Y < p1.Y && second.Y < p1.Y && first.Y < p2.Y && second.Y < p2.Y)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Overlap is true when either end of the second range lies strictly inside the first, or
        /// the second range covers the first. Ranges 0..100 and 100..200 only touch and give false,
        /// while 50..150 gives true.
        /// </summary>
        private bool EdgesHasCommonRangeX(DmdPoint p1, DmdPoint p2, DmdPoint p3, DmdPoint p4)
        {
            double lowP1 = p1.X < p2.X ? p1.X : p2.X;
            double highP1 = p2.X > p1.X ? p2.X : p1.X;
            double lowP2 = p3.X < p4.X ? p3.X : p4.X;
            double highP2 = p4.X > p3.X ? p4.X : p3.X;

            if ((lowP2 > lowP1 && lowP2 < highP1) || (highP2 > lowP1 && highP2 < highP1))
                return true;
            return (lowP2 <= lowP1 && highP2 >= highP1);
        }

        public bool CheckEdgeTypeIs(DmdPoint p1, DmdPoint p2, RoofEdgeType edgeType)
        {
            var type = this.RecognizeEdgeType(p1, p2);
            // Tests a single bit of the combined edge type, so an edge that is Side and Left
            // passes for either value.
            return ((byte)type).IsBitSet((byte)edgeType);
        }

        public double GetHoodEdgesLenth()
        {
            double len = 0;
            // Sums the plain 2D lengths of the edges that IsHood selects.
            foreach (DmdPoint[] data in this.GetHoodEdges())
            {
                len += MathAlgorithms.Distance2D(new System.Windows.Point(data[0].X, data[0].Y), new System.Windows.Point(data[1].X, data[1].Y));
            }
            return len;
        }

        /// <summary>
        /// Walks every contour edge, including the closing edge from the last point to the first.
        /// It keeps those whose recognized type has the Side bit.
        /// </summary>
        public List<DmdPoint[]> GetSideEdges()
        {
            var result = new List<DmdPoint[]>
            ();

            if (ContourShape != null)
            {
                var shapeId = ContourShape.DmdShapeID;
                for (int i = 0; i < ContourShape.DmdPoints.Count; i++)
                {
                    DmdPoint first = ContourShape.DmdPoints[i];
                    DmdPoint second = null;
                    if (i == ContourShape.DmdPoints.Count - 1)
                    {
                        second = ContourShape.DmdPoints[0];
                    }
                    else
                    {
                        second = ContourShape.DmdPoints[i + 1];
                    }
                    var type = this.RecognizeEdgeType(first, second);
                    if (((byte)type).IsBitSet((byte)RoofEdgeType.Side))
                    {
                        result.Add(new DmdPoint[2]
                        {
                            first,second
                        });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike GetSideEdges, this uses IsHood's own horizontal-edge rule instead of
        /// RecognizeEdgeType.
        /// </summary>
        public List<DmdPoint[]> GetHoodEdges()
        {
            var result = new List<DmdPoint[]>
            ();

            if (ContourShape != null)
            {
                var shapeId = ContourShape.DmdShapeID;
                for (int i = 0; i < ContourShape.DmdPoints.Count; i++)
                {
                    DmdPoint first = ContourShape.DmdPoints[i];
                    DmdPoint second = null;
                    if (i == ContourShape.DmdPoints.Count - 1)
                    {
                        second = ContourShape.DmdPoints[0];
                    }
                    else
                    {
                        second = ContourShape.DmdPoints[i + 1];
                    }
                    if (this.IsHood(first, second))
                    {
                        result.Add(new DmdPoint[2]
                        {
                            first,second
                        });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only nearly horizontal edges (Y difference at most 5) longer than 5 units qualify.
        /// </summary>
        public bool IsHood(DmdPoint p1, DmdPoint p2)
        {
            if (Math.Abs(p1.Y - p2.Y) > 5)
            {
                return false;
            }

            if (Math.Abs(p1.Edge2DLen(p2)) <= 5)
            {
                return false;
            }

            // Candidate points are matched by DmdPointID instead of reference. Each must be lower
            // than at least one end of the edge.
            foreach (DmdPoint point in ContourShape.DmdPoints.Where<DmdPoint>((p) => p.DmdPointID != p1.DmdPointID && p.DmdPointID != p2.DmdPointID && (p.Y < p1.Y || p.Y < p2.Y)).ToList())
            {
                DmdPoint prev = null;
                DmdPoint next = null;
                // Finds the point's neighbours along the contour, wrapping at both ends, and
                // treats the span between them as the X range around that lower point.
                var nextId = ContourShape.DmdPoints.IndexOf(point);
                if (nextId == 0)
                {
                    prev = ContourShape.DmdPoints.LastOrDefault();
                }
                else
                {
                    prev = ContourShape.DmdPoints[nextId - 1];
                }
                if (nextId == ContourShape.DmdPoints.Count - 1)
                {
                    next = ContourShape.DmdPoints[0];
                }
                else
                {
                    next = ContourShape.DmdPoints[nextId + 1];
                }

                double prevLow = p1.X < p2.X ? p1.X : p2.X;
                double prevHigh = p1.X < p2.X ? p2.X : p1.X;

                double lowP1 = prev.X < next.X ? prev.X : next.X;
                double highP1 = prev.X < next.X ? next.X : prev.X;

                // Rejects when the neighbour span reaches past the edge's low X and before its
                // high X. For an edge at 0..1000, a span of 200..400 or −500..1500 rejects, while
                // 1200..1500 or −500..−100 does not.
                if (lowP1 > prevLow || highP1 > prevLow)
                {
                    if (lowP1 < prevHigh || highP1 < prevHigh)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public bool IsConnectedWith(DmdOutline outline, DmdObjectRoof roof)
        {
            if (outline == null)
                return false;

            // Two outlines count as connected when at least one roof point belongs to both of
            // them.
            return roof.PointsList.Where<DmdRoofPoint>((p) => p.BelongsToOutline(this.DmdOutlineID) && p.BelongsToOutline(outline.DmdOutlineID)).Count() > 0;
        }

        public bool ShadingSide()
        {
            // && binds tighter than ||. The Abs(Angle) >= 0 test always holds, so the rule reduces
            // to |Angle| < 135 or 315 < |Angle| ≤ 360. An angle of 90 gives true, while 200 or 400
            // gives false.
            return Math.Abs(this.Angle) >= 0 && Math.Abs(this.Angle) < 135 || Math.Abs(this.Angle) > 315 && Math.Abs(this.Angle) <= 360;
        }

        public void MoveOutlineToOrigin()
        {
            // The shift comes from the X of one returned point and the Y of the other, so the two
            // may be different points.
            var xPoint = EntityOperations.OutlineMinXPoint(this);
            var yPoint = EntityOperations.OutlineMinYPoint(this);

            double xAmt = xPoint.X;
            double yAmt = yPoint.Y;

            // Every shape, gaps included, moves by the same amount, so the holes keep their place
            // inside the contour. Because points are edited directly, no DimensionsChanged is
            // raised here.
            foreach (var shape in this.DmdShapes)
            {
                foreach (var point in shape.DmdPoints)
                {
                    point.X = point.X - xAmt;
                    point.Y = point.Y - yAmt;
                }
            }
            // If the returned points have X 200 and Y 300, every point moves by (−200, −300),
            // OffsetX rises by 200 and OffsetY falls by 300.
            this.OffsetX += (decimal)xAmt;
            this.OffsetY -= (decimal)yAmt;
        }
    }
}
