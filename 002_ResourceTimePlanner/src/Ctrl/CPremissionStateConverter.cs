/*
 * Decides whether a control should be enabled, based on the signed-in user's permission in the
 * main window. A boxed bool converter parameter chooses the polarity: the result is that flag when
 * the current permission is enPermission.Write, and its negation in every other case. The other
 * cases include having no main window and having no logged-in user.
 */
using System;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.ScheduleView;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls.Input;
using Telerik.Windows.Data;

namespace ResourceTimePlanner.Ctrl
{
    /// <summary>
    /// Konvertiert enPermissionState für IsEnabled in Controllen
    /// bool? parameter false für checkbox
    /// </summary>
    public class CPremissionStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //Init Standard Enable
            bool Enable = true;

            // Only a boxed bool counts as a parameter; null or any other type, including the
            // string "False" written as a plain XAML attribute, leaves Enable at true.
            if (parameter == null || !(parameter is bool))
            {
                Enable = true;
            }
            else
            {
                Enable = System.Convert.ToBoolean(parameter);
            }

            MainWindow window = App.MainWindowRef;
            // Before the main window exists there is no user to check, so this is treated like
            // missing write permission. With the default parameter, the control comes out
            // disabled.
            if (window == null)
            {
                return !Enable;
            }

            if (window.CurrentUserLogin == null)
            {
                return !Enable;
            }

            //Prüfen ob enPermission.Write
            if (window.CurrentUserPermission.Equals(enPermission.Write))
            {
                // Worked case: with parameter false, a user with Write permission gets false and
                // everyone else gets true. With no parameter, the result is the reverse.
                return Enable;
            }
            else
            {
                return !Enable;
            }
        }
        /// <summary>
        /// Used one-way only; nothing is converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
