/*
 * Turns Entity Framework projects, sections and tasks into a flat, indented list of chart view
 * models, links their predecessors, and binds the list as a new TaskManager on a DlhSoft
 * GanttChartTaskListView. RefreshTaskList() runs this on the calling thread and StartThread runs
 * it on a worker. Both go through ThreadExecute, which sets the standard shift schedule, builds
 * the list for QuerySource and then queues read-only styling. Every change to the control passes
 * through TaskList.Dispatcher, so from a worker it runs later, in queue order, on the UI thread.
 * Other members patch single rows of a bound chart, build per-day working-time schedules and write
 * calculated dates back to entities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Media;
using DlhSoft.Windows.Controls;
using DlhSoft.Windows.Data;
using Itenso.TimePeriod;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Utils;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;
using System.Data.Objects;
using System.Linq;

namespace ResourceTimePlanner.Ctrl
{
    /// <summary>
    /// One instance drives one TaskList. Set ShowMilestones, DisplayState, the filter dates and the
    /// permission settings before a refresh starts, because the build reads them throughout; with
    /// StartThread it reads them on the worker thread.
    /// </summary>
    public class CGanttChartAsynchDataQuery
    {
        /// <summary>
        /// Every built TaskManager is bound to this control, and its Dispatcher decides whether an
        /// update runs at once or is queued. Most lookup and patch members return false, null or -1
        /// when it is null.
        /// </summary>
        public DlhSoft.Windows.Controls.GanttChartTaskListView TaskList { get; set; }
        /// <summary>
        /// True while ThreadExecute is building, so callers can poll a refresh started through
        /// StartThread.
        /// </summary>
        public Boolean IsRunning
        {
            get { return m_bIsRunning; }
        }
        /// <summary>
        /// The task, section and subsection loops poll this flag. Once it is true they stop early,
        /// but the rows collected so far are still linked and bound, so a cancelled refresh leaves
        /// a partial chart rather than the previous one.
        /// </summary>
        public Boolean Cancel { get; set; }
        /// <summary>
        /// Null shows every project returned by GetFilteredProjects. A ProjectViewModel,
        /// SectionViewModel or TaskViewModel shows only that subtree, and any other type makes the
        /// refresh return false without touching the chart.
        /// </summary>
        public TreeViewItemViewModel QuerySource { get; set; }
        /// <summary>
        /// Result of the last ThreadExecute. After StartThread it only means something once
        /// IsRunning has gone back to false.
        /// </summary>
        public Boolean IsOk
        {
            get { return m_bIsOk; }
        }
        public Boolean AsynchUpdate { get; set; }
        /// <summary>
        /// Stroke that ColorizeCriticalTasks puts on critical-path bars; both constructors default
        /// it to red.
        /// </summary>
        public Brush CriticalTaskBarStrokeBrush { get; set; }
        /// <summary>
        /// GetFilteredProjects applies the date window only when both FilterStart and FilterEnd are
        /// set. FilterStart alone still drives AddSpacerInterval in every schedule callback.
        /// </summary>
        public DateTime? FilterStart { get; set; }
        public DateTime? FilterEnd { get; set; }
        public ObservableCollection<ItemBaseGanttViewModel> TasksOut { get; set; }
        /// <summary>
        /// When false, root milestones that have neither a predecessor nor a successor link are
        /// left out of the tree.
        /// </summary>
        public bool ShowMilestones { get; set; }
        /// <summary>
        /// Chooses which set of calculated project columns (proposal, contract or planning) is
        /// filtered on and written back. It also decides the permissions derived from CurrentLogin.
        /// </summary>
        public enDisplayStates DisplayState { get; set; }
        /// <summary>
        /// Setting a non-null login recomputes LoginPermissions for the current DisplayState, so
        /// set DisplayState first. Changing DisplayState later, or assigning null, leaves
        /// LoginPermissions unchanged.
        /// </summary>
        public HumanResourceViewModel CurrentLogin
        {
            get
            {
                return m_CurrentLogin;
            }
            set
            {
                m_CurrentLogin = value;
                if (m_CurrentLogin != null)
                {
                    LoginPermissions = m_CurrentLogin.GetPermissions(DisplayState);
                }
            }
        }
        /// <summary>
        /// Any value other than enPermission.Write makes every created project, section and task
        /// row read-only.
        /// </summary>
        public enPermission LoginPermissions { get; set; }
        public bool IsImportSystem { get; set; }
        public bool AllowExpiredTaskModification { get; set; }
        public bool AllowExpiredProjectModification { get; set; }
        /// <summary>
        /// Only affects summary rows. GetProjectSummaryChartItem adds the responsible person as an
        /// assignment when it is on, and RefreshProjectOverview passes it on when copying given
        /// summaries.
        /// </summary>
        public bool ShowProjectLeadersInSummary { get; set; }

        /// <summary>
        /// LoginPermissions starts at None, so every row is read-only until CurrentLogin is
        /// assigned with a login that has Write permission.
        /// </summary>
        public CGanttChartAsynchDataQuery(DlhSoft.Windows.Controls.GanttChartTaskListView taskList, ResourceTimePlanner.Model.TreeViewItemViewModel querySource, enDisplayStates enDisplayState = enDisplayStates.Proposal)
        {
            TaskList = taskList;
            QuerySource = querySource;
            m_bIsRunning = false;
            m_thWorker = null;
            m_bIsOk = false;
            AsynchUpdate = false;
            ShowMilestones = false;
            CriticalTaskBarStrokeBrush = System.Windows.Media.Brushes.Red;
            DisplayState = enDisplayState;
            LoginPermissions = enPermission.None;
        }
        /// <summary>
        /// Without a query source, a refresh shows all filtered projects. This overload leaves
        /// ShowMilestones at its default of false.
        /// </summary>
        public CGanttChartAsynchDataQuery(DlhSoft.Windows.Controls.GanttChartTaskListView taskList, enDisplayStates enDisplayState = enDisplayStates.Proposal)
        {
            TaskList = taskList;
            QuerySource = null;
            m_bIsRunning = false;
            m_thWorker = null;
            m_bIsOk = false;
            AsynchUpdate = false;
            CriticalTaskBarStrokeBrush = System.Windows.Media.Brushes.Red;
            DisplayState = enDisplayState;
            LoginPermissions = enPermission.None;
        }
        /// <summary>
        /// Runs the whole refresh on the calling thread and returns its result. A false return also
        /// means a refresh was already running, which callers cannot tell apart from a failed
        /// build.
        /// </summary>
        public Boolean RefreshTaskList()
        {
            if (m_bIsRunning == true)
                return false;

            ThreadExecute();

            return m_bIsOk;
        }
        /// <summary>
        /// Starts ThreadExecute on a new thread and returns true as soon as it has started, not
        /// when it finishes; callers poll IsRunning and then read IsOk. Errors while creating or
        /// starting the thread are logged and reported as false.
        /// </summary>
        public Boolean StartThread()
        {
            if (m_bIsRunning == true)
                return false;
            // A worker that has not yet set m_bIsRunning is still alive, so no second one starts.
            if (m_thWorker != null && m_thWorker.IsAlive)
                return false;
            try
            {
                AsynchUpdate = true;
                m_thWorker = new Thread(new ThreadStart(ThreadExecute));
                m_thWorker.Start();
                return true;
            }
            catch (Exception e1)
            {
                Trace.TraceError(e1.ToString());
                return false;
            }
        }
        /// <summary>
        /// Sets Cancel and blocks the calling thread until the worker thread has stopped. Returns
        /// false when no refresh is flagged as running or no worker thread was ever created.
        /// </summary>
        public Boolean StopThread()
        {
            if (m_bIsRunning == false)
                return false;

            if (m_thWorker == null)
                return false;

            Cancel = true;

            // The worker hands its UI work to the dispatcher with BeginInvoke and does not wait on
            // it, so this loop can end even when it is called on the UI thread. The queued updates
            // then run after StopThread returns.
            while (m_thWorker.ThreadState != System.Threading.ThreadState.Stopped)
                Thread.Sleep(100);

            // Marks the query idle so that RefreshTaskList() and StartThread accept a new refresh.
            m_bIsRunning = false;

            return true;
        }
        /// <summary>
        /// The steps run in a fixed order: set the standard shift schedule, build and bind the
        /// chart list, then apply read-only styling. From a worker, all three reach the UI as
        /// Normal-priority dispatcher items, which run in that order, so the styling sees the new
        /// TaskManager.
        /// </summary>
        protected void ThreadExecute()
        {
            if (m_bIsRunning == true)
                return;

            // Set before any work so that RefreshTaskList(), StartThread and a second
            // ThreadExecute refuse to start while this build runs.
            m_bIsRunning = true;

            GetStandardShift();

            m_bIsOk = RefreshTaskList(QuerySource);

            // Runs even when the build failed, so the styling is applied to whatever TaskManager
            // the control holds at that time.
            SetTasksReadOnlyAsynchHelper();

            m_bIsRunning = false;
        }

        /// <summary>
        /// Tests the runtime type in the order project, section, task. Each view model is refreshed
        /// before the matching typed overload rebuilds the chart from it.
        /// </summary>
        protected bool RefreshTaskList(TreeViewItemViewModel modelToShow)
        {
            if (modelToShow == null)
            {
                return RefreshTaskListRoot();
            }
            if (modelToShow is ProjectViewModel)
            {
                ProjectViewModel projVm = (ProjectViewModel)modelToShow;
                projVm.Refresh();
                return RefreshTaskList(projVm);
            }
            if (modelToShow is SectionViewModel)
            {
                SectionViewModel sectionVm = (SectionViewModel)modelToShow;
                sectionVm.Refresh();
                return RefreshTaskList(sectionVm);
            }
            if (modelToShow is TaskViewModel)
            {
                TaskViewModel taskVm = (TaskViewModel)modelToShow;
                taskVm.Refresh();
                return RefreshTaskList(taskVm);
            }
            return false;
        }
        /// <summary>
        /// Builds the chart for every project from GetFilteredProjects, with fixed indentation:
        /// project 0, root section 1, root task 2, its children 3 and deeper. Subsections of a root
        /// section start at 2. Projects and sections with nothing to show under ShowMilestones are
        /// skipped entirely. Any exception, including a non-numeric T_TaskIndex, is logged and
        /// returns false without rebinding.
        /// </summary>
        protected bool RefreshTaskListRoot()
        {
            try
            {
                //alle items zum Anzeigen (ChartItems)
                ObservableCollection<ItemBaseGanttViewModel> oliTasks = new ObservableCollection<ItemBaseGanttViewModel>();
                // Subscribed before the first Add so the handler sees every item inserted during
                // the build.
                oliTasks.CollectionChanged += new NotifyCollectionChangedEventHandler(TaskItems_CollectionChanged);
                // Maps T_ID to each created task row. CreateTaskPredecessors only links tasks
                // present here, so links to tasks outside this chart are dropped.
                SortedList<long, TaskViewGanttViewModel> diCreatedTasks = new SortedList<long, TaskViewGanttViewModel>();
                // The query is deferred and runs in the foreach below, so database errors surface
                // there and land in this method's catch.
                IQueryable<tbl_Project> liProjects = GetFilteredProjects();
                if (liProjects == null)
                    return false;

                foreach (tbl_Project dbPro in liProjects)
                {
                    //Projekt in eigene Erweiterung hüllen, wegen einiger Zusatzmethoden
                    ProjectViewModel tmPro = new ProjectViewModel(dbPro, DisplayState);
                    //Wollen wir überhaupt milestones anzeigen oder nicht
                    if (!tmPro.HasProjectTasks(ShowMilestones, true))
                        continue;

                    //Projekt
                    ItemBaseGanttViewModel itPro = GetProjectChartItem(dbPro);
                    if (itPro != null)
                        oliTasks.Add(itPro);

                    //alle Root-Sections
                    foreach (tbl_Sections dbSec in dbPro.tbl_Sections.Where(s => s.S_FK_Parent_ID == null))
                    {
                        //Haben wir überhaupt Tasks (ggf. Milestones) zum Anzeigen
                        SectionViewModel vm = new SectionViewModel(dbSec, tmPro);
                        if (!vm.HasSectionTasks(ShowMilestones, DisplayState))
                            continue;

                        ItemBaseGanttViewModel itSec = GetSectionChartItem(dbSec, 1, DisplayState);
                        if (itSec != null)
                            oliTasks.Add(itSec);

                        //alle root tasks der section holen, ggf. einschliesslich Milestones
                        IEnumerable<tbl_Task> itTask = null;
                        if (ShowMilestones == true)
                        {
                            itTask = dbSec.tbl_Task.Where(t => t.T_FK_TaskParent_ID == null);
                        }
                        else
                        {
                            // Excludes only milestones with no predecessor and no successor links;
                            // a milestone linked to any other task stays visible.
                            itTask = dbSec.tbl_Task.Where(t => t.T_FK_TaskParent_ID == null && !(t.T_IsMileStone != 0 && t.tbl_TaskPredChilds.Count == 0 && t.tbl_TaskPredParents.Count == 0));
                        }
                        // Sorts by the numeric task index, or by T_ID when the index is empty. For
                        // example, index "3" sorts before a task with an empty index and ID 57. A
                        // non-numeric index throws once the loop enumerates this, which fails the
                        // whole refresh.
                        itTask = itTask.OrderBy(t => (string.IsNullOrEmpty(t.T_TaskIndex)) ? t.T_ID : int.Parse(t.T_TaskIndex));

                        foreach (tbl_Task dbTask in itTask)
                        {
                            // Each root task row is followed directly by its whole subtree from
                            // GetTaskChilds. This keeps the flat list in the
                            // parent-before-children order that the indentation describes.
                            ItemBaseGanttViewModel itTask2 = GetTaskChartItem(dbTask, ref diCreatedTasks, 2);
                            if (itTask2 != null)
                                oliTasks.Add(itTask2);

                            //recursive holt er uns die tasks aus den childs
                            GetTaskChilds(dbTask, ref oliTasks, 3, ref diCreatedTasks);

                            if (Cancel)
                                break;
                        }

                        // After this check, the subsections are appended behind all root tasks of
                        // their parent section, so in the flat list a section's own tasks come
                        // before its subsections.
                        if (Cancel)
                            break;

                        //subsections suchen
                        GetSubSections(dbSec, 2, ref oliTasks, ref diCreatedTasks);
                    }
                }
                //Task-Predecessor Assoc erledigen
                CreateTaskPredecessors(diCreatedTasks);

                // Predecessor linking runs before this, once every task row exists, because a
                // predecessor can appear later in the list than its successor.
                TaskManager newTaskManager = new TaskManager(oliTasks, Schedule.Continuous);
                newTaskManager.Schedule.IsCachingEnabled = true;
                // From a worker this only queues the swap, so the method returns true before the
                // control shows the new rows.
                UpdateElement(newTaskManager);

                return true;
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
                return false;
            }
        }
        /// <summary>
        /// Rebuilds the chart for one project after store values overwrite local ones on its
        /// entity; sections are refreshed one by one below. Returns false when the project has
        /// nothing to show, but only after binding an empty manager, so the chart is cleared either
        /// way.
        /// </summary>
        protected bool RefreshTaskList(ProjectViewModel modelToShow)
        {
            try
            {
                // Clear open Changes..
                App.DBEntities.Refresh(RefreshMode.StoreWins, modelToShow.Entity);

                //alle items zum Anzeigen (ChartItems)
                ObservableCollection<ItemBaseGanttViewModel> oliTasks = new ObservableCollection<ItemBaseGanttViewModel>();
                oliTasks.CollectionChanged += new NotifyCollectionChangedEventHandler(TaskItems_CollectionChanged);
                SortedList<long, TaskViewGanttViewModel> diCreatedTasks = new SortedList<long, TaskViewGanttViewModel>();
                tbl_Project dbPro = modelToShow.Entity;
                //Projekt in eigene Erweiterung hüllen, wegen einiger Zusatzmethoden
                ProjectViewModel tmPro = new ProjectViewModel(dbPro, DisplayState);
                //Wollen wir überhaupt milestones anzeigen oder nicht
                if (!tmPro.HasProjectTasks(ShowMilestones, true))
                {
                    TaskManager tm = new TaskManager(oliTasks, Schedule.Continuous);
                    tm.Schedule.IsCachingEnabled = true;
                    UpdateElement(tm);
                    return false;
                }

                //Projekt
                ItemBaseGanttViewModel itPro = GetProjectChartItem(dbPro);
                if (itPro != null)
                    oliTasks.Add(itPro);

                //alle Root-Sections
                var secs = modelToShow.Entity.tbl_Sections.Where(s => s.S_FK_Parent_ID == null && s.S_IsVisible.Equals(true))
                                                          .OrderBy(s => (s.S_FK_Import_ID == null) ? s.S_ID : (long)s.S_FK_Import_ID)
                                                          .ThenBy(s => s.S_SectionNumber)
                                                          .ThenBy(s => s.S_Name);
                // Only visible root sections are taken. They are ordered by S_FK_Import_ID for
                // imported sections, or by S_ID otherwise, then by section number and name. For
                // example, an imported section with import ID 5 sorts before a native section with
                // ID 12.
                foreach (tbl_Sections dbSec in secs)
                {
                    // A failed refresh of one section is only logged. The section is still shown
                    // with its local values.
                    try
                    {
                        App.DBEntities.Refresh(RefreshMode.StoreWins, dbSec);
                    }
                    catch (Exception err1)
                    {
                        Trace.TraceError(err1.ToString());
                    }
                    //Haben wir überhaupt Tasks (ggf. Milestones) zum Anzeigen
                    SectionViewModel vm = new SectionViewModel(dbSec, tmPro);
                    if (!vm.HasSectionTasks(ShowMilestones, DisplayState))
                        continue;

                    ItemBaseGanttViewModel itSec = GetSectionChartItem(dbSec, 1, DisplayState);

                    // Task rows sit one level under the section row (2) when that row exists, and
                    // directly under the project (1) when GetSectionChartItem returned null.
                    int iIdent = 1;
                    if (itSec != null)
                    {
                        iIdent = 2;
                        oliTasks.Add(itSec);
                    }

                    //alle root tasks der section holen, ggf. einschliesslich Milestones
                    var itTask = vm.GetTasksOfSection(bShowMilestones: ShowMilestones, DisplayState: DisplayState, bRootOnly: true, bVisible: true);
                    // GetTasksOfSection applies the milestone, state, root-only and visibility
                    // rules. A null result skips both the section's tasks and its subsections.
                    if (itTask != null)
                    {
                        itTask = itTask.OrderBy(t => (string.IsNullOrEmpty(t.T_TaskIndex)) ? t.T_ID : int.Parse(t.T_TaskIndex));

                        foreach (tbl_Task dbTask in itTask)
                        {
                            ItemBaseGanttViewModel itTask2 = GetTaskChartItem(dbTask, ref diCreatedTasks, iIdent);
                            if (itTask2 != null)
                                oliTasks.Add(itTask2);

                            //recursive holt er uns die tasks aus den childs
                            GetTaskChilds(dbTask, ref oliTasks, iIdent + 1, ref diCreatedTasks);

                            if (Cancel)
                                break;
                        }

                        if (Cancel)
                            break;

                        //subsections suchen
                        GetSubSections(dbSec, iIdent, ref oliTasks, ref diCreatedTasks);
                    }
                }
                //Task-Predecessor Assoc erledigen
                CreateTaskPredecessors(diCreatedTasks);

                TaskManager newTaskManager = new TaskManager(oliTasks, Schedule.Continuous);
                newTaskManager.Schedule.IsCachingEnabled = true;
                UpdateElement(newTaskManager);

                // The delimiter milestones take their dates from the project row's Start and
                // Finish, so this step needs itPro.
                if (itPro != null)
                {
                    System.Action postBind = delegate()
                    {
                        try
                        {
                            // The delimiter milestones are inserted straight into the bound TaskManager.
                            // If UpdateElement was queued to the dispatcher, this runs after it there.
                            if (Properties.Settings.Default.ShowDelimiterMilestones)
                                AddDelimMilestones(itPro);

                            // Scrolls only when the project start is a valid SQL date inside the
                            // currently shown timeline page; otherwise the view stays where it is.
                            if (RenvoLinUtils.isValidSqlDate(itPro.Start) == true && TaskList.TimelinePageStart <= itPro.Start && TaskList.TimelinePageFinish > itPro.Start)
                                TaskList.ScrollTo(itPro.Start);
                        }
                        catch (Exception err2)
                        {
                            Trace.TraceError(err2.ToString());
                        }
                    };
                    // postBind touches the control, so from a worker it is queued. On the UI
                    // thread, UpdateElement has already swapped the manager synchronously, so
                    // postBind runs at once.
                    if (!TaskList.Dispatcher.CheckAccess())
                        TaskList.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, postBind);
                    else
                        postBind();
                }

                // The map is only needed for linking; the rows themselves stay referenced by the
                // new manager.
                diCreatedTasks.Clear();

                return true;
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
                return false;
            }
        }
        /// <summary>
        /// Rebuilds the chart for one section, without a project or section header row: root tasks
        /// at indentation 0, their children from 1, and subsections from 0. An empty section binds
        /// an empty manager and returns true. After binding, it scrolls to the earliest start among
        /// the collected rows; with no rows Min throws, which is logged and returned as false after
        /// the chart was already replaced.
        /// </summary>
        protected bool RefreshTaskList(SectionViewModel modelToShow)
        {
            try
            {
                App.DBEntities.Refresh(RefreshMode.StoreWins, modelToShow.m_section);

                //alle items zum Anzeigen (ChartItems)
                ObservableCollection<ItemBaseGanttViewModel> oliTasks = new ObservableCollection<ItemBaseGanttViewModel>();
                oliTasks.CollectionChanged += new NotifyCollectionChangedEventHandler(TaskItems_CollectionChanged);
                SortedList<long, TaskViewGanttViewModel> diCreatedTasks = new SortedList<long, TaskViewGanttViewModel>();
                //Projekt in eigene Erweiterung hüllen, wegen einiger Zusatzmethoden
                SectionViewModel tmSec = new SectionViewModel(modelToShow.m_section, modelToShow.Project);
                //Wollen wir überhaupt milestones anzeigen oder nicht
                if (!tmSec.HasSectionTasks(ShowMilestones, DisplayState))
                {
                    TaskManager tm = new TaskManager(oliTasks, Schedule.Continuous);
                    tm.Schedule.IsCachingEnabled = true;
                    UpdateElement(tm);
                    return true;
                }

                //alle root tasks der section holen, ggf. einschliesslich Milestones
                IEnumerable<tbl_Task> itTask = tmSec.GetTasksOfSection(bShowMilestones: ShowMilestones, DisplayState: DisplayState, bRootOnly: true, bVisible: true);
                // Returns before anything is bound, so the chart keeps its previous content when
                // the section's task query yields null.
                if (itTask == null)
                    return false;

                itTask = itTask.OrderBy(t => (string.IsNullOrEmpty(t.T_TaskIndex)) ? t.T_ID : int.Parse(t.T_TaskIndex));

                foreach (tbl_Task dbTask in itTask)
                {
                    ItemBaseGanttViewModel itTask2 = GetTaskChartItem(dbTask, ref diCreatedTasks);
                    if (itTask2 != null)
                        oliTasks.Add(itTask2);

                    //recursive holt er uns die tasks aus den childs
                    GetTaskChilds(dbTask, ref oliTasks, 1, ref diCreatedTasks);
                    if (Cancel)
                        break;
                }

                //subsections suchen
                GetSubSections(modelToShow.m_section, 0, ref oliTasks, ref diCreatedTasks);

                //Task-Predecessor Assoc erledigen
                CreateTaskPredecessors(diCreatedTasks);

                TaskManager newTaskManager = new TaskManager(oliTasks, Schedule.Continuous);
                newTaskManager.Schedule.IsCachingEnabled = true;
                UpdateElement(newTaskManager);

                diCreatedTasks.Clear();

                // Min runs over every collected row, so the earliest start of any row decides the
                // scroll target.
                DateTime d1CurTask = oliTasks.Min(t => t.Start);
                if (RenvoLinUtils.isValidSqlDate(d1CurTask) == true)
                    TaskList.ScrollTo(d1CurTask);

                return true;
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
                return false;
            }
        }
        /// <summary>
        /// Appends each child section that has tasks to show at level iIdent, its root tasks at
        /// iIdent + 1, and their subtrees from iIdent + 2. It then recurses into that section's
        /// children at iIdent + 1. Example: called with 2, a subsection row gets 2, its root tasks
        /// 3, their children 4, and a sub-subsection 3. Errors are logged and return false, but
        /// rows already appended stay in oliTasks.
        /// </summary>
        protected bool GetSubSections(tbl_Sections parentSection, int iIdent, ref ObservableCollection<ItemBaseGanttViewModel> oliTasks, ref SortedList<long, TaskViewGanttViewModel> diCreatedTasks)
        {
            try
            {
                // Created once per call and shared by all direct children, because HasSectionTasks
                // needs the project context of the parent section.
                ProjectViewModel tmPro = new ProjectViewModel(parentSection.tbl_Project, DisplayState);
                IEnumerable<tbl_Sections> subsections = parentSection.tbl_Sections1;
                subsections = subsections.OrderBy(s => (s.S_FK_Import_ID == null) ? s.S_ID : (long)s.S_FK_Import_ID)
                                         .ThenBy(s => s.S_SectionNumber)
                                         .ThenBy(s => s.S_Name);
                foreach (tbl_Sections dbSec in subsections)
                {
                    SectionViewModel tmSec = new SectionViewModel(dbSec, tmPro);
                    if (!tmSec.HasSectionTasks(ShowMilestones, DisplayState))
                        continue;


                    ItemBaseGanttViewModel itSec = GetSectionChartItem(dbSec, iIdent, DisplayState);
                    if (itSec != null)
                        oliTasks.Add(itSec);

                    if (Cancel)
                        break;

                    //alle tasks der section holen, ggf. einschliesslich Milestones
                    IEnumerable<tbl_Task> itTask = null;
                    if (ShowMilestones == true)
                    {
                        itTask = dbSec.tbl_Task.Where(t => t.T_FK_TaskParent_ID == null).OrderBy(t => t.T_Start);
                    }
                    else
                    {
                        itTask = dbSec.tbl_Task.Where(t => t.T_FK_TaskParent_ID == null && !(t.T_IsMileStone != 0 && t.tbl_TaskPredChilds.Count == 0 && t.tbl_TaskPredParents.Count == 0)).OrderBy(t => t.T_Start);
                    }

                    // This second OrderBy sorts T_TaskIndex as a string. Because the sort is
                    // stable, the T_Start order survives only among equal indexes. For example,
                    // "10" sorts before "2".
                    foreach (tbl_Task dbTask in itTask.OrderBy(t => t.T_TaskIndex))
                    {
                        ItemBaseGanttViewModel itTask2 = GetTaskChartItem(dbTask, ref diCreatedTasks, iIdent + 1);
                        if (itTask2 != null)
                            oliTasks.Add(itTask2);

                        //recursive holt er uns die subtasks der rootasks aus den childs
                        GetTaskChilds(dbTask, ref oliTasks, iIdent + 2, ref diCreatedTasks);
                        if (Cancel)
                            break;
                    }

                    if (Cancel)
                        break;

                    //recursive holt er uns die subsections
                    GetSubSections(dbSec, iIdent + 1, ref oliTasks, ref diCreatedTasks);
                }
                return true;
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
                return false;
            }
        }
        /// <summary>
        /// Shows the successors of one task rather than the task itself. The link rows in
        /// tbl_TaskPredChilds name the task as predecessor, and their tbl_Task is the successor.
        /// Only root-level successors are taken, ordered by start, each at indentation 0 with its
        /// children from 1. Links among them are then added by CreateTaskPredecessors.
        /// </summary>
        protected bool RefreshTaskList(TaskViewModel modelToShow)
        {
            try
            {
                App.DBEntities.Refresh(RefreshMode.StoreWins, modelToShow.m_dbTask);

                //alle items zum Anzeigen (ChartItems)
                ObservableCollection<ItemBaseGanttViewModel> oliTasks = new ObservableCollection<ItemBaseGanttViewModel>();
                oliTasks.CollectionChanged += new NotifyCollectionChangedEventHandler(TaskItems_CollectionChanged);
                SortedList<long, TaskViewGanttViewModel> diCreatedTasks = new SortedList<long, TaskViewGanttViewModel>();

                //alle successor tasks der section holen, ggf. einschliesslich Milestones
                IEnumerable<tbl_TaskParents> itTask = null;
                if (ShowMilestones == true)
                {
                    itTask = modelToShow.m_dbTask.tbl_TaskPredChilds.Where(t => t.tbl_Task.T_FK_TaskParent_ID == null).OrderBy(t => t.tbl_Task.T_Start);
                }
                else
                {
                    itTask = modelToShow.m_dbTask.tbl_TaskPredChilds.Where(t => t.tbl_Task.T_FK_TaskParent_ID == null && !(t.tbl_Task.T_IsMileStone != 0 && t.tbl_Task.tbl_TaskPredChilds.Count == 0 && t.tbl_Task.tbl_TaskPredParents.Count == 0)).OrderBy(t => t.tbl_Task.T_Start);
                }

                foreach (tbl_TaskParents dbTaskAssoc in itTask)
                {
                    tbl_Task dbTask = dbTaskAssoc.tbl_Task;
                    ItemBaseGanttViewModel itTask2 = GetTaskChartItem(dbTask, ref diCreatedTasks);
                    if (itTask2 != null)
                        oliTasks.Add(itTask2);

                    //recursive holt er uns die tasks aus den childs
                    GetTaskChilds(dbTask, ref oliTasks, 1, ref diCreatedTasks);
                    if (Cancel)
                        break;
                }

                //Task-Predecessor Assoc erledigen
                CreateTaskPredecessors(diCreatedTasks);

                TaskManager newTaskManager = new TaskManager(oliTasks, Schedule.Continuous);
                newTaskManager.Schedule.IsCachingEnabled = true;
                UpdateElement(newTaskManager);

                diCreatedTasks.Clear();

                return true;
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
                return false;
            }
        }
        /// <summary>
        /// Creates one task row, sets its read-only state from LoginPermissions, attaches its
        /// resource assignments and a schedule, and records it in diTaskItemAssoc under T_ID. A
        /// task whose shift has days gets the shift schedule and a gradient bar in the shift
        /// colour; any other task gets its own all-day schedule. Any exception, including a T_ID
        /// already in the map, returns null, and callers then skip the row.
        /// </summary>
        public TaskViewGanttViewModel GetTaskChartItem(tbl_Task dbTask, ref SortedList<long, TaskViewGanttViewModel> diTaskItemAssoc, int iIdent = 0)
        {
            // A null map is replaced here; because the map is passed by ref, the caller receives
            // the new instance.
            if (diTaskItemAssoc == null)
                diTaskItemAssoc = new SortedList<long, TaskViewGanttViewModel>();

            try
            {
                #region Task
                //Einfügen TASK
                TaskViewGanttViewModel itTask2 = new TaskViewGanttViewModel(dbTask, Properties.Settings.Default.EnablePriceCalculation);
                itTask2.Indentation = iIdent;
                itTask2.IsExpanded = true;

                if (LoginPermissions.Equals(enPermission.Write) == false)
                    itTask2.IsReadOnly = true;

                AddResources(dbTask, itTask2);

                // A shift without any days is treated the same as no shift.
                if (dbTask.T_FK_SH_ID != null && dbTask.tbl_Shifts.tbl_ShiftDays.Count > 0)
                {
                    DlhSoft.Windows.Data.Schedule shift = GetScheduleForShift(dbTask.tbl_Shifts, dbTask);
                    if (shift != null)
                    {
                        itTask2.Schedule = shift;
                    }
                    object cvColor = ColorConverter.ConvertFromString(dbTask.tbl_Shifts.SH_Color);
                    if (cvColor != null)
                    {
                        Color color = (Color)cvColor;

                        // The gradient runs top to bottom: transparent at 0, ghost white at 10
                        // percent, then into the shift colour at the bottom edge. CustomColor
                        // keeps the plain colour as well.
                        Brush brush = new LinearGradientBrush
                        {
                            StartPoint = new System.Windows.Point(0.5, 0),
                            EndPoint = new System.Windows.Point(0.5, 1),
                            GradientStops = new System.Windows.Media.GradientStopCollection()
                  { new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Transparent, 0), 
                    new System.Windows.Media.GradientStop(System.Windows.Media.Colors.GhostWhite, 0.1), 
                    new System.Windows.Media.GradientStop(color, 1)
                  }
                        };
                        itTask2.SetValue(DlhSoft.Windows.Controls.GanttChartView.StandardBarFillProperty, brush);
                        itTask2.CustomColor = color;
                    }

                }
                else
                {
                    DlhSoft.Windows.Data.Schedule project = GetScheduleForTask(dbTask);
                    if (project != null)
                    {
                        itTask2.Schedule = project;
                    }
                }

                // Added last, so a row that failed earlier never enters the map. A duplicate T_ID
                // throws here, and the finished row is discarded through the catch.
                diTaskItemAssoc.Add(dbTask.T_ID, itTask2);
                #endregion
                return itTask2;
            }
            catch (Exception)
            {
                return null;
            }

        }
        /// <summary>
        /// Creates a collapsed section row. In Proposal state, its text gets a resource prefix in
        /// front of the section name. The row is read-only unless the login has Write permission,
        /// and errors return null.
        /// </summary>
        protected ItemBaseGanttViewModel GetSectionChartItem(tbl_Sections section, int iIdent = 0, enDisplayStates curState = enDisplayStates.Proposal)
        {
            try
            {
                //Einfügen SECTION
                SectionViewGanttViewModel itSec = new SectionViewGanttViewModel(section, Properties.Settings.Default.EnablePriceCalculation);
                itSec.Indentation = iIdent;
                itSec.IsExpanded = false;
                if (curState.Equals(enDisplayStates.Proposal))
                {
                    itSec.Content = Properties.Resources.SectionIdProposalPredecessor + " " + section.S_Name;
                }

                if (LoginPermissions.Equals(enPermission.Write) == false)
                    itSec.IsReadOnly = true;

                return itSec;
            }
            catch (Exception)
            {
                return null;
            }

        }
        /// <summary>
        /// Creates the top project row at indentation 0, expanded and always hideable. When a
        /// responsible person is set, a pseudo assignment is added whose resource name is the label
        /// plus that person's name, so the person appears on the bar.
        /// </summary>
        protected ProjectViewGanttViewModel GetProjectChartItem(tbl_Project dbProject)
        {
            try
            {
                ProjectViewGanttViewModel vmPro = new ProjectViewGanttViewModel(dbProject, DisplayState, Properties.Settings.Default.EnablePriceCalculation);
                vmPro.Indentation = 0;
                vmPro.IsExpanded = true;
                vmPro.AlwaysAllowHide = true;
                if (vmPro.Entity.P_FK_ResponsibleHR_ID != null)
                {
                    String strProjectLeader = Properties.Resources.ProjectResponsibleHrLabel + ": " + vmPro.Entity.tbl_HumanResources.HR_Name;
                    vmPro.Assignments.Add(new DlhSoft.Windows.Data.AssignmentItem(new DlhSoft.Windows.Data.ResourceItem(strProjectLeader), 0));
                }

                if (LoginPermissions.Equals(enPermission.Write) == false)
                    vmPro.IsReadOnly = true;

                return vmPro;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Summary rows for the overview have effort and duration locked. The leader assignment is
        /// added only when ShowProjectLeadersInSummary is on; errors return null.
        /// </summary>
        protected ProjectSummaryGanttViewModel GetProjectSummaryChartItem(tbl_Project dbProject)
        {
            try
            {
                ProjectSummaryGanttViewModel vmProjSum = new ProjectSummaryGanttViewModel(dbProject, DisplayState);
                vmProjSum.EffortReadOnly = true;
                vmProjSum.DurationReadOnly = true;
                if (vmProjSum.Entity.P_FK_ResponsibleHR_ID != null && ShowProjectLeadersInSummary == true)
                {
                    String strProjectLeader = Properties.Resources.ProjectResponsibleHrLabel + ": " + vmProjSum.Entity.tbl_HumanResources.HR_Name;
                    vmProjSum.Assignments.Add(new DlhSoft.Windows.Data.AssignmentItem(new DlhSoft.Windows.Data.ResourceItem(strProjectLeader), 0));
                }

                return vmProjSum;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Replaces the bound manager in this order: clear the items, dispose the old TaskManager
        /// and EntityManager, force a garbage collection, then assign the new manager. The steps
        /// run on the UI thread; from another thread they are queued with BeginInvoke and the call
        /// returns at once.
        /// </summary>
        private void UpdateElement(TaskManager taskMgr)
        {
            if (!TaskList.Dispatcher.CheckAccess())
            {
                TaskList.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                    new System.Action(delegate()
                                    {

                                        TaskList.Items.Clear();
                                        // The old managers are disposed before the new one is
                                        // assigned, so no code may keep using the previous
                                        // TaskManager after this point.
                                        TaskList.TaskManager.Dispose();
                                        TaskList.EntityManager.Dispose();
                                        // Collect.
                                        GC.Collect();

                                        TaskList.TaskManagerSource = taskMgr;

                                    }));

            }
            else
            {
                TaskList.Items.Clear();
                TaskList.TaskManager.Dispose();
                TaskList.EntityManager.Dispose();
                // Collect.
                GC.Collect();

                TaskList.TaskManagerSource = taskMgr;

            }
        }
        private void TaskItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                if (e.NewItems is TaskViewGanttViewModel)
                {
                    foreach (TaskViewGanttViewModel itm in e.NewItems)
                    {
                        itm.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(TaskItem_PropertyChanged);
                    }
                }
            }

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    break;
                case NotifyCollectionChangedAction.Remove:
                    break;

                default:
                    break;
            }

            if (e.OldItems != null)
            {
                if (e.OldItems is TaskViewGanttViewModel)
                {
                    foreach (TaskViewGanttViewModel itm in e.OldItems)
                    {
                        itm.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(TaskItem_PropertyChanged);
                    }
                }
            }
        }
        private void TaskItemsPredesessors_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    break;
                case NotifyCollectionChangedAction.Remove:
                    break;

                default:
                    break;
            }
        }
        private void TaskItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
        /// <summary>
        /// For every created row whose Tag is its tbl_Task, each incoming link in
        /// tbl_TaskPredParents becomes a PredecessorItem on the row, and the row is added to the
        /// predecessor's Successors. Example: if task 7 has a link from task 3 and both T_IDs are
        /// in the map, row 7 gets a predecessor pointing at row 3, and row 3 lists row 7 as a
        /// successor.
        /// </summary>
        public void CreateTaskPredecessors(SortedList<long, TaskViewGanttViewModel> diTaskItemAssoc)
        {
            foreach (KeyValuePair<long, TaskViewGanttViewModel> taskAssoc in diTaskItemAssoc)
            {
                TaskViewGanttViewModel viewTask = taskAssoc.Value;
                if (viewTask.Tag != null)
                {
                    //nur das in Bearbeitung befindliche datenbank objekt aus liDbTasks
                    if (viewTask.Tag is tbl_Task)
                    {
                        tbl_Task dbTask = (tbl_Task)viewTask.Tag;
                        if (dbTask.tbl_TaskPredParents.Count != 0)
                        {
                            //loop durch die Parents (Prede)
                            foreach (tbl_TaskParents dbTaskAssoc in dbTask.tbl_TaskPredParents)
                            {
                                if (diTaskItemAssoc.ContainsKey(dbTaskAssoc.tbl_TaskParent.T_ID) == false)
                                    continue;

                                TaskViewGanttViewModel tmPreTask = diTaskItemAssoc[dbTaskAssoc.tbl_TaskParent.T_ID];
                                if (tmPreTask != null)
                                {
                                    //die predecessor in der curr task und den prede task mit referenz auf den curr task (viewTask)
                                    DlhSoft.Windows.Data.PredecessorItem predecessor = new DlhSoft.Windows.Data.PredecessorItem(tmPreTask);
                                    // The database link row travels with the chart dependency in
                                    // its Tag.
                                    predecessor.Tag = dbTaskAssoc;
                                    viewTask.Predecessors.Add(predecessor);
                                    tmPreTask.Successors.Add(viewTask);
                                }
                            }
                            // Subscribed only for rows that have at least one database predecessor
                            // link.
                            viewTask.Predecessors.CollectionChanged += new NotifyCollectionChangedEventHandler(TaskItemsPredesessors_CollectionChanged);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Links summary rows as finish-to-start dependencies taken from tbl_ProjectPredecessors;
        /// predecessors not in the list are skipped. Each lookup scans the whole list, so the work
        /// grows with the square of the number of projects.
        /// </summary>
        public void CreateProjectPredecessors(ObservableCollection<ProjectSummaryGanttViewModel> oliProjects)
        {
            foreach (ProjectSummaryGanttViewModel tmProject in oliProjects)
            {
                if (tmProject.Entity != null)
                {
                    tbl_Project dbProject = tmProject.Entity;
                    if (dbProject.tbl_ProjectPredecessors.Count != 0)
                    {
                        //loop durch die Parents (Prede)
                        foreach (tbl_ProjectPredecessors dbTaskAssoc in dbProject.tbl_ProjectPredecessors)
                        {
                            if (oliProjects.Any(pr => pr.Entity.P_ID.Equals(dbTaskAssoc.tbl_ProjectPredecessor.P_ID)))
                            {
                                ProjectSummaryGanttViewModel tmPreTask = oliProjects.Where(pr => pr.Entity.P_ID.Equals(dbTaskAssoc.tbl_ProjectPredecessor.P_ID)).First();
                                if (tmPreTask != null)
                                {
                                    DlhSoft.Windows.Data.PredecessorItem predecessor = new DlhSoft.Windows.Data.PredecessorItem(tmPreTask);
                                    predecessor.Tag = dbTaskAssoc;


                                    predecessor.DependencyType = DlhSoft.Windows.Data.DependencyType.FinishStart;
                                    tmProject.Predecessors.Add(predecessor);
                                }
                            }
                        }
                        tmProject.Predecessors.CollectionChanged += new NotifyCollectionChangedEventHandler(TaskItemsPredesessors_CollectionChanged);
                    }
                }
            }
        }
        /// <summary>
        /// Asks the control for the critical path and gives those bars the configured stroke at
        /// thickness 2, then sets IsItemAppearanceApplied. Only items that are
        /// ItemBaseGanttViewModel instances are changed.
        /// </summary>
        protected void ColorizeCriticalTasks()
        {
            List<DlhSoft.Windows.Data.Task> lCriticalTasks = TaskList.GetCriticalTasks();
            foreach (DlhSoft.Windows.Data.Task itm in lCriticalTasks)
            {
                ItemBaseGanttViewModel tmPro = itm.Item as ItemBaseGanttViewModel;
                if (tmPro != null)
                {
                    tmPro.SetValue(DlhSoft.Windows.Controls.GanttChartView.StandardBarStrokeProperty, CriticalTaskBarStrokeBrush);
                    tmPro.SetValue(DlhSoft.Windows.Controls.GanttChartView.StandardBarStrokeThicknessProperty, 2.0);
                }
            }
            TaskList.IsItemAppearanceApplied = true;

        }
        /// <summary>
        /// Marshals ColorizeCriticalTasks to the UI thread when called from elsewhere; the
        /// colouring then happens after any updates queued earlier.
        /// </summary>
        public void ColorizeCriticalTasksAsynchHelper()
        {
            if (TaskList.Dispatcher.CheckAccess() == false)
            {
                TaskList.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                    new System.Action(delegate()
                                    {
                                        ColorizeCriticalTasks();

                                    }));

            }
            else
            {
                ColorizeCriticalTasks();
            }
        }
        /// <summary>
        /// Resets the stroke to none and the thickness to 1, but only for the tasks that are on the
        /// critical path at the time of the call.
        /// </summary>
        protected void UnColorizeCriticalTasks()
        {
            List<DlhSoft.Windows.Data.Task> lCriticalTasks = TaskList.GetCriticalTasks();
            foreach (DlhSoft.Windows.Data.Task itm in lCriticalTasks)
            {
                ItemBaseGanttViewModel tmPro = itm.Item as ItemBaseGanttViewModel;
                if (tmPro != null)
                {
                    tmPro.SetValue(DlhSoft.Windows.Controls.GanttChartView.StandardBarStrokeProperty, null);
                    tmPro.SetValue(DlhSoft.Windows.Controls.GanttChartView.StandardBarStrokeThicknessProperty, 1.0);
                }
            }
            TaskList.IsItemAppearanceApplied = true;

        }
        /// <summary>
        /// Same marshalling as ColorizeCriticalTasksAsynchHelper, for removing the critical-path
        /// stroke.
        /// </summary>
        public void UnColorizeCriticalTasksAsynchHelper()
        {
            if (TaskList.Dispatcher.CheckAccess() == false)
            {
                TaskList.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                    new System.Action(delegate()
                                    {
                                        UnColorizeCriticalTasks();

                                    }));

            }
            else
            {
                UnColorizeCriticalTasks();
            }
        }
        /// <summary>
        /// Replaces the row's Assignments with one entry per human-task association. On error, the
        /// row keeps the assignments it had and false is returned.
        /// </summary>
        protected bool AddResources(tbl_Task task, TaskViewGanttViewModel taskViewModel)
        {
            try
            {
                ObservableCollection<DlhSoft.Windows.Data.AssignmentItem> col = new ObservableCollection<DlhSoft.Windows.Data.AssignmentItem>();

                foreach (tbl_HumanTaskAssoc dbHuTaAs in task.tbl_HumanTaskAssoc)
                {
                    col.Add(new HumanTaskAssocViewGanttViewModel(dbHuTaAs));
                }
                taskViewModel.Assignments = col;
                return true;
            }
            catch (Exception er1)
            {
                Trace.TraceError(er1.ToString());
                return false;
            }
        }
        /// <summary>
        /// Walks the bound manager's tasks. While AllowExpiredTaskModification is false, each
        /// expired task row and its direct predecessors get the read-only style. Only when it is
        /// true does the project check apply: rows whose project reports IsProjectMaxExpired are
        /// styled when AllowExpiredProjectModification is false. Items that are not
        /// TaskViewGanttViewModel are untouched.
        /// </summary>
        protected void SetTasksReadOnly()
        {
            DlhSoft.Windows.Data.ReadOnlyTaskCollection tasks = this.TaskList.TaskManager.Tasks;
            foreach (DlhSoft.Windows.Data.Task itm in tasks)
            {
                TaskViewGanttViewModel vm = itm.Item as TaskViewGanttViewModel;
                if (vm != null && AllowExpiredTaskModification == false)
                {
                    if (vm.IsTaskExpired)
                    {
                        vm.ApplyTaskReadonlyStyle();
                        SetPredecessorsReadPnly(vm);
                    }
                }
                else if (vm != null && AllowExpiredProjectModification == false)
                {
                    ProjectViewModel projVm = vm.ToProjectViewModel();
                    if (projVm != null && projVm.IsProjectMaxExpired)
                    {
                        vm.ApplyTaskReadonlyStyle();
                        SetPredecessorsReadPnly(vm);
                    }
                }
            }
        }
        /// <summary>
        /// Styles only the direct predecessors of the item, not their predecessors in turn. A null
        /// Predecessors collection makes this a no-op.
        /// </summary>
        protected void SetPredecessorsReadPnly(TaskViewGanttViewModel item)
        {
            if (item.Predecessors == null)
                return;

            foreach (DlhSoft.Windows.Data.PredecessorItem pred in item.Predecessors)
            {
                if (pred.TaskItem is TaskViewGanttViewModel)
                {
                    TaskViewGanttViewModel taskModel = (TaskViewGanttViewModel)pred.TaskItem;
                    taskModel.ApplyTaskReadonlyStyle();
                }
            }
        }
        /// <summary>
        /// Marshals SetTasksReadOnly to the UI thread; from a worker it runs after the list swap
        /// queued earlier by the same refresh.
        /// </summary>
        protected void SetTasksReadOnlyAsynchHelper()
        {
            if (TaskList.Dispatcher.CheckAccess() == false)
            {
                TaskList.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                    new System.Action(delegate()
                                    {
                                        SetTasksReadOnly();

                                    }));

            }
            else
            {
                SetTasksReadOnly();
            }
        }
        /// <summary>
        /// Appends all children of a task depth-first: each child at iIdent, then its own children
        /// at iIdent + 1, and so on. Cancel is checked after a child row is added but before its
        /// subtree, so a cancelled build can keep a child row without its descendants. Exceptions
        /// are not caught here and reach the calling refresh.
        /// </summary>
        protected void GetTaskChilds(tbl_Task task, ref ObservableCollection<ItemBaseGanttViewModel> oliTasks, int iIdent, ref SortedList<long, TaskViewGanttViewModel> diTaskItemAssoc)
        {
            if (task.tbl_TaskChilds.Count < 0)
                return;

            IEnumerable<tbl_Task> itTask = null;
            if (ShowMilestones == true)
                itTask = task.tbl_TaskChilds.OrderBy(t => t.T_Start);
            else
                itTask = task.tbl_TaskChilds.Where(t => !(t.T_IsMileStone != 0 && t.T_FK_TaskParent_ID == null && t.tbl_TaskPredChilds.Count == 0 && t.tbl_TaskPredParents.Count == 0)).OrderBy(t => t.T_Start);
            // This OrderBy replaces the T_Start order; because the sort is stable, T_Start only
            // breaks ties between equal keys.
            itTask = itTask.OrderBy(t => (string.IsNullOrEmpty(t.T_TaskIndex)) ? t.T_ID : int.Parse(t.T_TaskIndex));
            foreach (tbl_Task child in itTask)
            {
                ItemBaseGanttViewModel itTask2 = GetTaskChartItem(child, ref diTaskItemAssoc, iIdent);
                if (itTask2 != null)
                    oliTasks.Add(itTask2);

                if (Cancel)
                    break;

                //recursive holt er uns die tasks aus den childs
                GetTaskChilds(child, ref oliTasks, iIdent + 1, ref diTaskItemAssoc);
            }
        }
        /// <summary>
        /// Returns a named DlhSoft schedule whose callback is asked for the working intervals of
        /// one date at a time. When dbTask is given, its breaks, real periods, assigned people and
        /// their overtimes are read once here and captured by the callback. Without dbTask, only
        /// the shift days and scopes matter. Errors while preparing are logged and return null,
        /// which callers treat as no schedule.
        /// </summary>
        public DlhSoft.Windows.Data.Schedule GetScheduleForShift(tbl_Shifts shift, tbl_Task dbTask = null)
        {
            try
            {
                #region prepare shift stuff
                //schicht chart aufbauen
                var days = shift.tbl_ShiftDays.ToArray();

                // breaks der Task
                List<tbl_TaskBreaks> liBreaks = null;

                // bearbeiteter task
                TaskViewModel vmTask = null;

                // projektZeitraum als TimePeriod
                ITimePeriodCollection clRealPeriodes = null;

                // assoziierte personen
                ObservableCollection<HumanResourceViewModel> liAssigned = null;

                // overtimes
                List<tbl_Overtimes> liOvertimes = null;

                if (dbTask != null)
                {
                    vmTask = new TaskViewModel(dbTask);
                    clRealPeriodes = vmTask.GetRealTaskTimes();
                    liOvertimes = new List<tbl_Overtimes>();

                    if (dbTask.tbl_TaskBreaks.Count > 0)
                        liBreaks = dbTask.tbl_TaskBreaks.ToList();

                    vmTask.LoadAssignedHr();

                    liAssigned = vmTask.AssignedHumanResources;
                    if (dbTask.tbl_HumanTaskAssoc.Count > 0 && liAssigned != null)
                    {
                        foreach (HumanResourceViewModel vmRes in liAssigned)
                        {
                            // Runs one query per assigned person against App.DBEntities; AddRange
                            // loads the results now, not when the callback runs.
                            liOvertimes.AddRange(App.DBEntities.tbl_Overtimes.Where(ot => ot.OT_FK_HR_ID.Equals(vmRes.DbId)));
                        }
                    }
                }
                #endregion

                // For each date, the callback adds a spacer for FilterStart and then stops if the
                // weekday is not a shift day or the date lies in a task break. Otherwise it adds
                // one interval per shift scope, followed by overtimes.
                DlhSoft.Windows.Data.Schedule schedule = new DlhSoft.Windows.Data.Schedule(shift.SH_Name, (DlhSoft.Windows.Data.Date date) =>
                {
                    DlhSoft.Windows.Data.TimeIntervalCollection intervals = new DlhSoft.Windows.Data.TimeIntervalCollection();
                    AddSpacerInterval(date, ref intervals);
                    // SD_Day is compared with DayOfWeek as an int, so 0 stands for Sunday and 6
                    // for Saturday.
                    if (days.Any(s => s.SD_Day == (int)date.DayOfWeek))
                    {
                        if (liBreaks != null)
                        {
                            // A break covering the date removes the whole day, leaving at most the
                            // spacer interval.
                            if (liBreaks.Any(tb => tb.TB_Start <= date && date <= tb.TB_End))
                                return intervals;
                        }

                        tbl_ShiftDays scd = days.Where(s => s.SD_Day == (int)date.DayOfWeek).First();
                        foreach (tbl_ShiftScopes curScopes in scd.tbl_ShiftScopes)
                        {
                            // Scope bounds are minutes from midnight, so SC_Start 480 and SC_End
                            // 960 give 08:00 to 16:00.
                            DateTime daStart = date.AddMinutes(curScopes.SC_Start);
                            DateTime daEnd = date.AddMinutes(curScopes.SC_End);

                            // Scopes are clipped to the task's real periods only when the task
                            // also has breaks. A period counts for a date only when it starts or
                            // ends on it, so a period running from the day before to the day after
                            // leaves the full scope.
                            if (liBreaks != null && clRealPeriodes != null)
                            {
                                // kümmern wir uns nur um die periode am aktuellen tag
                                IEnumerable<ITimePeriod> dayPeriodes = clRealPeriodes.Where(br => br.Start.Date.Equals(date) || br.End.Date.Equals(date));

                                //sonst zu erst füllenb mit der normalen shiftzeit
                                if (dayPeriodes.Count() == 0)
                                    intervals.Add(new DlhSoft.Windows.Data.TimeInterval(daStart, daEnd));
                                else
                                {
                                    foreach (ITimePeriod curRealPeriod in dayPeriodes)
                                    {
                                        DlhSoft.Windows.Data.TimeInterval? newInterval = ApplyTimePeriodeOnScope(date, daStart, daEnd, curRealPeriod);
                                        if (newInterval.HasValue)
                                            intervals.Add(newInterval.Value);
                                    }
                                }
                            }
                            else
                            {
                                //sonst zu erst füllenb mit der normalen shiftzeit
                                intervals.Add(new DlhSoft.Windows.Data.TimeInterval(daStart, daEnd));
                            }
                        }
                        // Overtime is added only on days the shift covers, after the scopes, and
                        // may overlap them.
                        if (dbTask != null && liOvertimes != null && liAssigned != null)
                        {
                            ApplyOvertimes(liOvertimes, liAssigned, date, ref intervals);
                        }

                        return intervals;
                    }
                    return intervals;
                }
                );
                return schedule;
            }
            catch (Exception err1)
            {
                Trace.TraceError(err1.ToString());
                return null;
            }
        }
        /// <summary>
        /// Works like GetScheduleForShift but treats every day as a working day. The base interval
        /// is the full 24 hours from midnight; it is dropped on break dates and clipped to the
        /// task's real periods when breaks exist. The schedule is named after the task, and
        /// preparation errors return null.
        /// </summary>
        public DlhSoft.Windows.Data.Schedule GetScheduleForTask(tbl_Task dbTask)
        {
                try
                {
                    // breaks der Task
                    List<tbl_TaskBreaks> liBreaks = null;

                    // bearbeiteter task
                    TaskViewModel vmTask = null;

                    // projektZeitraum als TimePeriod
                    ITimePeriodCollection clRealPeriodes = null;

                    // assoziierte personen
                    ObservableCollection<HumanResourceViewModel> liAssigned = null;

                    // overtimes
                    List<tbl_Overtimes> liOvertimes = null;

                    if (dbTask != null)
                    {
                        vmTask = new TaskViewModel(dbTask);
                        clRealPeriodes = vmTask.GetRealTaskTimes();
                        liOvertimes = new List<tbl_Overtimes>();

                        if (dbTask.tbl_TaskBreaks.Count > 0)
                            liBreaks = dbTask.tbl_TaskBreaks.ToList();

                        vmTask.LoadAssignedHr();

                        liAssigned = vmTask.AssignedHumanResources;
                        if (dbTask.tbl_HumanTaskAssoc.Count > 0 && liAssigned != null)
                        {
                            foreach (HumanResourceViewModel vmRes in liAssigned)
                            {
                                liOvertimes.AddRange(App.DBEntities.tbl_Overtimes.Where(ot => ot.OT_FK_HR_ID.Equals(vmRes.DbId)));
                            }
                        }
                    }

                    DlhSoft.Windows.Data.Schedule schedule = new DlhSoft.Windows.Data.Schedule(dbTask.T_Name, (DlhSoft.Windows.Data.Date date) =>
                    {
                        DlhSoft.Windows.Data.TimeIntervalCollection intervals = new DlhSoft.Windows.Data.TimeIntervalCollection();
                        AddSpacerInterval(date, ref intervals);

                        if (liBreaks != null)
                        {
                            if (liBreaks.Any(tb => tb.TB_Start <= date && tb.TB_End >= date))
                                return intervals;
                        }

                        DateTime daStart, daEnd;
                        daStart = date;
                        // 1440 minutes is one day, so the interval runs from this midnight to the
                        // next.
                        daEnd = daStart.AddMinutes(1440);

                        if( liBreaks != null && clRealPeriodes != null)
                        {
                            // kümmern wir uns nur um die periode am aktuellen tag
                            IEnumerable<ITimePeriod> dayPeriodes = clRealPeriodes.Where(br => br.Start.Date.Equals(date) || br.End.Date.Equals(date));

                            //sonst zu erst füllenb mit der normalen shiftzeit
                            if (dayPeriodes.Count() == 0)
                                intervals.Add(new DlhSoft.Windows.Data.TimeInterval(daStart, daEnd));
                            else
                            {
                                foreach (ITimePeriod curRealPeriod in dayPeriodes)
                                {
                                    // For clipping, the day end is pulled back one minute to
                                    // 23:59. For example, a period starting at 10:00 on this date
                                    // and ending later gives 10:00 to 23:59.
                                    DlhSoft.Windows.Data.TimeInterval? newInterval = ApplyTimePeriodeOnScope(date, daStart, daEnd.AddMinutes(-1), curRealPeriod);
                                    if (newInterval.HasValue)
                                        intervals.Add(newInterval.Value);
                                }
                            }
                        }
                        else
                        {
                            //sonst zu erst füllenb mit der normalen shiftzeit
                            intervals.Add(new DlhSoft.Windows.Data.TimeInterval(daStart, daEnd));
                        }
                        
                        return intervals;
                    }
                    );
                    return schedule;
                }
                catch (Exception err1)
                {
                    Trace.TraceError(err1.ToString());
                    return null;
                }
        }
        /// <summary>
        /// Sets the control-wide schedule from the configured default shift. The schedule is built
        /// without a task, so no breaks or overtimes apply. Nothing happens when there are no app
        /// settings, when the first settings row names no default shift, or when the schedule
        /// cannot be built.
        /// </summary>
        public void GetStandardShift()
        {
            try
            {
                //3. Setze der standard Shift
                if (App.DBEntities.tbl_AppSettings.Count() == 0)
                    return;

                // Only the first settings row is consulted, and only to check whether a default
                // shift ID is set; the shift itself comes from ShiftViewModel.GetConfiguredShift.
                tbl_AppSettings appSettings = App.DBEntities.tbl_AppSettings.First();
                if (appSettings.AS_FK_Def_SH_ID == null)
                    return;

                DlhSoft.Windows.Data.Schedule schedule = GetScheduleForShift(ShiftViewModel.GetConfiguredShift());

                if (schedule == null)
                    return;

                // From a worker, the assignment is queued ahead of the list swap, because
                // ThreadExecute calls this method first.
                if (TaskList.Dispatcher.CheckAccess())
                    TaskList.Schedule = schedule;
                else
                    TaskList.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(delegate() { TaskList.Schedule = schedule; }));
            }
            catch (Exception err1)
            {
                Trace.TraceError(err1.ToString());
            }
        }
        public static object lockvar = "";

        /// <summary>
        /// When the date equals FilterStart exactly, adds a one-millisecond interval at its start,
        /// so that day is never entirely without working time. Returns whether the interval was
        /// added.
        /// </summary>
        public bool AddSpacerInterval(DateTime daCurDate, ref DlhSoft.Windows.Data.TimeIntervalCollection colIntervals)
        {
            if (FilterStart != null && daCurDate.Equals(FilterStart.Value))
            {
                colIntervals.Add(new DlhSoft.Windows.Data.TimeInterval(daCurDate, daCurDate.AddMilliseconds(1d)));
                return true;
            }
            return false;
        }
        /// <summary>
        /// Updates one task row in the bound chart without a full rebuild. If the task is already
        /// shown, a new row with the same indentation replaces it at the same position, and its
        /// links to shown tasks are recreated. Otherwise it is inserted as a new row at a computed
        /// position and indentation. Returns false when there is no control, when the task's
        /// section is not shown while other sections are, or on any error.
        /// </summary>
        public bool RefreshTask(tbl_Task dbTask)
        {
            if (TaskList == null)
                return false;

            // A failed database refresh is only logged; the row is then built from the local
            // entity values.
            try { App.DBEntities.Refresh(RefreshMode.StoreWins, dbTask); }
            catch (Exception eErr) { Trace.TraceError(eErr.ToString()); }

            try
            {
                SortedList<long, TaskViewGanttViewModel> diTaskItemAssoc = new SortedList<long, TaskViewGanttViewModel>();
                int tmEntryIdx = 0;
                int tmSectionIdx = 0;
                TaskViewGanttViewModel tmTask = null;
                Boolean bProFound = false;
                Boolean bSecFound = false;
                // tmEntryIdx counts every row passed, so it is a position in the whole list.
                // bProFound and bSecFound record whether project and section header rows exist.
                foreach (DlhSoft.Windows.Data.Task itm in TaskList.TaskManager.Tasks)
                {
                    ItemBaseGanttViewModel oldItem = itm.Item as ItemBaseGanttViewModel;
                    if (oldItem is TaskViewGanttViewModel)
                    {
                        TaskViewGanttViewModel vm = (TaskViewGanttViewModel)oldItem;
                        if (vm.ID.Equals(dbTask.T_ID)) //Alter Task
                        {
                            tmTask = GetTaskChartItem(dbTask, ref diTaskItemAssoc, vm.Indentation);

                            // Inserting first and then removing at index + 1 replaces the old row
                            // in place, because the insert pushes the old row one position down.
                            TaskList.TaskManager.Tasks.InsertItem(tmEntryIdx, tmTask);
                            TaskList.TaskManager.Tasks.RemoveItemAt(tmEntryIdx + 1);

                            tmTask.IndexString = tmEntryIdx.ToString();

                            //nun müssen wir noch schauen ob wir predecessor haben
                            //die können wir nicht schon beim hinzufügen der items feststellen, sonder immer erst nachdem alles hinzugefügt wurde
                            //hatten wir ein Predecessor in tbl_TaskPredChilds
                            if (dbTask.tbl_TaskPredChilds.Count > 0)
                            {
                                //ein predecessor tmAssoc -> tmPreTask
                                //aktueller Task -> Predecessor 
                                foreach (tbl_TaskParents tmAssoc in dbTask.tbl_TaskPredChilds)
                                {
                                    // FindTask searches the bound items, so only successors
                                    // currently shown get a predecessor item pointing at the new
                                    // row; the rest are skipped.
                                    TaskViewGanttViewModel tmPreTask = FindTask(tmAssoc.tbl_Task);
                                    if (tmPreTask != null)
                                    {
                                        DlhSoft.Windows.Data.PredecessorItem predecessor = new DlhSoft.Windows.Data.PredecessorItem(tmTask);
                                        predecessor.Tag = tmAssoc;
                                        tmPreTask.Predecessors.Add(predecessor);
                                        tmTask.Successors.Add(tmPreTask);
                                    }
                                }
                            }

                            //hatten wir auch ein Predecessor in tbl_TaskPredParents
                            if (dbTask.tbl_TaskPredParents.Count > 0)
                            {
                                // Incoming links: the new row gets a predecessor item for each
                                // shown predecessor and is added to that predecessor's Successors.
                                foreach (tbl_TaskParents tmAssoc in dbTask.tbl_TaskPredParents)
                                {
                                    TaskViewGanttViewModel tmSuccTask = FindTask(tmAssoc.tbl_TaskParent);
                                    if (tmSuccTask != null)
                                    {
                                        DlhSoft.Windows.Data.PredecessorItem predecessor = new DlhSoft.Windows.Data.PredecessorItem(tmSuccTask);
                                        predecessor.Tag = tmAssoc;
                                        tmTask.Predecessors.Add(predecessor);
                                        tmSuccTask.Successors.Add(tmTask);
                                    }
                                }
                            }

                            return true;
                        }
                        else
                        {
                            tmEntryIdx++;
                        }
                    }
                    else
                    {
                        if (oldItem is ProjectViewGanttViewModel)
                            bProFound = true;
                        if (oldItem is SectionViewGanttViewModel)
                            bSecFound = true;
                        tmEntryIdx++;
                    }
                }

                // Indentation for a new row is 2 when both project and section headers exist,
                // otherwise 0. To that are added the shown ancestor sections from
                // GetSectionParentCnt and the number of parent tasks. Example: headers present,
                // the task's section is a shown subsection, and the task has one parent task,
                // giving 2 + 1 + 1 = 4.
                int tmEntrySubSecCount = 0;
                if (bProFound == true)
                {
                    if (bSecFound == true)
                    {
                        tmEntrySubSecCount = 2;
                    }
                    else
                        tmEntrySubSecCount = 0;
                }
                tmEntrySubSecCount += GetSectionParentCnt(dbTask.tbl_Sections);

                //Dim ob die TASK ToolItemKopf Info schon vorhanden
                tmEntrySubSecCount += GetTaskParentCnt(dbTask);

                // If the section is not shown, the scan position (the end of the list) is kept
                // only when there are no section rows at all; otherwise the method returns false.
                tmSectionIdx = FindSectionIdx(dbTask.tbl_Sections);
                if (tmSectionIdx >= 0)
                {
                    //wir haben die section
                    int iTaskCnt = dbTask.tbl_Sections.tbl_Task.Count;
                    // Places the row after the section row, offset by the section's task count
                    // from the database, children included. For example, a section at index 4
                    // holding 3 tasks gives position 7.
                    tmEntryIdx = tmSectionIdx + iTaskCnt;
                }
                else
                    if (bSecFound == true)
                        return false;

                tmTask = GetTaskChartItem(dbTask, ref diTaskItemAssoc, tmEntrySubSecCount);
                if (dbTask.T_FK_TaskParent_ID == null)
                {
                    if (TaskList.TaskManager.Tasks.Count > 0)
                    {
                        TaskList.TaskManager.Tasks.InsertItem(tmEntryIdx, tmTask);

                        tmTask.IndexString = tmEntryIdx.ToString();
                    }
                    else
                    {
                        TaskList.TaskManager.Tasks.AddItem(tmTask);
                    }
                }
                else
                {
                    // A child task goes after its parent, offset by the parent's child count from
                    // the database. For example, a parent at index 5 with 3 children gives 8. When
                    // the parent is not shown, the row is inserted before the last row.
                    tmEntryIdx = FindTaskIdx(dbTask.tbl_TaskParent);
                    int iInsert = tmEntryIdx;
                    if (tmEntryIdx < 0)
                        iInsert = TaskList.TaskManager.Tasks.Count - 1;
                    else
                    {
                        int iTaskChildCnt = dbTask.tbl_TaskParent.tbl_TaskChilds.Count;
                        iInsert = tmEntryIdx + iTaskChildCnt;
                    }
                    TaskList.TaskManager.Tasks.InsertItem(iInsert, tmTask);

                    tmTask.IndexString = iInsert.ToString();
                }

                return true;
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
            }
            return false;
        }
        /// <summary>
        /// Swaps the entity behind the shown project row and rebinds the manager so the control
        /// rereads it. Returns false when the project is not shown.
        /// </summary>
        public bool RefreshProject(tbl_Project dbPro)
        {
            if (TaskList == null)
                return false;

            ProjectViewGanttViewModel vmPro = FindProject(dbPro);
            if (vmPro == null)
                return false;

            vmPro.Entity = dbPro;

            Boolean bRes = RebindTaskManager();

            return bRes;
        }
        /// <summary>
        /// Only swaps the entity behind the matching section row. Unlike RefreshProject, it does
        /// not rebind the manager. Returns false when the section is not shown or the scan throws.
        /// </summary>
        public bool RefreshSection(tbl_Sections dbSec)
        {
            if (TaskList == null)
                return false;
            try
            {
                int tmSectionIdx = 0;
                foreach (ItemBaseGanttViewModel itm in TaskList.TaskManager.Items)
                {
                    if (itm is SectionViewGanttViewModel)
                    {
                        SectionViewGanttViewModel vmSec = (SectionViewGanttViewModel)itm;
                        if (vmSec.ID.Equals(dbSec.S_ID)) //Alter Task
                        {
                            vmSec.Entity = dbSec;
                            return true;
                        }
                        else
                        {
                            tmSectionIdx++;
                        }

                    }
                    else
                    {
                        tmSectionIdx++;
                    }
                }


            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
            }

            return false;
        }
        /// <summary>
        /// Linear search of the bound items by T_ID. Returns null when there is no control, the
        /// task is not shown, or the search throws.
        /// </summary>
        public TaskViewGanttViewModel FindTask(tbl_Task dbTask)
        {
            if (TaskList == null)
                return null;

            try
            {
                foreach (ItemBaseGanttViewModel itm in TaskList.TaskManager.Items)
                {
                    if (itm is TaskViewGanttViewModel)
                    {
                        TaskViewGanttViewModel vmTask = (TaskViewGanttViewModel)itm;
                        if (vmTask.ID.Equals(dbTask.T_ID)) //Alter Task
                        {
                            return vmTask;
                        }
                    }
                }
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
            }

            return null;
        }
        /// <summary>
        /// Same linear search as FindTask, matching section rows by S_ID.
        /// </summary>
        public SectionViewGanttViewModel FindSection(tbl_Sections dbSec)
        {
            if (TaskList == null)
                return null;

            try
            {
                foreach (ItemBaseGanttViewModel itm in TaskList.TaskManager.Items)
                {
                    if (itm is SectionViewGanttViewModel)
                    {
                        SectionViewGanttViewModel vmSec = (SectionViewGanttViewModel)itm;
                        if (vmSec.ID.Equals(dbSec.S_ID))
                        {
                            return vmSec;
                        }
                    }
                }
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
            }

            return null;
        }
        /// <summary>
        /// Same linear search, matching project rows by the P_ID of their entity.
        /// </summary>
        public ProjectViewGanttViewModel FindProject(tbl_Project dbProject)
        {
            if (TaskList == null)
                return null;

            try
            {
                foreach (ItemBaseGanttViewModel itm in TaskList.TaskManager.Items)
                {
                    if (itm is ProjectViewGanttViewModel)
                    {
                        ProjectViewGanttViewModel vmPro = (ProjectViewGanttViewModel)itm;
                        if (vmPro.Entity.P_ID.Equals(dbProject.P_ID))
                        {
                            return vmPro;
                        }
                    }
                }
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
            }

            return null;
        }
        /// <summary>
        /// Returns the task's position among all bound items, header rows included, or -1.
        /// RefreshTask uses it to place child rows.
        /// </summary>
        public int FindTaskIdx(tbl_Task dbTask)
        {
            if (TaskList == null)
                return -1;

            try
            {
                int tmEntryIdx = 0;
                foreach (ItemBaseGanttViewModel itm in TaskList.TaskManager.Items)
                {
                    if (itm is TaskViewGanttViewModel)
                    {

                        TaskViewGanttViewModel vmTask = (TaskViewGanttViewModel)itm;
                        if (vmTask.ID.Equals(dbTask.T_ID)) //Alter Task
                        {
                            return tmEntryIdx;
                        }
                        else
                        {
                            tmEntryIdx++;
                        }

                    }
                    else
                    {
                        tmEntryIdx++;
                    }
                }
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
            }

            return -1;
        }
        /// <summary>
        /// Position of the section row among all bound items, or -1. It is also -1 when no manager
        /// or item list is bound yet.
        /// </summary>
        public int FindSectionIdx(tbl_Sections dbSec)
        {
            if (TaskList == null)
                return -1;

            if (TaskList.TaskManager == null || TaskList.TaskManager.Items == null)
                return -1;

            try
            {
                int tmEntryIdx = 0;
                foreach (ItemBaseGanttViewModel itm in TaskList.TaskManager.Items)
                {
                    if (itm is SectionViewGanttViewModel)
                    {

                        SectionViewGanttViewModel vmSec = (SectionViewGanttViewModel)itm;
                        if (vmSec.Entity.S_ID.Equals(dbSec.S_ID))
                        {
                            return tmEntryIdx;
                        }
                        else
                        {
                            tmEntryIdx++;
                        }

                    }
                    else
                    {
                        tmEntryIdx++;
                    }
                }
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
            }

            return -1;
        }
        /// <summary>
        /// Position of the project row among all bound items, or -1; RemoveDelimMilestones uses it
        /// only to check that the project is shown.
        /// </summary>
        public int FindProjectIdx(tbl_Project dbPro)
        {
            if (TaskList == null)
                return -1;

            try
            {
                int tmEntryIdx = 0;
                foreach (ItemBaseGanttViewModel itm in TaskList.TaskManager.Items)
                {
                    if (itm is ProjectViewGanttViewModel)
                    {

                        ProjectViewGanttViewModel vmPro = (ProjectViewGanttViewModel)itm;
                        if (vmPro.Entity.P_ID.Equals(dbPro.P_ID))
                        {
                            return tmEntryIdx;
                        }
                        else
                        {
                            tmEntryIdx++;
                        }

                    }
                    else
                    {
                        tmEntryIdx++;
                    }
                }
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
            }

            return -1;
        }
        /// <summary>
        /// Looks up the task row by ID and refreshes its ancestors; returns false when the task is
        /// not shown.
        /// </summary>
        public bool RefreshTaskParents(tbl_Task dbTask)
        {
            ItemBaseGanttViewModel tmTask = FindTask(dbTask);
            if (tmTask == null)
                return false;

            return RefreshTaskParents(tmTask);
        }
        /// <summary>
        /// Walks up the task hierarchy and invalidates IsCompleted on every ancestor, so each
        /// summary row recomputes its completion from the changed child. Returns false if the item
        /// is not in the bound manager.
        /// </summary>
        public bool RefreshTaskParents(ItemBaseGanttViewModel itTask)
        {
            DlhSoft.Windows.Data.Task tmTask = TaskList.TaskManager.GetTask(itTask);
            if (tmTask == null)
                return false;

            if (tmTask.HasParent)
            {
                tmTask.Parent.InvalidateProperty(DlhSoft.Windows.Data.Task.IsCompletedProperty);
                if (tmTask.Parent.Item is ItemBaseGanttViewModel)
                    RefreshTaskParents((ItemBaseGanttViewModel)tmTask.Parent.Item);
            }
            return true;
        }
        /// <summary>
        /// Counts the task's ancestor tasks by recursing up to the root; with the default iRet of
        /// 0, each level adds one. For example, a task under a parent that sits under a root task
        /// gives 2. Any exception yields 0.
        /// </summary>
        protected int GetTaskParentCnt(tbl_Task dbTask, int iRet = 0)
        {
            int ret = 0;
            //   die task hat ein parent
            try
            {
                if (dbTask.T_FK_TaskParent_ID == null)
                    return iRet;

                iRet += GetTaskParentCnt(dbTask.tbl_TaskParent, iRet);
                iRet++;
                ret = iRet;
            }
            catch (Exception)
            {
                return 0;
            }

            return ret;
        }
        /// <summary>
        /// Counts the sections along the parent chain that have a row in the bound chart. The root
        /// section is excluded, because it returns before the check. For a sub-subsection under a
        /// shown subsection under a root section, the result is 2. Any exception yields 0,
        /// including an item list that is not an IEnumerable of ItemBaseGanttViewModel.
        /// </summary>
        protected int GetSectionParentCnt(tbl_Sections dbSec, int iRet = 0)
        {
            int ret = 0;
            try
            {
                //die task hat ein parent
                if (dbSec.S_FK_Parent_ID == null)
                    return iRet;

                iRet += GetSectionParentCnt(dbSec.tbl_Sections2, iRet);
                bool bFound = false;
                IEnumerable<ItemBaseGanttViewModel> itMod = TaskList.TaskManager.Items as System.Collections.Generic.IEnumerable<ItemBaseGanttViewModel>;
                IEnumerable<ItemBaseGanttViewModel> oTask = itMod.Where(t => t.GetType().Equals(typeof(SectionViewGanttViewModel)));
                foreach (ItemBaseGanttViewModel itMod2 in oTask)
                {
                    SectionViewGanttViewModel vmSec2 = itMod2 as SectionViewGanttViewModel;
                    if (vmSec2.Entity.S_ID.Equals(dbSec.S_ID))
                    {
                        bFound = true;
                        break;
                    }
                }
                if (bFound == true)
                    iRet++;

                ret = iRet;
            }
            catch (Exception)
            {
                return 0;
            }

            return ret;
        }
        /// <summary>
        /// Inserts a read-only start milestone at index 1, right after the project row at index 0,
        /// dated at the project's Start. It then appends an end milestone at the project's Finish;
        /// both are at indentation 1. Does nothing unless the manager holds more than one task, and
        /// returns false only on an exception.
        /// </summary>
        protected bool AddDelimMilestones(ItemBaseGanttViewModel tmProject)
        {
            if (TaskList == null)
                return false;

            try
            {
                if (TaskList.TaskManager.Tasks.Count > 1)
                {

                    ItemBaseGanttViewModel tmTask = new ItemBaseGanttViewModel();
                    tmTask.Content = Properties.Resources.ProjectStartMilestoneName;
                    tmTask.Start = tmProject.Start;
                    tmTask.IsMilestone = true;
                    tmTask.Indentation = 1;
                    tmTask.IsMilestoneReadOnly = true;
                    tmTask.EffortReadOnly = true;

                    TaskList.TaskManager.Tasks.InsertItem(1, tmTask);
                    DlhSoft.Windows.Controls.ChartViewBase.SetIsBarReadOnly(tmTask, true);

                    //hinten dran hängen
                    tmTask = new ItemBaseGanttViewModel();
                    tmTask.Content = Properties.Resources.ProjectEndMilestoneName;
                    tmTask.Start = tmProject.Finish;
                    tmTask.IsMilestone = true;
                    tmTask.Indentation = 1;
                    tmTask.IsMilestoneReadOnly = true;
                    tmTask.EffortReadOnly = true;

                    TaskList.TaskManager.Tasks.AddItem(tmTask);
                    DlhSoft.Windows.Controls.ChartViewBase.SetIsBarReadOnly(tmTask, true);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        /// <summary>
        /// Once the project row is found, removes the rows at index 1 and at the end, the positions
        /// where AddDelimMilestones puts its milestones.
        /// </summary>
        public bool RemoveDelimMilestones(tbl_Project dbProject)
        {
            if (TaskList == null || TaskList.TaskManager.Tasks.Count == 0)
                return false;

            int iProIdx = FindProjectIdx(dbProject);

            if (iProIdx < 0)
                return false;

            try
            {
                TaskList.TaskManager.Tasks.RemoveItemAt(1);
                TaskList.TaskManager.Tasks.RemoveItemAt(TaskList.Count - 1);

                return true;
            }
            catch (Exception)
            {
                return false;
            }


        }
        /// <summary>
        /// Builds a deferred query over visible projects, or hidden ones when bVisible is false.
        /// With both filter dates set, it keeps projects that overlap the window: a project running
        /// from day 10 to day 40 overlaps a window from day 30 to day 60. bCalculatedOnly switches
        /// to the current DisplayState's calculated dates and drops new imports, using the plain
        /// dates for other states. Without a window, results are ordered by project number,
        /// descending.
        /// </summary>
        public IQueryable<tbl_Project> GetFilteredProjects(bool bCalculatedOnly = false, bool bVisible = true, NorlaRixResourceTimePlannerEntities dbEntities = null)
        {
            try
            {
                if (dbEntities == null)
                {
                    dbEntities = App.DBEntities;
                }

                IQueryable<tbl_Project> queryResult = null;

                if (FilterStart != null && FilterEnd != null)
                {
                    if (bCalculatedOnly == false)
                    {
                        //Abfrage IsVisible UND Überlappen der Projektlaufzeit mit der Anzeigezeit
                        queryResult = dbEntities.tbl_Project.Where(t => (t.P_End >= FilterStart.Value && t.P_Start <= FilterEnd.Value) && (t.P_IsVisible.Equals(bVisible))).OrderByDescending(t => t.P_Start);
                    }
                    else
                    {
                        // Wenn wir die zeitraum haben wollen auf denen Projekte gelegt werden, gucken wir als erste, ob die Entsprechenden Calculation-Periode
                        // gesetzt sind, und anschließend ob wir visible status false sind
                        if (DisplayState.Equals(enDisplayStates.Proposal))
                            queryResult = dbEntities.tbl_Project.Where(t => (t.P_CalcStart.HasValue && t.P_CalcEnd.HasValue && (t.P_CalcEnd >= FilterStart.Value && t.P_CalcStart <= FilterEnd.Value) && t.P_IsVisible.Equals(bVisible) && t.P_IsNewImport.Equals(false))).OrderByDescending(t => t.P_CalcStart);
                        else if (DisplayState.Equals(enDisplayStates.Contract))
                            queryResult = dbEntities.tbl_Project.Where(t => (t.P_CalcContractStart.HasValue && t.P_CalcContractEnd.HasValue && (t.P_CalcContractEnd >= FilterStart.Value && t.P_CalcContractStart <= FilterEnd.Value) && t.P_IsVisible.Equals(bVisible) && t.P_IsNewImportContract.Equals(false))).OrderByDescending(t => t.P_CalcContractStart);
                        else if (DisplayState.Equals(enDisplayStates.Planning))
                            queryResult = dbEntities.tbl_Project.Where(t => (t.P_CalcPlanningStart.HasValue && t.P_CalcPlanningEnd.HasValue && (t.P_CalcPlanningEnd >= FilterStart.Value && t.P_CalcPlanningStart <= FilterEnd.Value) && t.P_IsVisible.Equals(bVisible) && t.P_IsNewImportPlanning.Equals(false))).OrderByDescending(t => t.P_CalcPlanningStart);
                        else
                            queryResult = dbEntities.tbl_Project.Where(t => (t.P_End >= FilterStart.Value && t.P_Start <= FilterEnd.Value) && (t.P_IsVisible.Equals(bVisible))).OrderByDescending(t => t.P_Start);
                    }
                }
                else
                {
                    if (bCalculatedOnly == false)
                    {
                        queryResult = dbEntities.tbl_Project.Where(p => p.P_IsVisible.Equals(bVisible)).OrderByDescending(p => p.P_ProjectNumber);
                    }
                    else
                    {
                        // Without a window, Proposal only requires both calculated dates to exist,
                        // while Contract and Planning also exclude new imports.
                        if (DisplayState.Equals(enDisplayStates.Proposal))
                            queryResult = dbEntities.tbl_Project.Where(p => (p.P_CalcStart != null && p.P_CalcEnd != null) && p.P_IsVisible.Equals(bVisible)).OrderByDescending(p => p.P_ProjectNumber);
                        else if (DisplayState.Equals(enDisplayStates.Contract))
                            queryResult = dbEntities.tbl_Project.Where(p => p.P_CalcContractStart != null && p.P_CalcContractEnd != null && p.P_IsVisible.Equals(bVisible) && p.P_IsNewImportContract.Equals(false)).OrderByDescending(p => p.P_ProjectNumber);
                        else if (DisplayState.Equals(enDisplayStates.Planning))
                            queryResult = dbEntities.tbl_Project.Where(p => p.P_CalcPlanningStart != null && p.P_CalcPlanningEnd != null && p.P_IsVisible.Equals(bVisible) && p.P_IsNewImportPlanning.Equals(false)).OrderByDescending(p => p.P_ProjectNumber);
                        else
                            queryResult = dbEntities.tbl_Project.Where(p => p.P_IsVisible.Equals(bVisible)).OrderByDescending(p => p.P_ProjectNumber);
                    }
                }

                // Returned unexecuted, so database errors appear when the caller enumerates the
                // query, outside this try block.
                return queryResult;

            }
            catch (Exception err1)
            {
                Trace.TraceError(err1.ToString());
                return null;
            }

        }
        /// <summary>
        /// Shows one summary row per project, either queried fresh through GetProjectSummaryModels
        /// or copied from the given rows with the current ShowProjectLeadersInSummary. The caller's
        /// instances are therefore not the ones bound. After project predecessors are linked and
        /// the manager is bound, change tracking is switched on for every row.
        /// </summary>
        public bool RefreshProjectOverview(ObservableCollection<ProjectSummaryGanttViewModel> oliTasks = null, bool bShowCalculatedOnly = false)
        {

            try
            {
                if (oliTasks == null)
                {
                    oliTasks = GetProjectSummaryModels(bShowCalculatedOnly);
                }
                else
                {
                    ObservableCollection<ProjectSummaryGanttViewModel> clTmp = new ObservableCollection<ProjectSummaryGanttViewModel>();
                    foreach (ProjectSummaryGanttViewModel proTM in oliTasks)
                    {
                        clTmp.Add(new ProjectSummaryGanttViewModel(proTM, ShowProjectLeadersInSummary));
                    }
                    oliTasks = clTmp;
                }
                //Task-Predecessor Assoc erledigen
                CreateProjectPredecessors(oliTasks);


                TaskManager newTaskManager = new TaskManager(oliTasks, Schedule.Continuous);
                newTaskManager.Schedule.IsCachingEnabled = true;
                UpdateElement(newTaskManager);

                foreach (ProjectSummaryGanttViewModel project in oliTasks)
                {
                    project.EnableChangeTracking = true;
                }

                return true;
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
            }
            return false;
        }
        /// <summary>
        /// Materialises the filtered projects and keeps those with valid SQL start and end dates
        /// and tasks to show. Errors are logged and the rows collected so far are returned; a null
        /// query gives an empty collection.
        /// </summary>
        public ObservableCollection<ProjectSummaryGanttViewModel> GetProjectSummaryModels(bool bCalculatedOnly = false)
        {
            ObservableCollection<ProjectSummaryGanttViewModel> oliReturn = new ObservableCollection<ProjectSummaryGanttViewModel>();
            try
            {
                //Objektmenge 2 rumsichern
                IQueryable<tbl_Project> liProjects = GetFilteredProjects(bCalculatedOnly);
                if (liProjects == null)
                    return oliReturn;

                // When at least one project has P_ProjectNumderCasted, the order switches to that
                // value, descending.
                if (liProjects.Any(p => p.P_ProjectNumderCasted.HasValue))
                {
                    liProjects = liProjects.OrderByDescending(p => p.P_ProjectNumderCasted.Value);
                }

                // ToList runs the query once, so the loop works on a snapshot and can build view
                // models without an open reader.
                foreach (tbl_Project dbPro in liProjects.ToList())
                {
                    //Projekt in eigene Erweiterung hüllen, wegen einiger Zusatzmethoden
                    ProjectViewModel tmPro = new ProjectViewModel(dbPro, DisplayState);
                    if (!RenvoLinUtils.isValidSqlDate(tmPro.Entity.P_Start) || !RenvoLinUtils.isValidSqlDate(tmPro.Entity.P_End) ||
                        !tmPro.HasProjectTasks(ShowMilestones, true))
                    {
                        continue;
                    }

                    //Projekt
                    ProjectSummaryGanttViewModel itPro = GetProjectSummaryChartItem(dbPro);
                    if (itPro != null)
                        oliReturn.Add(itPro);
                }
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
            }

            return oliReturn;
        }
        /// <summary>
        /// Copies the shown project row's computed Start, Finish and Effort into the current
        /// DisplayState's calculated columns and clears that state's new-import flag. Effort is
        /// split into days, hours and minutes, so 2 days 3:15:40 is stored as 2, 3 and 15. Only the
        /// entity is changed; nothing here saves it. Returns false when the project is not shown or
        /// the state has no such columns.
        /// </summary>
        public bool SaveProjectCalcData(tbl_Project project)
        {
            ProjectViewGanttViewModel vmProject = FindProject(project);
            if (vmProject == null)
                return false;

            try
            {
                if (DisplayState.Equals(enDisplayStates.Proposal))
                {
                    project.P_CalcEnd = vmProject.Finish;
                    project.P_CalcEffortDays = vmProject.Effort.Days;
                    project.P_CalcEffortHours = vmProject.Effort.Hours;
                    project.P_CalcEffortMinutes = vmProject.Effort.Minutes;
                    project.P_CalcStart = vmProject.Start;
                    project.P_IsNewImport = false;

                    return true;
                }
                if (DisplayState.Equals(enDisplayStates.Contract))
                {
                    project.P_CalcContractEnd = vmProject.Finish;
                    project.P_CalcEffortContractDays = vmProject.Effort.Days;
                    project.P_CalcEffortContractHours = vmProject.Effort.Hours;
                    project.P_CalcEffortContractMinutes = vmProject.Effort.Minutes;
                    project.P_CalcContractStart = vmProject.Start;
                    project.P_IsNewImportContract = false;

                    return true;
                }
                if (DisplayState.Equals(enDisplayStates.Planning))
                {
                    project.P_CalcPlanningEnd = vmProject.Finish;
                    project.P_CalcEffortPlanningDays = vmProject.Effort.Days;
                    project.P_CalcEffortPlanningHours = vmProject.Effort.Hours;
                    project.P_CalcEffortPlanningMinutes = vmProject.Effort.Minutes;
                    project.P_CalcPlanningStart = vmProject.Start;
                    project.P_IsNewImportPlanning = false;

                    return true;
                }
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
                return false;
            }
            return false;
        }
        /// <summary>
        /// Writes the shown row's Finish to T_CalculatedEnd when it is a valid SQL date, and
        /// returns true even when it is not. A task that is not in the chart goes to
        /// TaskViewModel.ResetCalcEnd instead, whose result is returned.
        /// </summary>
        public bool SaveTaskCalcData(tbl_Task task)
        {
            TaskViewGanttViewModel vmTask = FindTask(task);

            if (vmTask == null)
            {
                // Das ist der Fall wenn der Task gefiltert wurde, bzw nicht sichtbar ist
                // dann muss der normale Task wieder aktualisier werden.. wenn das zwischendrin null ist kann man 
                // hier auch mit dem normalen Task den Work erledigen.
                TaskViewModel vmTask2 = new TaskViewModel(task);
                if (vmTask2.ResetCalcEnd() == true)
                    return true;

                return false;
            }

            try
            {
                if (RenvoLinUtils.isValidSqlDate(vmTask.Finish) == true)
                {
                    task.T_CalculatedEnd = vmTask.Finish;
                }

                return true;
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
                return false;
            }
        }

        /// <summary>
        /// Setting the source to null and back makes the control drop and rebuild its view of the
        /// same manager; nothing is recreated.
        /// </summary>
        public bool RebindTaskManager()
        {
            if (TaskList == null)
                return false;

            try
            {
                var tm = TaskList.TaskManagerSource;
                TaskList.TaskManagerSource = null;
                TaskList.TaskManagerSource = tm;

                return true;
            }
            catch (Exception eErr)
            {
                Trace.TraceError(eErr.ToString());
                return false;
            }
        }
        /// <summary>
        /// Clips a working scope on one date to a real task period. A period that starts and ends
        /// on the date narrows both ends; one that only starts on it moves the start, and one that
        /// only ends on it moves the end. Any other period leaves the scope unchanged. Example:
        /// scope 08:00–16:00 with a period 10:00–12:00 on the same day gives 10:00–12:00, while
        /// 06:00–07:00 gives an empty span and null.
        /// </summary>
        public DlhSoft.Windows.Data.TimeInterval? ApplyTimePeriodeOnScope(DlhSoft.Windows.Data.Date date, DateTime daStart, DateTime daEnd, ITimePeriod tp)
        {
            DlhSoft.Windows.Data.TimeInterval? ret = null;

            DateTime NewDaStart = daStart;
            DateTime NewDaEnd = daEnd;

            if (tp.Start.Date.Equals((DateTime)date) && tp.End.Date.Equals((DateTime)date))
            {
                // zeitraum ist kleiner als der aktuelle Tag
                if (tp.Start > daStart)
                {
                    NewDaStart = tp.Start;
                }
                if (tp.End < daEnd)
                {
                    NewDaEnd = tp.End;
                }
            }
            else if (tp.Start.Date.Equals((DateTime)date))
            {
                //das heisst die Zeitperiode endet in den Nachmittag
                //Zeitraum verschiebt den Start auf die Start der Periode
                if (tp.Start > daStart)
                {
                    NewDaStart = tp.Start;
                }
                // Da das Ende nicht beeinflusst wird, kann es 1439 bleiben..
                NewDaEnd = daEnd;
            }
            else if (tp.End.Date.Equals((DateTime)date))
            {
                if (tp.End < daEnd)
                {
                    NewDaEnd = tp.End;
                }
                NewDaStart = daStart;
            }
            // Only a span of positive length is returned; equal or inverted bounds give null.
            if (NewDaStart < NewDaEnd)
            {
                ret = new DlhSoft.Windows.Data.TimeInterval(NewDaStart, NewDaEnd);
            }
            return ret;
        }
        /// <summary>
        /// Adds overtime intervals on one date for overtimes of people assigned to the task. An
        /// overtime that lies within the date uses its own times; on its first day it runs from its
        /// start to midnight, and on its last day from midnight to its end. Example: 18:00 on one
        /// day to 02:00 the next gives 18:00–24:00, then 00:00–02:00. Days strictly in between
        /// match none of these cases. Returns false when the interval collection or the assigned
        /// list is null.
        /// </summary>
        public bool ApplyOvertimes(List<tbl_Overtimes> liOvertimes, ObservableCollection<HumanResourceViewModel> liAssigned, DlhSoft.Windows.Data.Date daCurrentDate,
                                   ref DlhSoft.Windows.Data.TimeIntervalCollection colIntervals)
        {
            if (colIntervals == null)
                return false;


            DateTime daDate = Convert.ToDateTime(daCurrentDate);
            // Keeps overtimes whose date range includes this date, comparing dates only, so the
            // time of day plays no part in the selection.
            List<tbl_Overtimes> liCurOvertimes = liOvertimes.Where(ot => daDate >= ot.OT_Start.Date && daDate <= ot.OT_End.Date).ToList();
            if (liCurOvertimes != null && liAssigned != null)
            {
                foreach (tbl_Overtimes curOt in liCurOvertimes)
                {
                    if (liAssigned.Any(hr => hr.DbId.Equals(curOt.OT_FK_HR_ID)))
                    {
                        DateTime? daFillStart = null;
                        DateTime? daFillEnd = null;
                        if (daCurrentDate.Equals(curOt.OT_Start.Date) && daCurrentDate.Equals(curOt.OT_End.Date))
                        {
                            // Overtime beginnt und endet am aktuellen Tag..
                            daFillStart = daCurrentDate.AddHours(curOt.OT_Start.Hour).AddMinutes(curOt.OT_Start.Minute).AddSeconds(curOt.OT_Start.Second);
                            daFillEnd = daCurrentDate.AddHours(curOt.OT_End.Hour).AddMinutes(curOt.OT_End.Minute).AddSeconds(curOt.OT_End.Second);
                        }
                        else if (daCurrentDate.Equals(curOt.OT_Start.Date))
                        {
                            // Overtime beginnt am aktuellen Tag..
                            daFillStart = daCurrentDate.AddHours(curOt.OT_Start.Hour).AddMinutes(curOt.OT_Start.Minute).AddSeconds(curOt.OT_Start.Second);
                            //am Ende des aktuellen Tag..
                            daFillEnd = daCurrentDate.AddHours(24);
                        }
                        else if (daCurrentDate.Equals(curOt.OT_End.Date))
                        {
                            // am Anfang des aktuellen Tag..
                            daFillStart = daCurrentDate;
                            // mit der Endzeit
                            daFillEnd = daCurrentDate.AddHours(curOt.OT_End.Hour).AddMinutes(curOt.OT_End.Minute).AddSeconds(curOt.OT_End.Second);
                        }
                        if (daFillStart != null && daFillEnd != null)
                        {
                            // aufsetzen die overtime time
                            colIntervals.Add(new DlhSoft.Windows.Data.TimeInterval(daFillStart.Value, daFillEnd.Value));
                        }
                    }
                }
                return true;
            }
            return false;
        }

        private delegate void updateCallback(TaskManager taskMgr);

        #region Properties
        /// <summary>
        /// Set and cleared by ThreadExecute and also cleared by StopThread. RefreshTaskList(),
        /// StartThread and ThreadExecute check it before starting.
        /// </summary>
        protected Boolean m_bIsRunning;
        /// <summary>
        /// Result of the last build, read through IsOk.
        /// </summary>
        protected Boolean m_bIsOk;
        /// <summary>
        /// Last worker created by StartThread, null until then. StartThread refuses to start while
        /// it is alive, and StopThread waits on it.
        /// </summary>
        protected Thread m_thWorker;
        protected ResourceTimePlanner.Model.HumanResourceViewModel m_CurrentLogin;
        #endregion
    }
}
