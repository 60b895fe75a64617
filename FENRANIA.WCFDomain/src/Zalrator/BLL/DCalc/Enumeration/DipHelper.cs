/*
 * Stateless unit helpers: millimetre, centimetre and inch conversions around a millimetre base,
 * lenient number parsing, and scaling of lengths and points to and from 96 units per inch.
 */
using System;
using System.Linq;
using System.Windows;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public static class DipHelper
    {
        const Double _dpiBase = 96.0;

        /// <summary>
        /// Millimetres are the base unit. cm multiplies by 10, and inch multiplies by 25.4 rounded
        /// to a whole millimetre, so 2 inch gives 50.8, returned as 51. mm, null or any other text
        /// returns the value unchanged.
        /// </summary>
        public static Double ConvertToBase(Double value, String inputUom)
        {
            switch (inputUom)
            {
                case "cm":
                    return value * 10;
                case "inch":
                    return Math.Round(value * 25.4, 0);
                case "mm":
                default:
                    return value;
            }
        }

        /// <summary>
        /// Inverse of ConvertToBase, with inches rounded to two decimals: 51 mm gives 2.01, so 2
        /// inches come back as 2.01 after a round trip.
        /// </summary>
        public static Double ConvertFromBase(Double value, String inputUom)
        {
            switch (inputUom)
            {
                case "cm":
                    return value / 10;
                case "inch":
                    return Math.Round(value / 25.4, 2);
                case "mm":
                default:
                    return value;
            }
        }

        /// <summary>
        /// Commas become dots so that both decimal separators parse under the invariant culture.
        /// Text that still fails, such as 1.234,5 turning into 1.234.5, returns 0, and a null value
        /// throws on ToString.
        /// </summary>
        public static Double ConvertToDouble(String value)
        {
            String fixed_value = value.ToString().Replace(',', '.');
            Double result = 0;
            if (Double.TryParse(fixed_value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result))
            {
                return result;

            }
            return 0;
        }

        public static Double MmToDip(Double mm)
        {
            return CmToDip(mm / 10);
        }

        public static Point MmToDip(Point mm)
        {
            return new Point(CmToDip(mm.X / 10), CmToDip(mm.Y / 10));
        }

        /// <summary>
        /// 96 units per inch over 2.54 cm per inch, so 2.54 cm gives 96; MmToDip divides by 10
        /// first, so 25.4 mm also gives 96.
        /// </summary>
        public static Double CmToDip(Double cm)
        {
            return cm * _dpiBase / 2.54;
        }

        public static Double InchToDip(Double inch)
        {
            return inch * _dpiBase;
        }

        /// <summary>
        /// 72 points per inch, so 72 pt gives 96.
        /// </summary>
        public static Double PtToDip(Double pt)
        {
            return pt * _dpiBase / 72;
        }

        public static Double DipToCm(Double dip)
        {
            return dip * 2.54 / _dpiBase;
        }

        public static Double DipToMm(Double dip)
        {
            return DipToCm(dip) * 10;
        }

        public static Point DipToMm(Point pointDip)
        {
            return new Point(DipToMm(pointDip.X), DipToMm(pointDip.Y));
        }

        public static Point ToScale(Point point, double scale)
        {
            return new Point((point.X * scale), (point.Y * scale));
        }
    }
}
