/*
 * Builds the trip-cancel page from its compiled XAML, then passes the constructor's parameter to
 * its binding context, treated as a TripCancelPageViewModel.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TripCancelPage
    {
        public TripCancelPage(TripCancelPageParam param)
        {
            InitializeComponent();
            BindingContext.CastObject<TripCancelPageViewModel>().UpdateParam(param);
        }
    }
}
