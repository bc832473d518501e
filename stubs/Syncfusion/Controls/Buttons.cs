// Stand-in for Syncfusion.XForms.Buttons: radio buttons that share a group key check one at a time;
// the host or a test checks one by setting IsChecked.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    /// <summary>
    /// Carries no data in this stub, so a handler must read the sender's IsChecked; the library's
    /// event args report the new checked state.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
    }

    public class SfRadioGroupKey
    {
        internal List<WeakReference<SfRadioButton>> Buttons { get; } = new List<WeakReference<SfRadioButton>>();
    }

    public class SfRadioButton : View
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfRadioButton), string.Empty);

        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool),
            typeof(SfRadioButton), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((SfRadioButton)b).OnCheckedChanged((bool)n));

        public static readonly BindableProperty GroupKeyProperty = BindableProperty.Create(nameof(GroupKey), typeof(SfRadioGroupKey),
            typeof(SfRadioButton), null, propertyChanged: (b, o, n) => ((SfRadioButton)b).OnGroupKeyChanged((SfRadioGroupKey)o, (SfRadioGroupKey)n));

        public static readonly BindableProperty CheckedColorProperty =
            BindableProperty.Create(nameof(CheckedColor), typeof(Color), typeof(SfRadioButton), Color.Default);

        public static readonly BindableProperty UncheckedColorProperty =
            BindableProperty.Create(nameof(UncheckedColor), typeof(Color), typeof(SfRadioButton), Color.Default);

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }

        public SfRadioGroupKey GroupKey { get => (SfRadioGroupKey)GetValue(GroupKeyProperty); set => SetValue(GroupKeyProperty, value); }

        public Color CheckedColor { get => (Color)GetValue(CheckedColorProperty); set => SetValue(CheckedColorProperty, value); }

        public Color UncheckedColor { get => (Color)GetValue(UncheckedColorProperty); set => SetValue(UncheckedColorProperty, value); }

        private void OnGroupKeyChanged(SfRadioGroupKey oldKey, SfRadioGroupKey newKey)
        {
            oldKey?.Buttons.RemoveAll(r => !r.TryGetTarget(out var b) || b == this);
            if (newKey == null) return;
            newKey.Buttons.Add(new WeakReference<SfRadioButton>(this));
            if (IsChecked) Uncheck(newKey);
        }

        private void OnCheckedChanged(bool isChecked)
        {
            if (isChecked && GroupKey != null) Uncheck(GroupKey);
            StateChanged?.Invoke(this, new StateChangedEventArgs());
        }

        private void Uncheck(SfRadioGroupKey key)
        {
            foreach (var reference in key.Buttons.ToArray())
            {
                if (reference.TryGetTarget(out var other) && other != this && other.IsChecked) other.IsChecked = false;
            }
        }
    }
}
