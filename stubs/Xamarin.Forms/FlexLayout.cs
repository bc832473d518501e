// Stand-in for Xamarin.Forms: FlexLayout keeps its settings; nothing is measured.
namespace Xamarin.Forms.Layouts
{
    public enum FlexDirection
    {
        Column,
        ColumnReverse,
        Row,
        RowReverse
    }

    public enum FlexAlignItems
    {
        Stretch,
        Center,
        Start,
        End
    }
}

namespace Xamarin.Forms
{
    using Xamarin.Forms.Layouts;

    public class FlexLayout : Layout<View>
    {
        public static readonly BindableProperty DirectionProperty = BindableProperty.Create(nameof(Direction), typeof(FlexDirection), typeof(FlexLayout), FlexDirection.Row);
        public static readonly BindableProperty AlignItemsProperty = BindableProperty.Create(nameof(AlignItems), typeof(FlexAlignItems), typeof(FlexLayout), FlexAlignItems.Stretch);

        public FlexDirection Direction
        {
            get => (FlexDirection)GetValue(DirectionProperty);
            set => SetValue(DirectionProperty, value);
        }

        public FlexAlignItems AlignItems
        {
            get => (FlexAlignItems)GetValue(AlignItemsProperty);
            set => SetValue(AlignItemsProperty, value);
        }
    }
}
