/*
 * Provides the tip button template for the version-5 rating view and a view model that adds reason
 * selection to RatingMainGridG7ViewModel. Each tip button is an 80 by 40 bordered label showing
 * MoneyDisplay, with its tap bound to TipItemTappedCommand. The view model's SelectReasonCommand
 * flips IsActive on the reason it receives.
 */
using System.Net.NetworkInformation;
using Shared.Business.PartnerComponents.WeldeMex.Rating;
using Shared.Business.Resources;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Syncfusion.SfRating.XForms;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Label = Xamarin.Forms.Label;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingMainGridG7V5 : Shared.Business.Components.Home.Main.MainGrid
    {
        private static DataTemplate CreateTipItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var tapGesture = new TapGestureRecognizer();
                // Inside a BindableLayout each created view takes its item as BindingContext, so
                // TipItemTappedCommand and MoneyDisplay must exist on the tip item, not on the
                // page view model.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "TipItemTappedCommand");

                var moneyLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Xamarin.Forms.Color.Black,
                    FontSize = Shared.Core.Resources.FontDimen.SmallPlus
                };
                moneyLabel.SetBinding(Label.TextProperty, "MoneyDisplay");

                var border = new SfBorder
                {
                    WidthRequest = 80,
                    HeightRequest = 40,
                    CornerRadius = new Thickness(8),
                    BorderWidth = 1,
                    BorderColor = Shared.Business.Resources.Colors.ColorGray
                };
                border.GestureRecognizers.Add(tapGesture);
                border.Content = moneyLabel;

                return border;
            });
        }
    }

    public class RatingMainGridG7V5ViewModel : RatingMainGridG7ViewModel
    {
        public DelegateCommand<RatingItemViewModel> SelectReasonCommand
        {
            get; set;
        }

        public RatingMainGridG7V5ViewModel()
        {
            // The command passes its argument straight to SelectReasonExecute, which needs a
            // non-null item.
            SelectReasonCommand = new DelegateCommand<RatingItemViewModel>(SelectReasonExecute, 500L);
        }

        private void SelectReasonExecute(RatingItemViewModel t)
        {
            // A toggle, so a second tap on the same reason unselects it.
            t.IsActive = !t.IsActive;
        }

    }
}
