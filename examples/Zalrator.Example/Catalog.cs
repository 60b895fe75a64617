using System.IO;
using System.Runtime.Serialization;
using FENRANIA.Domain.Helpers;
using Zalrator.BLL.DCalc.Enumeration;
using Zalrator.BLL.DCalc.Model;

namespace Zalrator.Example
{
    /// <summary>
    /// The product data the service would read from its database: the material system (which
    /// optimizer and result class each material definition uses) and the company with its
    /// products, their calibration, and its product sets. Here it is a data-contract XML file in
    /// the namespace of the model classes.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Zalrator.BLL.DCalc.Model")]
    public class Catalog
    {
        [DataMember(Order = 1)]
        public DmdMaterialSystem MaterialSystem { get; set; }

        [DataMember(Order = 2)]
        public Company Company { get; set; }

        public static Catalog Load(string path)
        {
            return (Catalog)XmlExtensions2.DeserializeDCS(File.ReadAllText(path), typeof(Catalog));
        }

        /// <summary>
        /// Runs every product set of the catalog, with all its members selected, on every object of
        /// the document.
        /// </summary>
        public static void Calculate(DmdDocument document, Catalog catalog)
        {
            foreach (var dmdObject in document.DmdObjects)
            {
                dmdObject.DmdMaterialSystem = catalog.MaterialSystem;
                foreach (var productSet in catalog.Company.ProductSets)
                {
                    foreach (var member in productSet.ProductSetMembers)
                    {
                        member.Selected = true;
                    }
                    new OptProductSet(dmdObject).Optimize(productSet);
                }
            }
        }
    }
}
