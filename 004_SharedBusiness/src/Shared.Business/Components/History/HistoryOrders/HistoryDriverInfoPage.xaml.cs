/*
 * Builds a page for a past order that hands its map view and the order to its view model, then
 * passes the sizes of a resized view on to that view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Connect.Controller.ApiHistory;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;

namespace Shared.Business.Components.History.HistoryOrders
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HistoryDriverInfoPage : LfContentPage
	{
		public HistoryDriverInfoPage(HistoryParserOrder historyParserOrder)
		{
			InitializeComponent();

			// XMapView is only assigned by InitializeComponent, so this call must come after it.
			this.BindingContext.CastObject<HistoryDriverInfoViewModel>().UpdateParam(XMapView, historyParserOrder);
		}

		private void VisualElement_OnSizeChanged(object sender, System.EventArgs e)
		{
			var view = sender.CastObject<View>();
			// Sizes are only passed on when the sender casts to a View.
			if (view != null)
			{
				this.BindingContext.CastObject<HistoryDriverInfoViewModel>().OnSizeChanged(view.Width, view.Height);
			}
		}
	}
}
