using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>Whether an editor grows with its text (Xamarin.Forms' EditorAutoSizeOption).</summary>
    public enum EditorAutoSizeOption
    {
        Disabled,
        TextChanges
    }

    public partial class JEditor
    {
        public static readonly BindableProperty AutoSizeProperty = BindableProperty.Create(nameof(AutoSize), typeof(EditorAutoSizeOption),
            typeof(JEditor), EditorAutoSizeOption.Disabled);

        public EditorAutoSizeOption AutoSize
        {
            get => (EditorAutoSizeOption)GetValue(AutoSizeProperty);
            set => SetValue(AutoSizeProperty, value);
        }
    }
}
