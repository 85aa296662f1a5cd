using System;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// A maintenance of a machine, stored in tbl_MachineMaintenances.
    /// </summary>
    public class CMachineMaintenanceAppointmentViewModel : ACAppointmentViewModelBase
    {
        #region Properties

        public MachineResourceViewModel Machine { get; private set; }

        /// <summary>
        /// The stored maintenance, null while the maintenance is not saved.
        /// </summary>
        public tbl_MachineMaintenances Entity { get; private set; }

        /// <summary>
        /// The task bookings that fall into this maintenance.
        /// </summary>
        public ObservableCollection<BookedTaskPeriod> AssociatedTasks { get; private set; }

        #endregion

        #region Constructors

        public CMachineMaintenanceAppointmentViewModel(tbl_MachineMaintenances dbMaintenance)
            : this(new MachineResourceViewModel(dbMaintenance.tbl_MachineResources), dbMaintenance.MMT_Start, dbMaintenance.MMT_End)
        {
            Entity = dbMaintenance;
        }

        /// <summary>
        /// A new maintenance of the machine over today, as made by dragging the machine onto the
        /// scheduler.
        /// </summary>
        public CMachineMaintenanceAppointmentViewModel(tbl_MachineResources dbMachine)
            : this(new MachineResourceViewModel(dbMachine), DateTime.Today, DateTime.Today.AddDays(1))
        {
        }

        public CMachineMaintenanceAppointmentViewModel(CMachineMaintenanceAppointmentViewModel copy)
            : base(copy)
        {
            Machine = copy.Machine;
            Entity = copy.Entity;
            AssociatedTasks = new ObservableCollection<BookedTaskPeriod>(copy.AssociatedTasks);
        }

        private CMachineMaintenanceAppointmentViewModel(MachineResourceViewModel machine, DateTime daStart, DateTime daEnd)
            : base(daStart, daEnd, machine.Name, machine)
        {
            Machine = machine;
            AssociatedTasks = new ObservableCollection<BookedTaskPeriod>();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The scheduler edits and drags copies; a copy keeps the view model type and the stored
        /// maintenance.
        /// </summary>
        public override IAppointment Copy()
        {
            return new CMachineMaintenanceAppointmentViewModel(this);
        }

        /// <summary>
        /// Equal when machine and period are the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            CMachineMaintenanceAppointmentViewModel other = obj as CMachineMaintenanceAppointmentViewModel;
            return other != null && object.Equals(Machine, other.Machine) && IsSamePeriod(other);
        }

        public override int GetHashCode()
        {
            return Machine.GetHashCode();
        }

        #endregion
    }
}
