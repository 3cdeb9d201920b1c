using System;
using System.Globalization;
using System.Resources;

namespace X_CuneiformDictionary
{
    /// <summary>
    /// The strings of a resource type in one language, for {Binding resources[key]}.
    /// </summary>
    public class LocalizedResources
    {
        readonly ResourceManager resourceManager;
        readonly CultureInfo culture;

        public LocalizedResources(Type resourceType, string language)
        {
            resourceManager = new ResourceManager(resourceType);
            culture = new CultureInfo(language);
        }

        public string this[string key]
        {
            get { return resourceManager.GetString(key, culture); }
        }
    }
}
