/*
 * Drives the dictionary page through the Android host as a user would: typing in the search bar,
 * picking filter entries, marking words, swiping the details and using the toolbar. It checks the
 * words shown against the embedded list of 17 entries. Each test starts a fresh app on a new
 * property store, and the static word list App._cuneiWords is read and changed directly.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;

namespace X_CuneiformDictionary.Tests
{
    public class DictionaryTests
    {
        /// <summary>
        /// ItemsSource is read afresh on each call, so the result follows the latest search or
        /// filter, in display order.
        /// </summary>
        static List<string> Logograms(CollectionView view)
        {
            return ((IEnumerable<CuneiWord>)view.ItemsSource).Select(w => w.logogram).ToList();
        }

        [Fact]
        public async Task SearchIgnoresDiacriticsPutsPrefixMatchesFirstAndClearingListsAll()
        {
            Host.Start(Host.NewStore());
            var page = await Host.GoTo<P_Dictionary>("//P_Dictionary");
            var search = page.FindByName<SearchBar>("Ent_filter");
            var words = page.FindByName<CollectionView>("ColV_Words");
            // All 17 words show before any search, since Host.Start empties the static search
            // text.
            Assert.Equal(17, Logograms(words).Count);

            // "sarrum" finds LUGAL, whose transliteration is šarrum, so diacritics are ignored;
            // the one label in the search bar's grid shows the hit count 1.
            search.Text = "sarrum";
            Assert.Equal(new[] { "LUGAL" }, Logograms(words));
            Assert.Equal("1", ((Grid)search.Parent).Children.OfType<Label>().Single().Text);
            // E2 and EN lead as prefix matches, while AN, which does not start with e, is still
            // listed further down.
            search.Text = "e";
            Assert.Equal(new[] { "E2", "EN" }, Logograms(words).Take(2));
            Assert.Contains("AN", Logograms(words));
            // English meanings are searched too: "temple" matches only E2.
            search.Text = "temple";
            Assert.Equal(new[] { "E2" }, Logograms(words));
            // Text in Arabic script finds LUGAL as well, here and with the next search term.
            search.Text = "شروم";
            Assert.Equal(new[] { "LUGAL" }, Logograms(words));
            search.Text = "ملك";
            Assert.Equal(new[] { "LUGAL" }, Logograms(words));
            // Clearing the search lists all 17 words again.
            search.Text = "";
            Assert.Equal(17, Logograms(words).Count);
        }

        [Fact]
        public async Task FilterListsMarkedUnmarkedAndHintlessWordsAndClearsMarks()
        {
            Host.Start(Host.NewStore());
            var page = await Host.GoTo<P_Dictionary>("//P_Dictionary");
            var filter = page.FindByName<Picker>("Pkr_Filter");
            var words = page.FindByName<CollectionView>("ColV_Words");
            // Indexes 2 and 4 (LUGAL and KI) are marked directly, and "lugal" is typed to show
            // that picking a filter empties the search.
            App._cuneiWords[2].selected = App._cuneiWords[4].selected = true;
            page.FindByName<SearchBar>("Ent_filter").Text = "lugal";

            // Filter 1 lists only the marked words and clears the search bar.
            filter.SelectedIndex = 1;
            Assert.Equal(new[] { "LUGAL", "KI" }, Logograms(words));
            Assert.Equal("", page.FindByName<SearchBar>("Ent_filter").Text);
            filter.SelectedIndex = 2;
            // Filter 2 lists the 15 unmarked words, 17 minus the 2 marked ones.
            Assert.Equal(15, Logograms(words).Count);
            filter.SelectedIndex = 5;
            // Filter 5 narrows the list to 12 words, DINGIR not among them.
            Assert.Equal(12, Logograms(words).Count);
            Assert.DoesNotContain("DINGIR", Logograms(words));
            // Filter 3 lists all 17 words again and unmarks every word.
            filter.SelectedIndex = 3;
            Assert.Equal(17, Logograms(words).Count);
            Assert.DoesNotContain(App._cuneiWords, w => w.selected);
        }

        [Fact]
        public async Task MarksSurviveSleepAndTheNextStart()
        {
            string store = Host.NewStore();
            var app = Host.Start(store);
            var page = await Host.GoTo<P_Dictionary>("//P_Dictionary");
            var words = page.FindByName<CollectionView>("ColV_Words");
            // The details panel holds exactly one Switch; toggling it marks the selected word.
            var mark = page.FindByName<StackLayout>("SLY_Details").Children.OfType<Switch>().Single();
            words.SelectedItem = App._cuneiWords[2];
            mark.IsToggled = true;
            words.SelectedItem = App._cuneiWords[16];
            mark.IsToggled = true;
            // After sleep, a new start on the same store shows ids 3 and 17 marked.
            app.SendSleep();

            Host.Start(store);
            Assert.Equal(new[] { 3, 17 }, App._cuneiWords.Where(w => w.selected).Select(w => w.id));

            // Sleep before the words are loaded keeps the saved marks.
            App._cuneiWords = null;
            // This App never goes through AndroidHost.Load, so only its sleep handling runs, with
            // the word list null.
            new App().SendSleep();
            Host.Start(store);
            Assert.Equal(new[] { 3, 17 }, App._cuneiWords.Where(w => w.selected).Select(w => w.id));
        }

        [Fact]
        public async Task DetailsSwipeThroughTheListShownAndTheToolbarOpensHelp()
        {
            // The de-DE culture makes a first start pick German, so the meanings checked below are
            // German.
            Host.Start(Host.NewStore(), "de-DE");
            var page = await Host.GoTo<P_Dictionary>("//P_Dictionary");
            var words = page.FindByName<CollectionView>("ColV_Words");
            var details = page.FindByName<StackLayout>("SLY_Details");
            var swipes = details.GestureRecognizers.OfType<SwipeGestureRecognizer>();
            page.FindByName<SearchBar>("Ent_filter").Text = "gal";
            // The menu grid shows while no word is selected and hides once one is.
            Assert.True(page.FindByName<Grid>("Grd_Menue").IsVisible);

            // Index 10 is GAL; the first label in the details' ScrollView shows its meaning.
            words.SelectedItem = App._cuneiWords[10];
            Assert.False(page.FindByName<Grid>("Grd_Menue").IsVisible);
            var meaning = details.Children.OfType<ScrollView>().Single().Content.LogicalChildren.OfType<Label>().First();
            Assert.Equal("groß", meaning.Text);
            // Two right swipes move two places through the list filtered by "gal", from GAL to
            // LUGAL, and the meaning label follows; two left swipes come back to GAL.
            foreach (var direction in new[] { SwipeDirection.Right, SwipeDirection.Right })
                swipes.First(s => s.Direction == direction).SendSwiped(details, direction);
            Assert.Equal("LUGAL", ((CuneiWord)words.SelectedItem).logogram);
            Assert.Equal("König", meaning.Text);
            foreach (var direction in new[] { SwipeDirection.Left, SwipeDirection.Left })
                swipes.First(s => s.Direction == direction).SendSwiped(details, direction);
            Assert.Equal("GAL", ((CuneiWord)words.SelectedItem).logogram);

            // A new letter from the page is shown by the view model's binding.
            var model = (INotifyPropertyChanged)page.BindingContext;
            // selectedLetter is set by reflection so the NewLetter message carries a different
            // word; exactly one selectedLetter change must follow.
            model.GetType().GetProperty("selectedLetter").SetValue(model, App._cuneiWords[0]);
            var changes = new List<string>();
            model.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);
            MessagingCenter.Send(page, "NewLetter", App._cuneiWords[1]);
            Assert.Equal(new[] { "selectedLetter" }, changes);

            ((IMenuItemController)page.ToolbarItems[1]).Activate();
            Assert.True(page.FindByName<Grid>("Grd_Menue").IsVisible);
            ((IMenuItemController)page.ToolbarItems[0]).Activate();
            var help = (P_Help)Shell.Current.CurrentPage;
            Assert.Equal(4, ((HelpMenuItem)help.FindByName<ListView>("LV_MenuItems").SelectedItem).Id);
            Assert.Same(help.Children[1], help.CurrentPage);
            Assert.Equal("Benutzung der App", help.CurrentPage.Title);
        }
    }
}
