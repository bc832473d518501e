/*
 * A WebView subclass whose empty constructor adds no behaviour of its own.
 */
using Xamarin.Forms;

namespace Shared.Core.Widget{
    public class TransparentBgWebView : WebView{
        public TransparentBgWebView(){
        }
    }
}
