/*
 * Stores one code/value pair belonging to a company. Company's ServiceURL_* and Service_* getters
 * read these rows, matching both CompanyID and CompanyParameterCode, so these rows are where the
 * service settings get their values.
 */
using Zalrator.BLL.DCalc.Model;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))]
    public class CompanyParameter : BaseEntityModel
    {
        #region PrivateFields

        private int _companyParameterID;
        private int _companyID;
        private string _companyParameterCode;
        private string _companyParameterValue;

        #endregion PrivateFields

        #region Properties

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYPARAMETERID")]
        public int CompanyParameterID
        {
            get { return _companyParameterID; }
            set { SetProperty(ref _companyParameterID, value); }
        } // CompanyParameterID

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get { return _companyID; }
            set { SetProperty(ref _companyID, value); }
        } // CompanyID

        /// <summary>
        /// Company's getters compare this code with ==, so it must match exactly in case and
        /// spelling, e.g. SERVICE_URL_TOKEN, or the lookup returns an empty string.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYPARAMETERCODE")]
        public string CompanyParameterCode
        {
            get { return _companyParameterCode; }
            set
            {
                SetProperty(ref _companyParameterCode, value);
              
            }
        } // CompanyParameterCode

        /// <summary>
        /// Kept as a raw string; Company returns it unchanged without trimming or parsing.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYPARAMETERVALUE")]
        public string CompanyParameterValue
        {
            get { return _companyParameterValue; }
            set { SetProperty(ref _companyParameterValue, value); }
        } // CompanyParameterValue

        #endregion Properties

        #region RelationProperties

        /// <summary>
        /// Company filters parameters by the CompanyID field, not by this navigation reference, so
        /// a row whose CompanyID differs from its owner's ID is ignored by those lookups.
        /// </summary>
        [DataMember]
        public virtual Company Company { get; set; }
        #endregion RelationProperties
    }
}
