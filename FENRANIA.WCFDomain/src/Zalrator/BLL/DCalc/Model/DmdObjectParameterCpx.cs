/*
 * Flat variant of a DmdObject parameter that adds a display name and uses non-nullable decimals. A
 * value that was never set reads as 0, so it cannot be told apart from a real zero. It carries
 * only the owner's Guid, with no navigation property or known-type declaration, so serializing it
 * never brings a DmdObject along.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public class DmdObjectParameterCpx : BaseEntityModel
    {
        private Guid _dmdObjectID;

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "DMDOBJECTID")]
        public Guid DmdObjectID
        {
            get { return this._dmdObjectID; }
            set { this.SetProperty(ref this._dmdObjectID, value); }
        }

        private string _parID;

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "PARID")]
        public string ParID
        {
            get { return this._parID; }
            set { this.SetProperty(ref this._parID, value); }
        }

        private string _parCode;

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "PARCODE")]
        public string ParCode
        {
            get { return this._parCode; }
            set { this.SetProperty(ref this._parCode, value); }
        }

        /// <summary>
        /// Name shown next to the code; DmdObjectParameter has no such field.
        /// </summary>
        private string _parName;

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "PARNAME")]
        public string ParName
        {
            get { return this._parName; }
            set { this.SetProperty(ref this._parName, value); }
        }

        /// <summary>
        /// Unlike in DmdObjectParameter, a new instance holds 0 here, so copying from the nullable
        /// form requires picking a value for null.
        /// </summary>
        private decimal _parValue;

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "PARVALUE")]
        public decimal ParValue
        {
            get { return this._parValue; }
            set { this.SetProperty(ref this._parValue, value); }
        }

        /// <summary>
        /// Also defaults to 0, like ParValue.
        /// </summary>
        private decimal _parPrevValue;

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "PARPREVVALUE")]
        public decimal ParPrevValue
        {
            get { return this._parPrevValue; }
            set { this.SetProperty(ref this._parPrevValue, value); }
        }
    }

}
