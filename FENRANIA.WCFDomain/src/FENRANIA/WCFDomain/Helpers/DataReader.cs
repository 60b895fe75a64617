using System.Collections.Generic;
using System.Threading.Tasks;

namespace FENRANIA.WCFDomain.Helpers
{
    /// <summary>
    /// Kind of data a reader fetches; None means the kind is not yet set.
    /// </summary>
    public enum ObjectReaderKind
    {
        /// <summary>
        ///  Undetermined
        /// </summary>
        None,
        /// <summary>
        /// powierzchnia dachu
        /// </summary>
        Area,
        /// <summary>
        /// kątownik przystenowy,obwódka
        /// </summary>
        Flashings,
        /// <summary>
        /// akcesoria, grzebienie, wentylatory dachowe
        /// </summary>
        Accesories,
        /// <summary>
        /// naroża
        /// </summary>
        Corners
    }

    public interface IDataProvider
    {
        /// <summary>
        /// Settings for the provider, set in one go by Configure.
        /// </summary>
        Dictionary<string, object> Parameters { get; set; }
        string ProviderName { get; }
        void Configure(Dictionary<string, object> parameters);
        /// <summary>
        /// Runs asynchronously and reports through the returned CallResult as well as the success
        /// or fail handler.
        /// </summary>
        Task<CallResult> GetData(System.EventHandler handlerSuccess, System.EventHandler handlerFail);
        /// <summary>
        /// Synchronous counterpart of GetData; it takes the same handler pair.
        /// </summary>
        CallResult SetData(System.EventHandler handlerSuccess, System.EventHandler handlerFail);
    }

}
