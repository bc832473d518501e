/*
 * Shows five fee strings (transport, waiting, addition, discount, total) in a popup that closes on
 * tap. The static Show method builds the page and hands it to LfPopupPage for display. The values
 * are kept as given, with no parsing or arithmetic.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Shared.Core.Widget;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FeePopup : PopupPage
	{
		public string TransportFee { get; set; }
        public string WaitingFee { get; set; }
        public string AdditionFee { get; set; }
        public string Discount { get; set; }
        public string Total { get; set; }

		public FeePopup(string transportFee, string waitingFee, string additionFee,
            string discount, string total)
		{
			// The page is its own binding source. The fee properties raise no change notification,
			// so they are assigned before InitializeComponent applies the XAML bindings.
			BindingContext = this;

			TransportFee = transportFee;
			WaitingFee = waitingFee;
			AdditionFee = additionFee;
			Discount = discount;
			Total = total;

			InitializeComponent();
		}

		public static async Task Show(string transportFee, string waitingFee, string additionFee,
            string discount, string total)
		{
			await LfPopupPage.Show(new FeePopup(transportFee, waitingFee, additionFee, discount, total));
		}

		/// <summary>
		/// A tap closes the popup through LfPopupPage.Dismiss rather than by closing this instance
		/// directly.
		/// </summary>
		void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
		{
			LfPopupPage.Dismiss();
		}
	}
}
