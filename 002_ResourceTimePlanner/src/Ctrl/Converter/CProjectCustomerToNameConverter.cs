/*
 * Shows a project or customer value as text: null becomes an empty string, anything else is turned
 * into its string and passed through ACGeneralUtils.ClearProjectCustomerString.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner.Ctrl.Converter
{
    public class CProjectCustomerToNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            string strResult = value.ToString();

            strResult = ACGeneralUtils.ClearProjectCustomerString(strResult);

            return (object)strResult;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Writing back stores the edited text as it is, without the cleaning step.
            return (object)value.ToString();
        }
    }
}
