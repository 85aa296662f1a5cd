/*
 * Chooses the appointment style for each scheduler view. Month view gets
 * MontViewAppointmentStyleAbsence, day and week views share HorizontalAppointmentStyleAbsence, and
 * any other view falls back to the base selector. Both styles are auto-properties assigned from
 * outside, so each stays null until set.
 */
using System.Windows;
using System.Windows.Markup;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Ctrl
{
    public class CAbsenceSchedulerAppointmentSelector : OrientedAppointmentItemStyleSelector
    {

        public Style HorizontalAppointmentStyleAbsence
        {
            get;
            set;
        }

        public Style MontViewAppointmentStyleAbsence
        {
            get;
            set;
        }

        public override Style SelectStyle(object item, DependencyObject container, ViewDefinitionBase activeViewDefinition)
        {
            if (activeViewDefinition is MonthViewDefinition)
            {
                return this.MontViewAppointmentStyleAbsence;
            }
            else if (activeViewDefinition is DayViewDefinition || activeViewDefinition is WeekViewDefinition)
            {
                return this.HorizontalAppointmentStyleAbsence;
            }
            // Covers any view that is not month, day or week.
            return base.SelectStyle(item, container, activeViewDefinition);
        }
    }
}
