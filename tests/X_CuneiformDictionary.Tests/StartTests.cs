/*
 * Checks how a start chooses the language: from the device culture when the store is empty, from
 * the saved value afterwards.
 */
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace X_CuneiformDictionary.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartTakesTheDeviceLanguageAndLaterStartsKeepTheSavedOne()
        {
            string store = Host.NewStore();
            // An empty store with de-DE gives "de", saved at once, plus German flyout titles and
            // welcome text; the app name label is not translated.
            var app = Host.Start(store, "de-DE");

            Assert.Equal("de", App._currentLanguage);
            Assert.Contains("\"language\":\"de\"", File.ReadAllText(store));
            Assert.Equal(new[] { "Willkommen", "Wörterbuch", "Übersetzungen", "Keilschrift-Helfer", "Hilfe", "Über" },
                ((Shell)app.MainPage).Items.Select(i => i.Title));
            var welcome = ((Shell)app.MainPage).CurrentPage.LogicalChildren[0].LogicalChildren;
            Assert.Equal("Cuneiform-Dictionary", ((Label)welcome[0].LogicalChildren[0].LogicalChildren[0].LogicalChildren[0]).Text);
            Assert.StartsWith("Willkommen im Keilschrift-Wörterbuch", ((Label)welcome[1].LogicalChildren[0].LogicalChildren[0]).Text);

            // A saved "ar" wins over the device's de-DE on the next start.
            File.WriteAllText(store, "{\"language\":\"ar\"}");
            app = Host.Start(store, "de-DE");

            Assert.Equal("ar", App._currentLanguage);
            Assert.Equal("القاموس", ((Shell)app.MainPage).Items[1].Title);
        }
    }
}
