using BASL.Enumaration;
using FENRANIA.WCFDomain.Core;
using FENRANIA.WCFDomain.Core.RoofRepository;
using FENRANIA.WCFDomain.Helpers;
using Zalrator.BLL.DCalc.Enumeration;

namespace Zalrator.BLL.DCalc.Model
{
}
