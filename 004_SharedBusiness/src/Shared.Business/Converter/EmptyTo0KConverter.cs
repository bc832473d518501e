/*
 * Binding converter that shows a view model's text, or a formatted zero amount when there is none.
 */
using System;
using System.Globalization;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.Converter
{
    public class EmptyTo0KConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that can't be cast to LabelLabelViewModel<string, string, double>, null
            // included, falls through to Utils.FormatMoney(0), and so does blank or whitespace
            // Text.
            var checkValue = value as LabelLabelViewModel<string, string, double>;
            if (checkValue != null && !string.IsNullOrWhiteSpace(checkValue.Text))
            {
                return checkValue.Text;
            }

            return Utils.FormatMoney(0);
        }

        /// <summary>
        /// Works one way only and returns null for any input.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
