/*
 * Shows a given view as the whole page under a title and tells that view's ViewModel when the page
 * appears.
 */
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZIncludeViewInPage : ContentPage
    {
        /// <summary>
        /// Read afresh on each access from the current Content's BindingContext.
        /// </summary>
        public ViewModel ViewModel => ((BindableObject) Content).BindingContext.CastObject<ViewModel>();
        private bool _isStart;
        public ZIncludeViewInPage(string title, View view)
        {
            InitializeComponent();
            this.Title      = title;
            this.Content    = view;
        }

        protected override void OnAppearing()
        {
            // The first appearance calls OnCreateView and every later one calls OnAppearView. The
            // flag stays set for the page's lifetime.
            if (!_isStart)
            {
                _isStart = true;

                this.ViewModel?.OnCreateView();
            }
            else
            {
                this.ViewModel?.OnAppearView();
            }
        }
    }
}
