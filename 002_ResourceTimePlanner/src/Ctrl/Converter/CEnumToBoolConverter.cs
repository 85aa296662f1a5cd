using System;
using System.Globalization;
using System.Windows.Data;

namespace ResourceTimePlanner.Ctrl.Converter
{
    /// <summary>
    /// Checks the radio button whose parameter names the bound enum value (the presence or absence
    /// kind of the scheduler's appointment dialog) and writes that value back when it is checked.
    /// </summary>
    public class CEnumToBoolConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && value.ToString().Equals(parameter);
        }

        /// <summary>
        /// Unchecking a button writes nothing; the button checked instead writes its value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return true.Equals(value) ? Enum.Parse(targetType, (string)parameter) : Binding.DoNothing;
        }

        #endregion
    }
}
