/*
 * Records a product vendor under a company as a serializable data contract. It holds the vendor's
 * own ID, the owning company's ID, a name, and the related Company object, which is serialized
 * alongside them.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))]
    public class ProductVendor : BaseEntityModel
    {
        private int _productVendorID;
    	
        /// <summary>
        /// Non-nullable, so an unset vendor reports company 0 rather than null, unlike the nullable
        /// CompanyID of ProductPropertyPriceList.
        /// </summary>
        private int _companyID;
    	
        private string _productVendorName;
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTVENDORID")]
        [DataMember]
        public int ProductVendorID
        {
        	get { return _productVendorID; }
        	set { SetProperty(ref _productVendorID, value, "ProductVendorID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        [DataMember]
        public int CompanyID
        {
        	get { return _companyID; }
        	set { SetProperty(ref _companyID, value, "CompanyID"); }
        }
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTVENDORNAME")]
        [DataMember]
        public string ProductVendorName
        {
        	get { return _productVendorName; }
        	set { SetProperty(ref _productVendorName, value, "ProductVendorName"); }
        }

        #region Navigation Properties
    
        /// <summary>
        /// Set separately from CompanyID; with IsReference, one Company shared by many vendors is
        /// serialized once.
        /// </summary>
        [DataMember]
        public virtual Company Company
        {
            get;
            set;
        }

        #endregion
    }
}
