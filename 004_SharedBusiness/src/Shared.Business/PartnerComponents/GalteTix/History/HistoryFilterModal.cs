/*
 * Builds a history filter page in code: five status switches, two date labels and an OK button
 * bound to AcceptCommand. The view model gets the page param and a new SfDatePicker before it
 * becomes the binding context. The switches bind two-way to its flags. The date labels take both
 * their text and their tap command from sub-objects on FromDate and ToDate.
 */
using Shared.Business.Components.History;
using Shared.Core.Widget;
using Shared.Core.Widget.datepicker;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    public class HistoryFilterModal : LfContentPage
    {
        public HistoryFilterModal(HistoryPageParam param)
        {
            var datePicker = new SfDatePicker();
            var viewModel = new HistoryFilterModalViewModel();
            // The model is filled before it is set as BindingContext, so the first binding pass
            // reads values already set.
            viewModel.UpdateParam(param, datePicker);
            BindingContext = viewModel;

            var layout = new StackLayout { Padding = new Thickness(16) };
            AddSwitch(layout, nameof(HistoryFilterModalViewModel.IsSelectAll), "All");
            AddSwitch(layout, nameof(HistoryFilterModalViewModel.IsProgress), "Progress");
            AddSwitch(layout, nameof(HistoryFilterModalViewModel.IsCompleted), "Completed");
            AddSwitch(layout, nameof(HistoryFilterModalViewModel.IsFinished), "Finished");
            AddSwitch(layout, nameof(HistoryFilterModalViewModel.IsCanceled), "Canceled");
            AddDate(layout, nameof(HistoryFilterModalViewModel.FromDate));
            AddDate(layout, nameof(HistoryFilterModalViewModel.ToDate));

            var accept = new Button();
            accept.SetBinding(Button.CommandProperty, nameof(HistoryFilterModalViewModel.AcceptCommand));
            accept.Text = "OK";
            layout.Children.Add(accept);
            Content = layout;
        }

        /// <summary>
        /// Places the label to the left of the switch in a horizontal row; the two-way binding
        /// writes each toggle straight back to the named property.
        /// </summary>
        private static void AddSwitch(StackLayout layout, string path, string text)
        {
            var toggle = new Switch();
            toggle.SetBinding(Switch.IsToggledProperty, path, BindingMode.TwoWay);
            layout.Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { new Label { Text = text, VerticalOptions = LayoutOptions.Center }, toggle }
            });
        }

        /// <summary>
        /// For the path "FromDate", the text binds to "FromDate.Text" and the tap to
        /// "FromDate.Command"; the label has no default text, so it stays empty until the bound
        /// object supplies some.
        /// </summary>
        private static void AddDate(StackLayout layout, string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, path + ".Text");
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, path + ".Command");
            label.GestureRecognizers.Add(tap);
            layout.Children.Add(label);
        }
    }
}
