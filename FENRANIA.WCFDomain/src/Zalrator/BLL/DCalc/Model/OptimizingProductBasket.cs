/*
 * Links a company to an optimizing product as a serializable entity: two key fields, each written
 * through SetProperty, plus the two related objects, which the data contract carries alongside the
 * ids.
 */
using FENRANIA.Localization;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Puts a product into a company's basket; the pair of ids is the key.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Company))]
    [KnownType(typeof(OptimizingProduct))]
    public class OptimizingProductBasket : BaseEntityModel
    {
        private int _companyID;

        private Guid _optimizingProductID;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "COMPANYID")]
        public int CompanyID
        {
            get { return _companyID; }
            set { SetProperty(ref _companyID, value); }
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public Guid OptimizingProductID
        {
            get { return _optimizingProductID; }
            set { SetProperty(ref _optimizingProductID, value); }
        }

        /// <summary>
        /// Kept beside CompanyID; nothing here sets one from the other, so whoever fills one must
        /// keep both in step.
        /// </summary>
        [DataMember]
        public virtual Company Company { get; set; }

        [DataMember]
        public virtual OptimizingProduct OptimizingProduct { get; set; }
    }
}
