/*
 * Per-language product entry holding the product Guid, a language string and the product object;
 * the Display attribute gives the product id its localized caption from DataTranslation.
 */
using FENRANIA.Localization;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// A product's texts in one language; product and language id are the key.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(OptimizingProduct))]
    public class ProductLocalization : BaseEntityModel
    {
        private Guid _optimizingProductID;

        /// <summary>
        /// Kept as given, with no trimming or case folding here, so two spellings of one language
        /// code count as different keys.
        /// </summary>
        private string _langID;

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public Guid OptimizingProductID
        {
            get { return _optimizingProductID; }
            set { SetProperty(ref _optimizingProductID, value); }
        }

        [DataMember]
        public string LangID
        {
            get { return _langID; }
            set { SetProperty(ref _langID, value); }
        }

        [DataMember]
        public virtual OptimizingProduct OptimizingProduct { get; set; }
    }
}
