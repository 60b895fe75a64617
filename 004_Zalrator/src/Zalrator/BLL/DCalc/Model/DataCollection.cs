using System.Collections.Generic;

namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Built on HashSet, so adding an item that is already present is ignored.
    /// </summary>
    public class DataCollection<T> : HashSet<T>
    {


    }
}
