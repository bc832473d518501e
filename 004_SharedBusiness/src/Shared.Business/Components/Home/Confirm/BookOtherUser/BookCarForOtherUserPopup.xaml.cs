/*
 * Code-behind for a popup that builds its XAML layout, then hands the caller's accept action to
 * the view model set as its binding context.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Animations.Base;
using Rg.Plugins.Popup.Enums;
using Shared.Core.Extender;
using Shared.Core.Resources;
using System;
using Xamarin.Forms.Xaml;
using static Xamarin.Forms.ContentPage;

namespace Shared.Business.Components.Home.Confirm.BookOtherUser
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookCarForOtherUserPopup : Core.Widget.LfPopupPage
    {
        public BookCarForOtherUserPopup(Action accept)
        {
            InitializeComponent();

            // InitializeComponent must run first, because the binding context whose callback is
            // set here comes from the XAML.
            this.BindingContext.CastObject<BookCarForOtherUserPopupViewModel>().AcceptCallback = accept;
        }
    }
}
