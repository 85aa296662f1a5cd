/*
 * Loads one employee's shift, overtime, absence and task times for a Start–End window into
 * TimePeriod collections, and answers scheduler, save, delete, conflict, availability and
 * statistics requests from them. Presence and absences are each kept twice: a scheduler collection
 * holds one entry per assignment, spanning its first to last shift piece, and a real collection
 * holds one entry per daily shift piece. InitTimesFromAppointment fills both collections. Save and
 * change requests are split into daily pieces, checked by CanAddAppointments against the scheduler
 * collections, and written through the shared App.DBEntities context.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Input;
using Telerik.Windows.Controls.ScheduleView;
using Itenso.TimePeriod;
using System.ComponentModel;
using ResourceTimePlanner.Utils;
using System.Diagnostics;
using ResourceTimePlanner.Exceptions;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// Verwaltung des Kalenders einer Mitarbeiters
    /// </summary>
    public class HumanResourceCalendar
    {
        /// <summary>
        /// Lower bound of the calendar window; it is set once in the private constructor. Every
        /// database load keeps a row when its end is after m_Start and its start is before m_End,
        /// so rows that only partly overlap the window are still loaded.
        /// </summary>
        private DateTime m_Start;
        /// <summary>
        /// Upper bound of the calendar window. The load queries compare against it with a strict
        /// less-than, and GetDepartmentTimeStatistics rounds it up to the following midnight when
        /// it cuts the window into days.
        /// </summary>
        private DateTime m_End;

        /// <summary>
        /// Passed on to TaskViewModel.GetRealTasksTimes when tasks are loaded, and to every
        /// CDepartmentStatisticsDataModel this class creates, so one calendar keeps a single
        /// display state.
        /// </summary>
        private enDisplayStates m_displayState;

        /// <summary>
        /// Built from the entity by both public constructors before anything is loaded, because the
        /// task load passes it on and the absence load, the save helpers and conflict 4 filter or
        /// write by its DbId.
        /// </summary>
        private HumanResourceViewModel m_HumanResource;

        /// <summary>
        /// Liste aller Schichtzeiten in dem vorgegebenen Zeitraum
        /// </summary>
        private ITimePeriodCollection m_realPresencePeriods;

        /// <summary>
        /// Liste aller Schichtzeiten für die Anzeige im Kalender
        /// </summary>
        private ITimePeriodCollection m_presencePeriodsForScheduler;

        /// <summary>
        /// Liste aller Abwesenheiten in dem vorgegebenen Zeitraum
        /// </summary>
        private ITimePeriodCollection m_realAbsencePeriods;

        /// <summary>
        /// Liste aller Abwesenheiten für den Kalender
        /// </summary>
        private ITimePeriodCollection m_absencePeriodsForScheduler;

        /// <summary>
        /// Liste aller zugeteilten Taks
        /// </summary>
        private ITimePeriodCollection m_bookedTasks;

        /// <summary>
        /// Records the constructor flag. When it is false m_bookedTasks stays empty, so TasksCount
        /// is 0, and IsAvailable, GetConflicts and the statistics see no tasks at all.
        /// </summary>
        private bool m_bInitTasks;

        /// <summary>
        /// Only the database constructor reads this flag when loading; the list constructor takes
        /// absences from the passed list whatever the flag says.
        /// </summary>
        private bool m_bInitAbsences;

        /// <summary>
        /// Minutes of holiday pieces, summed in InitTimesFromAppointment for each daily absence
        /// piece. Example: a two-day holiday over 06:00–14:00 shift pieces adds 480 + 480 = 960.
        /// Nothing in the class resets or subtracts it.
        /// </summary>
        private long m_iTotalTimesHolidays;
        /// <summary>
        /// Minutes of training absence pieces, summed the same way as the holiday total.
        /// </summary>
        private long m_iTotalTimesTrainings;
        /// <summary>
        /// Minutes of illness absence pieces, summed the same way as the holiday total.
        /// </summary>
        private long m_iTotalTimesIllness;

        #region Overrides
        #endregion

        #region Getter\Setter

        public HumanResourceViewModel HumanResource
        {
            get { return m_HumanResource; }
        }

        public DateTime Start
        {
            get { return m_Start; }
        }

        public DateTime End
        {
            get { return m_End; }
        }

        public enDisplayStates DisplayState
        {
            get { return m_displayState; }
        }

        /// <summary>
        /// The constructor always creates m_bookedTasks, so the null check only matters if the
        /// field is cleared elsewhere. The count is the number of booked task periods, not minutes.
        /// </summary>
        public int TasksCount
        {
            get { return m_bookedTasks == null ? 0 : m_bookedTasks.Count; }
        }

        /// <summary>
        /// True when the instance was built with task loading; it tells callers whether a
        /// TasksCount of 0 can be trusted.
        /// </summary>
        public bool HasInitialisedTasks
        {
            get { return m_bInitTasks; }
        }

        /// <summary>
        /// True when the database constructor was asked to load absences. It says nothing about
        /// whether InitAbsenceTimes actually found a configured shift.
        /// </summary>
        public bool HasInitialisedAbsences
        {
            get { return m_bInitAbsences; }
        }

        /// <summary>
        /// Raw minute totals taken from the daily absence pieces, not from the absence rows as
        /// entered.
        /// </summary>
        public long TotalTimesHolidays
        {
            get { return this.m_iTotalTimesHolidays; }
        }

        public long TotalTimesTrainings
        {
            get { return this.m_iTotalTimesTrainings; }
        }

        public long TotalTimesIllness
        {
            get { return this.m_iTotalTimesIllness; }
        }

        /// <summary>
        /// Same minute total passed through the shared formatting helper, so every display of these
        /// totals uses one format.
        /// </summary>
        public string TotalTimesHolidaysFormatted
        {
            get { return RenvoLinUtils.GetFormattedTimesString(this.m_iTotalTimesHolidays); }
        }

        public string TotalTimesTrainingsFormatted
        {
            get { return RenvoLinUtils.GetFormattedTimesString(this.m_iTotalTimesTrainings); }
        }

        public string TotalTimesIllnessFormatted
        {
            get { return RenvoLinUtils.GetFormattedTimesString(this.m_iTotalTimesIllness); }
        }
        #endregion

        #region construtors

        /// <summary>
        /// Creates every collection empty before either public constructor loads data, so the Init
        /// methods and the public operations never meet a null collection. The constructor itself
        /// reads nothing from the database.
        /// </summary>
        private HumanResourceCalendar(DateTime start, DateTime end, enDisplayStates displayState = enDisplayStates.Planning,
            bool bInitTasks = true, bool bInitAbsences = true)
        {
            this.m_Start = start;
            this.m_End = end;

            m_realPresencePeriods = new TimePeriodCollection();

            m_absencePeriodsForScheduler = new TimePeriodCollection();
            m_realAbsencePeriods = new TimePeriodCollection();

            m_bookedTasks = new TimePeriodCollection();

            m_presencePeriodsForScheduler = new TimePeriodCollection();

            // Only stored here; the public constructors test their own parameters to decide what
            // to load.
            m_bInitTasks = bInitTasks;
            m_bInitAbsences = bInitAbsences;

            this.m_displayState = displayState;
        }

        /// <summary>
        /// Initialisiert den Kalender für einen bestimmten Mitarbeiter
        /// </summary>
        /// <param name="hr"></param>
        public HumanResourceCalendar(tbl_HumanResources hr, DateTime start, DateTime end, enDisplayStates displayState = enDisplayStates.Planning,
            bool bInitTasks = true, bool bInitAbsences = true)
            : this(start, end, displayState, bInitTasks, bInitAbsences)
        {
            // Must come first: InitTasBookings passes HumanResource to the task query, and
            // InitAbsenceTimes filters by HumanResource.DbId.
            m_HumanResource = new HumanResourceViewModel(hr);

            // Tasks are loaded before presence and absences. The order is not required, because
            // task times come straight from TaskViewModel and are never clipped to shifts.
            if (bInitTasks)
            {
                InitTasBookings();
            }

            // Presence is loaded whatever the flags say. The boolean result is ignored, so a
            // database error leaves only a trace entry and whatever periods were added before it.
            InitPresenceTimes(hr);

            if (bInitAbsences)
            {
                // Absences are split by the globally configured shift, not by the employee's
                // assignments, so they do not depend on the presence loaded just above.
                InitAbsenceTimes();
            }
        }

        // Die Liste der Shift Zeiten sind die einzigen Parameter welche im PresenceModus 
        // des Dropmodus verwendet werden.
        // Sie wird nur im Modus der DnD-operationen mitgegebn um somit "Live" arbeiten zu
        // können maw. um die Überschneidungen abzufragen auch noch wenn diese nicht in der DB abgläegt sind !!
        public HumanResourceCalendar(List<IAppointment> liShiftAssignments, tbl_HumanResources hr, DateTime start, DateTime end, enDisplayStates displayState = enDisplayStates.Planning,
            bool bInitTasks = true, bool bInitAbsences = true)
            : this(start, end, displayState, bInitTasks, bInitAbsences)
        {
            // Same view model setup as the database constructor; tasks still come from the
            // database in this variant.
            m_HumanResource = new HumanResourceViewModel(hr);

            if (bInitTasks)
            {
                InitTasBookings();
            }

            // Replaces both the presence and the absence database loads with the passed
            // appointments. Each shift or absence view model in the list is split by
            // InitTimesFromAppointment; other IAppointment types are ignored.
            InitTimesFromList(liShiftAssignments);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Gibt alle Termine für den Einsatz im Scheduler zurück
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<CHumanResourceShiftAppointmentViewModel> GetShiftAppointmentsForScheduler()
        {
            // A new collection is returned on every call, so adding to or removing from it does
            // not change the calendar's own collections.
            ObservableCollection<CHumanResourceShiftAppointmentViewModel> liAppointments = new ObservableCollection<CHumanResourceShiftAppointmentViewModel>();

            // Iterates the scheduler collection, which holds one span per shift or overtime
            // assignment rather than the daily pieces.
            foreach (ITimePeriod shiftPeriod in m_presencePeriodsForScheduler)
            {
                CHumanResourceShiftAppointmentViewModel newAppointmentViewModel = null;
                // Entries of other period types are skipped and produce no appointment.
                if (shiftPeriod is CHumanResourceShiftAppointmentViewModel)
                {
                    // A copy is returned so that clipping task lists and setting times does not
                    // alter the stored span. The task list is cleared so that only the tasks found
                    // below remain.
                    newAppointmentViewModel = new CHumanResourceShiftAppointmentViewModel(shiftPeriod as CHumanResourceShiftAppointmentViewModel);

                    newAppointmentViewModel.AssociatedTasks.Clear();
                    newAppointmentViewModel.Start = shiftPeriod.Start;
                    newAppointmentViewModel.End = shiftPeriod.End;

                    // The range is created writable (false) from the span's own bounds and is used
                    // only for the intersection query.
                    TimeRange timeRange = new TimeRange(newAppointmentViewModel.Start, newAppointmentViewModel.End, false);
                    // Every booked task that overlaps the span is returned, including tasks that
                    // lie in the off-shift hours between the span's daily pieces.
                    ITimePeriodCollection colIntersect = m_bookedTasks.IntersectionPeriods(timeRange);

                    //Alle zugeteilten Tasks einer Schichzeit werden aus dieser Hilfsliste hinzugefügt
                    if (colIntersect.Count > 0)
                    {
                        foreach (ITimePeriod intPeriod in colIntersect)
                        {
                            if (intPeriod is BookedTaskPeriod)
                            {
                                BookedTaskPeriod bookedTaskPeriod = (intPeriod as BookedTaskPeriod);

                                // Genau die Zeit des Schichtabschnitts in den Tasktimes markieren
                                BookedTaskPeriod bookedTaskPeriodViewModel = new BookedTaskPeriod(bookedTaskPeriod.Start,
                                    bookedTaskPeriod.End, bookedTaskPeriod.Task);

                                // Each task is clipped to the span. Example: span 06:00–14:00 and
                                // task 12:00–16:00 give an associated period of 12:00–14:00. The
                                // stored task period is untouched because a new BookedTaskPeriod
                                // is used.
                                if (bookedTaskPeriodViewModel.Start < newAppointmentViewModel.Start)
                                {
                                    bookedTaskPeriodViewModel.Start = newAppointmentViewModel.Start;
                                }

                                if (bookedTaskPeriodViewModel.End > newAppointmentViewModel.End)
                                {
                                    bookedTaskPeriodViewModel.End = newAppointmentViewModel.End;
                                }

                                // Only BookedTaskPeriod entries become associated tasks; other
                                // period types in the task collection are skipped.
                                newAppointmentViewModel.AssociatedTasks.Add(bookedTaskPeriodViewModel);
                            }
                        }
                    }

                    // A span with no overlapping tasks is still returned, with an empty task list.
                    liAppointments.Add(newAppointmentViewModel);
                }
            }

            return liAppointments;
        }

        /// <summary>
        /// Änderung eines Appointments im Scheduler behandeln
        /// </summary>
        /// <param name="sourceAppointment"></param>
        /// <param name="targetAppointment"></param>
        /// <returns></returns>
        public bool ChangeAppointment(CHumanResourceShiftAppointmentViewModel sourceAppointment, CHumanResourceShiftAppointmentViewModel targetAppointment)
        {
            // Identical source and target count as success, and nothing is saved or deleted.
            if (sourceAppointment.Equals(targetAppointment))
            {
                return true;
            }

            // Moving an appointment to another employee is refused before any state is touched.
            if (sourceAppointment.HumanResource.Equals(targetAppointment.HumanResource) == false)
            {
                return false;
            }

            // The source is taken out first so that CanAddAppointments, called inside
            // GetAvailableShiftAppointments, does not find the source itself as an overlap and
            // reject the move.
            m_presencePeriodsForScheduler.Remove(sourceAppointment);

            List<CHumanResourceShiftAppointmentViewModel> liAppointments;
            try
            {
                // This call can throw CSchedulerException when the target overlaps another
                // presence or absence.
                liAppointments = GetAvailableShiftAppointments(targetAppointment);
            }
            catch
            {
                // Puts the source back before rethrowing, so a rejected move leaves the scheduler
                // collection as it was.
                m_presencePeriodsForScheduler.Add(sourceAppointment);
                throw;
            }
            // An empty result means the target lies before today, or that no day in its range has
            // a shift period.
            if (liAppointments == null || liAppointments.Count() <= 0)
            {
                m_presencePeriodsForScheduler.Add(sourceAppointment);
                return false;
            }

            // Regular presences are stored as shift assignments; every other presence type goes to
            // the overtime table.
            if (targetAppointment.PresenceType.Equals(enPresenceAppointmentTypes.Regular))
            {
                if (SaveShiftAppointments(liAppointments))
                {
                    // The target is stretched over all saved pieces. Example: pieces Mon
                    // 06:00–14:00 and Tue 06:00–14:00 give Mon 06:00 to Tue 14:00.
                    targetAppointment.Start = liAppointments.Min(x => x.Start);
                    targetAppointment.End = liAppointments.Max(x => x.End);

                    // The old rows are deleted only after the new ones are saved. The delete
                    // result is not checked, and on success the source stays out of the scheduler
                    // collection while the new pieces are not added to it.
                    DeleteAppointment(sourceAppointment);
                    return true;
                }
                else
                {
                    // Save failed: the source is restored and the caller gets false.
                    m_presencePeriodsForScheduler.Add(sourceAppointment);
                    return false;
                }
            }
            else
            {
                if (SaveOvertimeAppointments(liAppointments))
                {
                    targetAppointment.Start = liAppointments.Min(x => x.Start);
                    targetAppointment.End = liAppointments.Max(x => x.End);

                    DeleteAppointment(sourceAppointment);
                    return true;
                }
                else
                {
                    m_presencePeriodsForScheduler.Add(sourceAppointment);
                    return false;
                }
            }
        }

        /// <summary>
        /// Löschung von mehreren Schichzuteilungen
        /// </summary>
        /// <param name="appointments"></param>
        /// <returns></returns>
        public bool DeleteAppointments(List<CHumanResourceShiftAppointmentViewModel> appointments)
        {
            try
            {
                // Uses the application-wide context, so other pending changes tracked by that
                // context are committed by the SaveChanges below as well.
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;

                foreach (CHumanResourceShiftAppointmentViewModel appointment in appointments)
                {
                    // Appointments marked non-editable, meaning they start before today when they
                    // were loaded, are skipped silently, and the method still returns true.
                    if (appointment.IsEditable)
                    {
                        // The presence type decides which table the row is deleted from: the shift
                        // assignment entity for Regular, the overtime entity for every other type.
                        if (appointment.PresenceType.Equals(enPresenceAppointmentTypes.Regular))
                        {
                            // Dienstzeit
                            db.tbl_ShiftAssignments.DeleteObject(appointment.ShiftAssignment.Entity);
                        }
                        else
                        {
                            // Überstunden und anderen
                            db.tbl_Overtimes.DeleteObject(appointment.OvertimeEntity);
                        }
                    }
                }

                // All deletions in the batch are committed by one SaveChanges call. Any exception
                // is logged and turned into false.
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Löschung eines Termines
        /// </summary>
        /// <param name="appointment"></param>
        /// <returns></returns>
        public bool DeleteAppointment(CHumanResourceShiftAppointmentViewModel appointment)
        {
            // Wraps a single appointment so that it goes through the same batch delete and
            // editability rules.
            List<CHumanResourceShiftAppointmentViewModel> liAppointments = new List<CHumanResourceShiftAppointmentViewModel>();
            liAppointments.Add(appointment);

            return DeleteAppointments(liAppointments);
        }

        /// <summary>
        /// Speichert einen neuen Schichttermin
        /// </summary>
        /// <param name="appointment"></param>
        /// <returns></returns>
        public bool SaveAppointment(CHumanResourceShiftAppointmentViewModel appointment)
        {
            // Splits the request into daily pieces. CSchedulerException from an overlap is not
            // caught here and reaches the caller.
            List<CHumanResourceShiftAppointmentViewModel> liAppointments = GetAvailableShiftAppointments(appointment);
            if (liAppointments == null || liAppointments.Count() <= 0)
            {
                return false;
            }

            // The passed appointment is widened to cover all pieces before saving, so it holds the
            // new bounds even if the save below fails.
            appointment.Start = liAppointments.Min(x => x.Start);
            appointment.End = liAppointments.Max(x => x.End);

            // Regular presences are saved as shift assignments; every other presence type is saved
            // as overtime.
            if (appointment.PresenceType.Equals(enPresenceAppointmentTypes.Regular))
            {
                return SaveShiftAppointments(liAppointments);
            }

            return SaveOvertimeAppointments(liAppointments);
        }

        /// <summary>
        /// Gibt alle Termine für den Einsatz im Scheduler zurück
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<CHumanResourceAbsenceAppointmentVieModel> GetAbsenceAppointmentsForScheduler()
        {
            // A fresh collection each call, holding the stored absence spans themselves rather
            // than copies.
            ObservableCollection<CHumanResourceAbsenceAppointmentVieModel> liAbsenceAppointments = new ObservableCollection<CHumanResourceAbsenceAppointmentVieModel>();

            // Die absenceperiods bestehen bereits aus CHumanResourceAbsenceAppointmentVieModel-Objekten, daher 
            // ist ein Casten und Filtern auf den bestimmten Typ nicht notwendig
            foreach (CHumanResourceAbsenceAppointmentVieModel absencePeriod in m_absencePeriodsForScheduler)
            {
                // The same instances are added, so editing an item in the returned collection
                // changes the calendar's stored span.
                liAbsenceAppointments.Add(absencePeriod);
            }

            return liAbsenceAppointments;
        }

        /// <summary>
        /// Speichert einen Appoitnment-Abschnitt
        /// </summary>
        /// <param name="absenceAppointment"></param>
        /// <returns></returns>
        public bool SaveAppointment(CHumanResourceAbsenceAppointmentVieModel absenceAppointment)
        {
            // Splits the absence into daily pieces of the configured shift; overlaps throw
            // CSchedulerException to the caller.
            List<CHumanResourceAbsenceAppointmentVieModel> liAppointments = GetAvailableAbsenceAppointments(absenceAppointment);
            if (liAppointments == null || liAppointments.Count() <= 0)
            {
                return false;
            }

            // Example: a request from Mon 09:00 to Wed 00:00 with 06:00–14:00 shift pieces yields
            // Mon and Tue pieces, so the appointment becomes Mon 06:00 to Tue 14:00.
            absenceAppointment.Start = liAppointments.Min(x => x.Start);
            absenceAppointment.End = liAppointments.Max(x => x.End);

            // The passed appointment itself is not written; one row is stored for each daily
            // piece.
            return SaveAbsenceAppointments(liAppointments);
        }

        /// <summary>
        /// Änderung eines AppointmentsabSCHNITTS im Scheduler behandeln
        /// </summary>
        /// <param name="sourceAppointment"></param>
        /// <param name="targetAppointment"></param>
        /// <returns></returns>
        public bool ChangeAppointment(CHumanResourceAbsenceAppointmentVieModel sourceAppointment, CHumanResourceAbsenceAppointmentVieModel targetAppointment)
        {
            // Same sequence as the shift variant, but the target's own Start and End are not
            // updated here.
            if (sourceAppointment.Equals(targetAppointment))
            {
                return true;
            }

            if (sourceAppointment.HumanResource.Equals(targetAppointment.HumanResource) == false)
            {
                return false;
            }

            // Removed first so that the overlap check does not see the absence being moved.
            m_absencePeriodsForScheduler.Remove(sourceAppointment);

            List<CHumanResourceAbsenceAppointmentVieModel> liAppointments;
            try
            {
                liAppointments = GetAvailableAbsenceAppointments(targetAppointment);
            }
            catch
            {
                // Restores the source when an overlap exception escapes, then rethrows it.
                m_absencePeriodsForScheduler.Add(sourceAppointment);
                throw;
            }
            // An empty result means no configured shift, a start before today, or no shift period
            // on any day in the range.
            if (liAppointments == null || liAppointments.Count() <= 0)
            {
                m_absencePeriodsForScheduler.Add(sourceAppointment);
                return false;
            }

            if (SaveAbsenceAppointments(liAppointments))
            {
                // The delete result is ignored; it returns false for an absence that has no stored
                // entity.
                DeleteAppointment(sourceAppointment);
                return true;
            }
            else
            {
                // The save failed, so the source goes back into the scheduler collection.
                m_absencePeriodsForScheduler.Add(sourceAppointment);
                return false;
            }
        }

        /// <summary>
        /// Löschung eines Termines
        /// </summary>
        /// <param name="appointment"></param>
        /// <returns></returns>
        public bool DeleteAppointment(CHumanResourceAbsenceAppointmentVieModel absenceToDelete)
        {
            List<CHumanResourceAbsenceAppointmentVieModel> liAppointments = new List<CHumanResourceAbsenceAppointmentVieModel>();
            liAppointments.Add(absenceToDelete);

            return DeleteAppointments(liAppointments);
        }

        /// <summary>
        /// Löschung von mehreren AbwesenheitszuteilungsABSCHNITTEN
        /// </summary>
        /// <param name="liAbsenceAppointments"></param>
        /// <returns></returns>
        public bool DeleteAppointments(List<CHumanResourceAbsenceAppointmentVieModel> liAbsenceAppointments)
        {
            try
            {
                // Same shared context as the other save and delete methods, so the SaveChanges
                // below commits its other pending changes too.
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;

                // An absence that was never stored has no entity; the whole batch is then
                // abandoned before any DeleteObject call.
                if (liAbsenceAppointments.Any(x => x.Entity == null))
                {
                    return false;
                }

                // Every absence piece in the batch is deleted; unlike shift deletion, editability
                // is not checked here.
                foreach (CHumanResourceAbsenceAppointmentVieModel appointment in liAbsenceAppointments)
                {
                    db.tbl_EmployeeAbsences.DeleteObject(appointment.Entity);
                }

                // One SaveChanges for the whole batch. An exception returns false through the
                // catch below.
                db.SaveChanges();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prüft ob der Mitarbeiter im Zeitbereich der Instazen verfügbar ist
        /// </summary>
        /// <returns></returns>
        public bool IsAvailable()
        {
            // The whole calendar window is tested as one writable range.
            ITimePeriod timePeriod = new TimeRange(Start, End, false);

            // Holidays are fetched for the window on each call rather than kept in a field.
            ITimePeriodCollection colHolidays = HolidaysViewModel.GetHolidaysTimePeriods(Start, End);

            // Abwesenheiten (Urlaub/Krank)
            int iMatchingCountAbsence = m_absencePeriodsForScheduler.IntersectionPeriods(timePeriod).Count;
            // Feiertage
            int iMatchingCountHolidays = colHolidays.IntersectionPeriods(timePeriod).Count;
            // Zugeteilte Aufgaben
            int iMatchingCountTask = m_bookedTasks.IntersectionPeriods(timePeriod).Count;

            // Any overlap with an absence, a holiday or a booked task makes the employee
            // unavailable. Presence is not consulted, so a window with no shift at all still
            // counts as available. Example: window 08:00–10:00 and a task at 09:30–11:00 give a
            // count of 1, so the result is false.
            int iMatchingCount = iMatchingCountAbsence + iMatchingCountTask + iMatchingCountHolidays;

            if (iMatchingCount > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gibt alle Konflikte bei der Aufgabenzuteilung als Exceptionobjekte zrück
        /// Wird grundsätzlich hier in der Klasse gemacht, da wir hier bereits fertige Zeitbereiche für die weitere Analyse bereitstehen haben
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<CResourceConflictViewModel> GetConflicts()
        {
            // Conflicts are gathered in a List so that Find can merge duplicates, and are wrapped
            // in an ObservableCollection at the end.
            List<CResourceConflictViewModel> res = new List<CResourceConflictViewModel>();

            // Each element of m_bookedTasks is cast to BookedTaskPeriod by this foreach, and each
            // booked task goes through checks 1 to 3.
            foreach (BookedTaskPeriod bookedTask in m_bookedTasks)
            {
                // Konflikt1
                // Task belegt Zeit des Mitarbeiters aber Mitarbeiter ist dabei nicht anwesend
                ITimePeriodCollection timesIntersect = m_realPresencePeriods.IntersectionPeriods(bookedTask);

                // Conflict 1 is tested against the daily pieces, not the spans. Example: with
                // shifts Mon 06:00–14:00 and Tue 06:00–14:00, a task Mon 20:00–22:00 lies inside
                // the span but touches no piece, so it is reported.
                if (timesIntersect.Count <= 0)
                {
                    // Den Konflikt zurückgeben
                    TaskViewModel taskViewModel = new TaskViewModel(bookedTask.Task);
                    string strConflict = "Taskzuteilung ohne Schichtzuteilung.";

                    CResourceConflictViewModel conflictToAdd = new CResourceConflictViewModel(HumanResource, strConflict, taskViewModel, bookedTask.Start, bookedTask.End);

                    // A conflict that Equals an earlier one is merged, not added twice: the
                    // earlier entry is widened to the union of both ranges. Example: 08:00–10:00
                    // merged with 09:00–12:00 becomes 08:00–12:00.
                    CResourceConflictViewModel foundResourceConflict = res.Find(delegate(CResourceConflictViewModel conflict) { return conflict.Equals(conflictToAdd); });

                    // Wenn der gleiche Konflikt bereits in der Liste vorhanden ist werden die Ressource-Blockzeiten angepasst
                    if (foundResourceConflict != null)
                    {
                        if (conflictToAdd.Start < foundResourceConflict.Start)
                        {
                            foundResourceConflict.Start = conflictToAdd.Start;
                        }

                        if (conflictToAdd.End > foundResourceConflict.End)
                        {
                            foundResourceConflict.End = conflictToAdd.End;
                        }
                    }
                    else
                    {
                        res.Add(conflictToAdd);
                    }
                }
                else
                {
                    // Each shift piece the task overlaps is checked separately, so one task can
                    // yield several shift-related conflicts; they collapse when Equals matches.
                    foreach (ITimePeriod shiftPresence in timesIntersect)
                    {
                        // Konflikt2
                        // Task hat zwar einen Blockeintrag im Mitarbeiterkalender überscheidet
                        // ihn aber zeit mäßig nicht -> daher eigener Konflikt
                        // Die Methode GetIntersection liefert einen ArgumentNullException zurück wenn keine Überschneidung vorhanden ist
                        // Fehlerbehandlung für alle Fälle notwendig
                        if (shiftPresence is CHumanResourceShiftAppointmentViewModel)
                        {
                            CHumanResourceShiftAppointmentViewModel shiftTimes = shiftPresence as CHumanResourceShiftAppointmentViewModel;
                            // Prüfung ob die Aufträge in den jeweiligen Schichzeiten überhaupt zeitlich stattfinden
                            TaskViewModel taskViewModel = new TaskViewModel(bookedTask.Task);

                            // A task without a shift foreign key is reported for every shift piece
                            // it overlaps, using the full task range.
                            if (taskViewModel.m_dbTask.T_FK_SH_ID == null)
                            {
                                // Task hat für diese Zeit keine Shicht hinterlegt -> daher auch kein Mitarbeiter
                                string strConflictNoShift = "Task hat keine Shicht obwohl Mitareiter zugeteilt ist.";

                                // This conflict and the one below use the whole booked task range,
                                // not just the overlap with the shift piece.
                                CResourceConflictViewModel conflicNoShiftToAdd = new CResourceConflictViewModel(HumanResource, strConflictNoShift, taskViewModel, bookedTask.Start, bookedTask.End);

                                CResourceConflictViewModel foundResourceConflict = res.Find(delegate(CResourceConflictViewModel conflict) { return conflict.Equals(conflicNoShiftToAdd); });

                                // Wenn der gleiche Konflikt bereits in der Liste vorhanden ist werden die Ressource-Blockzeiten angepasst
                                if (foundResourceConflict != null)
                                {
                                    if (conflicNoShiftToAdd.Start < foundResourceConflict.Start)
                                    {
                                        foundResourceConflict.Start = conflicNoShiftToAdd.Start;
                                    }

                                    if (conflicNoShiftToAdd.End > foundResourceConflict.End)
                                    {
                                        foundResourceConflict.End = conflicNoShiftToAdd.End;
                                    }
                                }
                                else
                                {
                                    res.Add(conflicNoShiftToAdd);
                                }
                            }
                            else if (taskViewModel.m_dbTask.T_FK_SH_ID != null && taskViewModel.m_dbTask.tbl_Shifts.SH_ID.Equals(shiftTimes.Shift.Id) == false)
                            {
                                // Die Taskschicht des Tasks ist eine andere Schicht als die des aktuellen HR 
                                string strConflictNoShift = "Mitarbeiterschicht inkompatibel zu Taskschicht";

                                // The task's shift id differs from the shift of the piece it
                                // overlaps, so the assignment is reported as incompatible.
                                CResourceConflictViewModel conflictToAdd = new CResourceConflictViewModel(HumanResource, strConflictNoShift, taskViewModel, bookedTask.Start, bookedTask.End);

                                CResourceConflictViewModel foundResourceConflict = res.Find(delegate(CResourceConflictViewModel conflict) { return conflict.Equals(conflictToAdd); });

                                // Wenn der gleiche Konflikt bereits in der Liste vorhanden ist werden die Ressource-Blockzeiten angepasst
                                if (foundResourceConflict != null)
                                {
                                    if (conflictToAdd.Start < foundResourceConflict.Start)
                                    {
                                        foundResourceConflict.Start = conflictToAdd.Start;
                                    }

                                    if (conflictToAdd.End > foundResourceConflict.End)
                                    {
                                        foundResourceConflict.End = conflictToAdd.End;
                                    }
                                }
                                else
                                {
                                    res.Add(conflictToAdd);
                                }
                            }
                        }
                    }
                }

                // Konflikt 3
                // Bei der Zuteilung der Zeiten von Tasks und Absenzen muss geprüft werden ob in den überschneidenden
                // Zeiträumen vom Benutzer manuell (Planzeiten) ebenfalls Besonderheiten (doppelte Zeiterfassung) hinterlegt worden sind
                ITimePeriodCollection intBookedTasks = m_bookedTasks.IntersectionPeriods(bookedTask);

                // The intersection query also returns the task itself, which the Equals check
                // below excludes.
                foreach (ITimePeriod intBookedTp in intBookedTasks)
                {
                    BookedTaskPeriod bookedTaskPeriod = intBookedTp as BookedTaskPeriod;
                    // Each overlapping pair is visited twice, once from each side, and each visit
                    // names the other task. Example: A 08:00–12:00 and B 10:00–14:00 give one
                    // conflict naming B and one naming A, both for 10:00–12:00.
                    if (bookedTask.Equals(bookedTaskPeriod) == false)
                    {
                        // Taskviewmodel holen
                        TaskViewModel taskViewModel = new TaskViewModel(bookedTaskPeriod.Task);

                        // A TimeBlock is built from the current task so that GetIntersection can
                        // return just the shared part of the two tasks.
                        TimeBlock generalTb = new TimeBlock(bookedTask);
                        // gleiche Anforderungen erfüllt die Ressource aber nicht
                        ITimeBlock intBookedTaskTb = generalTb.GetIntersection(bookedTaskPeriod);
                        string strConflict = "Doppelbuchung";

                        // The conflict range is only the double-booked overlap, not either task's
                        // full range.
                        CResourceConflictViewModel conflictToAdd = new CResourceConflictViewModel(HumanResource, strConflict, taskViewModel, intBookedTaskTb.Start, intBookedTaskTb.End);

                        CResourceConflictViewModel foundResourceConflict = res.Find(delegate(CResourceConflictViewModel conflict) { return conflict.Equals(conflictToAdd); });

                        // Wenn der gleiche Konflikt bereits in der Liste vorhanden ist werden die Ressource-Blockzeiten angepasst
                        if (foundResourceConflict != null)
                        {
                            if (conflictToAdd.Start < foundResourceConflict.Start)
                            {
                                foundResourceConflict.Start = conflictToAdd.Start;
                            }

                            if (conflictToAdd.End > foundResourceConflict.End)
                            {
                                foundResourceConflict.End = conflictToAdd.End;
                            }
                        }
                        else
                        {
                            res.Add(conflictToAdd);
                        }
                    }
                }
            }

            // Conflict 4: Ist-Stunden außerhalb der Schichtzeiten
            {
                // Conflict 4 reads recorded bookings from the database at call time instead of
                // using the loaded collections.
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;

                // Bookings of this employee dated within the window, both ends included, for
                // non-milestone tasks only.
                IEnumerable<tbl_TaskTimeBooking> taskTimesInHrRange = db.tbl_TaskTimeBooking
                    .Where(x => x.TTB_FK_HR_ID == this.HumanResource.DbId
                        && x.TTB_Date >= Start && x.TTB_Date <= End
                        && x.tbl_Task.T_IsMileStone == 0); // ganztätige Termine ausfiltern

                if (taskTimesInHrRange != null && taskTimesInHrRange.Count() > 0)
                {
                    foreach (tbl_TaskTimeBooking taskTime in taskTimesInHrRange)
                    {
                        TaskViewModel taskViewModel = new TaskViewModel(taskTime.tbl_Task);

                        // When a booking has no begin or end time, the task's planned start or
                        // finish is used in its place.
                        DateTime taskStart = taskViewModel.StartDate;
                        if (taskTime.TTB_BeginTime != null)
                        {
                            taskStart = taskTime.TTB_BeginTime.Value;
                        }

                        DateTime taskEnd = taskViewModel.FinishDate;
                        if (taskTime.TTB_EndTime != null)
                        {
                            taskEnd = taskTime.TTB_EndTime.Value;
                        }

                        // Recorded time counts as covered when it overlaps any daily shift piece;
                        // overtime periods count too, because they are also stored in the real
                        // collection.
                        ITimePeriodCollection realShiftPeriods = m_realPresencePeriods.IntersectionPeriods(new TimeRange(taskStart, taskEnd, false));

                        if (realShiftPeriods.Count <= 0)
                        {
                            string strConflict = "Ist-Buchung ohne Schichtzuteilung";

                            CResourceConflictViewModel conflictToAdd = new CResourceConflictViewModel(HumanResource, strConflict, taskViewModel, taskStart, taskEnd);

                            CResourceConflictViewModel foundResourceConflict = res.Find(delegate(CResourceConflictViewModel conflict) { return conflict.Equals(conflictToAdd); });

                            // Wenn der gleiche Konflikt bereits in der Liste vorhanden ist werden die Ressource-Blockzeiten angepasst
                            if (foundResourceConflict != null)
                            {
                                if (conflictToAdd.Start < foundResourceConflict.Start)
                                {
                                    foundResourceConflict.Start = conflictToAdd.Start;
                                }

                                if (conflictToAdd.End > foundResourceConflict.End)
                                {
                                    foundResourceConflict.End = conflictToAdd.End;
                                }
                            }
                            else
                            {
                                res.Add(conflictToAdd);
                            }
                        }
                    }
                }
            }

            // Returned in the order the conflicts were first found; merged entries keep their
            // first position.
            return new ObservableCollection<CResourceConflictViewModel>(res);
        }

        /// <summary>
        /// Gibt für einen bestimmten Zeitraum die berechneten Kennzahlen für einen Bereich 
        /// zurück
        /// </summary>
        /// <param name="department"></param>
        /// <returns></returns>
        public CDepartmentStatisticsDataModel GetStatisticsDataForDepartment(DepartmentViewModel department,
            DateTime? start = null, DateTime? end = null)
        {
            // With both bounds given, the statistics cover just that sub-range, as used for the
            // per-day split; otherwise they cover the whole calendar window.
            CDepartmentStatisticsDataModel departmentData;
            IEnumerable<ITimePeriod> shiftCoveredTimes;
            if (start != null && end != null)
            {
                // Only pieces lying wholly inside start..end are counted, so a piece that crosses
                // a bound is in neither neighbouring range.
                departmentData = new CDepartmentStatisticsDataModel(start.Value, end.Value, department, this.m_displayState);
                // Schichtzeiten abholen
                shiftCoveredTimes = m_realPresencePeriods
                    .Where(x => x is CHumanResourceShiftAppointmentViewModel
                        && (x as CHumanResourceShiftAppointmentViewModel).Department.Equals(department) &&
                        (x as CHumanResourceShiftAppointmentViewModel).Start >= start && (x as CHumanResourceShiftAppointmentViewModel).End <= end);
            }
            else
            {
                // Without explicit bounds every piece of the department is counted, with no
                // containment check.
                departmentData = new CDepartmentStatisticsDataModel(this.Start, this.End, department, this.m_displayState);
                shiftCoveredTimes = m_realPresencePeriods
                    .Where(x => x is CHumanResourceShiftAppointmentViewModel
                        && (x as CHumanResourceShiftAppointmentViewModel).Department.Equals(department));
            }

            // Tasks whose bookings are already counted in this window.
            HashSet<tbl_Task> countedTasks = new HashSet<tbl_Task>();
            // Schichtzeiten des Mitarbeiters ermitteln
            foreach (ITimePeriod aktShiftPeriod in shiftCoveredTimes)
            {
                // Echte Presenztimes Minuten
                CHumanResourceShiftAppointmentViewModel shiftCoveredTime = (aktShiftPeriod as CHumanResourceShiftAppointmentViewModel);
                // Capacity is the sum of the piece durations in whole minutes; the int cast drops
                // seconds. Overtime periods count as capacity too.
                departmentData.CapacityTotalMinutes += (int)shiftCoveredTime.Duration.TotalMinutes;

                // Verplante Minuten im Zeitrahmen
                TimeRange shiftCoveredTimeRange = new TimeRange(shiftCoveredTime.Start, shiftCoveredTime.End, false);
                // Planned minutes come from every booked task that overlaps the piece.
                ITimePeriodCollection taskTimes = m_bookedTasks.IntersectionPeriods(shiftCoveredTimeRange);
                if (taskTimes.Count > 0)
                {
                    foreach (ITimePeriod inTaskPeriod in taskTimes)
                    {
                        if (inTaskPeriod is BookedTaskPeriod)
                        {
                            BookedTaskPeriod bookedTaskPeriod = (inTaskPeriod as BookedTaskPeriod);
                            // The task's full duration is added, not the part inside the piece.
                            // Example: a task 12:00–16:00 over a piece 06:00–14:00 adds 240
                            // minutes.
                            departmentData.CapacityPlannedMinutes += (int)bookedTaskPeriod.Duration.TotalMinutes;

                            // Hole alle Rückmeldebuchungen des zugeteilten Mitarbeiters für den freigegbeben Task
                            // A task already counted in this window is not read again.
                            ObservableCollection<TaskTimeBookingViewModel> taskTimeBookings = countedTasks.Add(bookedTaskPeriod.Task)
                                ? TaskTimeBookingViewModel.GetBookingsForTask(bookedTaskPeriod.Task, this.HumanResource) : null;
                            // Null means the task was already counted in an earlier piece of this
                            // window; HashSet.Add returned false for it.
                            if (taskTimeBookings != null)
                            {
                                // The task's bookings by this employee dated in the window are
                                // added once, however many pieces of the window the task overlaps.
                                departmentData.CapacityWorkedMinutes += taskTimeBookings
                                    .Where(x => x.BookingDate >= departmentData.Start && x.BookingDate < departmentData.End).Sum(x => x.Duration);
                            }
                        }
                    }
                }
            }

            return departmentData;
        }

        /// <summary>
        /// Gibt für die totalzeit für einen Mitarbeiter zurück
        /// </summary>
        /// <returns></returns>
        public IList<CDepartmentStatisticsDataModel> GetDepartmentTimeStatistics(DepartmentViewModel department)
        {
            // One statistics entry per calendar day of the window, in day order.
            IList<CDepartmentStatisticsDataModel> res = new List<CDepartmentStatisticsDataModel>();

            ITimePeriodCollection colDays = new TimePeriodCollection();

            DateTime dtStart = Start;
            // Midnight of the day Start falls on.
            DateTime start = new DateTime(dtStart.Year, Start.Month, Start.Day, 0, 0, 0);

            {
                DateTime dtEnd = End;
                // Midnight after the day End falls on. Example: Start Mon 10:00 and End Wed 15:00
                // give Mon 00:00 and Thu 00:00.
                DateTime end = new DateTime(dtEnd.Year, End.Month, End.Day, 0, 0, 0).AddDays(1);

                // Den Zeitraum in Tage splitten und Tage dann zählen
                TimeSpan span = end.Subtract(start);
                // The loop runs span.Days + 1 times. With the example above span.Days is 3, so j
                // runs 0..3 and yields the ranges Mon, Tue, Wed and Thu.
                for (int j = 0; j <= span.Days; j++)
                {
                    colDays.Add(new TimeRange(start.AddDays(j), start.AddDays(j + 1), false));
                }

                foreach (TimeRange tr in colDays)
                {
                    // Each day is computed with explicit bounds, so only shift pieces lying wholly
                    // inside that day are counted.
                    res.Add(GetStatisticsDataForDepartment(department, tr.Start, tr.End));
                }

                return res;
            }
        }

        #endregion

        #region privates helper

        /// <summary>
        /// Speichern einer abwesenheit in der Datenbank
        /// </summary>
        /// <param name="liAppointments"></param>
        /// <returns></returns>
        private bool SaveAbsenceAppointments(List<CHumanResourceAbsenceAppointmentVieModel> liAppointments)
        {
            try
            {
                // Rows are created through the shared context and committed together below.
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;
                tbl_EmployeeAbsences entAbsence;

                foreach (CHumanResourceAbsenceAppointmentVieModel abs in liAppointments)
                {
                    // One absence row per daily piece, so a multi-day absence is stored as several
                    // rows.
                    entAbsence = db.tbl_EmployeeAbsences.CreateObject();

                    entAbsence.EA_Start = abs.Start;
                    entAbsence.EA_End = abs.End;
                    entAbsence.EA_FK_HR_ID = HumanResource.DbId;
                    entAbsence.EA_Description = abs.Description;
                    // The absence type enum is stored as its integer value.
                    entAbsence.EA_Type = (int)abs.AbsenceType;

                    db.tbl_EmployeeAbsences.AddObject(entAbsence);
                }
                // All pieces are committed in one SaveChanges call. Any exception is traced and
                // reported as false.
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Für Zeiträume die größer als ein Tag sind die einzlenen Absenzzeiträume ermitteln
        /// die auch in die Schichtzeit fallen
        /// </summary>
        /// <param name="absenceAppointment"></param>
        /// <returns></returns>
        private List<CHumanResourceAbsenceAppointmentVieModel> GetAvailableAbsenceAppointments(CHumanResourceAbsenceAppointmentVieModel absenceAppointment)
        {
            // An empty list tells the caller that nothing can be saved.
            List<CHumanResourceAbsenceAppointmentVieModel> liRes = new List<CHumanResourceAbsenceAppointmentVieModel>();

            // Absences are cut by the globally configured shift, not by the employee's assigned
            // shifts.
            ShiftViewModel concreteShift = ShiftViewModel.GetConfiguredShiftVm();
            if (concreteShift == null)
            {
                return liRes;
            }

            // Duration.Days is 0 for anything shorter than 24 hours, which is treated as a single
            // day: the day of Start.
            if (absenceAppointment.Duration.Days == 0)
            {
                // Null means the configured shift has no period on that day, and the result stays
                // empty.
                ITimePeriod shiftTimes = concreteShift.GetShiftPeriodForDay(absenceAppointment.Start);

                if (shiftTimes == null)
                {
                    return liRes;
                }

                CHumanResourceAbsenceAppointmentVieModel newAppointmentViewModel = new CHumanResourceAbsenceAppointmentVieModel(absenceAppointment);

                // The requested times are replaced by the whole shift period of the day. Example:
                // 10:00–11:00 on a day with a 06:00–14:00 shift becomes 06:00–14:00.
                newAppointmentViewModel.Start = shiftTimes.Start;
                newAppointmentViewModel.End = shiftTimes.End;

                // CanAddAppointments returns false for a start before today and throws
                // CSchedulerException when the piece overlaps a stored span.
                if (CanAddAppointments(newAppointmentViewModel))
                {
                    liRes.Add(newAppointmentViewModel);
                }
            }
            else
            {
                // Abgeräumte Tage und ihre Zeiten ermitteln
                for (int i = 0; i <= (absenceAppointment.End.AddTicks(-1).Date - absenceAppointment.Start.Date).Days; i++)
                {
                    // Day i keeps Start's time of day. The loop bound subtracts one tick from End
                    // so that an end at exact midnight does not add that day. Example: Mon 08:00
                    // to Wed 00:00 gives (Tue − Mon).Days = 1, so only Mon and Tue are visited.
                    DateTime absenceDay = absenceAppointment.Start.AddDays(i);

                    // Schichtzeiten holen
                    ITimePeriod shiftTimes = concreteShift.GetShiftPeriodForDay(absenceDay);

                    // Days on which the configured shift returns no period are skipped.
                    if (shiftTimes != null)
                    {
                        CHumanResourceAbsenceAppointmentVieModel newAppointmentViewModel = new CHumanResourceAbsenceAppointmentVieModel(absenceAppointment);

                        newAppointmentViewModel.Start = shiftTimes.Start;
                        newAppointmentViewModel.End = shiftTimes.End;
                        
                        if (CanAddAppointments(newAppointmentViewModel))
                        {
                            liRes.Add(newAppointmentViewModel);
                        }
                    }
                }
            }

            // Pieces are in day order; the callers take their minimum start and maximum end.
            return liRes;
        }

        /// <summary>
        /// Schichen in der Datenbank speichern
        /// </summary>
        /// <param name="liAppointments"></param>
        /// <returns></returns>
        private bool SaveShiftAppointments(List<CHumanResourceShiftAppointmentViewModel> liAppointments)
        {
            try
            {
                // Shared context, as in the other save helpers.
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;
                tbl_ShiftAssignments entShift;

                foreach (CHumanResourceShiftAppointmentViewModel shiftApp in liAppointments)
                {
                    // One shift assignment row per daily piece.
                    entShift = db.tbl_ShiftAssignments.CreateObject();

                    entShift.SHA_Start = shiftApp.Start;
                    entShift.SHA_End = shiftApp.End;
                    // Department, employee and shift ids come from each piece, which copies them
                    // from the requested appointment.
                    entShift.SHA_FK_D_ID = shiftApp.Department.Id;
                    entShift.SHA_FK_HR_ID = shiftApp.HumanResource.DbId;
                    entShift.SHA_FK_SH_ID = shiftApp.Shift.Id;

                    db.tbl_ShiftAssignments.AddObject(entShift);
                }

                // A single commit for all pieces; failure is traced and returned as false.
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Für einen Termin die jeweiligen Schichtzuteilungen ermiteln und zurückgeben
        /// Es wird an dieser Stelle nicht auf Konflikte geprüft -> dies geschieht im Aufrufer
        /// </summary>
        /// <param name="appointment"></param>
        /// <returns></returns>
        private List<CHumanResourceShiftAppointmentViewModel> GetAvailableShiftAppointments(CHumanResourceShiftAppointmentViewModel appointment)
        {
            // An empty list makes SaveAppointment and ChangeAppointment return false.
            List<CHumanResourceShiftAppointmentViewModel> liRes = new List<CHumanResourceShiftAppointmentViewModel>();

            // Overtime keeps the requested start and end unchanged and is never split, so only the
            // past and overlap checks apply.
            if (appointment.PresenceType.Equals(enPresenceAppointmentTypes.Overtime))
            {
                // Im Falle von Überstunden sind die Start-Zeiten im Appintment
                // frei bestimmbar -> die Schichung ist hier quasi nur unwesentliches Attribut
                CHumanResourceShiftAppointmentViewModel newAppointmentViewModel = new CHumanResourceShiftAppointmentViewModel(appointment);

                if (CanAddAppointments(newAppointmentViewModel))
                {
                    liRes.Add(newAppointmentViewModel);
                }

                return liRes;
            }

            // Shorter than 24 hours: a single piece taken from the appointment's own shift on the
            // day of Start.
            if (appointment.Duration.Days == 0)
            {
                CHumanResourceShiftAppointmentViewModel newAppointmentViewModel = new CHumanResourceShiftAppointmentViewModel(appointment);

                // Aktueller Termin ist in einer Schicht
                ITimePeriod shiftTimes = appointment.Shift.GetShiftPeriodForDay(appointment.Start);
                // No shift period on that day, so nothing can be saved.
                if (shiftTimes == null)
                {
                    return liRes;
                }

                // The requested times are replaced by the full shift period, so dragging within a
                // day always stores the whole shift.
                newAppointmentViewModel.Start = shiftTimes.Start;
                newAppointmentViewModel.End = shiftTimes.End;

                if (CanAddAppointments(newAppointmentViewModel))
                {
                    liRes.Add(newAppointmentViewModel);
                }
            }
            else
            {
                // Überstunden sie KEINE Schichten
                // Die Zeiten sind beliebig wählbar

                // Abgeräumte Tage und ihre Zeiten ermitteln
                for (int i = 0; i <= (appointment.End.AddTicks(-1).Date - appointment.Start.Date).Days; i++)
                {
                    // Same day walk as for absences: End minus one tick keeps a midnight end from
                    // adding a day, and days without a shift period are skipped.
                    DateTime actShiftDay = appointment.Start.AddDays(i);

                    // Termin in Datenmodell wandeln
                    CHumanResourceShiftAppointmentViewModel newAppointmentViewModel = new CHumanResourceShiftAppointmentViewModel(appointment);

                    // Schichtzeiten holen
                    ITimePeriod shiftTimes = appointment.Shift.GetShiftPeriodForDay(actShiftDay);

                    // Skipped days produce no row, so the saved assignment can have gaps.
                    if (shiftTimes != null)
                    {
                        newAppointmentViewModel.Start = shiftTimes.Start;
                        newAppointmentViewModel.End = shiftTimes.End;

                        if (CanAddAppointments(newAppointmentViewModel))
                        {
                            liRes.Add(newAppointmentViewModel);
                        }
                    }
                }
            }

            return liRes;
        }

        /// <summary>
        /// Speicherung von Überstunden 
        /// </summary>
        /// <param name="appointments"></param>
        /// <returns></returns>
        private bool SaveOvertimeAppointments(List<CHumanResourceShiftAppointmentViewModel> liAppointments)
        {
            try
            {
                // Shared context, as in the other save helpers.
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;
                tbl_Overtimes entShift;

                foreach (CHumanResourceShiftAppointmentViewModel shiftApp in liAppointments)
                {
                    entShift = db.tbl_Overtimes.CreateObject();

                    // Seconds and fractions are dropped before storing. Example: 17:45:30.5 is
                    // saved as 17:45:00.
                    entShift.OT_Start = new DateTime(shiftApp.Start.Year, shiftApp.Start.Month,
                        shiftApp.Start.Day, shiftApp.Start.Hour, shiftApp.Start.Minute, 0);
                    entShift.OT_End = new DateTime(shiftApp.End.Year, shiftApp.End.Month,
                        shiftApp.End.Day, shiftApp.End.Hour, shiftApp.End.Minute, 0);

                    // Overtime rows carry department and employee but no shift id.
                    entShift.OT_FK_D_ID = shiftApp.Department.Id;
                    entShift.OT_FK_HR_ID = shiftApp.HumanResource.DbId;

                    db.tbl_Overtimes.AddObject(entShift);
                }

                // One commit for all overtime pieces; errors become false.
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Initialisiert alle Schicht- und Überstundenzeiten aus der Datenbank
        /// </summary>
        private bool InitPresenceTimes(tbl_HumanResources hr)
        {
            try
            {
                // Loads shift assignments and overtime that overlap the window; both go through
                // InitTimesFromAppointment.
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;

                // Schein Schichten sind Schichten die in tbl_ShiftAssigments gespeichert sind
                //      tbl_Shift_Assignment
                IQueryable<tbl_ShiftAssignments> shiftsQuery = db.tbl_ShiftAssignments
                    .Where(x => x.SHA_End > this.Start && x.SHA_Start < this.End && x.SHA_FK_HR_ID == hr.HR_ID)
                    .OrderBy(x => x.SHA_Start);

                // Assignments are read in start order. An assignment that only overlaps the window
                // is loaded in full, for example Sun 22:00 to Mon 06:00 when the window starts Mon
                // 00:00.
                if (shiftsQuery != null)
                {
                    foreach (tbl_ShiftAssignments ent in shiftsQuery)
                    {
                        InitTimesFromAppointment(new CHumanResourceShiftAppointmentViewModel(ent));
                    }
                }

                // Overtime uses the same overlap test and ordering.
                IQueryable<tbl_Overtimes> overtimesQuery = db.tbl_Overtimes
                    .Where(x => x.OT_End > this.Start && x.OT_Start < this.End && x.OT_FK_HR_ID == hr.HR_ID)
                    .OrderBy(x => x.OT_Start);

                if (overtimesQuery != null)
                {
                    foreach (tbl_Overtimes ent in overtimesQuery)
                    {
                        // Each overtime row enters both presence collections unsplit.
                        InitTimesFromAppointment(new CHumanResourceShiftAppointmentViewModel(ent));
                    }
                }

                // Reached only when both queries ran; a failure in either one is traced and
                // returns false.
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Initialisiert alle Zeiten aus den Appointmentobjekten
        /// </summary>
        /// <param name="liAssignments"></param>
        /// <returns></returns>
        private bool InitTimesFromList(List<IAppointment> liAssignments)
        {
            try
            {
                // A null or empty list is not an error: nothing is added and true is returned.
                if (liAssignments == null || liAssignments.Count() <= 0)
                {
                    return true;
                }

                // Only shift and absence view models are handled; other appointment types in the
                // list are ignored.
                foreach (IAppointment assignment in liAssignments)
                {
                    if (assignment is CHumanResourceShiftAppointmentViewModel)
                    {
                        InitTimesFromAppointment(assignment as CHumanResourceShiftAppointmentViewModel);
                    }
                    else if (assignment is CHumanResourceAbsenceAppointmentVieModel)
                    {
                        InitTimesFromAppointment(assignment as CHumanResourceAbsenceAppointmentVieModel);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // An exception is traced and false is returned, keeping the periods added before
                // the failure.
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Initialisiert absenzen in Abhängigkeit der Schichtzeiten
        /// </summary>
        private bool InitAbsenceTimes()
        {
            try
            {
                // Without a configured shift no absence is loaded and false is returned.
                ShiftViewModel concreteShift = ShiftViewModel.GetConfiguredShiftVm();
                if (concreteShift == null)
                {
                    return false;
                }

                NorlaRixResourceTimePlannerEntities db = App.DBEntities;
                // Absences of this employee that overlap the window, in start order.
                IQueryable<tbl_EmployeeAbsences> absenceQuery = db.tbl_EmployeeAbsences
                    .Where(x => x.EA_FK_HR_ID == this.HumanResource.DbId && x.EA_End > this.Start
                    && x.EA_Start < this.End)
                    .OrderBy(x => x.EA_Start);

                foreach (tbl_EmployeeAbsences dbEntityAbsence in absenceQuery)
                {
                    // The absence view model is built with the configured shift, which
                    // InitTimesFromAppointment then uses to split it.
                    CHumanResourceAbsenceAppointmentVieModel newAppointmentViewModel = new ResourceTimePlanner.Model.CHumanResourceAbsenceAppointmentVieModel(dbEntityAbsence, concreteShift);
                    InitTimesFromAppointment(newAppointmentViewModel);
                }

            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
            // Reached both after success and after a traced exception, so only a missing shift
            // produces false.
            return true;
        }

        /// <summary>
        /// Initialisiert alle relevanten Aufgabenzeiten für einen bestimmten Mitarbeiter
        /// </summary>
        private void InitTasBookings()
        {
            //Taskzeiten müssen immer (für alle Bereiche wo der Mitarbeiter aktiv ist) gefunden werden
            //Es muss auch die Reaktion auf die einzelnen Kapazitätseinschänkungen (Reduzierungstypen) berücksichtigt werden

            if (m_bookedTasks == null)
            {
                // Fallback in case the field is null; the constructor normally creates it.
                m_bookedTasks = new TimePeriodCollection();
            }
            else
            {
                // Clearing before AddAll means a repeated call replaces the tasks instead of
                // doubling them.
                m_bookedTasks.Clear();
            }

            // Task periods are stored as returned, without being clipped to shifts or to the
            // window.
            m_bookedTasks.AddAll(TaskViewModel.GetRealTasksTimes(Start, End, DisplayState, HumanResource));
        }

        /// <summary>
        /// Initialisiert die Zeiten aus einer eigentlichen Zuteilungsvorschrift (-> appointment)
        /// Appointment = Schichtzubereitungs- oder Abwesenheistvorschrift
        /// </summary>
        /// <param name="appointment"></param>
        private void InitTimesFromAppointment(ACHumanResourceAppointmentViewModelBase appointment)
        {
            try
            {
                // Local midnight of today; anything starting before it is treated as the past.
                DateTime zero = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                // The passed appointment itself is marked read-only. DeleteAppointments skips such
                // shift entries, and CanAddAppointments rejects new pieces that start before
                // today.
                if (appointment.Start.CompareTo(zero) < 0)
                {
                    // Alle Termine vor dem aktuellen Tag dürfen nicht geändert werden können!!
                    appointment.IsEditable = false;
                }

                // Schicht hinzufügen
                if (appointment is CHumanResourceShiftAppointmentViewModel)
                {
                    // A copy is stored so that changing its bounds below leaves the caller's
                    // appointment unchanged.
                    CHumanResourceShiftAppointmentViewModel shiftAppointment = new CHumanResourceShiftAppointmentViewModel(appointment as CHumanResourceShiftAppointmentViewModel);


                    #region Überstunden
                    // handelt es sich um Überstunden-> diese sind nicht an die Schichzeiten gebunden->
                    // daher werden keine Berechnungen durchgeführt, sondern die Presence wird einfach hinzugefügt

                    if (shiftAppointment.PresenceType.Equals(enPresenceAppointmentTypes.Overtime))
                    {
                        // Overtime is added unsplit, and the same instance goes into both
                        // collections.
                        m_presencePeriodsForScheduler.Add(shiftAppointment);
                        m_realPresencePeriods.Add(shiftAppointment);
                        return;
                    }
                    #endregion


                    #region Schichten

                    // Die realen Times holen -> s. Abschnitte Zeit anhand der vorhandenen Schicht der Prävensappoitments
                    ITimePeriodCollection noneShiftTimes = appointment.Shift.GetShiftPeriodsForDays(new TimeRange(appointment.Start, appointment.End, false));

                    //Zuteilungen
                    shiftAppointment.Start = noneShiftTimes.Start;
                    // The scheduler entry spans from the first to the last daily piece. Example:
                    // an assignment Mon–Wed with 06:00–14:00 shifts gives Mon 06:00 to Wed 14:00
                    // plus three real pieces.
                    shiftAppointment.End = noneShiftTimes.End;

                    // Only the span enters the scheduler collection, so CanAddAppointments treats
                    // the off-shift hours inside it as occupied.
                    m_presencePeriodsForScheduler.Add(shiftAppointment);

                    // One real presence entry per daily piece; conflict checks and statistics use
                    // these pieces.
                    foreach (ITimePeriod shiftTp in noneShiftTimes)
                    {
                        CHumanResourceShiftAppointmentViewModel noneShiftAppointment = new CHumanResourceShiftAppointmentViewModel(appointment as CHumanResourceShiftAppointmentViewModel);

                        noneShiftAppointment.Start = shiftTp.Start;
                        noneShiftAppointment.End = shiftTp.End;

                        m_realPresencePeriods.Add(noneShiftAppointment);
                    }
                    #endregion
                }

                #region Abwesenheiten

                // Checked separately from the shift branch; an absence is split by its Shift,
                // which InitAbsenceTimes sets to the configured shift.
                if (appointment is CHumanResourceAbsenceAppointmentVieModel)
                {
                    // Die realen Times holen -> s. Abschnitte Zeit anhand der vorhandenen Schicht der Absenzappoitments
                    ITimePeriodCollection colActShiftTimes = appointment.Shift.GetShiftPeriodsForDays(new TimeRange(appointment.Start, appointment.End, false));

                    CHumanResourceAbsenceAppointmentVieModel addedAppointment = new CHumanResourceAbsenceAppointmentVieModel(appointment as CHumanResourceAbsenceAppointmentVieModel);
                    // As for shifts, the scheduler entry spans the first to last daily piece.
                    addedAppointment.Start = colActShiftTimes.Start;
                    addedAppointment.End = colActShiftTimes.End;
                    m_absencePeriodsForScheduler.Add(addedAppointment);

                    foreach (ITimePeriod shiftTp in colActShiftTimes)
                    {
                        CHumanResourceAbsenceAppointmentVieModel noneShiftAppointment = new CHumanResourceAbsenceAppointmentVieModel(appointment as CHumanResourceAbsenceAppointmentVieModel);
                        noneShiftAppointment.Start = shiftTp.Start;
                        noneShiftAppointment.End = shiftTp.End;

                        // Real absence pieces are kept; the totals below are summed from these
                        // pieces.
                        m_realAbsencePeriods.Add(noneShiftAppointment);

                        // Each piece adds its minutes to the total for its type; absence types
                        // other than these three are not totalled.
                        if (noneShiftAppointment.AbsenceType.Equals(enAbsenceAppointmentTypes.Holiday))
                        {
                            m_iTotalTimesHolidays += (long)noneShiftAppointment.Duration.TotalMinutes;
                        }
                        else if (noneShiftAppointment.AbsenceType.Equals(enAbsenceAppointmentTypes.Training))
                        {
                            m_iTotalTimesTrainings += (long)noneShiftAppointment.Duration.TotalMinutes;
                        }
                        else if (noneShiftAppointment.AbsenceType.Equals(enAbsenceAppointmentTypes.Illness))
                        {
                            m_iTotalTimesIllness += (long)noneShiftAppointment.Duration.TotalMinutes;
                        }
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // A failure part way through keeps the periods already added, and the totals may
                // then be partly summed.
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Prüfung ob ein Zeitraum (Appointment) hinzugefügt werden kann ohne sich in der Vergangenheit zu befinden
        /// </summary>
        /// <param name="appointment"></param>
        /// <returns></returns>
        private bool CanAddAppointments(ACAppointmentViewModelBase appointment)
        {
            // Same midnight cut-off as used when loading.
            DateTime zero = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            // Example: today at 15:00, a piece starting today at 06:00 is allowed, while one
            // starting yesterday at 23:00 returns false.
            if (appointment.Start.CompareTo(zero) < 0)
            {
                return false;
            }

            // Tested against scheduler spans, not daily pieces. Example: an existing span Mon
            // 06:00 to Wed 14:00 rejects new overtime Tue 18:00–20:00 even though no shift is
            // worked then.
            foreach (ITimePeriod period in m_presencePeriodsForScheduler.IntersectionPeriods(appointment))
            {
                // An overlapping entry that is not an appointment view model gives false instead
                // of an exception.
                if ((period is ACAppointmentViewModelBase) == false)
                {
                    return false;
                }

                // The message names both appointments on separate lines, around the localized
                // conflict text.
                string strConflict = "\n" + appointment.AppointmentDescription
                    + "\n\n" + ResourceTimePlanner.Properties.Resources.IsConflictedWith + "\n\n" + (period as ACAppointmentViewModelBase).AppointmentDescription + "\n";

                CSchedulerException schedEx = new CSchedulerException (strConflict);
                // The first overlap ends the check with an exception; callers such as
                // ChangeAppointment restore their state and rethrow it.
                throw schedEx;
            }

            // Absence spans are checked the same way, so a presence cannot be placed on an absence
            // and an absence cannot overlap another absence.
            foreach (ITimePeriod period in m_absencePeriodsForScheduler.IntersectionPeriods(appointment))
            {
                if ((period is ACAppointmentViewModelBase) == false)
                {
                    return false;
                }

                string strConflict = "\n" + appointment.AppointmentDescription
                    + "\n\n" + ResourceTimePlanner.Properties.Resources.IsConflictedWith + "\n\n" + (period as ACAppointmentViewModelBase).AppointmentDescription + "\n";

                CSchedulerException schedEx = new CSchedulerException (strConflict);
                throw schedEx;
            }

            // Reached only when the piece starts today or later and overlaps no scheduler entry.
            return true;
        }

        #endregion
    }
}
