/*
 * Builds day-by-day time statistics for departments: available shift minutes and planned task
 * minutes, with hour values derived from them. GetDepartmentsStatistics loads the departments and
 * calls GetDaysStatisticsForDepartment for each one, which walks the date range one day at a time
 * through GetStatisticsForDay. That method copies the department fields, sums the available
 * minutes of the department's shift assignments that lie inside the day, then calls
 * GetTaskTimesForDay to add the minutes of employees who have a qualifying task. The static
 * methods catch exceptions, so callers get whatever was gathered before a failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using ResourceTimePlanner.Properties;

namespace ResourceTimePlanner.Model
{
  public class CopyOfDepartmentStatisticsTimeDataModel
  {
    public enum enStatisticsType
    {
      Day,
      Month,
      Year
    }

    public enStatisticsType StatisticType { get; set; }
    public long DepartmentId { get; set; }
    public string DepartmentName { get; set; }
    public string DepartmentCode { get; set; }
    public string DepartmentColor { get; set; }
    public DateTime StatisticDate { get; set; }
    public long AvailableMinutes { get; set; }
    public double AvailableHours
    {
      get
      {
        // The cast to double avoids integer division; for example, 100 minutes gives 1.666… and is
        // rounded to 1.67 hours.
        return Math.Round((double)AvailableMinutes / 60, 2);
      }
    }

    public long PlannedTaskMinutes { get; set; }
    public double PlannedTaskHours
    {
      get
      {
        return Math.Round((double)PlannedTaskMinutes / 60, 2);
      }
    }

    public long WorkedTaskMinute { get; set; }
    public double WorkedTaskHours
    {
      get
      {
        return Math.Round((double)WorkedTaskMinute / 60, 2);
      }
    }

    public enDisplayStates DisplayState { get; set; }

    public CopyOfDepartmentStatisticsTimeDataModel()
    {
      StatisticType = enStatisticsType.Day;
    }

    /// <summary>
    /// Produces one entry per day, starting at daStart. The loop runs while day &lt; TotalDays, so
    /// a partial day counts: a span of 2.5 days yields days 0, 1 and 2, and equal start and end
    /// times yield an empty list.
    /// </summary>
    public static IList<CopyOfDepartmentStatisticsTimeDataModel> GetDaysStatisticsForDepartment(tbl_Departments dbDepartment, DateTime daStart, DateTime daEnd, enDisplayStates DisplayState)
    {
      IList<CopyOfDepartmentStatisticsTimeDataModel> ilReturnList = new List<CopyOfDepartmentStatisticsTimeDataModel>();
      try
      {
        TimeSpan tsDelta = daEnd - daStart;
        double dDays = tsDelta.TotalDays;
        if(dDays < 0)
        {
          return ilReturnList;
        }

        for (int day = 0; day < tsDelta.TotalDays; day++)
        {
          var daCurDate = daStart.AddDays(day);
          var cstatCurDateStats = GetStatisticsForDay(dbDepartment, daCurDate, DisplayState);
          ilReturnList.Add(cstatCurDateStats);
        }
      }
      catch (Exception)
      {
       
      }

      return ilReturnList;
    }

    public static Dictionary<tbl_Departments, IList<CopyOfDepartmentStatisticsTimeDataModel>> GetDepartmentsStatistics(DateTime daStart, DateTime daEnd, enDisplayStates DisplayState)
    {
      Dictionary<tbl_Departments, IList<CopyOfDepartmentStatisticsTimeDataModel>> diDepsData = new Dictionary<tbl_Departments, IList<CopyOfDepartmentStatisticsTimeDataModel>>();
      try
      {
        var clistDepartments = DepartmentViewModel.GetDepartments(true, null);
        foreach (var dbDepartment in clistDepartments)
        {
          // If GetDepartments yields the same department object twice, Add throws and the catch
          // returns the entries added before it.
          diDepsData.Add(dbDepartment, GetDaysStatisticsForDepartment(dbDepartment, daStart, daEnd, DisplayState));
        }
      }
      catch (Exception e)
      {
        Trace.TraceError(e.ToString());
      }

      return diDepsData;
    }
  
    public static CopyOfDepartmentStatisticsTimeDataModel GetStatisticsForDay(tbl_Departments dbDepartment, DateTime daCurDate, enDisplayStates DisplayState)
    {
      CopyOfDepartmentStatisticsTimeDataModel cModel = new CopyOfDepartmentStatisticsTimeDataModel();
      cModel.StatisticType = enStatisticsType.Day;
      cModel.StatisticDate = daCurDate;
      cModel.DepartmentId = dbDepartment.D_ID;
      cModel.DepartmentCode = dbDepartment.D_Code;
      cModel.DepartmentName = dbDepartment.D_Name;
      cModel.DepartmentColor = dbDepartment.D_Color;
      cModel.DisplayState = DisplayState;

   
      var daCompareEnd = daCurDate.AddDays(1);
      // An assignment counts only if it starts at or after daCurDate and ends strictly before
      // daCurDate plus one day, so an assignment crossing that boundary is excluded. Any time of
      // day in daStart shifts this window.
      var hsas = dbDepartment.tbl_ShiftAssignments.Where(sa => sa.SHA_Start >= daCurDate && sa.SHA_End < daCompareEnd); 
      foreach(var dbShiftAssignment in hsas)
      {
        var shiftAssignmentModel = new ShiftAssignmentViewModel(dbShiftAssignment, true); 
        cModel.AvailableMinutes += shiftAssignmentModel.GetAvailableWorktimeMinutesForDay(daCurDate);
      }

      // The bool result is not checked, so on failure the model keeps whatever task minutes were
      // added before the exception.
      cModel.GetTaskTimesForDay(daCurDate, DisplayState);

      return cModel;
    }

    protected bool GetTaskTimesForDay(DateTime daDate, enDisplayStates DisplayState)
    {
      try
      {
        long lDepId = this.DepartmentId;
        // The DayOfWeek cast gives Sunday = 0 through Saturday = 6, which is compared with SD_Day.
        int iCurDay = (int)daDate.DayOfWeek;
        DateTime compareEnd = daDate.AddDays(1);

        // Selects employees with at least one shift assignment that lies wholly within the day,
        // belongs to this department, and whose shift lists the current weekday.
        var filteredEmpls = from hr in App.DBEntities.tbl_HumanResources
                            where (hr.tbl_ShiftAssignments.Where(hsa => hsa.SHA_Start >= daDate && hsa.SHA_End < compareEnd && hsa.SHA_FK_D_ID.Equals(lDepId) && hsa.tbl_Shifts.tbl_ShiftDays.Any<tbl_ShiftDays>(shd => shd.SD_Day.Equals(iCurDay)))).Count() > 0
                            select hr;

        foreach (var hr in filteredEmpls)
        {
          // Keeps tasks that start on or before daDate and end on or after it. When daDate is
          // midnight, a task starting at 08:00 that same day is therefore excluded.
          var filteredHumanTAssocs = hr.tbl_HumanTaskAssoc.Where(htas => htas.tbl_Task.T_Start <= daDate && htas.tbl_Task.T_End >= daDate);
          foreach (var dbHumanTaskAssoc in filteredHumanTAssocs)
          {
            if (dbHumanTaskAssoc.tbl_Task.tbl_TaskChilds.Count > 0) //do not use if there are childtasks!
              continue;

            // The task-state filter depends on the view. Proposal keeps only proposal tasks,
            // Contract keeps everything except proposals, Planning drops tasks in the planning
            // state, and any other state applies no filter.
            if(DisplayState.Equals(enDisplayStates.Proposal))
            {
              if(!dbHumanTaskAssoc.tbl_Task.T_TaskState.Equals((int)enDisplayStates.Proposal))
                continue;
            }
            else if (DisplayState.Equals(enDisplayStates.Contract))
            {
              if (dbHumanTaskAssoc.tbl_Task.T_TaskState.Equals((int)enDisplayStates.Proposal))
                continue;
            }
            else if (DisplayState.Equals(enDisplayStates.Planning))
            {
              if (dbHumanTaskAssoc.tbl_Task.T_TaskState.Equals((int)enDisplayStates.Planning))
                continue;
            }
            
            // A null calculated end keeps the task; a calculated end before the day drops it.
            if (dbHumanTaskAssoc.tbl_Task.T_CalculatedEnd != null && dbHumanTaskAssoc.tbl_Task.T_CalculatedEnd < daDate)
              continue;

            long lTotalWorkingTimeMiniutesForHumanAssoc = 0;
            long lTotalConsumedTimeMiniutesForHumanAssoc = 0;
            // Uses the same filter as the employee query, so only this employee's matching
            // assignments for this department and weekday are summed.
            var filteredShiftAssignments = hr.tbl_ShiftAssignments.Where(hsa => hsa.SHA_Start >= daDate && hsa.SHA_End < compareEnd && hsa.SHA_FK_D_ID.Equals(lDepId) && hsa.tbl_Shifts.tbl_ShiftDays.Any<tbl_ShiftDays>(shd => shd.SD_Day.Equals(iCurDay)));
            foreach (var dbHumanShiftAssignment in filteredShiftAssignments)
            {
              var shiftAssignVM = new ShiftAssignmentViewModel(dbHumanShiftAssignment, true);
              lTotalWorkingTimeMiniutesForHumanAssoc += shiftAssignVM.GetAvailableWorktimeMinutesForDay(daDate);
            }

            // The employee's full available minutes for the day are added once, on the first
            // matching task, so further tasks on the same day do not count the shift again.
            PlannedTaskMinutes += lTotalWorkingTimeMiniutesForHumanAssoc;
            WorkedTaskMinute += lTotalConsumedTimeMiniutesForHumanAssoc;
            break;
          }
        }
        // Returns true once all employees are processed; exceptions are traced and return false.
        return true;
      }
      catch(Exception e)
      {
        Trace.TraceError(e.ToString());
        return false;
      }
    }
  }
}
