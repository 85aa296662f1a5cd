/*
 * Presents a project row as a top-level Gantt item. The constructor and the Entity setter copy the
 * project's name, number and note into bindable properties, and the constructor sums the costs of
 * the project's sections. Resource assignment is passed down to each section without a parent.
 * Notes are read from the project's note collection into Notes, newest first. AddNote and
 * SetVisibility write through the shared App.DBEntities context and save it at once, and errors
 * are traced and turned into false results rather than thrown.
 */
using ResourceTimePlanner.Model.Notes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace ResourceTimePlanner.Model
{
    public class ProjectViewGanttViewModel : ItemBaseGanttViewModel, INotifyPropertyChanged
    {
        protected tbl_Project m_dbEntity;
        public tbl_Project Entity
        {
            get { return m_dbEntity; }
            set
            {
                // Clearing the entity empties the text properties and the notes and raises only
                // HasNotes, then returns before the Entity and all-properties notifications
                // further down.
                if (value == null)
                {
                    m_dbEntity = null;
                    this.Tag = null;
                    this.Content = String.Empty;
                    this.Description = String.Empty;
                    this.ProjectNumber = String.Empty;
                    this.ProjectName = String.Empty;
                    this.ProjectNote = String.Empty;
                    this.Notes = null;
                    this.OnPropertyChanged("HasNotes");
                    return;
                }

                tbl_Project dbProject = value;

                m_dbEntity = value;
                this.Tag = value;
                this.Content = dbProject.P_Name;
                this.Description = dbProject.P_Note;
                this.ProjectNumber = dbProject.P_ProjectNumber;
                this.ProjectName = dbProject.P_Name; 
                this.ProjectNote = dbProject.P_Note;

                // Load Notes
                LoadNotes();

                // Notes are rebuilt by LoadNotes before anything is announced, so bindings
                // refreshed by the null-name notification read the new note list.
                this.OnPropertyChanged("Entity");
                // all the other RaisePropertyChanged as well
                this.OnPropertyChanged(null);
            }
        }
        public bool HasNotes
        {
            get
            {
                // Any exception while reading the note collection is traced and reported as no
                // notes.
                try
                {
                    if (this.Entity == null)
                        return false;

                    if (this.Entity.tbl_ProjectNotes.Count > 0)
                        return true;
                    else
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
        /// Fills the backing fields directly and fixes the item's shape: no indentation, collapsed,
        /// no subtasks, no state changes and no finalizing, but notes allowed. This constructor
        /// does not call LoadNotes; only the Entity setter does.
        /// </summary>
        public ProjectViewGanttViewModel(tbl_Project project, enDisplayStates displayState, bool bCalcCosts = true)
        {
            m_dbEntity = project;
            m_objTag = project;
            m_strContent = project.P_Name;
            m_strDescription = project.P_Note;
            m_strProjectNumber = project.P_ProjectNumber;
            m_strProjectName = project.P_Name;
            m_strProjectNote = project.P_Note;
            m_iIndentation = 0;
            m_bIsExpanded = false;
            m_bCanHaveSubtasks = false;
            m_bCanChangeState = false;
            m_bCalcCosts = bCalcCosts;
            m_bCanHaveNotes = true;
            m_strNumber = ProjectNumber;
            m_bCanFinalize = false;

            m_enDisplayState = displayState;

            // Only the root sections are summed here. Their costs include their subsections, so
            // adding those as well would count the same costs twice.
            CalcResourceCosts();
        }

        /// <summary>
        /// With no entity, the totals stay untouched. Otherwise each section returned by the
        /// project view model is wrapped in a section Gantt view model, with price calculation
        /// taken from the EnablePriceCalculation setting. That section's machine costs, article
        /// costs and completed effort are added onto the current totals instead of replacing them.
        /// </summary>
        protected override void CalcResourceCosts()
        {
            if (this.Entity == null)
                return;

            ProjectViewModel projectVM = new ProjectViewModel(this.Entity, this.DisplayState);
            IEnumerable<tbl_Sections> dbLeafSections = projectVM.GetSectionsOfProject(true, false, true);
            foreach (tbl_Sections dbS in dbLeafSections)
            {
                SectionViewGanttViewModel vmS = new SectionViewGanttViewModel(dbS, Properties.Settings.Default.EnablePriceCalculation);
                this.MachineCosts += vmS.MachineCosts;
                this.ArticleCosts += vmS.ArticleCosts;
                this.CompletedEffortCalc += vmS.CompletedEffortCalc;
            }
        }

        /// <summary>
        /// Wraps each root section in its own view model and hands the human resource to it with
        /// the same bSave flag; bResAssinged records whether any section accepted it.
        /// </summary>
        public override bool AssignResource(tbl_HumanResources res, bool bSave = true)
        {
            if (this.Entity == null)
                return false;

            bool bRet = true;
            bool bResAssinged = false;
            // Only sections which don't have a parent
            foreach (tbl_Sections dbS in this.Entity.tbl_Sections.Where(s=>!s.S_FK_Parent_ID.HasValue))
            {
                SectionViewGanttViewModel vm = new SectionViewGanttViewModel(dbS, true);
                if( vm.AssignResource(res, bSave) )
                    bResAssinged = true;
            }
            if (bResAssinged)
                bRet = true;
            return bRet;
        }

        /// <summary>
        /// Same pass over the root sections as the human resource overload, here for an article
        /// resource.
        /// </summary>
        public override bool AssignResource(tbl_ArticleResources res, bool bSave = true)
        {
            if (this.Entity == null)
                return false;

            bool bRet = true;
            bool bResAssinged = false;
            // Only sections which don't have a parent
            foreach (tbl_Sections dbS in this.Entity.tbl_Sections.Where(s => !s.S_FK_Parent_ID.HasValue))
            {
                SectionViewGanttViewModel vm = new SectionViewGanttViewModel(dbS, true);
                if (vm.AssignResource(res, bSave))
                    bResAssinged = true;
            }
            if (bResAssinged)
                bRet = true;
            return bRet;
        }

        /// <summary>
        /// Same pass over the root sections, here for a machine resource.
        /// </summary>
        public override bool AssignResource(tbl_MachineResources res, bool bSave = true)
        {
            if (this.Entity == null)
                return false;

            bool bRet = true;
            bool bResAssinged = false;
            // Only sections which don't have a parent
            foreach (tbl_Sections dbS in this.Entity.tbl_Sections.Where(s => !s.S_FK_Parent_ID.HasValue))
            {
                SectionViewGanttViewModel vm = new SectionViewGanttViewModel(dbS, true);
                if( vm.AssignResource(res, bSave))
                    bResAssinged = true;
            }
            if (bResAssinged)
                bRet = true;
            return bRet;
        }

        /// <summary>
        /// Builds a fresh collection ordered by PN_NoteCreated, newest first, and replaces Notes
        /// with it instead of editing the old one. Returns false without an entity or when reading
        /// the notes throws.
        /// </summary>
        public override bool LoadNotes()
        {
            if (this.Entity == null)
                return false;

            try
            {
                ObservableCollection<NoteViewModelBase> notes = new ObservableCollection<NoteViewModelBase>();
                var dbNotes = this.Entity.tbl_ProjectNotes.OrderByDescending(p => p.PN_NoteCreated);
                foreach (tbl_ProjectNotes dbProjectNote in dbNotes)
                {
                    notes.Add(new ProjectNoteViewModel(dbProjectNote));
                }
                this.Notes = notes;
                this.OnPropertyChanged("HasNotes");
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Inserts and saves the note at once through App.DBEntities, stamped with the local
        /// DateTime.Now and the project's P_ID. The new note comes back through vmNote and is
        /// announced via Notes and HasNotes, but it is not added to the current Notes collection. A
        /// null creator, receiver or entity throws inside the try and ends in false, with vmNote
        /// still null.
        /// </summary>
        public override bool AddNote(tbl_HumanResources dbResCreator, tbl_HumanResources dbResReceiver, string strNote, enNoteState noteState, out NoteViewModelBase vmNote)
        {
            vmNote = null;
            try
            {
                tbl_ProjectNotes dbProjectNote = App.DBEntities.tbl_ProjectNotes.CreateObject();
                dbProjectNote.PN_FK_Creator_HR_ID = dbResCreator.HR_ID;
                dbProjectNote.PN_FK_AssignedTo_HR_ID = dbResReceiver.HR_ID;
                dbProjectNote.PN_Note = strNote;
                dbProjectNote.PN_NoteCreated = DateTime.Now;
                dbProjectNote.PN_FK_P_ID = Entity.P_ID;
                // The note state enum is stored as its integer value.
                dbProjectNote.PN_NoteState = (int)noteState;
                App.DBEntities.AddTotbl_ProjectNotes(dbProjectNote);
                App.DBEntities.SaveChanges();
                vmNote = new ProjectNoteViewModel(dbProjectNote);
                this.OnPropertyChanged("HasNotes");
                this.OnPropertyChanged("Notes");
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
            if (this.Entity == null)
                return false;

            // If the project is already in the requested state, this counts as success and nothing
            // is saved.
            if (this.Entity.P_IsVisible.Equals(bVisible))
                return true;

            try
            {
                this.Entity.P_IsVisible = bVisible;
                // Saving the shared context also commits any other pending changes tracked by
                // App.DBEntities, not only this flag.
                App.DBEntities.SaveChanges();
                this.OnPropertyChanged("CanHide");
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }
    }
}
