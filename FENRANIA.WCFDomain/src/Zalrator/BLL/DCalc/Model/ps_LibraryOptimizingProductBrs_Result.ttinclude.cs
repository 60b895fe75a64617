/*
 * Holds one row of optimizing-product data as a serializable model with sixteen properties. Each
 * property keeps its value in a private backing field, and every setter passes that field by ref,
 * along with the new value and the property name, to SetProperty inherited from BaseEntityModel
 * instead of assigning it directly. DataContract with IsReference set to true makes
 * DataContractSerializer write a shared instance once and refer back to it, rather than copying
 * it. DataMember puts every property in that contract, and Display ties each property's label to a
 * key in DataTranslation. No property reads another, so they can be set in any order.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using FENRANIA.Localization;

    [DataContract(IsReference = true)]
    public partial class ps_LibraryOptimizingProductBrs_Result : BaseEntityModel
    {
    
        #region Primitive Properties
        
        /// <summary>
        /// Guid is a value type and this field is not nullable, so an instance whose ID was never
        /// assigned still carries a value rather than null.
        /// </summary>
        private System.Guid _optimizingProductID;
        /// <summary>
        /// DataMember has no Name here, so the serialized member name is the property name and
        /// renaming the property changes the contract. With ResourceType given, Display treats Name
        /// as a static property of DataTranslation, so that key has to exist there when the label
        /// is read.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public System.Guid OptimizingProductID
        {
            get { return _optimizingProductID; }
            // The property name is passed as a string literal rather than through nameof, so it
            // matches only while both are renamed together; every setter in these files follows
            // the same pattern.
            set { this.SetProperty(ref _optimizingProductID, value, "OptimizingProductID"); }
        }

        private string _optimizingProductCode;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTCODE")]
        public string OptimizingProductCode
        {
            get { return _optimizingProductCode; }
            set { this.SetProperty(ref _optimizingProductCode, value, "OptimizingProductCode"); }
        }

        private string _optimizingProductDescription;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTDESCRIPTION")]
        public string OptimizingProductDescription
        {
            get { return _optimizingProductDescription; }
            set { this.SetProperty(ref _optimizingProductDescription, value, "OptimizingProductDescription"); }
        }

        private string _optimizingProductName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTNAME")]
        public string OptimizingProductName
        {
            get { return _optimizingProductName; }
            set { this.SetProperty(ref _optimizingProductName, value, "OptimizingProductName"); }
        }

        /// <summary>
        /// Declared nullable here, while ps_LibraryProductSetBrs_Result declares CompanyID as plain
        /// int. Copying from this class into that one needs a default for null, for example
        /// GetValueOrDefault(), which turns null into 0.
        /// </summary>
        private Nullable<int> _companyID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public Nullable<int> CompanyID
        {
            get { return _companyID; }
            set { this.SetProperty(ref _companyID, value, "CompanyID"); }
        }

        /// <summary>
        /// An unset or null value reads as null with HasValue false, not 0, so callers must check
        /// HasValue before using Value.
        /// </summary>
        private Nullable<int> _dimensioning;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DIMENSIONING")]
        public Nullable<int> Dimensioning
        {
            get { return _dimensioning; }
            set { this.SetProperty(ref _dimensioning, value, "Dimensioning"); }
        }

        private Nullable<int> _dmdMaterialDefinitionID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONID")]
        public Nullable<int> DmdMaterialDefinitionID
        {
            get { return _dmdMaterialDefinitionID; }
            set { this.SetProperty(ref _dmdMaterialDefinitionID, value, "DmdMaterialDefinitionID"); }
        }

        private Nullable<int> _dmdMaterialDefinitionTypeID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONTYPEID")]
        public Nullable<int> DmdMaterialDefinitionTypeID
        {
            get { return _dmdMaterialDefinitionTypeID; }
            set { this.SetProperty(ref _dmdMaterialDefinitionTypeID, value, "DmdMaterialDefinitionTypeID"); }
        }

        private string _manufacturer;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MANUFACTURER")]
        public string Manufacturer
        {
            get { return _manufacturer; }
            set { this.SetProperty(ref _manufacturer, value, "Manufacturer"); }
        }

        /// <summary>
        /// Nullable like the other integer settings, so null and 0 are distinct: a row set to 0 has
        /// HasValue true, while an unassigned row does not.
        /// </summary>
        private Nullable<int> _precision;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRECISION")]
        public Nullable<int> Precision
        {
            get { return _precision; }
            set { this.SetProperty(ref _precision, value, "Precision"); }
        }

        private Nullable<int> _pricingMethodID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRICINGMETHODID")]
        public Nullable<int> PricingMethodID
        {
            get { return _pricingMethodID; }
            set { this.SetProperty(ref _pricingMethodID, value, "PricingMethodID"); }
        }

        /// <summary>
        /// Held as text, unlike the int and Guid identifiers beside it, so it can be null or empty
        /// and compares as a string, not as a number.
        /// </summary>
        private string _uomID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "UOMID")]
        public string UomID
        {
            get { return _uomID; }
            set { this.SetProperty(ref _uomID, value, "UomID"); }
        }

        /// <summary>
        /// A plain int, so it reads 0 both when never assigned and when explicitly set to 0;
        /// nothing in this class tells the two cases apart.
        /// </summary>
        private int _downloaded;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOWNLOADED")]
        public int Downloaded
        {
            get { return _downloaded; }
            set { this.SetProperty(ref _downloaded, value, "Downloaded"); }
        }

        /// <summary>
        /// The setter stores the DateTime exactly as given, with no conversion, so whatever Kind
        /// the caller supplies is what gets kept and serialized.
        /// </summary>
        private Nullable<System.DateTime> _lastUpdated;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "LASTUPDATED")]
        public Nullable<System.DateTime> LastUpdated
        {
            get { return _lastUpdated; }
            set { this.SetProperty(ref _lastUpdated, value, "LastUpdated"); }
        }

        private string _materialDefinitionCode;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MATERIALDEFINITIONCODE")]
        public string MaterialDefinitionCode
        {
            get { return _materialDefinitionCode; }
            set { this.SetProperty(ref _materialDefinitionCode, value, "MaterialDefinitionCode"); }
        }

        /// <summary>
        /// Kept separate from DmdMaterialDefinitionTypeID; the class does not check that this code
        /// and that ID agree, so callers have to set both consistently.
        /// </summary>
        private string _dmdMaterialDefinitionTypeCode;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONTYPECODE")]
        public string DmdMaterialDefinitionTypeCode
        {
            get { return _dmdMaterialDefinitionTypeCode; }
            set { this.SetProperty(ref _dmdMaterialDefinitionTypeCode, value, "DmdMaterialDefinitionTypeCode"); }
        }

        #endregion

    }

}
