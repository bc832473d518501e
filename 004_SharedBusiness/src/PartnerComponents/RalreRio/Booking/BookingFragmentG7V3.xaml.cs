using Lottie.Forms;
using Shared.Connect.Access;
using Shared.Core.Base;
using Shared.Core.Extension;
using Shared.Core.Resources;
using Shared.Core.Tool;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using Shared.Connect.Data;
using Shared.Core.Widget;
using Shared.Connect.Control;
using FFImageLoading.Transformations;
using FFImageLoading;
using Shared.Business.Components;
using Shared.Core.Widget.BottomAction;
using Shared.Data.Set;
using Syncfusion.ListView.XForms.Control;
using Shared.Data.Realm;
using Shared.Business.Components.Home.Main;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BookingFragmentG7V3 : MainGrid
	{
    }
}
