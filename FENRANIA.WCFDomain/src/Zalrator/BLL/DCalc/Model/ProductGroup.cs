/*
 * A product group as a data contract, keyed by an integer id and owned by one company through
 * CompanyID and the Company object.
 */
using FENRANIA.Localization;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// A group of a company's products.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))]
    public class ProductGroup : BaseEntityModel
    {
        private int _productGroupID;

        /// <summary>
        /// Integer id of the owning company; Company is carried separately and is not derived from
        /// it, so both have to be set together.
        /// </summary>
        private int _companyID;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTGROUPID")]
        public int ProductGroupID
        {
            get { return _productGroupID; }
            set { SetProperty(ref _productGroupID, value); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get { return _companyID; }
            set { SetProperty(ref _companyID, value); }
        }

        [DataMember]
        public virtual Company Company { get; set; }
    }
}
