/*
 * Sends web-view navigations that leave the admin site to the system browser and closes the
 * current page, and holds the options a web-view page is opened with.
 */
using Shared.Business.Resources;
using Shared.Connect;
using Shared.Core.Extender;
using System;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    public class WebViewProcess
    {
        public static void ForwardingIfHas(object sender, WebNavigatingEventArgs e)
        {
            if (IsExternalLink(e.Url))
            {
                // Cancelling stops the web view from loading the link before it is opened outside
                // and the page is popped.
                e.Cancel = true;
                PageMap.ShowSystemPreferredWeb(e.Url);
                PageMap.Back();
            }
        }
        public static bool IsExternalLink(string externalLink)
        {
            String webDetectExternalLink = ConfigSystem.HomeStore.Formats(NetStore.Current.Admin);
            // The URL is uppercased before a case-sensitive Contains, so the marker matches only
            // if it is uppercase too.
            if (externalLink.ToUpper().Contains(webDetectExternalLink))
                return true;

            //check domain 
            String webSource = new Uri(externalLink).Host.ToUpper();
            // Hosts are compared uppercased so case differences are ignored; a relative or
            // malformed URL makes the Uri constructor throw.
            String webServer = new Uri(NetStore.Current.Admin).Host.ToUpper();
            if (webSource != webServer)
                return true;

            return false;
        }
    }

    public partial class WebViewPageParams
    {
        public String Header { get; set; }
        public bool IsVisibleTitle { get; set; }
        public String TextIcon { get; set; }
        public bool VisibleIcon { get; set; }
   
        public String Title { get; set; }
        public String WebUrl { get; set; }
        public bool VisibleImage { get; set; }
        public String ImageSource { get; set; }
    }

}
