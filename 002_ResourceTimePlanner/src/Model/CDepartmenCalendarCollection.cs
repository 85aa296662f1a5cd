#define DEBUG
using System;
using System.Linq;
using System.Timers;
using System.Diagnostics;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using Itenso.TimePeriod;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Controls;

using ResourceTimePlanner.Utils;
using ResourceTimePlanner.Logging;



namespace ResourceTimePlanner.Model
{
    public class CDepartmenCalendarCollection
    {

        #region properties
        public bool HasInitialisedTasks
        {
            get { return m_bHasInitialisedTasks; }
        }

        public bool HasInitialisedAbsences
        {
            get { return m_bHasInitialisedAbsences; }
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
        #endregion

        public CDepartmenCalendarCollection(DateTime start, DateTime end, enDisplayStates displayState = enDisplayStates.Planning, bool bInitTasks = true, bool bInitAbsences = true)
        {
#if DEBUG
            Stopwatch timer = new Stopwatch();
            timer.Start();
#endif
            m_Start = start;
            m_End = end;
            m_displayState = displayState;
            m_bHasInitialisedTasks = bInitTasks;
            m_bHasInitialisedAbsences = bInitAbsences;
            m_Calendars = new Dictionary<DepartmentViewModel, Model.DepartmentCalendar>();
            InitCalendars();

#if DEBUG
            timer.Stop();
#endif
        }

        /// <summary>
        /// Init calendars
        /// </summary>
        /// <returns>true if successful, otherwise false</returns>
        private bool InitCalendars()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;
                if (db == null)
                    return false;

                IQueryable<tbl_ShiftAssignments> shiftAssignmentsQry = db.tbl_ShiftAssignments.Where(x =>
                       x.SHA_End > Start
                    && x.SHA_Start < End
                    && x.tbl_Departments.D_IsVisible == true
                    && x.tbl_HumanResources.HR_IsVisible == true)
                    .OrderBy(x => x.SHA_Start)
                    .OrderBy(x=>x.tbl_Departments.D_Pos);                    
                    
                IQueryable<tbl_Overtimes> overtimeQry = db.tbl_Overtimes.Where(x =>
                       x.OT_End > Start
                    && x.OT_Start < End
                    && x.tbl_Departments.D_IsVisible == true
                    && x.tbl_HumanResources.HR_IsVisible == true)
                   .OrderBy(x => x.OT_Start)
                   .OrderBy(x => x.tbl_Departments.D_Pos);


                if (shiftAssignmentsQry == null || overtimeQry == null)
                    return true;

                Dictionary<tbl_Departments, Dictionary<tbl_HumanResources, List<IAppointment>>> diDepartmentResouceShifts = new Dictionary<tbl_Departments, Dictionary<tbl_HumanResources, List<IAppointment>>>();

                if (shiftAssignmentsQry != null && shiftAssignmentsQry.Count() > 0)
                {
                    foreach (tbl_ShiftAssignments shiftAssignment in shiftAssignmentsQry.OrderBy(x => x.tbl_HumanResources.HR_ID))
                    {
                        if (diDepartmentResouceShifts.ContainsKey(shiftAssignment.tbl_Departments))
                        {
                            if (diDepartmentResouceShifts[shiftAssignment.tbl_Departments].ContainsKey(shiftAssignment.tbl_HumanResources))
                                diDepartmentResouceShifts[shiftAssignment.tbl_Departments][shiftAssignment.tbl_HumanResources].Add(new CHumanResourceShiftAppointmentViewModel(shiftAssignment));
                            else
                            {
                                List<IAppointment> lAppointment = new List<IAppointment>();
                                lAppointment.Add(new CHumanResourceShiftAppointmentViewModel(shiftAssignment));
                                diDepartmentResouceShifts[shiftAssignment.tbl_Departments].Add(shiftAssignment.tbl_HumanResources, lAppointment);
                            }
                        }
                        else
                        {

                            List<IAppointment> lAppointment = new List<IAppointment>();
                            lAppointment.Add(new CHumanResourceShiftAppointmentViewModel(shiftAssignment));
                            Dictionary<tbl_HumanResources, List<IAppointment>> diHumanShiftPlansForDepartment = new Dictionary<tbl_HumanResources, List<IAppointment>>();
                            diHumanShiftPlansForDepartment.Add(shiftAssignment.tbl_HumanResources, lAppointment);
                            diDepartmentResouceShifts.Add(shiftAssignment.tbl_Departments, diHumanShiftPlansForDepartment);
                        }
                    }
                }
                if (overtimeQry != null && overtimeQry.Count() > 0)
                {
                    foreach (tbl_Overtimes overtime in overtimeQry.OrderBy(x => x.tbl_HumanResources.HR_ID))
                    {
                        if (diDepartmentResouceShifts.ContainsKey(overtime.tbl_Departments))
                        {
                            if (diDepartmentResouceShifts[overtime.tbl_Departments].ContainsKey(overtime.tbl_HumanResources))
                                diDepartmentResouceShifts[overtime.tbl_Departments][overtime.tbl_HumanResources].Add(new CHumanResourceShiftAppointmentViewModel(overtime));
                            else
                            {
                                List<IAppointment> lAppointment = new List<IAppointment>();
                                lAppointment.Add(new CHumanResourceShiftAppointmentViewModel(overtime));
                                diDepartmentResouceShifts[overtime.tbl_Departments].Add(overtime.tbl_HumanResources, lAppointment);
                            }
                        }
                        else
                        {

                            List<IAppointment> lAppointment = new List<IAppointment>();
                            lAppointment.Add(new CHumanResourceShiftAppointmentViewModel(overtime));
                            Dictionary<tbl_HumanResources, List<IAppointment>> diHumanShiftPlansForDepartment = new Dictionary<tbl_HumanResources, List<IAppointment>>();
                            diHumanShiftPlansForDepartment.Add(overtime.tbl_HumanResources, lAppointment);
                            diDepartmentResouceShifts.Add(overtime.tbl_Departments, diHumanShiftPlansForDepartment);
                        }
                    }
                }
                foreach (tbl_Departments department in diDepartmentResouceShifts.Keys)
                {
                    if (diDepartmentResouceShifts.ContainsKey(department))
                    {
                        DepartmentCalendar departmentCalendar = new DepartmentCalendar(Start, End,
                            new DepartmentViewModel(department), diDepartmentResouceShifts[department],
                            this.DisplayState,
                            this.HasInitialisedTasks,
                            this.m_bHasInitialisedAbsences);

                        m_Calendars.Add(new DepartmentViewModel(department), departmentCalendar);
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
        /// Gets the departments statistics.
        /// </summary>
        /// <param name="bCalculateRest">if set to <c>true</c> [b calculate rest].</param>
        /// <returns>ObservableCollection&lt;CDepartmentStatisticsDataModel&gt;.</returns>
        public ObservableCollection<CDepartmentStatisticsDataModel> GetDepartmentsStatistics(bool bCalculateRest = true)
        {
            ObservableCollection<CDepartmentStatisticsDataModel> returnvalue = new ObservableCollection<CDepartmentStatisticsDataModel>();
            foreach (DepartmentCalendar calendar in m_Calendars.Values)
            {
                returnvalue.Add(calendar.GetStatisticsData());
            }
            if (bCalculateRest)
            {
                CDepartmentStatisticsDataModel restModel = new CDepartmentStatisticsDataModel();
                restModel.Start = this.Start;
                restModel.End = this.End;
                restModel.DisplayState = this.m_displayState;
                restModel.DepartmentColor = GetRestColorFromDB();
                long iMinutesNotAssigned = 0;

                TaskViewModel.GetHumanTasksTimesRest(
                    this.Start,
                    this.End,
                    this.DisplayState,
                    out iMinutesNotAssigned);
                restModel.CapacityPlannedMinutes = iMinutesNotAssigned;

                restModel.CapacityWorkedMinutes = TaskTimeBookingViewModel.GetUnassignedBookingsMinutes(Start, End);
                
                returnvalue.Add(restModel);
            }

            return returnvalue;
        }

        /// <summary>
        /// Gets the department statistics.
        /// </summary>
        /// <param name="department">The department.</param>
        /// <returns>CDepartmentStatisticsDataModel.</returns>
        public CDepartmentStatisticsDataModel GetDepartmentStatistics(DepartmentViewModel department)
        {
            CDepartmentStatisticsDataModel returnvalue = new CDepartmentStatisticsDataModel(this.Start, this.End, department, DisplayState);
            if (m_Calendars.ContainsKey(department))
            {
                returnvalue = m_Calendars[department].GetStatisticsData();
            }
            else
            {
                returnvalue.DisplayState = m_displayState;
                returnvalue.DepartmentName = department.Name;
                returnvalue.DepartmentId = department.Id;
                returnvalue.DepartmentCode = department.Code;
                returnvalue.DepartmentColor = department.Color;
            }
            return returnvalue;
        }

        /// <summary>
        /// Gets the departments time statistics.
        /// </summary>
        /// <param name="bCalculateRest">if set to <c>true</c> [b calculate rest].</param>
        /// <returns>Dictionary&lt;DepartmentViewModel, IList&lt;CDepartmentStatisticsDataModel&gt;&gt;.</returns>
        public Dictionary<DepartmentViewModel, IList<CDepartmentStatisticsDataModel>> GetDepartmentsTimeStatistics(bool bCalculateRest = true)
        {
            Dictionary<DepartmentViewModel, IList<CDepartmentStatisticsDataModel>> returnvalue = new Dictionary<DepartmentViewModel, IList<CDepartmentStatisticsDataModel>>();

            foreach (DepartmentCalendar calendar in m_Calendars.Values)
            {
                returnvalue.Add(calendar.Department, calendar.GetTimeStatistics());
            }

            if (bCalculateRest)
            {
                IList<CDepartmentStatisticsDataModel> modelListe = new List<CDepartmentStatisticsDataModel>();
                TimeSpan timespan = this.End - this.Start;

                Dictionary<DateTime, long> dummyDict = TaskTimeBookingViewModel.GetUnassignedBookingsMinutesOfDays(Start, End);

                long iMinutesNotAssigned = 0;
                ITimePeriodCollection restTasks = TaskViewModel.GetHumanTasksTimesRest(
                    this.Start,
                    this.End,
                    this.DisplayState,
                    out iMinutesNotAssigned);


                for (int iday = 0; iday <= timespan.Days; iday++)
                {
                    CDepartmentStatisticsDataModel restModel = new CDepartmentStatisticsDataModel();
                    restModel.Start = this.Start.AddDays(iday).Date;
                    restModel.End = this.m_Start.AddDays(iday + 1).Date;
                    restModel.DisplayState = this.DisplayState;
                    restModel.DepartmentColor = GetRestColorFromDB();
                    long iTmp = 0;
                    ITimePeriodCollection intersecTasks = restTasks.IntersectionPeriods(new TimeRange(restModel.Start, restModel.End));
                    foreach (ITimePeriod intertask in intersecTasks)
                    {
                        DateTime start = intertask.Start;
                        DateTime end = intertask.End;
                        if (intertask.Start < restModel.Start)
                            start = restModel.Start;
                        if (intertask.End > restModel.End)
                            end = restModel.End;

                        TimeSpan partTime = (end- start);
                        iTmp += (long)partTime.TotalMinutes;
                    }
                    restModel.CapacityPlannedMinutes = iTmp;
                    if (dummyDict.ContainsKey(restModel.Start))
                        restModel.CapacityWorkedMinutes= dummyDict[restModel.Start];


                    modelListe.Add(restModel);
                }

                DepartmentViewModel restDept = new DepartmentViewModel();
                restDept.Name = Properties.Resources.DepartmentNameForChartsRest;
                restDept.Id = 0;
                restDept.Code = Properties.Resources.DepartmentNameForChartsRest;
                returnvalue.Add(restDept, modelListe);
            }
            return returnvalue;
        }

        private bool m_bHasInitialisedTasks;
        private bool m_bHasInitialisedAbsences;

        DateTime m_Start;
        DateTime m_End;

        Dictionary<DepartmentViewModel, DepartmentCalendar> m_Calendars;
        private enDisplayStates m_displayState;

        /// <summary>
        /// Gets the rest color from db.
        /// </summary>
        /// <returns>System.String.</returns>
        private String GetRestColorFromDB()
        {
            String strReturnValue = "#FF0000";
            try
            {
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;
                if (db != null && db.tbl_AppSettings.Count() > 0)
                {
                    tbl_AppSettings appSetting = App.DBEntities.tbl_AppSettings.First();
                    if (appSetting.AS_RestColor != null)
                        return appSetting.AS_RestColor;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

            return strReturnValue;
        }
    }
}
