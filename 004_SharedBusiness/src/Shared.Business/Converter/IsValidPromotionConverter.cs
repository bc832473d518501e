/*
 * Turns a bound value into a bool, which is true only for a PromotionStore with a non-blank Code.
 */
using System;
using System.Globalization;
using Shared.Business.Storage.Constant;
using Xamarin.Forms;

namespace Shared.Business.Converter
{
    public class IsValidPromotionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null values, values that aren't a PromotionStore and codes made only of whitespace
            // all yield false.
            var checkValue = value as PromotionStore;
            if (checkValue != null && !string.IsNullOrWhiteSpace(checkValue.Code))
            {
                return true;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
