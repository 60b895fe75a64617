/*
 * Holds one purchase-order line as a WCF data contract whose columns all pass through SetProperty
 * from BaseEntityModel. Its specification lines are stored in the Specification column as one XML
 * string of a List<PurchaseOrderSpec>. SpecificationList parses that string on first read and
 * keeps the list cached, and Update writes the cached list back into Specification with the same
 * XmlSerializer type. Callers that change the list must call Update afterwards, because only
 * Specification is a data member and the cached list is never sent over the wire. IsReference =
 * true lets the serializer keep shared references between this detail, its PurchaseOrder and its
 * OptimizingProduct.
 */
using Newtonsoft.Json;
using FENRANIA.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Represents a PurchaseOrderDetail entity.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(OptimizingProduct))]
    [KnownType(typeof(PurchaseOrder))]
    public class PurchaseOrderDetail : BaseEntityModel, IAdvancedEntity
    {

        #region List collections
        /// <summary>
        /// Cache of the parsed Specification XML; null means not yet parsed, and only the
        /// SpecificationList getter fills it.
        /// </summary>
        private List<PurchaseOrderSpec> _specificationList;

        /// <summary>
        /// Lista
        /// </summary>
        public List<PurchaseOrderSpec> SpecificationList
        {
            // Parses at most once per cache reset: later reads return the same list instance, so
            // edits made to it survive until Update copies them into Specification.
            get
            { 
                if (_specificationList == null)
                {
                    // Set before parsing so that a null or empty Specification yields an empty
                    // list. If Deserialize throws on malformed XML, this empty list stays cached,
                    // and later reads return it without trying to parse again.
                    _specificationList = new List<PurchaseOrderSpec>();
                    if (!string.IsNullOrEmpty(this.Specification))
                    {
                        // The serializer type here must match the one used in Update, otherwise
                        // strings written by Update cannot be read back by this getter.
                        System.Xml.Serialization.XmlSerializer mySerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<PurchaseOrderSpec>));
                        _specificationList = (List<PurchaseOrderSpec>)mySerializer.Deserialize(new System.IO.StringReader(this.Specification)); 
                    }
                }
                return _specificationList;
            }
            // Whatever value is assigned is discarded and the cache is only cleared, so the next
            // read parses Specification again. Assigning any value, even null, is how the list
            // picks up a Specification that changed after the cache was filled.
            set
            {
                _specificationList = null;
            }
        }

            

        #endregion List collections

        /// <summary>
        /// Serializes the current list back into Specification. If the list was never read, the
        /// getter first parses Specification, so an untouched detail is simply round-tripped. A
        /// null or empty Specification becomes the XML of an empty list rather than staying empty.
        /// </summary>
        public void Update()
        {
            System.Xml.Serialization.XmlSerializer mySerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<PurchaseOrderSpec>));
            
            using (System.IO.StringWriter myWriter = new System.IO.StringWriter())
            {
                // Reading through SpecificationList rather than the field guarantees that a
                // non-null list is written.
                mySerializer.Serialize(myWriter, this.SpecificationList);
                // Assigning through the property sends the new XML through SetProperty like any
                // other column edit.
                this.Specification = myWriter.ToString();
                myWriter.Close();
            }
        }

        #region Columns

        /// <summary>
        /// Identyfikator pozycji
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PURCHASEORDERDETAILID")] 
		public System.Guid PurchaseOrderDetailID { 
			get { return _purchaseOrderDetailID; }
			set { 
                // Every column setter in this class follows this pattern: the backing field goes
                // by ref to SetProperty with the property name as a string literal, so a rename
                // has to change both.
                this.SetProperty(ref this._purchaseOrderDetailID, value, "PurchaseOrderDetailID");
			}
		}
        private System.Guid _purchaseOrderDetailID;
		/// <summary>
		/// Identyfikator zamowienia
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PURCHASEORDERID")] 
		public System.Guid PurchaseOrderID { 
			get { return _purchaseOrderID; }
			set { 
                this.SetProperty(ref this._purchaseOrderID, value, "PurchaseOrderID");
			}
		}
        private System.Guid _purchaseOrderID;
		/// <summary>
		/// Identyfikator produktu
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="OPTIMIZINGPRODUCTID")] 
		public System.Guid OptimizingProductID { 
			get { return _optimizingProductID; }
			set { 
                this.SetProperty(ref this._optimizingProductID, value, "OptimizingProductID");
			}
		}
        private System.Guid _optimizingProductID;
		/// <summary>
		/// Jednostka miary (operacji)
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="UOMID")] 
		public string UomID { 
			get { return _uomID; }
			set { 
                // Unit code kept as a plain string; nothing in this class checks its value.
                this.SetProperty(ref this._uomID, value, "UomID");
			}
		}
        private string _uomID;
		/// <summary>
		/// Przeliczeniowa ilość jednostek miary (dla specyfikacji)
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="UNITS")] 
		public Nullable<decimal> Units { 
			get { return _units; }
			set { 
                // Nullable, so null (no value set) stays distinct from zero.
                this.SetProperty(ref this._units, value, "Units");
			}
		}
        private Nullable<decimal> _units;
		/// <summary>
		/// Specyfikajca
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="SPECIFICATION")] 
		public string Specification { 
			get { return _specification; }
			set { 
                // Assigning new XML here does not clear _specificationList, so an already cached
                // list keeps returning the old lines until the SpecificationList setter is used.
                this.SetProperty(ref this._specification, value, "Specification");
			}
		}
        private string _specification;
		/// <summary>
		/// Kod
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="OPTIMIZINGPRODUCTCODE")] 
		public string OptimizingProductCode { 
			get { return _optimizingProductCode; }
			set { 
                this.SetProperty(ref this._optimizingProductCode, value, "OptimizingProductCode");
			}
		}
        private string _optimizingProductCode;
		/// <summary>
		/// Nazwa
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="OPTIMIZINGPRODUCTNAME")] 
		public string OptimizingProductName { 
			get { return _optimizingProductName; }
			set { 
                this.SetProperty(ref this._optimizingProductName, value, "OptimizingProductName");
			}
		}
        private string _optimizingProductName;
		/// <summary>
		/// Non-nullable, so an unset price reads as 0 rather than null.
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PRICEPERUNIT")] 
		public decimal PricePerUnit { 
			get { return _pricePerUnit; }
			set { 
                this.SetProperty(ref this._pricePerUnit, value, "PricePerUnit");
			}
		}
        private decimal _pricePerUnit;
		/// <summary>
		/// Schemat produktu optymalizacyjnego
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="OPTIMIZINGPRODUCTSCHEMAID")] 
		public Nullable<System.Guid> OptimizingProductSchemaID { 
			get { return _optimizingProductSchemaID; }
			set { 
                // Nullable Guid, unlike the three identifiers above, so a detail may carry no
                // schema.
                this.SetProperty(ref this._optimizingProductSchemaID, value, "OptimizingProductSchemaID");
			}
		}
        private Nullable<System.Guid> _optimizingProductSchemaID;
		/// <summary>
		/// Atytut listy towarów - Symbol
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PROPERTY1SYMBOL")] 
		public string Property1Symbol { 
			get { return _property1Symbol; }
			set { 
                // The five symbol properties and the five value properties are independent
                // strings; no code in this class ties a symbol to a value or checks either.
                this.SetProperty(ref this._property1Symbol, value, "Property1Symbol");
			}
		}
        private string _property1Symbol;
		/// <summary>
		/// Atytut listy towarów - Symbol
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PROPERTY2SYMBOL")] 
		public string Property2Symbol { 
			get { return _property2Symbol; }
			set { 
                this.SetProperty(ref this._property2Symbol, value, "Property2Symbol");
			}
		}
        private string _property2Symbol;
		/// <summary>
		/// Atytut listy towarów - Symbol
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PROPERTY3SYMBOL")] 
		public string Property3Symbol { 
			get { return _property3Symbol; }
			set { 
                this.SetProperty(ref this._property3Symbol, value, "Property3Symbol");
			}
		}
        private string _property3Symbol;
		/// <summary>
		/// Atytut listy towarów - Symbol
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PROPERTY4SYMBOL")] 
		public string Property4Symbol { 
			get { return _property4Symbol; }
			set { 
                this.SetProperty(ref this._property4Symbol, value, "Property4Symbol");
			}
		}
        private string _property4Symbol;
		/// <summary>
		/// Atytut listy towarów - Symbol
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PROPERTY5SYMBOL")] 
		public string Property5Symbol { 
			get { return _property5Symbol; }
			set { 
                this.SetProperty(ref this._property5Symbol, value, "Property5Symbol");
			}
		}
        private string _property5Symbol;
		/// <summary>
		/// Atytut listy towarów - Wartość
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PROPERTY1VALUE")] 
		public string Property1Value { 
			get { return _property1Value; }
			set { 
                this.SetProperty(ref this._property1Value, value, "Property1Value");
			}
		}
        private string _property1Value;
		/// <summary>
		/// Atytut listy towarów - Wartość
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PROPERTY2VALUE")] 
		public string Property2Value { 
			get { return _property2Value; }
			set { 
                this.SetProperty(ref this._property2Value, value, "Property2Value");
			}
		}
        private string _property2Value;
		/// <summary>
		/// Atytut listy towarów - Wartość
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PROPERTY3VALUE")] 
		public string Property3Value { 
			get { return _property3Value; }
			set { 
                this.SetProperty(ref this._property3Value, value, "Property3Value");
			}
		}
        private string _property3Value;
		/// <summary>
		/// Atytut listy towarów - Wartość
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PROPERTY4VALUE")] 
		public string Property4Value { 
			get { return _property4Value; }
			set { 
                this.SetProperty(ref this._property4Value, value, "Property4Value");
			}
		}
        private string _property4Value;
		/// <summary>
		/// Atytut listy towarów - Wartość
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof (DataTranslation), Name="PROPERTY5VALUE")] 
		public string Property5Value { 
			get { return _property5Value; }
			set { 
                this.SetProperty(ref this._property5Value, value, "Property5Value");
			}
		}
        private string _property5Value;
		#endregion Columns

		#region Navigation Properties
		
		/// <summary>
        /// Obiekt spf containera: OptimizingProduct (optimizing_product).<br />
        /// FK FK_SCMEL_PURCHASEORDERDETAIL_SCOBIOOP: optimizing_product (1) ---&lt;' purchase_order_detail (0..N). 
        /// </summary>
        [DataMember]
        public virtual OptimizingProduct OptimizingProduct { get; set; }

        /// <summary>
        /// Obiekt spf containera: PurchaseOrder (purchase_order).<br />
        /// FK FK_SCMEL_PURCHASEORDERDETAIL_SCOBIOPUR: purchase_order (1) ---&lt;' purchase_order_detail (0..N). 
        /// </summary>
        [DataMember]
        public virtual PurchaseOrder PurchaseOrder { get; set; }

		
		#endregion Navigation Properties
	}
}
