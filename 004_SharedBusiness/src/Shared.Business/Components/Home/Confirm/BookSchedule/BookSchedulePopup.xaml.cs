/*
 * Shows a schedule-booking popup page whose view model is handed a callback at construction, with
 * static helpers that display a new instance through LfPopupPage and dismiss the open popup.
 */
namespace Shared.Business.Components.Home.Confirm.BookSchedule
{
	using System;
	using System.CodeDom.Compiler;
	using System.Threading.Tasks;

	using Rg.Plugins.Popup.Pages;

	using Shared.Core.Extender;
	using Shared.Core.Widget;

	using Xamarin.Forms.Xaml;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BookSchedulePopup : PopupPage
	{
		
		public BookSchedulePopup (Action callback)
		{
			InitializeComponent();
			// The callback is attached to the binding context only after InitializeComponent has
			// run.
			BindingContext.CastObject<BookScheduleViewModel>().Callback = callback;
		}

		public static async Task Show(Action callback)
		{
			await LfPopupPage.Show(new BookSchedulePopup(callback));
		}
		
		/// <summary>
		/// Being async void, this returns before the dismissal finishes, and callers cannot await
		/// it.
		/// </summary>
		public static async void Dismiss()
		{
			await LfPopupPage.DismissAsync();
		}
	}
}
