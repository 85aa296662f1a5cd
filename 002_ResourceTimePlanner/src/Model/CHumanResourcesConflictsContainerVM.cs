using System;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// The conflicts of all employees, from their calendars.
    /// </summary>
    public class CHumanResourcesConflictsContainerVM : ACResourcesConflictsContainerVMBase
    {
        private enDisplayStates m_displayState;

        public enDisplayStates DisplayState
        {
            get { return m_displayState; }
        }

        public CHumanResourcesConflictsContainerVM(enDisplayStates displayState)
        {
            m_displayState = displayState;
        }

        protected override void SetConflicts()
        {
            // Without a period the next three months are checked, as for the machines.
            if (Start.Equals(DateTime.MinValue) || End.Equals(DateTime.MinValue))
            {
                Start = DateTime.Now;
                End = DateTime.Now.AddMonths(3);
            }

            HumanResourceCalendarCollection calendarCollection = new HumanResourceCalendarCollection(this.Start, this.End, this.DisplayState);
            this.Conflicts = calendarCollection.GetConflicts();
            this.Count = this.Conflicts.Count;
        }
    }
}
