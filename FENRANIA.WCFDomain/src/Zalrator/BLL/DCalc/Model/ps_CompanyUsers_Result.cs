/*
 * Holds a user name and a nullable confirmation number as a serializable model. Both setters go
 * through the inherited SetProperty, and both properties are data members under their own names
 * with labels taken from DataTranslation keys.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FENRANIA.Localization;

namespace Zalrator.BLL.DCalc.Model
{
	[DataContract(IsReference=true)]
	public class ps_CompanyUsers_Result : BaseEntityModel
	{
        #region Model

		private string _userName;
		/// <summary>
		/// Nullable, so null stays distinct from 0.
		/// </summary>
		private int? _confirmation;

		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "USERNAME")]
		public string UserName
		{
			get { return _userName; }
			set { SetProperty(ref _userName, value,"UserName"); }
		}
		[DataMember]
        [Display(ResourceType = typeof(DataTranslation), Name = "CONFIRMATION")]
		public int? Confirmation
		{
			get { return _confirmation; }
			set { SetProperty(ref _confirmation, value,"Confirmation"); }
		}
		#endregion Model

    }
}
