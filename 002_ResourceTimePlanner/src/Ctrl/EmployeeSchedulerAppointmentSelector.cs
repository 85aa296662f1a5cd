/*
 * Picks the Telerik scheduler appointment style from the active view. Month views get
 * MontViewAppointmentStyleEmployees, and day and week views get
 * HorizontalAppointmentStyleEmployees. If the chosen property is unset, the result is null.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Ctrl
{
  public class EmployeeSchedulerAppointmentSelector : OrientedAppointmentItemStyleSelector
  {
    public Style HorizontalAppointmentStyleEmployees { get; set; }

    public Style MontViewAppointmentStyleEmployees { get; set; }

    public override Style SelectStyle(object item, DependencyObject container, ViewDefinitionBase activeViewDefinition)
    {
      if (activeViewDefinition is MonthViewDefinition)
      {
        return this.MontViewAppointmentStyleEmployees;
      }

      if ((activeViewDefinition is DayViewDefinition) || (activeViewDefinition is WeekViewDefinition))
      {
        return this.HorizontalAppointmentStyleEmployees;
      }

      // Any other view keeps the base class's oriented style choice.
      return base.SelectStyle(item, container, activeViewDefinition);
    }

  }
}
