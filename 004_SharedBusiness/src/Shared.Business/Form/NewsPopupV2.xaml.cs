/*
 * Shows one news item in a modal popup page, using its own properties as view state. Show builds
 * an instance from the item, wraps it in a PopupPage and opens it without animation. Every
 * property setter raises a change notification. The agree tap opens ImageSource in the system
 * browser.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewsPopupV2 : Grid
	{
		private string _contentDialog;
		private string _imageSource;
		private string _tittle;
		private bool _isImageVisible;
		private bool _isContentVisible;

		public bool IsImageVisible
		{
			get => _isImageVisible;
			set
			{
				_isImageVisible = value;
				OnPropertyChanged(nameof(IsImageVisible));
			}
		}

		public bool IsContentVisible
		{
			get => _isContentVisible;
			set
			{
				_isContentVisible = value;
				OnPropertyChanged(nameof(IsContentVisible));
			}
		}

		public string ContentDialog
		{
			get => _contentDialog;
			set
			{
				_contentDialog = value;
				OnPropertyChanged(nameof(ContentDialog));
			}
		}

		public string ImageSource
		{
			get => _imageSource;
			set
			{
				_imageSource = value;
				OnPropertyChanged(nameof(ImageSource));
			}
		}

		public string Tittle
		{
			get => _tittle;
			set
			{
				_tittle = value;
				OnPropertyChanged(nameof(Tittle));
			}
		}

		public NewsPopupV2()
		{
			InitializeComponent();
		}

		public NewsPopupV2(NewsV3 news)
		{
			InitializeComponent();
			// Binding to itself lets the view bind to the properties set below; the parameterless
			// constructor skips this and all setup.
			BindingContext = this;

			ContentDialog = news.Content;
			ImageSource = news.ExternalLink;
			// A blank or whitespace title falls back to the shared alert title.
			Tittle = string.IsNullOrWhiteSpace(news.Title) ? Strings.AlertDialogTitle : news.Title;
			// For example, an Image-type item with a link shows the image, while the next line
			// hides its text.
			IsImageVisible = !string.IsNullOrWhiteSpace(news.ExternalLink) && news.Type != NewsType.Text;
			IsContentVisible = !string.IsNullOrWhiteSpace(news.Content) && news.Type != NewsType.Image;
		}

		private void lblCancel_OnTapped(object sender, EventArgs e)
		{
			Dismiss();
		}

		private async void lblAgree_OnTapped(object sender, EventArgs e)
		{
			// A relative or blank link, such as "news/5", fails to parse, so the tap does nothing.
			if (!Uri.TryCreate(ImageSource, UriKind.Absolute, out var uri))
				return;
			await Browser.OpenAsync(uri);
		}

		/// <summary>
		/// Being async void, callers cannot await the dismissal or catch its exceptions.
		/// </summary>
		public static async void Dismiss()
		{
            await NavigationModal.DismissAsync(false);
		}

		public static async Task Show(NewsV3 news)
		{
            await NavigationModal.Show(new PopupPage()
            {
                Content = new NewsPopupV2(news)
            }, false);
		}
	}
}
