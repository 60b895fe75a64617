/*
 * Holds one dimensioning record: an optional numeric dimension, a code and an optional
 * material-definition type ID, plus a display name. The first four values are written through
 * SetProperty, while DimensionName is a plain auto-property. All five members are [DataMember], so
 * all of them travel over the data contract.
 */
using Zalrator.BLL.DCalc.Model;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Security.Policy;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Declares no KnownType attributes because it has no navigation properties to other entities.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Dimensioning : BaseEntityModel
    {
        #region PrivateFields

        private int _dimensioningID;
        private int? _dimension;
        private string _dimensionCode;
        private int? _dmdMaterialDefinitionTypeID;

        #endregion PrivateFields

        #region Properties

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DIMENSIONINGID")]
        public int DimensioningID
        {
            get { return _dimensioningID; }
            set { SetProperty(ref _dimensioningID, value); }
        } // DimensioningID

        /// <summary>
        /// Nullable, so a record may carry a code without any numeric dimension.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DIMENSION")]
        public int? Dimension
        {
            get { return _dimension; }
            set { SetProperty(ref _dimension, value); }
        } // Dimension

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DIMENSIONCODE")]
        public string DimensionCode
        {
            get { return _dimensionCode; }
            set { SetProperty(ref _dimensionCode, value); }
        } // DimensionCode

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONTYPEID")]
        public int? DmdMaterialDefinitionTypeID
        {
            get { return _dmdMaterialDefinitionTypeID; }
            set { SetProperty(ref _dmdMaterialDefinitionTypeID, value); }
        } // DmdMaterialDefinitionTypeID

        #endregion Properties

        #region ExtendedProperties
        /// <summary>
        /// An auto-property, so assignments bypass SetProperty and whatever the base class does
        /// there. It is still a [DataMember], so a value set on one side reaches the other.
        /// </summary>
        [DataMember]
        public string DimensionName { get; set; }

        #endregion ExtendedProperties
    }
}
