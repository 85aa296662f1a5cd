using System.Collections.ObjectModel;
using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// A presence of an employee in a department: a regular shift (stored in tbl_ShiftAssignments)
    /// or an overtime (stored in tbl_Overtimes, without a shift).
    /// </summary>
    public class CHumanResourceShiftAppointmentViewModel : ACHumanResourceAppointmentViewModelBase
    {
        #region Members

        private bool m_bIsVisible = true;

        #endregion

        #region Properties

        public DepartmentViewModel Department { get; set; }

        public enPresenceAppointmentTypes PresenceType { get; set; }

        /// <summary>
        /// False while the shift of the appointment is filtered out of the scheduler.
        /// </summary>
        public bool IsVisible
        {
            get { return m_bIsVisible; }
            set
            {
                m_bIsVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// The stored shift assignment of a regular presence, otherwise null.
        /// </summary>
        public ShiftAssignmentViewModel ShiftAssignment { get; private set; }

        /// <summary>
        /// The stored overtime of an overtime presence, otherwise null.
        /// </summary>
        public tbl_Overtimes OvertimeEntity { get; private set; }

        /// <summary>
        /// The task bookings that fall into this presence.
        /// </summary>
        public ObservableCollection<BookedTaskPeriod> AssociatedTasks { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// A new presence the scheduler creates for its dialog, regular until the dialog says
        /// otherwise.
        /// </summary>
        public CHumanResourceShiftAppointmentViewModel()
        {
            AssociatedTasks = new ObservableCollection<BookedTaskPeriod>();
        }

        public CHumanResourceShiftAppointmentViewModel(tbl_ShiftAssignments dbShiftAssignment)
            : base(new HumanResourceViewModel(dbShiftAssignment.tbl_HumanResources), new ShiftViewModel(dbShiftAssignment.tbl_Shifts),
                  dbShiftAssignment.SHA_Start, dbShiftAssignment.SHA_End)
        {
            ShiftAssignment = new ShiftAssignmentViewModel(dbShiftAssignment);
            Department = new DepartmentViewModel(dbShiftAssignment.tbl_Departments);
            Resources.Add(Department);
            PresenceType = enPresenceAppointmentTypes.Regular;
            AssociatedTasks = new ObservableCollection<BookedTaskPeriod>();
        }

        public CHumanResourceShiftAppointmentViewModel(tbl_Overtimes dbOvertime)
            : base(new HumanResourceViewModel(dbOvertime.tbl_HumanResources), null, dbOvertime.OT_Start, dbOvertime.OT_End)
        {
            OvertimeEntity = dbOvertime;
            Department = new DepartmentViewModel(dbOvertime.tbl_Departments);
            Resources.Add(Department);
            PresenceType = enPresenceAppointmentTypes.Overtime;
            AssociatedTasks = new ObservableCollection<BookedTaskPeriod>();
        }

        public CHumanResourceShiftAppointmentViewModel(CHumanResourceShiftAppointmentViewModel copy)
            : base(copy)
        {
            ShiftAssignment = copy.ShiftAssignment;
            OvertimeEntity = copy.OvertimeEntity;
            Department = copy.Department;
            PresenceType = copy.PresenceType;
            m_bIsVisible = copy.IsVisible;
            AssociatedTasks = new ObservableCollection<BookedTaskPeriod>(copy.AssociatedTasks);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The scheduler edits and drags copies; a copy keeps the view model type and its stored
        /// assignment or overtime.
        /// </summary>
        public override IAppointment Copy()
        {
            return new CHumanResourceShiftAppointmentViewModel(this);
        }

        public override void CopyFrom(IAppointment other)
        {
            base.CopyFrom(other);
            CHumanResourceShiftAppointmentViewModel source = other as CHumanResourceShiftAppointmentViewModel;
            if (source != null)
            {
                Department = source.Department;
                PresenceType = source.PresenceType;
            }
        }

        /// <summary>
        /// Equal when employee, department, shift, kind and period are the same, so a copy equals
        /// the appointment it was made from until one of them is changed.
        /// </summary>
        public override bool Equals(object obj)
        {
            CHumanResourceShiftAppointmentViewModel other = obj as CHumanResourceShiftAppointmentViewModel;
            return other != null && object.Equals(HumanResource, other.HumanResource) && object.Equals(Department, other.Department)
                && object.Equals(Shift, other.Shift) && PresenceType.Equals(other.PresenceType) && IsSamePeriod(other);
        }

        public override int GetHashCode()
        {
            return HumanResource.GetHashCode();
        }

        #endregion
    }
}
