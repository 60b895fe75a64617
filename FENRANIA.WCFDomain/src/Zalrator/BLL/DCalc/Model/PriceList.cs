/*
 * Ties a price list to one system module by integer id, with the module object carried alongside;
 * IsReference writes a module shared by several lists only once.
 */
using System.Runtime.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// A licence price list of a system module.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(SystemModule))]
    public class PriceList : BaseEntityModel
    {
        private int _priceListID;

        /// <summary>
        /// Should match SystemModule.SystemModuleID when both are set; nothing here keeps them in
        /// step.
        /// </summary>
        private int _systemModuleID;

        [DataMember]
        public int PriceListID
        {
            get { return _priceListID; }
            set { SetProperty(ref _priceListID, value); }
        }

        [DataMember]
        public int SystemModuleID
        {
            get { return _systemModuleID; }
            set { SetProperty(ref _systemModuleID, value); }
        }

        [DataMember]
        public virtual SystemModule SystemModule { get; set; }
    }
}
