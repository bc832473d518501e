/*
 * Builds the delivery order confirmation form in code. Each row binds to a path under the view
 * model's Property or to one of its commands.
 */
using Shared.Business.Resources;
using Xamarin.Forms;
using static Shared.Business.Form.ViewBuild;

namespace Shared.Business.Components.Branch.Delivery
{
    /// <summary>The delivery order form: addresses, receiver, goods, service, payment and the total (its XAML is not in the project).</summary>
    public partial class OrderConfirmPage
    {
        private void InitializeComponent()
        {
            BindingContext = new OrderConfirmPageViewModel();
            Title = Strings.ConfirmOrderTitle;

            var body = Stack(
                Tap(Text("Property.SrcAddress.Text"), "Property.SrcAddress.Command"),
                Tap(Text("Property.DstAddress.Text"), "Property.DstAddress.Command"),
                Fixed(Strings.ConfirmOrderRecvTitle, bold: true),
                Input("Property.RecvFullName.Text", Strings.ConfirmOrderRecvFullNameHolder),
                Input("Property.RecvPhone.Text", Strings.ConfirmOrderRecvPhoneHolder, Keyboard.Telephone),
                Tap(Fixed("\u260E"), "OpenContactCommand"),
                Tap(Text("Property.ApartmentNumber.Text"), "Property.ApartmentNumber.Command"),
                Input("Property.DriverNote", Strings.ConfirmOrderRecvDriverNoteHolder),
                Row("Property.GoodsType.Text", "Property.GoodsType.SecondText", commandPath: "Property.GoodsType.Command"),
                Input("Property.GoodsNote", Strings.ConfirmOrderRecvGoodsNoteHolder),
                Tap(Field(Strings.ConfirmOrderRecvWeightHolder, "Property.GoodsWeight.Text"), "Property.GoodsWeight.Command"),
                Tap(Field(Strings.ConfirmOrderRecvTempMoney, "Property.DebtMoney.Text"), "Property.DebtMoney.Command"),
                Tap(Field(Strings.ConfirmOrderRecvGoodsMoney, "Property.GoodsPrice.Text", "Property.GoodsPrice.IsVisible"), "Property.GoodsPrice.Command"),
                Row("Property.ServiceType.Text", "Property.ServiceType.SecondText", commandPath: "Property.ServiceType.Command"),
                Tap(Field(Strings.ConfirmOrderPromotion, "Property.OrderPromotionPrice.Text"), "Property.OrderPromotionPrice.Command"),
                Row("Property.PaymentMethod.Text", "Property.PaymentMethod.SecondText", commandPath: "Property.PaymentMethod.Command"),
                Button("AddCardButton.Text", "AddCardButton.Command", "AddCardButton.IsVisible"),
                Row("Property.TotalAmount.Title", "Property.TotalAmount.Text", commandPath: "Property.TotalAmount.Command"),
                FixedButton(Strings.DeliveryButton, "AcceptCommand"));
            Content = new ScrollView { Content = body };
        }
    }
}
