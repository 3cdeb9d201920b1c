/*
 * Hosts the app's navigation with a ViewModel_Base as binding context; when the static language
 * flag is true, the next navigation swaps in a fresh ViewModel_Base so bindings pick up the new
 * language, then clears the flag.
 */
using System;
using Xamarin.Forms;
using System.Net.Http;
using Newtonsoft.Json;
using System.Resources;


namespace X_CuneiformDictionary
{
    /// <summary>
    /// 應用程式導航區
    /// </summary>
    public partial class AppShell : Shell
    {
        /// <summary>
        /// Static, so it is shared by every AppShell instance; it stays true until one navigation
        /// has consumed it.
        /// </summary>
        public static Boolean _languageChanged = false;
        // 語言資源
        ResourceManager resourceManager = new ResourceManager(typeof(Resx.MyResources));       

        /// <summary>
        /// 建構
        /// </summary>
        public AppShell()
        {
            //語言切換
            this.BindingContext = new ViewModel_Base();           
            InitializeComponent();

            //頁面跳轉
            Routing.RegisterRoute(nameof(P_Help), typeof(P_Help));
        }

        // 切換語言即時刷新方法
        void Shell_Navigating(System.Object sender, Xamarin.Forms.ShellNavigatingEventArgs e)
        {
            if (_languageChanged == true)
            {
                // Clearing to null before assigning a new ViewModel_Base detaches the old
                // bindings, so each one re-reads its values.
                BindingContext = null;
                BindingContext = new ViewModel_Base();
                _languageChanged = false;
            }
        }
    }
}
