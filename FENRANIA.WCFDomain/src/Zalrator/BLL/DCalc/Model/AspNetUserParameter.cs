/*
 * Stores one code and value string pair for a user as a serializable, change-notifying entity that
 * links back to its AspNetUser.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]    
    [KnownType(typeof(AspNetUser))]
    public class AspNetUserParameter :BaseEntityModel
    {
    private string _userId;
    private string _userParameterCode;
    private string _userParameterValue;
    public AspNetUserParameter()
    {
    }
    
        /// <summary>
        /// UserId and the AspNetUser navigation property are set independently. Nothing here keeps
        /// UserId equal to the referenced user's Id.
        /// </summary>
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="USERID")]
        public string UserId
        {
            get  { return _userId; }
            set  { SetProperty(ref _userId, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="USERPARAMETERCODE")]
        public string UserParameterCode
        {
            // Code and value are plain strings; this class does no parsing, so any conversion of
            // the value is left to the caller.
            get  { return _userParameterCode; }
            set  { SetProperty(ref _userParameterCode, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="USERPARAMETERVALUE")]
        public string UserParameterValue
        {
            get  { return _userParameterValue; }
            set  { SetProperty(ref _userParameterValue, value); }
        }
        //Navigation Properties
        [DataMember]
        public virtual AspNetUser AspNetUser { get; set; }
    }
}
