/*
 * Records one sharing of a document marker with a user: the marker's Guid, the user's id string,
 * when it was shared and whether editing is allowed, plus navigation references to both ends. Each
 * scalar setter goes through SetProperty with a literal property name, while the two navigation
 * members are auto-properties.
 */
using FENRANIA.Localization;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [KnownType(typeof(AspNetUser))]
    [KnownType(typeof(DmdDocumentMarker))]
    [DataContract(IsReference = true)]
public class DmdDocumentSharing : BaseEntityModel
    {
        #region Constructors

        /// <summary>
        /// The constructor is empty: there are no collections to create, and it does not call
        /// BeforeInitialize.
        /// </summary>
        public DmdDocumentSharing()
        {
        }

        #endregion

        #region Properties

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDDOCUMENTSHARINGID")]
        public int DmdDocumentSharingID
        {
            get { return this._dmdDocumentSharingID; }
            set { this.SetProperty(ref this._dmdDocumentSharingID, value,"DmdDocumentSharingID"); }
        }
        private int _dmdDocumentSharingID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDDOCUMENTID")]
        public System.Guid DmdDocumentID
        {
            get { return this._dmdDocumentID; }
            set { this.SetProperty(ref this._dmdDocumentID, value,"DmdDocumentID"); }
        }
        private System.Guid _dmdDocumentID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "USERID")]
        public string UserID
        {
            get { return this._userID; }
            set { this.SetProperty(ref this._userID, value,"UserID"); }
        }
        private string _userID;

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SHAREDDATE")]
        public Nullable<System.DateTime> SharedDate
        {
            get { return this._sharedDate; }
            set { this.SetProperty(ref this._sharedDate, value,"SharedDate"); }
        }
        private Nullable<System.DateTime> _sharedDate;

        /// <summary>
        /// EditPrivileges is a nullable bool, so null, false and true are three separate states
        /// that a caller has to interpret.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "EDITPRIVILEGES")]
        public Nullable<bool> EditPrivileges
        {
            get { return this._editPrivileges; }
            set { this.SetProperty(ref this._editPrivileges, value,"EditPrivileges"); }
        }
        private Nullable<bool> _editPrivileges;

        [DataMember()]
        public virtual AspNetUser AspNetUser { get; set; }
        
        /// <summary>
        /// This points back at the owning marker. With IsReference = true on both contracts, the
        /// marker and its sharings serialize as one graph with shared references instead of nesting
        /// without end.
        /// </summary>
        [DataMember()]
        public virtual DmdDocumentMarker DmdDocumentMarker { get; set; }
        #endregion

    }
}
