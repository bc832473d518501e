/*
 * Code-behind for a bordered control whose content comes from compiled XAML.
 */
using Syncfusion.XForms.Border;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BookingNowButtonG7 : SfBorder
	{	
		public BookingNowButtonG7 ()
		{
			// Builds the XAML-declared children; without this call the border stays empty.
			InitializeComponent ();
		}
	}
}
