/*
 * Shows a popup that binds to its own properties, filled from a RoutePopupModel, with a default
 * logo when the model has no image. The call handler dials the phone only if one is set, the info
 * handler opens the link, and both static methods build the popup and pass it to LfPopupPage.Show.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using System;
using System.Threading.Tasks;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Dashboard
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RoutePopup : PopupPage
	{
		private string _image;
		public string Image
		{
			get => _image;
			set { _image = value; OnPropertyChanged(); }
		}
		
		private int _heightImage;
		public int HeightImage
		{
			get => _heightImage;
			set { _heightImage = value; OnPropertyChanged(); }
		}

		private int _widthImage;
		public int WidthImage
		{
			get => _widthImage;
			set { _widthImage = value; OnPropertyChanged(); }
		}

		private string _phone;
		public string Phone
		{
			get => _phone;
			set { _phone = value; OnPropertyChanged();}
		}

		private string _link;
		public string Link
        {
			get => _link;
			set { _link = value; OnPropertyChanged(); }
        }

		private string _text;

		public string Text
		{
			get => _text;
			set { _text = value; OnPropertyChanged(); }
		}

        private bool _showExtraInfo;

		public bool ShowExtraInfo
		{
			get => _showExtraInfo;
			set { _showExtraInfo = value; OnPropertyChanged("ShowExtraInfo"); }
		}

		public RoutePopup(RoutePopupModel model)
		{
			BindingContext = this;
			InitializeComponent();

			Image = model.Image;
			// A null or empty image switches to the default logo and swaps which of the two image
			// views is visible.
			if (string.IsNullOrEmpty(model.Image))
			{
				Image = Images.IcAboutLogo;
				JImage.IsVisible = true;
				XImage.IsVisible = false;
			}
	
			Phone = model.Phone;
			Link = model.Link;
			Text = model.Content;

			// The extra-info section appears only when there is a link.
			ShowExtraInfo = !string.IsNullOrEmpty(model.Link);

			// Integer math multiplies first: a width of 360 gives 360*3/5 = 216; WidthImage is
			// never set here and stays 0.
			HeightImage = Utils.DeviceWidth * 3/5;
		}

		void CallCompany(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(Phone))
            {
				Utils.CallPhone(Phone);
			}
			
		}

		async void ShowInfoDetail(object sender, EventArgs e)
        {
			PageMap.ShowSystemPreferredWeb(Link);
		}

		public static async Task ShowAsync(RoutePopupModel model)
        {
			await LfPopupPage.Show(new RoutePopup(model));
        }

		/// <summary>
		/// Being async void, callers cannot await this or catch its exceptions; ShowAsync can be
		/// awaited.
		/// </summary>
		public static async void Show(RoutePopupModel model)
		{
			await LfPopupPage.Show(new RoutePopup(model));
		}
	}
}
