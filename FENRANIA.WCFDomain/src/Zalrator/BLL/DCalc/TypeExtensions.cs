/*
 * Extension that tests whether a double lies between two bounds.
 */
namespace Zalrator.BLL.DCalc
{
    public static class TypeExtensions
    {
        public static bool IsWithin(this double value, double minimum, double maximum, bool closed = true)
        {

            // With minimum 0 and maximum 1, a value of 1 passes when closed is true and fails when
            // it is false.
            if (closed)
                return (value >= minimum && value <= maximum);
            else
                return (value > minimum && value < maximum);
        }
    }
}
