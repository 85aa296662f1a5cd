using System;
using System.Diagnostics;

using Itenso.TimePeriod;
using ResourceTimePlanner.Logging;

namespace ResourceTimePlanner.Model
{
    public class CMachineResourcesConflictsContainerVM : ACResourcesConflictsContainerVMBase
    {
        public enDisplayStates DisplayState
        {
            get { return m_displayState; }
        }

        public CMachineResourcesConflictsContainerVM(enDisplayStates displayState)
        {
            m_displayState = displayState;
        }

        protected override void SetConflicts()
        {
#if DEBUG
            Stopwatch timer = new Stopwatch();
            timer.Start();
#endif
            if (Start.Equals(DateTime.MinValue) || End.Equals(DateTime.MinValue))
            {
                Start = DateTime.Now;
                End = DateTime.Now.AddMonths(3);
            }

            CMachineCalendarCollection machineCalendarCollection = new CMachineCalendarCollection(this.Start, this.End, this.DisplayState);
            this.Conflicts = machineCalendarCollection.GetConflicts();
            this.Count = this.Conflicts.Count;
#if DEBUG
            timer.Stop();
#endif
        }

        enDisplayStates m_displayState;
    }
}
