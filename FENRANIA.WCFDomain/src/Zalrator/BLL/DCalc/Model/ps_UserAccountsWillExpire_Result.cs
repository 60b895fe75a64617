/*
 * Holds one user account record: a string Id, user and company names, an optional registration
 * Guid, an optional expiration date, a disabled flag, a sales manager's e-mail and user id, and an
 * optional integer named Expires. Each property keeps its value in a private field and writes
 * through the base class's SetProperty, using the property name as a literal string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public class ps_UserAccountsWillExpire_Result : BaseEntityModel
    {

        #region Primitive Properties
    
        /// <summary>
        /// Id is a string, so an unset record holds null here rather than 0 or Guid.Empty.
        /// </summary>
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "ID")]
        public string Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value, "Id"); }
        }
        private string _id;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "USERNAME")]
        public string UserName
        {
            get { return _userName; }
            set { SetProperty(ref _userName, value, "UserName"); }
        }
        private string _userName;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "COMPANYNAME")]
        public string CompanyName
        {
            get { return _companyName; }
            set { SetProperty(ref _companyName, value, "CompanyName"); }
        }
        private string _companyName;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "REGISTRATIONCODE")]
        public Nullable<System.Guid> RegistrationCode
        {
            get { return _registrationCode; }
            set { SetProperty(ref _registrationCode, value, "RegistrationCode"); }
        }
        private Nullable<System.Guid> _registrationCode;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "EXPIRATIONDATE")]
        public Nullable<System.DateTime> ExpirationDate
        {
            get { return _expirationDate; }
            set { SetProperty(ref _expirationDate, value, "ExpirationDate"); }
        }
        /// <summary>
        /// ExpirationDate and Expires are separate members, and this class does not derive one from
        /// the other; each holds only what the source put into it.
        /// </summary>
        private Nullable<System.DateTime> _expirationDate;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DISABLED")]
        public bool Disabled
        {
            get { return _disabled; }
            set { SetProperty(ref _disabled, value, "Disabled"); }
        }
        /// <summary>
        /// Disabled is a plain bool and reads false when not set, so a missing value and an enabled
        /// account look the same.
        /// </summary>
        private bool _disabled;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "SALESMANAGEREMAIL")]
        public string SalesManagerEmail
        {
            get { return _salesManagerEmail; }
            set { SetProperty(ref _salesManagerEmail, value, "SalesManagerEmail"); }
        }
        private string _salesManagerEmail;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "SALESMANAGERUSERID")]
        public string SalesManagerUserID
        {
            get { return _salesManagerUserID; }
            set { SetProperty(ref _salesManagerUserID, value, "SalesManagerUserID"); }
        }
        /// <summary>
        /// SalesManagerUserID is a string like Id, so the two can be compared directly without
        /// conversion.
        /// </summary>
        private string _salesManagerUserID;
        
        [DataMember]
		[Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "EXPIRES")]
        public Nullable<int> Expires
        {
            get { return _expires; }
            set { SetProperty(ref _expires, value, "Expires"); }
        }
        private Nullable<int> _expires;



        #endregion

    }
}
