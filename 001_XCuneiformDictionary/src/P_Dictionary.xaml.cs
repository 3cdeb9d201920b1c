/*
 * Shows the shared word collection App._cuneiWords in a collection view and lets the user narrow
 * it with a subset picker or a search bar, toggle a side menu column, and swipe through words. The
 * list currently shown is also held in lst, which swipe paging walks by index. _filter and
 * ignorSizeChange are static, so they are shared by every instance of the page, and OnAppearing
 * puts the saved filter back into the search bar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_CuneiformDictionary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_Dictionary : ContentPage
    {
        /// <summary>
        /// Last measured grid width; a word selection collapses the menu only while this is below
        /// 480.
        /// </summary>
        double width = 0;
        double height = 0;
        internal static string _filter = "";
        /// <summary>
        /// Swipe paging looks up the selected word's position in this list.
        /// </summary>
        private List<CuneiWord> lst = App._cuneiWords;

        public P_Dictionary()
        {
            BindingContext = new ViewModel_Dictionary();
            InitializeComponent();           
        }

        /// <summary>
        /// While true, the next SizeChanged only clears the flag and does not toggle the menu.
        /// </summary>
        internal static bool ignorSizeChange = true;
       
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The entries come from one semicolon-separated resource text, and their order must
            // match the case numbers in Pkr_Filter_SelectedIndexChanged.
            Pkr_Filter.ItemsSource = App.GetResxText("filterSelections").Split(new char[] { ';' });

            if (col01.Width.Value == 0)
            { ManageMenue(); }

            Ent_filter.Text = _filter;
        }
        private void Pkr_Filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            Ent_filter.Text = "";
            _filter = "";
            lst = new List<CuneiWord>();

            int i = (sender as Picker).SelectedIndex;
            switch (i)
            {
                case 0: lst = App._cuneiWords; break;       // all words
                case 1: lst = App._cuneiWords.Where(h => h.selected).ToList(); break;   // selected words
                case 2: lst = App._cuneiWords.Where(h => !h.selected).ToList(); break;  // not selected words
                // Clears the selected flag on every word in the shared collection, then shows all
                // words.
                case 3:
                    foreach (var word in App._cuneiWords) { word.selected = false; } // unselect all words
                    lst = App._cuneiWords;
                    break;

                // Keeps words whose hint equals this fixed one-character string; index 4 and any
                // other index fall to default.
                case 5: lst = App._cuneiWords.Where(h => (h.hint != null) && (h.hint == "ْ")).ToList(); break; // no hints

                default: lst = App._cuneiWords; break;      // all words
            }
            // Clearing first makes the view reload even when the same list instance is assigned
            // again.
            ColV_Words.ItemsSource = null;
            ColV_Words.ItemsSource = lst;
        }

        private void Ent_filter_TextChanged(object sender, TextChangedEventArgs e)
        {
            _filter = (sender as SearchBar).Text.ToLower();
            if (String.IsNullOrEmpty(_filter))                                                  // no filterString
            { lst = App._cuneiWords; ColV_Words.ItemsSource = App._cuneiWords; return; }

            // Prefix matches go first so they lead the list; substring matches are appended after
            // them.
            lst = App._cuneiWords.Where(w => XMethoden.RemoveDiacritics(w.word).StartsWith(_filter, StringComparison.InvariantCultureIgnoreCase)).ToList();

            var L = App._cuneiWords.Where(w => (w.word != null && XMethoden.RemoveDiacritics(w.word.ToLower()).Contains(_filter))
                                   || (w.wordAr != null && XMethoden.RemoveDiacritics(w.wordAr).Contains(_filter))
                                   || (w.logogram != null && Meaning(w).ToLower().Contains(_filter))
                                   || (w.meaningAr.Contains(_filter))).ToList();
            lst.AddRange(L);

            ColV_Words.ItemsSource = null;
            // Distinct keeps the first occurrence, so a word that both starts with and contains
            // the filter stays at its prefix position.
            ColV_Words.ItemsSource = lst = lst.Distinct().ToList();
        }
        private string Meaning(CuneiWord w)
        {
            // "ar" returns the Arabic meaning with diacritics removed, "de" the lowercased German
            // meaning, and any other language the lowercased English meaning.
            if (App._currentLanguage == "ar")
            { return XMethoden.RemoveDiacritics(w.meaningAr); }
            else if (App._currentLanguage == "de")
            { return w.meaningDe.ToLower(); }
            else
            { return w.meaningEn.ToLower(); }
        }


        private void Pkr_Action_SelectedIndexChanged(object sender, EventArgs e)
        {
            ColV_Words.ItemsSource = null;
            int i = (sender as Picker).SelectedIndex;
            switch (i)
            {
                // Action index 2 marks every word as selected.
                case 2: foreach (var word in App._cuneiWords) { word.selected = true; } break;
                default: break;
            }
            ColV_Words.ItemsSource = App._cuneiWords;
            (sender as Picker).SelectedIndex = -1;
        }

        async private void TbItem_Help_Clicked(object sender, EventArgs e)
        {
            await Shell.Current.GoToAsync("P_Help?ItemId=4");
        }

        private void Grd_Page_SizeChanged(object sender, EventArgs e)
        {
            width = (sender as Grid).Width;                                                      // change menu
            // Toggling the menu on a resize flips its current state.
            if (!ignorSizeChange) ManageMenue();
            ignorSizeChange = false;
        }

        private void TbItem_Search_Clicked(object sender, EventArgs e)
        {
            ManageMenue();
        }

        private void ColV_Words_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (width < 480)
            {
                col01.Width = 0;
                Grd_Menue.IsVisible = false;
            }
        }

        private void ManageMenue()
        {
            if (col01.Width.Value == 0)
            {
                // The menu column switches between 0 and 360.
                col01.Width = 360;
                Grd_Menue.IsVisible = true;
            }
            else
            {
                col01.Width = 0;
                Grd_Menue.IsVisible = false;
            }
        }
        private void Deteils_Swiped(object sender, SwipedEventArgs e)
        {
            switch (e.Direction)
            {
                // A right swipe moves to the next word in lst and a left swipe to the previous
                // one.
                case SwipeDirection.Right: Blätter(1); break;
                case SwipeDirection.Left: Blätter(-1); break;
            }
        }

        private void Blätter(int inc)
        {
            if (ColV_Words.SelectedItem == null) return;

            // At index 3 of 10, inc 1 gives 4; at index 9, O is 10 and nothing changes. A word
            // missing from lst gives -1, so a right swipe then selects index 0.
            var O = lst.IndexOf(ColV_Words.SelectedItem as CuneiWord) + inc;           // blättern
            if (O < 0 || O >= lst.Count()) return;

            ColV_Words.SelectedItem = lst[O];
        }
    }
}
