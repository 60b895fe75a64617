/*
 * Describes a selectable roof project, identified by ID and code and optionally linked to a
 * RoofType and to a builder object. The code also names the project's image resource, and only
 * members marked DataMember cross the data contract.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Zalrator.BLL.DCalc.Enumeration;
using FENRANIA.Localization;
using DemandCalcLib.Core.ObjectRepository;

namespace Zalrator.BLL.DCalc.Model
{
	[DataContract(IsReference = true)]
	[KnownType(typeof(RoofType))]
	public class RoofProject : BaseEntityModel
	{
		private int _roofProjectID;
		private string _roofProjectCode;

		private int? _roofTypeID;

		private string _classTypeName;

		[DataMember]
		public string RoofProjectName { get; set; }

		public string LargeImageFile
		{
			// Builds a pack path into the DemandCalculator assembly from the code, e.g. code A1
			// gives /DemandCalculator;component/Images/A1.png; a null code yields Images/.png.
			get { return string.Format("/DemandCalculator;component/Images/{0}.png", this.RoofProjectCode); }
		}

		/// <summary>
		/// No DataMember, so the builder is not transmitted and is null on a deserialized copy.
		/// </summary>
		public ObjectBase RoofBuilder { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "ROOFPROJECTID")]
		public int RoofProjectID
		{
			get { return  _roofProjectID; }
			set { this.SetProperty(ref  _roofProjectID, value); }
		}

		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "ROOFPROJECTCODE")]
		public string RoofProjectCode
		{
			get { return  _roofProjectCode; }
			set { this.SetProperty(ref  _roofProjectCode, value); }
		}

		/// <summary>
		/// Nullable, so a project may exist without a roof type.
		/// </summary>
		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "ROOFTYPEID")]
		public int? RoofTypeID
		{
			get { return  _roofTypeID; }
			set { this.SetProperty(ref  _roofTypeID, value); }
		}

		[DataMember]
		[Display(ResourceType = typeof(DataTranslation), Name = "CLASSTYPENAME")]
		public string ClassTypeName
		{
			get { return  _classTypeName; }
			set { this.SetProperty(ref  _classTypeName, value); }
		}

		[DataMember]
		public virtual RoofType RoofType { get; set; }
	}
}
