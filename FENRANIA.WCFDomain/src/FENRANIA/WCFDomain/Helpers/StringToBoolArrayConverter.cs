/*
 * Converts between strings of '1' and '0' and bool arrays, one character per element. Any
 * character other than '1' reads as false, so "1x0" becomes true, false, false and converts back
 * to "100".
 */
namespace FENRANIA.WCFDomain.Helpers
{
    public static class StringToBoolArrayConverter
    {
        public static bool[] ToBoolArray(string value)
        {
            var boolArray = new bool[value.Length];
            for (int i = 0; i < value.Length; i++)
            {
                boolArray[i] = value[i] == '1' ? true : false;
            }

            return boolArray;
        }

        public static string ToString(bool[] value)
        {
            string str = string.Empty;

            foreach (var val in value)
            {
                str += val == true ? '1' : '0';
            }

            return str;
        }
    }
}
