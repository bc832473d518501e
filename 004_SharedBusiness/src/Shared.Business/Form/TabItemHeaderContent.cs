/*
 * A tab header laid out as a two-row grid: an icon label on top, a caption label below, and a
 * badge label overlaid on the icon's cell. Every label binds to this grid's own bindable
 * properties. The badge shows only while BadgeNumber is positive, and the OnPropertyChanged
 * override keeps that current by announcing HasBadge again whenever BadgeNumber changes.
 */
using Xamarin.Forms;

namespace Shared.Business.Form
{
    public class TabItemHeaderContent : Grid
    {
        /// <summary>
        /// Key is stored only; no child label binds to it.
        /// </summary>
        public static readonly BindableProperty KeyProperty = BindableProperty.Create(nameof(Key), typeof(int), typeof(TabItemHeaderContent), 0);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TabItemHeaderContent), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TabItemHeaderContent), Color.Default);
        public static readonly BindableProperty IconTextProperty = BindableProperty.Create(nameof(IconText), typeof(string), typeof(TabItemHeaderContent), null);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(TabItemHeaderContent), Color.Default);
        /// <summary>
        /// Icon labels start at font size 16 until IconSize is set.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(TabItemHeaderContent), 16d);
        public static readonly BindableProperty IconFontFamilyProperty = BindableProperty.Create(nameof(IconFontFamily), typeof(string), typeof(TabItemHeaderContent), null);
        public static readonly BindableProperty BadgeNumberProperty = BindableProperty.Create(nameof(BadgeNumber), typeof(int), typeof(TabItemHeaderContent), 0);

        public TabItemHeaderContent()
        {
            RowSpacing = 0;
            // Both rows size to their content, so the header is as tall as the icon plus the
            // caption.
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Setting BindingContext to this makes the plain path bindings below resolve against
            // the header's own properties rather than an inherited context.
            var icon = new Label { HorizontalOptions = LayoutOptions.Center, BindingContext = this };
            icon.SetBinding(Label.TextProperty, nameof(IconText));
            icon.SetBinding(Label.TextColorProperty, nameof(IconColor));
            icon.SetBinding(Label.FontSizeProperty, nameof(IconSize));
            icon.SetBinding(Label.FontFamilyProperty, nameof(IconFontFamily));

            var text = new Label { HorizontalOptions = LayoutOptions.Center, BindingContext = this };
            text.SetBinding(Label.TextProperty, nameof(Text));
            text.SetBinding(Label.TextColorProperty, nameof(TextColor));

            // End and Start pin the badge to the top-right corner of the row it shares with the
            // icon.
            var badge = new Label { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, BindingContext = this };
            badge.SetBinding(Label.TextProperty, nameof(BadgeNumber));
            // HasBadge is a computed CLR property, not a bindable one, so this binding refreshes
            // only when a PropertyChanged for HasBadge is raised.
            badge.SetBinding(IsVisibleProperty, nameof(HasBadge));

            Children.Add(icon, 0, 0);
            // Added after the icon into the same cell, so the badge draws above it.
            Children.Add(badge, 0, 0);
            Children.Add(text, 0, 1);
        }

        public int Key
        {
            get => (int)GetValue(KeyProperty);
            set => SetValue(KeyProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public string IconText
        {
            get => (string)GetValue(IconTextProperty);
            set => SetValue(IconTextProperty, value);
        }

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        public double IconSize
        {
            get => (double)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        public string IconFontFamily
        {
            get => (string)GetValue(IconFontFamilyProperty);
            set => SetValue(IconFontFamilyProperty, value);
        }

        public int BadgeNumber
        {
            get => (int)GetValue(BadgeNumberProperty);
            set => SetValue(BadgeNumberProperty, value);
        }

        /// <summary>
        /// For example, a BadgeNumber of 0 or -2 hides the badge, and 3 shows it with the text 3.
        /// </summary>
        public bool HasBadge => BadgeNumber > 0;

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // SetValue on BadgeNumberProperty reaches this override when the value changes;
            // raising HasBadge here is what makes the badge's visibility follow.
            if (propertyName == nameof(BadgeNumber))
                OnPropertyChanged(nameof(HasBadge));
        }
    }
}
