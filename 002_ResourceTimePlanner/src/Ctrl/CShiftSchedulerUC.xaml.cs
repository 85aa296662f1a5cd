using System;
using System.Collections.Generic;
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
    /// Interaction logic for CShiftSchedulerUC.xaml. Shows the shift appointments of the
    /// CShiftsSchedulerViewModel given as DataContext and exports them.
    /// </summary>
    public partial class CShiftSchedulerUC : UserControl
    {
        #region Members

        /// <summary>
        /// Hands the scheduler's new appointments, changes and deletes on to the calendar.
        /// </summary>
        private CSchedulerChangeTracker<CHumanResourceShiftAppointmentViewModel> m_changeTracker;

        #endregion

        public CShiftSchedulerUC()
        {
            InitializeComponent();
            m_changeTracker = new CSchedulerChangeTracker<CHumanResourceShiftAppointmentViewModel>(Scheduler,
                (appBeforeEdit, appointment) => SaveToCalendar(appointment, calendar => calendar.ChangeAppointment(appBeforeEdit, appointment)),
                appointment => SaveToCalendar(appointment, calendar => calendar.DeleteAppointment(appointment)),
                appointment => SaveToCalendar(appointment, calendar => calendar.SaveAppointment(appointment)));
        }

        #region Methods

        /// <summary>
        /// Fits the shown hours of the day to the loaded shift appointments.
        /// </summary>
        public void SetDayStartAndEndTime()
        {
            CShiftsSchedulerViewModel vmShifts = DataContext as CShiftsSchedulerViewModel;
            if (vmShifts == null)
                return;

            ACSchedulerUtils.SetDayStartAndEndTime(Scheduler, vmShifts.Appointments);
        }

        /// <summary>
        /// Hands a new, changed or deleted appointment to the calendar of its employee, which writes
        /// it through the context, then loads the shown range again, so the scheduler shows what is
        /// stored (a refused change is undone). A conflict with another appointment is shown.
        /// </summary>
        private void SaveToCalendar(CHumanResourceShiftAppointmentViewModel appointment, Func<HumanResourceCalendar, bool> fnSave)
        {
            CShiftsSchedulerViewModel vmShifts = DataContext as CShiftsSchedulerViewModel;
            if (vmShifts == null || vmShifts.CurrentHumanResourceCalendarCollection == null)
                return;

            try
            {
                fnSave(vmShifts.CurrentHumanResourceCalendarCollection.GetCalendarOfHumanResource(appointment.HumanResource));
            }
            catch (CSchedulerException ex)
            {
                RadMessageBox.Show(Window.GetWindow(this), ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            vmShifts.Refresh();
            SetDayStartAndEndTime();
        }

        #endregion

        #region Events

        /// <summary>
        /// Paging or switching the view loads the appointments of the new range.
        /// </summary>
        private void Scheduler_VisibleRangeChanged(object sender, EventArgs e)
        {
            CShiftsSchedulerViewModel vmShifts = DataContext as CShiftsSchedulerViewModel;
            if (vmShifts == null || Scheduler.VisibleRange == null)
                return;

            if (vmShifts.DisplayStart.Equals(Scheduler.VisibleRange.Start) && vmShifts.DisplayEnd.Equals(Scheduler.VisibleRange.End))
                return;

            vmShifts.Refresh(Scheduler.VisibleRange.Start, Scheduler.VisibleRange.End);
            SetDayStartAndEndTime();
        }

        /// <summary>
        /// Exports the shown shift appointments, one column per day, into a folder the user picks
        /// and reports the exporter's return code.
        /// </summary>
        private void ButtonExport_Click(object sender, RoutedEventArgs e)
        {
            CShiftsSchedulerViewModel vmShifts = DataContext as CShiftsSchedulerViewModel;
            if (vmShifts == null)
                return;

            using (System.Windows.Forms.FolderBrowserDialog dlgFolder = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (dlgFolder.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                // The view model groups by its own TimeSlot (compared by value), the exporter takes
                // the scheduler's; the day order of the keys is kept.
                Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>> diAppointments =
                    new Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>>();
                foreach (KeyValuePair<TimeSlot, List<CHumanResourceShiftAppointmentViewModel>> kvSlot in vmShifts.GetAppointmentsBySlots())
                {
                    diAppointments.Add(new Telerik.Windows.Controls.ScheduleView.TimeSlot(kvSlot.Key.Start, kvSlot.Key.End), kvSlot.Value);
                }

                CShiftSchedulerXlsExporter xlsExporter = new CShiftSchedulerXlsExporter(dlgFolder.SelectedPath);
                enExcelExportReturnCodes enResult = xlsExporter.Export(diAppointments);

                bool bSuccess = enResult.Equals(enExcelExportReturnCodes.Success);
                RadMessageBox.Show(Window.GetWindow(this), xlsExporter.ExportPath + ": " + enResult.ToString(),
                    bSuccess ? Properties.Resources.Information : Properties.Resources.Error,
                    MessageBoxButton.OK, bSuccess ? MessageBoxImage.Information : MessageBoxImage.Error);
            }
        }

        #endregion
    }
}
