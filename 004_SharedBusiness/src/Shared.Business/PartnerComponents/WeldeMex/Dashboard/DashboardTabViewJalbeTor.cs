/*
 * Constructs the dashboard view, registers its carousels by name, and maps each item-template
 * factory to the code that builds that item.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    public partial class DashboardTabViewJalbeTor
    {
        public DashboardTabViewJalbeTor()
        {
            InitializeComponent();
            // A new name scope on the view lets the bonus template helper find
            // AdvertiseCarouselView by name, because that helper receives this view in
            // parentValues.
            var scope = new NameScope();
            scope.RegisterName(nameof(AdvertiseCarouselView), AdvertiseCarouselView);
            scope.RegisterName(nameof(RecommendCarouselView), RecommendCarouselView);
            NameScope.SetNameScope(this, scope);
        }

        /// <summary>
        /// Replaces the default view model that InitializeComponent assigned.
        /// </summary>
        public DashboardTabViewJalbeTor(DashboardTabViewJalbeTorViewModel viewModel) : this()
        {
            BindingContext = viewModel;
        }

        private object CreateRecommendItemTemplate() => LoadDataTemplate();

        private object CreateAdvertiseItemTemplate() => CreateAdvertiseSlideItem();

        private object CreatePromotionItemTemplate() => CreatePromotionImageItem();

        /// <summary>
        /// Creates a new helper for each bonus item, holding this view so its name lookup reaches
        /// the scope set in the constructor.
        /// </summary>
        private object CreateBonusItemTemplate() => new pr { parentValues = new object[] { this }, root = this }.LoadDataTemplate();

        private object CreateContentViewItemTemplate() => new ps { parentValues = new object[] { this }, root = this }.LoadDataTemplate();

        private sealed partial class pr
        {
            internal object[] parentValues;
            internal DashboardTabViewJalbeTor root;
        }
    }
}
