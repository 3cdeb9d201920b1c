/*
 * Welcome page bound to a plain base view model that supplies its localized resources.
 */
using Xamarin.Forms;

namespace X_CuneiformDictionary
{
    #pragma warning disable XC0022, XC0023
    public partial class P_Welcome : ContentPage
    {
        public P_Welcome()
        {
            BindingContext = new ViewModel_Base();
            InitializeComponent();
        }
    }
}
