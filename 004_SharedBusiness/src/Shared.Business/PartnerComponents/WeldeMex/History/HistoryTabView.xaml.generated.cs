/*
 * Builds a XAML-compiled history grid and, once it is initialized, hands the optional history
 * parameter to the view model held in its binding context.
 */
using Shared.Core.Extender;

namespace Shared.Business.PartnerComponents.WeldeMex.History
{
	[global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class HistoryTabViewJalbeTor : global::Xamarin.Forms.Grid
	{
		public HistoryTabViewJalbeTor(bool isVisibleHeaderTab, global::Shared.Business.Components.History.HistoryPageParam param = null)
		{
			InitializeComponent();
			// Runs after InitializeComponent; param defaults to null and is forwarded unchanged to
			// UpdateParam.
			this.BindingContext.CastObject<HistoryTabViewJalbeTorViewModel>().UpdateParam(param);
		}
	}
}
