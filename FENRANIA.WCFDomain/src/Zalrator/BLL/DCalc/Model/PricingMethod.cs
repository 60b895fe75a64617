/*
 * Models a pricing method entity that carries a code, a dimension, a material definition type ID
 * and a list of OptimizingProducts, with its ID-backed fields routed through SetProperty. The
 * constructor fills OptimizingProducts with an empty DataCollection, while after deserialization
 * the OnDeserialized hook rewraps whatever collection arrived as an ObservableCollection, so a
 * received instance holds that type instead of the one the serializer built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(OptimizingProduct))]
    public class PricingMethod: BaseEntityModel
    {
        /// <summary>
        /// DataContractSerializer skips constructors, so this hook is the only place a received
        /// instance gets its collection replaced; ToList copies the items first, keeping their
        /// order, and a null collection is left null.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMehtod(StreamingContext context)
        {
            if (this.OptimizingProducts != null)
            {
                this.OptimizingProducts = new ObservableCollection<OptimizingProduct>(this.OptimizingProducts.ToList());
            }
        }

        /// <summary>
        /// Plain auto-property outside SetProperty, so assigning it bypasses the base class
        /// handling the other properties use, yet it is still serialized.
        /// </summary>
        [DataMember]
        public string PricingMethodName { get; set; }
        public PricingMethod()
        {
            BeforeInitialize();
            //inner variable
            OptimizingProducts = new DataCollection<OptimizingProduct>() ;
        }


		#region fields
        private int _pricingMethodID;

        private string _pricingMethodCode;

        private Nullable<int> _dimension;

        private Nullable<int> _dmdMaterialDefinitionTypeID;
		#endregion


		#region Properties

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRICINGMETHODID")]
        public int PricingMethodID
        {
            get
            {
                return this._pricingMethodID;
            }
            set { this.SetProperty<int>(ref _pricingMethodID, value, "PricingMethodID"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRICINGMETHODCODE")]
        public string PricingMethodCode
        {
            get
            {
                return this._pricingMethodCode;
            }
            set { this.SetProperty<string>(ref _pricingMethodCode, value, "PricingMethodCode"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DIMENSION")]
        public Nullable<int> Dimension
        {
            get
            {
                return this._dimension;
            }
            set { this.SetProperty<Nullable<int>>(ref _dimension, value, "Dimension"); }        
        }

        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDMATERIALDEFINITIONTYPEID")]
        public Nullable<int> DmdMaterialDefinitionTypeID
        {
            get
            {
                return this._dmdMaterialDefinitionTypeID;
            }
            set { this.SetProperty<Nullable<int>>(ref _dmdMaterialDefinitionTypeID, value, "DmdMaterialDefinitionTypeID"); }        
        }

        #endregion

        #region Navigation Properties


        /// <summary>
        /// Holds a DataCollection on new instances and an ObservableCollection on deserialized
        /// ones, so callers should rely only on ICollection members.
        /// </summary>
        [DataMember]
        public virtual ICollection<OptimizingProduct> OptimizingProducts
        {
            get;
            set;
        }

		#endregion
    }
}
