/*
 * One-way multi-binding converter that reads the first two bound values as minute counts, formats
 * each with RenvoLinUtils.GetTimeStringFromMinutes and joins them as "start-end".
 */
using System;
using System.Windows.Data;
using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner.Ctrl
{
    public class CTimeScopeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length == 0)
            {
                return "";
            }

            // A lone value is passed through as it is, without formatting.
            if (values.Length == 1)
            {
                return values[0];
            }

            try
            {
                string output = null;

                    output = RenvoLinUtils.GetTimeStringFromMinutes(System.Convert.ToInt32(values[0]));
                    output += "-";
                    output += RenvoLinUtils.GetTimeStringFromMinutes(System.Convert.ToInt32(values[1].ToString()));

                    return output;
            }
            catch (Exception)
            {
            }
            // Any failure, such as a null or non-numeric second value, ends here as an empty
            // string; values after the second are ignored.
            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

       

    }
}
