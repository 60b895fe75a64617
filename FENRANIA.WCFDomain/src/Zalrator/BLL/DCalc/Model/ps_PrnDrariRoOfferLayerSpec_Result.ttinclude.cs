/*
 * Holds one layer-level specification row with ten properties, all following the same SetProperty
 * pattern, the same reference-preserving data contract and the same DataTranslation labels as the
 * sibling models. Every identifier here is a nullable Guid, so any link can be missing. The size
 * is held as text and the quantity and areas as nullable decimals.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using FENRANIA.Localization;

    [DataContract(IsReference = true)]
    public partial class ps_PrnDrariRoOfferLayerSpec_Result : BaseEntityModel
    {
    
        #region Primitive Properties
        
        /// <summary>
        /// All four IDs are nullable. Code that joins rows on them must treat null as "no link" and
        /// not match it against an assigned Guid.
        /// </summary>
        private Nullable<System.Guid> _dmdObjectID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTID")]
        public Nullable<System.Guid> DmdObjectID
        {
            get { return _dmdObjectID; }
            set { this.SetProperty(ref _dmdObjectID, value, "DmdObjectID"); }
        }

        private Nullable<System.Guid> _dmdOutlineID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOUTLINEID")]
        public Nullable<System.Guid> DmdOutlineID
        {
            get { return _dmdOutlineID; }
            set { this.SetProperty(ref _dmdOutlineID, value, "DmdOutlineID"); }
        }

        private Nullable<System.Guid> _dmdOutlineLayerID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOUTLINELAYERID")]
        public Nullable<System.Guid> DmdOutlineLayerID
        {
            get { return _dmdOutlineLayerID; }
            set { this.SetProperty(ref _dmdOutlineLayerID, value, "DmdOutlineLayerID"); }
        }

        private Nullable<System.Guid> _optimizingProductID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public Nullable<System.Guid> OptimizingProductID
        {
            get { return _optimizingProductID; }
            set { this.SetProperty(ref _optimizingProductID, value, "OptimizingProductID"); }
        }

        /// <summary>
        /// ResultSize is text while ResultArea is a decimal. The class does not derive one from the
        /// other, so they stay consistent only if they are set together.
        /// </summary>
        private string _resultSize;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "RESULTSIZE")]
        public string ResultSize
        {
            get { return _resultSize; }
            set { this.SetProperty(ref _resultSize, value, "ResultSize"); }
        }

        /// <summary>
        /// Nullable decimal, so a row with no quantity reads null; summing with GetValueOrDefault
        /// counts it as 0.
        /// </summary>
        private Nullable<decimal> _quantity;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "QUANTITY")]
        public Nullable<decimal> Quantity
        {
            get { return _quantity; }
            set { this.SetProperty(ref _quantity, value, "Quantity"); }
        }

        private string _optimizingProductCode;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTCODE")]
        public string OptimizingProductCode
        {
            get { return _optimizingProductCode; }
            set { this.SetProperty(ref _optimizingProductCode, value, "OptimizingProductCode"); }
        }

        private string _optimizingProductName;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTNAME")]
        public string OptimizingProductName
        {
            get { return _optimizingProductName; }
            set { this.SetProperty(ref _optimizingProductName, value, "OptimizingProductName"); }
        }

        private Nullable<decimal> _resultArea;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "RESULTAREA")]
        public Nullable<decimal> ResultArea
        {
            get { return _resultArea; }
            set { this.SetProperty(ref _resultArea, value, "ResultArea"); }
        }

        /// <summary>
        /// ResultAreaT is stored separately from ResultArea, and no relation between the two is
        /// enforced here.
        /// </summary>
        private Nullable<decimal> _resultAreaT;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "RESULTAREAT")]
        public Nullable<decimal> ResultAreaT
        {
            get { return _resultAreaT; }
            set { this.SetProperty(ref _resultAreaT, value, "ResultAreaT"); }
        }

        #endregion

    }

}
