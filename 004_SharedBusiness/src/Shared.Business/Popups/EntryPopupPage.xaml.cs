/*
 * Bottom popup page that loads its compiled XAML, then passes the given title and string callback
 * to the view model held in its BindingContext.
 */
using Shared.Core.Extender;
using System;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EntryPopupPage : BottomPopupPage
	{
		public EntryPopupPage (string title, Action<string> callback)
		{
			InitializeComponent ();
			// The title is shown through the view model's SubTitle property.
			BindingContext.CastObject<EntryPopupPageViewModel> ().SubTitle = title;
			BindingContext.CastObject<EntryPopupPageViewModel> ().Callback = callback;
		}
	}
}
