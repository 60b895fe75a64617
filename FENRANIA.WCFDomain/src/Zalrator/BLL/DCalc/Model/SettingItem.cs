/*
 * Holds one setting as a name and value pair, both kept as plain strings. The value is never
 * parsed here, so callers convert it themselves. Setters pass through SetProperty from
 * BaseEntityModel.
 */
using FENRANIA.Localization;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public class SettingItem : BaseEntityModel
    {
        private string _settingName;

        private string _settingValue;
        /// <summary>
        /// Display labels come from the DataTranslation resources under these keys.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SETTINGNAME")]
        public string SettingName
        {
            get { return _settingName; }
            set { SetProperty(ref _settingName, value); }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SETTINGVALUE")]
        public string SettingValue
        {
            get { return _settingValue; }
            set { SetProperty(ref _settingValue, value); }
        }

    }
}
