/*
 * A tabbed about page that shows a chosen tab each time it appears and opens an external web page
 * when a particular image is clicked.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_CuneiformDictionary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_About : TabbedPage
    {
        /// <summary>
        /// The index of the tab selected on appearing; it defaults to 0, which is the first tab.
        /// </summary>
        int ziel;

        public P_About()
        {
            // Set before InitializeComponent so the XAML bindings resolve against this view model
            // as they load.
            BindingContext = new ViewModel_About();
            InitializeComponent();
        }

        void Page_Appearing(object sender, EventArgs e)
        {
            CurrentPage = Children[ziel];
        }

		async void Img_Clicked(object sender, EventArgs e)
		{
			// The cast throws if the sender is not an Element.
			var element = (Element)sender;

		    // Only the image whose ClassId is "torleTix" opens the page.
		    if (element.ClassId == "torleTix")
		    {
		        await Launcher.OpenAsync(new Uri(@"https://social.example/app-platform/"));
		    }
		}
    }
}
