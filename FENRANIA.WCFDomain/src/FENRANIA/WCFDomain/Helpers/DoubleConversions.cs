/*
 * Extension casts between double and float; narrowing to float can lose precision.
 */
namespace FENRANIA.WCFDomain.Helpers;

public static class DoubleConversions
{
    public static float ToFloat(this double value)
    {
        return (float)value;
    }

    public static double ToDouble(this float value)
    {
        return value;
    }
}
