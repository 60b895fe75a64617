/*
 * Carries a piece of SVG markup together with a success flag and an error message as a WCF data
 * contract. Each property setter stores its value through SetProperty from BaseEntityModel.
 */
using FENRANIA.Localization;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer write a shared instance once and point to it
    /// from other places.
    /// </summary>
    [DataContract(IsReference = true)]
    public class SVGCpx : BaseEntityModel
    {
        private string _sVGContent;

        private bool _result;

        private string _errorMessage;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SVGCONTENT")]
        public string SVGContent
        {
            get { return _sVGContent; }
            set { SetProperty(ref _sVGContent, value); }
        }

        /// <summary>
        /// Result is false until something sets it, so a fresh instance reads as unsuccessful.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "RESULT")]
        public bool Result
        {
            get { return _result; }
            set { SetProperty(ref _result, value); }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "ERRORMESSAGE")]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { SetProperty(ref _errorMessage, value); }
        }

    }
}
