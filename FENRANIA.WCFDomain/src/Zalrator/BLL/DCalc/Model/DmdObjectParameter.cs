/*
 * Holds one parameter belonging to a DmdObject: the owner's Guid, a parameter ID and code, and a
 * current and a previous decimal value. Both values are nullable, so an unset value stays null
 * rather than reading as zero. Every scalar property is stored through the base class's
 * SetProperty rather than by assigning the field directly.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// IsReference makes the data-contract serializer keep object identity, so an instance reached
    /// more than once in the same graph is written once and referenced afterwards.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(DmdObject))]
    public class DmdObjectParameter : BaseEntityModel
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

        private decimal? _parValue;

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "PARVALUE")]
        public decimal? ParValue
        {
            get { return this._parValue; }
            set { this.SetProperty(ref this._parValue, value); }
        }

        private decimal? _parPrevValue;

        [DataMember]
        [Display(ResourceType = typeof(FENRANIA.Localization.DataTranslation), Name = "PARPREVVALUE")]
        public decimal? ParPrevValue
        {
            get { return this._parPrevValue; }
            set { this.SetProperty(ref this._parPrevValue, value); }
        }

        /// <summary>
        /// Navigation to the owner. Nothing in this class checks that its ID matches DmdObjectID,
        /// so the two can be set independently.
        /// </summary>
        [DataMember]
        public virtual DmdObject DmdObject { get; set; }

    }

}
