/*
 * Page that passes the tip payment parameter from its constructor to the view model set as its
 * binding context.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TipPaymentPage : LfContentPage
	{
		public TipPaymentPage(TipPaymentPageParam vnPayPageParam)
		{
			InitializeComponent();
			// Reads BindingContext only after InitializeComponent has loaded the page's XAML, and
			// expects it to be an AppCardMainGridViewModel.
			BindingContext.CastObject<AppCardMainGridViewModel>().UpdateParam(vnPayPageParam);
		}
	}
}
