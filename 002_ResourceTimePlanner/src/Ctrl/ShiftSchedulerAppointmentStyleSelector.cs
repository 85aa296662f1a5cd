/*
 * Chooses the style for human resource shift appointments in a Telerik schedule view from the
 * active view and the appointment's presence type, and leaves every other item to the base
 * selector.
 */
using System;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;
using ResourceTimePlanner.Utils;
using ResourceTimePlanner.Model;
using System.Windows;

namespace ResourceTimePlanner.Ctrl
{
    public class ShiftSchedulerAppointmentStyleSelector : OrientedAppointmentItemStyleSelector
    {
        #region Fields
        #endregion Fields

        #region Properties
        public Style HorizontalAppointmentStyleEditable { get; set; }
        public Style HorizontalOvertimeAppointmentStyleEditable { get; set; }
        public Style MontViewAppointmentStyleEditable { get; set; }
        #endregion Properties

        #region Methods
        public override Style SelectStyle(object item, System.Windows.DependencyObject container, ViewDefinitionBase activeViewDefinition)
        {
            IAppointment appointment = item as IAppointment;
            if (appointment == null || !(appointment is CHumanResourceShiftAppointmentViewModel))
                return base.SelectStyle(item, container, activeViewDefinition);

            CHumanResourceShiftAppointmentViewModel appVm = appointment as CHumanResourceShiftAppointmentViewModel;

            // The month view check comes first, so there every shift uses
            // MontViewAppointmentStyleEditable whatever its presence type. Elsewhere only Regular
            // gets the plain horizontal style, and every other presence type gets the overtime
            // style.
            if (activeViewDefinition is MonthViewDefinition)
                return MontViewAppointmentStyleEditable;
            else if (appVm.PresenceType.Equals(enPresenceAppointmentTypes.Regular))
                return HorizontalAppointmentStyleEditable;
            else
                return HorizontalOvertimeAppointmentStyleEditable;
        }
        #endregion Methods
    }
}
