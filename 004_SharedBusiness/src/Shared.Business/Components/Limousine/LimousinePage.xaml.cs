/*
 * Shows a web page in a WebView, adding the device's latitude and longitude to its URL, and steers
 * the page's navigations through query parameters. The constructor records the starting URL's
 * host, and the navigation handler uses it so that only same-host links can dial a phone or ask
 * for a fresh location. A requirelocation request strips the old location parameters and reloads
 * through the same async location lookup the constructor uses. Failed loads, or navigations while
 * offline, swap the WebView for an error view.
 */
using System;
using System.Collections.Specialized;
using Shared.Core;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WebView = Xamarin.Forms.WebView;

namespace Shared.Business.Components.Limousine
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LimousinePage : Shared.Core.Widget.LfContentPage
    {
        /// <summary>
        /// Stays null when the starting link is not an absolute URI, so no link is then treated as
        /// the same site.
        /// </summary>
        private readonly string _limousineHost;
        
        public LimousinePage( string linkWebLimousine, string title)
        {
            InitializeComponent();
            TitleName.Text = title;
            BindingContext = new LimousineViewModel();
            
            if (Uri.TryCreate(linkWebLimousine, UriKind.Absolute, out var limousineUri))
            {
                _limousineHost = limousineUri.Host;
            }
            
            UpdateLink(linkWebLimousine);

        }

        /// <summary>
        /// async void, so the constructor returns before the location lookup finishes and the
        /// WebView source is set later.
        /// </summary>
        private async void UpdateLink(string linkWebLimousine)
        {
            var location = await JLocation.FuseLocationService.GetLocationAsync(null);
            if (location != null)
            {
                linkWebLimousine = FormattableString.Invariant($"{linkWebLimousine}&{"lat"}={location.Latitude}&{"lng"}={location.Longitude}");
            }
            XWebView.Source = linkWebLimousine;
        }

        private bool IsLimousineSite(Uri uri)
        {
            return !string.IsNullOrEmpty(_limousineHost)
                   && string.Equals(uri.Host, _limousineHost, StringComparison.OrdinalIgnoreCase);
        }

        private void WebviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            Core.Log.Logger.Debug("Url = ",e.Url);
            
            Uri uri = new Uri(e.Url);

            NameValueCollection queryParams = System.Web.HttpUtility.ParseQueryString(uri.Query);

            string goBack = queryParams.Get("goback");


            Core.Log.Logger.Debug("goBack = ",goBack);
            // A missing goback parameter yields null, which never equals "home".
            if ("home".Equals(goBack,StringComparison.CurrentCultureIgnoreCase))
            {
                PageMap.Back();
            }
            else
            {
                var isLimousineSite = IsLimousineSite(uri);
                // Links to other hosts can't trigger a phone call or a location refresh.
                var callPhone = isLimousineSite ? queryParams.Get("callphone") : null;
               
                
                if (!string.IsNullOrWhiteSpace(callPhone))
                {
                    // Cancelling keeps the WebView on its current page while the dialer opens.
                    e.Cancel = true;
                    Utils.CallPhone(callPhone); 
                }
                else
                {
                    var requireLocation = isLimousineSite ? queryParams.Get("requirelocation") : null;
                    if (!string.IsNullOrWhiteSpace(requireLocation))
                    {
                        e.Cancel = true;
                        
                        // Old lat/lng are removed so the reload in UpdateLink doesn't carry
                        // duplicate coordinates.
                        queryParams.Remove("requirelocation");
                        queryParams.Remove("lat");
                        queryParams.Remove("lng");
                        string newUrl = uri.Scheme + Uri.SchemeDelimiter + uri.Authority + uri.AbsolutePath + "?";
                        foreach (var key in queryParams.AllKeys)
                        {
                            newUrl = newUrl + key + "=" + queryParams[key] + "&";
                        }

                        
                        // Drops the trailing '&'. With no parameters left, the URL ends in '?'.
                        if (queryParams.Count > 0)
                        {
                            newUrl = newUrl.Substring(0, newUrl.Length - 1);
                        }
                        
                        
                            UpdateLink(newUrl);

                    }else if (!Utils.IsNetConnected())
                    {
                       // Only reached for navigations that are not handled above.
                       Busyindicator.IsVisible=false;
                       XErrorView.IsVisible=true;
                       XWebView.IsVisible = false;
                    }
                }
                

            }

        }

        private void WebviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            Busyindicator.IsVisible=false;
            // The busy indicator hides whatever the outcome. Only a failed load shows the error
            // view.
            if (e.Result != WebNavigationResult.Success)
            {
                
                XErrorView.IsVisible=true;
                XWebView.IsVisible = false;
            }
        }



        protected override bool OnBackButtonPressed()
        {
            // Returning true swallows the hardware back button, so the page is left only by the
            // header tap or a goback=home link.
            return true;
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            PageMap.Back();
        }

        private void XWebView_OnReloadRequested(object sender, EventArgs e)
        {
        }

        private void XWebView_OnEvalRequested(object sender, Xamarin.Forms.Internals.EvalRequested e)
        {
        }

        private void XWebView_OnGoBackRequested(object sender, EventArgs e)
        {
        }

        private void XWebView_OnGoForwardRequested(object sender, EventArgs e)
        {
        }
    }
}
