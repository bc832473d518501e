/*
 * A grid that loads its XAML layout, takes the RouteSelectionViewModel from its binding context
 * and hands it the booking view model and the action to run when the route changes.
 */
using FFImageLoading.Transformations;
using Shared.Business.Resources;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Grid = Xamarin.Forms.Grid;
using Color = Xamarin.Forms.Color;

namespace Shared.Business.Components.Home.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RouteSelection : Grid
    {
        public RouteSelection(BookingFragmentViewModel viewModel, System.Action changeRoute)
        {
            InitializeComponent();
            var param = BindingContext.CastObject<RouteSelectionViewModel>();
            param.UpdateParam(viewModel, changeRoute);
        }
    }
}
