/*
 * Base view model that gives pages localized strings and change notification. Resources are built
 * once, using the language current at construction.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace X_CuneiformDictionary
{
    public class ViewModel_Base : INotifyPropertyChanged
    {
        public LocalizedResources resources { get; private set; }

        public ViewModel_Base()
        {
            resources = new LocalizedResources(typeof(Resx.MyResources), App._currentLanguage);
        }

        /// <summary>
        /// With no argument, the caller's member name is sent as the property name.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string property = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
