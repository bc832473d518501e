/*
 * Shows a bottom popup that lists the languages from LanguageManager and lets the user switch
 * language. Show builds the popup and fills its view model before displaying it. Tapping an
 * inactive language closes the list, asks for confirmation, saves that language's number and
 * restarts the app.
 */
using System;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Popups;
using Shared.Core.Behavior;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using System.Linq;
using Shared.Business.Utilities;
using Shared.Core;
using Shared.Core.Resources;
using Shared.Core.StoragePreference;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Languages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguageListPopup : BottomPopupPage
    {
        public LanguageListPopup()
        {
            InitializeComponent();
        }

        public static void Show()
        {
            var popup = new LanguageListPopup();

            // The cast assumes the binding context is a LanguageListPopupViewModel, and the list
            // is filled before the popup is shown.
            popup.BindingContext.CastObject<LanguageListPopupViewModel>().UpdateParam();

            LfPopupPage.Show(popup);

        }
    }

    public class LanguageListPopupViewModel : BindableLayoutViewModel<LanguageViewModel>
    {
        public void UpdateParam()
        {
            // Each call replaces the whole DataSet with a fresh wrapper per language.
            DataSet = LanguageManager.Languages.Select(pair => new LanguageViewModel(pair, null)).ToObservableCollection();
        }

        public override async void ItemTappedExecute(LanguageViewModel t)
        {
            // Tapping the language already active does nothing.
            if (t.Model.IsActive)
            {
                return;
            }

            // The list popup is closed before the confirmation dialog opens.
            await LfPopupPage.DismissAsync();

            await PairDialog.Get()
                .SetMessage(Strings.SelectLanguageAlert.Formats(t.Translate + " - " + t.Native))
                .SetAcceptAction((popup) =>
                {
                    // The number is saved before the restart, which happens only if the user
                    // accepts.
                    SharedPreference.LanguageNumber = t.Model.LocaleLanguage.Number;

                    UiUtils.RestartApp();
                }).Show();
        }
    }
}
