/*
 * Code-behind for a compiled XAML view that loads its markup and exposes its binding context as a
 * typed view model.
 */
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionCodeTabView
    {
        public PromotionCodeTabViewModel ViewModel { get; }

        public PromotionCodeTabView()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so the cast sees any BindingContext the markup
            // assigned.
            ViewModel = BindingContext.CastObject<PromotionCodeTabViewModel>();
        }
    }
}
