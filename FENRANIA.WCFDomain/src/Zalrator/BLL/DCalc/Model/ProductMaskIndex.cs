/*
 * Plain data holder pairing an index string with a product name, a decimal price and a currency.
 */
using System;

namespace Zalrator.BLL.DCalc.Model
{
    public class ProductMaskIndex
    {
        public string Index { get; set; }
        public string ProductName { get; set; }
        public decimal Price { get; set; }
        public string Currency { get; set; }
    }
}
