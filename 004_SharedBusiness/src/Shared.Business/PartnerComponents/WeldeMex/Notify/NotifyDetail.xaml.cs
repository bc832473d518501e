/*
 * Shows a notification detail page bound to the given params, and wires a command that moves on to
 * the home booking page. Its web view's navigation events hide the busy indicator and swap the web
 * view for an error panel when the device is offline or a load fails.
 */
using System;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Log;
using Shared.Business.PartnerComponents.WeldeMex.Notify;
using Shared.Business.Form;
using Xamarin.Forms;

using Xamarin.Forms.Xaml;
using Shared.Business;

namespace Shared.Business.PartnerComponents.WeldeMex.Notify
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotifyDetail : ContentPage
    {
        public NotifyDetail(NotifyDetailPageParams param)
        {
            // The command is put on the params before they become the BindingContext, so bindings
            // find it already set.
            param.ToBookCarCommand = new DelegateCommand(ToBookCarExecute, 500);
			BindingContext = param;
            InitializeComponent();
            Title = param.Header;
        }

        private void ToBookCarExecute()
        {
            PageMap.NextHomeBookingPage();
        }

        void WebviewNavigating(System.Object sender, Xamarin.Forms.WebNavigatingEventArgs e)
		{
			if (!Utils.IsNetConnected())
			{
				Busyindicator.IsVisible = false;
				XErrorView.IsVisible = true;
				XWebView.IsVisible = false;
			}

			// Forwarding still runs when offline, after the error view has been shown.
			WebViewProcess.ForwardingIfHas(sender, e);
		}

		void WebviewNavigated(System.Object sender, Xamarin.Forms.WebNavigatedEventArgs e)
		{
			Logger.Debug($"WebViewPage Url", e.Url);
			Busyindicator.IsVisible = false;
			// Any non-success result also hides the title, which the offline path leaves visible.
			if (e.Result != WebNavigationResult.Success)
			{
				XErrorView.IsVisible = true;
				XTitle.IsVisible = false;
				XWebView.IsVisible = false;
			}
		}
    }
}
