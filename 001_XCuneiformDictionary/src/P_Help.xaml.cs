/*
 * Shows a tabbed help page bound to a new ViewModel_Help, rebuilt each time the page appears. A
 * non-empty ItemId query value makes OnAppearing select the fifth menu entry and open the second
 * tab; tapping any entry also opens that tab.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace X_CuneiformDictionary
{
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_Help : TabbedPage
    {
        string itemId;
        public string ItemId
        {
            get { return itemId; }
            set 
            {   
                itemId = value; 
            }
        }


        public P_Help()
        {
            BindingContext = new ViewModel_Help();

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            BindingContext = new ViewModel_Help();

            if(!string.IsNullOrEmpty(ItemId))
            {
                var list = LV_MenuItems.ItemsSource as ObservableCollection<HelpMenuItem>;
                // Requires ItemsSource to be an ObservableCollection<HelpMenuItem> holding at
                // least five items.
                LV_MenuItems.SelectedItem = list[4];
                CurrentPage = Children[1];
            }
        }
        private void Label_BindingContextChanged(object sender, EventArgs e)
        {
            // Android keeps the XAML alignment; other platforms take it from
            // App.GetTextAllaignment.
            if(Device.RuntimePlatform != "Android")
            (sender as Label).HorizontalTextAlignment = App.GetTextAllaignment();
        }

        private void LV_MenuItems_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            CurrentPage = Children[1];
        }
    }
}
