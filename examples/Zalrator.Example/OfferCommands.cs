using System;
using System.IO;
using System.Linq;
using FENRANIA.Print;
using FENRANIA.WCFDomain.Helpers;
using Zalrator.BLL.DCalc.Enumeration;

namespace Zalrator.Example
{
    /// <summary>
    /// Offer printing: the full and the simple printout of a calculated document as PDF.
    /// </summary>
    static partial class Program
    {
        static partial void AddOfferCommands()
        {
            Commands["offer"] = Offer;
        }

        /// <summary>offer DOCUMENT.xml FULL.pdf SIMPLE.pdf [--qty] [--encoded]: the offer of a TORLADOR4 file calculated as for save; --qty prints quantities only.</summary>
        static void Offer(string[] args)
        {
            var document = DocCalculated(args[0], args.Contains("--encoded"));
            var version = args.Contains("--qty") ? PrintVersion.OnlyQty : PrintVersion.Full;
            byte[] full = OfferPrintout.GetOfferBuffer(document, 0, ExampleProfile(), new PrintSections("1120"), new PrintOptions("1"), version);
            byte[] simple = OfferPrintout.GetOfferSimpleBuffer(document, 0, "", 0, false, new PrintSections("1000"), new PrintOptions("0"), version, "en-US", false, "", "selbeto2");
            foreach (var pdf in new[] { Tuple.Create(args[1], full), Tuple.Create(args[2], simple) })
            {
                if (pdf.Item2 != null)
                    File.WriteAllBytes(pdf.Item1, pdf.Item2);
                Console.WriteLine("{0}: {1}", pdf.Item1, pdf.Item2 == null ? "failed" : pdf.Item2.Length + " bytes");
            }
            foreach (var line in document.VariantAll.DmdOfferLines)
                Console.WriteLine("{0}: {1} {2} x {3:0.00} = {4:0.00} {5}", line.OfferLineDescription, line.CalculatedQty, line.UomID, line.SalesPrice, line.GrossSalesValue, line.CurrencyID);
        }
    }
}
