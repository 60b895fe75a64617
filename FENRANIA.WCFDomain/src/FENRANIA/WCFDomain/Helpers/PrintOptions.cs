/*
 * Holds one print flag and encodes it as a single '1' or '0' character. FromString reads only the
 * first character; an empty string leaves PrintSheets unchanged, and any character other than '1'
 * gives false.
 */
namespace FENRANIA.WCFDomain.Helpers
{
    public class PrintOptions
    {
        public PrintOptions()
        {}

        public PrintOptions(string text)
        {
            FromString(text);
        }

        public bool PrintSheets
        {
            get;
            set;
        }

        public void FromString(string text)
        {
            if (text.Length > 0)
            {
                PrintSheets = text.Substring(0, 1) == "1" ? true : false;
            }
        }

        public char OptionToChar(bool value)
        {
            return value == true ? '1' : '0';
        }

        public override string ToString()
        {
            return string.Format("{0}", OptionToChar(PrintSheets));
        }
    }
}
