/*
 * Builds the help menu from localized resource strings. Five fixed keys are read in the current
 * language, with ids 0 to 4 giving their order. Each string is split on '#' into title, content
 * and an optional image name.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Essentials;
using Newtonsoft.Json;

namespace X_CuneiformDictionary
{
	class ViewModel_Help : ViewModel_Base
	{
        public ObservableCollection<HelpMenuItem> MenuItems { get; set; }

        public ViewModel_Help()
        {
            MenuItems = new ObservableCollection<HelpMenuItem>();
            MenuItems.Add(GetMenuItem("helpCuneiWriting",0));
            MenuItems.Add(GetMenuItem("helpCuneiWedges", 1));
            MenuItems.Add(GetMenuItem("helpCuneiCompounding",2));
            MenuItems.Add(GetMenuItem("helpCuneiTranslitration",3));
            MenuItems.Add(GetMenuItem("helpUseApp",4));
        }
        
        private HelpMenuItem GetMenuItem(string key, int id)
        {
            // A new ResourceManager is made for each item, and it reads App._currentLanguage at
            // call time.
            ResourceManager resourceManager = new ResourceManager(typeof(Resx.MyResources));

            string menuItemText = resourceManager.GetString(key, new CultureInfo(App._currentLanguage));
            // "A#B" gives title A, content B and no image; "A#B#C" adds image C. Each string needs
            // at least one '#', since content reads the second part.
            string[] menuItemContent = menuItemText.Split('#');

            HelpMenuItem menuItem = new HelpMenuItem
            {
                Id = id,
                topic = App.GetResxText("topics"),
                title = menuItemContent[0],
                content = menuItemContent[1],
                image = menuItemContent.Length == 3 ? menuItemContent[2] : ""
            };

            return menuItem;
        }
    }
}
