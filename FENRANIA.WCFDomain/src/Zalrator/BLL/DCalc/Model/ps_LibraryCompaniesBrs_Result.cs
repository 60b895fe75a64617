/*
 * Holds a manufacturer name and two nullable counts as a serializable model. Each setter passes
 * through the inherited SetProperty, and each property is a WCF data member under its own name
 * with its label taken from a DataTranslation key.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
	[DataContract(IsReference=true)]
	public class ps_LibraryCompaniesBrs_Result : BaseEntityModel
	{
        #region Model

		private string _manufacturer;
		/// <summary>
		/// The two counts are separate nullable ints, and nothing here relates ProductCount to
		/// ProductSetCount or requires either to be non-negative.
		/// </summary>
		private int? _productSetCount;
		private int? _productCount;

		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "MANUFACTURER")]
		public string Manufacturer
		{
			get { return _manufacturer; }
			set { SetProperty(ref _manufacturer, value,"Manufacturer"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTSETCOUNT")]
		public int? ProductSetCount
		{
			get { return _productSetCount; }
			set { SetProperty(ref _productSetCount, value,"ProductSetCount"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "PRODUCTCOUNT")]
		public int? ProductCount
		{
			get { return _productCount; }
			set { SetProperty(ref _productCount, value,"ProductCount"); }
		}
		#endregion Model

    }
}
