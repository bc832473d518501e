using Lottie.Forms;
using Shared.Core.Resources;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using Shared.Core.Widget;
using FFImageLoading.Transformations;
using FFImageLoading;
using Shared.Business.Components;
using Syncfusion.ListView.XForms.Control;
using Shared.Business.Components.Home.Main;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BookingFragmentG7V3 : MainGrid
	{
    }
}
