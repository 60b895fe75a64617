/*
 * Models the link between one ProductSet and one OptimizingProduct, with their two IDs, a
 * calibration definition and a default-included flag. OptimizingProductRef re-resolves the linked
 * product from the owning set's company list on each read, writing the result back into
 * OptimizingProduct. Selected is an in-memory flag that carries neither DataMember nor change
 * notification.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(OptimizingProduct))]
    [KnownType(typeof(ProductSet))]
    public class ProductSetMember: BaseEntityModel
    {
        [XmlIgnore]
        public bool Selected { get; set; }

        /// <summary>
        /// Re-resolution only happens when OptimizingProduct is already non-null and
        /// ProductSet.Company is loaded; a null OptimizingProduct is returned unchanged. The lookup
        /// matches on OptimizingProductID, so if the company list has no such product,
        /// FirstOrDefault gives null and OptimizingProduct is overwritten with null.
        /// Company.OptimizingProducts must not be null, or Where throws ArgumentNullException.
        /// Because the getter assigns, merely reading it can replace the reference the serializer
        /// or a caller had set.
        /// </summary>
        [XmlIgnore]
        public OptimizingProduct OptimizingProductRef
        {
            get
            {
                if (this.OptimizingProduct != null && this.ProductSet != null && this.ProductSet.Company != null)
                {
                    var wpfOptimizingProducts = this.ProductSet.Company.OptimizingProducts;
                    this.OptimizingProduct =
                        wpfOptimizingProducts.Where(p => p.OptimizingProductID == this.OptimizingProductID)
                            .FirstOrDefault();
                }
                return this.OptimizingProduct;
            }
        }

		#region fields
        private Guid _productSetID;

        private Guid _optimizingProductID;

        private string _calibrationDef;

        private Nullable<bool> _defaultIncluded;
		#endregion


		#region Properties

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETID")]
        public Guid ProductSetID
        {
            get
            {
                return this._productSetID;
            }
            set { this.SetProperty<Guid>(ref _productSetID, value, "ProductSetID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public Guid OptimizingProductID
        {
            get
            {
                return this._optimizingProductID;
            }
            set { this.SetProperty<Guid>(ref _optimizingProductID, value, "OptimizingProductID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CALIBRATIONDEF")]
        public string CalibrationDef
        {
            get
            {
                return this._calibrationDef;
            }
            set { this.SetProperty<string>(ref _calibrationDef, value, "CalibrationDef"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DEFAULTINCLUDED")]
        public Nullable<bool> DefaultIncluded
        {
            get
            {
                return this._defaultIncluded;
            }
            set { this.SetProperty<Nullable<bool>>(ref _defaultIncluded, value, "DefaultIncluded"); }        
        }

        #endregion

        #region Navigation Properties


        [DataMember]
        public virtual OptimizingProduct OptimizingProduct
        {
            get;
            set;
        }
        [DataMember]
        public virtual ProductSet ProductSet
        {
            get;
            set;
        }

		#endregion
    }
}
