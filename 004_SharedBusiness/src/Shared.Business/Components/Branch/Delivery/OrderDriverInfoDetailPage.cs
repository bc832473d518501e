/*
 * Builds the order detail popup in code: a close mark, rows bound under Property, and a share
 * button, pinned to the bottom.
 */
using Shared.Business.Form;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Xamarin.Forms;
using static Shared.Business.Form.ViewBuild;

namespace Shared.Business.Components.Branch.Delivery
{
    /// <summary>The order detail popup of a delivery trip (its XAML is not in the project).</summary>
    public partial class OrderDriverInfoDetailPage
    {
        private void InitializeComponent()
        {
            BindingContext = new OrderDriverInfoDetailViewModel();
            var close = new Label { Text = "\u2715", FontSize = FontDimen.Large, HorizontalOptions = LayoutOptions.End, Padding = new Thickness(16, 8) };
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += TapGestureRecognizer_OnTapped;
            close.GestureRecognizers.Add(closeTap);

            var body = Stack(
                close,
                Row("Property.TimeDuration.Title", "Property.TimeDuration.Text", "Property.TimeDuration.IsVisible"),
                Field(Strings.OrderCode, "Property.OrderCode"),
                Text("Property.StateDuration"),
                Field(Strings.DeliveryFromAddressHolder, "Property.SrcAddress"),
                Field(Strings.DeliveryToAddressHolder, "Property.DstAddress"),
                Text("Property.ApartmentNumber"),
                Text("Property.RecvFullName", bold: true),
                Text("Property.RecvPhone"),
                Text("Property.ShippingMark.Text"),
                Text("Property.DriverNote.Text"),
                Text("Property.GoodsNote.Text"),
                Text("Property.GoodsType"),
                Text("Property.GoodsWeight"),
                Text("Property.TempMoney"),
                Text("Property.GoodsPrice"),
                Row("Property.ServiceType.Title", "Property.ServiceType.Text"),
                Text("Property.OrderPromotionPrice"),
                Row("Property.PaymentMethod.Title", "Property.PaymentMethod.Text"),
                Row("Property.TotalAmount.Title", "Property.TotalAmount.Text", commandPath: "Property.TotalAmount.Command"),
                FixedButton(Strings.ShareTheTrip, nameof(OrderDriverInfoDetailViewModel.ShareCommand)));
            body.BackgroundColor = Color.White;
            body.Padding = new Thickness(0, 0, 0, 16);
            Content = new ScrollView { Content = body, VerticalOptions = LayoutOptions.End };
        }
    }
}
