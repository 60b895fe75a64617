/*
 * Links one user id to one role id as a serializable, change-notifying entity that also references
 * its AspNetUser.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// IsReference lets a role and the user whose AspNetUserRoles holds it be serialized without
    /// writing the pair endlessly.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(AspNetUser))]
    public class AspNetUserRole: BaseEntityModel
    {
    private string _userId;
    private string _roleId;
    public AspNetUserRole()
    {
    }
    
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="USERID")]
        public string UserId
        {
            get  { return _userId; }
            set  { SetProperty(ref _userId, value); }
        }
        [DataMember]
        [Display(ResourceType=typeof(DataTranslation), Name="ROLEID")]
        public string RoleId
        {
            get  { return _roleId; }
            set  { SetProperty(ref _roleId, value); }
        }
        //Navigation Properties
        [DataMember]
        public virtual AspNetUser AspNetUser { get; set; }
    }
}
