/*
 * Checks how global resource strings are looked up by key, alone or with a culture name, and what
 * comes back for unknown keys, null keys and bad culture names.
 */
using FENRANIA.Localization;
using Xunit;

namespace Zalrator.Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void GlobalResourceStringGivesTheTextOfAKey()
        {
            // The resource text holds a format placeholder, so string.Format with 2500 must yield
            // the full English sentence.
            Assert.Equal("The value cannot be greater than 2500",
                string.Format(LocalizedStrings.GetGlobalResourceString("VALUENOTGREATERTHAN"), 2500));
        }

        [Fact]
        public void UnknownKeyFallsBackToTheKeyAndNullToTheMarker()
        {
            Assert.Equal("NO_SUCH_KEY", LocalizedStrings.GetGlobalResourceString("NO_SUCH_KEY"));
            // Null gives a fixed marker, not null, unlike the culture overload below.
            Assert.Equal("NOT-TRANSLATED", LocalizedStrings.GetGlobalResourceString(null));
        }

        [Fact]
        public void LanguageFormFallsBackToTheNeutralTextOrTheKey()
        {
            Assert.Equal("Slope", LocalizedStrings.GetGlobalResourceString("SLOPE", "en-US"));
            // An empty culture name yields the key itself here, not the English text.
            Assert.Equal("SLOPE", LocalizedStrings.GetGlobalResourceString("SLOPE", ""));
            Assert.Null(LocalizedStrings.GetGlobalResourceString(null, "en-US"));
            // ThrowsAny also accepts exceptions derived from ArgumentException, such as the one
            // raised for an unknown culture name.
            Assert.ThrowsAny<System.ArgumentException>(() => LocalizedStrings.GetGlobalResourceString("SLOPE", "no-such-language-xx"));
        }
    }
}
