/*
 * Page that takes a QrScannerParam and passes it to its view model once the XAML is loaded.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard.Payment
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class QrScannerPage : LfContentPage
	{
		public QrScannerPage (QrScannerParam param)
		{
			this.InitializeComponent ();

            // Runs after InitializeComponent, so the binding context is read as a
            // QrScannerViewModel only once the XAML has loaded.
            BindingContext.As<QrScannerViewModel>().UpdateParam(param);
		}
    }
}
