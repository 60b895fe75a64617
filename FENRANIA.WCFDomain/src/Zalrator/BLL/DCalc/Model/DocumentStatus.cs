/*
 * Data-contract entity for a document status: a numeric ID, a code and the markers in that status,
 * with a display name resolved from the code.
 */
using Newtonsoft.Json;
using FENRANIA.Localization;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(DmdDocumentMarker))]
    public partial class DocumentStatus : BaseEntityModel
    {
        /// <summary>
        /// BeforeInitialize runs while DmdDocumentMarkers is still null. The markers set is
        /// HashSet-based, so adding the same marker twice keeps one. Data-contract deserialization
        /// skips constructors, so a deserialized status takes its collection from the data.
        /// </summary>
        public DocumentStatus()
        {
            BeforeInitialize();
            DmdDocumentMarkers = new DataCollection<DmdDocumentMarker>();
        }

        #region Scalar Porperties
        private int _documentStatusID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTSTATUSID")]
        public int DocumentStatusID
        {
            get { return _documentStatusID; }
            set { SetProperty(ref _documentStatusID, value, () => DocumentStatusID); }
        }

        private string _documentStatusCode;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DOCUMENTSTATUSCODE")]
        public string DocumentStatusCode
        {
            get { return _documentStatusCode; }
            set { SetProperty(ref _documentStatusCode, value, () => DocumentStatusCode); }
        }


        #endregion
        #region Navigation Properties

        [DataMember]
        public virtual System.Collections.Generic.ICollection<DmdDocumentMarker> DmdDocumentMarkers { get; set; }



        #endregion
        /// <summary>
        /// Not a DataMember; it is looked up from DocumentStatusCode through LocalizedStrings on
        /// every read.
        /// </summary>
        public string DocumentStatusName
        {
            get
            {

                return LocalizedStrings.GetGlobalResourceString(DocumentStatusCode);
            }
        }




        

    }
}
