/*
 * Checks that the converters pick the text of the current language and that each resx culture
 * holds every string key.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace X_CuneiformDictionary.Tests
{
    public class RuleTests
    {
        [Theory]
        [InlineData("ar", "سماء")]
        [InlineData("de", "Himmel")]
        [InlineData("en", "sky")]
        [InlineData("fr", "sky")]
        public void ConvertersPickTheCurrentLanguage(string language, string expected)
        {
            // French has no entry, so both converters fall back to the third (English) text.
            App._currentLanguage = language;
            Assert.Equal(expected, new LocalizeWord().Convert(new object[] { "سماء", "Himmel", "sky" }, null, null, null));
            Assert.Equal(expected, new GetTextOfLanguage().Convert("سماء#Himmel#sky", null, null, null));
        }

        [Theory]
        [InlineData("ar")]
        [InlineData("en")]
        [InlineData("")]
        public void EveryResxHoldsEveryKeyAndEachHelpTextHasItsTitle(string language)
        {
            // The resx class's static string properties, with any leading underscore trimmed, give
            // the 38 keys.
            var resources = typeof(App).Assembly.GetType("X_CuneiformDictionary.Resx.MyResources");
            var manager = new ResourceManager(resources);
            // With tryParents false only that culture's own resx is read; the empty name is the
            // invariant culture, so the default file is checked too.
            var set = manager.GetResourceSet(new CultureInfo(language), true, false);
            var keys = resources.GetProperties(BindingFlags.NonPublic | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string)).Select(p => p.Name.TrimStart('_')).ToList();
            Assert.Equal(38, keys.Count);
            Assert.All(keys, key => Assert.False(string.IsNullOrEmpty(set.GetString(key)), key));
            // Every help key except "help" itself must hold a '#' separating its parts.
            Assert.All(keys.Where(k => k.StartsWith("help") && k != "help"), key => Assert.Contains("#", set.GetString(key)));
        }
    }
}
