/*
 * Carries the rows of two stored-procedure results, outlines and their layers, as WCF data
 * contracts, plus what a layer needs to draw itself. An outline holds its layers in DmdLayers, and
 * each layer can point back through Outline, which forms a cycle that DataContract serialization
 * with IsReference = true can carry. Both drawing properties of a layer build a PrnDrawings from
 * Outline.DmdOutline, OutlineLayer and the drawing size, then render the layer's own
 * OutlineDataXML, so Outline must be set before either is read. The two classes repeat the same
 * outline columns without sharing a base, and each object keeps its own values.
 */
using Newtonsoft.Json;
using FENRANIA.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Represents a ps_PrnDrariRoOfferOutlineLayers_Result entity.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ps_PrnDrariRoOfferOutlineLayers_Result : BaseEntityModel
    {

        #region List collections

        /// <summary>
        /// Kolecja 
        /// </summary>
        [DataMember]
        public List<ps_PrnDrariRoOfferLayerSpec_Result> DmdSpecification { get; set; }

        /// <summary>
        /// Back reference to the owning outline. The drawing getters dereference it, so reading
        /// them while this is null throws NullReferenceException.
        /// </summary>
        [DataMember]
        public ps_PrnDrariRoOfferOutlines_Result Outline { get; set; }

        /// <summary>
        /// Passed unchanged to PrnDrawings as OutlineLayerField for both drawings; nothing here
        /// checks it for null.
        /// </summary>
        [DataMember]
        public DmdOutlinesLayer OutlineLayer { get; set; }

        /// <summary>
        /// A double, while the columns below use decimal, so mixing them needs an explicit
        /// conversion; nothing in this class computes it.
        /// </summary>
        [DataMember]
        public double LayerMaterialQty { get; set; }

        /// <summary>
        /// Unit text for LayerMaterialQty; the two are set independently.
        /// </summary>
        [DataMember]
        public String LayerMaterialUom { get; set; }

        /// <summary>
        /// Uses a plain backing field instead of SetProperty, so changes here skip the base-class
        /// path that the column properties use. Its value is the first PrnDrawings constructor
        /// argument on every drawing read.
        /// </summary>
        [DataMember]
        public int DrawingWidth {
            get
            {
                return drawingWidth;
            }
            set
            {
                this.drawingWidth = value;
            }
        }

        /// <summary>
        /// Second PrnDrawings constructor argument. Nothing is cached, so a change here affects
        /// only drawings read afterwards.
        /// </summary>
        [DataMember]
        public int DrawingHeight {
            get
            {
                return drawingHeight;
            }
            set
            {
                this.drawingHeight = value;
            }
        }

        /// <summary>
        /// Renders the layer with sheets drawn (first DrawOutline argument true) on every read,
        /// using OutlineDataXML as the shape. Each read allocates a new Bitmap that the caller owns
        /// and should dispose. The private setter ignores any value, so the serialized value is computed on
        /// the sending side only.
        /// </summary>
        [DataMember]
        public System.Drawing.Bitmap OutlineDrawing
        {
            get
            {
                // A new PrnDrawings is built on each read, so changes to the size, Outline or
                // OutlineDataXML show up on the next read. The true argument selects the variant
                // with sheets.
                return new PrnDrawings(DrawingWidth, DrawingHeight) { OutlineField = Outline.DmdOutline, OutlineLayerField = OutlineLayer }.DrawOutline(true, this.OutlineDataXML);
            }
            private set { }
        }

        /// <summary>
        /// Same render as OutlineDrawing, but with false as the first DrawOutline argument, which
        /// leaves the sheets out. It also allocates a new Bitmap on every read, and the caller
        /// should dispose it.
        /// </summary>
        [DataMember]
        public System.Drawing.Bitmap OutlineDrawingWOSheets
        {
            get
            {
                // Serializing one layer reads both bitmap properties, so each serialization
                // renders the layer twice at DrawingWidth by DrawingHeight.
                return new PrnDrawings(DrawingWidth, DrawingHeight) { OutlineField = Outline.DmdOutline, OutlineLayerField = OutlineLayer }.DrawOutline(false, this.OutlineDataXML);
            }
            // The empty setter lets the data member be written during deserialization. The
            // received bitmap is dropped, and any later read renders again from the local fields.
            private set { }
        }
        #endregion List collections
        #region Columns
        /// <summary>
        /// Defaults of 1550 for the width and 730 for the height. DataContract deserialization
        /// skips field initializers, but both sizes are data members, so the sender's values are
        /// restored instead.
        /// </summary>
        private int drawingWidth = 1550;
        private int drawingHeight = 730;


        /// <summary>
        /// Obiekt
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="DMDOBJECTID")]
        public System.Guid DmdObjectID {
            // The columns from here on follow one pattern: a backing field goes by ref to
            // SetProperty with the property name as a string literal, so a rename has to change
            // both.
            get { return _dmdObjectID; }
            set {
                this.SetProperty(ref this._dmdObjectID, value, "DmdObjectID");
			}
		}
        private System.Guid _dmdObjectID;
		/// <summary>
		/// Obrys obiektu warstwy
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="DMDOUTLINEID")]
        public System.Guid DmdOutlineID {
            get { return _dmdOutlineID; }
            set {
                this.SetProperty(ref this._dmdOutlineID, value, "DmdOutlineID");
			}
		}
        private System.Guid _dmdOutlineID;
		/// <summary>
		/// Obrys(XML)
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="OUTLINEDATAXML")]
        public string OutlineDataXML {
            // This layer's shape data, passed as the second DrawOutline argument by both drawing
            // getters. This class does not parse or validate the XML itself.
            get { return _outlineDataXML; }
            set {
                this.SetProperty(ref this._outlineDataXML, value, "OutlineDataXML");
			}
		}
        private string _outlineDataXML;
		/// <summary>
		/// Kąt obrysu warstwy
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="ANGLE")]
        public decimal Angle {
            // Not passed to PrnDrawings by the drawing getters here, which use only the size,
            // Outline.DmdOutline, OutlineLayer and OutlineDataXML.
            get { return _angle; }
            set {
                this.SetProperty(ref this._angle, value, "Angle");
			}
		}
        private decimal _angle;
		/// <summary>
		/// Nazwa obrysu
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="OUTLINENAME")]
        public string OutlineName {
            get { return _outlineName; }
            set {
                this.SetProperty(ref this._outlineName, value, "OutlineName");
			}
		}
        private string _outlineName;
		/// <summary>
		/// Przesunięcie X 
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="OFFSETX")]
        public decimal OffsetX {
            // Like Angle, OffsetX and OffsetY are decimals that the drawing getters here never
            // pass on; LayerOffsetX and LayerOffsetY below are separate nullable ints.
            get { return _offsetX; }
            set {
                this.SetProperty(ref this._offsetX, value, "OffsetX");
			}
		}
        private decimal _offsetX;
		/// <summary>
		/// Przesunięcie Y
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="OFFSETY")]
        public decimal OffsetY {
            get { return _offsetY; }
            set {
                this.SetProperty(ref this._offsetY, value, "OffsetY");
			}
		}
        private decimal _offsetY;
		/// <summary>
		/// Opis
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="OUTLINEDESCRIPTION")]
        public string OutlineDescription {
            get { return _outlineDescription; }
            set {
                this.SetProperty(ref this._outlineDescription, value, "OutlineDescription");
			}
		}
        private string _outlineDescription;
		/// <summary>
		/// Obrys bazowy
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="OUTLINENAME1")]
        public string OutlineName1 {
            get { return _outlineName1; }
            set {
                this.SetProperty(ref this._outlineName1, value, "OutlineName1");
			}
		}
        private string _outlineName1;
		/// <summary>
		/// Na rzutowaniu
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="ONPROJECTION")]
        public bool OnProjection {
            // Plain bool, so a row with no value set reads as false.
            get { return _onProjection; }
            set {
                this.SetProperty(ref this._onProjection, value, "OnProjection");
			}
		}
        private bool _onProjection;
		/// <summary>
		/// ID
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="DMDOUTLINESLAYERID")]
        public int DmdOutlinesLayerID {
            // An int key, unlike the Guid identifiers above.
            get { return _dmdOutlinesLayerID; }
            set {
                this.SetProperty(ref this._dmdOutlinesLayerID, value, "DmdOutlinesLayerID");
			}
		}
        private int _dmdOutlinesLayerID;
		/// <summary>
		/// Kalibracja(json)
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="CALIBRATIONDEF")]
        public string CalibrationDef {
            // JSON kept as a raw string. Nothing in this class parses it, so malformed content
            // only surfaces where it is read.
            get { return _calibrationDef; }
            set {
                this.SetProperty(ref this._calibrationDef, value, "CalibrationDef");
			}
		}
        private string _calibrationDef;
		/// <summary>
		/// Numer warstwy
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="LAYERNO")]
        public Nullable<int> LayerNo {
            // Nullable layer number; null means the row carried no number.
            get { return _layerNo; }
            set {
                this.SetProperty(ref this._layerNo, value, "LayerNo");
			}
		}
        private Nullable<int> _layerNo;
		/// <summary>
		/// Optymalizacyjny
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="OPTIMIZATIONPRODUCTID")]
        public System.Guid OptimizationProductID {
            get { return _optimizationProductID; }
            set {
                this.SetProperty(ref this._optimizationProductID, value, "OptimizationProductID");
			}
		}
        private System.Guid _optimizationProductID;
		/// <summary>
		/// Wyniki
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="RESULTS")]
        public string Results {
            // Raw results string, stored and sent as is; nothing here parses it.
            get { return _results; }
            set {
                this.SetProperty(ref this._results, value, "Results");
			}
		}
        private string _results;
		/// <summary>
		/// Parametry XML lokalizacji
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="LOCATIONPARAMS")]
        public string LocationParams {
            // Raw XML string, not parsed in this class.
            get { return _locationParams; }
            set {
                this.SetProperty(ref this._locationParams, value, "LocationParams");
			}
		}
        private string _locationParams;
		/// <summary>
		/// Symbol definicji materiału
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="MATERIALDEFINITIONCODE")]
        public string MaterialDefinitionCode {
            get { return _materialDefinitionCode; }
            set {
                this.SetProperty(ref this._materialDefinitionCode, value, "MaterialDefinitionCode");
			}
		}
        private string _materialDefinitionCode;
		/// <summary>
		/// Typ definicji materiału
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="DMDMATERIALDEFINITIONTYPEID")]
        public Nullable<int> DmdMaterialDefinitionTypeID {
            get { return _dmdMaterialDefinitionTypeID; }
            set {
                this.SetProperty(ref this._dmdMaterialDefinitionTypeID, value, "DmdMaterialDefinitionTypeID");
			}
		}
        private Nullable<int> _dmdMaterialDefinitionTypeID;
		/// <summary>
		/// Materiał systemowy
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="DMDMATERIALSYSTEMID")]
        public Nullable<int> DmdMaterialSystemID {
            get { return _dmdMaterialSystemID; }
            set {
                this.SetProperty(ref this._dmdMaterialSystemID, value, "DmdMaterialSystemID");
			}
		}
        private Nullable<int> _dmdMaterialSystemID;
		/// <summary>
		/// Kod produktu optymalizacyjnego
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="OPTIMIZINGPRODUCTCODE")]
        public string OptimizingProductCode {
            // Shares its column name with PurchaseOrderDetail.OptimizingProductCode, but this
            // class keeps no reference tying the two together.
            get { return _optimizingProductCode; }
            set {
                this.SetProperty(ref this._optimizingProductCode, value, "OptimizingProductCode");
			}
		}
        private string _optimizingProductCode;
		/// <summary>
		/// Opis
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="OPTIMIZINGPRODUCTDESCRIPTION")]
        public string OptimizingProductDescription {
            get { return _optimizingProductDescription; }
            set {
                this.SetProperty(ref this._optimizingProductDescription, value, "OptimizingProductDescription");
			}
		}
        private string _optimizingProductDescription;
		/// <summary>
		/// Nazwa
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="OPTIMIZINGPRODUCTNAME")]
        public string OptimizingProductName {
            get { return _optimizingProductName; }
            set {
                this.SetProperty(ref this._optimizingProductName, value, "OptimizingProductName");
			}
		}
        private string _optimizingProductName;
		/// <summary>
		/// Wymiarowanie
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="DIMENSIONING")]
        public Nullable<int> Dimensioning {
            get { return _dimensioning; }
            set {
                this.SetProperty(ref this._dimensioning, value, "Dimensioning");
			}
		}
        private Nullable<int> _dimensioning;
		/// <summary>
		/// Identyfikator firmy
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="COMPANYID")]
        public Nullable<int> CompanyID {
            // Nullable company key; null is allowed and not checked here.
            get { return _companyID; }
            set {
                this.SetProperty(ref this._companyID, value, "CompanyID");
			}
		}
        private Nullable<int> _companyID;
		/// <summary>
		/// Przesunięcie warstwy X
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="LAYEROFFSETX")]
        public Nullable<int> LayerOffsetX {
            // Nullable ints, separate from the decimal OffsetX and OffsetY above; the drawing
            // getters pass neither pair to PrnDrawings.
            get { return _layerOffsetX; }
            set {
                this.SetProperty(ref this._layerOffsetX, value, "LayerOffsetX");
			}
		}
        private Nullable<int> _layerOffsetX;
		/// <summary>
		/// Przesunięcie warstwy Y
		/// </summary>
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name="LAYEROFFSETY")]
        public Nullable<int> LayerOffsetY {
            get { return _layerOffsetY; }
            set {
                this.SetProperty(ref this._layerOffsetY, value, "LayerOffsetY");
			}
		}
        private Nullable<int> _layerOffsetY;
		#endregion Columns
    }


    /// <summary>
    /// Represents a ps_PrnDrariRoOfferOutlines_Result entity.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ps_PrnDrariRoOfferOutlines_Result : BaseEntityModel
    {
        /// <summary>
        /// Kolecja 
        /// </summary>
        [DataMember]
        public List<ps_PrnDrariRoOfferOutlineLayers_Result> DmdLayers { get; set; }

        /// <summary>
        /// Becomes OutlineField in PrnDrawings for every layer whose Outline points here, so all
        /// those layers draw against this one object.
        /// </summary>
        [DataMember]
        public DmdOutline DmdOutline { get; set; }

        /// <summary>
        /// Area kept as a string rather than a number; nothing here computes it from the outline
        /// XML.
        /// </summary>
        [DataMember]
        public String OutlineArea { get; set; }

        /// <summary>
        /// Circuit kept as a string like OutlineArea, and likewise not computed here.
        /// </summary>
        [DataMember]
        public String OutlineCircuit { get; set; }

        /// <summary>
        /// Obiekt
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOBJECTID")]
        public System.Guid DmdObjectID
        {
            // These columns mirror the layer class field for field but are separate copies, so
            // setting a value on the outline does not change any of its layers.
            get { return _dmdObjectID; }
            set
            {
                this.SetProperty(ref this._dmdObjectID, value, "DmdObjectID");
            }
        }
        private System.Guid _dmdObjectID;
        /// <summary>
        /// Obrys obiektu warstwy
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "DMDOUTLINEID")]
        public System.Guid DmdOutlineID
        {
            get { return _dmdOutlineID; }
            set
            {
                this.SetProperty(ref this._dmdOutlineID, value, "DmdOutlineID");
            }
        }
        private System.Guid _dmdOutlineID;
        /// <summary>
        /// Obrys(XML)
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OUTLINEDATAXML")]
        public string OutlineDataXML
        {
            // This outline's own shape XML. Layer drawings render each layer's own OutlineDataXML
            // instead, so changing this value does not alter them.
            get { return _outlineDataXML; }
            set
            {
                this.SetProperty(ref this._outlineDataXML, value, "OutlineDataXML");
            }
        }
        private string _outlineDataXML;
        /// <summary>
        /// Kąt obrysu warstwy
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ANGLE")]
        public decimal Angle
        {
            get { return _angle; }
            set
            {
                this.SetProperty(ref this._angle, value, "Angle");
            }
        }
        private decimal _angle;
        /// <summary>
        /// Nazwa obrysu
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OUTLINENAME")]
        public string OutlineName
        {
            get { return _outlineName; }
            set
            {
                this.SetProperty(ref this._outlineName, value, "OutlineName");
            }
        }
        private string _outlineName;
        /// <summary>
        /// Przesunięcie X 
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFSETX")]
        public decimal OffsetX
        {
            get { return _offsetX; }
            set
            {
                this.SetProperty(ref this._offsetX, value, "OffsetX");
            }
        }
        private decimal _offsetX;
        /// <summary>
        /// Przesunięcie Y
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OFFSETY")]
        public decimal OffsetY
        {
            get { return _offsetY; }
            set
            {
                this.SetProperty(ref this._offsetY, value, "OffsetY");
            }
        }
        private decimal _offsetY;
        /// <summary>
        /// Opis
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OUTLINEDESCRIPTION")]
        public string OutlineDescription
        {
            get { return _outlineDescription; }
            set
            {
                this.SetProperty(ref this._outlineDescription, value, "OutlineDescription");
            }
        }
        private string _outlineDescription;
        /// <summary>
        /// Obrys bazowy
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "OUTLINENAME1")]
        public string OutlineName1
        {
            get { return _outlineName1; }
            set
            {
                this.SetProperty(ref this._outlineName1, value, "OutlineName1");
            }
        }
        private string _outlineName1;
        /// <summary>
        /// Na rzutowaniu
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "ONPROJECTION")]
        public bool OnProjection
        {
            get { return _onProjection; }
            set
            {
                this.SetProperty(ref this._onProjection, value, "OnProjection");
            }
        }
        private bool _onProjection;
        /// <summary>
        /// Lista przęseł X (wersja stringowa)
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "BANDSX")]
        public string BandsX
        {
            // String form of the X band list; nothing in this class splits or parses it, and
            // BandsY is handled the same way.
            get { return _bandsX; }
            set
            {
                this.SetProperty(ref this._bandsX, value, "BandsX");
            }
        }
        private string _bandsX;
        /// <summary>
        /// Lista przęseł Y (wersja stringowa)
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "BANDSY")]
        public string BandsY
        {
            get { return _bandsY; }
            set
            {
                this.SetProperty(ref this._bandsY, value, "BandsY");
            }
        }
        private string _bandsY;
        /// <summary>
        /// Spadek (per mile)
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SLOPE")]
        public Nullable<decimal> Slope
        {
            // Nullable; null means no slope is stored.
            get { return _slope; }
            set
            {
                this.SetProperty(ref this._slope, value, "Slope");
            }
        }
        private Nullable<decimal> _slope;
        /// <summary>
        /// Typ spadku (per mile / per foot)
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "SLOPETYPE")]
        public Nullable<int> SlopeType
        {
            // Nullable int code whose values are not interpreted anywhere in this class.
            get { return _slopeType; }
            set
            {
                this.SetProperty(ref this._slopeType, value, "SlopeType");
            }
        }
        private Nullable<int> _slopeType;
    }
}
