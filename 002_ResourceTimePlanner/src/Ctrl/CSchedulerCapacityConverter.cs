/*
 * Turns a department or shift view model into one of its capacity display values, chosen by the
 * binding's string ConverterParameter. Department keys Capacity, TaskTimes and Efficiency return
 * preformatted strings from its Capacities. Shift keys CurrentCapacity, CurrentTaskTimesSum and
 * CurrentEfficiency return the shift's values as they are. Any other value, a null parameter or an
 * unknown key yields an empty string, so the bound text is blank.
 */
using System;
using System.Windows.Data;
using ResourceTimePlanner.Model;

namespace ResourceTimePlanner.Ctrl {
    public class CSchedulerCapacityConverter : IValueConverter {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Departments are checked before shifts, and each key comparison is ordinal and
            // case-sensitive.
            if (value != null && value is DepartmentViewModel && parameter != null) {
                DepartmentViewModel dept = (DepartmentViewModel)value;
                string par = parameter as string;
                if (par.Equals("Capacity")) return dept.Capacities.CapacityTotalHoursFormatted;
                if (par.Equals("TaskTimes")) return dept.Capacities.CapacityPlannedHoursFormatted;
                if (par.Equals("Efficiency")) return dept.Capacities.EfficiencyFormatted;
                return string.Empty;
            }
            if (value != null && value is ShiftViewModel && parameter != null) {
                ShiftViewModel shift = (ShiftViewModel)value;
                string par = parameter as string;
                if (par.Equals("CurrentCapacity")) return shift.CurrentCapacity;
                if (par.Equals("CurrentTaskTimesSum")) return shift.CurrentTaskTimesSum;
                if (par.Equals("CurrentEfficiency")) return shift.CurrentEfficiency;
                return string.Empty;
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return null;
        }
        #endregion
    }
}
