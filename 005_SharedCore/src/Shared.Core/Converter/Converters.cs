/*
 * Value converters for Xamarin.Forms bindings turn bound values into visibility flags, grid sizes,
 * colors, icon or font names, list heights and formatted text. Most derive from OneWayConverter,
 * whose ConvertBack throws and whose helpers read values leniently: IsTrue accepts only a boxed
 * true, and ToNumber falls back to 0 instead of throwing. Icon and color pairs are properties with
 * defaults, so a XAML resource can swap them, and the subclasses differ only in the defaults their
 * constructors set.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>A one-way converter; converting back is not supported.</summary>
    public abstract class OneWayConverter : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        /// <summary>
        /// Throws NotSupportedException whenever a binding writes back; InvertBooleanConverter does
        /// not derive from this class and maps both ways.
        /// </summary>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(GetType().Name + " converts one way only");
        }

        /// <summary>
        /// Only a boxed bool true counts; null, the string "True" or the number 1 give false.
        /// </summary>
        protected static bool IsTrue(object value) => value is bool b && b;

        protected static bool HasText(object value) => !string.IsNullOrWhiteSpace(value?.ToString());

        protected static double ToNumber(object value)
        {
            switch (value)
            {
                case null:
                    return 0;
                case string s:
                    // Invariant parsing comes first, so "1,234.5" reads as 1234.5 because
                    // NumberStyles.Any allows the thousands comma; text it rejects goes to
                    // Utils.ParseMoney.
                    return double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out var d) ? d : Utils.ParseMoney(s);
                // IConvertible types that cannot become a double, such as DateTime, throw
                // InvalidCastException and yield 0; true yields 1.
                case IConvertible c:
                    try
                    {
                        return c.ToDouble(CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        return 0;
                    }
                default:
                    return 0;
            }
        }

        protected static bool IsNotEmpty(object value)
        {
            switch (value)
            {
                case null:
                    return false;
                case string s:
                    return !string.IsNullOrWhiteSpace(s);
                // ICollection is checked before IEnumerable so its Count is read without
                // enumerating.
                case ICollection c:
                    return c.Count > 0;
                case IEnumerable e:
                    return e.Cast<object>().Any();
                default:
                    // Any other object, including the number 0 or false, counts as not empty.
                    return true;
            }
        }
    }

    public class InvertBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Anything that is not a boxed true, null included, gives true; ConvertBack applies the
        /// same negation.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }

    public class StringNotEmptyConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => HasText(value);
    }

    /// <summary>Shows a view only when its text is there (the text is not empty).</summary>
    public class StringEmptyConverter : StringNotEmptyConverter
    {
    }

    public class NotEmptyConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => IsNotEmpty(value);
    }

    public class ListNotEmptyConverter : OneWayConverter
    {
        /// <summary>
        /// Strings are excluded so that text is not taken as a list of characters; "abc" gives
        /// false.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is IEnumerable e && !(value is string) && e.Cast<object>().Any();
    }

    public class VisiblePositiveNumberConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => ToNumber(value) > 0;
    }

    public class BadgeViewVisibleConverter : VisiblePositiveNumberConverter
    {
    }

    /// <summary>A row or column shown (the parameter's height, else Auto) or hidden (0).</summary>
    public class VisibilityCellGridConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!IsTrue(value))
            {
                // Hidden is an absolute 0, not Auto, so the row takes no space whatever its
                // content.
                return new GridLength(0);
            }
            // With no parameter, or one that Utils.GetParameter turns into zero or less, the shown
            // row gets Auto size.
            var size = parameter == null ? -1 : Utils.GetParameter(parameter);
            return size > 0 ? new GridLength(size) : GridLength.Auto;
        }
    }

    public class VisibilityGridAutoConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            IsTrue(value) ? GridLength.Auto : new GridLength(0);
    }

    public class VisibilityGridStarConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            IsTrue(value) ? GridLength.Star : new GridLength(0);
    }

    public class ActiveColorConverter : OneWayConverter
    {
        public Color Active { get; set; } = Colors.Primary;

        public Color InActive { get; set; } = Color.Gray;

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => IsTrue(value) ? Active : InActive;
    }

    public class ActiveHeightRequestConverter : OneWayConverter
    {
        public double Active { get; set; }

        public double InActive { get; set; }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => IsTrue(value) ? Active : InActive;
    }

    public class SelectColorConverter : OneWayConverter
    {
        public Color Selected { get; set; } = Colors.Primary;

        public Color Unselected { get; set; } = Color.Gray;

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => IsTrue(value) ? Selected : Unselected;
    }

    public class SwitchIconConverter : OneWayConverter
    {
        /// <summary>
        /// On and Off are plain strings; subclass constructors replace these defaults, and XAML
        /// property setters, applied after construction, can still replace them.
        /// </summary>
        public string On { get; set; } = FontAwesomeKey.ChevronCircleDown;

        public string Off { get; set; } = FontAwesomeKey.ChevronCircleRight;

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => IsTrue(value) ? On : Off;
    }

    public class RadioIconConverter : SwitchIconConverter
    {
        public RadioIconConverter()
        {
            On = FontAwesomeKey.DotCircle;
            Off = FontAwesomeKey.Circle;
        }
    }

    public class IconCheckSquareConverter : SwitchIconConverter
    {
        public IconCheckSquareConverter()
        {
            On = FontAwesomeKey.CheckSquare;
            Off = FontAwesomeKey.Square;
        }
    }

    public class ChevronRightToTopConverter : SwitchIconConverter
    {
        public ChevronRightToTopConverter()
        {
            On = FontAwesomeKey.ChevronUp;
            Off = FontAwesomeKey.ChevronRight;
        }
    }

    /// <summary>The solid icon font for a checked item, the light one otherwise.</summary>
    public class FontFamilyConverter : SwitchIconConverter
    {
        public FontFamilyConverter()
        {
            // Here On and Off hold font family names instead of icon glyphs, chosen by the same
            // boolean.
            On = FontFamilyCore.FontAwesome5Solid;
            Off = FontFamilyCore.FontAwesome5ProLight;
        }
    }

    public class IconFontFamilyConverter : FontFamilyConverter
    {
    }

    public class FontAttributeConverter : OneWayConverter
    {
        /// <summary>
        /// Any non-blank text is bold; null or whitespace is not.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            HasText(value) ? FontAttributes.Bold : FontAttributes.None;
    }

    /// <summary>The height of a list laid out ItemSpan items a row.</summary>
    public class ListHeightRequestConverter : OneWayConverter
    {
        public int ItemSpan { get; set; } = 1;

        public double RowHeight { get; set; } = 44;

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A collection gives its Count; anything else goes through ToNumber and is truncated,
            // so 2.7 counts as 2 items.
            var count = value is ICollection c ? c.Count : (int)ToNumber(value);
            // Clamping to 1 keeps a zero or negative ItemSpan from dividing by zero.
            var span = Math.Max(ItemSpan, 1);
            // Integer ceiling division happens before the multiply: 5 items at span 2 give (5 + 1)
            // / 2 = 3 rows, and 3 * 44 = 132.
            return (count + span - 1) / span * RowHeight;
        }
    }

    /// <summary>The height of a list view showing all its items.</summary>
    public class SfListViewConverter : ListHeightRequestConverter
    {
        public SfListViewConverter()
        {
            RowHeight = 60;
        }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-collection sequence is enumerated once to count it, and that int count reaches
            // the base through ToNumber; collections pass through so the base uses their Count.
            return base.Convert(value is IEnumerable e && !(value is ICollection) ? e.Cast<object>().Count() : value, targetType, parameter, culture);
        }
    }

    public class DoubleConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Utils.FormatNumber(ToNumber(value));
    }

    public class MoneyConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Utils.FormatMoney(ToNumber(value));
    }

    public class MoneyKConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Utils.FormatMoneyByThousand(ToNumber(value));
    }

    public class DateTimeConverter : OneWayConverter
    {
        public string Format { get; set; } = "dd/MM/yyyy HH:mm";

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case DateTime dateTime:
                    // InvariantCulture keeps the / and : separators of Format literal whatever the
                    // device culture.
                    return dateTime.ToString(Format, CultureInfo.InvariantCulture);
                case DateTimeOffset offset:
                    // An offset is shifted to the device's local time before formatting.
                    return offset.LocalDateTime.ToString(Format, CultureInfo.InvariantCulture);
                // Only positive long values go to Utils.ConvertLongToDay; 0, negatives and boxed
                // int values fall to the default and print as numbers.
                case long seconds when seconds > 0:
                    return Utils.ConvertLongToDay(seconds, Format);
                case string s when DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsed):
                    return parsed.ToString(Format, CultureInfo.InvariantCulture);
                default:
                    // Unrecognized values print their own ToString, and null prints empty.
                    return value?.ToString() ?? string.Empty;
            }
        }
    }

    public class DefaultTextConverter : OneWayConverter
    {
        public string DefaultText { get; set; }

        /// <summary>
        /// Blank text falls back to DefaultText, then the binding's parameter, then empty; a
        /// whitespace-only value is replaced too.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            HasText(value) ? value.ToString() : DefaultText ?? parameter?.ToString() ?? string.Empty;
    }

    /// <summary>Visible when the wait state is the parameter (or ParameterDefault when there is none).</summary>
    public class WaitStateVisibleConverter : OneWayConverter
    {
        public WaitViewState ParameterDefault { get; set; } = WaitViewState.Success;

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // XAML passes a parameter as a string, so a name is parsed case-sensitively; an
            // unparseable string or a missing parameter uses ParameterDefault.
            var expected = parameter is WaitViewState state ? state
                : parameter is string s && Enum.TryParse(s, out WaitViewState parsed) ? parsed : ParameterDefault;
            // A value that is not a WaitViewState, null included, is never visible.
            return value is WaitViewState current && current == expected;
        }
    }

    public class VisibleWaitViewStateSuccessConverter : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is WaitViewState state && state == WaitViewState.Success;
    }

    public static class SmartFactor
    {
        /// <summary>
        /// Static readonly, so the values are read once when the type initializes; MicroProxy keeps
        /// whatever FontDimen.Micro held then.
        /// </summary>
        public static readonly double LineHeightProxy = 1.2;

        public static readonly double MicroProxy = FontDimen.Micro;
    }
}
