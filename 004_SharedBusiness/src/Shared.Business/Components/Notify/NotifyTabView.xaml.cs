/*
 * Builds a notification tab grid from compiled XAML and hands the header-visibility flag to its
 * view model.
 */
using Shared.Core.Extender;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Shared.Business.Components.Notify {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NotifyTabView : Grid {
		public NotifyTabView (bool isVisibleHeaderTab) {
			InitializeComponent ();
            // Must follow InitializeComponent, since the view model is read from the
            // BindingContext that the XAML sets.
            BindingContext.CastObject<NotifyTabViewViewModel>().IsVisibleHeaderTab = isVisibleHeaderTab;
		}
	}
}
