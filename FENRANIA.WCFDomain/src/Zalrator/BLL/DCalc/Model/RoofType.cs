/*
 * Lookup entity for a roof type, keyed by RoofTypeID for WCF Data Services and holding the
 * projects of that type. The constructor runs the base BeforeInitialize before creating an empty
 * RoofProjects collection.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Zalrator.BLL.DCalc;
using FENRANIA.Localization;
using System.ComponentModel.DataAnnotations;
using System.Data.Services.Common;

namespace Zalrator.BLL.DCalc.Model
{
	[DataServiceKey("RoofTypeID")]
	[DataContract(IsReference = true)]
	[KnownType(typeof(RoofProject))]
	public class RoofType : BaseEntityModel
	{
		public RoofType()
		{
			this.BeforeInitialize();
			this.RoofProjects = new DataCollection<RoofProject>();
		}

		private int _roofTypeID;

		private string _roofTypeCode;

		[DataMember]
		public string RoofTypeName
		{
			// Serialized but always equal to RoofTypeCode; the empty setter discards any incoming
			// value, which lets deserialization pass through without changing state.
			get { return this.RoofTypeCode; }
			set { }
		}
		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "ROOFTYPEID")]
		public int RoofTypeID
		{
			get { return  _roofTypeID; }
			set { this.SetProperty(ref  _roofTypeID, value); }
		}

		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "ROOFTYPECODE")]
		public string RoofTypeCode
		{
			get { return  _roofTypeCode; }
			set { this.SetProperty(ref  _roofTypeCode, value); }
		}

		[DataMember]
		public virtual ICollection<RoofProject> RoofProjects { get; set; }
	}
}
