using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// The capacity of a department in a period and the forecast of its load: the effort of the
    /// tasks whose names are mapped to the department (tbl_TaskDepartmentMapping), per task name.
    /// </summary>
    public class DepartmentStatisticsForecastDataModel
    {
        #region Properties

        public long DepartmentId { get; set; }

        public string DepartmentName { get; set; }

        public string DepartmentCode { get; set; }

        public string DepartmentColor { get; set; }

        /// <summary>
        /// Working time of the department's employees in the period, in minutes.
        /// </summary>
        public long CapacityTotalMinutes { get; set; }

        public double CapacityTotalHours
        {
            get { return Math.Round((double)CapacityTotalMinutes / 60, 2); }
        }

        /// <summary>
        /// Hours of effort per mapped task name.
        /// </summary>
        public Dictionary<string, float> CapacityPlannedForecastHours { get; private set; }

        #endregion

        public DepartmentStatisticsForecastDataModel(DepartmentViewModel department)
        {
            DepartmentId = department.Id;
            DepartmentName = department.Name;
            DepartmentCode = department.Code;
            DepartmentColor = department.Color;
            CapacityPlannedForecastHours = new Dictionary<string, float>();
        }

        #region Functions

        /// <summary>
        /// The forecast of every visible department for the period; tasks count with their whole
        /// effort when they overlap the period, are no milestones or summary tasks and have a state
        /// the display state shows.
        /// </summary>
        public static ObservableCollection<DepartmentStatisticsForecastDataModel> GetDepartmentsStatisticsForecast(DateTime daStart, DateTime daEnd, enDisplayStates displayState)
        {
            ObservableCollection<DepartmentStatisticsForecastDataModel> liResult = new ObservableCollection<DepartmentStatisticsForecastDataModel>();
            try
            {
                CDepartmenCalendarCollection calendars = new CDepartmenCalendarCollection(daStart, daEnd, displayState, false, false);
                List<int> liStates = TaskViewModel.GetTaskStatesToShow(displayState);
                List<tbl_Task> liTasks = App.DBEntities.tbl_Task.Where(t => t.T_Start <= daEnd
                    && (t.T_CalculatedEnd != null ? t.T_CalculatedEnd.Value >= daStart : t.T_End >= daStart)
                    && t.T_IsMileStone < 1 && !t.tbl_TaskChilds.Any() && liStates.Contains(t.T_TaskState)).ToList();

                foreach (tbl_Departments dbDepartment in DepartmentViewModel.GetDepartments(true))
                {
                    DepartmentViewModel department = new DepartmentViewModel(dbDepartment);
                    DepartmentStatisticsForecastDataModel model = new DepartmentStatisticsForecastDataModel(department);
                    model.CapacityTotalMinutes = calendars.GetDepartmentStatistics(department).CapacityTotalMinutes;

                    foreach (tbl_TaskDepartmentMapping mapping in dbDepartment.tbl_TaskDepartmentMapping)
                    {
                        // Names are compared without carriage returns and outer spaces, as the
                        // mapping dialog lists them.
                        string strName = mapping.TM_TaskName.Replace("\r", "").Trim();
                        long lMinutes = liTasks.Where(t => t.T_Name != null && t.T_Name.Replace("\r", "").Trim() == strName)
                            .Sum(t => new TaskViewModel(t).GetEffortMinutes());
                        if (lMinutes > 0)
                        {
                            model.CapacityPlannedForecastHours[strName] = (float)Math.Round((double)lMinutes / 60, 2);
                        }
                    }
                    liResult.Add(model);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
            return liResult;
        }

        #endregion
    }
}
