/*
 * Carries one row returned by an access check as a serializable data contract: an optional user
 * Guid and company ID, an optional expiry date, a system module code and an int access flag. Every
 * field except HasAccess is either nullable or a string, so a row can leave the user, the company
 * or the expiry empty.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference = true)]
    public class ps_ApiCheckAccess_Result : BaseEntityModel
    {
        private System.Nullable<System.Guid> _userID;
    	
        private System.Nullable<int> _companyID;
    	
        /// <summary>
        /// Null when no expiry is given; the class itself never compares ValidTo with the current
        /// time.
        /// </summary>
        private System.Nullable<System.DateTime> _validTo;
    	
        private string _systemModuleCode;
    	
        /// <summary>
        /// An int rather than a bool, so callers test its value themselves. This class attaches no
        /// meaning to any particular number, and the field reads 0 until set.
        /// </summary>
        private int _hasAccess;
        [Display(ResourceType = typeof(DataTranslation), Name = "USERID")]
        [DataMember]
        public System.Nullable<System.Guid> UserID
        {
        	get { return _userID; }
        	set { SetProperty(ref _userID, value, "UserID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        [DataMember]
        public System.Nullable<int> CompanyID
        {
        	get { return _companyID; }
        	set { SetProperty(ref _companyID, value, "CompanyID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "VALIDTO")]
        [DataMember]
        public System.Nullable<System.DateTime> ValidTo
        {
        	get { return _validTo; }
        	set { SetProperty(ref _validTo, value, "ValidTo"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "SYSTEMMODULECODE")]
        [DataMember]
        public string SystemModuleCode
        {
        	get { return _systemModuleCode; }
        	set { SetProperty(ref _systemModuleCode, value, "SystemModuleCode"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "HASACCESS")]
        [DataMember]
        public int HasAccess
        {
        	get { return _hasAccess; }
        	set { SetProperty(ref _hasAccess, value, "HasAccess"); }
        }
    }
}
