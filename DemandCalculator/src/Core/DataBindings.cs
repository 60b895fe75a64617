/*
 * Declares a delegate type that turns a double into label text.
 */
namespace DemandCalculator.Core
{
    public delegate string FormatLabel(double value);
}
