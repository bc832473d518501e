/*
 * Builds the multi-trip order detail page in code: tracking button, tappable driver card, bound
 * order fields, and cancel and accept buttons.
 */
using Shared.Business.Resources;
using Xamarin.Forms;
using static Shared.Business.Form.ViewBuild;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>The detail page of one order of a multi-trip delivery (its XAML is not in the project).</summary>
    public partial class OrderDetailPage
    {
        private void InitializeComponent()
        {
            BindingContext = new OrderDetailPageViewModel();
            this.SetBinding(TitleProperty, nameof(OrderDetailPageViewModel.Title));

            var driver = Stack(
                Text("DriverInfo.DriverName", bold: true),
                Text("DriverInfo.VehiclePlate"),
                Text("DriverInfo.VehicleKind"),
                Text("DriverInfo.RatingNumber"),
                FixedButton(Strings.BtnCallDriver, "DriverInfo.CallDriverCommand"));
            driver.SetBinding(VisualElement.IsVisibleProperty, "DriverInfo.IsVisible");
            Tap(driver, "DriverInfo.DetailDriverInfoCommand");

            var tracking = Button("ToolbarItem.Text", "ToolbarItem.Command", "ToolbarItem.IsVisible");
            var body = Stack(
                tracking,
                driver,
                Field(Strings.OrderCode, "Property.ShippingMark"),
                Field(Strings.DeliveryFromAddressHolder, "Property.SrcAddress.Text"),
                Field(Strings.DeliveryToAddressHolder, "Property.DstAddress.Text"),
                Text("Property.ApartmentNumber.Text"),
                Text("Property.RecvFullName.Text", bold: true),
                Text("Property.RecvPhone.Text"),
                Text("Property.DriverNote.Text"),
                Text("Property.GoodsNote.Text"),
                Text("Property.GoodsType.Text"),
                Text("Property.GoodsWeight.Text"),
                Field(Strings.DeliveryPaymentDebtMoney, "Property.DebtMoney.Text"),
                Text("Property.GoodsPrice.Text"),
                Row("Property.ServiceType.Title", "Property.ServiceType.Text"),
                Field(Strings.DeliveryPaymentPromotion, "Property.OrderPromotionPrice.Text"),
                Text("Property.PaymentMethod.Text"),
                Field(Strings.TotalPrice, "Property.TotalAmount.Text"),
                Button("CancelButton.Text", "CancelButton.Command", "CancelButton.IsVisible"),
                Button("AcceptButton.Text", "AcceptButton.Command", "AcceptButton.IsVisible"));
            Content = new ScrollView { Content = body };
        }
    }
}
