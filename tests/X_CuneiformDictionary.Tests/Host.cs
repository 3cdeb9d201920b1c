using System.Globalization;
using System.IO;
using Xamarin.Forms;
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
        public static string NewStore(string json = null)
        {
            string path = Path.GetTempFileName();
            File.Delete(path);
            if (json != null)
                File.WriteAllText(path, json);
            return path;
        }

        public static App Start(string store, string culture = "en-US")
        {
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            AndroidHost.Init(store);
            var app = new App();
            AndroidHost.Load(app);
            return app;
        }
    }
}
