/*
 * Holds one material layer placed on a roof outline, and stores three kinds of data as XML
 * strings: calibration settings in CalibrationDef, location geometry in LocationParams, and
 * optimization results in Results. Three lazy caches (CalibrationDefList, SegmentList with
 * PointsList, and ResultsList) are built from those strings on first read. Update writes the
 * caches back into the strings, so Update has to run before the strings are persisted or copied.
 * Dozens of typed properties read and write single calibration entries by key, and the geometry
 * helpers combine those values with the outline's contour. The layer reaches its material and
 * product through DmdOutline.DmdObject, looking them up by OptimizationProductID.
 */
using FENRANIA.Localization;
using FENRANIA.WCFDomain.Enumerations;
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
    /// IgnoreProperties hides RoofingAssemblyDirectionHorizontal from the WCF Data Services
    /// provider. IsReference = true makes the DataContract serializer keep object identity, so the
    /// layer, its outline and its product can refer to each other without being duplicated. The
    /// KnownType entries register the two navigation types for that serializer.
    /// </summary>
    [IgnoreProperties("RoofingAssemblyDirectionHorizontal")]
    [KnownType(typeof(DmdOutline))]
    [KnownType(typeof(OptimizingProduct))]
    [DataContract(IsReference = true)]
    public class DmdOutlinesLayer : BaseEntityModel, IAdvancedEntity, IExtendedEntity
    {
        private int _dmdOutlinesLayerID;

        /// <summary>
        /// Each DataMember property backed by a field stores its value through the base class's
        /// SetProperty with its own name. These are the values that get persisted, while the
        /// XmlIgnore properties further down are computed or cached and are never written to XML.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOUTLINESLAYERID")]
        public int DmdOutlinesLayerID
        {
            get
            {
                return _dmdOutlinesLayerID;
            }
            set
            {
                SetProperty(ref _dmdOutlinesLayerID, value, "DmdOutlinesLayerID");
            }
        }

        private int? _layerNo;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "LAYERNO")]
        public int? LayerNo
        {
            get
            {
                return _layerNo;
            }
            set
            {
                SetProperty(ref _layerNo, value, "LayerNo");
            }
        }

        /// <summary>
        /// Raw XML of an ObservableCollection&lt;CalibrationDefinition&gt;. CalibrationDefList
        /// deserializes it only while its cache is empty, so an assignment made after the cache is
        /// built is not seen until the cache is reset to null. Update rewrites this string from the
        /// cache.
        /// </summary>
        private string _calibrationDef;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CALIBRATIONDEF")]
        public string CalibrationDef
        {
            get
            {
                return _calibrationDef;
            }
            set
            {
                SetProperty(ref _calibrationDef, value, "CalibrationDef");
            }
        }

        /// <summary>
        /// Raw XML of an ObservableCollection&lt;ReqUsage&gt;. ResultsList deserializes it once,
        /// and Update regenerates it from ResultsList.
        /// </summary>
        private string _results;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "RESULTS")]
        public string Results
        {
            get
            {
                return _results;
            }
            set
            {
                SetProperty(ref _results, value, "Results");
            }
        }

        /// <summary>
        /// Raw XML of a LocationParamsWrapper. LocationShapeID, SegmentList and PointsList are each
        /// parsed from it separately, and Update rebuilds it from those three members.
        /// </summary>
        private string _locationParams;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "LOCATIONPARAMS")]
        public string LocationParams
        {
            get
            {
                return _locationParams;
            }
            set
            {
                SetProperty(ref _locationParams, value, "LocationParams");
            }
        }

        private bool? _humanAdjustment;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "HUMANADJUSTMENT")]
        public bool? HumanAdjustment
        {
            get
            {
                return _humanAdjustment;
            }
            set
            {
                SetProperty(ref _humanAdjustment, value, "HumanAdjustment");
            }
        }

        private Guid _dmdOutlineID;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOUTLINEID")]
        public Guid DmdOutlineID
        {
            get
            {
                return _dmdOutlineID;
            }
            set
            {
                SetProperty(ref _dmdOutlineID, value, "DmdOutlineID");
            }
        }

        /// <summary>
        /// Key used to find this layer's DmdObjectMaterial among
        /// DmdOutline.DmdObject.DmdObjectMaterials. OptimizingProductRef, ObjectMaterial and
        /// ResultsList all match on it.
        /// </summary>
        private Guid _optimizationProductID;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZATIONPRODUCTID")]
        public Guid OptimizationProductID
        {
            get
            {
                return _optimizationProductID;
            }
            set
            {
                SetProperty(ref _optimizationProductID, value, "OptimizationProductID");
            }
        }

        private int? _layerOffsetX;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "LAYEROFFSETX")]
        public int? LayerOffsetX
        {
            get
            {
                return _layerOffsetX;
            }
            set
            {
                SetProperty(ref _layerOffsetX, value, "LayerOffsetX");
            }
        }

        private int? _layerOffsetY;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "LAYEROFFSETY")]
        public int? LayerOffsetY
        {
            get
            {
                return _layerOffsetY;
            }
            set
            {
                SetProperty(ref _layerOffsetY, value, "LayerOffsetY");
            }
        }

        /// <summary>
        /// Many members below go through DmdOutline.DmdObject without a null check. Only
        /// OptimizingProductRef and ObjectMaterial guard against a null DmdOutline, so every other
        /// caller needs DmdOutline set first.
        /// </summary>
        [DataMember]
        public virtual DmdOutline DmdOutline { get; set; }

        [DataMember]
        public virtual OptimizingProduct OptimizingProduct { get; set; }

        /// <summary>
        /// Read-only list of recommendation messages. The getter replaces a null backing field with
        /// an empty list, so callers never receive null and can add to it directly.
        /// </summary>
        [XmlIgnore]
        public List<string> OptimizationRecomendations
        {
            get
            {
                if (optimizationRecomendations == null)
                {
                    optimizationRecomendations = new List<string>();
                }
                return optimizationRecomendations;
            }
        }

        /// <summary>
        /// The field starts as an empty list, so the null branches in the getter and in
        /// OptimizationRecomendationsString only matter if the field is cleared some other way.
        /// </summary>
        private List<string> optimizationRecomendations = new List<string>();

        [XmlIgnore]
        public string OptimizationRecomendationsString
        {
            get
            {
                // Every message is followed by "\n", including the last one. For example,
                // ["a","b"] becomes "a\nb\n", and an empty list gives an empty string.
                string result = string.Empty;
                if (optimizationRecomendations != null)
                {
                    foreach (string s in optimizationRecomendations)
                    {
                        result = result + s + "\n";
                    }
                }
                return result;
            }
        }

        [XmlIgnore]
        public bool OptimizationRecomendationsExists
        {
            get
            {
                // Goes through the property rather than the field, so the null test can never be
                // true and the result is simply Count > 0.
                return OptimizationRecomendations != null && OptimizationRecomendations.Count > 0;
            }
        }

        private bool visible;

        
        /// <summary>
        /// UI visibility flag that is not persisted. It raises a change notification on every
        /// assignment, even when the value stays the same. Both Hidden and Selected drive it.
        /// </summary>
        [XmlIgnore]
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
                OnPropertyChanged("Visible");
            }
        }

        private bool hidden;

        
        /// <summary>
        /// Hidden raises no notification of its own. Bindings see the change only through the
        /// Visible notification that the setter triggers.
        /// </summary>
        [XmlIgnore]
        public bool Hidden
        {
            get
            {
                return hidden;
            }
            set
            {
                hidden = value;
                // Visible is kept as the negation of hidden. Setting Selected to true can later
                // force Visible to true while hidden stays true.
                Visible = !hidden;
            }
        }

        /// <summary>
        /// Returns the transport id as text only for a partial usage below 1.0, and an empty string
        /// otherwise. A usage of 0.5 gives its ReqTransportID, while 1.0 and above give "".
        /// </summary>
        public string SheetPartID(ReqUsage usage)
        {
            if (usage.Usage < 1.0)
            {
                return usage.ReqTransportID.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Takes ProductInfo from the product resolved through the material lookup, not from the
        /// OptimizingProduct navigation property. It gives an empty string when no product
        /// resolves.
        /// </summary>
        [XmlIgnore]
        public string LayerParameters
        {
            get
            {
                if (OptimizingProductRef != null)
                {
                    return OptimizingProductRef.ProductInfo;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        [XmlIgnore]
        public string LayerName
        {
            get
            {
                if (OptimizingProductRef != null)
                {
                    return OptimizingProductRef.OptimizingProductName;
                }
                // This fixed literal is the name shown when no product resolves, for example while
                // DmdOutline is still null.
                return "Dodawanie warstw";
            }
        }

        private bool selected;

        [XmlIgnore]
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
                // Selection always shows the layer. Deselecting restores the visibility implied by
                // Hidden, so a hidden layer disappears again when it is no longer selected.
                if (selected)
                {
                    Visible = true;
                }
                else
                {
                    // After deselection, Visible takes the value of !hidden.
                    Visible = !hidden;
                }
            }
        }

        private bool requiresOptimization;

        /// <summary>
        /// Flag that raises a notification on each assignment. It is not a DataMember, so it is not
        /// serialized with the contract, but DeepCopy carries it over.
        /// </summary>
        public bool RequiresOptimization
        {
            get
            {
                return requiresOptimization;
            }
            set
            {
                requiresOptimization = value;
                OnPropertyChanged("RequiresOptimization");
            }
        }

        private List<double> bottomStartList;

        /// <summary>
        /// Lazily created list of candidate start positions along Y. It is filled by BuildStartList
        /// through SetBottomStartList.
        /// </summary>
        public List<double> BottomStartList
        {
            get
            {
                if (bottomStartList == null)
                {
                    bottomStartList = new List<double>();
                }
                return bottomStartList;
            }
        }

        /// <summary>
        /// Refills the existing list instance instead of replacing it, so anything holding the
        /// reference sees the new items. Passing BottomStartList itself leaves it empty, because it
        /// is cleared before the copy.
        /// </summary>
        public void SetBottomStartList(List<double> list)
        {
            BottomStartList.Clear();
            BottomStartList.AddRange(list);
            OnPropertyChanged("BottomStartList");
        }

        /// <summary>
        /// Stores every parameter set, each serialized and joined with '@', in the "OPT_VALUE"
        /// calibration entry. GetOptimizationParams reverses this, so the round trip depends on no
        /// serialized parameter containing '@'.
        /// </summary>
        public void SetOptimazationParams(List<BatchOptimizationParams> arguments)
        {
            // The entry is created first because SetCalibrationValue only writes to keys that
            // already exist. Without this step the value would be lost silently.
            if (!OutlineLayerCalibrationDefExists("OPT_VALUE"))
            {
                CalibrationDefList.Add(new CalibrationDefinition() { CalibrationParamName = "OPT_VALUE", CalibrationParamValue = string.Empty });
            }
            string value = string.Empty;
            string delimiter = string.Empty;
            for (int i = 0; i < arguments.Count; i++)
            {
                value += delimiter + arguments[i].Serialize();

                // The delimiter is empty before the first item and "@" after it, so three items
                // produce "a@b@c". An empty list stores an empty string.
                delimiter = "@";
            }
            SetCalibrationValue("OPT_VALUE", value);
        }

        /// <summary>
        /// Returns an empty list when "OPT_VALUE" is absent. Otherwise it rebuilds one
        /// BatchOptimizationParams for each '@'-separated segment.
        /// </summary>
        public List<BatchOptimizationParams> GetOptimizationParams()
        {
            List<BatchOptimizationParams> result = new List<BatchOptimizationParams>();
            if (OutlineLayerCalibrationDefExists("OPT_VALUE"))
            {
                string value = OutlineLayerCalibrationDefByName("OPT_VALUE").CalibrationParamValue;
                // Splitting an empty value gives a single empty segment, and Deserialize then
                // decides whether that segment yields an item.
                string[] parameters = value.Split('@');
                foreach (string att in parameters)
                {
                    BatchOptimizationParams bop = new BatchOptimizationParams();
                    // Segments that Deserialize rejects are dropped without an error, so the
                    // result can hold fewer items than there are segments.
                    if (bop.Deserialize(att))
                    {
                        result.Add(bop);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only appends to ResultsList. Unlike RemoveUsage, it does not touch the material or raise
        /// a change.
        /// </summary>
        public void AddUsage(ReqUsage usageItem)
        {
            ResultsList.Add(usageItem);
        }

        /// <summary>
        /// Resolves the product through the outline's object materials by OptimizationProductID. It
        /// returns null if DmdOutline is null or no material matches. DmdOutline.DmdObject must be
        /// non-null once DmdOutline is set.
        /// </summary>
        [XmlIgnore]
        public OptimizingProduct OptimizingProductRef
        {
            get
            {
                if (DmdOutline == null) return null;
                // FirstOrDefault takes the first material with the matching id, so when several
                // match, the earlier ones win.
                DmdObjectMaterial dom = DmdOutline.DmdObject.DmdObjectMaterials.FirstOrDefault(p => p.OptimizationProductID == OptimizationProductID);
                if (dom != null)
                {
                    return dom.OptimizingProduct;
                }
                return null;
            }
        }

        /// <summary>
        /// Produces "&lt;localized UOM label&gt;=&lt;base unit&gt;". The part after '=' is empty
        /// when no product resolves.
        /// </summary>
        [XmlIgnore]
        public string ResultsMeasureDescription
        {
            get
            {
                return $"{DataTranslation.UOM}={BaseUom}";
            }
        }


        /// <summary>
        /// Falls back to an empty string when the product cannot be resolved.
        /// </summary>
        [XmlIgnore]
        public string BaseUom
        {
            get
            {
                string baseUom = string.Empty;
                if (OptimizingProductRef != null)
                {
                    baseUom = OptimizingProductRef.BaseUom;
                }
                return baseUom;
            }
        }

        /// <summary>
        /// Uses the same lookup as OptimizingProductRef but returns the material itself rather than
        /// its product.
        /// </summary>
        [XmlIgnore]
        public DmdObjectMaterial ObjectMaterial
        {
            get
            {
                if (DmdOutline != null)
                {
                    return DmdOutline.DmdObject.DmdObjectMaterials.FirstOrDefault(p => p.OptimizationProductID == OptimizationProductID);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Matches the name exactly and is case sensitive. Reading the list may trigger its lazy
        /// deserialization from CalibrationDef.
        /// </summary>
        public bool OutlineLayerCalibrationDefExists(string calibrationParamName)
        {
            CalibrationDefinition cal = CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == calibrationParamName);
            return cal != null;
        }

        /// <summary>
        /// Returns the first entry with that name, or null. With duplicate names, later entries are
        /// never read or written by the typed properties.
        /// </summary>
        public CalibrationDefinition OutlineLayerCalibrationDefByName(string calibrationParamName)
        {
            return CalibrationDefList.FirstOrDefault(p => p.CalibrationParamName == calibrationParamName);
        }

        /// <summary>
        /// Removes the usage and then updates the owning material. The material is looked up with
        /// DmdObjectMaterialByID, so DmdOutline and its DmdObject must be set.
        /// </summary>
        public void RemoveUsage(ReqUsage usageItem)
        {
            // The transport is read before removal so that it can still be removed from the
            // material after the usage has left the list.
            ReqTransport transport = usageItem.ReqTransportRef;
            ResultsList.Remove(usageItem);
            // If the material cannot be found, the usage stays removed from ResultsList, but the
            // material is neither updated nor notified.
            DmdObjectMaterial ob = DmdOutline.DmdObject.DmdObjectMaterialByID(this);
            if (ob == null)
            {
                return;
            }
            if (transport != null)
            {
                ob.Remove(transport);
            }
            // The change is raised on the material even when the usage had no transport.
            ob.RaiseChange();
        }

        /// <summary>
        /// Clones the usage through the factory, using the transport's ReqType and this layer as
        /// owner, then regroups the clone under its own transport id. Any insertion into
        /// ResultsList happens inside the factory.
        /// </summary>
        public void ReplicateUsage(ReqUsage usageItem)
        {
            ReqUsage cloned = ReqItemFactory.CloneReqUsage(usageItem.ReqTransportRef.ReqType, this, usageItem);
            // Setting the grouped id to the clone's own id makes the clone its own group. With
            // GroupingLength rounding, ResultsListByReqTransportID then finds it separately from
            // the source.
            cloned.ReqGroupedTransportID = cloned.ReqTransportID;
            DmdOutline.DmdObject.DmdObjectMaterialByID(this).RaiseChange();
        }

        /// <summary>
        /// Always removes the current first item through RemoveUsage, so each removal also updates
        /// the material. The loop ends only because RemoveUsage takes the item out of ResultsList.
        /// </summary>
        public void ClearResultsList()
        {
            while (ResultsList.Count > 0)
            {
                RemoveUsage(ResultsList[0]);
            }
        }

        private ObservableCollection<CalibrationDefinition> _calibrationDefList;

        /// <summary>
        /// Lazy cache of calibration entries. On first read it deserializes CalibrationDef, or
        /// stays empty when that string is null or empty. Invalid XML makes XmlSerializer throw an
        /// InvalidOperationException at that point.
        /// </summary>
        [DataMember]
        public ObservableCollection<CalibrationDefinition> CalibrationDefList
        {
            get
            {
                if (_calibrationDefList == null)
                {
                    _calibrationDefList = new ObservableCollection<CalibrationDefinition>();
                    if (!string.IsNullOrEmpty(CalibrationDef))
                    {
                        XmlSerializer srl = new XmlSerializer(typeof(ObservableCollection<CalibrationDefinition>));

                        _calibrationDefList = (ObservableCollection<CalibrationDefinition>)srl.Deserialize(new StringReader(CalibrationDef));
                    }
                }
                return _calibrationDefList;
            }
            // Assigning null clears the cache, so the next read deserializes CalibrationDef again.
            // DeepCopy relies on this.
            set
            {
                if (_calibrationDefList != value)
                {
                    _calibrationDefList = value;
                }
            }
        }

        private int _locationShapeID;

        /// <summary>
        /// The getter re-parses LocationParams on every read whenever it is non-null and overwrites
        /// the field. A value assigned through the setter therefore holds only while LocationParams
        /// is null.
        /// </summary>
        [DataMember]
        public int LocationShapeID
        {
            get
            {
                if (LocationParams != null)
                {
                    XmlSerializer srl = new XmlSerializer(typeof(LocationParamsWrapper));

                    // The new wrapper is discarded at once and replaced by the deserialized one.
                    LocationParamsWrapper wrapper = new LocationParamsWrapper();
                    wrapper = (LocationParamsWrapper)srl.Deserialize(new StringReader(LocationParams));
                    _locationShapeID = wrapper.LocationShapeID;
                }
                return _locationShapeID;
            }
            set
            {
                _locationShapeID = value;
            }
        }

        private ObservableCollection<DmdSegment> _segmentList;

        /// <summary>
        /// Lazy cache of segments, taken from the wrapper in LocationParams on first read. When
        /// LocationParams is null it stays an empty collection. Each first read deserializes the
        /// whole wrapper again.
        /// </summary>
        [DataMember]
        public ObservableCollection<DmdSegment> SegmentList
        {
            get
            {
                if (_segmentList == null)
                {
                    _segmentList = new ObservableCollection<DmdSegment>();
                    if (LocationParams != null)
                    {
                        XmlSerializer srl = new XmlSerializer(typeof(LocationParamsWrapper));

                        LocationParamsWrapper wrapper = new LocationParamsWrapper();
                        wrapper = (LocationParamsWrapper)srl.Deserialize(new StringReader(LocationParams));
                        _segmentList = wrapper.SegmentList;
                    }
                }
                return _segmentList;
            }
            set
            {
                _segmentList = value;
            }
        }

        private List<string> test;

        public List<string> Test
        {
            get
            {
                return test;
            }
            set
            {
                test = value;
            }
        }

        private ObservableCollection<int> _pointsList;

        /// <summary>
        /// Lazy cache built the same way as SegmentList but holding the wrapper's point list. The
        /// two caches are filled independently, so one can be loaded while the other is not.
        /// </summary>
        [DataMember]
        public ObservableCollection<int> PointsList
        {
            get
            {
                if (_pointsList == null)
                {
                    _pointsList = new ObservableCollection<int>();
                    if (LocationParams != null)
                    {
                        XmlSerializer srl = new XmlSerializer(typeof(LocationParamsWrapper));

                        LocationParamsWrapper wrapper = new LocationParamsWrapper();
                        wrapper = (LocationParamsWrapper)srl.Deserialize(new StringReader(LocationParams));
                        _pointsList = wrapper.PointsList;
                    }
                }
                return _pointsList;
            }
            set
            {
                _pointsList = value;
            }
        }

        /// <summary>
        /// With None, and with any value not listed, usages are matched on their own
        /// ReqTransportID. GroupingLength matches on ReqGroupedTransportID instead, which collects
        /// every usage that was grouped under that transport.
        /// </summary>
        public List<ReqUsage> ResultsListByReqTransportID(int reqTransportID, DimensionRoundingMethod method)
        {
            switch (method)
            {
                case DimensionRoundingMethod.None:
                    return ResultsList.Where(p => p.ReqTransportID == reqTransportID).ToList();
                case DimensionRoundingMethod.GroupingLength:
                    return ResultsList.Where(p => p.ReqGroupedTransportID == reqTransportID).ToList();
                default:
                    return ResultsList.Where(p => p.ReqTransportID == reqTransportID).ToList();
            }
        }

        private ObservableCollection<ReqUsage> _resultsList;

        /// <summary>
        /// Lazy cache of usages deserialized from Results. When Results is non-empty, building the
        /// cache requires DmdOutline and its DmdObject to be set.
        /// </summary>
        [DataMember]
        public ObservableCollection<ReqUsage> ResultsList
        {
            get
            {
                if (_resultsList == null)
                {
                    _resultsList = new ObservableCollection<ReqUsage>();
                    if (!string.IsNullOrEmpty(Results))
                    {
                        XmlSerializer srl = new XmlSerializer(typeof(ObservableCollection<ReqUsage>));

                        _resultsList = (ObservableCollection<ReqUsage>)srl.Deserialize(new StringReader(Results));
                        // The material is looked up only as a gate. Back-references on the usages
                        // are set only when this layer's material exists, so deserialized usages
                        // stay without OutlineLayer otherwise.
                        var reqTransports = DmdOutline.DmdObject.DmdObjectMaterials.Where(p => p.OptimizationProductID == OptimizationProductID).FirstOrDefault();

                        if (reqTransports != null)
                        {
                            foreach (ReqUsage usage in _resultsList)
                            {
                                usage.OutlineLayer = this;
                            }

                        }
                    }
                }
                return _resultsList;
            }
            set
            {
                _resultsList = value;
            }
        }

        /// <summary>
        /// Serializes the current calibration cache to XML and returns it without storing it.
        /// Update is the method that writes it back into CalibrationDef.
        /// </summary>
        public string SerializeCalibrationDefToString()
        {
            string result = string.Empty;
            XmlSerializer srl = new XmlSerializer(typeof(ObservableCollection<CalibrationDefinition>));
            using (StringWriter textWriter = new StringWriter())
            {
                srl.Serialize(textWriter, CalibrationDefList);
                result = textWriter.ToString();
                textWriter.Close();
            }
            return result;
        }

        /// <summary>
        /// Writes all three caches back into their XML strings. Reading PointsList, SegmentList and
        /// ResultsList here loads them first if needed, so lists that were never touched are
        /// regenerated from their current strings.
        /// </summary>
        public void Update()
        {
            XmlSerializer srl = new XmlSerializer(typeof(ObservableCollection<CalibrationDefinition>));
            using (StringWriter textWriter = new StringWriter())
            {
                srl.Serialize(textWriter, CalibrationDefList);
                CalibrationDef = textWriter.ToString();
                textWriter.Close();
            }

            LocationParamsWrapper wrapper = new LocationParamsWrapper();

            // LocationShapeID is read through its getter, which parses the current LocationParams
            // when present. The id written is therefore the stored one, not a value set earlier on
            // the field.
            wrapper.PointsList = PointsList;
            wrapper.SegmentList = SegmentList;
            wrapper.LocationShapeID = LocationShapeID;

            XmlSerializer srl1 = new XmlSerializer(typeof(LocationParamsWrapper));
            using (StringWriter textWriter = new StringWriter())
            {
                srl1.Serialize(textWriter, wrapper);
                LocationParams = textWriter.ToString();
                textWriter.Close();
            }

            // If Results is non-empty and the cache has not been built, this read needs DmdOutline
            // to be set.
            XmlSerializer srl2 = new XmlSerializer(typeof(ObservableCollection<ReqUsage>));
            using (StringWriter textWriter = new StringWriter())
            {
                srl2.Serialize(textWriter, ResultsList);
                Results = textWriter.ToString();
                textWriter.Close();
            }

        }

        /// <summary>
        /// Re-links the object graph after loading. Each usage's transport in the material gets its
        /// material reference, and each usage points back to this layer. It needs DmdOutline, its
        /// DmdObject and a resolvable material.
        /// </summary>
        public void AfterLoad()
        {

            DmdObjectMaterial dom = DmdOutline.DmdObject.DmdObjectMaterialByID(this);

            foreach (ReqUsage usage in ResultsList)
            {
                // The transport is found by ReqTransportID within this layer's material, and the
                // first match gets the back-reference.
                dom.Find<ReqTransport>((p) =>
                {
                    return p.ReqTransportID == usage.ReqTransportID;
                }).DmdObjectMaterialsRef = dom;
                usage.OutlineLayer = this;
            }
        }

        public void BeforeUpdate()
        {

        }

        /// <summary>
        /// Each calibration-backed property follows the same pattern. The getter parses the entry's
        /// text and falls back to a default when the key is absent. The setter writes the value's
        /// text only if the key already exists and otherwise drops it. This one defaults to
        /// FromLeft.
        /// </summary>
        [XmlIgnore]
        public RoofingAssemblyDirectionHorizontal RoofingAssemblyDirectionHorizontal
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("HORIZONTAL_ASSEMBLY_DIRECTION"))
                {
                    // Enum.Parse ignores case here, so "fromleft" is accepted. Text that matches
                    // no member throws an ArgumentException.
                    return (RoofingAssemblyDirectionHorizontal)Enum.Parse(typeof(RoofingAssemblyDirectionHorizontal), OutlineLayerCalibrationDefByName("HORIZONTAL_ASSEMBLY_DIRECTION").CalibrationParamValue, true);
                }
                else
                {
                    return RoofingAssemblyDirectionHorizontal.FromLeft;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("HORIZONTAL_ASSEMBLY_DIRECTION"))
                {
                    OutlineLayerCalibrationDefByName("HORIZONTAL_ASSEMBLY_DIRECTION").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public RoofingAssemblyPlane RoofingAssemblyPlane
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("ASSEMBLY_PLANE"))
                {
                    return (RoofingAssemblyPlane)Enum.Parse(typeof(RoofingAssemblyPlane), OutlineLayerCalibrationDefByName("ASSEMBLY_PLANE").CalibrationParamValue, true);
                }
                else
                {
                    return RoofingAssemblyPlane.Vertical;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("ASSEMBLY_PLANE"))
                {
                    OutlineLayerCalibrationDefByName("ASSEMBLY_PLANE").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Defaults to Longest when "VERTICAL_ASSEMBLY_MODE" is absent. RoofingAssemblyPlane above
        /// defaults to Vertical in the same way.
        /// </summary>
        [XmlIgnore]
        public RoofingAssemblyMode RoofingAssemblyMode
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("VERTICAL_ASSEMBLY_MODE"))
                {
                    return (RoofingAssemblyMode)Enum.Parse(typeof(RoofingAssemblyMode), OutlineLayerCalibrationDefByName("VERTICAL_ASSEMBLY_MODE").CalibrationParamValue, true);
                }
                else
                {
                    return RoofingAssemblyMode.Longest;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("VERTICAL_ASSEMBLY_MODE"))
                {
                    OutlineLayerCalibrationDefByName("VERTICAL_ASSEMBLY_MODE").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Integer entries like this use int.Parse, which throws on empty or non-numeric text
        /// instead of returning the default. The default of 0 applies only when the key is missing.
        /// </summary>
        [XmlIgnore]
        public int OverlapLenth
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("OVERLAP_LENGTH"))
                {
                    return int.Parse(OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("OVERLAP_LENGTH"))
                {
                    OutlineLayerCalibrationDefByName("OVERLAP_LENGTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public int AlternationJoin
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("ALTERNATION_JOIN"))
                {
                    return int.Parse(OutlineLayerCalibrationDefByName("ALTERNATION_JOIN").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("ALTERNATION_JOIN"))
                {
                    OutlineLayerCalibrationDefByName("ALTERNATION_JOIN").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Starts as true. It is not backed by a calibration entry and is not serialized, but
        /// DeepCopy carries it over.
        /// </summary>
        private bool useDefaultSlot = true;

        [XmlIgnore]
        public bool UseDefaultSlot
        {
            get { return useDefaultSlot; }
            set { useDefaultSlot = value; }
        }

        /// <summary>
        /// The width range between the maximum and minimum effective width. For example, 600 - 500
        /// gives 100, and both values fall back to 0 when their keys are absent.
        /// </summary>
        [XmlIgnore]
        public double MaxSlotX
        {
            get
            {

                return MaxEffectiveWidth - MinEffectiveWidth;
            }
        }

        /// <summary>
        /// The same difference for length. For example, 1200 - 1000 gives 200.
        /// </summary>
        [XmlIgnore]
        public double MaxSlotY
        {
            get
            {

                return MaxEffectiveLength - MinEffectiveLength;
            }
        }

        /// <summary>
        /// Double entries are converted through EntityOperations.ConvertToDouble. The setter stores
        /// value.ToString(), so the stored text follows the current culture's formatting.
        /// </summary>
        [XmlIgnore]
        public double MaxEffectiveWidth
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("MAX_EFFECTIVE_WIDTH"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("MAX_EFFECTIVE_WIDTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("MAX_EFFECTIVE_WIDTH"))
                {
                    OutlineLayerCalibrationDefByName("MAX_EFFECTIVE_WIDTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double MinEffectiveLength
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("MIN_EFFECTIVE_LENGTH"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_LENGTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("MIN_EFFECTIVE_LENGTH"))
                {
                    OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_LENGTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double MaxEffectiveLength
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("MAX_EFFECTIVE_LENGTH"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("MAX_EFFECTIVE_LENGTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("MAX_EFFECTIVE_LENGTH"))
                {
                    OutlineLayerCalibrationDefByName("MAX_EFFECTIVE_LENGTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double MinEffectiveWidth
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("MIN_EFFECTIVE_WIDTH"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_WIDTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("MIN_EFFECTIVE_WIDTH"))
                {
                    OutlineLayerCalibrationDefByName("MIN_EFFECTIVE_WIDTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double SlotX
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("SLOT_WIDTH"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("SLOT_WIDTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("SLOT_WIDTH"))
                {
                    OutlineLayerCalibrationDefByName("SLOT_WIDTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double SlotY
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("SLOT_LENGTH"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("SLOT_LENGTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("SLOT_LENGTH"))
                {
                    OutlineLayerCalibrationDefByName("SLOT_LENGTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Defaults to 0 when absent. Integer parsing rules match OverlapLenth.
        /// </summary>
        [XmlIgnore]
        public int Multiplier
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("MULTIPLIER"))
                {
                    return int.Parse(OutlineLayerCalibrationDefByName("MULTIPLIER").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("MULTIPLIER"))
                {
                    OutlineLayerCalibrationDefByName("MULTIPLIER").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Defaults to 1 rather than 0 when the key is absent, so that callers dividing by it do
        /// not divide by zero.
        /// </summary>
        [XmlIgnore]
        public int Divisor
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("DIVISOR"))
                {
                    return int.Parse(OutlineLayerCalibrationDefByName("DIVISOR").CalibrationParamValue);
                }
                else
                {
                    return 1;
                }
            }
            set
            {
                // A written 0 is stored as 1. A stored "0" is still returned as 0, because the
                // getter does not apply this mapping.
                if (value == 0) value = 1;
                if (OutlineLayerCalibrationDefExists("DIVISOR"))
                {
                    OutlineLayerCalibrationDefByName("DIVISOR").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double MinimumCoverage
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("MINIMUM_COVERAGE"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("MINIMUM_COVERAGE").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("MINIMUM_COVERAGE"))
                {
                    OutlineLayerCalibrationDefByName("MINIMUM_COVERAGE").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double UpperMargin
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("UPPER_MARGIN"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("UPPER_MARGIN").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("UPPER_MARGIN"))
                {
                    OutlineLayerCalibrationDefByName("UPPER_MARGIN").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double BottomMargin
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("BOTTOM_MARGIN"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("BOTTOM_MARGIN").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("BOTTOM_MARGIN"))
                {
                    OutlineLayerCalibrationDefByName("BOTTOM_MARGIN").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double MinDistance
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("MINDISTANCE"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("MINDISTANCE").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("MINDISTANCE"))
                {
                    OutlineLayerCalibrationDefByName("MINDISTANCE").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double BottomEmergency
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("BOTTOM_EMERGENCY"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("BOTTOM_EMERGENCY").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("BOTTOM_EMERGENCY"))
                {
                    OutlineLayerCalibrationDefByName("BOTTOM_EMERGENCY").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Computes how much of a module is left over between the lowest contour point and the
        /// longest horizontal hood edge, and stores that in BottomEmergency. It does nothing when
        /// "BOTTOM_EMERGENCY" is absent, since the setter could not store the value.
        /// </summary>
        public void SetDetaulBottomStart()
        {
            if (OutlineLayerCalibrationDefExists("BOTTOM_EMERGENCY"))
            {
                // Reset first, so the value is 0 when no horizontal edge is found.
                BottomEmergency = 0;
                double longest = 0;
                double? estimatedSegment = null;
                // Only edges whose two endpoints share a Y value count as horizontal.
                foreach (DmdPoint[] point in DmdOutline.GetHoodEdges())
                {
                    if (point[0].Y == point[1].Y)
                    {
                        double distance = MathAlgorithms.Distance2D(new Point(point[0].X, point[0].Y), new Point(point[1].X, point[1].Y));
                        // The first horizontal edge is always taken, and later edges replace it
                        // only when strictly longer, so on a tie the earliest edge keeps its Y.
                        if (!estimatedSegment.HasValue || distance > longest)
                        {
                            longest = distance;
                            estimatedSegment = point[0].Y;
                        }

                    }

                }

                if (estimatedSegment.HasValue)
                {
                    // Lowest Y of the contour shape. The difference from the chosen edge is the
                    // height to be covered by modules.
                    var minShapePoint = DmdOutline.ContourShape.ShapeMinYPoint().Y;
                    double cut = estimatedSegment.Value - minShapePoint;
                    if (cut > 0)
                    {
                        // With an edge at Y 1000, a lowest point at 200 and ModuleLength 350, cut
                        // is 800, remaining is 100 and BottomEmergency becomes 250. An exact
                        // multiple of the module length, say cut 700, gives a full 350. A
                        // ModuleLength of 0 makes the remainder NaN.
                        double remaining = cut % ModuleLength;
                        BottomEmergency = ModuleLength - remaining;
                    }
                    else
                    {
                        BottomEmergency = 0;
                    }
                }
               
                
            }
        }

        /// <summary>
        /// Rebuilds BottomStartList from the contour's Y values. Each distinct Y, in ascending
        /// order, is passed to the product's ValidStart together with the lowest contour Y. Results
        /// are added only once, and 0 is always first.
        /// </summary>
        public void BuildStartList()
        {
            BottomStartList.Clear();
            // Distinct removes repeated Y values, and OrderBy then sorts them in ascending order.
            // Because of this, the ValidStart results enter the list in the same ascending order
            // of their source Y.
            var outlineLocation = (from p in DmdOutline.ContourShape.DmdPoints
                                   select p.Y).ToList().Distinct().ToList().OrderBy(k => k);
            List<double> locations = new List<double>();
            
            locations.Add(0);
            var minLayerPoint = DmdOutline.ContourShape.ShapeMinYPoint().Y;
            foreach (var point in outlineLocation)
            {
                // When the product does not resolve, no candidates are added and the list holds
                // only 0.
                if (OptimizingProductRef != null)
                {
                    var f = OptimizingProductRef.ValidStart(point, minLayerPoint);
                    // Contains compares doubles exactly, so two results that differ only slightly
                    // are both kept.
                    if (!locations.Contains(f))
                    {
                        locations.Add(f);
                    }
                }
            }

           
            
            SetBottomStartList(locations);
        }

        [XmlIgnore]
        public double LeftMargin
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("LEFT_MARGIN"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("LEFT_MARGIN").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("LEFT_MARGIN"))
                {
                    OutlineLayerCalibrationDefByName("LEFT_MARGIN").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double RightMargin
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("RIGHT_MARGIN"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("RIGHT_MARGIN").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("RIGHT_MARGIN"))
                {
                    OutlineLayerCalibrationDefByName("RIGHT_MARGIN").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Returns the 1-based band index of the item. Bands are the distinct positions in the
        /// list, kept in first-seen order. Horizontal assembly uses PositionY and any other plane
        /// uses PositionX. For X positions 0, 100, 0, 200, the bands are [0,100,200], so an item at
        /// 100 is band 2.
        /// </summary>
        public int BandNumber(ReqUsage item, ObservableCollection<ReqUsage> list)
        {
            double module = 0;
            List<double> bandPositions = null;
            if (RoofingAssemblyPlane == RoofingAssemblyPlane.Horizontal)
            {
                module = item.PositionY;
                bandPositions = (from k in list select k.PositionY).Distinct().ToList();

            }
            else
            {

                module = item.PositionX;
                bandPositions = (from k in list select k.PositionX).Distinct().ToList();
            }

            // An item whose position does not occur in the list gives IndexOf -1 and therefore 0.
            // Positions are compared as exact doubles.
            return bandPositions.IndexOf(module) + 1;
        }

        /// <summary>
        /// Numbers the item against this layer's own results.
        /// </summary>
        public int BandNumber(ReqUsage item)
        {
            return BandNumber(item, ResultsList);
        }

        /// <summary>
        /// Integer entry parsed with int.Parse and defaulting to 0. SetDetaulBottomStart takes a
        /// remainder by it, so it needs to be nonzero there.
        /// </summary>
        [XmlIgnore]
        public int ModuleLength
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("MODULE_LENGTH"))
                {
                    return int.Parse(OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("MODULE_LENGTH"))
                {
                    OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double LengthRounding
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("LENGTH_ROUNDING"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue);
                }
                return 0;
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("LENGTH_ROUNDING"))
                {
                    OutlineLayerCalibrationDefByName("LENGTH_ROUNDING").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Prefers an explicit "EFFECTIVE_WIDTH". Otherwise it uses the minimum effective width
        /// plus the slot, so MIN_EFFECTIVE_WIDTH 500 with SLOT_WIDTH 20 gives 520. It is 0 when
        /// neither key exists.
        /// </summary>
        [XmlIgnore]
        public double CoverWidth
        {
            get
            {
                if(OutlineLayerCalibrationDefExists("EFFECTIVE_WIDTH"))
                {
                    return EffectiveWidth;
                }

                if (OutlineLayerCalibrationDefExists("MIN_EFFECTIVE_WIDTH"))
                {
                    return MinEffectiveWidth + SlotX;
                }
               
               

                return 0;
            }
        }


        /// <summary>
        /// Same fallback as CoverWidth, but it prefers "TOTAL_WIDTH". Without both width keys,
        /// CoverTotalWidth equals CoverWidth, and the overlap used in GetHCenter becomes 0.
        /// </summary>
        [XmlIgnore]
        public double CoverTotalWidth
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("TOTAL_WIDTH"))
                {
                    return TotalWidth;
                }

                if (OutlineLayerCalibrationDefExists("MIN_EFFECTIVE_WIDTH"))
                {
                    return MinEffectiveWidth + SlotX;
                }
                return 0;
            }
        }

        /// <summary>
        /// Non-zero only when both widths are configured. For example, TOTAL_WIDTH 1100 and
        /// EFFECTIVE_WIDTH 1000 give 100.
        /// </summary>
        [XmlIgnore]
        public double CoverVerticalOverlap
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("TOTAL_WIDTH") && OutlineLayerCalibrationDefExists("EFFECTIVE_WIDTH"))
                {
                    return TotalWidth - EffectiveWidth;
                }

                return 0;
            }
        }

        [XmlIgnore]
        public int EffectiveWidth
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("EFFECTIVE_WIDTH"))
                {
                    return int.Parse(OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("EFFECTIVE_WIDTH"))
                {
                    OutlineLayerCalibrationDefByName("EFFECTIVE_WIDTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Unlike the other integer entries, it uses TryParse, so unreadable text gives 0 instead
        /// of throwing.
        /// </summary>
        [XmlIgnore]
        public int TotalWidth
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("TOTAL_WIDTH"))
                {
                    int result = 0;
                    if (int.TryParse(OutlineLayerCalibrationDefByName("TOTAL_WIDTH").CalibrationParamValue, out result))
                    {
                        return result;
                    }
                    else
                    {
                        return 0;
                    }

                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("TOTAL_WIDTH"))
                {
                    OutlineLayerCalibrationDefByName("TOTAL_WIDTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Defaults to UseWaste.No. Parsing ignores case, as with the other enum entries.
        /// </summary>
        [XmlIgnore]
        public UseWaste ModularUseWaste
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("USE_WASTE"))
                {
                    return (UseWaste)Enum.Parse(typeof(UseWaste), OutlineLayerCalibrationDefByName("USE_WASTE").CalibrationParamValue, true);
                }
                else
                {
                    return UseWaste.No;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("USE_WASTE"))
                {
                    OutlineLayerCalibrationDefByName("USE_WASTE").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public int MaxLength
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("MAX_LENGTH"))
                {
                    return int.Parse(OutlineLayerCalibrationDefByName("MAX_LENGTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("MAX_LENGTH"))
                {
                    OutlineLayerCalibrationDefByName("MAX_LENGTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public int MinLength
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("MIN_LENGTH"))
                {
                    return int.Parse(OutlineLayerCalibrationDefByName("MIN_LENGTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("MIN_LENGTH"))
                {
                    OutlineLayerCalibrationDefByName("MIN_LENGTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public int PvPanelsPerFlat
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("PANELS_PER_FLAT_LIMIT"))
                {
                    return int.Parse(OutlineLayerCalibrationDefByName("PANELS_PER_FLAT_LIMIT").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("PANELS_PER_FLAT_LIMIT"))
                {
                    OutlineLayerCalibrationDefByName("PANELS_PER_FLAT_LIMIT").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// bool.Parse accepts "True" or "False" in any case and throws on any other text. The
        /// setter writes value.ToString(), which produces text that the getter can parse back.
        /// </summary>
        [XmlIgnore]
        public bool FullModulesOnly
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("FULL_MODULES_ONLY"))
                {
                    return bool.Parse(OutlineLayerCalibrationDefByName("FULL_MODULES_ONLY").CalibrationParamValue);
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("FULL_MODULES_ONLY"))
                {
                    OutlineLayerCalibrationDefByName("FULL_MODULES_ONLY").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public bool UseTopFinish
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("USING_TOP_FINISH"))
                {
                    return bool.Parse(OutlineLayerCalibrationDefByName("USING_TOP_FINISH").CalibrationParamValue);
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("USING_TOP_FINISH"))
                {
                    OutlineLayerCalibrationDefByName("USING_TOP_FINISH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public bool UseBottomFinish
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("USING_BOTTOM_FINISH"))
                {
                    return bool.Parse(OutlineLayerCalibrationDefByName("USING_BOTTOM_FINISH").CalibrationParamValue);
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("USING_BOTTOM_FINISH"))
                {
                    OutlineLayerCalibrationDefByName("USING_BOTTOM_FINISH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public bool UseLeftFinish
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("USING_LEFT_FINISH"))
                {
                    return bool.Parse(OutlineLayerCalibrationDefByName("USING_LEFT_FINISH").CalibrationParamValue);
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("USING_LEFT_FINISH"))
                {
                    OutlineLayerCalibrationDefByName("USING_LEFT_FINISH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public bool UseRightFinish
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("USING_RIGHT_FINISH"))
                {
                    return bool.Parse(OutlineLayerCalibrationDefByName("USING_RIGHT_FINISH").CalibrationParamValue);
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("USING_RIGHT_FINISH"))
                {
                    OutlineLayerCalibrationDefByName("USING_RIGHT_FINISH").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Reads and writes the "TOP_FINISH_LENGTH" key. BottomFinishWidth likewise uses
        /// "BOTTOM_FINISH_LENGTH", while the left and right widths use "_WIDTH" keys.
        /// </summary>
        [XmlIgnore]
        public double TopFinishWidth
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("TOP_FINISH_LENGTH"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("TOP_FINISH_LENGTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("TOP_FINISH_LENGTH"))
                {
                    OutlineLayerCalibrationDefByName("TOP_FINISH_LENGTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double BottomFinishWidth
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("BOTTOM_FINISH_LENGTH"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("BOTTOM_FINISH_LENGTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("BOTTOM_FINISH_LENGTH"))
                {
                    OutlineLayerCalibrationDefByName("BOTTOM_FINISH_LENGTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double LeftFinishWidth
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("LEFT_FINISH_WIDTH"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("LEFT_FINISH_WIDTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("LEFT_FINISH_WIDTH"))
                {
                    OutlineLayerCalibrationDefByName("LEFT_FINISH_WIDTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double FirstRowPosition
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("FIRST_ROW_POSITION"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("FIRST_ROW_POSITION").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("FIRST_ROW_POSITION"))
                {
                    OutlineLayerCalibrationDefByName("FIRST_ROW_POSITION").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Prefers "LAYERS_COUNT" and falls back to "LAYERS", otherwise it returns One. The setter
        /// follows the same order and writes only to the first key that exists.
        /// </summary>
        [XmlIgnore]
        public LayersCount LayersCount
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("LAYERS_COUNT"))
                {
                    return (LayersCount)Enum.Parse(typeof(LayersCount), OutlineLayerCalibrationDefByName("LAYERS_COUNT").CalibrationParamValue, true);
                }
                else if (OutlineLayerCalibrationDefExists("LAYERS"))
                {
                    return (LayersCount)Enum.Parse(typeof(LayersCount), OutlineLayerCalibrationDefByName("LAYERS").CalibrationParamValue, true);
                }
                else
                {
                    return LayersCount.One;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("LAYERS_COUNT"))
                {
                    OutlineLayerCalibrationDefByName("LAYERS_COUNT").CalibrationParamValue = value.ToString();
                }
                else if (OutlineLayerCalibrationDefExists("LAYERS"))
                {
                    OutlineLayerCalibrationDefByName("LAYERS").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public DropdownPipeConnectorType DropdownPipeConnectorType
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("DROPDOWNCONNECTORTYPE"))
                {
                    return (DropdownPipeConnectorType)Enum.Parse(typeof(DropdownPipeConnectorType), OutlineLayerCalibrationDefByName("DROPDOWNCONNECTORTYPE").CalibrationParamValue, true);
                }
                else
                {
                    return DropdownPipeConnectorType.Simple;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("DROPDOWNCONNECTORTYPE"))
                {
                    OutlineLayerCalibrationDefByName("DROPDOWNCONNECTORTYPE").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public double RightFinishWidth
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("RIGHT_FINISH_WIDTH"))
                {
                    return EntityOperations.ConvertToDouble(OutlineLayerCalibrationDefByName("RIGHT_FINISH_WIDTH").CalibrationParamValue);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("RIGHT_FINISH_WIDTH"))
                {
                    OutlineLayerCalibrationDefByName("RIGHT_FINISH_WIDTH").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public RoofEdgeType ProductLocation
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("PRODUCT_LOCATION"))
                {
                    return (RoofEdgeType)Enum.Parse(typeof(RoofEdgeType), OutlineLayerCalibrationDefByName("PRODUCT_LOCATION").CalibrationParamValue, true);
                }
                else
                {
                    return RoofEdgeType.None;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("PRODUCT_LOCATION"))
                {
                    OutlineLayerCalibrationDefByName("PRODUCT_LOCATION").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public GutterEndingType GutterEndingType
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("GUTTERENDINGTYPE"))
                {
                    return (GutterEndingType)Enum.Parse(typeof(GutterEndingType), OutlineLayerCalibrationDefByName("GUTTERENDINGTYPE").CalibrationParamValue, true);
                }
                else
                {
                    return GutterEndingType.None;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("GUTTERENDINGTYPE"))
                {
                    OutlineLayerCalibrationDefByName("GUTTERENDINGTYPE").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for null text but throws on non-numeric text.
        /// </summary>
        [XmlIgnore]
        public int TileSize
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("TILE_SIZE"))
                {
                    return Convert.ToInt32(OutlineLayerCalibrationDefByName("TILE_SIZE").CalibrationParamValue);;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("TILE_SIZE"))
                {
                    OutlineLayerCalibrationDefByName("TILE_SIZE").CalibrationParamValue = value.ToString();
                }
            }
        }

        [XmlIgnore]
        public int Length
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("LENGTH"))
                {
                    return Convert.ToInt32(OutlineLayerCalibrationDefByName("LENGTH").CalibrationParamValue); ;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("LENGTH"))
                {
                    OutlineLayerCalibrationDefByName("LENGTH").CalibrationParamValue = value.ToString();
                }
            }
        }


        /// <summary>
        /// Returns the stored text unparsed, or an empty string when the key is absent.
        /// </summary>
        [XmlIgnore]
        public string AssemblyPattern
        {
            get
            {
                if (OutlineLayerCalibrationDefExists("ASSEMBLY_PATTERN"))
                {
                    return OutlineLayerCalibrationDefByName("ASSEMBLY_PATTERN").CalibrationParamValue;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (OutlineLayerCalibrationDefExists("ASSEMBLY_PATTERN"))
                {
                    OutlineLayerCalibrationDefByName("ASSEMBLY_PATTERN").CalibrationParamValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// Central write path used by SetOptimazationParams. Like the typed setters, it ignores
        /// unknown keys rather than adding them.
        /// </summary>
        public void SetCalibrationValue(string key, string value)
        {
            if (OutlineLayerCalibrationDefExists(key))
            {
                OutlineLayerCalibrationDefByName(key).CalibrationParamValue = value.ToString();
            }
        }

        /// <summary>
        /// Sums the usages in a form chosen by the product's Dimensioning code. Code 0 sums Usage
        /// directly, code 1 weights each usage by transport Height / 1000, code 2 weights it by
        /// PricingWidth * Height / 1,000,000, and any other code gives 0. It needs
        /// OptimizingProductRef to resolve, and for codes 1 and 2 every usage needs a transport.
        /// </summary>
        public double GetLayerMaterialQty()
        {
            double result = 0;
            switch (OptimizingProductRef.Dimensioning)
            {
                case 0:// 0 - Nakrycia
                    result = ResultsList.Sum(p => p.Usage);
                    break;
                case 1:// 1 - Rynny
                    result = ResultsList.Sum(p => p.ReqTransportRef.Height / 1000 * p.Usage);
                    break;
                case 2:// 2 - Izolacje
                    result = ResultsList.Sum(p => (p.ReqTransportRef.PricingWidth * p.ReqTransportRef.Height / 1000000) * p.Usage);
                    break;
                default:
                    result = 0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Computes half of the spare width left when whole cover pieces span the contour's X
        /// extent. Overlap is CoverTotalWidth - CoverWidth. CoverWidth needs to be nonzero for a
        /// meaningful result.
        /// </summary>
        public int GetHCenter()
        {
            double minx = DmdOutline.ContourShape.DmdPoints.Min(p => p.X);
            double length = Math.Abs(DmdOutline.ContourShape.DmdPoints.Max(p => p.X) - minx);

            // Example: extent 1050, total width 120 and cover width 100 give overlap 20 and
            // PartsCount = ceil(1030 / 100) = 11. moduloResult is |1100 + 20 - 1050 - 20| = 50, so
            // the method returns 25. An extent of 1000 gives 10 parts and 0.
            double PartsCount = Math.Ceiling((length - (CoverTotalWidth - CoverWidth)) / CoverWidth);
            var moduloResult = Math.Abs(((PartsCount * CoverWidth) + (CoverTotalWidth - CoverWidth)) - length - (CoverTotalWidth - CoverWidth));

            // The cast to int truncates toward zero, so a spare of 51 gives 25.
            return (int)(moduloResult / (double)2);

        }

        /// <summary>
        /// Returns the ProductLocation name only for material definition id 3 and an empty string
        /// otherwise. It needs OptimizingProductRef to resolve.
        /// </summary>
        public string GetProductVariation()
        {
            string result = string.Empty;
            if (OptimizingProductRef.DmdMaterialDefinitionID == 3)
            {
                result = ProductLocation.ToString();
            }

            return result;
        }

        /// <summary>
        /// Builds a new layer that shares DmdOutline and OptimizingProduct with this one. Segments
        /// are copied as new objects carrying only their point ids. Calibration entries are rebuilt
        /// from freshly serialized XML, and each result is cloned through the factory with the copy
        /// as owner.
        /// </summary>
        public DmdOutlinesLayer DeepCopy()
        {
            DmdOutlinesLayer copy = new DmdOutlinesLayer();
            // At this point the copy's calibration list is still empty, so this typed setter
            // stores nothing. The value reaches the copy later through CalibrationDef.
            copy.AlternationJoin = AlternationJoin;
            copy.DmdOutlineID = DmdOutlineID;
            copy.DmdOutline = DmdOutline;
            copy.DmdOutlinesLayerID = DmdOutlinesLayerID;
            copy.HumanAdjustment = HumanAdjustment;
            copy.LayerNo = LayerNo;
            copy.LayerOffsetX = LayerOffsetX;
            copy.LayerOffsetY = LayerOffsetY;
            copy.LocationParams = LocationParams;
            copy.LocationShapeID = LocationShapeID;
            copy.OptimizationProductID = OptimizationProductID;
            copy.OptimizingProduct = OptimizingProduct;
            copy.RequiresOptimization = RequiresOptimization;
            copy.UseDefaultSlot = UseDefaultSlot;
            copy.SegmentList = new ObservableCollection<DmdSegment>();
            foreach (var index in SegmentList)
            {
                copy.SegmentList.Add(new DmdSegment() { DmdPoint1ID = index.DmdPoint1ID, DmdPoint2ID = index.DmdPoint2ID });

            }
            // Update runs on this layer, not on the copy. It refreshes this layer's
            // CalibrationDef, LocationParams and Results, so the CalibrationDef copied next
            // reflects the current calibration list.
            Update();
            copy.CalibrationDef = CalibrationDef;
            // Clearing the cache makes the next read deserialize the copied CalibrationDef, which
            // gives the copy its own entry objects instead of sharing this layer's.
            copy.CalibrationDefList = null;
            foreach (var index in copy.CalibrationDefList)
            {

                // Each value is looked up by name in this layer's list. Because the copy was built
                // from the same XML, every name is expected to be found here.
                index.CalibrationParamValue = OutlineLayerCalibrationDefByName(index.CalibrationParamName).CalibrationParamValue;

            }

            foreach (var index in ResultsList)
            {
                // The clone type comes from the material definition's ResultClassName, which
                // requires OptimizingProductRef to resolve.
                ReqUsage c = ReqItemFactory.CloneReqUsage(OptimizingProductRef.DmdMaterialDefinition.ResultClassName, copy, index);
                c.OutlineLayer = copy;
            }
            return copy;
        }


        /// <summary>
        /// Raises a change on this layer's material. It needs DmdOutline, its DmdObject and a
        /// matching material to exist.
        /// </summary>
        public void Refresh()
        {
            DmdOutline.DmdObject.DmdObjectMaterialByID(this).RaiseChange();
        }
    }
}
