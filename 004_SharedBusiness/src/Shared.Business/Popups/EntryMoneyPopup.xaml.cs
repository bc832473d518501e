/*
 * Builds a money-entry popup, hands the caller's parameters to the view model that its XAML sets
 * as binding context, and shows it through the shared popup helper.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryMoneyPopup
    {
        public EntryMoneyPopup(EntryMoneyParam entryMoneyParam)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets up the binding context this cast reads.
            BindingContext.CastObject<EntryMoneyPopupViewModel>().UpdateParam(entryMoneyParam);
        }

        public static void Show(EntryMoneyParam param)
        {
            // A null argument becomes default parameters titled with the alert string, so the view
            // model and page title always get a value.
            if (param == null)
            {
                param = new EntryMoneyParam
                {
                    Title = Strings.Alert
                };
            }

            // The page title mirrors the parameter title.
            LfPopupPage.Show(new EntryMoneyPopup(param)
            {
                Title = param.Title
            });
        }
    }
}
