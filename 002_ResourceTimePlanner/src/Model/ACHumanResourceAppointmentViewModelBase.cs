using System;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// An appointment of an employee: a shift, an overtime or an absence. Shift gives the working
    /// periods the appointment is cut into.
    /// </summary>
    public abstract class ACHumanResourceAppointmentViewModelBase : ACAppointmentViewModelBase
    {
        #region Properties

        public HumanResourceViewModel HumanResource { get; private set; }

        public ShiftViewModel Shift { get; private set; }

        #endregion

        #region Constructors

        protected ACHumanResourceAppointmentViewModelBase(HumanResourceViewModel humanResource, ShiftViewModel shift, DateTime daStart, DateTime daEnd)
            : base(daStart, daEnd, humanResource.Name, humanResource, shift)
        {
            HumanResource = humanResource;
            Shift = shift;
        }

        protected ACHumanResourceAppointmentViewModelBase(ACHumanResourceAppointmentViewModelBase copy)
            : base(copy)
        {
            HumanResource = copy.HumanResource;
            Shift = copy.Shift;
        }

        #endregion
    }
}
