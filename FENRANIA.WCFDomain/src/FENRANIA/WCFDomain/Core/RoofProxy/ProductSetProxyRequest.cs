/*
 * Carries one product set for a roof proxy request, together with an optimizing product schema
 * identifier and up to five property code/value pairs, each pair held as two separate strings.
 */
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Core.RoofProxy
{
    public class ProductSetProxyRequest
    {
        public ProductSet ProductSet { get; set; }
        public System.Guid OptimizingProductSchemaID { get; set; }

        public string Property1Code { get; set; }
        public string Property1Value { get; set; }

        public string Property2Code { get; set; }
        public string Property2Value { get; set; }

        public string Property3Code { get; set; }
        public string Property3Value { get; set; }

        public string Property4Code { get; set; }
        public string Property4Value { get; set; }

        public string Property5Code { get; set; }
        public string Property5Value { get; set; }


    }
}
