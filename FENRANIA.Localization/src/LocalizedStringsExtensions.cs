namespace FENRANIA.Localization
{
    public static class LocalizedStringsExtensions
    {
        /// <summary>
        /// The text of the key, as LocalizedStrings.GetGlobalResourceString gives it.
        /// </summary>
        public static string GetGlobalResourceString(this string locationCode)
        {
            return LocalizedStrings.GetGlobalResourceString(locationCode);
        }
    }
}
