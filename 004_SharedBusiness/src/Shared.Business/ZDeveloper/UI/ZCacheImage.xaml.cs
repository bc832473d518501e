/*
 * Page that loads its XAML and shows one fixed remote image.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Shared.Business.ZDeveloper.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ZCacheImage : ContentPage
	{
		public ZCacheImage (string link)
		{
			InitializeComponent ();
			// Runs after InitializeComponent, which creates CachedImage.
			CachedImage.Source = "https://media.example/Media/Uploads/km_app_car/QC_dl_(1).png";
		}
	}
}
