/*
 * Code-behind for a compiled XAML grid: when a watched element resizes, it reports the new size to
 * the view model and sets the top margin of a location container from a page height read once at
 * construction.
 */
using System;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverInfoFragmentGalteTix : MainGrid
    {
        private readonly double _heightPage;

        public DriverInfoFragmentGalteTix()
        {
            InitializeComponent();
            _heightPage = SessionStore.Current.HeightPage;
        }

        private void VisualElement_OnSizeChanged(object sender, EventArgs e)
        {
            var visual = sender.CastObject<Xamarin.Forms.View>();
            if (visual == null) return;
            ViewModel.OnSizeChanged(visual.Width, visual.Height);
            // The top margin is the page height minus the element height minus 70; with a page
            // height of 800 and an element height of 300, it is 430.
            ContainerLocation.Margin = new Xamarin.Forms.Thickness(0, _heightPage - visual.Height - 70, 0, 0);
        }
    }
}
