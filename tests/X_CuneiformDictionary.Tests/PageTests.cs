/*
 * Walks the sentences, helper, help and about pages through the host. It checks what each page
 * lists, the alerts sent through MessagingCenter and the language written to the property store.
 * Each test starts the app on a fresh store and reaches the page by Shell route.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;

namespace X_CuneiformDictionary.Tests
{
    public class PageTests
    {
        [Fact]
        public async Task SentencesFilterAndPickingListsSignsWhoseTapAlertsEveryRow()
        {
            Host.Start(Host.NewStore(), "de-DE");
            var page = await Host.GoTo<P_Sentences>("//P_Sentences");
            var sentences = page.FindByName<CollectionView>("ColV_Sentences");
            // The embedded sentence list holds 4 sentences.
            Assert.Equal(4, ((List<Sentence>)sentences.ItemsSource).Count);

            // The German search term matches two sentences, which come back in this order.
            page.FindByName<SearchBar>("Ent_filter").Text = "königs";
            Assert.Equal(new[] { "e2 lugal", "dumu lugal" }, ((List<Sentence>)sentences.ItemsSource).Select(s => s.logogrmms));
            // A search term in Arabic script narrows the list to the single AN KI sentence.
            page.FindByName<SearchBar>("Ent_filter").Text = "السماء";
            var heavenAndEarth = ((List<Sentence>)sentences.ItemsSource).Single();

            // Selecting a sentence turns the tabbed page to its second child, which lists each
            // sign as cuneiform, logogram in brackets and German meaning on the next line.
            sentences.SelectedItem = heavenAndEarth;
            Assert.Same(page.Children[1], page.CurrentPage);
            var signs = page.FindByName<CollectionView>("ColV_SignMeanings");
            Assert.Equal(new[] { "𒀭 [AN]\nHimmel", "𒆠 [KI]\nErde, Ort" }, (List<string>)signs.ItemsSource);
            // The fourth label of that child shows the German part of the sentence's '#'-joined
            // hints.
            var hint = page.Children[1].LogicalChildren[0].LogicalChildren.OfType<Label>().ElementAt(3);
            Assert.Equal("Sumerischer Ausdruck für das Weltall", hint.Text);

            // Tapping a sign row raises one alert listing every dictionary word with that sign,
            // here AN and DINGIR, each followed by a dashed line, with the German cancel text; the
            // selection is then cleared.
            signs.SelectedItem = "𒀭 [AN]\nHimmel";
            var alert = Host.Alerts.Single();
            Assert.Equal("𒀭 [AN] an / šamû\nHimmel\n-----------\n𒀭 [DINGIR] dingir / ilum\nGott\n-----------\n", alert.Message);
            Assert.Equal("Passt", alert.Cancel);
            Assert.Null(signs.SelectedItem);
        }

        [Fact]
        public async Task HelperTurnsTransliterationIntoCuneiformAndBackAndAsksForText()
        {
            Host.Start(Host.NewStore());
            var page = await Host.GoTo<P_StudyClosely>("//P_StudyClosely");
            var toCuneiform = page.FindByName<Button>("Btn_Explaine2Cunei");
            var toTransliteration = page.FindByName<Button>("Btn_Explaine");
            var signs = page.FindByName<CollectionView>("ColV_SignMeanings");

            toCuneiform.SendClicked();
            toTransliteration.SendClicked();
            // With both entries empty, each button raises the same English alert asking for text.
            Assert.Equal(new[] { "Enter your search text", "Enter your search text" }, Host.Alerts.Select(a => a.Message));

            // Space-separated logograms become their signs joined by a space, and the sign list
            // uses English meanings because the culture is en-US.
            page.FindByName<Entry>("Ent_Logograms").Text = "lugal e2";
            toCuneiform.SendClicked();
            Assert.Equal("𒈗 𒂍", page.FindByName<Editor>("Lbl_Cunei").Text);
            Assert.Equal(new[] { "𒈗 [LUGAL]\nking", "𒂍 [E2]\nhouse, temple" }, (List<string>)signs.ItemsSource);
            signs.SelectedItem = "𒈗 [LUGAL]\nking";
            Assert.Equal("𒈗 [LUGAL] lugal / šarrum\nking\n-----------\n", Host.Alerts.Last().Message);

            // The same signs typed into the cuneiform entry give the same list in the second list
            // view.
            page.FindByName<Entry>("Ent_Cuneiform").Text = "𒈗 𒂍";
            toTransliteration.SendClicked();
            Assert.Equal(new[] { "𒈗 [LUGAL]\nking", "𒂍 [E2]\nhouse, temple" },
                (List<string>)page.FindByName<CollectionView>("ColV_SignMeanings_C2L").ItemsSource);
        }

        [Fact]
        public async Task HelpTopicsOpenTheirText()
        {
            Host.Start(Host.NewStore());
            var page = await Host.GoTo<P_Help>("//P_Help");
            var topics = page.FindByName<ListView>("LV_MenuItems");
            // Five topics load with English titles, and the first row's topic is "Topics".
            var items = (IList<HelpMenuItem>)topics.ItemsSource;
            Assert.Equal(new[] { "Writing cuneiform", "The wedges", "Compounding signs", "Transliteration with the Cuneiform Helper", "Using the app" },
                items.Select(i => i.title));
            Assert.Equal("Topics", items[0].topic);

            // Tapping row 1 turns the page to its second child, titled with that topic.
            topics.NotifyRowTapped(1);
            Assert.Same(page.Children[1], page.CurrentPage);
            Assert.Equal("The wedges", page.CurrentPage.Title);
            var text = (Label)page.CurrentPage.LogicalChildren[0].LogicalChildren[0].LogicalChildren[0].LogicalChildren[0];
            Assert.StartsWith("Every sign is made of wedges", text.Text);
        }

        [Fact]
        public async Task PickingALanguageSavesItAndTheNextNavigationShowsIt()
        {
            string store = Host.NewStore();
            var app = Host.Start(store);
            var page = await Host.GoTo<P_About>("//P_About");
            // Picking German writes "language":"de" to the store at once, but the shell titles
            // stay English until the next navigation.
            page.FindByName<Picker>("pkr_sprache").SelectedItem = "de Deutsch";
            Assert.Contains("\"language\":\"de\"", System.IO.File.ReadAllText(store));
            Assert.Equal("About", ((Shell)app.MainPage).Items[5].Title);

            // After navigating, the flyout titles are German, while the dictionary page title is
            // the same as in English.
            var dictionary = await Host.GoTo<P_Dictionary>("//P_Dictionary");
            Assert.Equal(new[] { "Willkommen", "Wörterbuch", "Übersetzungen", "Keilschrift-Helfer", "Hilfe", "Über" },
                ((Shell)app.MainPage).Items.Select(i => i.Title));
            Assert.Equal("Cuneiform-Dictionary", dictionary.Title);
        }
    }
}
