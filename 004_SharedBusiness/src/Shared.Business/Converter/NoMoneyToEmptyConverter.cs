/*
 * Hides an amount string that is exactly "0k" by returning an empty string; any other value passes
 * through unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Shared.Business.Converter
{
    public class NoMoneyToEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var checkValue = value as string;
            // String equality here is exact and ordinal, so "0K", " 0k" and non-string values come
            // back as they were passed in.
            if (checkValue != null && checkValue == "0k")
            {
                return string.Empty;
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
