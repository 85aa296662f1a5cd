using System;
using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// An appointment of an employee: a shift, an overtime or an absence. Shift gives the working
    /// periods the appointment is cut into.
    /// </summary>
    public abstract class ACHumanResourceAppointmentViewModelBase : ACAppointmentViewModelBase
    {
        #region Members

        private HumanResourceViewModel m_HumanResource;

        #endregion

        #region Properties

        /// <summary>
        /// Set by the appointment dialog for a new appointment; the employee's name is the subject.
        /// </summary>
        public HumanResourceViewModel HumanResource
        {
            get { return m_HumanResource; }
            set
            {
                m_HumanResource = value;
                Subject = value == null ? null : value.Name;
            }
        }

        public ShiftViewModel Shift { get; set; }

        #endregion

        #region Constructors

        protected ACHumanResourceAppointmentViewModelBase(HumanResourceViewModel humanResource, ShiftViewModel shift, DateTime daStart, DateTime daEnd)
            : base(daStart, daEnd, humanResource.Name, humanResource, shift)
        {
            HumanResource = humanResource;
            Shift = shift;
        }

        /// <summary>
        /// A new appointment the scheduler creates for its dialog; the dialog sets the employee.
        /// </summary>
        protected ACHumanResourceAppointmentViewModelBase()
            : base(DateTime.Today, DateTime.Today.AddDays(1), null)
        {
        }

        protected ACHumanResourceAppointmentViewModelBase(ACHumanResourceAppointmentViewModelBase copy)
            : base(copy)
        {
            HumanResource = copy.HumanResource;
            Shift = copy.Shift;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The scheduler restores an appointment from its copy when its dialog is cancelled.
        /// </summary>
        public override void CopyFrom(IAppointment other)
        {
            base.CopyFrom(other);
            ACHumanResourceAppointmentViewModelBase source = other as ACHumanResourceAppointmentViewModelBase;
            if (source != null)
            {
                HumanResource = source.HumanResource;
                Shift = source.Shift;
            }
        }

        #endregion
    }
}
