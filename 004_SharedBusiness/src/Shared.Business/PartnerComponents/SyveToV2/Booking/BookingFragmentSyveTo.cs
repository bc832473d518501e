/*
 * Holds the named views that InitializeComponent assigns and the per-item loaders that the
 * fragment's data templates call. Each loader returns a fresh view, built by a ViewBuild cell
 * helper, by a template factory, or by the bonus-item builder.
 */
using Shared.Business.Components.Home.Book;
using Shared.Core.Extender;
using Xamarin.Forms;
using static Shared.Business.Form.ViewBuild;

namespace Shared.Business.PartnerComponents.SyveToV2.Booking
{
    /// <summary>The named views and item templates of the SyveTo home booking fragment that its code-built UI uses.</summary>
    public partial class BookingFragmentSyveTo
    {
        private StackLayout StackLayoutName;
        private CarouselView RecommendCarouselView;
        private CarouselView AdvertiseCarouselView;
        private IndicatorView IndicatorView;
        private IndicatorView IndicatorView2;

        /// <summary>
        /// Chains to the parameterless constructor first, so InitializeComponent has already set
        /// BindingContext to a new BookingFragmentSyveToViewModel before UpdateParam receives the
        /// parameter.
        /// </summary>
        public BookingFragmentSyveTo(BookingFragmentParam param) : this()
        {
            BindingContext.CastObject<BookingFragmentSyveToViewModel>().UpdateParam(param);
        }

        private object LoadFavouriteAddressTemplate()
        {
            return FavouriteAddressCell();
        }

        private object LoadFavouriteAddressFooterTemplate()
        {
            return AddAddressCell();
        }

        private object LoadRouteTemplate()
        {
            return RouteCell();
        }

        private object LoadRecommendSlideTemplate()
        {
            // CreateContent builds a new view from the template on each call, so every slide gets
            // its own instance.
            return CreateImageItemTemplate().CreateContent();
        }

        private object LoadAdvertiseSlideTemplate()
        {
            return CreateAdvertiseSlideTemplate().CreateContent();
        }

        private object LoadPromotionHighLightTemplate()
        {
            var banner = new Image { Aspect = Aspect.AspectFill, HeightRequest = 100 };
            banner.SetBinding(Image.SourceProperty, "Banner");
            // The item property names and the command name are passed as strings to the ViewBuild
            // helpers.
            return Tap(Stack(banner, Text("Name", bold: true), Text("MoneyStr")), "TapPromotionCommand");
        }

        private object LoadDashboardBonusTemplate()
        {
            return LoadAdvertiseItemTemplate();
        }

        private object LoadContentViewTemplate()
        {
            return LoadContentItemTemplate();
        }
    }
}
