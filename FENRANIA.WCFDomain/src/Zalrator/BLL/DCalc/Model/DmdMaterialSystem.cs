/*
 * Holds one material system with its code, audit ids and dates, and an XML string SystemParams,
 * plus collections of definitions, objects, units and optimizing products. SystemParamsList is a
 * lazily parsed cache of that XML as CalibrationDefinition items: the first read parses
 * SystemParams, later reads return the same list, and edits to the list reach SystemParams only
 * when Update serializes the list back. After DataContract deserialization, the OnDeserialized
 * hook sets DmdObjects to null and rewraps the other three collections as ObservableCollection
 * copies.
 */
using FENRANIA.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.IO;

namespace Zalrator.BLL.DCalc.Model
{
    [KnownType(typeof(DmdMaterialDefinition))]
    [KnownType(typeof(DmdObject))]
    [KnownType(typeof(Uoms))]
    [KnownType(typeof(OptimizingProduct))]
    [DataContract(IsReference = true)]
    public class DmdMaterialSystem : BaseEntityModel,IAdvancedEntity
    {
        #region Constructors

        /// <summary>
        /// BeforeInitialize runs before the four collections are created. Deserialization skips
        /// this constructor, so the hook below decides what the collections hold afterwards.
        /// </summary>
        public DmdMaterialSystem()
        {
            BeforeInitialize();
       
           this.DmdMaterialDefinitions = new DataCollection<DmdMaterialDefinition>();
            this.DmdObjects = new DataCollection<DmdObject>();
            this.Uoms = new DataCollection<Uoms>();
            this.OptimizingProducts = new DataCollection<OptimizingProduct>();
       }

        #endregion

        #region Properties

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALSYSTEMID")]
        public int DmdMaterialSystemID
        {
            get { return this._dmdMaterialSystemID; }
            set { this.SetProperty(ref this._dmdMaterialSystemID, value,"DmdMaterialSystemID"); }
        }
        private int _dmdMaterialSystemID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "MATERIALSYSTEMCODE")]
        public string MaterialSystemCode
        {
            get { return this._materialSystemCode; }
            set { this.SetProperty(ref this._materialSystemCode, value,"MaterialSystemCode"); }
        }
        private string _materialSystemCode;

        /// <summary>
        /// The creator and last modifier are stored as nullable Guids beside nullable dates, and
        /// nothing in this class fills or updates them.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CREATEUSERID")]
        public Nullable<System.Guid> CreateUserID
        {
            get { return this._createUserID; }
            set { this.SetProperty(ref this._createUserID, value,"CreateUserID"); }
        }
        private Nullable<System.Guid> _createUserID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CREATEDATE")]
        public Nullable<System.DateTime> CreateDate
        {
            get { return this._createDate; }
            set { this.SetProperty(ref this._createDate, value,"CreateDate"); }
        }
        private Nullable<System.DateTime> _createDate;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "LASTMODUSERID")]
        public Nullable<System.Guid> LastModUserID
        {
            get { return this._lastModUserID; }
            set { this.SetProperty(ref this._lastModUserID, value,"LastModUserID"); }
        }
        private Nullable<System.Guid> _lastModUserID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "LASTMODDATE")]
        public Nullable<System.DateTime> LastModDate
        {
            get { return this._lastModDate; }
            set { this.SetProperty(ref this._lastModDate, value,"LastModDate"); }
        }
        private Nullable<System.DateTime> _lastModDate;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SYSTEMPARAMS")]
        public string SystemParams
        {
            get { return this._systemParams; }
            set { this.SetProperty(ref this._systemParams, value,"SystemParams"); }
        }
        private string _systemParams;

        [DataMember()]
        public virtual ICollection<DmdMaterialDefinition> DmdMaterialDefinitions { get; set; }
        
        [DataMember()]
        public virtual ICollection<DmdObject> DmdObjects { get; set; }
        
        [DataMember()]
        public virtual ICollection<Uoms> Uoms { get; set; }
        
        [DataMember()]
        public virtual ICollection<OptimizingProduct> OptimizingProducts { get; set; }
        
        /// <summary>
        /// DmdObjects is discarded whatever the stream held, while OptimizingProducts,
        /// DmdMaterialDefinitions and Uoms are each copied into a new ObservableCollection. Any of
        /// the four that arrived null stays null.
        /// </summary>
        [OnDeserialized()]
        public void OnDeserializedMehtod(StreamingContext context) 
        {
            // Creating ObservableCollection from Entity Navigation Properties 
            if (this.DmdObjects != null)
            {
                this.DmdObjects = null;
            }
            if (this.OptimizingProducts != null)
            {
                this.OptimizingProducts = new System.Collections.ObjectModel.ObservableCollection<OptimizingProduct>(this.OptimizingProducts.ToList());
            }
            if (this.DmdMaterialDefinitions != null)
            {
                this.DmdMaterialDefinitions = new System.Collections.ObjectModel.ObservableCollection<DmdMaterialDefinition>(this.DmdMaterialDefinitions.ToList());
            }
            if (this.Uoms != null)
            {
                this.Uoms = new System.Collections.ObjectModel.ObservableCollection<Uoms>(this.Uoms.ToList());
            }
        }
        #endregion

        #region DataMembers

    

        [DataMember()]
        public string MaterialSystemName { get; set; }
    
    #endregion
    
        /// <summary>
        /// A null value means the list has not been parsed yet, so assigning null to
        /// SystemParamsList makes the next read parse SystemParams again.
        /// </summary>
        private List<CalibrationDefinition> _systemParamsList;
        /// <summary>
        /// Because SystemParamsList is a DataMember, serializing a system reads this getter and so
        /// parses SystemParams. Deserializing assigns the list through the setter, which fills the
        /// cache directly.
        /// </summary>
        [DataMember()]
        public List<CalibrationDefinition> SystemParamsList {
            get
            {
                // Parsing happens once per cache, so changing SystemParams afterwards does not
                // refresh a list that is already cached. An empty or null SystemParams yields an
                // empty list.
                if (_systemParamsList == null)
                {
                    _systemParamsList = new List<CalibrationDefinition>();
                    if (!string.IsNullOrEmpty(this.SystemParams))
                    {
                        XmlSerializer deserializer = new XmlSerializer(typeof(List<CalibrationDefinition>));
                        // Deserialize throws InvalidOperationException on XML that does not match
                        // List<CalibrationDefinition>. The field already holds the empty list
                        // assigned above, so later reads return that empty list without parsing
                        // again.
                        _systemParamsList = (List<CalibrationDefinition>)deserializer.Deserialize(new StringReader(this.SystemParams));
                    }
                }
                return _systemParamsList;
            }
            set
            {
                // The comparison is by reference, and the assignment bypasses SetProperty.
                // SystemParams stays unchanged until Update is called.
                if (_systemParamsList != value)
                {
                    _systemParamsList = value;
                }
            }
        }
        
        /// <summary>
        /// Update writes the cached list back into SystemParams as XML, which raises change
        /// notification through its setter. If the getter was never read and no list was assigned,
        /// the list is first parsed from SystemParams through the getter.
        /// </summary>
        public void Update()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<CalibrationDefinition>));
            using (StringWriter writer = new StringWriter())
            {
                // Update reads the property, not the field, so a null cache is first parsed from
                // SystemParams. Calling Update with no edits therefore writes back the items
                // already stored.
                serializer.Serialize(writer, this.SystemParamsList);
                // The text comes from a StringWriter, so its XML declaration names utf-16 as the
                // encoding.
                SystemParams = writer.ToString();
                writer.Close();
            }
        }
    }
}
