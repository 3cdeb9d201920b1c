using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

// The app keeps static state (language, words, filter), so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace X_CuneiformDictionary.Tests
{
    /// <summary>
    /// Starts the app as the stand-in for the Android head does.
    /// </summary>
    static class Host
    {
        public static string NewStore()
        {
            string path = Path.GetTempFileName();
            File.Delete(path);
            return path;
        }

        public static App Start(string store, string culture = "en-US")
        {
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            // A new process would start with an empty search text.
            typeof(P_Dictionary).GetField("_filter", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
            AndroidHost.Init(store);
            var app = new App();
            AndroidHost.Load(app);
            Alerts.Clear();
            MessagingCenter.Unsubscribe<Page, AlertArguments>(Alerts, Page.AlertSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(Alerts, Page.AlertSignalName, (page, alert) => Alerts.Add(alert));
            return app;
        }

        /// <summary>
        /// The alerts shown since the start.
        /// </summary>
        public static readonly List<AlertArguments> Alerts = new List<AlertArguments>();

        public static async Task<T> GoTo<T>(string route) where T : Page
        {
            await Shell.Current.GoToAsync(route);
            return (T)Shell.Current.CurrentPage;
        }
    }
}
