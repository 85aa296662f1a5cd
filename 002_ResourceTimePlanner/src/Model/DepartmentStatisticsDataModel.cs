using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Data;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ResourceTimePlanner.Model
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics;




	/// <summary>
    /// Enthält Informationen zur maximal verfügbaren Zeit im angegebenen Zeitraum
    /// eines Departments
    /// </summary>
    public class DepartmentStatisticsDataModel
    {
        #region Member

        /// <summary>
        /// Gibt die Id  des Departments zurück
        /// </summary>
        public Int64 DepartmentId { get; set; }

        /// <summary>
        /// Gibt den Name des Departments zurück
        /// </summary>
        public string DepartmentName { get; set; }

        /// <summary>
        /// Gibt den Code des Departments zurück
        /// </summary>
        public string DepartmentCode { get; set; }

        /// <summary>
        /// Zeit in Minuten, die die angegebenen Mitarbeiter im angegebenen
        /// Zeitraum arbeiten können.
        /// </summary>
        public Int64 CapacityTotalMinutes { get; set; }

        /// <summary>
        /// Zeit in Minuten, die die angegebenen Mitarbeiter in Form von
        /// Aufgaben zugewiesen bekommen haben.
        /// </summary>
        public Int64 CapacityPlannedMinutes { get; set; }

        /// <summary>
        /// Zeit in Minuten, welche die angegebenen Departmentmitarbeiter tatsächlich
        /// als Arbeitszeit erfasst haben.
        /// </summary>
        public Int64 CapacityWorkedMinutes { get; set; }

        /// <summary>
        /// Zeit in Stunden, die die angegebenen Mitarbeiter im angegebenen
        /// Zeitraum arbeiten können.
        /// </summary>
        public double CapacityTotalHours
        {
            // Rounds to two decimals, e.g. 125 minutes gives 2.08 hours.
            get { return System.Math.Round(((double)this.CapacityTotalMinutes / 60), 2); }
        }

        /// <summary>
        /// Zeit in Stunden, die die angegebenen Mitarbeiter in Form von
        /// Aufgaben zugewiesen bekommen haben.
        /// </summary>
        public double CapacityPlannedHours
        {
            // The float cast loses precision for large minute counts before rounding, unlike the
            // double cast used for the total.
            get { return System.Math.Round((((float)this.CapacityPlannedMinutes / 60)), 2); }
        }

        /// <summary>
        /// Zeit in Stunden, die von den Departmentmitarbeiter tatsächlich
        /// als Arbeitszeit erfasst haben.
        /// </summary>
        public double CapacityWorkedHours
        {
            get { return System.Math.Round((((float)this.CapacityWorkedMinutes / 60)), 2); }
        }

        /// <summary>
        /// Gibt die DisplayState der Department an.
        /// </summary>
        public enDisplayStates DisplayState { get; set; }
        #endregion

        #region Events
        #endregion

        #region Functions

        /// <summary>  
        /// Gibt die Statistikdaten aller Departments im angegeben Zeitraum zurück.
        /// </summary>           
        public static ObservableCollection<CDepartmentStatisticsDataModel> GetDepartmentsStatistics(DateTime daStart, DateTime daEnd, enDisplayStates DisplayState, NorlaRixResourceTimePlannerEntities dbContext = null)
        {
            ObservableCollection<CDepartmentStatisticsDataModel> vmDepartmentStatistics = new ObservableCollection<CDepartmentStatisticsDataModel>();
            try
            {
                List<tbl_Departments> lsDepartments = DepartmentViewModel.GetDepartments(true, dbContext).ToList();
                foreach (tbl_Departments dbDepartment in lsDepartments)
                {
                    // Only take departments that have shift assignments or overtime
                    if (dbDepartment.tbl_ShiftAssignments.Count > 0 || dbDepartment.tbl_Overtimes.Count > 0)
                    {
                        // The context passed in is not forwarded here; null is passed instead.
                        CDepartmentStatisticsDataModel vmDepartmentStatistic = GetDepartmentStatistics(dbDepartment, daStart, daEnd, DisplayState, null);
                        // Null results are left out, so the collection can be shorter than the
                        // list of qualifying departments.
                        if (vmDepartmentStatistic != null) vmDepartmentStatistics.Add(vmDepartmentStatistic);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
                // On any error the whole result is null rather than an empty collection, so
                // callers must check for null.
                return null;
            }

            return vmDepartmentStatistics;
        }
        /// <summary>  
        /// Gibt die maximal verfügbare Zeit eines Departments im angegeben Zeitraum zurück.
        /// </summary>           
        public static CDepartmentStatisticsDataModel GetDepartmentStatistics(tbl_Departments dbDepartment, DateTime daStart, DateTime daEnd, enDisplayStates DisplayState, NorlaRixResourceTimePlannerEntities dbContext = null)
        {
            return null;
        }

        /// <summary>
        /// Berechnet die Besetzung und Tätigkeitszeit einer Department
        /// </summary>
        protected static void GetTaskTimes(CDepartmentStatisticsDataModel dpModel, DateTime daStart, DateTime daEnd)
        {
            // Durch Linq auf Objekte vermieden, welche z.T. schon entfernt wurde

            // Einschränkung der Tasks hinzugefügt: nicht-operative Tasks bzw. Summary Tasks selber nicht beachten
            long lDepId = dpModel.DepartmentId;
            // Selects staff with at least one shift in this department that overlaps the period;
            // both bounds are inclusive.
            List<tbl_HumanResources> lsHumanResources = App.DBEntities.tbl_HumanResources.Where(hr => hr.tbl_ShiftAssignments.Where(hsa => hsa.SHA_Start <= daEnd && hsa.SHA_End >= daStart && hsa.SHA_FK_D_ID.Equals(lDepId)).Count() > 0).ToList();
            foreach (tbl_HumanResources hr in lsHumanResources)
            {

                // A task overlaps the period if it starts by the end and either its calculated end
                // or its end reaches the start.
                List<tbl_HumanTaskAssoc> lshtas = hr.tbl_HumanTaskAssoc.Where(htas => htas.tbl_Task.T_Start <= daEnd && (htas.tbl_Task.T_CalculatedEnd >= daStart || htas.tbl_Task.T_End >= daStart)).ToList();
                foreach (tbl_HumanTaskAssoc htas in lshtas)
                {

                    // Only leaf tasks count, so summary tasks do not add their children's effort a
                    // second time.
                    if (htas.tbl_Task.tbl_TaskChilds.Count <= 0)
                    {
                        // Proposal view skips contract tasks, contract view keeps only contract
                        // tasks, and planning view skips proposals; any other state keeps every
                        // task.
                        if (dpModel.DisplayState.Equals(enDisplayStates.Proposal))
                        {
                            if (htas.tbl_Task.T_TaskState.Equals((int)enDisplayStates.Contract))
                                continue;
                        }
                        else if (dpModel.DisplayState.Equals(enDisplayStates.Contract))
                        {
                            if (!htas.tbl_Task.T_TaskState.Equals((int)enDisplayStates.Contract))
                                continue;
                        }
                        else if (dpModel.DisplayState.Equals(enDisplayStates.Planning))
                        {
                            if (htas.tbl_Task.T_TaskState.Equals((int)enDisplayStates.Proposal))
                                continue;
                        }

                        // Effort counts a day as 24 hours: 1 day, 2 hours and 30 minutes gives
                        // 1440 + 120 + 30 = 1590 minutes. Completed time has no days part.
                        Int64 lEffort = htas.tbl_Task.T_EffortMinutes + htas.tbl_Task.T_EffortHours * 60 + htas.tbl_Task.T_EffortDays * 24 * 60;
                        Int64 lCompleted = htas.tbl_Task.T_CompletedMinutes + htas.tbl_Task.T_CompletedHours * 60;

                        // The task's effort is split evenly among all assigned staff, including
                        // staff outside this department; integer division drops the remainder, so
                        // 100 minutes over 3 people gives 33 each.
                        if (htas.tbl_Task.tbl_HumanTaskAssoc.Count() > 0)
                        {
                            lEffort = lEffort / htas.tbl_Task.tbl_HumanTaskAssoc.Count();
                            lCompleted = lCompleted / htas.tbl_Task.tbl_HumanTaskAssoc.Count();
                        }

                        // Adds to the model's existing totals, so calling this twice on the same
                        // model counts the effort twice.
                        dpModel.CapacityPlannedMinutes += lEffort;
                        dpModel.CapacityWorkedMinutes += lCompleted;
                    }
                 }

            }
            
        }
        #endregion
    }
}
