/*
 * Displays a page whose label shows the note text passed to its constructor.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NotePage : ContentPage
	{
		public NotePage(string note)
		{
			InitializeComponent();

			// Assigned after InitializeComponent, once the XAML-defined elements have been built.
			Label.Text = note;
		}
	}
}
