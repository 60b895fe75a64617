/*
 * Holds one offer-line specification row with nine properties, using the same SetProperty-based
 * setters, reference-preserving data contract and DataTranslation labels as the other models. Only
 * DemandOfferLineID is non-nullable. The Guid links, quantity and areas can each be null.
 */
namespace Zalrator.BLL.DCalc.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using FENRANIA.Localization;

    [DataContract(IsReference = true)]
    public partial class ps_PrnDrariRoOfferSpec_Result : BaseEntityModel
    {
    
        #region Primitive Properties
        
        /// <summary>
        /// The only non-nullable member, so it reads 0 until it is assigned.
        /// </summary>
        private int _demandOfferLineID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DEMANDOFFERLINEID")]
        public int DemandOfferLineID
        {
            get { return _demandOfferLineID; }
            set { this.SetProperty(ref _demandOfferLineID, value, "DemandOfferLineID"); }
        }

        private string _offerLineDescription;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFERLINEDESCRIPTION")]
        public string OfferLineDescription
        {
            get { return _offerLineDescription; }
            set { this.SetProperty(ref _offerLineDescription, value, "OfferLineDescription"); }
        }

        /// <summary>
        /// The material, object and product links are nullable Guids, and the class does not check
        /// that they refer to each other.
        /// </summary>
        private Nullable<System.Guid> _dmdObjectMaterialID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTMATERIALID")]
        public Nullable<System.Guid> DmdObjectMaterialID
        {
            get { return _dmdObjectMaterialID; }
            set { this.SetProperty(ref _dmdObjectMaterialID, value, "DmdObjectMaterialID"); }
        }

        private Nullable<System.Guid> _dmdObjectID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTID")]
        public Nullable<System.Guid> DmdObjectID
        {
            get { return _dmdObjectID; }
            set { this.SetProperty(ref _dmdObjectID, value, "DmdObjectID"); }
        }

        private Nullable<System.Guid> _optimizingProductID;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZINGPRODUCTID")]
        public Nullable<System.Guid> OptimizingProductID
        {
            get { return _optimizingProductID; }
            set { this.SetProperty(ref _optimizingProductID, value, "OptimizingProductID"); }
        }

        private string _resultSize;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "RESULTSIZE")]
        public string ResultSize
        {
            get { return _resultSize; }
            set { this.SetProperty(ref _resultSize, value, "ResultSize"); }
        }

        /// <summary>
        /// Decimal arithmetic keeps values such as 2.5 times 0.4 exactly equal to 1.0. Null still
        /// means the value is absent.
        /// </summary>
        private Nullable<decimal> _quantity;
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "QUANTITY")]
        public Nullable<decimal> Quantity
        {
            get { return _quantity; }
            set { this.SetProperty(ref _quantity, value, "Quantity"); }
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
        /// ResultAreaT sits next to ResultArea with no computed link, as it does in
        /// ps_PrnDrariRoOfferLayerSpec_Result.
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
