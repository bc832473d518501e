// Stand-in for Syncfusion.XForms.MaskedEdit: keeps the value and the mask settings.
using Xamarin.Forms;

namespace Syncfusion.XForms.MaskedEdit
{
    public enum MaskType
    {
        Text,
        RegEx
    }

    public enum InputValidationMode
    {
        KeyPress,
        LostFocus
    }

    public enum MaskFormat
    {
        ExcludePromptAndLiterals,
        IncludePrompt,
        IncludeLiterals,
        IncludePromptAndLiterals
    }

    public enum ClearButtonVisibilityMode
    {
        Never,
        WhileEditing
    }

    public class SfMaskedEdit : View
    {
        /// <summary>
        /// The value is stored as set: no mask is applied or checked and ValueMaskFormat is not
        /// used. The library validates input against Mask and formats Value by ValueMaskFormat.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(object), typeof(SfMaskedEdit), null, BindingMode.TwoWay);

        public static readonly BindableProperty MaskProperty =
            BindableProperty.Create(nameof(Mask), typeof(string), typeof(SfMaskedEdit), null);

        public static readonly BindableProperty MaskTypeProperty =
            BindableProperty.Create(nameof(MaskType), typeof(MaskType), typeof(SfMaskedEdit), MaskType.Text);

        public static readonly BindableProperty ValidationModeProperty =
            BindableProperty.Create(nameof(ValidationMode), typeof(InputValidationMode), typeof(SfMaskedEdit), InputValidationMode.KeyPress);

        public static readonly BindableProperty ValueMaskFormatProperty =
            BindableProperty.Create(nameof(ValueMaskFormat), typeof(MaskFormat), typeof(SfMaskedEdit), MaskFormat.ExcludePromptAndLiterals);

        public static readonly BindableProperty ClearButtonVisibilityProperty = BindableProperty.Create(
            nameof(ClearButtonVisibility), typeof(ClearButtonVisibilityMode), typeof(SfMaskedEdit), ClearButtonVisibilityMode.Never);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfMaskedEdit), Color.Black);

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfMaskedEdit), null);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfMaskedEdit), 14d);

        public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        public string Mask { get => (string)GetValue(MaskProperty); set => SetValue(MaskProperty, value); }

        public MaskType MaskType { get => (MaskType)GetValue(MaskTypeProperty); set => SetValue(MaskTypeProperty, value); }

        public InputValidationMode ValidationMode { get => (InputValidationMode)GetValue(ValidationModeProperty); set => SetValue(ValidationModeProperty, value); }

        public MaskFormat ValueMaskFormat { get => (MaskFormat)GetValue(ValueMaskFormatProperty); set => SetValue(ValueMaskFormatProperty, value); }

        public ClearButtonVisibilityMode ClearButtonVisibility { get => (ClearButtonVisibilityMode)GetValue(ClearButtonVisibilityProperty); set => SetValue(ClearButtonVisibilityProperty, value); }

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }

        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }

        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
    }
}
