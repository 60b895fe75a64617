/*
 * Stores one system parameter as a code and a string value. Lookup by code and any conversion of
 * the value are left to callers. Setters route through SetProperty inherited from BaseEntityModel.
 */
using FENRANIA.Localization;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public class SystemParameter : BaseEntityModel
    {
        private string _systemParameterCode;

        private string _systemParameterValue;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SYSTEMPARAMETERCODE")]
        public string SystemParameterCode
        {
            get { return _systemParameterCode; }
            set { SetProperty(ref _systemParameterCode, value); }
        }

        /// <summary>
        /// The value stays a string whatever it represents.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SYSTEMPARAMETERVALUE")]
        public string SystemParameterValue
        {
            get { return _systemParameterValue; }
            set { SetProperty(ref _systemParameterValue, value); }
        }

    }
}
