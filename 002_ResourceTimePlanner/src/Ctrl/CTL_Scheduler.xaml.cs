/*
 * Converts a scheduler resource item into the text shown for it: a DepartmentViewModel or
 * ShiftViewModel yields its DisplayName, and any other value, including null, yields an empty
 * string.
 */
using System.Windows.Controls;
using System.Windows.Data;
using System;

using Telerik.Windows.Controls.ScheduleView;

using ResourceTimePlanner.Model;


namespace ResourceTimePlanner.Ctrl
{
    public class CSchedulerResourceDisplayNameConverter : IValueConverter
    {
        #region IValueConverter Members

        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is DepartmentViewModel)
            {
                DepartmentViewModel dpVm = (DepartmentViewModel)value;
                return dpVm.DisplayName;
            }
            else if (value is ShiftViewModel)
            {
                ShiftViewModel sVm = (ShiftViewModel)value;
                return sVm.DisplayName;
            }
            return string.Empty;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back produces no source value, since null is returned for any input.
            return null;
        }

        #endregion
    }
}
