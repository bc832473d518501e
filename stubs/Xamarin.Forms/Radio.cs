// Stand-in for Xamarin.Forms: radio buttons and their groups.
using System;
using System.Globalization;
using System.Linq;

namespace Xamarin.Forms
{
    public class RadioButton : Layout
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(object), typeof(RadioButton), null);
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(RadioButton), null);
        public static readonly BindableProperty GroupNameProperty = BindableProperty.Create(nameof(GroupName), typeof(string), typeof(RadioButton), null);
        /// <summary>
        /// The default font size here is a fixed 14, whereas in Xamarin.Forms it comes from the
        /// platform's default named size.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(RadioButton), 14d);
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(RadioButton), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((RadioButton)b).OnIsCheckedChanged((bool)n));

        public object Content
        {
            get => GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string GroupName
        {
            get => (string)GetValue(GroupNameProperty);
            set => SetValue(GroupNameProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        internal string EffectiveGroup => GroupName ?? (Parent != null ? RadioButtonGroup.GetGroupName(Parent) : null);

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent == null)
                return;
            if (IsChecked)
                OnIsCheckedChanged(true);
            else if (RadioButtonGroup.Matches(RadioButtonGroup.GetSelectedValue(Parent), Value) && RadioButtonGroup.GetSelectedValue(Parent) != null)
                IsChecked = true;
        }

        void OnIsCheckedChanged(bool value)
        {
            if (value && Parent != null)
            {
                var group = EffectiveGroup;
                foreach (var other in Parent.LogicalChildren.OfType<RadioButton>())
                {
                    // This stub unchecks only radio buttons that share this button's parent,
                    // whereas Xamarin.Forms also unchecks buttons with the same group name
                    // elsewhere under the same visual root.
                    if (other != this && other.EffectiveGroup == group)
                        other.IsChecked = false;
                }
                if (Parent.IsSet(RadioButtonGroup.GroupNameProperty) || Parent.GetBinding(RadioButtonGroup.SelectedValueProperty) != null)
                    RadioButtonGroup.SetSelectedValue(Parent, Value);
            }
        }
    }

    public static class RadioButtonGroup
    {
        public static readonly BindableProperty GroupNameProperty = BindableProperty.CreateAttached("GroupName", typeof(string), typeof(RadioButtonGroup), null);
        public static readonly BindableProperty SelectedValueProperty = BindableProperty.CreateAttached("SelectedValue", typeof(object), typeof(RadioButtonGroup), null,
            BindingMode.TwoWay, propertyChanged: (b, o, n) =>
            {
                if (!(b is Element layout))
                    return;
                foreach (var radio in layout.LogicalChildren.OfType<RadioButton>())
                {
                    if (Matches(n, radio.Value))
                        radio.IsChecked = true;
                }
            });

        public static string GetGroupName(BindableObject b) => (string)b.GetValue(GroupNameProperty);
        public static object GetSelectedValue(BindableObject b) => b.GetValue(SelectedValueProperty);
        public static void SetSelectedValue(BindableObject b, object value) => b.SetValue(SelectedValueProperty, value);

        internal static bool Matches(object a, object b) =>
            Equals(a, b) || (a != null && b != null && Convert.ToString(a, CultureInfo.InvariantCulture) == Convert.ToString(b, CultureInfo.InvariantCulture));
    }
}
