// Stand-in for the Android head (MainActivity's Forms.Init and LoadApplication) and Xamarin.Forms'
// Android platform. Nothing is drawn: the app's own pages, view models and data run for real,
// alerts go to standard output and Application.Properties to a JSON file.
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace X_CuneiformDictionary
{
    public static class AndroidHost
    {
        /// <summary>
        /// What Forms.Init does: platform services, system resources, the property store and the
        /// alerts.
        /// </summary>
        public static void Init(string propertyStorePath)
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.Register<IDeserializer, PropertyStore>();
            PropertyStore.path = propertyStorePath;

            MessagingCenter.Unsubscribe<Page, AlertArguments>(typeof(AndroidHost), Page.AlertSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(AndroidHost), Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine("alert: " + alert.Title + "\n" + alert.Message + "\n[" + alert.Cancel + "]");
                alert.SetResult(false);
            });
        }

        /// <summary>
        /// What LoadApplication and the renderers do: the pages are enabled, the app starts, and the
        /// Shell's current page is made and appears.
        /// </summary>
        public static void Load(Application app)
        {
            app.MainPage.IsPlatformEnabled = true;
            app.DescendantAdded += (sender, e) =>
            {
                if (e.Element is VisualElement element)
                    element.IsPlatformEnabled = true;
            };
            app.SendStart();
            app.MainPage.SendAppearing();

            if (app.MainPage is Shell shell)
            {
                ShowCurrentContent(shell);
                shell.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(Shell.CurrentState))
                        ShowCurrentContent(shell);
                };
            }
        }

        static void ShowCurrentContent(Shell shell)
        {
            ((IShellContentController)shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent();
        }

        public static void Main()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "X_CuneiformDictionary");
            Directory.CreateDirectory(folder);
            Init(Path.Combine(folder, "properties.json"));

            var app = new App();
            Load(app);

            var shell = (Shell)app.MainPage;
            Console.WriteLine("language: " + App._currentLanguage);
            Console.WriteLine("title: " + shell.Title);
            Console.WriteLine("menu: " + ((ViewModel_Base)shell.BindingContext).resources["menuTitle"]);
            foreach (var item in shell.Items)
                Console.WriteLine("  " + item.Title);
            Console.WriteLine("page: " + shell.CurrentPage.GetType().Name + " " + shell.CurrentPage.Title);

            app.SendSleep();
        }
    }
}
