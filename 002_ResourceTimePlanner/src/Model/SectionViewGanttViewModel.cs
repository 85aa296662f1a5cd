using System;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.ObjectModel;
using ResourceTimePlanner.Model.Notes;

namespace ResourceTimePlanner.Model
{
    public class SectionViewGanttViewModel : ItemBaseGanttViewModel, INotifyPropertyChanged
    {
        protected tbl_Sections m_dbEntity;
        
        public tbl_Sections Entity
        {
            get
            {
                return this.m_dbEntity;
            }
            set
            {
                // Clearing the entity resets the displayed texts and notes, but ID, Number,
                // DisplayState and the cost totals keep their old values.
                if (value == null)
                {
                    this.m_dbEntity = null;

                    Tag = null;
                    Content = string.Empty;
                    Description = string.Empty;

                    ProjectNumber = string.Empty;
                    ProjectName = string.Empty;
                    ProjectNote = string.Empty;

                    Number = string.Empty;
                    Notes = null;
                    OnPropertyChanged("HasNotes");
                    // A null property name tells bindings that all properties have changed.
                    OnPropertyChanged(null);
                    return;
                }

                tbl_Sections tblFromValue = value as tbl_Sections;

                m_dbEntity = tblFromValue;

                Tag = tblFromValue;
                ID = tblFromValue.S_ID;

                //this is the order for the display
                Number = tblFromValue.S_SectionNumber;

                DisplayState = (enDisplayStates)tblFromValue.S_State;

                Content = Properties.Resources.SectionIdPredecessor + " " + tblFromValue.S_Name;

                // Requires the section to have a loaded project; a section without one throws
                // here.
                ProjectNumber = tblFromValue.tbl_Project.P_ProjectNumber;
                ProjectName = tblFromValue.tbl_Project.P_Name;
                ProjectNote = tblFromValue.tbl_Project.P_Note;
                Description = tblFromValue.S_Note;

                LoadNotes();

                OnPropertyChanged("Entity");
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// ID: muss eindeutig sein
        /// </summary>
        public Int64 ID { get; set; }

        /// <summary>
        /// Used to save the progress for a drag and drop action for tasks
        /// </summary>
        public int AddProgress
        {
            get;
            set;
        }

        /// <summary>
        /// True if the current container has notes
        /// </summary>
        public bool HasNotes 
        {
            get
            {
                try
                {
                    if (Entity == null)
                        return false;

                    // Accessing the notes collection may hit the database, so any failure is
                    // traced and reported as "no notes".
                    if (Entity.tbl_SectionNotes.Count > 0)
                        return true;

                    return false;
                }
                catch(Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    return false;
                }
            }
        }
        
        /// <summary>
        /// The constructor writes the backing fields directly, so no change notifications fire
        /// during construction.
        /// </summary>
        public SectionViewGanttViewModel(tbl_Sections section, bool bCalcCosts = true)
        {
            this.m_dbEntity = section;

            this.m_objTag = section;

            #region control data

            this.ID = section.S_ID;

            //this is the order for the display
            this.m_strNumber = section.S_SectionNumber;

            this.m_enDisplayState = (enDisplayStates)section.S_State;

            this.m_strContent = Properties.Resources.SectionIdPredecessor + " " + section.S_Name;

            //Project
            this.m_strProjectNumber = section.tbl_Project.P_ProjectNumber;
            this.m_strProjectName = section.tbl_Project.P_Name;
            this.m_strProjectNote = section.tbl_Project.P_Note;

            //Others
            this.m_strDescription = section.S_Note;
            this.m_bCanHaveSubtasks = true;
            this.m_bCanFinalize = false;
            this.m_iIndentation = 0;
            this.m_bIsExpanded = false;
            AddProgress = 0;

            //these must be set explicitly
            m_bCanChangeState = false;
            m_bCanHaveNotes = true;
            #endregion

            // Stored for the base class, but costs are calculated below whatever its value is.
            m_bCalcCosts = bCalcCosts;

            CalcResourceCosts();
        }

        /// <summary>
        /// Adds the costs of child sections and of top-level tasks to the current totals. Each
        /// child view model totals its own subtree, so tasks with a parent are skipped here to
        /// avoid counting them twice. Running it again on the same instance doubles the totals.
        /// </summary>
        protected override void CalcResourceCosts()
        {
            if (Entity == null)
                return;

            foreach (tbl_Sections dbSecChild in Entity.tbl_Sections1)
            {
                SectionViewGanttViewModel dbSecChildVm = new SectionViewGanttViewModel(dbSecChild, true);
                MachineCosts += dbSecChildVm.MachineCosts;
                ArticleCosts += dbSecChildVm.ArticleCosts;
                CompletedEffortCalc += dbSecChildVm.CompletedEffortCalc;
            }

            foreach (tbl_Task dbTask in Entity.tbl_Task.Where(t => t.tbl_TaskParent == null))
            {
                TaskViewGanttViewModel dbTaskGvm = new TaskViewGanttViewModel(dbTask, true);
                MachineCosts += dbTaskGvm.MachineCosts;
                ArticleCosts += dbTaskGvm.ArticleCosts;
                CompletedEffortCalc += dbTaskGvm.CompletedEffortCalc;
            }
        }

        /// <summary>
        /// Bewegt den Start aller Tasks des Abschnittes sowie aller untergeordneter Tasks und Abschnitte um den angegebenen Zeitbetrag
        /// </summary>
        /// <param name="tsMoveSpan">Zeitspanne um die alle Tasks sowie Tasks und Abschnitte der untergeordneten Abschnitte verschoben werden sollen</param>
        /// <returns>True bei Erfolg sonst false</returns>
        public bool MoveTaskStarts(TimeSpan tsMoveSpan)
        {
            if (Entity == null)
                return false;

            bool bRes = true;

            // Recurses through the child sections first. A failure only clears the result and does
            // not stop moving the remaining items, so a false return can leave a partial move.
            foreach (tbl_Sections dbSecChild in Entity.tbl_Sections1)
            {
                SectionViewGanttViewModel dbSecChildVm = new SectionViewGanttViewModel(dbSecChild, true);
                if(!dbSecChildVm.MoveTaskStarts(tsMoveSpan))
                {
                    bRes = false;
                }
            }

            // Only top-level tasks are moved here; their subtasks are presumably moved by
            // MoveTaskStart itself.
            foreach (tbl_Task dbTask in Entity.tbl_Task.Where(t => t.tbl_TaskParent == null))
            {
                TaskViewGanttViewModel dbTaskGvm = new TaskViewGanttViewModel(dbTask, true);
                if (!dbTaskGvm.MoveTaskStart(tsMoveSpan))
                {
                    bRes = false;
                }
            }

            return bRes;
        }

        /// <summary>
        /// Assigns a human resource to all tasks of the current section container and all its subsections
        /// </summary>
        /// <param name="res">Resource to be assigned</param>
        /// <param name="bSave">If set to true, the assignment will be saved to the database</param>
        /// <returns>True if the human resource could be assigned</returns>
        public override bool AssignResource(tbl_HumanResources res, bool bSave = true)
        {
            if (Entity == null)
                return false;

            //tells if that parameter res was assigned in any way to any task within this section container
            bool bHrAdded = false;

            //res is always assigned - the question is only if it was assigned to one or more tasks or not
            bool bRes = true;

            //first assign to all the subsections
            foreach (tbl_Sections dbSecChild in Entity.tbl_Sections1)
            {
                SectionViewGanttViewModel dbSecChildVm = new SectionViewGanttViewModel(dbSecChild, true);
                if (dbSecChildVm.AssignResource(res, bSave))
                    bHrAdded = true;
            }

            //than assign the subtasks
            foreach (tbl_Task dbTask in Entity.tbl_Task.Where(t => t.tbl_TaskParent == null))
            {
                TaskViewGanttViewModel dbTaskGvm = new TaskViewGanttViewModel(dbTask, true);
                if (dbTaskGvm.AssignResource(res, bSave))
                    bHrAdded = true;
            }

            // bRes is already true, so this method always returns true once Entity is set, whether
            // or not any task took the resource.
            if (bHrAdded)
                bRes = true;

            return bRes;
        }

        /// <summary>
        /// Assigns an article resource to all tasks of the current section container and all its subsections
        /// </summary>
        /// <param name="res">Resource to be assigned</param>
        /// <param name="bSave">If set to true, the assignment will be saved to the database</param>
        /// <returns>True if the article could be assigned</returns>
        public override bool AssignResource(tbl_ArticleResources res, bool bSave = true)
        {
            if (Entity == null)
                return false;

            //tells if that parameter res was assigned in any way to any task within this section container
            bool bArAdded = false;

            //res is always assigned - the question is only if it was assigned to one or more tasks or not
            bool bRes = true;

            //first assign to all the subsections
            foreach (tbl_Sections dbSecChild in Entity.tbl_Sections1)
            {
                SectionViewGanttViewModel dbSecChildVm = new SectionViewGanttViewModel(dbSecChild, true);
                if (dbSecChildVm.AssignResource(res, bSave))
                    bArAdded = true;
            }

            //than assign the subtasks
            foreach (tbl_Task dbTask in Entity.tbl_Task.Where(t => t.tbl_TaskParent == null))
            {
                TaskViewGanttViewModel dbTaskGvm = new TaskViewGanttViewModel(dbTask, true);
                if (dbTaskGvm.AssignResource(res, bSave))
                    bArAdded = true;
            }

            // As with human resources, the result is true even when no task took the article.
            if (bArAdded)
                bRes = true;

            return bRes;
        }

        /// <summary>
        /// Assigns a machine resource to all tasks of the current section container and all its subsections
        /// </summary>
        /// <param name="res">Resource to be assigned</param>
        /// <param name="bSave">If set to true, the assignment will be saved to the database</param>
        /// <returns>True if the machine resource could be assigned</returns>
        public override bool AssignResource(tbl_MachineResources res, bool bSave = true)
        {
            if (Entity == null)
                return false;

            //tells if that parameter res was assigned in any way to any task within this section container
            bool bMrAdded = false;

            //res is always assigned - the question is only if it was assigned to one or more tasks or not
            bool bRes = true;

            //first assign to all the subsections
            foreach (tbl_Sections dbSecChild in Entity.tbl_Sections1)
            {
                SectionViewGanttViewModel dbSecChildVm = new SectionViewGanttViewModel(dbSecChild, true);
                if (dbSecChildVm.AssignResource(res, bSave))
                    bMrAdded = true;
            }

            //than assign the subtasks
            foreach (tbl_Task dbTask in Entity.tbl_Task.Where(t => t.tbl_TaskParent == null))
            {
                TaskViewGanttViewModel dbTaskGvm = new TaskViewGanttViewModel(dbTask, true);
                if (dbTaskGvm.AssignResource(res, bSave))
                    bMrAdded = true;
            }

            // The result is true even when no task took the machine.
            if (bMrAdded)
                bRes = true;

            return bRes;
        }

        public override bool LoadNotes()
        {
            if (Entity == null)
                return false;

            try
            {
                ObservableCollection<NoteViewModelBase> observColl = new ObservableCollection<NoteViewModelBase>();
                // Notes are listed newest first.
                var query = Entity.tbl_SectionNotes.OrderByDescending(s => s.SN_NoteCreated);
                foreach (tbl_SectionNotes dbSectionNote in query)
                {
                    observColl.Add(new SectionNoteViewModel(dbSectionNote));
                }
                Notes = observColl;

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
        /// Throws into the catch when Entity or either resource is null, and returns false with
        /// vmNote null. The note is saved at once, and the Notes collection is not reloaded.
        /// </summary>
        public override bool AddNote(tbl_HumanResources dbResCreator, tbl_HumanResources dbResReceiver, string strNote, enNoteState noteState, out NoteViewModelBase vmNote)
        {
            vmNote = null;

            try
            {
                tbl_SectionNotes dbSectionNote = App.DBEntities.tbl_SectionNotes.CreateObject();

                dbSectionNote.SN_FK_Creator_HR_ID = dbResCreator.HR_ID;
                dbSectionNote.SN_FK_AssignedTo_HR_ID = dbResReceiver.HR_ID;
                dbSectionNote.SN_Note = strNote;
                dbSectionNote.SN_NoteCreated = DateTime.Now;
                dbSectionNote.SN_FK_S_ID = Entity.S_ID;
                dbSectionNote.SN_NoteState = (int)noteState;

                App.DBEntities.AddTotbl_SectionNotes(dbSectionNote);
                App.DBEntities.SaveChanges();

                vmNote = new SectionNoteViewModel(dbSectionNote);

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

        public override bool SetVisibility(bool bVisible)
        {
            if (Entity == null)
                return false;

            // Returns early when nothing changes, avoiding a database save.
            if(Entity.S_IsVisible.Equals(bVisible))
                return true;

            try
            {
                Entity.S_IsVisible = bVisible;

                App.DBEntities.SaveChanges();
                OnPropertyChanged("CanHide");
                return true;
            }
            catch(Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }
    }
}
