/*
 * Code-behind for a XAML page whose markup is compiled ahead of time, and which only loads that
 * markup on construction.
 */
using Shared.Connect;
using Shared.Core.Model;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PaymentListPage
	{
		public PaymentListPage()
		{
			// Builds the elements declared in the paired XAML, so named elements are unset until
			// this call returns.
			InitializeComponent();
		}
	}
}
