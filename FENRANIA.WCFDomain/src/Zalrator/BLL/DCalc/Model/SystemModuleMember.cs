/*
 * Links one member, identified by a VAT identifier, to a system module. It can carry an optional
 * validity window. The integer SystemModuleID and the SystemModule navigation property both
 * describe the same link. Nothing in this class keeps those two in step, so whoever sets one must
 * set the other.
 */
using FENRANIA.Localization;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// KnownType lets the serializer accept a SystemModule instance in the navigation property.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(SystemModule))]
    public class SystemModuleMember : BaseEntityModel
    {
        private int _systemModuleMemberID;

        private int _systemModuleID;

        private string _vATID;

        private DateTime? _validFrom;

        private DateTime? _validTo;
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SYSTEMMODULEMEMBERID")]
        public int SystemModuleMemberID
        {
            get { return _systemModuleMemberID; }
            set { SetProperty(ref _systemModuleMemberID, value); }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "SYSTEMMODULEID")]
        public int SystemModuleID
        {
            get { return _systemModuleID; }
            set { SetProperty(ref _systemModuleID, value); }
        }

        /// <summary>
        /// VATID is a free string with no format check here.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "VATID")]
        public string VATID
        {
            get { return _vATID; }
            set { SetProperty(ref _vATID, value); }
        }

        /// <summary>
        /// Both validity dates are nullable, and nothing here compares them or requires one before
        /// the other.
        /// </summary>
        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "VALIDFROM")]
        public DateTime? ValidFrom
        {
            get { return _validFrom; }
            set { SetProperty(ref _validFrom, value); }
        }

        [DataMember()]
        [Display(ResourceType = typeof(DataTranslation), Name = "VALIDTO")]
        public DateTime? ValidTo
        {
            get { return _validTo; }
            set { SetProperty(ref _validTo, value); }
        }

        /// <summary>
        /// Unlike the scalar properties, this auto-property does not go through SetProperty. It is
        /// virtual so a derived type can override it.
        /// </summary>
        [DataMember()]
        public virtual SystemModule SystemModule { get; set; }

    }
}
