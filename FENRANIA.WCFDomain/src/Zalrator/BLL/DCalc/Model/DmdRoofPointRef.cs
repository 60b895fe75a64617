/*
 * Data-contract entity that refers to a point through three keys: the outline's Guid, the shape
 * number and the point number. Every setter goes through the base class's SetProperty with a
 * lambda naming the property, and display labels come from DataTranslation resource keys.
 */
using Newtonsoft.Json;
using FENRANIA.Localization;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public class DmdRoofPointRef : BaseEntityModel
    {
        #region Scalar Porperties

        private Guid _dmdOutlineID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOUTLINEID")]
        public Guid DmdOutlineID
        {
            get { return _dmdOutlineID; }
            set { SetProperty(ref _dmdOutlineID, value, () => DmdOutlineID); }
        }

        private int _dmdShapeID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDSHAPEID")]
        public int DmdShapeID
        {
            get { return _dmdShapeID; }
            set { SetProperty(ref _dmdShapeID, value, () => DmdShapeID); }
        }

        /// <summary>
        /// Compare DmdShape.NewPoint, which numbers points as the shape's index times 100 plus the
        /// point's 1-based position.
        /// </summary>
        private int _dmdPointID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDPOINTID")]
        public int DmdPointID
        {
            get { return _dmdPointID; }
            set { SetProperty(ref _dmdPointID, value, () => DmdPointID); }
        }


        #endregion
    }
}
