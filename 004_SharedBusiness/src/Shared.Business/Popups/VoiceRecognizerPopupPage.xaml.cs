/*
 * Builds the popup's XAML-defined view and binds it to the LabelViewModel the caller supplies.
 */
using Shared.Connect;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Enums;

namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VoiceRecognizerPopupPage: BottomPopupPage
    {
		public VoiceRecognizerPopupPage (LabelViewModel vm)
		{
			InitializeComponent ();
			// Elements created from the XAML inherit this context, so their bindings resolve
			// against the given view model.
			BindingContext = vm;
		}
    }
}
