/*
 * Declares only a request-type constant string; the class has no methods.
 */
using System.Windows;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public class ReqItemOth
    {
        public const string ConstReqType = "Zalrator.BLL.DCalc.Enumeration.ReqItemOth";
    }
}
