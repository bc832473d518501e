/*
 * Builds the view in code around one RatingMainGridG7V5ViewModel; each change of star value runs
 * TappedCommand, and the reasons and tips show through bound flags.
 */
using Shared.Business.Resources;
using Shared.Core.Resources;
using Syncfusion.SfRating.XForms;
using Xamarin.Forms;
using static Shared.Business.Form.ViewBuild;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    /// <summary>The G7 rating view, version 5 (its XAML is not in the project): stars, reasons to tick, tip and send.</summary>
    public partial class RatingMainGridG7V5
    {
        private StackLayout RateReasonStackLayout;

        private void InitializeComponent()
        {
            var viewModel = new RatingMainGridG7V5ViewModel();
            BindingContext = viewModel;

            var back = Tap(new Label { Text = "\u2190", FontSize = FontDimen.Large, Padding = new Thickness(16, 8) }, "BackCommand");
            var driverName = Text("DriverName", bold: true);
            driverName.HorizontalOptions = LayoutOptions.Center;

            var rating = new SfRating { ItemCount = 5, ItemSize = 32, ItemSpacing = 15, HorizontalOptions = LayoutOptions.Center };
            rating.SetBinding(SfRating.ValueProperty, new Binding("Rating", BindingMode.TwoWay));
            rating.ValueChanged += (sender, args) => viewModel.TappedCommand?.Execute(null);

            var rateInfo = new Entry { IsReadOnly = true, InputTransparent = true, Placeholder = Strings.RatingCommentPlaceholder, Margin = new Thickness(16, 4) };
            rateInfo.SetBinding(Entry.TextProperty, "RateInfo");
            var rateInfoFrame = Tap(new Frame { Content = rateInfo, Padding = 4, Margin = new Thickness(16, 8) }, "FeedbackCommand");

            RateReasonStackLayout = new StackLayout { Spacing = 4, Margin = new Thickness(16, 0) };
            RateReasonStackLayout.SetBinding(BindableLayout.ItemsSourceProperty, "DataSet");
            RateReasonStackLayout.SetBinding(VisualElement.IsVisibleProperty, "RatingStarViewModel.IsReasonListShow");
            BindableLayout.SetItemTemplate(RateReasonStackLayout, new DataTemplate(CreateRateReasonItemView));

            var tips = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 4 };
            tips.SetBinding(BindableLayout.ItemsSourceProperty, "TipItems");
            BindableLayout.SetItemTemplate(tips, CreateTipItemTemplate());
            var error = Text("ErrorMessage.Text", FontDimen.Small);
            error.TextColor = Color.Red;
            error.SetBinding(VisualElement.IsVisibleProperty, "ErrorMessage.IsVisible");
            var tipMoney = new Entry { IsReadOnly = true, InputTransparent = true, Placeholder = Strings.InputMoney };
            tipMoney.SetBinding(Entry.TextProperty, "TipMoneyEntry.Text");
            var tipSection = Stack(Fixed(Strings.TipLabel), tips, error, Tap(Stack(tipMoney), "TipMoneyEntry.Command"), Fixed(Strings.TipHint));
            tipSection.Margin = new Thickness(16, 8);
            tipSection.SetBinding(VisualElement.IsVisibleProperty, "IsTipShow");

            var send = FixedButton(Strings.RatingBtnSend, "SendRatingCommand");
            Children.Add(new ScrollView
            {
                Content = Stack(back, driverName, rating, rateInfoFrame, RateReasonStackLayout, tipSection, send)
            });
        }
    }
}
