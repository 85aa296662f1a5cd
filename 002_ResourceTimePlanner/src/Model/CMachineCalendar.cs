/*
 * Builds an in-memory calendar for one machine over a time window, keeping two period collections:
 * the machine's booked task periods and its maintenance appointments. The public constructors
 * first set the window and the machine, then load both collections, because the task lookup and
 * the maintenance source are both filtered by that machine and window. The read methods intersect
 * these two collections to report availability, conflicts, the booked tasks and scheduler-ready
 * copies of the maintenance appointments. The write methods check a new maintenance appointment
 * against the loaded maintenance periods, then add or delete rows through the shared
 * App.DBEntities context.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Itenso.TimePeriod;

using Telerik.Windows.Controls.ScheduleView;
using ResourceTimePlanner.Exceptions;
using ResourceTimePlanner.Properties;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// Window bounds, display state and machine are fixed at construction; after that the period
    /// collections change only through the init methods and through ChangeAppointment, which takes
    /// the source appointment out while it tests the target.
    /// </summary>
    public class CMachineCalendar
    {
        /// <summary>
        /// Holds CMachineMaintenanceAppointmentViewModel instances, since both init methods add
        /// nothing else; GetMaintenanceAppointmentsForScheduler casts every item on that basis.
        /// </summary>
        private ITimePeriodCollection m_MaintenancePeriods;

        /// <summary>
        /// This machine's booked task periods within the window, filled by InitTasBookings and used
        /// by the availability, conflict and task-list queries.
        /// </summary>
        private ITimePeriodCollection m_bookedTasks;

        private MachineResourceViewModel m_MachineResource;

        private DateTime m_Start;

        private DateTime m_End;

        /// <summary>
        /// Passed to the task lookup in InitTasBookings, so it decides which task bookings are
        /// loaded.
        /// </summary>
        private enDisplayStates m_displayState;

        /// <summary>
        /// Definition of MachineResource
        /// </summary>
        public MachineResourceViewModel MachineResource
        {
            get { return m_MachineResource; }
        }

        /// <summary>
        /// Definition of Start
        /// </summary>
        public DateTime Start
        {
            get { return m_Start; }
        }

        /// <summary>
        /// Definition of End
        /// </summary>
        public DateTime End
        {
            get { return m_End; }
        }

        public enDisplayStates DisplayState
        {
            get { return m_displayState; }
        }

        /// <summary>
        /// Resource Manager resource planning Ctor
        /// </summary>
        private CMachineCalendar(DateTime start, DateTime end, enDisplayStates displayState = enDisplayStates.Planning)
        {
            // Shared by both public constructors: it creates empty collections so the init methods
            // can add to them, but it does not set the machine, so callers must do that before
            // loading.
            m_Start = start;
            m_End = end;
            m_displayState = displayState;
            m_MaintenancePeriods = new TimePeriodCollection();
            m_bookedTasks = new TimePeriodCollection();
        }

        /// <summary>
        /// Resource Manager resource planning Ctor
        /// </summary>
        public CMachineCalendar(tbl_MachineResources mr, DateTime start, DateTime end, enDisplayStates displayState = enDisplayStates.Planning)
            : this(start, end, displayState)
        {
            // The machine must be set before either load, because the task lookup and the
            // maintenance query both filter by it.
            m_MachineResource = new MachineResourceViewModel(mr);
            InitTasBookings();
            InitMaintenanceTimes();
        }

        /// <summary>
        /// Resource Manager resource planning Ctor
        /// </summary>
        public CMachineCalendar(List<IAppointment> liMaintenanceAssignments, tbl_MachineResources mr, DateTime start, DateTime end, enDisplayStates displayState = enDisplayStates.Planning)
            : this(start, end, displayState)
        {
            m_MachineResource = new MachineResourceViewModel(mr);
            InitTasBookings();
            // Maintenance comes from the given appointment list instead of the database; the task
            // bookings are still loaded the usual way.
            InitMaintenanceTimes(liMaintenanceAssignments);
        }

        /// <summary>
        /// Returns a new collection on each call, holding one copied view model per maintenance
        /// period with at most one linked booked task each.
        /// </summary>
        public ObservableCollection<CMachineMaintenanceAppointmentViewModel> GetMaintenanceAppointmentsForScheduler()
        {
            ObservableCollection<CMachineMaintenanceAppointmentViewModel> liAppointmentVms = new ObservableCollection<CMachineMaintenanceAppointmentViewModel>();

            foreach (ITimePeriod timePeriod in m_MaintenancePeriods)
            {
                // The cast holds because only maintenance appointment view models are added to
                // this collection. A copy is handed out, so the scheduler can move its items
                // without moving this calendar's periods.
                CMachineMaintenanceAppointmentViewModel appointment = new CMachineMaintenanceAppointmentViewModel((CMachineMaintenanceAppointmentViewModel)timePeriod);
                appointment.Start = timePeriod.Start;
                appointment.End = timePeriod.End;

                TimeRange currentMaintenancePeriod = new TimeRange(appointment.Start, appointment.End);
                ITimePeriodCollection intersectingTasks = m_bookedTasks.IntersectionPeriods(currentMaintenancePeriod);
                if (intersectingTasks.Count > 0)
                {
                    // Only the first intersecting BookedTaskPeriod is attached, because the break
                    // ends the scan: a maintenance that overlaps three bookings lists just one of
                    // them.
                    foreach (ITimePeriod task in intersectingTasks)
                    {
                        if (task is BookedTaskPeriod)
                        {
                            appointment.AssociatedTasks.Add(task as BookedTaskPeriod);
                            break;
                        }
                    }
                }
                

                
                liAppointmentVms.Add(appointment);
            }
            return liAppointmentVms;
        }

        /// <summary>
        /// Moves a maintenance appointment by saving the target as a new row and then deleting the
        /// source row. Returns true with no database work when both are equal, and false when they
        /// belong to different machines.
        /// </summary>
        public bool ChangeAppointment(CMachineMaintenanceAppointmentViewModel sourceAppointment, CMachineMaintenanceAppointmentViewModel targetAppointment)
        {
            if (sourceAppointment.Equals(targetAppointment))
            {
                return true;
            }

            if (!sourceAppointment.Machine.Equals(targetAppointment.Machine))
            {
                return false;
            }

            // The source is taken out of the in-memory periods first, so the target is not
            // rejected for overlapping the appointment it replaces; every failure path below puts
            // it back.
            m_MaintenancePeriods.Remove(sourceAppointment);
            List<CMachineMaintenanceAppointmentViewModel> liAppointments;
            try
            {
                liAppointments = GetAvailableMaintenanceAppointments(targetAppointment);
            }
            catch
            {
                m_MaintenancePeriods.Add(sourceAppointment);
                throw;
            }
            // An empty list means the target starts before today or its first overlap is not an
            // appointment view model.
            if (liAppointments == null || liAppointments.Count() <= 0)
            {
                m_MaintenancePeriods.Add(sourceAppointment);
                return false;
            }
            // The source row is deleted only after the target row is saved, so a failed save
            // leaves the old appointment in place.
            if (SaveMaintenanceAppointments(liAppointments))
            {
                DeleteAppointment(sourceAppointment);
                return true;
            }
            m_MaintenancePeriods.Add(sourceAppointment);
            return false;
        }

        /// <summary>
        /// Marks the entity of each editable appointment for deletion and commits them all with one
        /// SaveChanges. Non-editable ones are skipped and do not change the result; any exception
        /// is traced and reported as false.
        /// </summary>
        public bool DeleteAppointments(List<CMachineMaintenanceAppointmentViewModel> appointments)
        {
            try
            {
                NorlaRixResourceTimePlannerEntities entity = App.DBEntities;

                foreach (var app in appointments)
                {
                    if (app.IsEditable)
                    {
                        entity.tbl_MachineMaintenances.DeleteObject(app.Entity);
                    }
                }
                entity.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Wraps a single appointment in a list so it goes through the same editable check and
        /// commit.
        /// </summary>
        public bool DeleteAppointment(CMachineMaintenanceAppointmentViewModel appointment)
        {
            List<CMachineMaintenanceAppointmentViewModel> liAppointments = new List<CMachineMaintenanceAppointmentViewModel>();
            liAppointments.Add(appointment);

            return DeleteAppointments(liAppointments);
        }

        /// <summary>
        /// Stores a new maintenance row if the appointment passes CanAddAppointments. Nothing here
        /// catches the CSchedulerException raised for a conflicting appointment, so it reaches the
        /// caller.
        /// </summary>
        public bool SaveAppointment(CMachineMaintenanceAppointmentViewModel appointment)
        {
            List<CMachineMaintenanceAppointmentViewModel> liAppointments = GetAvailableMaintenanceAppointments(appointment);

            if (liAppointments == null || liAppointments.Count() <= 0)
            {
                return false;
            }
            return SaveMaintenanceAppointments(liAppointments);
        }

        /// <summary>
        /// Method checks whether the resource is available for the assigned time period
        /// </summary>
        /// <returns>True if there's no conflict</returns>
        public bool IsAvailable()
        {
            // Tests the calendar's own window rather than a given period: any booked task or
            // maintenance that intersects Start to End makes the machine unavailable.
            ITimePeriod intervall = new TimeRange(this.Start, this.End);

            int iIntersectionTasks = m_bookedTasks.IntersectionPeriods(intervall).Count;
            int iIntersectionMaintenances = m_MaintenancePeriods.IntersectionPeriods(intervall).Count;

            if (iIntersectionMaintenances + iIntersectionTasks > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds conflict rows from every booked task in two passes: one row when the task
        /// intersects any maintenance period, and one row for each other booked task it overlaps.
        /// </summary>
        public ObservableCollection<CResourceConflictViewModel> GetConflicts()
        {
            ObservableCollection<CResourceConflictViewModel> liResult = new ObservableCollection<CResourceConflictViewModel>();

            foreach (BookedTaskPeriod taskPeriod in m_bookedTasks)
            {
                // The row for a maintenance overlap spans the whole task period, not just the
                // overlapping part.
                ITimePeriodCollection intersection = m_MaintenancePeriods.IntersectionPeriods(taskPeriod);
                if (intersection.Count > 0)
                {
                    TaskViewModel taskVm = new TaskViewModel(taskPeriod.Task);
                    String strConflict = "Zuteilung trotz Wartung";
                    CResourceConflictViewModel conflict = new CResourceConflictViewModel(MachineResource, strConflict, taskVm, taskPeriod.Start, taskPeriod.End);
                    liResult.Add(conflict);
                }
                
                // The result includes taskPeriod itself, which the Equals check below skips.
                ITimePeriodCollection bookingConflicts = m_bookedTasks.IntersectionPeriods(taskPeriod);
                foreach (ITimePeriod taskConflict in bookingConflicts)
                {
                    BookedTaskPeriod taskConflictPeriod = taskConflict as BookedTaskPeriod;

                    // The reported span is the overlap of the two bookings: tasks from 08:00 to
                    // 12:00 and from 10:00 to 14:00 give a conflict from 10:00 to 12:00.
                    TimeBlock intersectionBlock = new TimeBlock(taskPeriod);
                    ITimeBlock intersectionTb = intersectionBlock.GetIntersection(taskConflictPeriod);
                    if (!taskPeriod.Equals(taskConflictPeriod))
                    {
                        // The row names the other task, so for the pair above, the 08:00 task's
                        // pass reports the 10:00 task and the 10:00 task's pass reports the 08:00
                        // task.
                        TaskViewModel taskConflictVm = new TaskViewModel(taskConflictPeriod.Task);
                        String strConflict = "Doppelbuchung";
                        CResourceConflictViewModel conflict = new CResourceConflictViewModel(MachineResource, strConflict, taskConflictVm, intersectionTb.Start, intersectionTb.End);
                        liResult.Add(conflict);
                    }
                }
            }

            return liResult;
        }

        /// <summary>
        /// Lists each booked task once: Contains uses TaskViewModel's equality to drop repeated
        /// periods of the same task.
        /// </summary>
        public ObservableCollection<TaskViewModel> GetTasksList()
        {
            ObservableCollection<TaskViewModel> liResult = new ObservableCollection<TaskViewModel>();
            foreach (ITimePeriod period in m_bookedTasks)
            {

                if (period is BookedTaskPeriod)
                {
                    TaskViewModel taskVm = new TaskViewModel(((BookedTaskPeriod)period).Task);
                    if (!liResult.Contains(taskVm))
                    {
                        liResult.Add(taskVm);
                    }
                }

            }
            return liResult;
        }

        /// <summary>
        /// Called by the CTor that loads the maintenance times of the machine from the database
        /// </summary>
        /// <returns>True if all entities could by retrieved oltherwise False</returns>
        private bool InitMaintenanceTimes()
        {
            // On any failure it returns false, keeping whatever periods were added before the
            // exception.
            try
            {
                NorlaRixResourceTimePlannerEntities entity = App.DBEntities;
                // Selects this machine's rows that overlap the window, ordered by start. For a
                // window from day 1 to day 7, a maintenance from day 0 to day 2 is included
                // because it ends after the window start and starts before the window end.
                IQueryable<tbl_MachineMaintenances> maintenances = from x in entity.tbl_MachineMaintenances
                                                                   where x.MMT_End > this.Start && x.MMT_Start < this.End && x.MMT_FK_MR_ID == this.MachineResource.DbId
                                                                   orderby x.MMT_Start
                                                                   select x;

                if (maintenances != null)
                {
                    // The cutoff is midnight at the start of today. Run at 10:00, a maintenance
                    // starting at 09:00 today stays editable, while one that started late
                    // yesterday does not.
                    DateTime now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                    foreach (tbl_MachineMaintenances dbMaintenance in maintenances)
                    {
                        CMachineMaintenanceAppointmentViewModel mm = new CMachineMaintenanceAppointmentViewModel(dbMaintenance);
                        if (mm.Start.CompareTo(now) < 0)
                        {
                            mm.IsEditable = false;
                        }
                        m_MaintenancePeriods.Add(mm);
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

        /// <summary>
        /// Called by the CTor that gets an existing Appointment list
        /// </summary>
        /// <param name="liAssignments"></param>
        private bool InitMaintenanceTimes(List<IAppointment> liAssignments)
        {
            try
            {
                // A null or empty list leaves the maintenance periods empty and still counts as
                // success.
                if (liAssignments == null || liAssignments.Count() <= 0)
                {
                    return true;
                }
                DateTime currentTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                foreach (IAppointment appointment in liAssignments)
                {
                    // Only maintenance appointment view models are taken and other appointment
                    // types are ignored. The given objects themselves are stored and get
                    // IsEditable changed.
                    if (appointment is CMachineMaintenanceAppointmentViewModel)
                    {
                        CMachineMaintenanceAppointmentViewModel mm = appointment as CMachineMaintenanceAppointmentViewModel;
                        if (mm.Start.CompareTo(currentTime) < 0)
                        {
                            mm.IsEditable = false;
                        }
                        m_MaintenancePeriods.Add(mm);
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

        /// <summary>
        /// Methods generates a list containing all booked tasks for the resource
        /// Cause task durations can be overlapping it's necessary to check for it
        /// </summary>
        private void InitTasBookings()
        {
            // The private constructor always creates the collection, so normally it is cleared
            // here; clearing keeps a repeated call from adding the bookings twice.
            if (m_bookedTasks == null)
            {
                m_bookedTasks = new TimePeriodCollection();
            }
            else
            {
                m_bookedTasks.Clear();
            }
            m_bookedTasks.AddAll(TaskViewModel.GetRealTasksTimes(Start, End, DisplayState, null, MachineResource));
        }

        /// <summary>
        /// Returns false when the appointment starts before midnight today, or when its first
        /// intersecting maintenance period is not an appointment view model. Throws
        /// CSchedulerException with both descriptions when that period is one. Booked tasks are not
        /// checked, so a maintenance over a booked task is accepted and later shows up in
        /// GetConflicts.
        /// </summary>
        private bool CanAddAppointments(ACAppointmentViewModelBase appointment)
        {

            DateTime now = DateTime.Now;
            DateTime currentTime = new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            if (appointment.Start.CompareTo(currentTime) < 0)
            {
                return false;
            }

            // Only the first intersecting period is examined, because both branches leave the
            // loop.
            foreach (ITimePeriod conflict in m_MaintenancePeriods.IntersectionPeriods(appointment))
            {
                if (conflict is ACAppointmentViewModelBase)
                {
                    ACAppointmentViewModelBase conflictingApp = conflict as ACAppointmentViewModelBase;

                    String strMessage = "\n" + appointment.AppointmentDescription + "\n\n" + ResourceTimePlanner.Properties.Resources.IsConflictedWith + "\n\n" + conflictingApp.AppointmentDescription + "\n";
                    throw new CSchedulerException(strMessage);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds one new database row per appointment, holding its start, end and machine id, and
        /// commits them with one SaveChanges. The new rows are not added to the in-memory
        /// maintenance periods.
        /// </summary>
        private bool SaveMaintenanceAppointments(List<CMachineMaintenanceAppointmentViewModel> liAppointments)
        {
            try
            {
                NorlaRixResourceTimePlannerEntities entity = App.DBEntities;

                foreach (var appointment in liAppointments)
                {
                    tbl_MachineMaintenances mm = entity.tbl_MachineMaintenances.CreateObject();
                    mm.MMT_Start = appointment.Start;
                    mm.MMT_End = appointment.End;
                    mm.MMT_FK_MR_ID = appointment.Machine.DbId;
                    entity.tbl_MachineMaintenances.AddObject(mm);
                }
                entity.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Tests a copy of the appointment, so the returned list holds that copy rather than the
        /// caller's object, or is empty.
        /// </summary>
        private List<CMachineMaintenanceAppointmentViewModel> GetAvailableMaintenanceAppointments(CMachineMaintenanceAppointmentViewModel appointment)
        {
            List<CMachineMaintenanceAppointmentViewModel> liAppointments = new List<CMachineMaintenanceAppointmentViewModel>();

            CMachineMaintenanceAppointmentViewModel appointmentCopy = new CMachineMaintenanceAppointmentViewModel(appointment);
            if (CanAddAppointments(appointmentCopy))
            {
                liAppointments.Add(appointmentCopy);
            }

            return liAppointments;
        }

    }
}
