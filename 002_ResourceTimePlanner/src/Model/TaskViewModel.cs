using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

using Itenso.TimePeriod;
using ResourceTimePlanner.Utils;
using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    ///     Represents a Task with which is displayed in the hierarchical project catalog
    /// </summary>
    public class TaskViewModel : TreeViewItemViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        #region Fields and Properties
        /// <summary>
        ///     Pointer to the EDM Entity Task
        /// </summary>
        public tbl_Task m_dbTask;

        
        /// <summary>
        ///     Represents the assigned HR Resources
        /// </summary>
        protected ObservableCollection<HumanResourceViewModel> m_clAssignedHumanResources;
        /// <summary>
        ///     Represents the assigned Machine Resources
        /// </summary>
        protected ObservableCollection<MachineResourceViewModel> m_clAssignedMachineResources;
        /// <summary>
        ///     Represents the assigned Material Resources
        /// </summary>
        protected ObservableCollection<ArticleResourceViewModel> m_clAssignedArticleResources;

        /// <summary>
        ///     Represents the name of the task
        /// </summary>
        public string TaskName
        {
            get
            {
                return m_dbTask.T_Name;
            }
            set
            {
                m_dbTask.T_Name = value;
                OnPropertyChanged("TaskName");
            }
        }
        /// <summary>
        ///     Represents the task number
        /// </summary>
        public string TaskNumber
        {
            get
            {
                return m_dbTask.T_Number;
            }
            set
            {
                m_dbTask.T_Number = value;

                OnPropertyChanged("TaskNumber");
            }
        }

        /// <summary>
        ///     Represents the TaskIndex
        /// </summary>
        public string TaskIndex
        {
            get
            {
                return m_dbTask.T_TaskIndex;
            }
            set
            {
                m_dbTask.T_TaskIndex = value;
                OnPropertyChanged("TaskIndex");
            }
        }

        /// <summary>
        ///     Represents the ID of the task
        /// </summary>
        public long T_ID
        {
            get
            {
                return m_dbTask.T_ID;
            }
        }
        /// <summary>
        ///     Represents the start-date of the task
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return m_dbTask.T_Start;
            }
            set
            {
                m_dbTask.T_Start = value;
                OnPropertyChanged("StartDate");
            }
        }

        /// <summary>
        ///     Represents the end-date of the task
        /// </summary>
        public DateTime FinishDate
        {
            get
            {
                // When a calculated end exists it wins over the stored T_End. Durations and the
                // range filters use this same rule.
                if (m_dbTask.T_CalculatedEnd != null)
                {
                    return (DateTime)m_dbTask.T_CalculatedEnd;
                }
                else
                {
                    return m_dbTask.T_End;
                }
            }
            set
            {
                m_dbTask.T_End = value;
                OnPropertyChanged("FinishDate");
            }
        }
        /// <summary>
        ///     Represents the untouched end-date of the task
        /// </summary>
        public DateTime MaxFinishDate
        {
            get
            {
                return m_dbTask.T_End;
            }
            set
            {
                m_dbTask.T_End = value;
                OnPropertyChanged("MaxFinishDate");
            }
        }

        /// <summary>
        ///     Returns if the current task is in a "real" Planning State (a given start- and end-date, not needed to be calculated)
        /// </summary>
        public bool IsCalculatedProject
        {
            get
            {
                // Only Proposal, Contract and Planning look at the project's import flags, and
                // each of them checks its own flag. A new import in that phase counts as not
                // calculated. Every other state, and a missing task (state -1), counts as not
                // calculated.
                if (((enDisplayStates)this.TaskState).Equals(enDisplayStates.Proposal))
                {
                    return m_dbTask.tbl_Sections.tbl_Project.P_IsNewImport ? false : true;
                }
                else if (((enDisplayStates)this.TaskState).Equals(enDisplayStates.Contract))
                {
                    return m_dbTask.tbl_Sections.tbl_Project.P_IsNewImportContract ? false : true;
                }
                else if (((enDisplayStates)this.TaskState).Equals(enDisplayStates.Planning))
                {
                    return m_dbTask.tbl_Sections.tbl_Project.P_IsNewImportPlanning ? false : true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        ///     Returns if the current task is the last opened task in the task tree
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return this.IsExpanded;
            }
            set
            {
                this.IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }
        /// <summary>
        ///     Indicates if the task is finished yet
        /// </summary>
        public bool IsFinished
        {
            get
            {
                if(m_dbTask == null)
                {
                    return false;
                }

                return m_dbTask.T_IsCompleted;
            }
            set
            {
                m_dbTask.T_IsCompleted = (bool)value;
                OnPropertyChanged("IsFinished");
            }
        }

        /// <summary>
        ///     Returns the name of the project
        /// </summary>
        public string ProjectName
        {
            get
            {
                if (m_dbTask == null)
                {
                    return String.Empty;
                }
                else
                {
                    return m_dbTask.tbl_Sections.tbl_Project.P_Name;
                }
            }
        }
        /// <summary>
        ///     Returns the project customer
        /// </summary>
        public string ProjectCustomer
        {
            get
            {
                if (m_dbTask == null)
                {
                    return String.Empty;
                }
                else
                {
                    string strTemp = m_dbTask.tbl_Sections.tbl_Project.P_Customer;
                    return strTemp;
                }
            }
        }
        /// <summary>
        ///     Returns the project ID
        /// </summary>
        public long ProjectId
        {
            get
            {
                if (m_dbTask == null)
                {
                    return 0;
                }
                else
                {
                    return m_dbTask.tbl_Sections.tbl_Project.P_ID;
                }
            }
        }
        /// <summary>
        ///     Returns the project number
        /// </summary>
        public string ProjectNumber
        {
            get
            {
                if (m_dbTask == null)
                {
                    return String.Empty;
                }
                else
                {
                    return m_dbTask.tbl_Sections.tbl_Project.P_ProjectNumber;
                }
            }
        }
        /// <summary>
        ///     Returns the name of the section
        /// </summary>
        public string SectionName
        {
            get
            {
                if (m_dbTask == null)
                {
                    return String.Empty;
                }
                else
                {
                    string strTemp = m_dbTask.tbl_Sections.S_SectionNumber + " - " + m_dbTask.tbl_Sections.S_Name;
                    return strTemp;
                }
            }
        }

        /// <summary>
        ///     Returns the task duration in minutes
        /// </summary>
        public float TaskDurationMinutes
        {
            get
            {
                // Duration follows FinishDate, so it uses the calculated end when one exists, not
                // the planned T_End.
                return (float)(this.FinishDate - this.StartDate).TotalMinutes;
            }
        }
        /// <summary>
        ///     Returns the task duration in hours
        /// </summary>
        public float TaskDurationHours
        {
            get
            {
                return (float)Math.Round(this.TaskDurationMinutes / 60F, 2);
            }
        }
        /// <summary>
        ///     Returns the task duration in days
        /// </summary>
        public float TaskDurationDays
        {
            get
            {
                return (float)Math.Round(this.TaskDurationMinutes / 60F / 24F, 2);
            }
        }

        /// <summary>
        ///     Indicates if the task is a mileston
        /// </summary>
        public bool IsMilestoneTask
        {
            get
            {
                return Convert.ToBoolean(m_dbTask.T_IsMileStone);
            }
            set
            {
                m_dbTask.T_IsMileStone = Convert.ToInt64(value);

                OnPropertyChanged("IsMilestoneTask");
            }
        }

        /// <summary>
        ///     Returns the planned task duration in minutes
        /// </summary>
        public int TaskPlannedMinutes
        {
            get
            {
                int iRet = 0;

                if (m_dbTask == null)
                {
                    return iRet;
                }

                // Planned effort in minutes adds minutes, hours times 60 and days times 1440. For
                // example, 1 day, 2 hours and 5 minutes gives 1565.
                iRet = (int)m_dbTask.T_EffortMinutes;
                iRet += ((int)m_dbTask.T_EffortHours * 60);
                iRet += ((int)m_dbTask.T_EffortDays * 1440);

                return iRet;

            }
        }
        /// <summary>
        ///     Returns the planned task duration in hours
        /// </summary>
        public double TaskPlannedHours
        {
            get
            {
                return Math.Round(this.TaskPlannedMinutes / 60F, 2);
            }
        }
        /// <summary>
        ///     Returns the planned task duration in days
        /// </summary>
        public double TaskPlannedDays
        {
            get
            {
                return Math.Round(this.TaskPlannedMinutes / 60F / 24F, 2);
            }
        }

        /// <summary>
        ///     Returns the number of assigned HR Resources
        /// </summary>
        public int AssignedHRNumber
        {
            get
            {
                if (m_dbTask == null)
                {
                    return 0;
                }

                return m_dbTask.tbl_HumanTaskAssoc.Count;
            }
        }
        /// <summary>
        ///     Sets or gets the assigned HR Resources per task
        /// </summary>
        public ObservableCollection<HumanResourceViewModel> AssignedHumanResources
        {
            get { return m_clAssignedHumanResources; }
            set
            {
                m_clAssignedHumanResources = value;

                OnPropertyChanged("AssignedHumanResources");

                return;
            }
        }
        /// <summary>
        ///     Returns the number of assigned Machine Resources
        /// </summary>
        public int AssignedMachResNumber
        {
            get
            {
                if (m_dbTask == null)
                {
                    return 0;
                }

                return m_dbTask.tbl_MachineTaskAssoc.Count;
            }
        }
        /// <summary>
        ///     Sets or gets the assigned Machine Resources per task
        /// </summary>
        public ObservableCollection<MachineResourceViewModel> AssignedMachineResources
        {
            get { return m_clAssignedMachineResources; }
            set
            {
                m_clAssignedMachineResources = value;

                OnPropertyChanged("AssignedMachineResources");

                return;
            }
        }
        /// <summary>
        ///     Returns the number of assigned Article Resources
        /// </summary>
        public int AssignedArticleResNumber
        {
            get
            {
                if (m_dbTask == null)
                {
                    return 0;
                }

                return m_dbTask.tbl_ArticleTaskAssoc.Count;
            }
        }
        /// <summary>
        ///     Sets or gets the assigned Article Resources per task
        /// </summary>
        public ObservableCollection<ArticleResourceViewModel> AssignedArticleResources
        {
            get { return m_clAssignedArticleResources; }
            set
            {
                m_clAssignedArticleResources = value;

                OnPropertyChanged("AssignedArticleResources");

                return;
            }
        }

        /// <summary>
        ///     Returns the current DisplayState of the task represented by a (multilingual) string
        /// </summary>
        public string TaskStateString
        {
            get
            {
                if (m_dbTask == null)
                {
                    return String.Empty;
                }

                return ACResourceUtils.GetStateString((enDisplayStates)m_dbTask.T_TaskState);
            }
        }
        /// <summary>
        ///     Returns the current DisplayState of the task represented by the enum <see cref="enDisplayStates"/> 
        /// </summary>
        public int TaskState
        {
            get
            {
                if (m_dbTask == null)
                {
                    return -1;
                }

                return m_dbTask.T_TaskState;
            }
        }

        /// <summary>
        ///     Sets or gets the description of the task 
        /// </summary>
        public string Description
        {
            get
            {
                if (m_dbTask == null)
                {
                    return String.Empty;
                }
                return m_dbTask.T_Description;
            }
            set
            {
                if (m_dbTask == null)
                {
                    return;
                }

                m_dbTask.T_Description = value;

                OnPropertyChanged("Description");

                return;
            }
        }

        /// <summary>
        ///     Indicated if the task has no child tasks
        /// </summary>
        public bool HasNoChildren
        {
            get
            {
                if (m_dbTask == null)
                {
                    return true;
                }
                return m_dbTask.tbl_TaskChilds.Count == 0;
            }
        }



        #endregion

        #region Construction functions
        /// <summary>
        ///     Creates a TaskVM instance with the given EDM Task instance
        /// </summary>
        /// <param name="task">The data entity model</param>
        public TaskViewModel(tbl_Task task)
            : base(null, true)
        {
            m_dbTask = task;
        }

        /// <summary>
        ///     Creates all the sub-tasks from the current task
        /// </summary>
        protected override void LoadChildren()
        {
            // Child view models are built one level at a time, each around its own child entity.
            foreach (tbl_Task itTk in this.m_dbTask.tbl_TaskChilds)
            {
                this.Children.Add(new TaskViewModel(itTk));
            }
        }

        /// <summary>
        ///     Loads the assigned HR Resources once and adds them to the related EDM Model
        /// </summary>
        /// <returns>True on success, False on failure</returns>
        public bool LoadAssignedHr()
        {
            // A new collection replaces the old one on every load, so bindings receive a change
            // event. If loading fails partway, the collection keeps the items added before the
            // error.
            AssignedHumanResources = new ObservableCollection<HumanResourceViewModel>();
            try
            {
                foreach (tbl_HumanTaskAssoc itHr in m_dbTask.tbl_HumanTaskAssoc)
                {
                    AssignedHumanResources.Add(new HumanResourceViewModel(itHr.tbl_HumanResources));
                }

                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());

                return false;
            }
        }

        /// <summary>
        ///     Loads the assigned Article Resources once and adds them to the related EDM Model
        /// </summary>
        /// <returns>True on success, False on failure</returns>
        public bool LoadAssignedArticles()
        {
            AssignedArticleResources = new ObservableCollection<ArticleResourceViewModel>();
            try
            {
                foreach (tbl_ArticleTaskAssoc itAr in m_dbTask.tbl_ArticleTaskAssoc)
                {
                    AssignedArticleResources.Add(new ArticleResourceViewModel(itAr.tbl_ArticleResources));
                }

                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());

                return false;
            }

        }

        /// <summary>
        ///     Loads the assigned Machine Resources once and adds them to the related EDM Model
        /// </summary>
        /// <returns>True on success, False on failure</returns>
        public bool LoadAssignedMachines()
        {
            AssignedMachineResources = new ObservableCollection<MachineResourceViewModel>();
            try
            {
                foreach (tbl_MachineTaskAssoc itMr in m_dbTask.tbl_MachineTaskAssoc)
                {
                    AssignedMachineResources.Add(new MachineResourceViewModel(itMr.tbl_MachineResources));
                }

                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());

                return false;
            }

        }
        #endregion

        #region Implemented functions
        /// <summary>
        ///     Refreshes the current task and all references in the EDM Model
        /// </summary>
        /// <returns>True on success, False on failure</returns>
        public bool Refresh()
        {
            if (m_dbTask == null)
            {
                return false;
            }

            try
            {
                var curId = m_dbTask.T_ID;
                // The entity is fetched again by its id from the shared context. If it is no
                // longer found, the old entity stays in place and the method returns false.
                IQueryable<tbl_Task> liTask = App.DBEntities.tbl_Task.Where(t => t.T_ID == curId);

                if (liTask.Count() > 0)
                {
                    m_dbTask = liTask.First();
                    LoadAssignedHr();
                    LoadAssignedArticles();
                    LoadAssignedMachines();

                    // Raising the event with an empty name tells bindings that every property has
                    // changed, because the whole entity was replaced.
                    OnPropertyChanged(String.Empty);

                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///     [static]
        /// 
        ///     Returns all available EDM Tasks as unique observable collection of task names
        /// 
        /// </summary>
        /// <returns>The unique observable collection of task names if success, otherwise null</returns>
        public static ObservableCollection<string> GetAvailableTaskNames(bool bFilterMapped = false)
        {
            try
            {
                //This is a queryable collection
                var selection = App.DBEntities.tbl_Task
                    .Select(t => new { T_Name = t.T_Name })
                   .Distinct()
                   .OrderBy(t => t.T_Name);

                if(bFilterMapped)
                {
                    // When filtering, names that already have a department mapping are dropped.
                    // The comparison ignores carriage returns and surrounding spaces on both
                    // sides.
                    selection = selection
                    .Where(tn => !App.DBEntities.tbl_TaskDepartmentMapping
                    .Where(tm => tm.TM_TaskName.Replace("\r", "").Trim() == tn.T_Name.Replace("\r", "").Trim())
                    .Any())
                    .OrderBy(t => t.T_Name);

                }

                /// Iterate through the collection to create our queryable grid
                ObservableCollection<string> clTask = new ObservableCollection<string>();
                foreach (var itTask in selection)
                {
                    // Names are trimmed and stripped of carriage returns only after the distinct
                    // step, so two stored names that differ only in those characters can both show
                    // up.
                    clTask.Add(itTask.T_Name.Trim().Replace("\r", ""));
                }


                return clTask;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());

                return null;
            }
        }

        /// <summary>
        ///     [static]
        /// 
        ///     Returns all tasks in range
        /// 
        /// </summary>
        /// <param name="daStart">The start-date of the tasks to request</param>
        /// <param name="daEnd">The end-date of the tasks to request</param>
        /// <param name="bShowMilestones">Indicated if mileston should be returned too</param>
        /// <param name="vmRes">Optional parameter of a human specific request</param>
        /// <param name="bIsVisible">Indicated if tasks should be visible for the sceduler or not</param>
        /// <param name="bIsCompleted">Indicated if completed tasks should be returned or not</param>
        /// <returns></returns>
        public static ObservableCollection<TaskViewModel> GetTasks(DateTime? daStart = null, DateTime? daEnd = null, bool bShowMilestones = false, HumanResourceViewModel vmRes = null, bool? bIsVisible = null, bool? bIsCompleted = null)
        {
            ObservableCollection<TaskViewModel> clTasks = new ObservableCollection<TaskViewModel>();

            IQueryable<tbl_Task> liTasks = null;

            if(vmRes == null)
            {
                if (daStart == null && daEnd == null)
                {
                    // With bShowMilestones set, every milestone flag above -1 passes. Otherwise
                    // only values below 1 pass. The visible and completed checks accept both
                    // values when no filter is given.
                    liTasks = App.DBEntities.tbl_Task.Where(t => (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && (bIsVisible.HasValue ? t.T_IsVisible.Equals(bIsVisible.Value) : (t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false))) && (bIsCompleted.HasValue ? t.T_IsCompleted.Equals(bIsCompleted.Value) : (t.T_IsCompleted.Equals(true) || t.T_IsCompleted.Equals(false))));
                }
                else if (daStart != null && daEnd == null)
                {
                    // A start date with no end keeps the tasks whose effective end falls on or
                    // after the start.
                    liTasks = App.DBEntities.tbl_Task.Where(t => ((t.T_CalculatedEnd == null ? t.T_End : t.T_CalculatedEnd.Value) >= daStart.Value) && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && (bIsVisible.HasValue ? t.T_IsVisible.Equals(bIsVisible.Value) : (t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false))) && (bIsCompleted.HasValue ? t.T_IsCompleted.Equals(bIsCompleted.Value) : (t.T_IsCompleted.Equals(true) || t.T_IsCompleted.Equals(false))));
                }
                else if (daStart != null && daEnd != null)
                {
                    // Overlap test: the task starts by the end date and its effective end,
                    // calculated or stored, falls on or after the start date.
                    liTasks = App.DBEntities.tbl_Task.Where(t => t.T_Start <= daEnd.Value && ((t.T_CalculatedEnd == null ? t.T_End : t.T_CalculatedEnd.Value) >= daStart.Value) && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && (bIsVisible.HasValue ? t.T_IsVisible.Equals(bIsVisible.Value) : (t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false))) && (bIsCompleted.HasValue ? t.T_IsCompleted.Equals(bIsCompleted.Value) : (t.T_IsCompleted.Equals(true) || t.T_IsCompleted.Equals(false))));
                }
                else if (daStart == null && daEnd != null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => t.T_Start <= daEnd.Value && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && (bIsVisible.HasValue ? t.T_IsVisible.Equals(bIsVisible.Value) : (t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false))) && (bIsCompleted.HasValue ? t.T_IsCompleted.Equals(bIsCompleted.Value) : (t.T_IsCompleted.Equals(true) || t.T_IsCompleted.Equals(false))));
                }
            }
            else
            {
                if (daStart == null && daEnd == null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.tbl_HumanTaskAssoc.Any(asc => asc.HTA_FK_HR_ID.Equals(vmRes.DbId)) && (bIsVisible.HasValue ? t.T_IsVisible.Equals(bIsVisible.Value) : (t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false))) && (bIsCompleted.HasValue ? t.T_IsCompleted.Equals(bIsCompleted.Value) : (t.T_IsCompleted.Equals(true) || t.T_IsCompleted.Equals(false))));
                }
                else if (daStart != null && daEnd == null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => ((t.T_CalculatedEnd == null ? t.T_End : t.T_CalculatedEnd.Value) >= daStart.Value) && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.tbl_HumanTaskAssoc.Any(asc => asc.HTA_FK_HR_ID.Equals(vmRes.DbId)) && (bIsVisible.HasValue ? t.T_IsVisible.Equals(bIsVisible.Value) : (t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false))) && (bIsCompleted.HasValue ? t.T_IsCompleted.Equals(bIsCompleted.Value) : (t.T_IsCompleted.Equals(true) || t.T_IsCompleted.Equals(false))));
                }
                else if (daStart != null && daEnd != null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => t.T_Start <= daEnd.Value && ((t.T_CalculatedEnd == null ? t.T_End : t.T_CalculatedEnd.Value) >= daStart.Value) && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.tbl_HumanTaskAssoc.Any(asc => asc.HTA_FK_HR_ID.Equals(vmRes.DbId)) && (bIsVisible.HasValue ? t.T_IsVisible.Equals(bIsVisible.Value) : (t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false))) && (bIsCompleted.HasValue ? t.T_IsCompleted.Equals(bIsCompleted.Value) : (t.T_IsCompleted.Equals(true) || t.T_IsCompleted.Equals(false))));
                }
                else if (daStart == null && daEnd != null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => t.T_Start <= daEnd.Value && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.tbl_HumanTaskAssoc.Any(asc => asc.HTA_FK_HR_ID.Equals(vmRes.DbId)) && (bIsVisible.HasValue ? t.T_IsVisible.Equals(bIsVisible.Value) : (t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false))) && (bIsCompleted.HasValue ? t.T_IsCompleted.Equals(bIsCompleted.Value) : (t.T_IsCompleted.Equals(true) || t.T_IsCompleted.Equals(false))));
                }
            }

            // When only an end date is given, the tasks starting by that date are kept.
            foreach (tbl_Task itTask in liTasks)
            {
                clTasks.Add(new TaskViewModel(itTask));
            }

            return clTasks;
        }
        /// <summary>
        ///     [static]
        /// 
        ///     Returns all tasks in range of a given machine
        /// 
        /// </summary>
        /// <param name="daStart">The start-date of the tasks to get</param>
        /// <param name="daEnd">The end-date of the tasks to get</param>
        /// <param name="vmRes">The machine-parameter to use</param>
        /// <param name="bShowMilestones">Indicated if mileston should be returned too</param>
        /// <returns></returns>
        public static ObservableCollection<TaskViewModel> GetTasksForMachine(DateTime? daStart, DateTime? daEnd, MachineResourceViewModel vmRes, bool bShowMilestones = false)
        {
            ObservableCollection<TaskViewModel> clTasks = new ObservableCollection<TaskViewModel>();

            IQueryable<tbl_Task> liTasks = null;

            if (daStart == null && daEnd == null)
            {
                liTasks = App.DBEntities.tbl_Task.Where(t => (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.tbl_MachineTaskAssoc.Any(asc => asc.MTA_FK_MR_ID.Equals(vmRes.DbId)));
            }
            else if (daStart != null && daEnd == null)
            {
                liTasks = App.DBEntities.tbl_Task.Where(t => ((t.T_CalculatedEnd == null ? t.T_End : t.T_CalculatedEnd.Value) >= daStart.Value) && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.tbl_MachineTaskAssoc.Any(asc => asc.MTA_FK_MR_ID.Equals(vmRes.DbId)));
            }
            else if (daStart != null && daEnd != null)
            {
                liTasks = App.DBEntities.tbl_Task.Where(t => t.T_Start <= daEnd.Value && ((t.T_CalculatedEnd == null ? t.T_End : t.T_CalculatedEnd.Value) >= daStart.Value) && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.tbl_MachineTaskAssoc.Any(asc => asc.MTA_FK_MR_ID.Equals(vmRes.DbId)));
            }
            else if (daStart == null && daEnd != null)
            {
                liTasks = App.DBEntities.tbl_Task.Where(t => t.T_Start <= daEnd.Value && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.tbl_MachineTaskAssoc.Any(asc => asc.MTA_FK_MR_ID.Equals(vmRes.DbId)));
            }

            foreach (tbl_Task itTask in liTasks)
            {
                clTasks.Add(new TaskViewModel(itTask));
            }

            return clTasks;
        }

        /// <summary>
        ///     [static]
        /// 
        ///     Returns all tasks in range sorted by state
        /// 
        /// </summary>
        /// <param name="daStart">The start-date of the tasks to request</param>
        /// <param name="daEnd">The end-date of the tasks to request</param>
        /// <param name="displayState">The task state as enumeration <see cref="enDisplayStates"/></param>
        /// <param name="bShowMilestones">Indicated if mileston should be returned too</param>
        /// <param name="vmRes">Optional parameter of a human specific request</param>
        /// <returns></returns>
        public static ObservableCollection<TaskViewModel> GetTasksByState(DateTime? daStart = null, DateTime? daEnd = null, enDisplayStates displayState = enDisplayStates.Planning, bool bShowMilestones = false, HumanResourceViewModel vmRes = null)
        {
            ObservableCollection<TaskViewModel> clTasks = new ObservableCollection<TaskViewModel>();

            IQueryable<tbl_Task> liTasks = null;

            if(vmRes == null)
            {
                if (daStart == null && daEnd == null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.T_TaskState == (int)displayState);
                }
                else if (daStart != null && daEnd == null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => ((t.T_CalculatedEnd == null ? t.T_End : t.T_CalculatedEnd.Value) >= daStart.Value) && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.T_TaskState == (int)displayState);
                }
                else if (daStart != null && daEnd != null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => t.T_Start <= daEnd.Value && ((t.T_CalculatedEnd == null ? t.T_End : t.T_CalculatedEnd.Value) >= daStart.Value) && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.T_TaskState == (int)displayState);
                }
                else if (daStart == null && daEnd != null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => t.T_Start <= daEnd.Value && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.T_TaskState == (int)displayState);
                }
            }
            else
            {
                if (daStart == null && daEnd == null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.tbl_HumanTaskAssoc.Any(asc => asc.HTA_FK_HR_ID.Equals(vmRes.DbId)) && (t.T_TaskState == (int) displayState));
                }
                else if (daStart != null && daEnd == null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => ((t.T_CalculatedEnd == null ? t.T_End : t.T_CalculatedEnd.Value) >= daStart.Value) && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.tbl_HumanTaskAssoc.Any(asc => asc.HTA_FK_HR_ID.Equals(vmRes.DbId)) && (t.T_TaskState == (int)displayState));
                }
                else if (daStart != null && daEnd != null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => t.T_Start <= daEnd.Value && ((t.T_CalculatedEnd == null ? t.T_End : t.T_CalculatedEnd.Value) >= daStart.Value) && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.tbl_HumanTaskAssoc.Any(asc => asc.HTA_FK_HR_ID.Equals(vmRes.DbId)) && (t.T_TaskState == (int)displayState));
                }
                else if (daStart == null && daEnd != null)
                {
                    liTasks = App.DBEntities.tbl_Task.Where(t => t.T_Start <= daEnd.Value && (bShowMilestones ? t.T_IsMileStone > -1 : t.T_IsMileStone < 1) && t.tbl_HumanTaskAssoc.Any(asc => asc.HTA_FK_HR_ID.Equals(vmRes.DbId)) && (t.T_TaskState == (int)displayState));
                }
            }

            foreach (tbl_Task itTask in liTasks)
            {
                clTasks.Add(new TaskViewModel(itTask));
            }

            return clTasks;
        }

        /// <summary>
        /// Books time only for tasks in the given state group that overlap the range, are not
        /// milestones and have no staff assigned. The booked minutes are returned through
        /// lMinutesSum. If either date is not a valid SQL date, the result is empty and the sum is
        /// zero.
        /// </summary>
        public static ITimePeriodCollection GetHumanTasksTimesRest(DateTime daStart, DateTime daEnd, enDisplayStates displayState, out long lMinutesSum)
        {
            /// Check the given dates
            if (!RenvoLinUtils.isValidSqlDate(daStart) || !RenvoLinUtils.isValidSqlDate(daEnd))
            {
                ITimePeriodCollection clEmpty = new TimePeriodCollection();
                lMinutesSum = 0;
                return clEmpty;
            }

            /// Create our task query
            IQueryable<tbl_Task> liTask = null;
            /// Get our filter states
            List<int> liDisplayStatesToSelect = TaskViewModel.GetTaskStatesToShow(displayState);
            /// Build our statement
            liTask = App.DBEntities.tbl_Task.Where(t =>
                                                                    t.T_Start <= daEnd &&
                                                                    (
                                                                        (t.T_CalculatedEnd != null ? t.T_CalculatedEnd.Value >= daStart : t.T_End >= daStart)
                                                                    ) &&
                                                                    (t.T_IsMileStone < 1) &&
                                                                    t.tbl_HumanTaskAssoc.Count <= 0 &&
                                                                    (liDisplayStatesToSelect.Any(s => s == t.T_TaskState))
                                                                    );

            /// Calculalte the time
            long lSum = 0;
            // The start and end dates double as the clipping window, so booked periods stay inside
            // this range.
            ITimePeriodCollection retValues = GetRealTasksTimes(liTask, out lSum, daStart, daEnd) as ITimePeriodCollection;
            lMinutesSum = lSum;
            return retValues;
        }

        /// <summary>
        ///     [private static]
        /// 
        ///     Retrieves all time-periods of a given task
        /// 
        /// </summary>
        /// <param name="liTasks">The requested task</param>
        /// <param name="lMinutesSum">The amount of minutes of the task</param>
        /// <returns>The time period of the given task</returns>
        private static ITimePeriodCollection GetRealTasksTimes(IQueryable<tbl_Task> liTasks, out long lMinutesSum, DateTime minStart, DateTime maxEnd)
        {
            // The sum is only the minutes actually booked inside the window and shifts. It can be
            // less than the effort the tasks ask for.
            lMinutesSum = 0;
            /// Create the return value
            ITimePeriodCollection clBookedTaskPeriods = new TimePeriodCollection();
            /// Check the given param and count the list items
            if (liTasks == null || liTasks.Count() <= 0)
            {
                return clBookedTaskPeriods;
            }
            /// Iterate through all found tasks
            foreach (tbl_Task itTask in liTasks)
            {
                /// Get and process the whole list of periods
                /// TaskBreaks are out of the task
                /// Shift are in the task
                TaskViewModel vmTask = new TaskViewModel(itTask);

                /// Create start and end-date
                DateTime daStart = vmTask.StartDate;
                DateTime daEnd = vmTask.FinishDate;

                // The task span is clipped to the requested window, so booking never starts before
                // minStart and shift periods never reach past maxEnd. Effort that does not fit
                // inside the clipped span stays unbooked.
                if (daStart < minStart) daStart = minStart;
                if (daEnd > maxEnd) daEnd = maxEnd;

                /// Get the assigned shift period list
                ITimePeriodCollection clShiftPeriodsList = null;
                // A task without a shift is treated as one continuous working block from the
                // clipped start to the clipped end.
                if (itTask.T_FK_SH_ID == null)
                {
                    clShiftPeriodsList = new TimePeriodCollection() { new TimeRange(daStart, daEnd) };
                }
                else
                {
                    ShiftViewModel vmShift = new ShiftViewModel(itTask.tbl_Shifts);
                    clShiftPeriodsList = vmShift.GetShiftPeriodsWithinScope(new Itenso.TimePeriod.TimeRange(daStart, daEnd));
                }
                /// Check and filter the given break periods
                ITimePeriodCollection clBreakPriodsFilter = new TimePeriodCollection();
                // The breaks are gathered once per task and used as exclusions for every shift
                // period below.
                ObservableCollection<TaskBreaksViewModel> itTaskBreakList = TaskBreaksViewModel.GetTaskBreaksForTask(itTask);
                if (itTaskBreakList != null && itTaskBreakList.Count > 0)
                {
                    foreach (TaskBreaksViewModel dbBreak in itTaskBreakList)
                    {
                        clBreakPriodsFilter.Add(new TimeRange(dbBreak.Start, dbBreak.End));
                    }
                }
                /// Get all in minutes
                long lMinutes = vmTask.GetEffortMinutes();
                /// Consider the amount of assigned HR Resources to devide the amount of Minutes
                if (vmTask.AssignedHRNumber > 0)
                {
                    // The effort is split evenly across the assigned staff using integer division.
                    // For example, 100 minutes with 3 people gives 33 minutes, so the remainder
                    // minute is lost.
                    lMinutes /= vmTask.AssignedHRNumber;
                }
                /// Iterate through the shift periods
                foreach (ITimePeriod itShift in clShiftPeriodsList)
                {
                    // Once the effort is used up, the remaining shifts of this task are not
                    // booked.
                    if (lMinutes <= 0)
                    {
                        break;
                    }

                    if (clBreakPriodsFilter.Count > 0)
                    {
                        /// Create gap calculator
                        TimeGapCalculator<TimeRange> gapCalculator = new TimeGapCalculator<TimeRange>();
                        /// Get the user gaps betweens breaks (excluded) 
                        DateTime dtStart = itShift.Start;

                        TimeBlock clToCheck = new TimeBlock(dtStart, itShift.End);
                        // Gaps are the parts of the shift that no break covers. Every break of the
                        // task is passed, and the calculator clips the result to the shift block.
                        ITimePeriodCollection clGaps = gapCalculator.GetGaps(clBreakPriodsFilter, clToCheck);
                        foreach (ITimePeriod itPeriod in clGaps)
                        {
                            // A gap longer than the remaining minutes takes only what is left. For
                            // example, with 90 minutes left and a 120-minute gap starting at
                            // 08:00, the booking runs 08:00 to 09:30 and the gap loop ends.
                            if (itPeriod.Duration.TotalMinutes > lMinutes)
                            {
                                if (lMinutes > 0)
                                {
                                    BookedTaskPeriod tpPeriod = new BookedTaskPeriod(itPeriod.Start, itPeriod.Start.AddMinutes(lMinutes), itTask);
                                    lMinutesSum += (long)tpPeriod.Duration.TotalMinutes;
                                    clBookedTaskPeriods.Add(tpPeriod);
                                }

                                // Setting the remainder to zero makes the next shift hit the check
                                // at the top of the shift loop, which stops further booking for
                                // this task.
                                lMinutes = 0;

                                break;
                            }
                            else
                            {
                                // A gap that fits entirely is booked in full and its whole minutes
                                // are taken from the remaining effort. Fractional minutes are
                                // dropped by the cast.
                                lMinutes -= (int)itPeriod.Duration.TotalMinutes;

                                BookedTaskPeriod tpPeriod = new BookedTaskPeriod(itPeriod.Start, itPeriod.End, itTask);
                                lMinutesSum += (long)tpPeriod.Duration.TotalMinutes;
                                clBookedTaskPeriods.Add(tpPeriod);

                            }
                        }

                    }
                    else
                    {
                        // If the shift has no breaks and is longer than the remaining effort, only
                        // the leading part is booked. For example, with 45 minutes left, an 08:00
                        // to 16:00 shift books 08:00 to 08:45.
                        if (itShift.Duration.TotalMinutes > lMinutes)
                        {
                            if (lMinutes > 0)
                            {
                                DateTime dtStart = itShift.Start;
                                BookedTaskPeriod tpPeriod = new BookedTaskPeriod(itShift.Start, dtStart.AddMinutes(lMinutes), itTask);
                                lMinutes = 0;
                                lMinutesSum += (long)tpPeriod.Duration.TotalMinutes;
                                clBookedTaskPeriods.Add(tpPeriod);
                            }

                            break;
                        }
                        else
                        {
                            // A shift that is no longer than the remaining effort is booked in
                            // full, and its whole minutes are subtracted.
                            lMinutes -= (int)itShift.Duration.TotalMinutes;

                            DateTime dtStart = itShift.Start;
                            BookedTaskPeriod tpPeriod = null;
                            try
                            {
                                tpPeriod = new BookedTaskPeriod(dtStart, itShift.End, itTask);
                            }
                            catch (Exception e) { e.ToString(); }
                            lMinutesSum += (long)tpPeriod.Duration.TotalMinutes;
                            clBookedTaskPeriods.Add(tpPeriod);
                        }
                    }
                }

                }

            return clBookedTaskPeriods;
        }

        /// <summary>
        ///     [static]
        /// 
        ///     Retrieves all time-periods of a given task for a given human, or machine resource sorted by a task-state
        /// 
        /// </summary>
        /// <param name="daStart">The start-date in range</param>
        /// <param name="daEnd">The end-date in range</param>
        /// <param name="displayState">The task state as enumeration <see cref="enDisplayStates"/></param>
        /// <param name="humanResource">The optional human resource parameter</param>
        /// <param name="machineResource">The optional machine resource parameter</param>
        /// <returns></returns>
        public static ITimePeriodCollection GetRealTasksTimes(DateTime daStart, DateTime daEnd, enDisplayStates displayState, HumanResourceViewModel humanResource = null, MachineResourceViewModel machineResource = null)
        {
            /// Check the given dates
            if (!RenvoLinUtils.isValidSqlDate(daStart) || !RenvoLinUtils.isValidSqlDate(daEnd))
            {
                ITimePeriodCollection clEmpty = new TimePeriodCollection();
                return clEmpty;
            }

            /// Create our task query
            IQueryable<tbl_Task> liTask = null;
            /// Get our filter states
            List<int> liDisplayStatesToSelect = TaskViewModel.GetTaskStatesToShow(displayState);
            /// Build our statement
            if(humanResource == null && machineResource == null)
            {
                liTask = App.DBEntities.tbl_Task.Where(t =>
                                                                        t.T_Start <= daEnd &&
                                                                        (
                                                                            (t.T_CalculatedEnd != null ? t.T_CalculatedEnd.Value >= daStart : t.T_End >= daStart)
                                                                        ) &&
                                                                        (t.T_IsMileStone < 1) &&
                                                                        (liDisplayStatesToSelect.Any(s => s == t.T_TaskState))
                                                                        );
            }
            else if(humanResource != null && machineResource == null)
            {
                liTask = App.DBEntities.tbl_Task.Where(t =>
                                                                        t.T_Start <= daEnd &&
                                                                        (
                                                                            (t.T_CalculatedEnd != null ? t.T_CalculatedEnd.Value >= daStart : t.T_End >= daStart)
                                                                        ) &&
                                                                        (t.T_IsMileStone < 1) &&
                                                                        t.tbl_HumanTaskAssoc.Any(asc => asc.HTA_FK_HR_ID.Equals(humanResource.DbId)) &&
                                                                        (liDisplayStatesToSelect.Any(s => s == t.T_TaskState))
                                                                        );
            }
            else if (humanResource == null && machineResource != null)
            {
                liTask = App.DBEntities.tbl_Task.Where(t =>
                                                                        t.T_Start <= daEnd &&
                                                                        (
                                                                            (t.T_CalculatedEnd != null ? t.T_CalculatedEnd.Value >= daStart : t.T_End >= daStart)
                                                                        ) &&
                                                                        (t.T_IsMileStone < 1) &&
                                                                        t.tbl_MachineTaskAssoc.Any(asc => asc.MTA_FK_MR_ID.Equals(machineResource.DbId)) &&
                                                                        (liDisplayStatesToSelect.Any(s => s == t.T_TaskState))
                                                                        );
            }
            else if (humanResource != null && machineResource != null)
            {
                liTask = App.DBEntities.tbl_Task.Where(t =>
                                                                        t.T_Start <= daEnd &&
                                                                        (
                                                                            (t.T_CalculatedEnd != null ? t.T_CalculatedEnd.Value >= daStart : t.T_End >= daStart)
                                                                        ) &&
                                                                        (t.T_IsMileStone < 1) &&
                                                                        t.tbl_HumanTaskAssoc.Any(asc => asc.HTA_FK_HR_ID.Equals(humanResource.DbId)) &&
                                                                        t.tbl_MachineTaskAssoc.Any(asc => asc.MTA_FK_MR_ID.Equals(machineResource.DbId)) &&
                                                                        (liDisplayStatesToSelect.Any(s => s == t.T_TaskState))
                                                                        );
            }

            /// Calculalte the time
            long lMinutesSum = 0;
            /// Return  the result
            ITimePeriodCollection retValues = GetRealTasksTimes(liTask, out lMinutesSum, daStart, daEnd);
            
            return retValues;
        }

        /// <summary>
        ///     [static]
        /// 
        ///     Gets a task-list by displayState
        /// 
        /// </summary>
        /// <param name="displayState">The enumeration value of a task state <see cref="enDisplayStates"/></param>
        /// <returns>The corresponding task-list of values</returns>
        public static List<int> GetTaskStatesToShow(enDisplayStates displayState)
        {
            List<int> liDisplayStatesToSelect = new List<int>();
            // Proposal also covers Planning, and Planning covers Contract plus Planning (the
            // states SectionViewModel.GetTasksOfSection shows). Any other state gives an empty
            // list, so queries that use it match no task.
            if (displayState.Equals(enDisplayStates.Proposal))
            {
                liDisplayStatesToSelect.Add((int) enDisplayStates.Proposal);
                liDisplayStatesToSelect.Add((int)enDisplayStates.Planning);
            }
            else if (displayState.Equals(enDisplayStates.Contract))
            {
                liDisplayStatesToSelect.Add((int)enDisplayStates.Contract);
            }
            else if (displayState.Equals(enDisplayStates.Planning))
            {
                liDisplayStatesToSelect.Add((int)enDisplayStates.Contract);
                liDisplayStatesToSelect.Add((int)enDisplayStates.Planning);
            }

            return liDisplayStatesToSelect;
        }
        /// <summary>
        ///     [static]
        /// 
        ///     Gets a task-list by displayState (but as enumeration values)
        /// 
        /// </summary>
        /// <param name="displayState">The enumeration value of a task state <see cref="enDisplayStates"/></param>
        /// <returns>The corresponding task-list of values</returns>
        public static List<enDisplayStates> GetTaskStateEnumsToShow(enDisplayStates displayState)
        {
            List<enDisplayStates> liRet = new List<enDisplayStates>();

            GetTaskStatesToShow(displayState).ForEach(x => liRet.Add((enDisplayStates)x));

            return liRet;
        }

        /// <summary>
        ///     Tries to assign a given resource to the current task
        /// </summary>
        /// <param name="res">The human resource enttity to assign</param>
        /// <returns>True on success, False on failure</returns>
        public bool AssignResource(tbl_HumanResources res)
        {
            try
            {
                if (m_dbTask == null)
                {
                    return false;
                }

                // Assigning goes through the Gantt model without recalculating costs. Read-only
                // tasks and milestones reject the assignment.
                TaskViewGanttViewModel vmGanttViewModel = this.ToGanttViewModel(false);
                if (vmGanttViewModel.IsReadOnly || vmGanttViewModel.IsMilestone)
                {
                    return false;
                }

                bool bRet = vmGanttViewModel.AssignResource(res, true);

                OnPropertyChanged("AssignedHRNumber");

                return bRet;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
            }

            return false;
        }
        /// <summary>
        ///     Tries to assign a given resource to the current task
        /// </summary>
        /// <param name="res">The article resource enttity to assign</param>
        /// <returns>True on success, False on failure</returns>
        public bool AssignResource(tbl_ArticleResources res)
        {
            try
            {
                if (m_dbTask == null)
                {
                    return false;
                }

                TaskViewGanttViewModel vmGanttViewModel = this.ToGanttViewModel(false);
                if (vmGanttViewModel.IsReadOnly || vmGanttViewModel.IsMilestone)
                {
                    return false;
                }

                bool bRet = vmGanttViewModel.AssignResource(res, true);

                OnPropertyChanged("AssignedArticleResNumber");

                return bRet;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
            }

            return false;
        }
        /// <summary>
        ///     Tries to assign a given resource to the current task
        /// </summary>
        /// <param name="res">The machine resource enttity to assign</param>
        /// <returns>True on success, False on failure</returns>
        public bool AssignResource(tbl_MachineResources res)
        {
            try
            {
                if (m_dbTask == null)
                {
                    return false;
                }

                TaskViewGanttViewModel vmGanttViewModel = this.ToGanttViewModel(false);
                if (vmGanttViewModel.IsReadOnly || vmGanttViewModel.IsMilestone)
                {
                    return false;
                }

                bool bRet = vmGanttViewModel.AssignResource(res, true);

                OnPropertyChanged("AssignedMachResNumber");

                return bRet;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
            }

            return false;
        }

        /// <summary>
        ///     Converts a task entity to a TaskViewGanttViewModel Instance
        /// </summary>
        /// <param name="bCalcCosts">Optional parameter to recalculate costs for each time</param>
        /// <returns>A TaskViewGanttViewModel Instance on success, null on failure</returns>
        public TaskViewGanttViewModel ToGanttViewModel(bool? bCalcCosts = null)
        {
            if (m_dbTask == null)
            {
                return null;
            }
            else if(bCalcCosts != null)
            {
                // Costs are recalculated unless false is passed explicitly, because null also
                // means recalculate.
                return new TaskViewGanttViewModel(m_dbTask, (bool) bCalcCosts);
            }
            else
            {
                return new TaskViewGanttViewModel(m_dbTask, true);
            }
        }

        /// <summary>
        ///     Returns all time periods (not just breaks or the whole time-scope)
        /// 
        /// </summary>
        /// <returns>A Itenso - ITimePeriodCollection</returns>
        public ITimePeriodCollection GetRealTaskTimes()
        {
            /// Create holder which we can use as return value
            ITimePeriodCollection liRetVals = new TimePeriodCollection();
            /// Get start and end-date
            DateTime daStart = m_dbTask.T_Start;
            // This uses the stored T_End, not the calculated end, so the span is the full planned
            // window.
            DateTime daEnd = m_dbTask.T_End;

            /// Get the task breakes
            ObservableCollection<TaskBreaksViewModel> liTaskBrake = TaskBreaksViewModel.GetTaskBreaksForTask(m_dbTask);

            /// Check the items in the task-brake list
            if (liTaskBrake == null || liTaskBrake.Count == 0)
            {
                liRetVals.Add(new TimeRange(daStart, daEnd));

                return liRetVals;
            }
            /// Filter the task-brake list
            /// Create holder which we can use as filter
            ITimePeriodCollection filterValues = new TimePeriodCollection();
            /// Filter the task-brake list and check if there is no period inside the filter times
            if (!liTaskBrake.Any(dbBreak => dbBreak.Start < daEnd && dbBreak.End > daStart))
            {
                liRetVals.Add(new TimeRange(daStart, daEnd));
                return liRetVals;
            }
            /// Iterate through the found breakes and create periods out of them
            foreach(TaskBreaksViewModel dbBreak in liTaskBrake)
            {
                filterValues.Add(new TimeRange(dbBreak.Start, dbBreak.End));
            }

            /// Create gap calculator
            TimeGapCalculator<TimeRange> gapCalculator = new TimeGapCalculator<TimeRange>();
            /// Get the user gaps betweens breaks (excluded) 
            TimeBlock clToCheck = new TimeBlock(daStart, daEnd);
            /// get some periods between our start and end-date
            ITimePeriodCollection clGaps = gapCalculator.GetGaps(filterValues, clToCheck);
            /// Iterate through the found gaps
            foreach (ITimePeriod itPeriod in clGaps)
            {
                liRetVals.Add(new TimeRange(itPeriod.Start, itPeriod.End));
            }

            /// Return the values
            return liRetVals;
        }
        /// <summary>
        ///     Returns all time effort in minutes
        /// 
        /// </summary>
        /// <returns>The amount of minutes</returns>
        public long GetEffortMinutes()
        {
            long lDaysInMin = (m_dbTask.T_EffortDays * 24 * 60);
            long lHoursInMin = (m_dbTask.T_EffortHours * 60);

            var lMinutesFin = lDaysInMin + lHoursInMin + m_dbTask.T_EffortMinutes;

            return lMinutesFin;
        }
        /// <summary>
        ///     Refreshes the current calculated end of the task entity
        /// </summary>
        /// <returns>True on success, False on failure</returns>
        public bool ResetCalcEnd()
        {
            if (m_dbTask == null)
            {
                return false;
            }

            /// Do not reset the value if the task is a mileston
            if (m_dbTask.T_IsMileStone.Equals((long)1))
            {
                return true;
            }

            /// Get all assigned task breaks
            List<TaskBreaksViewModel> clTaskBreakList = TaskBreaksViewModel.GetTaskBreaksForTask(m_dbTask).ToList();
            // The effort span is one minute short plus 59 seconds, so 1 day 2 hours 30 minutes
            // becomes 1 day 2 hours 29 minutes 59 seconds. DateAdd then lands one second before
            // the real end, and the 59-second check below rounds it up to the full minute. With
            // zero effort minutes the minute part is -1, which TimeSpan folds into the hour.
            TimeSpan tsEffort = new TimeSpan((int)m_dbTask.T_EffortDays, (int)m_dbTask.T_EffortHours, ((int)m_dbTask.T_EffortMinutes) - 1, 59, 0);

            /// Holds the new calculated end-date
            DateTime? daNewEnd = null;
            /// Create date algo
            DateAdd daAdd = new DateAdd();
            /// Check if there are breaks in between the assigned shift
            if (clTaskBreakList != null && clTaskBreakList.Count > 0)
            {
                clTaskBreakList.ForEach(tb => daAdd.ExcludePeriods.Add(tb.TimePeriod));
            }

            if (m_dbTask.T_FK_SH_ID == null)
            {
                // Without a shift, the effort is added as plain clock time from T_Start, skipping
                // only the break periods.
                daNewEnd = daAdd.Add(m_dbTask.T_Start, tsEffort);
            }
            else
            {
                ShiftViewModel vmShift = new ShiftViewModel(m_dbTask.tbl_Shifts);
                ITimePeriodCollection periodList = vmShift.GetShiftPeriods(m_dbTask.T_Start, m_dbTask.T_End);

                // When the shift gives no periods between start and end, the method returns false
                // and leaves the calculated end unchanged.
                if (periodList.Count == 0)
                {
                    return false;
                }

                // Only shift periods count as working time here, and breaks are still cut out of
                // them, so the effort is added only across shift time that is not a break.
                daAdd.IncludePeriods.AddAll(periodList);

                daNewEnd = daAdd.Add(m_dbTask.T_Start, tsEffort);
            }

            // The calculated end is stored only when it is a valid SQL date and does not pass the
            // task's T_End. Otherwise T_CalculatedEnd keeps its old value and the method returns
            // false.
            if (daNewEnd != null && RenvoLinUtils.isValidSqlDate((DateTime)daNewEnd) && daNewEnd <= m_dbTask.T_End)
            {
                DateTime daTest = (DateTime) daNewEnd;
                // Only an end ending on second 59 is moved forward by one second. This undoes the
                // shortened span from the effort step, so an end of 10:29:59 is stored as
                // 10:30:00.
                if(daTest.Second.Equals(59))
                {
                    daNewEnd = daNewEnd.Value.AddSeconds(1);
                }

                m_dbTask.T_CalculatedEnd = daNewEnd;

                return true;
            }

            return false;
        }



        /// <summary>
        /// Two view models are equal when they wrap the same task id, whatever entity instance they
        /// hold. GetHashCode uses the same id so they work together in hashed collections.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is TaskViewModel))
            {
                return false;
            }
            else
            {
                TaskViewModel vmTemp = (TaskViewModel)obj;
                if (this.T_ID.Equals(vmTemp.T_ID))
                {
                    return true;
                }
            }

            return false;
        }
        public override int GetHashCode()
        {
            return this.T_ID.GetHashCode();
        }
        #endregion
    }
}
