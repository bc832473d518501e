/*
 * Maps an integer rating to a color for the position named by the binding parameter: positions
 * above the rating are gray, the rest colored by the rating's band.
 */
using Shared.Core.Resources;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    public class RatingColorConverter : IValueConverter
    {
        public RatingColorConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                int rating = (int)value;

                // If the parameter resolves to 4 and the rating is 3, the result is gray.
                if(Shared.Core.Utilities.Utils.GetParameter(parameter) > rating)
                {
                    return Color.Gray;
                }

                // Rating bands: below 3 red, above 3 custom yellow, exactly 3 orange.
                if (rating < 3)
                {
                    return Color.Red;
                }

                if (rating > 3)
                {
                    return Colors.YellowCustom;
                }

                return Color.Orange;
            }
            catch
            {
                // A null or non-int value makes the unboxing cast throw and lands here.
                return Colors.YellowCustom;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way.
            return null;
        }
    }
}
