/*
 * Builds per-person calendars for a date range from the application's database context.
 * InitCalendars, run once by the constructor, queries the shift assignments, overtimes and
 * absences that overlap the range and groups them into appointment lists per human resource
 * entity. It then stores one HumanResourceCalendar per resource, keyed by HR_ID. The holiday,
 * training and illness totals are summed while those calendars are built and are not updated
 * afterwards. The public Get methods walk all stored calendars, either concatenating their
 * scheduler appointments and conflicts into new collections or adding up their per-department
 * capacity values.
 */
#define DEBUG

using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;

using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// Contains all HumanResource Calendars for planning.
    /// </summary>
    public class HumanResourceCalendarCollection
    {
        /// <summary>
        /// Gets the start.
        /// </summary>
        /// <value>The start.</value>
        public DateTime Start
        {
            get { return m_Start; }
        }

        public DateTime End
        {
            get { return m_End; }
        }

        /// <summary>
        /// Gets the state of the display.
        /// </summary>
        /// <value>The state of the display.</value>
        public enDisplayStates DisplayState
        {
            get { return m_displayState; }
        }

        /// <summary>
        /// Gets the total times holidays.
        /// </summary>
        /// <value>The total times holidays.</value>

        public long TotalTimesHolidays
        {
            // Sum over the calendars built in InitCalendars from collected appointments; calendars
            // created for resources without appointments, or later by GetCalendarOfHumanResource,
            // add nothing to it.
            get { return m_iTotalTimesHolidays; }
        }

        /// <summary>
        /// Gets the total times trainings.
        /// </summary>
        /// <value>The total times trainings.</value>

        public long TotalTimesTrainings
        {
            get { return m_iTotalTimesTrainings; }
        }
        /// <summary>
        /// Gets the total times illness.
        /// </summary>
        /// <value>The total times illness.</value>

        public long TotalTimesIllness
        {
            get { return m_iTotalTimesIllness; }
        }

        /// <summary>
        /// Gets the total times holidays.
        /// </summary>
        /// <value>The total times holidays.</value>

        public string TotalTimesHolidaysFormatted
        {
            get { 
                // Formatting of the raw total is delegated to
                // RenvoLinUtils.GetFormattedTimesString, as in the training and illness variants
                // below.
                return RenvoLinUtils.GetFormattedTimesString(m_iTotalTimesHolidays); 
            }
        }

        /// <summary>
        /// Gets the total times trainings.
        /// </summary>
        /// <value>The total times trainings.</value>

        public string TotalTimesTrainingsFormatted
        {
            get { return RenvoLinUtils.GetFormattedTimesString(m_iTotalTimesTrainings); }
        }
        /// <summary>
        /// Gets the total times illness.
        /// </summary>
        /// <value>The total times illness.</value>

        public string TotalTimesIllnessFormatted
        {
            get { return RenvoLinUtils.GetFormattedTimesString(m_iTotalTimesIllness); }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="HumanResourceCalendarCollection"/> class.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="displayState">State of the display.</param>
        /// <param name="bInitResourcesWithoutShiftAssignments">if set to <c>true</c> [b init resources without shift assignments].</param>
        public HumanResourceCalendarCollection(DateTime start, DateTime end, enDisplayStates displayState = enDisplayStates.Planning, bool bInitResourcesWithoutShiftAssignments=true)
        {
            // All fields, including the empty dictionary, are set before InitCalendars because its
            // queries read Start and End and it adds to m_diCalendars. Its bool result is
            // discarded, so a failed load leaves an empty or partly filled collection instead of
            // throwing.
            m_End = end;
            m_Start = start;
            m_displayState = displayState;
            m_diCalendars = new Dictionary<long, Model.HumanResourceCalendar>();
            InitCalendars(bInitResourcesWithoutShiftAssignments);
        }
        /// <summary>
        /// Gets the calendar of human resource.
        /// </summary>
        /// <param name="humanResource">The human resource.</param>
        /// <returns>HumanResourceCalendar.</returns>

        public HumanResourceCalendar GetCalendarOfHumanResource(HumanResourceViewModel humanResource)
        {
            // Keys are the HR_ID values stored by InitCalendars, looked up here through DbId. On a
            // miss, a calendar is built from the entity with the Planning state instead of
            // DisplayState and without the appointment lists gathered in InitCalendars. It is then
            // cached, so later calls return the same instance, and the totals are not updated for
            // it.
            if (m_diCalendars.ContainsKey(humanResource.DbId))
                return m_diCalendars[humanResource.DbId];
            HumanResourceCalendar calendar = new HumanResourceCalendar(humanResource.Entity, Start, End, enDisplayStates.Planning, true, true);
            m_diCalendars.Add(humanResource.DbId, calendar);
            return calendar;
        }

        /// <summary>
        /// Concatenates each calendar's shift appointments, calendar by calendar, into a fresh
        /// collection, adding the items as each calendar returns them.
        /// </summary>
        public ObservableCollection<CHumanResourceShiftAppointmentViewModel> GetShiftAppointmentsForScheduler()
        {
            ObservableCollection<CHumanResourceShiftAppointmentViewModel> retList = new ObservableCollection<CHumanResourceShiftAppointmentViewModel>();
            foreach (HumanResourceCalendar calendar in m_diCalendars.Values)
            {
                ObservableCollection<CHumanResourceShiftAppointmentViewModel> hrList = calendar.GetShiftAppointmentsForScheduler();
                foreach (CHumanResourceShiftAppointmentViewModel apvm in hrList)
                {
                    retList.Add(apvm);
                }
            }
            return retList;
        }

        /// <summary>
        /// Conflicts of every calendar are appended in turn; with no calendars an empty collection
        /// is returned.
        /// </summary>
        public ObservableCollection<CResourceConflictViewModel> GetConflicts()
        {
            ObservableCollection<CResourceConflictViewModel> returnvalue = new ObservableCollection<CResourceConflictViewModel>();
            foreach (HumanResourceCalendar calendar in m_diCalendars.Values)
            {
                returnvalue.AddRange(calendar.GetConflicts());
            }
            return returnvalue;
        }


        /// <summary>
        /// Gets the absence appointments for scheduler.
        /// </summary>
        /// <returns>ObservableCollection&lt;CHumanResourceAbsenceAppointmentVieModel&gt;.</returns>
        public ObservableCollection<CHumanResourceAbsenceAppointmentVieModel> GetAbsenceAppointmentsForScheduler()
        {
            ObservableCollection<CHumanResourceAbsenceAppointmentVieModel> retList = new ObservableCollection<CHumanResourceAbsenceAppointmentVieModel>();
            foreach (HumanResourceCalendar calendar in m_diCalendars.Values)
            {
                ObservableCollection<CHumanResourceAbsenceAppointmentVieModel> hrList = calendar.GetAbsenceAppointmentsForScheduler();
                foreach (CHumanResourceAbsenceAppointmentVieModel apvm in hrList)
                {
                    // Unlike the shift appointments above, each absence is re-wrapped in a new
                    // CHumanResourceAbsenceAppointmentVieModel built from the calendar's item
                    // before it is added.
                    retList.Add(new CHumanResourceAbsenceAppointmentVieModel(apvm));
                }
            }
            return retList;
        }

        /// <summary>
        /// Gets the statistics data for department.
        /// </summary>
        /// <param name="department">The department.</param>
        /// <returns>CDepartmentStatisticsDataModel.</returns>
        public CDepartmentStatisticsDataModel GetStatisticsDataForDepartment(DepartmentViewModel department)
        {
            // Only the three capacity fields of each calendar's result for the department are
            // summed into a model covering the collection's range; e.g. planned minutes of 120 and
            // 90 from two calendars give 210. Other fields of the per-calendar results are not
            // used.
            CDepartmentStatisticsDataModel ret = new CDepartmentStatisticsDataModel(this.Start, this.End, department, DisplayState);
            foreach (HumanResourceCalendar calendar in m_diCalendars.Values)
            {
                CDepartmentStatisticsDataModel stuff = calendar.GetStatisticsDataForDepartment(department);
                ret.CapacityPlannedMinutes += stuff.CapacityPlannedMinutes;
                ret.CapacityTotalMinutes += stuff.CapacityTotalMinutes;
                ret.CapacityWorkedMinutes += stuff.CapacityWorkedMinutes;

            }
            return ret;
        }

        /// <summary>
        /// Init calendars
        /// </summary>
        /// <returns>true if successful, otherwise false</returns>
        private bool InitCalendars(Boolean bInitResourcesWithoutShiftAssignments)
        {
            // Any exception, including the null reference that follows when App.DBEntities is
            // null, is traced and turns into false, leaving in place the calendars added before
            // the failure.
            try
            {
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;

                // Overlap test with strict comparisons: for a range from 08:00 to 16:00, a shift
                // ending exactly at 08:00 or starting exactly at 16:00 is excluded, while one from
                // 06:00 to 08:01 is included. Overtimes and absences below use the same test.
                IQueryable<tbl_ShiftAssignments> shiftAssignmentsQry = db.tbl_ShiftAssignments.Where(x =>
                    x.SHA_End > Start
                 && x.SHA_Start < End)
                .OrderBy(x => x.SHA_Start);

                IQueryable<tbl_Overtimes> overtimeQry = db.tbl_Overtimes.Where(x =>
                       x.OT_End > Start
                    && x.OT_Start < End)
                   .OrderBy(x => x.OT_Start);
                IQueryable<tbl_EmployeeAbsences> absencesQry = db.tbl_EmployeeAbsences.Where(x =>
                   x.EA_End > Start
                && x.EA_Start < End)
              .OrderBy(x => x.EA_Start);

                // Any null query aborts the load with false before a calendar is created.
                if (shiftAssignmentsQry == null || absencesQry == null || overtimeQry == null)
                    return false;

                Dictionary<tbl_HumanResources, List<IAppointment>> diCalendarShifts = new Dictionary<tbl_HumanResources, List<IAppointment>>();

                // Count() and the following foreach each run the query against the database, so
                // the rows are read by a second query.
                if (shiftAssignmentsQry.Count() > 0)
                {
                    // Entities from the navigation property serve as dictionary keys, so a
                    // person's rows land in one list only when they yield equal tbl_HumanResources
                    // keys. The first row for a person creates the list, and later rows append to
                    // it.
                    foreach (tbl_ShiftAssignments shiftAssignment in shiftAssignmentsQry.OrderBy(x => x.tbl_HumanResources.HR_ID))
                    {
                        if (diCalendarShifts.ContainsKey(shiftAssignment.tbl_HumanResources))
                            diCalendarShifts[shiftAssignment.tbl_HumanResources].Add(new CHumanResourceShiftAppointmentViewModel(shiftAssignment));
                        else
                        {
                            List<IAppointment> lAppointment = new List<IAppointment>();
                            lAppointment.Add(new CHumanResourceShiftAppointmentViewModel(shiftAssignment));
                            diCalendarShifts.Add(shiftAssignment.tbl_HumanResources, lAppointment);
                        }
                    }
                }
                if (overtimeQry.Count() > 0)
                {
                    // Overtimes go into the same per-person lists as shifts, wrapped in the same
                    // appointment view model type.
                    foreach (tbl_Overtimes overtime in overtimeQry.OrderBy(x => x.tbl_HumanResources.HR_ID))
                    {
                        if (diCalendarShifts.ContainsKey(overtime.tbl_HumanResources))
                            diCalendarShifts[overtime.tbl_HumanResources].Add(new CHumanResourceShiftAppointmentViewModel(overtime));
                        else
                        {
                            List<IAppointment> lAppointment = new List<IAppointment>();
                            lAppointment.Add(new CHumanResourceShiftAppointmentViewModel(overtime));
                            diCalendarShifts.Add(overtime.tbl_HumanResources, lAppointment);
                        }
                    }
                }
                if (absencesQry.Count() > 0)
                {
                    // Absences are added only when a configured shift view model is found; without
                    // one, every absence in the range is left out of the calendars. They are not
                    // reordered by person and keep their EA_Start order.
                    var shiftVm = ShiftViewModel.GetConfiguredShiftVm();
                    if (shiftVm != null)
                    {
                        foreach (tbl_EmployeeAbsences absence in absencesQry)
                        {
                            if (diCalendarShifts.ContainsKey(absence.tbl_HumanResources))
                                diCalendarShifts[absence.tbl_HumanResources].Add(new CHumanResourceAbsenceAppointmentVieModel(absence, shiftVm));
                            else
                            {
                                List<IAppointment> lAppointment = new List<IAppointment>();
                                lAppointment.Add(new CHumanResourceAbsenceAppointmentVieModel(absence, shiftVm));
                                diCalendarShifts.Add(absence.tbl_HumanResources, lAppointment);
                            }
                        }
                    }
                }

                // With the flag set, each resource returned by GetHumanResources(true) gets a
                // calendar, with an empty appointment list when nothing was collected, and people
                // with appointments who are missing from that list get none. Without the flag,
                // only people with collected appointments get calendars.
                if (bInitResourcesWithoutShiftAssignments)
                {
                    var humanresources = HumanResourceViewModel.GetHumanResources(true);
                    foreach (var humanres in humanresources)
                    {
                        if (diCalendarShifts.ContainsKey(humanres))
                        {
                            HumanResourceCalendar calendar = new HumanResourceCalendar(diCalendarShifts[humanres], humanres, this.Start, this.End, this.DisplayState, true, true);
                            // Dictionary.Add throws on a repeated HR_ID, which ends the load
                            // through the catch block and skips the remaining resources.
                            m_diCalendars.Add(humanres.HR_ID, calendar);
                            m_iTotalTimesHolidays += calendar.TotalTimesHolidays;
                            m_iTotalTimesTrainings += calendar.TotalTimesTrainings;
                            m_iTotalTimesIllness += calendar.TotalTimesIllness;
                        }
                        else
                        {
                            HumanResourceCalendar calendar = new HumanResourceCalendar(new List<IAppointment>(), humanres, this.Start, this.End, this.DisplayState,true, true);
                            m_diCalendars.Add(humanres.HR_ID, calendar);
                        }
                    }
                }
                else
                {
                    // Same construction and totals as above, for each person found in the queried
                    // rows.
                    foreach (tbl_HumanResources hr in diCalendarShifts.Keys)
                    {
                        HumanResourceCalendar calendar = new HumanResourceCalendar(diCalendarShifts[hr], hr, this.Start, this.End, this.DisplayState,true, true);
                        m_diCalendars.Add(hr.HR_ID, calendar);
                        m_iTotalTimesHolidays += calendar.TotalTimesHolidays;
                        m_iTotalTimesTrainings += calendar.TotalTimesTrainings;
                        m_iTotalTimesIllness += calendar.TotalTimesIllness;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        DateTime m_Start;
        DateTime m_End;

        /// <summary>
        /// One calendar per human resource, keyed by HR_ID; filled by InitCalendars and extended by
        /// GetCalendarOfHumanResource.
        /// </summary>
        Dictionary<long, HumanResourceCalendar> m_diCalendars;

        private enDisplayStates m_displayState;

        /// <summary>
        /// Running sums filled only during InitCalendars; they start at zero, so a range without
        /// qualifying calendars reports zero.
        /// </summary>
        long m_iTotalTimesHolidays = 0;
        long m_iTotalTimesTrainings = 0;
        long m_iTotalTimesIllness = 0;

    }
}
