// Stand-in for Xamarin.Forms' Android platform: the services that Forms.Init gives Xamarin.Forms on
// the device, for a host that draws nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace X_CuneiformDictionary
{
    class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired { get { return false; } }
        /// <summary>
        /// The theme is always Light here, whereas Xamarin.Forms on Android follows the device's
        /// night mode.
        /// </summary>
        public OSAppTheme RequestedTheme { get { return OSAppTheme.Light; } }
        public string RuntimePlatform { get { return Device.Android; } }

        // There is one thread, so main-thread calls run at once.
        public void BeginInvokeOnMainThread(Action action) { action(); }

        public Ticker CreateTicker() { return new StoppedTicker(); }

        public Assembly[] GetAssemblies() { return AppDomain.CurrentDomain.GetAssemblies(); }

        /// <summary>
        /// In this stub the hash is string.GetHashCode in hex, which .NET Core varies from process
        /// to process, and GetMD5Hash reuses it; Xamarin.Forms on Android gives a real MD5 digest.
        /// </summary>
        public string GetHash(string input) { return input.GetHashCode().ToString("x8"); }

        public string GetMD5Hash(string input) { return GetHash(input); }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: case NamedSize.Caption: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: case NamedSize.Title: return 22;
                case NamedSize.Header: case NamedSize.Subtitle: return 18;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) { return Color.Default; }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("The stand-in has no network.");
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException("The stand-in has no isolated storage.");
        }

        public void OpenUriAction(Uri uri) { Console.WriteLine("open: " + uri); }

        /// <summary>
        /// Any timer throws here, unlike Xamarin.Forms on Android, which calls back on the main
        /// thread each interval until the callback returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            throw new NotSupportedException("The stand-in has no timers.");
        }

        public void QuitApplication() { }

        // Nothing is drawn, so nothing has a size.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(Size.Zero);
        }

        class StoppedTicker : Ticker
        {
            protected override void EnableTimer() { }
            protected override void DisableTimer() { }
        }
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() { return new ResourceDictionary(); }
    }

    /// <summary>
    /// Application.Properties, kept as JSON in one file.
    /// </summary>
    class PropertyStore : IDeserializer
    {
        internal static string path;

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            IDictionary<string, object> properties = File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path))
                : new Dictionary<string, object>();
            return Task.FromResult(properties);
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(properties));
            return Task.CompletedTask;
        }
    }
}
