/*
 * Builds the confirm view, gives its parameter the view's own date-time picker, and hands that
 * parameter to the view model held in the binding context.
 */
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using Shared.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmFragment : MainGrid
    {
        public ConfirmFragment(ConfirmFragmentParam param)
        {
            // Runs first because it creates the named DateTimePicker read below.
            InitializeComponent();

            // A null argument becomes a fresh parameter, so the picker assignment always has a
            // target.
            param ??= new ConfirmFragmentParam();
            param.DateTimePicker = DateTimePicker;

            (BindingContext).CastObject<ConfirmFragmentViewModel>().UpdateParam(param);
        }
    }
}
