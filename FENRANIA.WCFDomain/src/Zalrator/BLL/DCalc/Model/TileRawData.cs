using Zalrator.BLL.DCalc.Enumeration;
using FENRANIA.WCFDomain.Core;
using FENRANIA.WCFDomain.Core.RoofRepository;

namespace Zalrator.BLL.DCalc.Model
{
}
