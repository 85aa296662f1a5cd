/*
 * Wraps one tbl_Sections database row as a tree view node that lists its sub-sections and answers
 * questions about the tasks under it. Task and sub-section queries are filtered by a display
 * state: Proposal keeps state codes 0 and 2, Contract keeps 1, and Planning keeps 1 and 2. These
 * codes are checked against T_TaskState for tasks and S_State for sections. Child view models are
 * built on demand from tbl_Sections1 and, except in OrderSections, share the parent's
 * ProjectViewModel, so its DisplayState governs the subtree. IsCompleted, HasSectionTasks and
 * GetAllTasks recurse down the section tree through such temporary view models, and most failures
 * are logged with Trace and turned into false or null results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Data;
using Utils.Data.Comparer;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// This class is used to handle sections, these are subgroups of a building project
    /// </summary>
    public class SectionViewModel : TreeViewItemViewModel, INotifyPropertyChanged
    {
        #region Fields
        //DB
        public tbl_Sections m_section = null;
        //Project
        protected ProjectViewModel m_project = null;
        #endregion

        #region Properties

        /// <summary>
        /// Child view models built by LoadChildren, IsCompleted and GetAllTasks receive this same
        /// instance, so replacing it here only affects children created afterwards.
        /// </summary>
        public ProjectViewModel Project
        {
            get { return m_project; }
            set { m_project = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Used for nodes inside an existing tree; passing the parent's project keeps one display
        /// state across the subtree.
        /// </summary>
        public SectionViewModel(tbl_Sections section, ProjectViewModel vmProject)
            : base(null, true)
        {
            m_section = section;
            m_project = vmProject;
        }

        /// <summary>
        /// Builds its own ProjectViewModel from the section's tbl_Project, always in Proposal
        /// state, so this instance filters sub-sections and tasks as Proposal until Project is
        /// replaced.
        /// </summary>
        public SectionViewModel(tbl_Sections section)
            : base(null, true)
        {
            m_section = section;
            m_project = new ProjectViewModel(section.tbl_Project, enDisplayStates.Proposal);
        }
        #endregion
        #region Methods

        #region UI-Methods
        /// <summary>
        /// Name of the section
        /// </summary>
        public string SectionName
        {
            get
            {
                return m_section.S_Name;
            }
        }

        /// <summary>
        /// Number of the section (place in the project tree)
        /// </summary>
        public string SectionNumber
        {
            get
            {
                return m_section.S_SectionNumber;
            }
        }
        
        /// <summary>
        /// ID of the section
        /// </summary>
        public long S_ID
        {
            get
            {
                return m_section.S_ID;
            }
        }
       
        /// <summary>
        /// Whether the section has been completed or not
        /// </summary>
        public bool IsCompleted
        {
            get
            {
                // A view model without a row counts as not completed.
                if (m_section == null)
                    return false;
                // Passing false for bRootOnly disables the root filter, and the omitted bVisible
                // accepts both visible and hidden tasks, so every task GetTasksOfSection keeps
                // without milestones is checked. A null result from GetTasksOfSection makes the
                // query throw, which the catch below turns into false.
                try
                {
                    //check whether the section itself has been completed
                    List<tbl_Task> liResult = (from t in GetTasksOfSection(false, Project.DisplayState, false)
                                               select t).ToList();
                    if (liResult.Count > 0)
                    {
                        List<int> states = TaskViewModel.GetTaskStatesToShow(Project.DisplayState);
                        // A pending task blocks completion only when its state is shown in the
                        // current display state and it is either not a milestone or already has
                        // booked time; for example an untouched milestone with 0 hours and 0
                        // minutes does not keep the section open.
                        if ((from t in liResult where t.T_IsCompleted.Equals(false) 
                                                    && states.Any(s => s.Equals(t.T_TaskState)) &&
                                                    (t.T_IsMileStone.Equals(0) || t.T_CompletedHours + t.T_CompletedMinutes > 0) select t).Any())
                        {
                            return false;
                        }
                    }

                    //check subsections
                    IEnumerable<tbl_Sections> liSubSections = GetSubSections();

                    // Each sub-section is checked recursively with the same project, so one
                    // incomplete task anywhere below makes the whole section incomplete; a null
                    // list from GetSubSections throws here and ends in the catch.
                    foreach (tbl_Sections s in liSubSections)
                    {
                        SectionViewModel section = new SectionViewModel(s, Project);
                        if (!section.IsCompleted)
                            return false;
                    }
                    // A section with no matching tasks and no matching sub-sections counts as
                    // completed.
                    return true;
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    return false;
                }
            }
        }

        /// <summary>
        /// Whether the section has any children
        /// </summary>
        public bool HasNoChildren
        {
            get
            {
                // Counts the raw relations without any state or visibility filter, so a section
                // whose children are all hidden by the display state still reports children.
                return m_section.tbl_Sections1.Count == 0 && m_section.tbl_Task.Count == 0;
            }
        }
        #endregion

        #region Standard-Methods
        /// <summary>
        /// Loads the children (sub sections of this section)
        /// </summary>
        protected override void LoadChildren()
        {
            try
            {
                
                // Uses the display-state filtered sub-sections; an exception stops the loop and
                // leaves the children added so far in place.
                IEnumerable<tbl_Sections> liSubSections = GetSubSections();
                foreach (tbl_Sections child in liSubSections)
                {
                    Children.Add(new SectionViewModel(child, m_project));
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

        }
        
        /// <summary>
        /// Find a section by its ID
        /// </summary>
        /// <param name="lId">ID of the section that should be searched</param>
        /// <returns>SectionViewModel</returns>
        public SectionViewModel FindSectionById(long lId)
        {
            try
            {
                // Searches only direct children that are already loaded, not deeper levels; the
                // first match wins, and null means no match, an error, or a child that is not a
                // SectionViewModel failing the cast.
                foreach (SectionViewModel section in this.Children)
                {
                    if (section.S_ID.Equals(lId))
                    {
                        return section;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
            return null;
        }
        #endregion

        #region Database-Methods
        /// <summary>
        /// Reloads the current view from the database, can only be used after vmPj was initialized
        /// </summary>
        /// <returns>success</returns>
        public bool Refresh()
        {
            // Without a project or section there is nothing to reload, so failure is reported
            // instead of throwing.
            if (m_project == null || m_section == null)
                return false;

            try
            {
                long lId = m_section.S_ID;
                // Re-reads the row by ID through the shared App.DBEntities context; if the row no
                // longer exists, the current m_section is kept and false is returned.
                IQueryable<tbl_Sections> qSec = (from s in App.DBEntities.tbl_Sections where s.S_ID == lId select s);
                if (qSec.Count() <= 0)
                    return false;
                this.m_section = qSec.First();
                // The project is refreshed before the notifications below, so bindings reading
                // IsCompleted, which depends on Project.DisplayState, see both reloaded objects.
                this.m_project.Refresh();
                // Raises change notifications for the four computed properties that read
                // m_section; S_ID is left out because the row was looked up by that same ID.
                OnPropertyChanged("IsCompleted");
                OnPropertyChanged("HasNoChildren");
                OnPropertyChanged("SectionName");
                OnPropertyChanged("SectionNumber");
                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Loads all sections with the given visibility
        /// </summary>
        /// <param name="bVisible">Visibility of the sections to load</param>
        /// <returns>List of sections, null in case of a database error</returns>
        public static ObservableCollection<SectionViewModel> GetSections(bool bVisible = true)
        {
            try
            {
                ObservableCollection<SectionViewModel> liSections = new ObservableCollection<SectionViewModel>();
                // Only sections whose S_IsVisible equals bVisible are loaded; the default loads
                // the visible ones.
                IQueryable<tbl_Sections> qSections = (from s in App.DBEntities.tbl_Sections where s.S_IsVisible.Equals(bVisible) select s);
                foreach (tbl_Sections section in qSections)
                {
                    // Each wrapper gets its own Proposal-state ProjectViewModel from the
                    // single-argument constructor, so the returned nodes share no project
                    // instance.
                    SectionViewModel vmSection = new SectionViewModel(section);
                    liSections.Add(vmSection);
                }
                return liSections;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return null;
            }
        }
        #endregion

        #region DateTimes

        /// <summary>
        /// Check for tasks
        /// </summary>
        /// <returns>Whether there are any tasks for this section</returns>
        public bool HasSectionTasks(bool bShowMilestones, enDisplayStates DisplayState = enDisplayStates.Proposal)
        {
            // Only visible tasks count here, and the display state comes from the argument rather
            // than from Project.
            IEnumerable<tbl_Task> Tasks = GetTasksOfSection(bShowMilestones, DisplayState, null, true);
            if (Tasks != null && Tasks.Count() > 0)
                return true;

            // Sub-sections are taken unfiltered from tbl_Sections1, so a sub-section outside the
            // display state is still searched; the recursion stops at the first section that has a
            // matching task.
            foreach (tbl_Sections section in this.m_section.tbl_Sections1)
            {
                SectionViewModel SubSection = new SectionViewModel(section, this.m_project);
                if(SubSection.HasSectionTasks(bShowMilestones, DisplayState))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Get tasks of section
        /// </summary>
        /// <param name="bShowMilestones"></param>
        /// <param name="DisplayState">The display state of the tasks</param>
        /// <param name="bRootOnly">Indicates whether to return only root tasks </param>
        /// <param name="bVisible">Ignore tasks that are not visible</param>
        /// <returns>List of tasks</returns>
        public IEnumerable<tbl_Task> GetTasksOfSection(bool bShowMilestones, enDisplayStates DisplayState = enDisplayStates.Proposal, bool? bRootOnly = null, bool? bVisible = null)
        {
            // Stays null if DisplayState matches none of the three branches, which makes the later
            // query throw and the method return null.
            IEnumerable<tbl_Task> liTaskResult = null;
            try
            {
                // Without milestones, a milestone task is still kept if it has a parent task,
                // predecessor links in either direction, or any completed hours or minutes; for
                // example, T_IsMileStone 1 with no parent, no links and 0 hours 0 minutes is
                // dropped, but the same task with 1 completed minute is kept.
                if (!bShowMilestones)
                {
                    // The visibility term matches bVisible when it has a value and otherwise
                    // accepts both true and false, so null means visible and hidden tasks alike.
                    if (DisplayState.Equals(enDisplayStates.Proposal))
                    {
                        //Statewise, this section and all of its children have to be in Proposal state, checked by child sections
                        liTaskResult = (from t in this.m_section.tbl_Task 
                                        where (t.T_IsMileStone == 0 || t.T_FK_TaskParent_ID != null || t.tbl_TaskPredChilds.Count != 0
                                            || t.tbl_TaskPredParents.Count != 0 || t.T_CompletedMinutes > 0 || t.T_CompletedHours > 0) && 
                           (t.T_TaskState == 0 ||
                            t.T_TaskState == 2)
                        && (bVisible.HasValue ? t.T_IsVisible == bVisible.Value 
                            : t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false))
                                        select t);
                    }
                    else if (DisplayState.Equals(enDisplayStates.Contract))
                    {
                        // Contract shows only state 1, while Planning below accepts states 1 and
                        // 2; the three queries are otherwise built the same way.
                        liTaskResult = (from t in this.m_section.tbl_Task
                                        where (t.T_IsMileStone == 0 || t.T_FK_TaskParent_ID != null || t.tbl_TaskPredChilds.Count != 0
                                            || t.tbl_TaskPredParents.Count != 0 || t.T_CompletedMinutes > 0 || t.T_CompletedHours > 0) && 
                           (t.T_TaskState == 1)
                        && (bVisible.HasValue ? t.T_IsVisible == bVisible.Value
                            : t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false))
                                        select t);
                    }
                    else if (DisplayState.Equals(enDisplayStates.Planning))
                    {
                        //Statewise, this section and all of its children have to be in Planning state, checked by child sections
                        liTaskResult = (from t in this.m_section.tbl_Task
                                        where (t.T_IsMileStone == 0 || t.T_FK_TaskParent_ID != null || t.tbl_TaskPredChilds.Count != 0
                                            || t.tbl_TaskPredParents.Count != 0 || t.T_CompletedMinutes > 0 || t.T_CompletedHours > 0) &&
                           ((t.T_TaskState == 1 ||
                            t.T_TaskState == 2)
                        && (bVisible.HasValue ? t.T_IsVisible == bVisible.Value
                            : t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false)))
                                        select t);
                    }
                }
                else
                {
                    // With milestones shown, only the state and visibility conditions apply, so
                    // every milestone in the matching state is returned.
                    if (DisplayState.Equals(enDisplayStates.Proposal))
                    {
                        liTaskResult = (from t in this.m_section.tbl_Task
                                        where (t.T_TaskState == 0 ||
                            t.T_TaskState == 2)
                        && (bVisible.HasValue ? t.T_IsVisible == bVisible.Value
                            : t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false))
                                        select t);
                    }
                    else if (DisplayState.Equals(enDisplayStates.Contract))
                    {
                        liTaskResult = (from t in this.m_section.tbl_Task
                                        where (t.T_TaskState == 1)
                        && (bVisible.HasValue ? t.T_IsVisible == bVisible.Value
                            : t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false))
                                        select t);
                    }
                    else if (DisplayState.Equals(enDisplayStates.Planning))
                    {
                        liTaskResult = (from t in this.m_section.tbl_Task
                                        where ((t.T_TaskState == 1 ||
                            t.T_TaskState == 2)
                        && (bVisible.HasValue ? t.T_IsVisible == bVisible.Value
                            : t.T_IsVisible.Equals(true) || t.T_IsVisible.Equals(false)))
                                        select t);
                    }
                }
                

                // Only an explicit true restricts the result to tasks without a parent; null and
                // false both keep subtasks.
                if (bRootOnly != null && bRootOnly == true)
                {
                    liTaskResult = liTaskResult.Where(t => t.T_FK_TaskParent_ID == null);
                }

                // Materializes the filtered tasks sorted by start, so callers get a list that does
                // not re-run the query on each enumeration; any exception yields null without
                // logging.
                return (from t in liTaskResult orderby t.T_Start select t).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Retrieves all direct sub sections
        /// </summary>
        /// <returns>List of sections, null in case of a database error</returns>
        public IEnumerable<tbl_Sections> GetSubSections()
        {
            IEnumerable<tbl_Sections> liSection = null;
            try
            {
                // The state filter follows the project's display state, using the same codes as
                // the task filter but applied to S_State.
                if(m_project.DisplayState.Equals(enDisplayStates.Proposal))
                    liSection = from s in m_section.tbl_Sections1 where s.S_State.Equals(0) || s.S_State.Equals(2) select s;
                else if(m_project.DisplayState.Equals(enDisplayStates.Contract))
                    liSection = from s in m_section.tbl_Sections1 where s.S_State.Equals(1) select s;
                else if (m_project.DisplayState.Equals(enDisplayStates.Planning))
                    liSection = from s in m_section.tbl_Sections1 where s.S_State.Equals(1) || s.S_State.Equals(2) select s;
                // The query is deferred, so errors during later enumeration are not caught here;
                // only failures while building it, such as a null project, return null, and an
                // unmatched display state also returns null.
                return liSection;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region Sections
        /// <summary>
        /// Reorders sections by either their numbers or their tasks
        /// </summary>
        /// <param name="liSecs">The list of sections that should be reordered</param>
        /// <param name="displayState">The display state, this is relevant for the displayed tasks</param>
        /// <param name="bSortByTaskDates">Whether to sort based on the task's start dates, False by default</param>
        /// <returns>Reordered list</returns>
        public static IEnumerable<tbl_Sections> OrderSections(IEnumerable<tbl_Sections>liSecs, enDisplayStates displayState = enDisplayStates.Proposal, bool bSortByTaskDates = false)
        {
            try
            {
                ObservableCollection<tbl_Sections> liSecResult = new ObservableCollection<tbl_Sections>();

                // Date ordering ranks sections by the earliest start of all tasks in the section
                // and its sub-sections; sections without any such task are left out of the result
                // entirely.
                if (bSortByTaskDates)
                {
                    //create a sorting
                    SortedList<DateTime, ObservableCollection<tbl_Sections>> liSorting = new SortedList<DateTime, ObservableCollection<tbl_Sections>>();

                    //find a section's starting date
                    foreach (tbl_Sections section in liSecs)
                    {
                        // A fresh ProjectViewModel in the requested display state is created for
                        // each section, so the caller's projects and their states are untouched.
                        SectionViewModel vmSection = new SectionViewModel(section, new ProjectViewModel(section.tbl_Project, displayState));
                        ObservableCollection<tbl_Task> liTasks = vmSection.GetAllTasks(displayState);
                        if (liTasks.Count == 0)
                            continue;
                        //Get minimal date
                        DateTime dMin = liTasks.Min(t => t.T_Start);

                        // Sections with the same earliest start share one bucket and keep their
                        // input order within it; for example, starts t2, t1, t2 for A, B, C with
                        // t1 earlier give B, A, C.
                        if (liSorting.ContainsKey(dMin))
                        {
                            liSorting[dMin].Add(section);
                        }
                        else
                        {
                            ObservableCollection<tbl_Sections> liTemp = new ObservableCollection<tbl_Sections>();
                            liTemp.Add(section);
                            liSorting.Add(dMin, liTemp);
                        }
                    }

                    // SortedList enumerates its keys in ascending order, so flattening the buckets
                    // yields sections by earliest task start.
                    foreach (var pair in liSorting) //Keys := Start, Values := List of sections
                    {
                        foreach (tbl_Sections s in pair.Value)
                        {
                            liSecResult.Add(s);
                        }
                    }
                }
                else
                {
                    // Without date sorting every section is kept, ordered by section number
                    // through CVersionNumberComparator, then by name, then by import ID, falling
                    // back to S_ID when no import ID is set.
                    CVersionNumberComparator versionNumberComparer = new CVersionNumberComparator(); //for advanced item number comparison
                    liSecResult = new ObservableCollection<tbl_Sections>(
                        liSecs.ToList()
                              .OrderBy(s => s.S_SectionNumber, versionNumberComparer)
                              .ThenBy(s => s.S_Name)
                              .ThenBy(s => s.S_FK_Import_ID != null ? s.S_FK_Import_ID.Value : s.S_ID));
                }

                return liSecResult;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return null;
            }
        }
        #endregion

        #region Comparing Old<->Attached Version

        #region Helper Methods
        /// <summary>
        /// Returns a list of tasks for a section and adds them to a existing list of tasks
        /// </summary>
        /// <param name="displayState">The display state of the tasks</param>
        /// <param name="liTasks">An existing list of tasks, this list will be returned again with the new tasks added</param>
        /// <returns></returns>
        public ObservableCollection<tbl_Task> GetAllTasks(enDisplayStates displayState, ObservableCollection<tbl_Task> liTasks = null)
        {
            // The result always starts as a copy of liTasks, so the passed collection itself is
            // not modified.
            if (liTasks == null)
                liTasks = new ObservableCollection<tbl_Task>();

            ObservableCollection<tbl_Task> liTaskResult = new ObservableCollection<tbl_Task>(liTasks);
            // Collects the visible tasks of this section, milestones included, in the given
            // display state.
            IEnumerable<tbl_Task> liTask = GetTasksOfSection(true, displayState, null, true);
            foreach (tbl_Task tTask in liTask)
            {
                liTaskResult.Add(tTask);
            }

            // Recurses over all direct sub-sections, unfiltered by S_State and sharing this
            // project; the tasks they return are appended after this section's own tasks.
            if (this.m_section.tbl_Sections1.Count > 0)
            {
                foreach (tbl_Sections section in this.m_section.tbl_Sections1)
                {
                    SectionViewModel vmSection = new SectionViewModel(section, m_project);
                    ObservableCollection<tbl_Task> liSubTasks = vmSection.GetAllTasks(displayState, liTasks);
                    if (liSubTasks != null)
                    {
                        foreach (tbl_Task t in liSubTasks)
                        {
                            liTaskResult.Add(t);
                        }
                    }
                }
            }
            return liTaskResult;
        }
        #endregion
        #endregion
        #region To GVM

        /// <summary>
        /// Transparent conversion to gantt viewmodel
        /// </summary>
        /// <returns>SectionViewGantt viewmodel</returns>
        public SectionViewGanttViewModel ToGanttViewModel(bool? bCalcCosts = null)
        {
            if (m_section == null)
                return null;
            // When no choice is given, costs are calculated, as in the else branch below.
            if (bCalcCosts != null)
            {
                return new SectionViewGanttViewModel(m_section, (bool)bCalcCosts);
            }
            else
            {
                return new SectionViewGanttViewModel(m_section, true);
            }
        }

        #endregion
        #endregion
    }
}
