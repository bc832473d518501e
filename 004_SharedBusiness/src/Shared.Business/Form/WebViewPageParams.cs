/*
 * Adds a settable TintColor to the partial page parameters.
 */
using Xamarin.Forms;

namespace Shared.Business.Form
{
    public partial class WebViewPageParams
    {
        public Color TintColor { get; set; }
    }
}
