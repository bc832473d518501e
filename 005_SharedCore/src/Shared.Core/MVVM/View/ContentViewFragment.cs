/*
 * ContentViewFragment shows whatever view its View property is bound to, by copying each new value
 * into Content. ViewExtendStyle declares attached properties for any view; CornerRadius and
 * SetShadow only hold values here, and Command turns into a tap recognizer on the view.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Shared.Core.MVVM.View
{
    /// <summary>A place in a page's XAML for a view that its view model (or another part of the page) builds.</summary>
    public class ContentViewFragment : ContentView
    {
        /// <summary>
        /// Each new value replaces Content; null empties the fragment.
        /// </summary>
        public static readonly BindableProperty ViewProperty = BindableProperty.Create(nameof(View), typeof(Xamarin.Forms.View), typeof(ContentViewFragment), null,
            propertyChanged: (b, o, n) => ((ContentViewFragment)b).Content = n as Xamarin.Forms.View);

        public Xamarin.Forms.View View
        {
            get => (Xamarin.Forms.View)GetValue(ViewProperty);
            set => SetValue(ViewProperty, value);
        }
    }

    /// <summary>Attached looks and a tap command for any view.</summary>
    public static class ViewExtendStyle
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.CreateAttached("CornerRadius", typeof(double), typeof(ViewExtendStyle), 0d);

        public static readonly BindableProperty SetShadowProperty =
            BindableProperty.CreateAttached("SetShadow", typeof(bool), typeof(ViewExtendStyle), false);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(ViewExtendStyle), null, propertyChanged: OnCommandChanged);

        private static void OnCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is Xamarin.Forms.View view))
            {
                return;
            }

            // Removes the recognizer that carries the old command, so rebinding replaces the tap
            // rather than adding a second one.
            foreach (var tap in view.GestureRecognizers)
            {
                if (tap is TapGestureRecognizer recognizer && recognizer.Command == oldValue)
                {
                    view.GestureRecognizers.Remove(recognizer);
                    // Stops the loop right after the collection changes, so the enumeration does
                    // not go on over a modified collection.
                    break;
                }
            }

            if (newValue is ICommand command)
            {
                // A null new command only removes the old tap.
                view.GestureRecognizers.Add(new TapGestureRecognizer { Command = command });
            }
        }
    }
}
