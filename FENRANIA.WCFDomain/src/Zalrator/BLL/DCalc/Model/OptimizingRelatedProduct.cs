/*
 * Data-contract entity that links two OptimizingProduct records by their Guid IDs and has
 * navigation properties for both ends. IsReference = true makes the serializer keep object
 * identity, so products and links that refer to each other are written once instead of being
 * repeated.
 */
using FENRANIA.Localization;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Links a product to a related product. Both ends are OptimizingProduct: OptimizingProduct is
    /// listed in its OptimizingRelatedProducts, OptimizingProduct1 in its OptimizingRelatedProducts1.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(OptimizingProduct))]
    public class OptimizingRelatedProduct : BaseEntityModel
    {
        private Guid _optimizingProductID;

        private Guid _relatedProductID;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public Guid OptimizingProductID
        {
            get { return _optimizingProductID; }
            set { SetProperty(ref _optimizingProductID, value); }
        }

        [DataMember]
        public Guid RelatedProductID
        {
            get { return _relatedProductID; }
            set { SetProperty(ref _relatedProductID, value); }
        }

        /// <summary>
        /// Virtual, so a derived type can override this navigation property, for example to load
        /// the product when it is first read.
        /// </summary>
        [DataMember]
        public virtual OptimizingProduct OptimizingProduct { get; set; }

        [DataMember]
        public virtual OptimizingProduct OptimizingProduct1 { get; set; }
    }
}
