/*
 * Builds the driver card in code: a location and SOS tap column, plus a bottom card bound to the
 * driver view model's properties and commands.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Xamarin.Forms;
using static Shared.Business.Form.ViewBuild;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    /// <summary>The GalteTix driver card while waiting for and riding the car (its XAML is not in the project).</summary>
    public partial class DriverInfoFragmentGalteTix
    {
        private StackLayout ContainerLocation;

        private void InitializeComponent()
        {
            BindingContext = new DriverInfoFragmentGalteTixViewModel();

            ContainerLocation = new StackLayout { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start };
            ContainerLocation.Children.Add(Tap(new Label { Text = "\u25CE", FontSize = FontDimen.Large, Padding = 12 }, "TapMyLocationCommand"));
            ContainerLocation.Children.Add(Tap(new Label { Text = "SOS", TextColor = Color.Red, Padding = 12 }, "TapSosCommand"));

            var driver = Stack(
                Text("EstimateTime", bold: true),
                Text("DriverName", bold: true),
                Text("VehiclePlate"),
                Text("VehicleKind"),
                Text("RatingNumber"),
                Text("NoteViewModel.Text"),
                Row("EContactViewModel.Title", "EContactViewModel.Text", "EContactViewModel.IsVisible", "EContactViewModel.Command"));
            Tap(driver, "DetailDriverInfoCommand");

            var utilities = List("UtilitiesServices", CreateUtilityServiceTemplate());
            var card = Stack(
                driver,
                utilities,
                Field(Strings.TotalPrice, "TotalMoney"),
                FixedButton(Strings.BtnCallDriver, "CallDriverCommand"),
                Button("FinishButton.Text", "FinishViewCommand", "IsVisibleFinish"),
                FixedButton(Strings.ShareTheTrip, "EmergencyShareCommand"),
                Tap(Text("DetailInfoViewModel.Text"), "DetailInfoViewModel.Command"));
            card.BackgroundColor = Color.White;
            card.VerticalOptions = LayoutOptions.End;
            card.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleDriverInfo");
            card.SizeChanged += VisualElement_OnSizeChanged;

            Children.Add(ContainerLocation);
            Children.Add(card);
        }
    }
}
