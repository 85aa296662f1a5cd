using System;
using System.Windows.Controls;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner.Ctrl
{
    /// <summary>
    /// Interaction logic for CMachineMaintenanceSchedulerUC.xaml. Shows the maintenance
    /// appointments of the CMachineMaintenanceSchedulerVM given as DataContext.
    /// </summary>
    public partial class CMachineMaintenanceSchedulerUC : UserControl
    {
        public CMachineMaintenanceSchedulerUC()
        {
            InitializeComponent();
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

        #endregion
    }
}
