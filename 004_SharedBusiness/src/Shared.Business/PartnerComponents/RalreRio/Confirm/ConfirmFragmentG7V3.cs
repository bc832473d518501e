/*
 * Builds the confirmation layout in code: the view model, three converters, a name scope that
 * registers this grid as MainGrid, a vehicle strip bound to VehicleTypeVm.DataSet, and a white
 * bottom stack of bound rows.
 */
using Shared.Business.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using static Shared.Business.Form.ViewBuild;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm
{
    /// <summary>The G7 booking confirmation (its XAML is not in the project): addresses, vehicle types, payment, promotion, note and the book buttons.</summary>
    public partial class ConfirmFragmentG7V3
    {
        private void InitializeComponent()
        {
            BindingContext = new ConfirmFragmentG7V3ViewModel();
            Resources = new ResourceDictionary
            {
                { "VehicleTypeBgColorConverter", new VehicleTypeBgColorConverter() },
                { "VehicleTypeTextColorConverter", new VehicleTypeTextColorConverter() },
                { "StringNotEmptyConverter", new Core.Converter.StringNotEmptyConverter() }
            };
            NameScope.SetNameScope(this, new NameScope());
            NameScope.GetNameScope(this).RegisterName("MainGrid", this);

            var vehicles = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
            vehicles.SetBinding(BindableLayout.ItemsSourceProperty, "VehicleTypeVm.DataSet");
            BindableLayout.SetItemTemplate(vehicles, new DataTemplate(() =>
            {
                var item = (View)new ty(this).LoadDataTemplate();
                item.SetBinding(WidthRequestProperty, new Binding("BindingContext.VehicleTypeVm.ItemSize", source: this));
                return Tap(item, new Binding("BindingContext.VehicleTypeVm.TapCommand", source: this));
            }));

            var bookOther = Tap(Text("BookOther.BookForOther.Text"), "BookOther.BookForOther.Command");
            bookOther.SetBinding(IsVisibleProperty, "BookOther.BookForOther.IsVisible");
            var body = Stack(
                Tap(Text("Property.SrcAddressVm.Text"), "Property.SrcAddressVm.Command"),
                Tap(Text("Property.DstAddressVm.Text"), "Property.DstAddressVm.Command"),
                Text("ConfirmBookingProperty.RouteNotification.Text"),
                new ScrollView { Orientation = ScrollOrientation.Horizontal, Content = vehicles },
                Tap(Text("PaymentMethodVm.View.Text"), "PaymentMethodVm.View.Command"),
                Tap(Text("ConfirmBookingProperty.PromotionViewModel.Text"), "ConfirmBookingProperty.PromotionViewModel.Command"),
                Tap(Text("ConfirmBookingProperty.NoteViewModel.Text"), "ConfirmBookingProperty.NoteViewModel.Command"),
                bookOther,
                Tap(Text("UtilitiesViewModel.Text"), "UtilitiesViewModel.Command"),
                Tap(Text("Property.BookSchedule.Text"), "Property.BookScheduleCommand"),
                FixedButton(Strings.BookTaxiBtn, "GarlaRen.BookingCarCommand"),
                Button("ConfirmBookingProperty.CallButton.Text", "ConfirmBookingProperty.CallButton.Command", "ConfirmBookingProperty.CallButton.IsVisible"));
            body.BackgroundColor = Color.White;
            body.VerticalOptions = LayoutOptions.End;
            body.SizeChanged += OnSizeChanged;
            Children.Add(body);
        }

        private sealed partial class ty
        {
            private readonly object[] parentValues;

            public ty(params object[] parentValues)
            {
                this.parentValues = parentValues;
            }
        }
    }
}
