// Stand-in for Syncfusion.SfPicker.XForms: columns of items with a selected item per column and the dialog state;
// SelectedItem raises SelectionChanged; nothing here presses the dialog's OK or Cancel button (the OK button runs OkCommand).
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Syncfusion.SfPicker.XForms
{
    public enum PickerMode
    {
        Default,
        Dialog
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }

        public object NewValue { get; }
    }

    public class SfPicker : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfPicker), null);

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object),
            typeof(SfPicker), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfPicker)b).SelectionChanged?.Invoke(b, new SelectionChangedEventArgs(o, n)));

        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfPicker), false, BindingMode.TwoWay);

        public static readonly BindableProperty PickerModeProperty =
            BindableProperty.Create(nameof(PickerMode), typeof(PickerMode), typeof(SfPicker), PickerMode.Default);

        public static readonly BindableProperty ShowHeaderProperty =
            BindableProperty.Create(nameof(ShowHeader), typeof(bool), typeof(SfPicker), true);

        public static readonly BindableProperty ShowFooterProperty =
            BindableProperty.Create(nameof(ShowFooter), typeof(bool), typeof(SfPicker), false);

        public static readonly BindableProperty ShowColumnHeaderProperty =
            BindableProperty.Create(nameof(ShowColumnHeader), typeof(bool), typeof(SfPicker), false);

        public static readonly BindableProperty ColumnHeaderHeightProperty =
            BindableProperty.Create(nameof(ColumnHeaderHeight), typeof(double), typeof(SfPicker), 40d);

        public static readonly BindableProperty PickerHeightProperty =
            BindableProperty.Create(nameof(PickerHeight), typeof(double), typeof(SfPicker), 400d);

        public static readonly BindableProperty PickerWidthProperty =
            BindableProperty.Create(nameof(PickerWidth), typeof(double), typeof(SfPicker), 300d);

        public static readonly BindableProperty HeaderBackgroundColorProperty =
            BindableProperty.Create(nameof(HeaderBackgroundColor), typeof(Color), typeof(SfPicker), Color.Default);

        public static readonly BindableProperty SelectedItemTextColorProperty =
            BindableProperty.Create(nameof(SelectedItemTextColor), typeof(Color), typeof(SfPicker), Color.Default);

        public static readonly BindableProperty CancelButtonTextColorProperty =
            BindableProperty.Create(nameof(CancelButtonTextColor), typeof(Color), typeof(SfPicker), Color.Default);

        public static readonly BindableProperty OKButtonTextColorProperty =
            BindableProperty.Create(nameof(OKButtonTextColor), typeof(Color), typeof(SfPicker), Color.Default);

        public static readonly BindableProperty OkCommandProperty =
            BindableProperty.Create(nameof(OkCommand), typeof(ICommand), typeof(SfPicker), null);

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public event EventHandler<SelectionChangedEventArgs> OkButtonClicked;

        public event EventHandler<SelectionChangedEventArgs> CancelButtonClicked;

        public ICommand OkCommand { get => (ICommand)GetValue(OkCommandProperty); set => SetValue(OkCommandProperty, value); }

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }

        /// <summary>
        /// IsOpen is only stored in this stub and nothing opens, unlike Syncfusion's picker, which
        /// shows its popup dialog when IsOpen becomes true in Dialog mode.
        /// </summary>
        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }

        public PickerMode PickerMode { get => (PickerMode)GetValue(PickerModeProperty); set => SetValue(PickerModeProperty, value); }

        public bool ShowHeader { get => (bool)GetValue(ShowHeaderProperty); set => SetValue(ShowHeaderProperty, value); }

        public bool ShowFooter { get => (bool)GetValue(ShowFooterProperty); set => SetValue(ShowFooterProperty, value); }

        public bool ShowColumnHeader { get => (bool)GetValue(ShowColumnHeaderProperty); set => SetValue(ShowColumnHeaderProperty, value); }

        public double ColumnHeaderHeight { get => (double)GetValue(ColumnHeaderHeightProperty); set => SetValue(ColumnHeaderHeightProperty, value); }

        public double PickerHeight { get => (double)GetValue(PickerHeightProperty); set => SetValue(PickerHeightProperty, value); }

        public double PickerWidth { get => (double)GetValue(PickerWidthProperty); set => SetValue(PickerWidthProperty, value); }

        public Color HeaderBackgroundColor { get => (Color)GetValue(HeaderBackgroundColorProperty); set => SetValue(HeaderBackgroundColorProperty, value); }

        public Color SelectedItemTextColor { get => (Color)GetValue(SelectedItemTextColorProperty); set => SetValue(SelectedItemTextColorProperty, value); }

        public Color CancelButtonTextColor { get => (Color)GetValue(CancelButtonTextColorProperty); set => SetValue(CancelButtonTextColorProperty, value); }

        public Color OKButtonTextColor { get => (Color)GetValue(OKButtonTextColorProperty); set => SetValue(OKButtonTextColorProperty, value); }
    }
}
