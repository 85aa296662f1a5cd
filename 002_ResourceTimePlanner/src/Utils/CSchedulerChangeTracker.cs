using System;
using System.Windows;
using ResourceTimePlanner.Model;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Utils
{
    /// <summary>
    /// Follows the changes a scheduler makes to its appointments: keeps a copy of an appointment
    /// before a move, a resize or the edit dialog changes it, then hands the change (the
    /// appointment before and after), a delete or an appointment created in the dialog on, and
    /// tells the scheduler's view model whether its dialog creates or edits. Shared by the
    /// scheduler views.
    /// </summary>
    public class CSchedulerChangeTracker<TAppointment> where TAppointment : class, IAppointment
    {
        #region Members

        private TAppointment m_appBeforeEdit;
        private readonly Action<TAppointment, TAppointment> m_fnChanged;
        private readonly Action<TAppointment> m_fnDeleted;
        private readonly Action<TAppointment> m_fnCreated;

        #endregion

        /// <summary>
        /// Without fnCreated, appointments created in the scheduler are not handed on.
        /// </summary>
        public CSchedulerChangeTracker(ScheduleViewBase scheduler, Action<TAppointment, TAppointment> fnChanged, Action<TAppointment> fnDeleted,
            Action<TAppointment> fnCreated = null)
        {
            m_fnChanged = fnChanged;
            m_fnDeleted = fnDeleted;
            m_fnCreated = fnCreated;
            scheduler.AppointmentCreating += Scheduler_AppointmentCreating;
            scheduler.AppointmentCreated += Scheduler_AppointmentCreated;
            scheduler.AppointmentEditing += Scheduler_AppointmentEditing;
            scheduler.AppointmentEdited += Scheduler_AppointmentEdited;
            scheduler.AppointmentDeleted += Scheduler_AppointmentDeleted;
        }

        #region Methods

        private static void SetDialogMode(object scheduler, enSchedulerDialogMode enMode)
        {
            RenvoLinViewModel vmScheduler = ((FrameworkElement)scheduler).DataContext as RenvoLinViewModel;
            if (vmScheduler != null)
                vmScheduler.DialogMode = enMode;
        }

        #endregion

        #region Events

        private void Scheduler_AppointmentCreating(object sender, AppointmentCreatingEventArgs e)
        {
            SetDialogMode(sender, enSchedulerDialogMode.Create);
        }

        private void Scheduler_AppointmentCreated(object sender, AppointmentCreatedEventArgs e)
        {
            TAppointment appointment = e.CreatedAppointment as TAppointment;
            if (appointment == null || m_fnCreated == null)
                return;

            m_fnCreated(appointment);
        }

        private void Scheduler_AppointmentEditing(object sender, AppointmentEditingEventArgs e)
        {
            SetDialogMode(sender, enSchedulerDialogMode.Edit);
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
