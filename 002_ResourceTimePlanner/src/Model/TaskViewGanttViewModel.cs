/*
 * Wraps a tbl_Task database row as a Gantt chart item. It copies the task's name, dates, effort,
 * completion, state and parent project data into the base item, either in the constructor or
 * through the Entity setter. Child tasks are rebuilt as new view models each time Childs is read,
 * and cost totals, date moves and resource assignment recurse through them. Assignments and notes
 * are written through the shared App.DBEntities context. Child assignments pass bSave false, so
 * only the outermost call runs SaveChanges. The bool-returning members trace any exception and
 * return false instead of throwing.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

using DlhSoft.Windows.Controls;
using ResourceTimePlanner.Model.Notes;
using System.Windows.Media;
using System.Windows;

namespace ResourceTimePlanner.Model
{
    public class TaskViewGanttViewModel : ItemBaseGanttViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing row for this item; when it is null most members return false or null before
        /// touching the database context.
        /// </summary>
        protected tbl_Task m_dbEntity;
        protected TaskViewModel m_vmTask;

        public tbl_Task Entity
        {
            get
            {
                return m_dbEntity;
            }
            set
            {
                // Clearing detaches the item: texts, documents flag and notes are reset, but dates
                // and effort keep their old values. HasNotes is raised because it now reports
                // false.
                if (value == null)
                {
                    m_dbEntity = null;
                    this.Tag = null;
                    this.Content = String.Empty;
                    this.Description = String.Empty;
                    this.ProjectNumber = String.Empty;
                    this.ProjectName = String.Empty;
                    this.ProjectNote = String.Empty;
                    this.Number = String.Empty;
                    this.HasDocuments = false;
                    
                    this.Notes = null;

                    this.OnPropertyChanged("HasNotes");

                    return;
                }

                // Unlike the constructor, which writes backing fields, this path assigns through
                // the base properties.
                tbl_Task dbTask = value;

                m_dbEntity = dbTask;
                this.Tag = dbTask;

                this.Content = dbTask.T_Name;
                this.Start = dbTask.T_Start;
                this.MaxFinish = dbTask.T_End;
                // Effort is built from days, hours and minutes, so 1 day, 2 hours and 30 minutes
                // gives 26.5 hours (1590 TotalMinutes); m_tsEffortOrg keeps this loaded value.
                this.Effort = new TimeSpan(dbTask.T_EffortDays, dbTask.T_EffortHours, dbTask.T_EffortMinutes, 0);
                m_tsEffortOrg = this.Effort;
                if (!string.IsNullOrEmpty(dbTask.T_TaskIndex))
                    this.IndexString = dbTask.T_TaskIndex;

                this.IsMilestone = Convert.ToBoolean(dbTask.T_IsMileStone);
                this.IsExpanded = true;

                this.Description = dbTask.T_Description;
                this.Note = dbTask.T_Note;

                // Here MinStart is always the project start, whereas the constructor sets it only
                // when the project starts before the task.
                this.MinStart = dbTask.tbl_Sections.tbl_Project.P_Start;
                this.Description = dbTask.T_Description;
                this.ID = dbTask.T_ID;

                // Completed effort has no days part: 30 hours and 15 minutes becomes 1.06:15:00
                // because hours above 23 roll into days.
                TimeSpan tsCompletedEffort = new TimeSpan(dbTask.T_CompletedHours, dbTask.T_CompletedMinutes, 0);
                this.CompletedEffort = tsCompletedEffort;
                this.CompletedEffortCalc = tsCompletedEffort;

                this.Completion = dbTask.T_CompletionRate;
                this.Number = dbTask.T_Number;

                // The stored integer is cast without validation, so a value outside
                // enDisplayStates is kept as a raw number.
                this.DisplayState = (enDisplayStates)dbTask.T_TaskState;

                this.ProjectNumber = dbTask.tbl_Sections.tbl_Project.P_ProjectNumber;
                this.ProjectName = dbTask.tbl_Sections.tbl_Project.P_Name;
                this.ProjectNote = dbTask.tbl_Sections.tbl_Project.P_Note;
                if (!string.IsNullOrEmpty(dbTask.T_TaskIndex))
                    this.IndexString = dbTask.T_TaskIndex;

                this.IsCompleted = dbTask.T_IsCompleted;
                this.HasDocuments = dbTask.T_HasDocuments;
            }
        }

        public string Note { get; set; }

        public long ID { get; set; }

        /// <summary>
        /// A Finish year before 1900 is treated as unset and falls back to MaxFinish; imported
        /// tasks also compare MaxFinish. Otherwise Entity is read, so it must be set whenever
        /// Finish holds a real date.
        /// </summary>
        public bool IsTaskExpired
        {
            get
            {
                if (Finish.Year < 1900)
                    return MaxFinish <= DateTime.Now;
                else if (Entity.T_FK_ImportID != null)
                    return MaxFinish <= DateTime.Now;
                else
                    return Finish <= DateTime.Now;
            }
        }

        public System.Windows.Media.Color CustomColor { get; set; }

        /// <summary>
        /// Each read builds a new collection from the child rows, so changes made to the returned
        /// items are not kept across reads. With CalcCosts on, every child also sums its own costs,
        /// and its children's, on construction.
        /// </summary>
        public ObservableCollection<TaskViewGanttViewModel> Childs
        {
            get
            {
                var childs = new ObservableCollection<TaskViewGanttViewModel>();

                foreach (tbl_Task dbTask in Entity.tbl_TaskChilds)
                {
                    TaskViewGanttViewModel child = new TaskViewGanttViewModel(dbTask, CalcCosts);
                    childs.Add(child);
                }
                return childs;
            }
        }

        /// <summary>
        /// Any exception while reading the notes collection is traced and reported as no notes.
        /// </summary>
        public bool HasNotes
        {
            get
            {
                try
                {
                    if (Entity == null) return false;

                    if (Entity.tbl_TaskNotes.Count > 0) return true;

                    return false;
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    return false;
                }
            }
        }

        /// <summary>
        /// Only a task with no children, no resource, break or booking links and no predecessor
        /// links in either direction can be deleted; any exception means not deletable.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                try
                {
                    if (Entity == null) return false;

                    // Imported Tasks are not removable!
                    if (Entity.T_FK_ImportID != null) return false;

                    if ((Entity.tbl_TaskChilds.Count == 0) &&
                        (Entity.tbl_ArticleTaskAssoc.Count == 0) &&
                        (Entity.tbl_HumanTaskAssoc.Count == 0) &&
                        (Entity.tbl_MachineTaskAssoc.Count == 0) &&
                        (Entity.tbl_TaskBreaks.Count == 0) &&
                        (Entity.tbl_TaskTimeBooking.Count == 0) &&
                        (Entity.tbl_TaskPredChilds.Count == 0) &&
                        (Entity.tbl_TaskPredParents.Count == 0)
                        ) return true;

                    return false;
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    return false;
                }
            }
        }

        /// <summary>
        /// Stored view model with change notification; ToTaskViewModel creates a separate new
        /// instance instead of returning this one.
        /// </summary>
        public TaskViewModel TaskViewModel
        {
            get
            {
                return m_vmTask;
            }
            set
            {
                m_vmTask = value;
                OnPropertyChanged("TaskViewModel");
            }
        }

        /// <summary>
        /// The task and its tbl_Sections.tbl_Project must be non-null, as they are read without
        /// checks; fields are written directly rather than through property setters.
        /// </summary>
        public TaskViewGanttViewModel(tbl_Task task, bool bCalcCosts = true)
        {
            m_dbEntity = task;
            m_objTag = task;
            m_strContent = task.T_Name;
            m_daStart = task.T_Start;
            m_daMaxFinish = task.T_End;

            m_tsEffort = new TimeSpan(task.T_EffortDays, task.T_EffortHours, task.T_EffortMinutes, 0);
            m_tsEffortOrg = this.Effort;

            m_bIsMilestone = Convert.ToBoolean(task.T_IsMileStone);
            m_strDescription = task.T_Description;

            Note = task.T_Note;

            // Any non-zero effort part locks the milestone flag; for example 0 days, 0 hours and
            // 15 minutes makes it read-only.
            if ((task.T_EffortDays > 0) ||
                (task.T_EffortHours > 0) ||
                (task.T_EffortMinutes > 0))
            {
                IsMilestoneReadOnly = true;
            }

            // MinStart is set only when the project starts strictly before the task; otherwise it
            // keeps its default value.
            if (task.tbl_Sections.tbl_Project.P_Start < task.T_Start)
            {
                m_daMinStart = task.tbl_Sections.tbl_Project.P_Start;
            }
            m_strDescription = task.T_Description;
            ID = task.T_ID;

            TimeSpan tsCompletedEffort = new TimeSpan(task.T_CompletedHours, task.T_CompletedMinutes, 0);
            m_tsCompletedEffort = tsCompletedEffort;
            this.CompletedEffortCalc = tsCompletedEffort;

            m_dCompletion = task.T_CompletionRate;
            m_strNumber = task.T_Number;

            m_enDisplayState = (enDisplayStates)task.T_TaskState;

            m_strProjectNumber = task.tbl_Sections.tbl_Project.P_ProjectNumber;
            m_strProjectName = task.tbl_Sections.tbl_Project.P_Name;
            m_strProjectNote = task.tbl_Sections.tbl_Project.P_Note;

            m_bIsCompleted = task.T_IsCompleted;
            m_bHasDocuments = task.T_HasDocuments;

            // A completed task is made read-only, which later makes every AssignResource overload
            // refuse it.
            if (this.m_bIsCompleted)
            {
                this.IsReadOnly = true;
            }

            if (!string.IsNullOrEmpty(task.T_TaskIndex))
                m_strIndexString = task.T_TaskIndex;

            m_bCanHaveSubtasks = true;
            m_bCanChangeState = true;
            m_bCanHaveNotes = true;
            m_bCanFinalize = true;

            m_bIsExpanded = true;

            CanGetCorruptedPlanning = true;

            m_bCalcCosts = bCalcCosts;
            CanChangePosition = true;

            // Costs are summed before the resource strings are built; with bCalcCosts false the
            // children are not visited for costs either.
            if (m_bCalcCosts)
            {
                CalcResourceCosts();
            }

            BuildResourceStrings();
        }

        /// <summary>
        /// Adds onto the current MachineCosts and ArticleCosts without resetting them, so each run
        /// expects zero totals. A machine costs its per-usage fee plus its hourly rate spread over
        /// the effort: 10 per usage and 30 per hour with 2 hours effort gives 10 + 0.5 × 120 = 70.
        /// Human assignments are not counted.
        /// </summary>
        protected override void CalcResourceCosts()
        {
            if (Entity == null) return;

            try
            {
                foreach (tbl_MachineTaskAssoc mta in Entity.tbl_MachineTaskAssoc)
                {
                    MachineCosts += mta.MTA_CostsPerUsage;

                    double CostsPerMinute = (mta.MTA_CostsPerHour / 60.0);
                    MachineCosts += CostsPerMinute * this.Effort.TotalMinutes;
                }
                foreach (tbl_ArticleTaskAssoc ata in Entity.tbl_ArticleTaskAssoc)
                {
                    ArticleCosts += ata.ATA_CostsPerUsage;
                }

                // Child totals are taken as already computed by each child's constructor, which
                // holds when CalcCosts is on.
                foreach (TaskViewGanttViewModel child in Childs)
                {
                    MachineCosts += child.MachineCosts;
                    ArticleCosts += child.ArticleCosts;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Locks the item and paints its bar with a vertical gradient: transparent at the top, gray
        /// at 20 percent and CustomColor at the bottom. CustomColor is default(Color), which is
        /// fully transparent, unless it was assigned.
        /// </summary>
        public void ApplyTaskReadonlyStyle()
        {
            this.IsReadOnly = true;
            this.CanHaveSubtasks = false;

            Brush brush = null;
            Color customColor = this.CustomColor;

            brush = new LinearGradientBrush
            {
                StartPoint = new Point(.5, 0), EndPoint = new Point(.5, 1),
                GradientStops = new GradientStopCollection
                            {
                                new GradientStop(Colors.Transparent, 0.0)
                                ,new GradientStop(Colors.Gray, 0.2), new GradientStop(customColor, 1)
                            }
            };

            this.SetValue(GanttChartView.StandardBarFillProperty, brush);
        }

        /// <summary>
        /// Shifts the row's start, end, calculated end and any set min/max bounds by the same span,
        /// then does the same for every child row. Only the entities change; nothing is saved and
        /// this item's own Start is not updated. A +2 day span moves a Monday–Friday task to
        /// Wednesday–Sunday.
        /// </summary>
        public bool MoveTaskStart(TimeSpan tsMoveSpan)
        {
            bool bResult = false;
            if (Entity == null) return bResult;

            try
            {
                System.DateTime daNewStart = Entity.T_Start.Add(tsMoveSpan);
                System.DateTime daNewEnd = Entity.T_End.Add(tsMoveSpan);

                // A missing calculated end is filled with the shifted end, so after a move it is
                // always set.
                System.DateTime daNewCalcEnd = daNewEnd;
                if (Entity.T_CalculatedEnd != null)
                {
                    daNewCalcEnd = Entity.T_CalculatedEnd.Value.Add(tsMoveSpan);
                }

                Entity.T_Start = daNewStart;
                Entity.T_End = daNewEnd;
                Entity.T_CalculatedEnd = daNewCalcEnd;

                if (Entity.T_MaxStart != null)
                {
                    Entity.T_MaxStart = Entity.T_MaxStart.Value.Add(tsMoveSpan);
                }
                if (Entity.T_MinStart != null)
                {
                    Entity.T_MinStart = Entity.T_MinStart.Value.Add(tsMoveSpan);
                }
                if (Entity.T_MinEnd != null)
                {
                    Entity.T_MinEnd = Entity.T_MinEnd.Value.Add(tsMoveSpan);
                }

                // The non-short-circuit &= moves every child even after one fails; the result is
                // true only if all of them succeed.
                bool bRes = true;
                foreach (TaskViewGanttViewModel child in Childs)
                {
                    bRes &= child.MoveTaskStart(tsMoveSpan);
                }

                bResult = bRes;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
            return bResult;
        }

        /// <summary>
        /// Refuses read-only, milestone and expired tasks, and any resource already linked by
        /// HR_ID. It adds a link at the resource's default hourly rate with a work percentage of
        /// 1.0, then repeats this for each child without saving. A refusal inside a child does not
        /// change this call's true result.
        /// </summary>
        public override bool AssignResource(tbl_HumanResources res, bool bSave = true)
        {
            bool bResult = false;
            if (Entity == null) return bResult;

            if (IsReadOnly ||
                IsMilestone ||
                IsTaskExpired)
                return bResult;

            if (Entity.tbl_HumanTaskAssoc.Any(hta => hta.HTA_FK_HR_ID == res.HR_ID))
                return bResult;

            try
            {
                tbl_HumanTaskAssoc hta = App.DBEntities.tbl_HumanTaskAssoc.CreateObject();
                hta.HTA_FK_T_ID = Entity.T_ID;
                hta.HTA_FK_HR_ID = res.HR_ID;
                hta.HTA_CostsPerHour = res.HR_DefaultCostsPerHour;
                hta.HTA_WorkPercentage = 1.0;

                App.DBEntities.AddTotbl_HumanTaskAssoc(hta);

                // Each child runs its own checks, so a read-only or milestone child is skipped
                // without error.
                if (Childs.Count > 0)
                {
                    foreach (TaskViewGanttViewModel child in Childs)
                    {
                        child.AssignResource(res, false);
                    }
                }

                // Save and update when done.
                if (bSave)
                    App.DBEntities.SaveChanges();

                bResult = true;
                return bResult;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return bResult;
            }
        }

        /// <summary>
        /// Same flow as the human overload; an article link carries only the article's default cost
        /// as a per-usage amount.
        /// </summary>
        public override bool AssignResource(tbl_ArticleResources res, bool bSave = true)
        {
            bool bResult = false;
            if (Entity == null) return bResult;

            if (IsReadOnly ||
                IsMilestone ||
                IsTaskExpired)
                return bResult;

            // Exists this assiziation already?
            if (Entity.tbl_ArticleTaskAssoc.Any(ata => ata.ATA_FK_AR_ID == res.AR_ID))
                return bResult;

            try
            {
                tbl_ArticleTaskAssoc ata = App.DBEntities.tbl_ArticleTaskAssoc.CreateObject();
                ata.ATA_FK_T_ID = Entity.T_ID;
                ata.ATA_FK_AR_ID = res.AR_ID;
                ata.ATA_CostsPerUsage = res.AR_DefaultCosts;

                App.DBEntities.AddTotbl_ArticleTaskAssoc(ata);

                if (Childs.Count > 0)
                {
                    foreach (TaskViewGanttViewModel child in Childs)
                    {
                        child.AssignResource(res, false);
                    }
                }

                // Save and update when done.
                if (bSave)
                    App.DBEntities.SaveChanges();

                bResult = true;
                return bResult;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return bResult;
            }
        }

        /// <summary>
        /// Copies both the per-usage and per-hour defaults, which CalcResourceCosts later combines
        /// with the effort.
        /// </summary>
        public override bool AssignResource(tbl_MachineResources res, bool bSave = true)
        {
            bool bResult = false;
            if (Entity == null) return bResult;

            if (IsReadOnly ||
                IsMilestone ||
                IsTaskExpired)
                return bResult;

            // Exists this assiziation already?
            if (Entity.tbl_MachineTaskAssoc.Any(mta => mta.MTA_FK_MR_ID.Equals(res.MR_ID)))
                return bResult;

            try
            {
                tbl_MachineTaskAssoc mta = App.DBEntities.tbl_MachineTaskAssoc.CreateObject();
                mta.MTA_FK_T_ID = Entity.T_ID;
                mta.MTA_FK_MR_ID = res.MR_ID;
                mta.MTA_CostsPerUsage = res.MR_DefaultCostsPerUsage;
                mta.MTA_CostsPerHour = res.MR_DefaultCostsPerHour;

                App.DBEntities.AddTotbl_MachineTaskAssoc(mta);

                if (Childs.Count > 0)
                {
                    foreach (TaskViewGanttViewModel child in Childs)
                    {
                        child.AssignResource(res, false);
                    }
                }

                // Save and update when done.
                if (bSave)
                    App.DBEntities.SaveChanges();

                bResult = true;
                return bResult;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return bResult;
            }
        }

        /// <summary>
        /// Replaces Notes with a new collection of the task's notes, newest TN_NoteCreated first,
        /// then raises HasNotes and Notes.
        /// </summary>
        public override bool LoadNotes()
        {
            if (Entity == null) return false;

            try
            {
                ObservableCollection<NoteViewModelBase> allNotes = new ObservableCollection<NoteViewModelBase>();

                IOrderedEnumerable<tbl_TaskNotes> sortedNotes = Entity.tbl_TaskNotes.OrderByDescending(t => t.TN_NoteCreated);
                foreach (tbl_TaskNotes note in sortedNotes)
                {
                    allNotes.Add(new TaskNoteViewModel(note));
                }

                this.Notes = allNotes;
                OnPropertyChanged("HasNotes");
                OnPropertyChanged("Notes");

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Saves the note at once and hands it back through vmNote rather than inserting it into
        /// Notes. A null creator, receiver or Entity throws inside the try, so the call returns
        /// false with vmNote null.
        /// </summary>
        public override bool AddNote(tbl_HumanResources dbResCreator, tbl_HumanResources dbResReceiver, string strNote, enNoteState noteState, out NoteViewModelBase vmNote)
        {
            vmNote = null;
            try
            {
                tbl_TaskNotes dbNote = App.DBEntities.tbl_TaskNotes.CreateObject();

                dbNote.TN_FK_Creator_HR_ID = dbResCreator.HR_ID;

                dbNote.TN_FK_AssignedTo_HR_ID = dbResReceiver.HR_ID;

                dbNote.TN_Note = strNote;
                dbNote.TN_NoteCreated = DateTime.Now;
                dbNote.TN_FK_T_ID = Entity.T_ID;
                dbNote.TN_NoteState = (int)noteState;

                App.DBEntities.AddTotbl_TaskNotes(dbNote);
                App.DBEntities.SaveChanges();

                vmNote = new TaskNoteViewModel(dbNote);

                OnPropertyChanged("HasNotes");
                OnPropertyChanged("Notes");

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// When the flag already matches, it returns true without saving or raising CanHide.
        /// </summary>
        public override bool SetVisibility(bool bVisible)
        {
            if (Entity == null) return false;
            if (Entity.T_IsVisible.Equals(bVisible)) return true; // Nothing changed

            try
            {
                Entity.T_IsVisible = bVisible;
                App.DBEntities.SaveChanges();
                OnPropertyChanged("CanHide");

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// When a task has more than one link, "; " follows every name including the last, so two
        /// machines give "Drill; Saw; " and one gives "Drill".
        /// </summary>
        public override bool BuildResourceStrings()
        {
            if (Entity == null) return false;

            try
            {
                string strMrs = String.Empty;

                foreach (tbl_MachineTaskAssoc mta in Entity.tbl_MachineTaskAssoc)
                {
                    strMrs += mta.tbl_MachineResources.MR_Name;
                    if (Entity.tbl_MachineTaskAssoc.Count > 1)
                        strMrs += "; ";
                }
                this.MachineResourceString = strMrs;

                string strAress = String.Empty;

                foreach (tbl_ArticleTaskAssoc ata in Entity.tbl_ArticleTaskAssoc)
                {
                    strAress += ata.tbl_ArticleResources.AR_Name;
                    if (Entity.tbl_ArticleTaskAssoc.Count > 1)
                        strAress += "; ";
                }
                this.ArticleResourceString = strAress;

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds a new TaskViewModel from the row on each call; the TaskViewModel property is left
        /// untouched.
        /// </summary>
        public TaskViewModel ToTaskViewModel()
        {
            if (Entity == null) return null;

            TaskViewModel tvm = new TaskViewModel(Entity);

            return tvm;
        }

        /// <summary>
        /// The section view model is linked to a newly built project view model, which carries this
        /// item's DisplayState.
        /// </summary>
        public SectionViewModel ToSectionViewModel()
        {
            if (Entity == null) return null;

            ProjectViewModel pvm = ToProjectViewModel();
            if (pvm != null)
            {
                SectionViewModel svm = new SectionViewModel(Entity.tbl_Sections, pvm);
                return svm;
            }

            SectionViewModel s = new SectionViewModel(Entity.tbl_Sections);
            return s;
        }

        public ProjectViewModel ToProjectViewModel()
        {
            if (Entity == null) return null;

            // The project row is taken through the section, so tbl_Sections must be loaded; the
            // current DisplayState is passed on.
            ProjectViewModel pvm = new ProjectViewModel(Entity.tbl_Sections.tbl_Project, DisplayState);

            return pvm;
        }
    }
}
