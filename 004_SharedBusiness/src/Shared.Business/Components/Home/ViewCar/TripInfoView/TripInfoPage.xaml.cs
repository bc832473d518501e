/*
 * Page that loads its XAML, then passes the given schedule order to the view model held in its
 * binding context.
 */
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar.TripInfoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TripInfoPage : LfContentPage
    {
        public TripInfoPage(ScheduleOrder scheduleOrder)
        {
            InitializeComponent();
            // This line relies on InitializeComponent having run first, since it reads the binding
            // context after the markup loads.
            BindingContext.CastObject<TripInfoPopupViewModel>().UpdateParam(scheduleOrder);
        }
    }
}
