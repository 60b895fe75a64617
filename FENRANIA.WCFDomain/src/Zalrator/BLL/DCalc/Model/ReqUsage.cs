/*
 * Represents one placement of a required item on a roof outline layer: its position, the Usage
 * amount of the item it consumes, and a pattern. The item is not stored but resolved on each read
 * of ReqTransportRef, from OutlineLayer up to the object's material and into that material's
 * ResultsSheetList, keyed by ReqGroupedTransportID under GroupingLength rounding and by
 * ReqTransportID otherwise. Most display members then switch on the item's ReqType string to
 * choose alternation counts, module rows, labels and resizability, while drawing and tooltip calls
 * pass this usage to ReqItemFactory. These members dereference OutlineLayer and ReqTransportRef
 * without checks, so they need a layer whose material holds the matching item.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Data.Services;
using System.Data.Services.Common;
using Zalrator.BLL.DCalc.Enumeration;
using System.Collections.Generic;
using Zalrator.BLL.DCalc.Model;
using FENRANIA.Localization;
using FENRANIA.WCFDomain.Helpers;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IgnoreProperties keeps the layer, graphic and item back-references out of WCF Data Services
    /// output, and DataServiceKey names the key property that service uses.
    /// </summary>
    [IgnoreProperties("OutlineLayer", "GraphicRef", "ReqTransportRef")]
    [DataServiceKey("OfferVariantNumber")]
    [DataContract(IsReference = true)]
    public class ReqUsage : BaseEntityModel
	{
        #region members
        private DmdOutlinesLayer outlineLayer;
        private object graphicRef;
        private int _reqTransportID;
        private double _positionX;
        private double _positionY;
        private double _usage;
        private string _pattern;

        [DataMember]
        [XmlIgnore]
        public DmdOutlinesLayer OutlineLayer
        {
            get { return outlineLayer; }
            set { outlineLayer = value; }
        }

        [IgnoreDataMember]
        [XmlIgnore]
        public object GraphicRef
        {
            get { return graphicRef; }
            set { graphicRef = value; }
        }

		[IgnoreDataMember]
		[XmlIgnore]
		public int AlternationDiff
		{
			get
			{
				int diff = 0;
				// Only layers with a positive AlternationJoin shift bands, and only even band
				// numbers get the shift: with join 30, band 4 returns 30 while bands 3 and 0
				// return 0.
				if (this.OutlineLayer != null && this.OutlineLayer.AlternationJoin > 0)
				{
					int numerPasma = this.OutlineLayer.BandNumber(this);
					if (numerPasma > 0 && numerPasma % 2 == 0)
					{
						diff = this.OutlineLayer.AlternationJoin;
					}
				}

				return diff;
			}
		}

        public void RaiseChange()
        {
			OnPropertyChanged("GraphicRef");
			OnPropertyChanged("ReqTransportRef");
		}

        #endregion
        [IgnoreDataMember]
        [XmlIgnore]
        public int XAlternates
        {
            get
            {
				// Sheet M counts waves across the used amount: Usage 0.5 with WAVES_COUNT 7 gives
				// 3.5, which Convert.ToInt16 rounds half to even to 4, throwing OverflowException
				// beyond the Int16 range. Sheet T and P always report 5, every other type 1.
				string reqtype = this.ReqTransportRef.ReqType;
				switch (reqtype)
				{
                    case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetM":
                        int sfalowanie = Convert.ToInt32(this.OutlineLayer.OutlineLayerCalibrationDefByName("WAVES_COUNT").CalibrationParamValue);
                        return Convert.ToInt16(this.Usage * sfalowanie);
                    case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetT":
                        return 5;
                    case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetP":
                        return 5;
                    default:
                        return 1;
                }				
			}
        }

		[IgnoreDataMember]
		[XmlIgnore]
		public int YAlternates
		{
			get
			{
				string reqtype = this.ReqTransportRef.ReqType;
				switch (reqtype)
				{
					// Sheet M uses MODULES_COUNT when the layer defines it and otherwise breaks
					// out to the final return of 1; sheet T asks ReqItemSheetT for its module
					// count.
					case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetM":
						if (this.OutlineLayer.OutlineLayerCalibrationDefExists("MODULES_COUNT"))
						{
							return Convert.ToInt32((this.OutlineLayer.OutlineLayerCalibrationDefByName("MODULES_COUNT").CalibrationParamValue));
						}
						break;
					case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetT":
						return ReqItemSheetT.ModulesCount(this);
					default:
						return 1;
				}
				return 1;
			}
		}



		[IgnoreDataMember]
		[XmlIgnore]
		public List<double> YAlternateRows
		{
			get
			{
				// Only sheet T with a MODULE_LENGTH setting produces rows, one per module, each a
				// module length beyond the last starting from PositionY: PositionY 100, length 350
				// and three modules give 450, 800, 1150. YAlternates is re-read on every loop
				// test; all other cases return an empty list.
				List<double> rows = new List<double>();
				string reqtype = this.ReqTransportRef.ReqType;
				switch (reqtype)
				{
					case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetT":
						if (this.OutlineLayer.OutlineLayerCalibrationDefExists("MODULE_LENGTH"))
						{
							int moduleLength = Convert.ToInt32((this.OutlineLayer.OutlineLayerCalibrationDefByName("MODULE_LENGTH").CalibrationParamValue));
							double rowy = this.PositionY;
							for (int i = 0; i < this.YAlternates; i++)
							{
								rowy += moduleLength;
								rows.Add(rowy);
							}
						}
						return rows;
					default:
						return rows;
				}				
			}
		}



		[IgnoreDataMember]
		[XmlIgnore]
		public bool VerticalResizable
		{
			get
			{
				string reqtype = this.ReqTransportRef.ReqType;
				switch (reqtype)
				{
					case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetT":
					case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetP":
						return true;
					default:
						return false;
				}
			}
		}


		public string ReqItemFormattedLabel(double? length, string uomID, string measureSystem)
		{
			// A null length is treated as 0 and formatted by MeasureSystemConverts before the type
			// switch picks the text. Insulation rolls and panels are labelled only when partial
			// (Usage below 1), with item ID, tag and rounded height or length; soffits always get
			// ID and rounded length, computed through ReqItemInsulRoll.
			double len = length.HasValue ? (double)length : 0;
			string showlen= MeasureSystemConverts.ConvertFromMMFormated(measureSystem,  uomID, len);
			string type = this.ReqTransportRef.ReqType;
			switch (type)
			{
				case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetM":
					return this.OutlineLayer.SheetPartID(this);
				case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetT":
					return string.Format("{0} M:{1}", showlen, ReqItemSheetT.ModulesCount(len, (double)this.OutlineLayer.ModuleLength, (double)this.OutlineLayer.OverlapLenth));
				case "Zalrator.BLL.DCalc.Enumeration.RqItemTile":
					return string.Empty;
				case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulRoll":
					return this.Usage < 1 ? string.Format("ID:{0}\n{1}{2}", this.ReqTransportRef.ReqTransportID, this.ReqTransportRef.TagOrientation, Math.Round(ReqItemInsulRoll.HeightOrLength(this))) : string.Empty;
				case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulPanel":
					return this.Usage < 1 ? string.Format("ID:{0}\n{1}{2}", this.ReqTransportRef.ReqTransportID, this.ReqTransportRef.TagOrientation, Math.Round(ReqItemInsulPanel.HeightOrLength(this))) : string.Empty;
				case "Zalrator.BLL.DCalc.Enumeration.ReqItemGutterC":
					return string.Empty;
				case "Zalrator.BLL.DCalc.Enumeration.ReqItemGutter":
				case "Zalrator.BLL.DCalc.Enumeration.ReqItemFlashing":
					// Partial gutters and flashings show their amount as a percentage after the
					// product code, so Usage 0.25 prints 25%; whole pieces show the code followed
					// by a trailing space.
					string percent = this.Usage < 1 ? string.Format("{0}%", this.Usage * 100D) : string.Empty;
					return string.Format("{0} {1}", this.ReqTransportRef.DmdObjectMaterialsRef.OptimizingProduct.OptimizingProductCode, percent);
				case "Zalrator.BLL.DCalc.Enumeration.ReqItemSoffit":
					return string.Format("ID:{0}\n{1}", this.ReqTransportRef.ReqTransportID, Math.Round(ReqItemInsulRoll.HeightOrLength(this)));
				default:
					return string.Format("{0}", showlen);
			}
		}

		[IgnoreDataMember]
		[XmlIgnore]
		public string Line1
		{
			get
			{
				// Sheet M shows its part ID, tiles and PV panels show nothing, and every other
				// type shows the item's Height.
				string type = this.ReqTransportRef.ReqType;
				switch (type)
				{
					case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetM":
						return this.OutlineLayer.SheetPartID(this);
					case "Zalrator.BLL.DCalc.Enumeration.RqItemTile":
					case "Zalrator.BLL.DCalc.Enumeration.ReqItemPvPanel":
						return string.Empty;
					default:
						return string.Format("{0}", this.ReqTransportRef.Height);
				}
			}
		}

		/// <summary>
		/// Read by ReqTransportRef in place of ReqTransportID when the material rounds by
		/// GroupingLength.
		/// </summary>
		[DataMember]
		public int ReqGroupedTransportID { get; set; }

		[IgnoreDataMember]
		[XmlIgnore]
		public string Line2
		{
			get
			{
				// Every type other than sheet T returns the literal text {0}, unformatted.
				string type = this.ReqTransportRef.ReqType;
				switch (type)
				{
					case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetT":
						return "M:" + ReqItemSheetT.ModulesCount(this).ToString();
					default:
						return "{0}";
				}
			}
		}

		[IgnoreDataMember]
		[XmlIgnore]
		public ReqTransport ReqTransportRef
		{
			get
			{
				// Resolved on each read, not cached: null without a layer or when no material is
				// found for it; FirstOrDefault gives null when no item has the key and the first
				// one when several share it.
				if (this.outlineLayer==null)
				{
					return null;
				}
				DmdObjectMaterial dmdObjMat = outlineLayer.DmdOutline.DmdObject.DmdObjectMaterialByID(outlineLayer);
				if (dmdObjMat != null)
				{
					if (dmdObjMat.MaterialRoundingMethod.Key == DimensionRoundingMethod.GroupingLength)
					{
						return dmdObjMat.ResultsSheetList.Where(p => p.ReqTransportID == this.ReqGroupedTransportID).FirstOrDefault();
					}
					else
					{
						return dmdObjMat.ResultsSheetList.Where(p => p.ReqTransportID == this.ReqTransportID).FirstOrDefault();
					}
				}

				return null;
			}
		}

		public List<ReqUsage> GetNeightbouringReqUsageShortSides()
		{
			List<ReqUsage> neightbouringReqItemShortSides = new List<ReqUsage>();
			// In the X1Axis plane, short-side neighbours share this X and meet it end to end with
			// the layer's overlap: with overlap 150, this at Y 1000 and height 2000 matches an
			// item at Y 2850, and one at Y 0 with height 1150 reaches 1000. Positions are compared
			// for exact equality; any other plane swaps X and Y.
			if (outlineLayer.RoofingAssemblyPlane == RoofingAssemblyPlane.X1Axis)
			{
				neightbouringReqItemShortSides = OutlineLayer.ResultsList.Where(p => (p.PositionX == this.PositionX) && ((p.PositionY + p.ReqTransportRef.Height - OutlineLayer.OverlapLenth == this.PositionY) || (p.PositionY == PositionY + ReqTransportRef.Height - OutlineLayer.OverlapLenth))).ToList();
			}
			else
			{
				neightbouringReqItemShortSides = OutlineLayer.ResultsList.Where(p => (p.PositionY == this.PositionY) && ((p.PositionX + p.ReqTransportRef.Height - OutlineLayer.OverlapLenth ==this.PositionX) || (p.PositionX == PositionX + ReqTransportRef.Height- OutlineLayer.OverlapLenth))).ToList();
			}

			return neightbouringReqItemShortSides;
		}

		public List<ReqUsage> GetNeighbouringReqUsageLongSides()
		{
			List<ReqUsage> neightbouringReqItemShortSides = new List<ReqUsage>();
			// Long-side neighbours touch this item's side edge, X plus Width, from either
			// direction and overlap it along Y with strict bounds: this at X 0, width 1000, Y 0 to
			// 2000 accepts an item at X 1000 starting at Y 1999 but not at Y 2000. Other planes
			// swap the axes.
			if (outlineLayer.RoofingAssemblyPlane == RoofingAssemblyPlane.X1Axis)
			{
				neightbouringReqItemShortSides = OutlineLayer.ResultsList.Where(p => (p.PositionX + p.ReqTransportRef.Width == this.PositionX || p.PositionX == PositionX + ReqTransportRef.Width) && (p.PositionY < PositionY + ReqTransportRef.Height && p.PositionY + p.ReqTransportRef.Height > PositionY)).ToList();
			}
			else
			{
				neightbouringReqItemShortSides = OutlineLayer.ResultsList.Where(p => (p.PositionY + p.ReqTransportRef.Width == this.PositionY || p.PositionY == PositionY + ReqTransportRef.Width) && (p.PositionX < PositionX + ReqTransportRef.Height && p.PositionX + p.ReqTransportRef.Height > PositionX)).ToList();
			}

			return neightbouringReqItemShortSides;
		}

        public override string ToString()
        {
            return ReqItemFactory.SheetTooltip(this);
        }

        public System.Windows.Point[] PatternPoints() { return ReqItemFactory.PatternPoints(this); }

        public bool PolygonDrawing() { return ReqItemFactory.PolygonDrawing(this); }

        public bool IsSheetCaption() { return ReqItemFactory.IsSheetCaption(this); }

        public string SheetCaption() { return ReqItemFactory.SheetCaption(this); }

        /// <summary>
        /// The ReqType values of ReqTransport, one per ReqItem class, as that class stamps them.
        /// </summary>
        public static class C
        {
            /// <summary>
            /// Being const, each value is fixed at compile time from the matching class's
            /// ConstReqType, so it can serve as a case label.
            /// </summary>
            public const string ReqSheetT = ReqItemSheetT.ConstReqType, ReqSheetP = ReqItemSheetP.ConstReqType, ReqSheetM = ReqItemSheetM.ConstReqType,
                ReqInsulPanel = ReqItemInsulPanel.ConstReqType, ReqInsulRoll = ReqItemInsulRoll.ConstReqType, ReqTile = ReqItemTile.ConstReqType,
                ReqDiamond = ReqItemDiamond.ConstReqType, ReqFlashing = ReqItemFlashing.ConstReqType, ReqSoffit = ReqItemSoffit.ConstReqType,
                ReqAcc = ReqItemAccessory.ConstReqType, ReqCorner = ReqItemCorner.ConstReqType, ReqGutter = ReqItemGutter.ConstReqType,
                ReqGutterC = ReqItemGutterC.ConstReqType, ReqPvAcc = ReqItemPvAcc.ConstReqType, ReqPvPanel = ReqItemPvPanel.ConstReqType,
                ReqPvRail = ReqItemPvRail.ConstReqType;
        }

		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "REQTRANSPORTID")]
		public int ReqTransportID
		{
			get { return  _reqTransportID; }
			set { this.SetProperty(ref  _reqTransportID, value); }
		}

		/// <summary>
		/// Neighbour searches compare positions with exact double equality, so adjoining positions
		/// must be produced identically to match.
		/// </summary>
		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "POSITIONX")]
		public double PositionX
		{
			get { return  _positionX; }
			set { this.SetProperty(ref  _positionX, value); }
		}

		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "POSITIONY")]
		public double PositionY
		{
			get { return  _positionY; }
			set { this.SetProperty(ref  _positionY, value); }
		}

		/// <summary>
		/// Values below 1 mark partial pieces in labels, and ReqTransport sums these amounts into
		/// its quantity.
		/// </summary>
		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "USAGE")]
		public double Usage
		{
			get { return  _usage; }
			set { this.SetProperty(ref  _usage, value); }
		}

		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "PATTERN")]
		public string Pattern
		{
			get { return  _pattern; }
			set { this.SetProperty(ref  _pattern, value); }
		}
    }
}
