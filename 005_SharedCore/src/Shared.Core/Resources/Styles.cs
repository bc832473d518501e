/*
 * Dialog label styles. Each property asks the inherited Get for a style stored under its own name
 * and passes a fallback Label style built by LabelStyle. The iOS variants use 17-point text where
 * the others use 16. Accept styles take their color from Colors.Primary, while cancel styles use
 * gray.
 */
using Xamarin.Forms;

namespace Shared.Core.Resources
{
    /// <summary>Styles of the dialogs; the app's resources may replace each by its key.</summary>
    public class Styles : ResValue
    {
        public static Style StDialogMessage => Get(nameof(StDialogMessage), LabelStyle(Color.Black, 16, FontAttributes.None));

        public static Style DialogAcceptLabel => Get(nameof(DialogAcceptLabel), LabelStyle(Colors.Primary, 16, FontAttributes.Bold));

        public static Style DialogAcceptLabelIos => Get(nameof(DialogAcceptLabelIos), LabelStyle(Colors.Primary, 17, FontAttributes.Bold));

        public static Style DialogCancelLabelIos => Get(nameof(DialogCancelLabelIos), LabelStyle(Color.Gray, 17, FontAttributes.None));

        public static Style StDialogActiveButtonIos => Get(nameof(StDialogActiveButtonIos), LabelStyle(Colors.Primary, 17, FontAttributes.Bold));

        public static Style StDialogAcceptButton => Get(nameof(StDialogAcceptButton), LabelStyle(Colors.Primary, 16, FontAttributes.Bold));

        public static Style StDialogCancelButton => Get(nameof(StDialogCancelButton), LabelStyle(Color.Gray, 16, FontAttributes.None));

        /// <summary>
        /// Builds a new Style on every property read, before Get runs, even when Get returns a
        /// stored style, so no two reads share a fallback instance.
        /// </summary>
        private static Style LabelStyle(Color textColor, double fontSize, FontAttributes attributes)
        {
            return new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = textColor },
                    new Setter { Property = Label.FontSizeProperty, Value = fontSize },
                    new Setter { Property = Label.FontAttributesProperty, Value = attributes }
                }
            };
        }
    }
}
