/*
 * Data-contract entity for a segment between two points, held only as two int point IDs rather
 * than as point objects. Setters go through the base SetProperty, and labels come from
 * DataTranslation resource keys.
 */
using Newtonsoft.Json;
using FENRANIA.Localization;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public class DmdSegment : BaseEntityModel
    {
        #region Scalar Porperties

        private int _dmdPoint1ID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDPOINT1ID")]
        public int DmdPoint1ID
        {
            get { return _dmdPoint1ID; }
            set { SetProperty(ref _dmdPoint1ID, value, () => DmdPoint1ID); }
        }

        /// <summary>
        /// The two IDs are kept in the order they are set; nothing here normalises that order.
        /// </summary>
        private int _dmdPoint2ID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDPOINT2ID")]
        public int DmdPoint2ID
        {
            get { return _dmdPoint2ID; }
            set { SetProperty(ref _dmdPoint2ID, value, () => DmdPoint2ID); }
        }


        #endregion
    }
}
