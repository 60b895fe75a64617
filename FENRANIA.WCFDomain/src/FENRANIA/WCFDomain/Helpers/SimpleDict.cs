/*
 * Pairs a numeric ID with a code; LocalizedName looks the code up in the resources on every read.
 */
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Helpers
{
    public class SimpleDict
    {
        public int ID{get; set;}
        public string Code{get; set;}
        public string LocalizedName
        {
            get { return LocalizedStrings.GetGlobalResourceString(Code); }
        }

        public SimpleDict()
        {
        }
    }
}
