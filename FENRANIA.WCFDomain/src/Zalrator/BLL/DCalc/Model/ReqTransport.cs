/*
 * Models one required material item (width, height, type string and tag) whose quantity is not
 * stored but derived from placements recorded on roof outline layers. UsageReferenceList rebuilds
 * on every read: it clears its collection and refills it from each outline of the linked
 * DmdObjectMaterial's DmdObject, asking a matching layer for the usages carrying this
 * ReqTransportID. Quantity, QuantityGreaterThan0 and QuantityToPay each sum Usage through that
 * getter, so reading them reruns the rebuild. The area properties multiply a width by Height and
 * divide by 1,000,000. RaiseChange tells bindings to re-read the derived values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml.Serialization;
using FENRANIA.Localization;
using Zalrator.BLL.DCalc.Enumeration;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference keeps object identity in the data contract, so an instance reached by several
    /// paths serializes once and cyclic links between models survive.
    /// </summary>
    [DataContract(IsReference = true)]
	public class ReqTransport : BaseEntityModel, INotifyPropertyChanged
	{
		#region properties
		private double _pricingWidth;
		private string _tag;
		private DmdObjectMaterial dmdObjectMaterialsRef;
		private ObservableCollection<ReqUsage> usageReferenceList;
		private int _reqTransportID;
		private double _width;
		private double _height;
		private string _reqType;
		private double _capability;
		private System.Guid _optimizationProductID;

		public ReqTransport()
		{
			usageReferenceList = new ObservableCollection<ReqUsage>();
		}

		/// <summary>
		/// Gets a value indicating whether the project has a reference to a resource of the ResourceUsage type.
		/// </summary>
		public bool HasReferencedUsage
		{
			get
			{
				// Reads the field, not UsageReferenceList, so no rebuild happens; the result
				// reflects the list as last filled and stays false until the list getter has run
				// with a material set.
				if (usageReferenceList == null)
				{
					return false;
				}

				return usageReferenceList.Count > 0;
			}
		}

		[DataMember]
		public double PricingWidth
		{
			get { return _pricingWidth; }
			set
			{

				if (_pricingWidth != value)
				{
					_pricingWidth = value;
					OnPropertyChanged("PricingWidth");
				}
			}
		}

		[DataMember]
		public string Tag
		{
			get { return _tag; }
			set
			{

				if (_tag != value)
				{
					_tag = value;
					OnPropertyChanged("Tag");
				}
			}
		}

		public string TagOrientation
		{
			get
			{
				if (!string.IsNullOrEmpty(Tag))
				{
					return Tag;
				}

				return string.Empty;
			}
		}
		/// <summary>
		/// ilosc nie 0 - stad nazwa
		/// </summary>
		[XmlIgnore]
		public double QuantityGreaterThan0
		{
			get
			{
				// Goes through the UsageReferenceList getter, rebuilding the list, then floors the
				// total at 1: usages 0.3 and 0.4 sum to 0.7 and give 1, 2.5 stays 2.5, and an
				// empty list gives 1.
				double usage = UsageReferenceList.Sum(p => p.Usage);

					if (usage < 1)
					{
						usage = 1;
					}

				return usage;
			}
		}

		public double QuantityToPay
		{
			get
			{
				// Only these four type strings are charged at least one whole unit; every other
				// type, including a null ReqType, falls to default and pays the raw sum, which may
				// be 0 or a fraction.
				switch (ReqType)
				{
					case "Zalrator.BLL.DCalc.Enumeration.RqItemSheetM":
					case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulRoll":
					case "Zalrator.BLL.DCalc.Enumeration.RqItemInsulPanel":
					case "Zalrator.BLL.DCalc.Enumeration.ReqItemSoffit":
						return this.QuantityGreaterThan0;
					default:
						return Quantity;
				}
			}
		}

		public double Quantity
		{

			get { return UsageReferenceList.Sum(p => p.Usage); }
		}

		public decimal MaterialArea
		{
			// Uses PricingWidth, not Width: 1100 by 2000 gives 2,200,000 / 1,000,000 = 2.2, cast
			// to decimal after the double arithmetic.
			get { return (decimal)((this.PricingWidth * this.Height) / 1000.0 / 1000.0); }
		}

		public double MaterialAreaByTotalWidth
		{
			get
			{
				// Without a material the area is 0 instead of an exception; the effective-width
				// variant below differs only in the width measure.
				if (DmdObjectMaterialsRef != null)
				{
					return (DmdObjectMaterialsRef.TotalWidth() * Height) / 1000.0 / 1000.0;
				}

				return 0.0;
			}
		}

		public double MaterialAreaByEffectiveWidth
		{
			get
			{
				if (DmdObjectMaterialsRef != null)
				{
					return (DmdObjectMaterialsRef.EffectiveWidth() * Height) / 1000.0 / 1000.0;
				}

				return 0.0;
			}
		}

		[XmlIgnore]
		public string TempID { get; set; }
		#endregion

		#region methods
		/// <summary>
		/// Carried by the data contract but skipped by XmlSerializer; the setter raises no change
		/// notification, so bound quantities refresh only after RaiseChange.
		/// </summary>
		[XmlIgnore]
		[DataMember]
		public DmdObjectMaterial DmdObjectMaterialsRef
		{
			get { return dmdObjectMaterialsRef; }
			set { dmdObjectMaterialsRef = value; }
		}




		#endregion




		#region auxilliaries


		/// <summary>
		/// Initializes the ResourceItemTransport - used to make sure that all references are initialized.
		/// </summary>
		public void Initialize()
		{
			// A deserialized instance can hold a null list because DataContractSerializer does not
			// run constructors and the list is not a DataMember; this restores it.
			if (usageReferenceList == null)
			{
				usageReferenceList = new ObservableCollection<ReqUsage>();
			}
		}

		/// <summary>
		/// height max zaokraglona (np 6 718=6700)
		/// </summary>
		private double GetRoundedHeight(double height)
		{
			// Truncates height down to a multiple of the material's QtyCalculationArg: 6718 with
			// 100 gives (int)67.18 * 100 = 6700. Needs DmdObjectMaterialsRef set.
			int qtyCalculationArg = DmdObjectMaterialsRef.QtyCalculationArg;
			return ((int)(height / qtyCalculationArg)) * qtyCalculationArg;
		}

		/// <summary>
		/// height max z listy grupujacej
		/// </summary>
		private double GetGroupedHeight(double height)
		{
			double h = height;
			int roundingArg = DmdObjectMaterialsRef.QtyCalculationArg;
			// Picks items from the material's ResultsSheetList taller than height by at most the
			// step: height 2000 with step 100 admits 2050 and 2100 but not 2000 or 2101; the
			// tallest wins, else height is returned unchanged.
			List<ReqTransport> transportItemsBucket = DmdObjectMaterialsRef.ResultsSheetList.Where(p => p.Height > height && p.Height <= height + roundingArg).ToList();
			if (transportItemsBucket.Count > 0)
			{
				h = transportItemsBucket.Max(p => p.Height);
			}

			return h;
		}

		public string HeightConvertedFormated
		{
			get
			{
				return this.Height.ToString().PadLeft(5, ' ');
			}
		}

		/// <summary>
		/// Needed because the list and quantities are computed on read and raise no notifications
		/// themselves.
		/// </summary>
		public void RaiseChange()
		{
			OnPropertyChanged("UsageReferenceList");
			OnPropertyChanged("Quantity");
			OnPropertyChanged("QuantityToPay");
			OnPropertyChanged("Height");
		}
		#endregion

		[IgnoreDataMember]
		[XmlIgnore]
		public ObservableCollection<ReqUsage> UsageReferenceList
		{
			get
			{
				if (usageReferenceList == null)
				{
					Initialize();
				}

				// Clearing the same instance instead of replacing it keeps bindings attached to
				// one collection, which sees a reset then one add per usage; anything a caller
				// added is lost on the next read.
				usageReferenceList.Clear();
				// Without a material the list stays empty.
				if (DmdObjectMaterialsRef != null)
				{
					DimensionRoundingMethod roundMethodKey = this.dmdObjectMaterialsRef.MaterialRoundingMethod.Key;
					int qtyCalculationArg = this.dmdObjectMaterialsRef.QtyCalculationArg;
					foreach (DmdOutline outline in DmdObjectMaterialsRef.DmdObject.DmdOutlines)
					{
						// Layers are matched on the material's OptimizationProductID; only the
						// first matching layer of each outline contributes, and outlines without
						// one are skipped.
						DmdOutlinesLayer outlineItem = outline.DmdOutlinesLayers.Where(p => p.OptimizationProductID == this.DmdObjectMaterialsRef.OptimizationProductID).FirstOrDefault();
						if (outlineItem != null)
						{
							foreach (ReqUsage item in outlineItem.ResultsListByReqTransportID(this.ReqTransportID, roundMethodKey))
							{
								usageReferenceList.Add(item);
							}
						}
					}
				}
				return usageReferenceList;
			}
		}

		#region  define DataMember - member name - auto setter getter propertyy for each
		[DataMember]
    [Display(ResourceType = typeof(DataTranslation), Name = "REQTRANSPORTID")]
    public int ReqTransportID
		{
			get { return  _reqTransportID; }
			set { this.SetProperty(ref  _reqTransportID, value); }
		}
		[DataMember]
    [Display(ResourceType = typeof(DataTranslation), Name = "WIDTH")]
    public double Width
		{
			get { return  _width; }
			set { this.SetProperty(ref  _width, value); }
		}
		[DataMember]
    [Display(ResourceType = typeof(DataTranslation), Name = "HEIGHT")]
    public double Height
		{
			get { return  _height; }
			set { this.SetProperty(ref  _height, value); }
		}
		[DataMember]
    [Display(ResourceType = typeof(DataTranslation), Name = "REQTYPE")]
    public string ReqType
		{
			get { return  _reqType; }
			set { this.SetProperty(ref  _reqType, value); }
		}
		[DataMember]
    [Display(ResourceType = typeof(DataTranslation), Name = "CAPABILITY")]
    public double Capability
		{
			get { return  _capability; }
			set { this.SetProperty(ref  _capability, value); }
		}
		[DataMember]
    [Display(ResourceType = typeof(DataTranslation), Name = "OPTIMIZATIONPRODUCTID")]
    public System.Guid OptimizationProductID
		{
			get { return  _optimizationProductID; }
			set { this.SetProperty(ref  _optimizationProductID, value); }
		}
		#endregion
	}
}
