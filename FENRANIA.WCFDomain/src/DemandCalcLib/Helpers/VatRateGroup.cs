/*
 * Holds one VAT rate paired with a VAT amount, with no logic of its own.
 */
using Zalrator.BLL.DCalc.Model;

namespace DemandCalcLib.Helpers
{
    public class VatRateGroup
    {
        public decimal VatRate { get; set; }
        public decimal VatValue { get; set; }
    }
}
