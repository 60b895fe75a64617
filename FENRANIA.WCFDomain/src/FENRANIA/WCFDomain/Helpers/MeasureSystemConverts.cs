/*
 * Converts stored metric lengths and areas into display units and formats them with unit symbols.
 * Areas switch on the measure system ("0" metric, "1" imperial) and millimetre lengths switch on
 * the unit name. The Formated methods join a converted value with the matching symbol helper, and
 * the parsing helpers turn entered inches, feet or roof pitch text into millimetres or degrees.
 */
using System;
using System.Globalization;

namespace FENRANIA.WCFDomain.Helpers;

/// <summary>
///     Konwersje systemów miar
/// </summary>
public static class MeasureSystemConverts
{
    public static double ConvertFromM2(string measureSystem, string uomName, double Value)
    {
        switch (measureSystem)
        {
            case "0": //metric
                return Value;
            case "1": //imperial
                // One square metre gives 10.7639104 × 8 = 86.11, rounded to 86 eighths, so 10.75
                // sq ft; results land on the nearest eighth, and Math.Round sends exact midpoints
                // to the even eighth.
                return Math.Round(Value * 10.7639104 * 8) / 8; //feet2
            default:
                return Value;
        }
    }

    /// <summary>
    ///     Konwersja tg kata nachylenia na stopnie
    /// </summary>
    /// <param name="pitch"></param>
    /// <returns></returns>
    public static double PitchToSlopeDeg(string pitch)
    {
        // The pitch is divided by 12 to form the slope tangent, so "6" gives atan(0.5) ≈ 26.57°.
        // Parsing uses the current culture and throws on non-numeric text.
        return Math.Atan(double.Parse(pitch) / 12) * 180 / Math.PI;
    }

    public static double InchToMm(string inch, CultureInfo culture)
    {
        // Rounds to whole millimetres: "1.5" gives 38.1, then 38.
        return Math.Round(double.Parse(inch, NumberStyles.Number, culture) * 25.4);
    }

    public static double FeetToMm(string feet, CultureInfo culture)
    {
        return Math.Round(double.Parse(feet, NumberStyles.Number, culture) * 304.8);
    }

    public static double ConvertFromM(string measureSystem, string uomName, double Value)
    {
        // Only "inch" changes the value: it is multiplied by 3.2808399 and rounded to three
        // decimals.
        switch (uomName)
        {
            case "mm":
            case "cm":
                return Value;
            case "inch":
                return Math.Round(Value * 3.2808399, 3);
            default:
                return Value;
        }
    }

    public static double ConvertFromMM(string measureSystem, string uomName, double Value)
    {
        // Divides millimetres by the unit's size, so 1,609,344 mm in "mi" gives 1. Unknown units
        // return the millimetre value, and only "inch" is rounded, to three decimals.
        switch (uomName)
        {
            case "mm":
                return Value;
            case "cm":
                return Value / 10;
            case "dm":
                return Value / 100;
            case "m":
                return Value / (1000);
            case "km":
                return Value / (1000 * 1000);
            case "inch":
                return Math.Round(Value / 25.4, 3);
            case "ft":
                return Value / 304.8;
            case "yd":
                return Value / 914.4;
            case "mi":
                return Value / (1000 * 1000 * 1.609344);
            default:
                return Value;
        }
    }

    public static string ConvertFromMMFormated(string measureSystem, string uomName, double Value)
    {
        // Interpolation formats the number with the current culture. This form has no space before
        // the symbol, for example "12.5cm", while the two methods below insert one.
        return string.Format($"{ConvertFromMM(measureSystem, uomName, Value)}{MeasureSymbol(uomName)}");
    }

    public static string ConvertFromMFormated(string measureSystem, string uomName, double Value)
    {
        return string.Format($"{ConvertFromM(measureSystem, uomName, Value)} {MeasureSymbol1(measureSystem)}");
    }

    public static string ConvertFromM2Formated(string measureSystem, string uomName, double Value)
    {
        // The output ends with a space after the symbol, as in "10.75 sq.ft ".
        return string.Format($"{ConvertFromM2(measureSystem, uomName, Value)} {MeasureSymbol2(measureSystem)} ");
    }

    /// <summary>
    ///     Zwraca symbol dlugosci w sasmym swoim
    /// </summary>
    /// <param name="uomName"></param>
    /// <returns></returns>
    public static string MeasureSymbol(string uomName)
    {
        if (uomName == "inch")
            return "\"";
        return uomName;
    }

    /// <summary>
    ///     Zwraca symbol dlugosci
    /// </summary>
    /// <param name="measureSystem"></param>
    /// <returns></returns>
    public static string MeasureSymbol1(string measureSystem)
    {
        switch (measureSystem)
        {
            case "0": //metric
                return "m";
            case "1": //imperial
                return "ft";
            default:
                return "m";
        }
    }

    public static string MeasureSymbol2(string measureSystem)
    {
        switch (measureSystem)
        {
            case "0": //metric
                return "m²";
            case "1": //imperial
                return "sq.ft";
            default:
                return "m²";
        }
    }
}
