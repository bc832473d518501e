/*
 * Builds the loading screen page: the constructor sets up language and soft-keyboard handling, and
 * each size change stores the page's current height in the shared session store and logs both
 * dimensions.
 */
using System;
using Shared.Business.Languages;
using Shared.Core.Extender;
using Shared.Business.Components.General;
using Shared.Business.Storage;
using Shared.Core.Log;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.LoadApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadScreenPage : LfContentPage
    {
        public LoadScreenPage()
        {
            // Runs before InitializeComponent, so language setup is done before the page's XAML
            // content is built.
            LanguageManager.InitLanguage();
            InitializeComponent();
            // Skipped when no keyboard handler is registered.
            SoftKeyboardHandler.Current?.Init();
        }

        private void LoadScreenPage_OnSizeChanged(object sender, EventArgs e)
        {
            var contentPage = sender.CastObject<Page>();
            // A sender that does not cast to a Page leaves the stored height unchanged.
            if (contentPage == null)
                return;

            // Each size change overwrites the previous value, so the store holds only the latest
            // height.
            SessionStore.Current.HeightPage = contentPage.Height;
            Logger.Debug($"LfContentPage =>>", $"Width = {contentPage.Width} ; Height = {contentPage.Height};");
        }
    }
}
