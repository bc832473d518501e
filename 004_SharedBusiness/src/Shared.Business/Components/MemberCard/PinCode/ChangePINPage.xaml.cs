/*
 * Builds a PIN-change page, then passes its entry grid and the given serial to the view model set
 * as its binding context.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard.PinCode
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePinPage : LfContentPage
    {
        public ChangePinPage(string serial)
        {
            InitializeComponent();

            // Runs after InitializeComponent, which creates EntryGrid and the binding context this
            // cast reads.
            BindingContext.CastObject<ChangePINPageViewModel>().UpdateGrid(EntryGrid);
            BindingContext.CastObject<ChangePINPageViewModel>().UpdateParam(serial);
        }
    }
}
