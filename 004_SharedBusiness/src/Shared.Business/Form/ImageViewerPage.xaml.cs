/*
 * Displays one image, loaded from a link or from bytes in memory, and returns to the previous page
 * when it is tapped.
 */
using System;
using System.IO;
using Shared.Core.Log;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ImageViewerPage : LfContentPage
	{
		public ImageViewerPage( string mediaLink )
		{
			InitializeComponent();
			JImage.Source = mediaLink;
			
			Logger.Debug( "ImageViewerPage =>>>>>>" , mediaLink );
		}

		public ImageViewerPage( byte[] stream )
		{
			InitializeComponent();
			// The lambda wraps the same array in a new stream each time the source is read.
			JImage.Source = ImageSource.FromStream( () => new MemoryStream( stream ) );
		}

		private async void TapGestureRecognizer_OnTapped( object sender, EventArgs e )
		{
			await PageMap.GoBack();
		}
	}
}
