// Stand-in for Syncfusion.SfRating.XForms: a rating value kept within the item count and the precision;
// the host or a test rates by setting Value, which raises ValueChanged.
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfRating.XForms
{
    public enum Precision
    {
        Standard,
        Half,
        Exact
    }

    /// <summary>
    /// These arguments carry nothing in this stub, unlike Syncfusion's, which expose the new rating
    /// as Value.
    /// </summary>
    public class ValueEventArgs : EventArgs
    {
    }

    public class SfRatingSettings : BindableObject
    {
        public static readonly BindableProperty RatedFillProperty =
            BindableProperty.Create(nameof(RatedFill), typeof(Color), typeof(SfRatingSettings), Color.Default);

        public static readonly BindableProperty RatedStrokeProperty =
            BindableProperty.Create(nameof(RatedStroke), typeof(Color), typeof(SfRatingSettings), Color.Default);

        public static readonly BindableProperty UnRatedFillProperty =
            BindableProperty.Create(nameof(UnRatedFill), typeof(Color), typeof(SfRatingSettings), Color.Default);

        public static readonly BindableProperty UnRatedStrokeProperty =
            BindableProperty.Create(nameof(UnRatedStroke), typeof(Color), typeof(SfRatingSettings), Color.Default);

        public Color RatedFill { get => (Color)GetValue(RatedFillProperty); set => SetValue(RatedFillProperty, value); }

        public Color RatedStroke { get => (Color)GetValue(RatedStrokeProperty); set => SetValue(RatedStrokeProperty, value); }

        public Color UnRatedFill { get => (Color)GetValue(UnRatedFillProperty); set => SetValue(UnRatedFillProperty, value); }

        public Color UnRatedStroke { get => (Color)GetValue(UnRatedStrokeProperty); set => SetValue(UnRatedStrokeProperty, value); }
    }

    public class SfRatingItem : BindableObject
    {
        public static readonly BindableProperty SelectedViewProperty =
            BindableProperty.Create(nameof(SelectedView), typeof(View), typeof(SfRatingItem), null);

        public static readonly BindableProperty UnSelectedViewProperty =
            BindableProperty.Create(nameof(UnSelectedView), typeof(View), typeof(SfRatingItem), null);

        public View SelectedView { get => (View)GetValue(SelectedViewProperty); set => SetValue(SelectedViewProperty, value); }

        public View UnSelectedView { get => (View)GetValue(UnSelectedViewProperty); set => SetValue(UnSelectedViewProperty, value); }
    }

    public class SfRating : View
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double),
            typeof(SfRating), 0d, BindingMode.TwoWay,
            coerceValue: (b, v) => ((SfRating)b).Coerce((double)v),
            propertyChanged: (b, o, n) => ((SfRating)b).ValueChanged?.Invoke(b, new ValueEventArgs()));

        public static readonly BindableProperty ItemCountProperty =
            BindableProperty.Create(nameof(ItemCount), typeof(int), typeof(SfRating), 5);

        public static readonly BindableProperty ItemSizeProperty =
            BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(SfRating), 50d);

        public static readonly BindableProperty ItemSpacingProperty =
            BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(SfRating), 5d);

        public static readonly BindableProperty PrecisionProperty =
            BindableProperty.Create(nameof(Precision), typeof(Precision), typeof(SfRating), Precision.Standard);

        public static readonly BindableProperty EnableCustomViewProperty =
            BindableProperty.Create(nameof(EnableCustomView), typeof(bool), typeof(SfRating), false);

        public static readonly BindableProperty RatingSettingsProperty =
            BindableProperty.Create(nameof(RatingSettings), typeof(SfRatingSettings), typeof(SfRating), null);

        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(nameof(Items), typeof(ObservableCollection<SfRatingItem>), typeof(SfRating), null);

        public event EventHandler<ValueEventArgs> ValueChanged;

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        public int ItemCount { get => (int)GetValue(ItemCountProperty); set => SetValue(ItemCountProperty, value); }

        public double ItemSize { get => (double)GetValue(ItemSizeProperty); set => SetValue(ItemSizeProperty, value); }

        public double ItemSpacing { get => (double)GetValue(ItemSpacingProperty); set => SetValue(ItemSpacingProperty, value); }

        public Precision Precision { get => (Precision)GetValue(PrecisionProperty); set => SetValue(PrecisionProperty, value); }

        public bool EnableCustomView { get => (bool)GetValue(EnableCustomViewProperty); set => SetValue(EnableCustomViewProperty, value); }

        public SfRatingSettings RatingSettings { get => (SfRatingSettings)GetValue(RatingSettingsProperty); set => SetValue(RatingSettingsProperty, value); }

        public ObservableCollection<SfRatingItem> Items { get => (ObservableCollection<SfRatingItem>)GetValue(ItemsProperty); set => SetValue(ItemsProperty, value); }

        private double Coerce(double value)
        {
            value = Math.Max(0, Math.Min(ItemCount, value));
            switch (Precision)
            {
                case Precision.Standard:
                    return Math.Round(value, MidpointRounding.AwayFromZero);
                case Precision.Half:
                    return Math.Round(value * 2, MidpointRounding.AwayFromZero) / 2;
                default:
                    return value;
            }
        }
    }
}
