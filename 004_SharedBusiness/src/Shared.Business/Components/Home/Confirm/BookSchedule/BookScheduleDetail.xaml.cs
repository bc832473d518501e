/*
 * Builds a page from its XAML and passes the caller's action on to the page's view model.
 */
using System;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm.BookSchedule
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BookScheduleDetail : LfContentPage
	{
        public BookScheduleDetail(Action callback)
		{
			InitializeComponent ();

            // Comes after InitializeComponent, whose XAML is expected to set a
            // BookScheduleDetailViewModel as the binding context.
            BindingContext.CastObject<BookScheduleDetailViewModel>().Callback = callback;
		}
	}
}
