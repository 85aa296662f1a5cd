/*
 * Builds one calendar per machine for a fixed start–end window. It loads the maintenance entries
 * that overlap the window, groups them by machine entity, and hands each machine from
 * MachineResourceViewModel.GetMachines(true) its list, or an empty one. All of this happens once,
 * in the constructor. GetCalendarOfMachineResource returns a stored calendar, or creates and
 * caches one for an unknown id. The three aggregation methods flatten appointments, conflicts and
 * tasks from every stored calendar into new observable collections, in dictionary enumeration
 * order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Itenso.TimePeriod;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Model
{
    public class CMachineCalendarCollection
    {
        /// <summary>
        /// Keyed by machine id. InitCalendars stores under MR_ID and lookups use the view model's
        /// DbId, so a prebuilt calendar is found only when the two values agree.
        /// </summary>
        private Dictionary<Int64, CMachineCalendar> Calendars { get; set; }

        private DateTime m_Start;
        public DateTime Start { get { return m_Start; } }
        private DateTime m_End;
        public DateTime End { get { return m_End; } }

        private enDisplayStates m_displayState;
        public enDisplayStates DisplayState { get { return m_displayState; } }

        public CMachineCalendarCollection(DateTime start, DateTime end, enDisplayStates displayState = enDisplayStates.Planning)
        {
            m_End = end;
            m_Start = start;
            m_displayState = displayState;

            // The window and display state are assigned first because the query and every calendar
            // read them. The bool result of InitCalendars is ignored, so a failed load leaves an
            // empty or partly filled dictionary.
            Calendars = new Dictionary<Int64, CMachineCalendar>();
            InitCalendars();
        }

        public CMachineCalendar GetCalendarOfMachineResource(MachineResourceViewModel machineResource)
        {
            if (Calendars.ContainsKey(machineResource.DbId))
                return Calendars[machineResource.DbId];

            // A calendar created here uses a different constructor, built from the entity, and is
            // always in Planning state, whatever DisplayState the collection was given.
            var retVal = new CMachineCalendar(machineResource.Entity, Start, End, enDisplayStates.Planning);
            Calendars.Add(machineResource.DbId, retVal);
            return retVal;
        }

        public ObservableCollection<CMachineMaintenanceAppointmentViewModel> GetMaintenanceAppointmentsForScheduler()
        {
            var retVal = new ObservableCollection<CMachineMaintenanceAppointmentViewModel>();

            foreach (var cal in Calendars.Values)
            {
                var lOfApps = cal.GetMaintenanceAppointmentsForScheduler();
                foreach (var app in lOfApps)
                    retVal.Add(app);
            }

            return retVal;
        }

        public ObservableCollection<CResourceConflictViewModel> GetConflicts()
        {
            var retVal = new ObservableCollection<CResourceConflictViewModel>();

            foreach (var cal in Calendars.Values)
            {
                retVal.AddRange(cal.GetConflicts());
            }

            return retVal;
        }

        public ObservableCollection<TaskViewModel> GetTasksList()
        {
            var retVal = new ObservableCollection<TaskViewModel>();

            foreach (var cal in Calendars.Values)
            {
                retVal.AddRange(cal.GetTasksList());
            }

            return retVal;
        }

        private bool InitCalendars()
        {
            try
            {
                var ctx = App.DBEntities;

                // Keeps entries that overlap the window but not those that only touch it: with a
                // window ending at 10:00, an entry starting at 10:00 fails MMT_Start < End and is
                // dropped.
                var lOfMaintenanceEntries = (from mm in ctx.tbl_MachineMaintenances
                                             where mm.MMT_End > Start
                                                && mm.MMT_Start < End
                                             orderby mm.MMT_Start
                                             select mm);
                if (lOfMaintenanceEntries == null)
                    return true;
                // Groups appointments per machine entity instance, so later lookups by machine
                // rely on the same entity objects or on their equality.
                var lOfSchedMM = new Dictionary<tbl_MachineResources, List<IAppointment>>();
                foreach (var mm in (from _MM in lOfMaintenanceEntries
                                    orderby _MM.tbl_MachineResources.MR_ID
                                    select _MM))
                {
                    if (lOfSchedMM.ContainsKey(mm.tbl_MachineResources))
                        lOfSchedMM[mm.tbl_MachineResources].Add(new CMachineMaintenanceAppointmentViewModel(mm));
                    else
                    {
                        var newMM = new List<IAppointment>();
                        newMM.Add(new CMachineMaintenanceAppointmentViewModel(mm));
                        lOfSchedMM.Add(mm.tbl_MachineResources, newMM);
                    }
                }

                foreach (var machine in MachineResourceViewModel.GetMachines(true))
                {
                    CMachineCalendar cal;
                    // Machines without maintenance in the window still get a calendar, with an
                    // empty list. Maintenance for machines not returned by GetMachines(true) is
                    // dropped.
                    if (lOfSchedMM.ContainsKey(machine))
                        cal = new CMachineCalendar(lOfSchedMM[machine], machine, Start, End, DisplayState);
                    else
                        cal = new CMachineCalendar(new List<IAppointment>(), machine, Start, End, DisplayState);

                    // A duplicate MR_ID makes Add throw, and the catch below then ends the load,
                    // keeping the calendars added so far.
                    Calendars.Add(machine.MR_ID, cal);
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }
    }
}
