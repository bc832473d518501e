/*
 * Builds a grid holding one list whose rows come from the DataSet of a newly created
 * PromotionTabViewModel, which is also the view's binding context. Each row shows the item's
 * Model.TitleVi and DateTimeStr in a vertical stack, and a tap hands the tapped item to the view
 * model's ItemTappedCommand.
 */
using Xamarin.Forms;

namespace Shared.Business.Components.Promotion
{
    public class PromotionTabView : Grid
    {
        public PromotionTabView()
        {
            ViewModel = new PromotionTabViewModel();
            BindingContext = ViewModel;
            var list = new ListView
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    var title = new Label();
                    title.SetBinding(Label.TextProperty, "Model.TitleVi");
                    var date = new Label();
                    date.SetBinding(Label.TextProperty, nameof(PromotionNewViewModel.DateTimeStr));
                    return new ViewCell { View = new StackLayout { Children = { title, date } } };
                })
            };
            list.SetBinding(ListView.ItemsSourceProperty, nameof(PromotionTabViewModel.DataSet));
            // The null-conditional call makes a tap do nothing while ItemTappedCommand is null.
            list.ItemTapped += (sender, args) => ViewModel.ItemTappedCommand?.Execute(args.Item);
            Children.Add(list);
        }

        public PromotionTabViewModel ViewModel { get; }
    }
}
