/*
 * Multi-binding converter that merges a day count and an hour count into one total of hours, and
 * splits such a total back into days and hours. Convert expects days at values[0] and hours at
 * values[1]. ConvertBack returns them in that same order.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;

namespace ResourceTimePlanner.Ctrl
{
    public class CWorkingTimeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An empty binding yields 0, and a single value is passed through unchanged, without
            // conversion.
            if (values.Length == 0)
            {
                return 0;
            }
            if (values.Length == 1)
            {
                return values[0];
            }

            try
            {
                int workingTimeDays = System.Convert.ToInt32(values[0]);
                int workingTimeHours = System.Convert.ToInt32(values[1]);

                // Example: 2 days and 5 hours gives 5 + 2*24 = 53, returned as the double 53.0.
                // Any value that Convert.ToInt32 rejects makes the whole result 0.
                workingTimeHours += (workingTimeDays * 24);

                double valueReturn = System.Convert.ToDouble(workingTimeHours);

                return valueReturn;
            }
            catch (Exception)
            {
                return 0;
            }

        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            object[] values = new object[2];

            try
            {
                int iWorkingTimeHours = System.Convert.ToInt32(value);

                // Integer division and remainder reverse Convert: 53 hours splits into 2 days and
                // 5 hours. Input that can't be converted gives 0 and 0.
                int iWorkingTimeDays = (iWorkingTimeHours) / 24;
                int iDaysHours = (iWorkingTimeHours) % 24;

                values[0] = iWorkingTimeDays;
                values[1] = iDaysHours;

                return values;
            }
            catch (Exception)
            {
                values[0] = 0;
                values[1] = 0;
                return values;
            }
        }
    }
}
