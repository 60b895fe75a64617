using System.Collections.Generic;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Built on HashSet, so adding an item that is already present is ignored. Marked as a
    /// collection contract so that NetDataContractSerializer (the saved document) can write it.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContract]
    public class DataCollection<T> : HashSet<T>
    {


    }
}
