/*
 * Describes one material definition inside a material system: its code, its calibration and
 * optimization class strings, a type id, icon and result class names, and optional default product
 * set and offer section ids. It also holds navigation references to its system and its type, and a
 * collection of optimizing products. A new instance starts with a new DataCollection for
 * OptimizingProducts, but the OnDeserialized hook sets that collection to null after every
 * DataContract deserialization, so deserialized instances never carry it. Icon_URL is computed
 * from MaterialDefinitionCode on each read and is not part of the data contract.
 */
using FENRANIA.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [KnownType(typeof(DmdMaterialSystem))]
    [KnownType(typeof(DmdMaterialDefinitionType))]
    [KnownType(typeof(OptimizingProduct))]
    [DataContract(IsReference = true)]
public class DmdMaterialDefinition : BaseEntityModel
    {
        #region Constructors

        /// <summary>
        /// BeforeInitialize runs before the collection is created. DataContractSerializer skips
        /// this constructor, so the collection assigned here exists only on instances built with
        /// new.
        /// </summary>
        public DmdMaterialDefinition()
        {
            BeforeInitialize();
    
           this.OptimizingProducts = new DataCollection<OptimizingProduct>();
       }

        #endregion

        #region Properties

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONID")]
        public int DmdMaterialDefinitionID
        {
            get { return this._dmdMaterialDefinitionID; }
            set { this.SetProperty(ref this._dmdMaterialDefinitionID, value,"DmdMaterialDefinitionID"); }
        }
        private int _dmdMaterialDefinitionID;

        /// <summary>
        /// DmdMaterialSystemID and DmdMaterialDefinitionTypeID are non-nullable ints that default
        /// to 0. They are stored separately from the DmdMaterialSystem and
        /// DmdMaterialDefinitionType navigation objects, and nothing here keeps them in sync.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALSYSTEMID")]
        public int DmdMaterialSystemID
        {
            get { return this._dmdMaterialSystemID; }
            set { this.SetProperty(ref this._dmdMaterialSystemID, value,"DmdMaterialSystemID"); }
        }
        private int _dmdMaterialSystemID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "MATERIALDEFINITIONCODE")]
        public string MaterialDefinitionCode
        {
            get { return this._materialDefinitionCode; }
            set { this.SetProperty(ref this._materialDefinitionCode, value,"MaterialDefinitionCode"); }
        }
        private string _materialDefinitionCode;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "CALIBRATIONDEF")]
        public string CalibrationDef
        {
            get { return this._calibrationDef; }
            set { this.SetProperty(ref this._calibrationDef, value,"CalibrationDef"); }
        }
        private string _calibrationDef;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZATIONCLASS")]
        public string OptimizationClass
        {
            get { return this._optimizationClass; }
            set { this.SetProperty(ref this._optimizationClass, value,"OptimizationClass"); }
        }
        private string _optimizationClass;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONTYPEID")]
        public int DmdMaterialDefinitionTypeID
        {
            get { return this._dmdMaterialDefinitionTypeID; }
            set { this.SetProperty(ref this._dmdMaterialDefinitionTypeID, value,"DmdMaterialDefinitionTypeID"); }
        }
        private int _dmdMaterialDefinitionTypeID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "ICONFILENAME")]
        public string IconFileName
        {
            get { return this._iconFileName; }
            set { this.SetProperty(ref this._iconFileName, value,"IconFileName"); }
        }
        private string _iconFileName;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "RESULTCLASSNAME")]
        public string ResultClassName
        {
            get { return this._resultClassName; }
            set { this.SetProperty(ref this._resultClassName, value,"ResultClassName"); }
        }
        private string _resultClassName;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DEFAULTPRODUCTSETTYPEID")]
        public Nullable<int> DefaultProductSetTypeID
        {
            get { return this._defaultProductSetTypeID; }
            set { this.SetProperty(ref this._defaultProductSetTypeID, value,"DefaultProductSetTypeID"); }
        }
        private Nullable<int> _defaultProductSetTypeID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERSECTIONID")]
        public Nullable<int> OfferSectionID
        {
            get { return this._offerSectionID; }
            set { this.SetProperty(ref this._offerSectionID, value,"OfferSectionID"); }
        }
        private Nullable<int> _offerSectionID;

        [DataMember()]
        public virtual DmdMaterialSystem DmdMaterialSystem { get; set; }
        
        [DataMember()]
        public virtual DmdMaterialDefinitionType DmdMaterialDefinitionType { get; set; }
        
        [DataMember()]
        public virtual ICollection<OptimizingProduct> OptimizingProducts { get; set; }
        
        /// <summary>
        /// This runs after the serializer has filled the object. Whatever OptimizingProducts the
        /// stream delivered is dropped, so code reading it on a deserialized definition must expect
        /// null, even though the constructor would have created a collection.
        /// </summary>
        [OnDeserialized()]
        public void OnDeserializedMehtod(StreamingContext context) 
        {
                if (OptimizingProducts != null)
                {
                    OptimizingProducts = null;
                }
        }
        #endregion

        #region DataMembers

    
        /// <summary>
        /// MaterialDefinitionName is a plain auto-property: it is serialized, but it does not pass
        /// through SetProperty and has no Display resource key.
        /// </summary>
        [DataMember()]
        public string MaterialDefinitionName { get; set; }

    
        #endregion


        #region Buiseness Logic Properties

        /// <summary>
        /// Icon_URL is not a DataMember, so the serializer skips it and each read builds the path
        /// anew. It is built from MaterialDefinitionCode, not IconFileName: a code of AB12 gives
        /// /DemandCalculator;component/Icons/32/AB12.png, and a null code gives
        /// /DemandCalculator;component/Icons/32/.png.
        /// </summary>
        public string Icon_URL
        {
            get
            {
                return $"/DemandCalculator;component/Icons/32/{MaterialDefinitionCode}.png";
            }
        }
        #endregion
    }
}
