using System;
using System.Windows;
using System.Windows.Controls;
using ResourceTimePlanner.Exceptions;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Utils;
using RadWrapper;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Ctrl
{
    /// <summary>
    /// Interaction logic for CMachineMaintenanceSchedulerUC.xaml. Shows the maintenance
    /// appointments of the CMachineMaintenanceSchedulerVM given as DataContext.
    /// </summary>
    public partial class CMachineMaintenanceSchedulerUC : UserControl
    {
        #region Members

        /// <summary>
        /// Hands the scheduler's changes and deletes on to the calendar.
        /// </summary>
        private CSchedulerChangeTracker<CMachineMaintenanceAppointmentViewModel> m_changeTracker;

        #endregion

        public CMachineMaintenanceSchedulerUC()
        {
            InitializeComponent();
            m_changeTracker = new CSchedulerChangeTracker<CMachineMaintenanceAppointmentViewModel>(Scheduler,
                (appBeforeEdit, appointment) => SaveToCalendar(appointment, calendar => calendar.ChangeAppointment(appBeforeEdit, appointment)),
                appointment => SaveToCalendar(appointment, calendar => calendar.DeleteAppointment(appointment)));

            // Dragging a machine from the main window's list onto the scheduler creates a new
            // maintenance.
            CMaintenanceSchedulerDragDropBehavior ddBehavior = new CMaintenanceSchedulerDragDropBehavior();
            ddBehavior.AppointmentDropped += DragDropBehavior_AppointmentDropped;
            Scheduler.DragDropBehavior = ddBehavior;
        }

        #region Methods

        /// <summary>
        /// Fits the shown hours of the day to the loaded maintenance appointments.
        /// </summary>
        public void SetDayStartAndEndTime()
        {
            CMachineMaintenanceSchedulerVM vmMaintenance = DataContext as CMachineMaintenanceSchedulerVM;
            if (vmMaintenance == null)
                return;

            ACSchedulerUtils.SetDayStartAndEndTime(Scheduler, vmMaintenance.Appointments);
        }

        /// <summary>
        /// Hands a new, changed or deleted maintenance to the calendar of its machine, which writes
        /// it through the context, then loads the shown range again, so the scheduler shows what
        /// is stored (a refused change is undone). A conflict with another appointment is shown.
        /// </summary>
        private void SaveToCalendar(CMachineMaintenanceAppointmentViewModel appointment, Func<CMachineCalendar, bool> fnSave)
        {
            CMachineMaintenanceSchedulerVM vmMaintenance = DataContext as CMachineMaintenanceSchedulerVM;
            if (vmMaintenance == null || vmMaintenance.CalendarCollection == null)
                return;

            try
            {
                fnSave(vmMaintenance.CalendarCollection.GetCalendarOfMachineResource(appointment.Machine));
            }
            catch (CSchedulerException ex)
            {
                RadMessageBox.Show(Window.GetWindow(this), ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            vmMaintenance.Refresh();
            SetDayStartAndEndTime();
        }

        #endregion

        #region Events

        /// <summary>
        /// Paging or switching the view loads the appointments of the new range.
        /// </summary>
        private void Scheduler_VisibleRangeChanged(object sender, EventArgs e)
        {
            CMachineMaintenanceSchedulerVM vmMaintenance = DataContext as CMachineMaintenanceSchedulerVM;
            if (vmMaintenance == null || Scheduler.VisibleRange == null)
                return;

            if (vmMaintenance.DisplayStart.Equals(Scheduler.VisibleRange.Start) && vmMaintenance.DisplayEnd.Equals(Scheduler.VisibleRange.End))
                return;

            vmMaintenance.Refresh(Scheduler.VisibleRange.Start, Scheduler.VisibleRange.End);
            SetDayStartAndEndTime();
        }

        /// <summary>
        /// Stores a machine dropped as a new maintenance.
        /// </summary>
        private void DragDropBehavior_AppointmentDropped(object sender, EventArgs e)
        {
            CMachineMaintenanceAppointmentViewModel appointment = (CMachineMaintenanceAppointmentViewModel)sender;
            SaveToCalendar(appointment, calendar => calendar.SaveAppointment(appointment));
        }

        #endregion
    }
}
