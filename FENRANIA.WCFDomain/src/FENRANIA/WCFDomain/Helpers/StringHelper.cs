/*
 * Turns a null string into an empty one and returns any other text unchanged.
 */
namespace FENRANIA.WCFDomain.Helpers
{
    public static class StringHelper
    {
        public static string DefaultIfNull(string text)
        {
            return text != null ? text : string.Empty;
        }
    }
}
