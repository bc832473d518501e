/*
 * Code-behind for a page whose layout comes from compiled XAML; its constructor only loads that
 * markup.
 */
using Xamarin.Forms.Xaml;
using Shared.Core.Resources;
using Shared.Core.Widget;

namespace Shared.Business.Components.Support
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedBackPage : LfContentPage
    {
        public FeedBackPage()
        {
            // InitializeComponent is generated from the XAML; without this call, none of the
            // markup's content appears.
            InitializeComponent();
        }
    }
}
