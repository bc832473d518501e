/*
 * Passes the constructor parameters and the map control to a view model taken from the XAML
 * binding context, then keeps a list's size and the map's bottom padding matched to the heights of
 * views that raise size events.
 */
using System;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Resources;
using Shared.Core.Converter;
using Shared.Core.Extender;
using Shared.Core.Widget;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmSourceAddressPage : LfContentPage
    {
        private readonly ConfirmSourceAddressViewModel _viewModel;
        public ConfirmSourceAddressPage(ConfirmAddressParams param)
        {
            InitializeComponent();
            // The view model is read from the BindingContext that XAML sets, so
            // InitializeComponent must run first.
            _viewModel = BindingContext.CastObject<ConfirmSourceAddressViewModel>();
            _viewModel.UpdateParam(param, XMap);
        }

        protected override bool IsUseSafeArea()
        {
            return false;
        }

        private void VisualElement_OnSizeChanged(object sender, EventArgs e)
        {
            // Size events from a sender that is not a View are ignored.
            if (sender.CastObject<Xamarin.Forms.View>() is not {} view)
            {
                return;
            }
            // Item size and list height both equal the sender's height, so one item fills the
            // list, e.g. 300 and 300.
            _viewModel.SfListView.ItemSize = view.Height;
            _viewModel.SfListView.HeightRequest = view.Height;
        }

        private void MapPaddingChanged(object sender, EventArgs e)
        {
            if (sender.CastObject<Xamarin.Forms.View>() is not {} view)
            {
                return;
            }
            // A 200-unit-tall view gives the map 200 units of bottom padding.
            XMap.Padding = new Thickness(0, 0, 0, view.Height);
        }
    }
}
