/*
 * Named list type for CuttingPanel items that adds no members.
 */
using System.Collections.Generic;
namespace Zalrator.BLL.DCalc.Enumeration
{

    public class CuttingPanelList : List<CuttingPanel>
    {
        public CuttingPanelList() { }
    }

}
