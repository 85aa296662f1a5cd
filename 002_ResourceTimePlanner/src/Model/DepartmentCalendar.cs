/*
 * Builds one calendar per person for a department over a time window and aggregates their
 * statistics. The first constructor queries shift assignments, overtimes and, when absences are
 * enabled, absences from the database, groups them into appointment lists per person and creates a
 * HumanResourceCalendar for each. The second constructor takes such grouped lists ready-made. Both
 * fill the same dictionary keyed by person id, which the public methods then read to merge
 * scheduler appointments, sum department totals or merge per-slot statistics by their equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Itenso.TimePeriod;
using Telerik.Windows.Controls.ScheduleView;

using System.Collections.ObjectModel;

using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner.Model
{
    public class DepartmentCalendar
    {
        #region Variables

        /// <summary>
        /// These are copied from the bInitTasks and bInitAbsences arguments and passed to every
        /// HumanResourceCalendar; m_bHasInitialisedAbsences also decides whether absences are
        /// queried and added.
        /// </summary>
        bool m_bHasInitialisedTasks;
        bool m_bHasInitialisedAbsences;
        DateTime m_Start;
        DateTime m_End;
        DepartmentViewModel m_Department;
        enDisplayStates m_displayState;
        /// <summary>
        /// Holds the per-person calendars keyed by HR_ID; it is filled only during construction and
        /// read by the public methods.
        /// </summary>
        private Dictionary<long, HumanResourceCalendar> m_diCalendars { get; set; }

        #endregion Variables

        #region Properties

        public DateTime Start { get { return m_Start; } }
        public DateTime End { get { return m_End; } }
        public DepartmentViewModel Department { get { return m_Department; } }
        public enDisplayStates DisplayState { get { return m_displayState; } }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Start, End, department and flags must be stored before InitCalendars runs, because its
        /// queries and the calendars it creates read them. A failure inside InitCalendars is traced
        /// and its false result is not checked, so the object can end up with fewer or no
        /// calendars.
        /// </summary>
        public DepartmentCalendar(DateTime start, DateTime end, DepartmentViewModel department, enDisplayStates displayState = enDisplayStates.Planning
                                    , bool bInitTasks = true, bool bInitAbsences = true)
        {
            m_End = end;
            m_Start = start;
            m_diCalendars = new Dictionary<long, HumanResourceCalendar>();
            m_Department = department;
            m_displayState = displayState;
            m_bHasInitialisedTasks = bInitTasks;
            m_bHasInitialisedAbsences = bInitAbsences;
            InitCalendars();
        }

        /// <summary>
        /// Takes appointment lists already grouped by person, so no database query runs here, and
        /// bInitAbsences only travels on to each HumanResourceCalendar.
        /// </summary>
        public DepartmentCalendar(DateTime start, DateTime end, DepartmentViewModel department
            , System.Collections.Generic.Dictionary<tbl_HumanResources, System.Collections.Generic.List<IAppointment>> diAssignments
            , enDisplayStates displayState = enDisplayStates.Planning, bool bInitTasks = true, bool bInitAbsences = true)
        {
            m_End = end;
            m_Start = start;
            m_diCalendars = new Dictionary<long, HumanResourceCalendar>();
            m_Department = department;
            m_displayState = displayState;
            m_bHasInitialisedTasks = bInitTasks;
            m_bHasInitialisedAbsences = bInitAbsences;
            InitCalendars(diAssignments);
        }

        #endregion Constructor

        #region Public methods


        /// <summary>
        /// Flattens every person's shift appointments into one new collection, person by person,
        /// and rebuilds that collection on each call.
        /// </summary>
        public ObservableCollection<CHumanResourceShiftAppointmentViewModel> GetAppointmentsForScheduler()
        {
            ObservableCollection<CHumanResourceShiftAppointmentViewModel> collAppointments = new ObservableCollection<CHumanResourceShiftAppointmentViewModel>();
            foreach (HumanResourceCalendar calendar in m_diCalendars.Values)
            {
                ObservableCollection<CHumanResourceShiftAppointmentViewModel> subCollection = calendar.GetShiftAppointmentsForScheduler();
                foreach (CHumanResourceShiftAppointmentViewModel toAdd in subCollection)
                {
                    collAppointments.Add(toAdd);
                }
            }

            return collAppointments;
        }

        /// <summary>
        /// Looks up by DbId, which must match the HR_ID key used when the calendars were stored; a
        /// person without a calendar in this window gets null.
        /// </summary>
        public HumanResourceCalendar GetCalendarOfHumanResource(HumanResourceViewModel humanResource)
        {
            if (m_diCalendars.ContainsKey(humanResource.DbId))
            {
                return m_diCalendars[humanResource.DbId];
            }
            return null;
        }

        /// <summary>
        /// Starts from a model whose minutes are zero and adds each person's totals for this
        /// department; with no calendars the result keeps the window and zero minutes, so
        /// EfficiencyPercent is 0.
        /// </summary>
        public CDepartmentStatisticsDataModel GetStatisticsData()
        {
            CDepartmentStatisticsDataModel retVal = new CDepartmentStatisticsDataModel(Start, End, Department, DisplayState);
            foreach (HumanResourceCalendar calendar in m_diCalendars.Values)
            {
                CDepartmentStatisticsDataModel subModel = calendar.GetStatisticsDataForDepartment(Department);
                retVal.CapacityPlannedMinutes += subModel.CapacityPlannedMinutes;
                retVal.CapacityTotalMinutes += subModel.CapacityTotalMinutes;
                retVal.CapacityWorkedMinutes += subModel.CapacityWorkedMinutes;
            }
            return retVal;
        }

        /// <summary>
        /// Merges per-person statistics of the same slot. The dictionary uses the models' own
        /// Equals and GetHashCode, so entries match on department id, Start, End and display state.
        /// The first model seen for a slot becomes the accumulator and is changed in place: two
        /// people with 480 and 240 total minutes on the same day give one entry of 720.
        /// </summary>
        public IList<CDepartmentStatisticsDataModel> GetTimeStatistics()
        {
            IList<CDepartmentStatisticsDataModel> retVal = new List<CDepartmentStatisticsDataModel>();

            Dictionary<ITimePeriod, CDepartmentStatisticsDataModel> diTemp = new Dictionary<ITimePeriod, CDepartmentStatisticsDataModel>();
            foreach (HumanResourceCalendar calendar in m_diCalendars.Values)
            {
                IList<CDepartmentStatisticsDataModel> subResult = calendar.GetDepartmentTimeStatistics(Department);
                foreach (CDepartmentStatisticsDataModel subModel in subResult)
                {
                    if (diTemp.ContainsKey(subModel))
                    {
                        CDepartmentStatisticsDataModel retValModel = diTemp[subModel];
                        retValModel.CapacityPlannedMinutes += subModel.CapacityPlannedMinutes;
                        retValModel.CapacityTotalMinutes += subModel.CapacityTotalMinutes;
                        retValModel.CapacityWorkedMinutes += subModel.CapacityWorkedMinutes;
                    }
                    else
                    {
                        diTemp.Add(subModel, subModel);
                    }
                }
            }
            foreach (CDepartmentStatisticsDataModel model in diTemp.Values)
            {
                retVal.Add(model);
            }

            return retVal;
        }


        #endregion Public methods


        #region Private methods

        private bool InitCalendars()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;
                // Both bounds are strict, so a record counts only if it overlaps the window: a
                // shift ending exactly at Start or starting exactly at End is skipped. The loops
                // below re-sort by HR_ID, which replaces these orderings as the primary sort key.
                IQueryable<tbl_ShiftAssignments> collAssignments = db.tbl_ShiftAssignments
                    .Where(x => x.SHA_End > Start && x.SHA_Start < End && x.SHA_FK_D_ID == Department.Id)
                    .OrderBy(x => x.SHA_Start).OrderBy(x => x.tbl_Departments.D_Pos);
                IQueryable<tbl_Overtimes> collOvertimes = db.tbl_Overtimes
                    .Where(x => x.OT_End > Start && x.OT_Start < End && x.OT_FK_D_ID == Department.Id)
                    .OrderBy(x => x.OT_Start).OrderBy(x => x.tbl_Departments.D_Pos);

                // Stays null when absences are disabled, and the later absence step checks the
                // same flag before touching it.
                IQueryable<tbl_EmployeeAbsences> collAbsences = null;
                if (m_bHasInitialisedAbsences)
                {
                    // Only absences of people with shifts in this department are read, so a person
                    // who is absent for the whole window still gets a calendar below.
                    collAbsences = db.tbl_EmployeeAbsences
                        .Where(x => x.EA_End > Start && x.EA_Start < End
                            && x.tbl_HumanResources.tbl_ShiftAssignments.Any(s => s.SHA_FK_D_ID == Department.Id)).OrderBy(x => x.EA_Start);
                }

                if (collAssignments == null || collOvertimes == null)
                {
                    return true;
                }

                // Appointments are grouped per person entity, with shifts, then overtimes, then
                // absences appended, so each person's list keeps that order by kind.
                System.Collections.Generic.Dictionary<tbl_HumanResources, System.Collections.Generic.List<IAppointment>> diAssignments = new System.Collections.Generic.Dictionary<tbl_HumanResources, System.Collections.Generic.List<IAppointment>>();

                foreach (tbl_ShiftAssignments Assignment in collAssignments.OrderBy(x => x.tbl_HumanResources.HR_ID))
                {
                    if (diAssignments.ContainsKey(Assignment.tbl_HumanResources))
                    {
                        diAssignments[Assignment.tbl_HumanResources].Add(new CHumanResourceShiftAppointmentViewModel(Assignment));
                    }
                    else
                    {
                        System.Collections.Generic.List<IAppointment> listAppointments = new System.Collections.Generic.List<IAppointment>();
                        listAppointments.Add(new CHumanResourceShiftAppointmentViewModel(Assignment));
                        diAssignments.Add(Assignment.tbl_HumanResources, listAppointments);
                    }
                }

                foreach (tbl_Overtimes Overtime in collOvertimes.OrderBy(x => x.tbl_HumanResources.HR_ID))
                {
                    if (diAssignments.ContainsKey(Overtime.tbl_HumanResources))
                    {
                        diAssignments[Overtime.tbl_HumanResources].Add(new CHumanResourceShiftAppointmentViewModel(Overtime));
                    }
                    else
                    {
                        System.Collections.Generic.List<IAppointment> listAppointments = new System.Collections.Generic.List<IAppointment>();
                        listAppointments.Add(new CHumanResourceShiftAppointmentViewModel(Overtime));
                        diAssignments.Add(Overtime.tbl_HumanResources, listAppointments);
                    }
                }

                if (m_bHasInitialisedAbsences)
                {
                    // Count() sends a separate count query before the absences are enumerated. If
                    // the configured absence shift is null, no absence is added at all.
                    if (collAbsences != null && collAbsences.Count() > 0)
                    {
                        ShiftViewModel DefaultAbsenceShiftVm = ShiftViewModel.GetConfiguredShiftVm();
                        if (DefaultAbsenceShiftVm != null)
                        {
                            foreach (tbl_EmployeeAbsences Absence in collAbsences)
                            {
                                if (diAssignments.ContainsKey(Absence.tbl_HumanResources))
                                {
                                    diAssignments[Absence.tbl_HumanResources].Add(new CHumanResourceAbsenceAppointmentVieModel(Absence, DefaultAbsenceShiftVm));
                                }
                                else
                                {
                                    System.Collections.Generic.List<IAppointment> listAppointments = new System.Collections.Generic.List<IAppointment>();
                                    listAppointments.Add(new CHumanResourceAbsenceAppointmentVieModel(Absence, DefaultAbsenceShiftVm));
                                    diAssignments.Add(Absence.tbl_HumanResources, listAppointments);
                                }
                            }
                        }
                    }
                }

                // Every grouped person gets a calendar. Add throws if two entities share an HR_ID,
                // and the catch below then leaves the calendars added so far in place.
                foreach (tbl_HumanResources humanResource in diAssignments.Keys)
                {
                    if (diAssignments.ContainsKey(humanResource))
                    {
                        HumanResourceCalendar humanResourceCalendar = new HumanResourceCalendar(diAssignments[humanResource]
                            , humanResource, Start, End, DisplayState, m_bHasInitialisedTasks, m_bHasInitialisedAbsences);

                        m_diCalendars.Add(humanResource.HR_ID, humanResourceCalendar);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors are only traced, and the false result tells the caller the build failed.
                System.Diagnostics.Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// diAssignments must not be null, because its Keys are read before the inner check. People
        /// are added in the dictionary's key order, and a duplicate HR_ID throws from Add without
        /// being caught here.
        /// </summary>
        private bool InitCalendars(System.Collections.Generic.Dictionary<tbl_HumanResources, System.Collections.Generic.List<IAppointment>> diAssignments)
        {
            foreach (tbl_HumanResources humanResource in diAssignments.Keys)
            {
                if (diAssignments != null && diAssignments.ContainsKey(humanResource))
                {
                    HumanResourceCalendar humanResourceCalendar = new HumanResourceCalendar(diAssignments[humanResource]
                        , humanResource, Start, End, DisplayState, m_bHasInitialisedTasks, m_bHasInitialisedAbsences);

                    m_diCalendars.Add(humanResource.HR_ID, humanResourceCalendar);
                }
            }

            return true;
        }

        #endregion Private methods
    }
}
