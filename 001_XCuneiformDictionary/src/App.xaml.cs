/*
 * Sets the app's language, loads the cuneiform word list and keeps the user's selected words
 * across sessions. The constructor picks the language code from saved properties or the device
 * culture, and the resource lookups below use that code. OnStart reads the words from an embedded
 * XML file and marks the saved ids as selected; OnSleep writes the selected ids back as JSON.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using X_CuneiformDictionary.Resx;

namespace X_CuneiformDictionary
{
    public partial class App : Application
    {
        /// <summary>
        /// Two-letter culture code behind every resource lookup, set in the constructor from the
        /// stored "language" property or the device culture.
        /// </summary>
        public static string _currentLanguage = "en";
        public static List<CuneiWord> _cuneiWords;
        // The button of an alert: the "checked" string in the current language.
        public static string okTxt { get { return GetResxText("checked"); } }

        public App()
        {
            if (Current.Properties.ContainsKey("language"))//check if the user has language picked for app 
            {
                _currentLanguage = Current.Properties["language"].ToString();              
            }
            else 
            {
                var ci = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                // Cultures other than ar, en and de fall back to en; for example, a French device
                // ("fr") gets "en".
                ci = new List<string> { "ar", "en", "de" }.Contains(ci) ? ci : "en";
                // The chained assignment stores the same code in the field and in the persisted
                // properties.
                Current.Properties["language"] = _currentLanguage = ci;
                Current.SavePropertiesAsync();
            }

            InitializeComponent();
            MainPage = new AppShell();
        }

        protected override async void OnStart()
        {
            // The embedded file is read at once, so the words are loaded when OnStart returns.
            _cuneiWords = await XStorage.GetEmbeddedXML<List<CuneiWord>>("CuneiformWords.xml");

            // Selections are stored as a JSON array of word ids; without the key the list is empty
            // and no word is marked.
            var selectedList = Current.Properties.ContainsKey("isSelected") ? JsonConvert.DeserializeObject<List<int>>(Current.Properties["isSelected"] as string) : new List<int>();
            if (selectedList.Count > 0) 
            {
                foreach (var word in _cuneiWords) 
                {
                    if (selectedList.Contains(word.id))
                        word.selected = true;
                }
            }
        }

        protected override void OnSleep()
        {
            // Words not loaded yet: keep the saved selections.
            if (_cuneiWords == null)
                return;

            var selectedList = new List<int>();
            foreach (var word in _cuneiWords)
            {
                if (word.selected)
                    selectedList.Add(word.id);
            }

            // Replaces the whole stored list, so words that were deselected drop out of it.
            Current.Properties["isSelected"] = JsonConvert.SerializeObject(selectedList);
            Current.SavePropertiesAsync();
        }

        protected override void OnResume()
        {

        }

        public static string GetResxText(string text)
        {
            ResourceManager res = new ResourceManager(typeof(MyResources));
            return res.GetString(text, new CultureInfo(_currentLanguage));
        }

        internal static TextAlignment GetTextAllaignment()
        {
            ResourceManager res = new ResourceManager(typeof(MyResources));
            // A "flowDirection" resource containing "ToLeft" marks a right-to-left language, whose
            // text aligns to the end.
            if (res.GetString("flowDirection", new CultureInfo(_currentLanguage)).Contains("ToLeft"))
                return TextAlignment.End;

            return TextAlignment.Start;
        }
    }
}
