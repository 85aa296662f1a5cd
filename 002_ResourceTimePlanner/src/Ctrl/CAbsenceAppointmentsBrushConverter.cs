/*
 * Picks the fill brush for an absence appointment from a multi-binding. The scheduler in slot 0
 * supplies the colour strings, and the appointment type in slot 1 selects one of them. The
 * appointment view model in slot 5 then decides between an editable gradient and a read-only
 * brush.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner.Ctrl
{
    public class CAbsenceAppointmentsBrushConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If any of the three slots used here is null, the default appointment colour is drawn
            // as an editable gradient; slots 2 to 4 are never read.
            if (values == null || values[0] == null || values[1] == null || values[5] == null)
                return RenvoLinUtils.GenerateGradientBrushFromColor(ACCustomDefinitions.DefaultAppointmentsColor, -10, 90);

            CEmployeesAbsenceScheduler dbScheduler = (CEmployeesAbsenceScheduler)values[0];
            enAbsenceAppointmentTypes dbShType = (enAbsenceAppointmentTypes)values[1];
            CHumanResourceAbsenceAppointmentVieModel dbAppointmentVm = (CHumanResourceAbsenceAppointmentVieModel)values[5];
            
            Color cBaseColor;

            // Holiday and Training have their own colours; every other type falls through to the
            // illness colour string, which must parse as a WPF colour or ConvertFromString throws.
            if (dbShType.Equals(enAbsenceAppointmentTypes.Holiday))
                cBaseColor = (Color)ColorConverter.ConvertFromString(dbScheduler.HolidayAppointmentsColor);
            else if (dbShType.Equals(enAbsenceAppointmentTypes.Training))
                cBaseColor = (Color)ColorConverter.ConvertFromString(dbScheduler.TrainingAppointmentsColor);
            else
                cBaseColor = (Color)ColorConverter.ConvertFromString(dbScheduler.IllnessAppointmentsColor);

            if (dbAppointmentVm.IsEditable)
                return RenvoLinUtils.GenerateGradientBrushFromColor(cBaseColor, -10, 90);
            else
                return RenvoLinUtils.GenerateReadOnlyBrushForAppointments(cBaseColor);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
