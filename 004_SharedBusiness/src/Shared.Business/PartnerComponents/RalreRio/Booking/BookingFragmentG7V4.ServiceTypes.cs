/*
 * Adds a horizontal strip of vehicle service types, with a bold label beside it, to row 2 of this
 * grid and then fills it from the view model. InitSfListViewFavoriteAddresAsync builds the views
 * and binds the list to DataSetService. It then runs StackLayout_Loaded on the new layout, and
 * only after that awaits LoadDataSetServiceAsync, so items arrive in a list that is already
 * attached. Each cell comes from CreateServiceTypeItem.
 */
using System;
using System.Threading.Tasks;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    public partial class BookingFragmentG7V4
    {
        private Label ConfirmBookingMsg;
        private SfListView SfListViewServiceType;
        private StackLayout StackLayoutPaymentDest;

        /// <summary>
        /// Null whenever BindingContext is not a BookingFragmentG7V4ViewModel, so the await at the
        /// end of InitSfListViewFavoriteAddresAsync needs that view model in place.
        /// </summary>
        private BookingFragmentG7V4ViewModel ViewModel => BindingContext as BookingFragmentG7V4ViewModel;

        private View CreateFavoriteAddressItem() => LoadDataTemplate();

        private object CreateFavoriteAddressFooter() => CreateAddFavouriteAddressTemplate().CreateContent();

        private object CreateRouteItem() => CreateBannerTemplate().CreateContent();

        private async Task InitSfListViewFavoriteAddresAsync()
        {
            ConfirmBookingMsg = new Label
            {
                FontSize = FontDimen.Small,
                TextColor = Colors.Primary,
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center
            };
            SfListViewServiceType = new SfListView
            {
                Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
                IsScrollBarVisible = false,
                HeightRequest = 56,
                ItemSize = 72,
                ItemTemplate = new DataTemplate(CreateServiceTypeItem)
            };
            // The path is resolved against the inherited BindingContext; because DataSetService is
            // an ObservableCollection, later Clear and Add calls update the strip without
            // rebinding.
            SfListViewServiceType.SetBinding(SfListView.ItemsSourceProperty, "DataSetService");
            StackLayoutPaymentDest = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.End,
                Padding = new Thickness(16, 8),
                Children = { SfListViewServiceType, ConfirmBookingMsg }
            };
            Grid.SetRow(StackLayoutPaymentDest, 2);
            Children.Add(StackLayoutPaymentDest);
            StackLayout_Loaded(StackLayoutPaymentDest, EventArgs.Empty);

            await ViewModel.LoadDataSetServiceAsync();
        }

        /// <summary>
        /// Static cell factory: a 28-high image bound to VehicleImage above a one-line,
        /// tail-truncated caption bound to VehicleName, both read from each item of the strip.
        /// </summary>
        private static object CreateServiceTypeItem()
        {
            var image = new Image { HeightRequest = 28, Aspect = Aspect.AspectFit };
            image.SetBinding(Image.SourceProperty, "VehicleImage");
            var name = new Label { FontSize = FontDimen.Caption, TextColor = Color.Black, HorizontalTextAlignment = TextAlignment.Center, MaxLines = 1, LineBreakMode = LineBreakMode.TailTruncation };
            name.SetBinding(Label.TextProperty, "VehicleName");
            return new StackLayout { Spacing = 2, Padding = new Thickness(8, 0), Children = { image, name } };
        }
    }
}
