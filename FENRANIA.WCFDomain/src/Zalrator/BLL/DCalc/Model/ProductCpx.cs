/*
 * Holds only the product id, as a data contract with no navigation property, so anything referring
 * to it finds the product by matching the Guid.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using FENRANIA.Localization;
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Flat product row that CalibrationDefinitionCpx rows point to by OptimizingProductID.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ProductCpx : BaseEntityModel
    {
        /// <summary>
        /// The only field; it stays Guid.Empty until set.
        /// </summary>
        private Guid _optimizingProductID;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public Guid OptimizingProductID
        {
            get { return _optimizingProductID; }
            set { SetProperty(ref _optimizingProductID, value); }
        }
    }
}
