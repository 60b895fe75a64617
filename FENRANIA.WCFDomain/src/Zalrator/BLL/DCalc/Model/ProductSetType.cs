/*
 * Models a product set type identified by an integer ID and a code, with the sets of that type in
 * ProductSets. Its display name is not stored: each read looks the code up through
 * LocalizedStrings.GetGlobalResourceString, and since that property is not a DataMember, receivers
 * resolve it with their own resources.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(ProductSet))]
    public class ProductSetType : BaseEntityModel
    {
        public string ProductSetTypeName
        {
            get { return LocalizedStrings.GetGlobalResourceString(ProductSetTypeCode); }

        }

        public ProductSetType()
        {
            BeforeInitialize();
            // Unlike ProductSet, this class has no OnDeserialized hook, so a received type keeps
            // whatever collection the serializer built for ProductSets.
            ProductSets = new DataCollection<ProductSet>();
        }


        #region fields
        private int _productSetTypeID;

        private string _productSetTypeCode;
        #endregion


        #region Properties

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETTYPEID")]
        public int ProductSetTypeID
        {
            get
            {
                return this._productSetTypeID;
            }
            set { this.SetProperty<int>(ref _productSetTypeID, value, "ProductSetTypeID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETTYPECODE")]
        public string ProductSetTypeCode
        {
            get
            {
                return this._productSetTypeCode;
            }
            set { this.SetProperty<string>(ref _productSetTypeCode, value, "ProductSetTypeCode"); }        
        }

        #endregion

        #region Navigation Properties


        [DataMember]
        public virtual ICollection<ProductSet> ProductSets
        {
            get;
            set;
        }

		#endregion
    }
}
