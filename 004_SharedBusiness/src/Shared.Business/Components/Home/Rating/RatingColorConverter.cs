/*
 * Two Xamarin.Forms value converters turn an integer rating into a display color, graying it out
 * when the bound parameter's value exceeds the rating. The first groups ratings into three bands
 * around 3. The second gives each rating from 1 to 5 its own color. Both are one-way, and they
 * return YellowCustom when conversion throws.
 */
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Rating
{
    public class RatingColorConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Unboxing succeeds only for a boxed int, so a null value or another type throws
                // here and ends in the catch.
                int v = (int) value ;
                // The parameter's value is compared against the rating, so rating 3 with parameter
                // 4 gives Gray, while parameter 3 falls through to the color bands.
                if (Utils.GetParameter(parameter) >  v)
                {
                    return Color.Gray;
                }
                else
                {
                    // For example, 1 or 2 gives Red, exactly 3 gives Orange and 4 or 5 gives
                    // YellowCustom.
                    if (v < 3)
                    {
                        return Color.Red;
                    }
                    else if (v > 3)
                    {
                        return Colors.YellowCustom;
                    }
                    else
                    {
                        return Color.Orange;
                    }
                }
            }
            catch
            {
                return Colors.YellowCustom;
            }
        }

        /// <summary>
        /// This returns null, so a two-way binding cannot push a color back into a rating.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }


    }

    public class RatingColorConverterV2 : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                int v = (int) value ;
                if (Utils.GetParameter(parameter) >  v)
                {
                    return Color.Gray;
                }
                else
                {
                    if (v == 1)
                    {
                        return Color.Red;
                    }
                    if (v == 2)
                    {
                        return Colors.TwoStarsColor;
                    }
                    else if (v == 3)
                    {
                        return Color.Orange;
                    }
                    else if (v == 4)
                    {
                        return Colors.FourStarsColor;
                    }
                    else if (v == 5)
                    {
                        return Color.Yellow;
                    }
                    // Ratings outside 1–5, such as 0 or 6, reach this line and get Orange.
                    return Color.Orange;
                }
            }
            catch
            {
                return Colors.YellowCustom;
            }
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }


    }
}
