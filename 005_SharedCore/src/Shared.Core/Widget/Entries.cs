using System.Windows.Input;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>The app's entry: a plain Entry that platform renderers draw without an underline.</summary>
    public class JEntry : Entry
    {
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(JEntry), default(Thickness));

        /// <summary>The space between the entry's border and its text, which the renderers apply.</summary>
        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }
    }

    /// <summary>An entry whose platform renderer runs BackspaceCommand on a backspace pressed while it is empty (moving back through one-digit code boxes).</summary>
    public class BackspaceListenerEntry : JEntry
    {
        public static readonly BindableProperty BackspaceCommandProperty =
            BindableProperty.Create(nameof(BackspaceCommand), typeof(ICommand), typeof(BackspaceListenerEntry));

        public static readonly BindableProperty BackspaceCommandParameterProperty =
            BindableProperty.Create(nameof(BackspaceCommandParameter), typeof(object), typeof(BackspaceListenerEntry));

        public static readonly BindableProperty SelectionLengthProperty =
            BindableProperty.Create(nameof(SelectionLength), typeof(int), typeof(BackspaceListenerEntry), 0);

        /// <summary>Set while the code itself changes the text, so that the text-changed handler lets it pass.</summary>
        public bool DisableTextChange { get; set; }

        public int SelectionLength
        {
            get => (int)GetValue(SelectionLengthProperty);
            set => SetValue(SelectionLengthProperty, value);
        }

        public ICommand BackspaceCommand
        {
            get => (ICommand)GetValue(BackspaceCommandProperty);
            set => SetValue(BackspaceCommandProperty, value);
        }

        public object BackspaceCommandParameter
        {
            get => GetValue(BackspaceCommandParameterProperty);
            set => SetValue(BackspaceCommandParameterProperty, value);
        }
    }
}
