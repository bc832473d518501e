/*
 * Loads the rating view's markup, then passes the constructor's parameter on to the view model
 * held as its binding context.
 */
using Shared.Core.Extender;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Rating
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingFragment
    {
        public RatingFragment(RatingParam param)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the binding context is expected to be a
            // RatingFragmentViewModel only once the markup has loaded.
            this.BindingContext.CastObject<RatingFragmentViewModel>().UpdateParam(param);
        }
    }
}
