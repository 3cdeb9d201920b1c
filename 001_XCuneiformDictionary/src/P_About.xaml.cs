/*
 * Lets the user pick the interface language from a fixed list. Assigning a selection stores its
 * two-letter code as the app's current language and saves it in the application properties under
 * "language". It then broadcasts the culture name and flags the shell. The constructor fills the
 * backing field directly, so no switch happens at startup.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_CuneiformDictionary
{
    class ViewModel_About : ViewModel_Base
    {
        public List<string> Languages { get; set; } = new List<string> { "en English" , "de Deutsch","ar اللغة العربية" };

        string p_selectedLanguage;
        public string selectedLanguage
        {
            get { return p_selectedLanguage; }
            set
            {
                p_selectedLanguage = value;
                SetLanguage();
            }
        }
        public ViewModel_About()
        {
            p_selectedLanguage = App._currentLanguage;
        }

        void SetLanguage()
        {
            // Only the first two characters are kept, so "de Deutsch" becomes "de"; every list
            // entry must start with its code.
            App._currentLanguage = selectedLanguage.Substring(0, 2);
            Application.Current.Properties["language"] = App._currentLanguage;
            Application.Current.SavePropertiesAsync();
            MessagingCenter.Send<object, string>(this, string.Empty, new CultureInfo(App._currentLanguage).ToString());
            AppShell._languageChanged = true;
        }
    }
}
