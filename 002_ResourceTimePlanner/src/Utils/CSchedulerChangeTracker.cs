using System;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Utils
{
    /// <summary>
    /// Follows the changes a scheduler makes to its appointments: keeps a copy of an appointment
    /// before a move, a resize or the edit dialog changes it, then hands the change (the
    /// appointment before and after) or a delete on. Shared by the scheduler views.
    /// </summary>
    public class CSchedulerChangeTracker<TAppointment> where TAppointment : class, IAppointment
    {
        #region Members

        private TAppointment m_appBeforeEdit;
        private readonly Action<TAppointment, TAppointment> m_fnChanged;
        private readonly Action<TAppointment> m_fnDeleted;

        #endregion

        public CSchedulerChangeTracker(ScheduleViewBase scheduler, Action<TAppointment, TAppointment> fnChanged, Action<TAppointment> fnDeleted)
        {
            m_fnChanged = fnChanged;
            m_fnDeleted = fnDeleted;
            scheduler.AppointmentEditing += Scheduler_AppointmentEditing;
            scheduler.AppointmentEdited += Scheduler_AppointmentEdited;
            scheduler.AppointmentDeleted += Scheduler_AppointmentDeleted;
        }

        #region Events

        private void Scheduler_AppointmentEditing(object sender, AppointmentEditingEventArgs e)
        {
            TAppointment appointment = e.Appointment as TAppointment;
            // Copy keeps the view model's type and its stored row.
            m_appBeforeEdit = appointment == null ? null : (TAppointment)appointment.Copy();
        }

        private void Scheduler_AppointmentEdited(object sender, AppointmentEditedEventArgs e)
        {
            TAppointment appointment = e.Appointment as TAppointment;
            TAppointment appBeforeEdit = m_appBeforeEdit;
            m_appBeforeEdit = null;
            if (appointment == null || appBeforeEdit == null)
                return;

            m_fnChanged(appBeforeEdit, appointment);
        }

        private void Scheduler_AppointmentDeleted(object sender, AppointmentDeletedEventArgs e)
        {
            TAppointment appointment = e.Appointment as TAppointment;
            if (appointment == null)
                return;

            m_fnDeleted(appointment);
        }

        #endregion
    }
}
