/*
 * Shows sentences loaded from an embedded XML resource and lets the user filter them by search
 * text. Choosing a sentence fills the second tab with its signs and switches to that tab. Choosing
 * a sign there shows a popup listing each dictionary entry whose cuneiform matches that sign.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace X_CuneiformDictionary
{
    public partial class P_Sentences : TabbedPage
    {
        /// <summary>
        /// Holds the full list set in OnAppearing, so the filter always searches every sentence,
        /// not just the subset on screen.
        /// </summary>
        public List<Sentence> sentences;

        public P_Sentences()
        {
            BindingContext = new ViewModel_Base();
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            sentences = await XStorage.GetEmbeddedXML<List<Sentence>>("Sentences.xml");
            base.OnAppearing();
            ColV_Sentences.ItemsSource = sentences;
            Lbl_click4Alternatives.Text = App.GetResxText("click4Alternatives");
        }

        // Selection list
        private void ColV_Sentences_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var itm = (sender as CollectionView).SelectedItem;
            if (itm is null) return;
            var df = P_StudyClosely.GetPictograms((itm as Sentence).cuneiform);
            ColV_SignMeanings.ItemsSource = df;
            // The sign list is on the second tab, so it is brought to the front after it has been
            // filled.
            CurrentPage = Children[1];
        }

        // Filter list (if, not everything is shown)
        private void Ent_filter_TextChanged(object sender, TextChangedEventArgs e)
        {
            var filter = (sender as SearchBar).Text?.ToLower();
            // An empty or cleared search puts the full list back.
            if (string.IsNullOrEmpty(filter))
            {
                ColV_Sentences.ItemsSource = sentences;
                return;
            }

            var sents = sentences.Where(s => XMethoden.RemoveDiacritics(s.logogrmms.ToLower()).Contains(filter) ||
                                            XMethoden.RemoveDiacritics(s.arabic).Contains(filter) ||
                                    (s.english + " " + s.german).ToLower().Contains(filter)).ToList(); 
            ColV_Sentences.ItemsSource = null; // otherwise we get exceptions    
            ColV_Sentences.ItemsSource = sents = sents.Distinct().ToList();
        }

        // Show meaning in popup
        private async void ColV_SignMeanings_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var itm = (sender as CollectionView).SelectedItem;
            if (itm is null) return;
            // The lookup key is the item's text up to its first space; for example, an item "X
            // meaning" matches entries whose cuneiform is "X".
            var cn = App._cuneiWords.Where(c => itm.ToString().Substring(0, itm.ToString().IndexOf(" ")) == c.cuneiform);
            var m = "";
            foreach (var c in cn)
                m += c.cuneiform + " [" + c.logogram + "] " + c.word + "\n" + P_StudyClosely.GetMeaning(c) + "\n" +
                    "-----------" + "\n";
            await DisplayAlert("...", m, App.okTxt);
            (sender as CollectionView).SelectedItem = null;
        }
    }

}
