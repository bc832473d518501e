/*
 * Code-behind for a XAML page derived from LfContentPage, with no logic beyond building its
 * markup-defined controls.
 */
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Shared.Business.Components.Account {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConfirmRefPage : LfContentPage{
		public ConfirmRefPage () {
			// Builds the controls declared in the page's XAML; any code using named elements must
			// run after this call.
			InitializeComponent ();
		}
	}
}
