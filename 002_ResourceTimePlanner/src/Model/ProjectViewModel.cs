using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// A project as the root of the project tree; its children are its root sections. Edits go to
    /// the entity and are saved through the context, as with SectionViewModel and TaskViewModel.
    /// </summary>
    public class ProjectViewModel : TreeViewItemViewModel
    {
        #region Fields
        protected tbl_Project m_dbProject = null;
        protected enDisplayStates m_enDisplayState = enDisplayStates.Proposal;
        #endregion

        #region Constructor
        public ProjectViewModel(tbl_Project project, enDisplayStates displayState)
            : base(null, true)
        {
            m_dbProject = project;
            m_enDisplayState = displayState;
        }
        #endregion

        #region Properties
        public tbl_Project Entity
        {
            get { return m_dbProject; }
        }

        /// <summary>
        /// The display state that decides which sections, tasks and calculated dates are used.
        /// </summary>
        public enDisplayStates DisplayState
        {
            get { return m_enDisplayState; }
        }

        public long P_ID
        {
            get { return m_dbProject.P_ID; }
        }

        public string ProjectNumber
        {
            get { return m_dbProject.P_ProjectNumber; }
        }

        public string ProjectName
        {
            get { return m_dbProject.P_Name; }
        }

        public string Customer
        {
            get { return m_dbProject.P_Customer; }
        }

        /// <summary>
        /// The project's note; empty when it has none.
        /// </summary>
        public string ProjectNote
        {
            get { return m_dbProject.P_Note ?? String.Empty; }
        }

        /// <summary>
        /// True when the stage of the display state has been calculated, i.e. it is no new import.
        /// </summary>
        public bool IsCalculatedProject
        {
            get
            {
                if (m_enDisplayState.Equals(enDisplayStates.Proposal))
                    return !m_dbProject.P_IsNewImport;
                if (m_enDisplayState.Equals(enDisplayStates.Contract))
                    return !m_dbProject.P_IsNewImportContract;
                if (m_enDisplayState.Equals(enDisplayStates.Planning))
                    return !m_dbProject.P_IsNewImportPlanning;
                return false;
            }
        }

        /// <summary>
        /// Calculated start of the stage of the display state; the stored start when the stage is
        /// not calculated or has no calculated range.
        /// </summary>
        public DateTime Start
        {
            get
            {
                DateTime? daStart, daEnd;
                return GetCalculatedRange(out daStart, out daEnd) ? daStart.Value : m_dbProject.P_Start;
            }
        }

        /// <summary>
        /// Calculated end of the stage of the display state; the stored end as for Start.
        /// </summary>
        public DateTime End
        {
            get
            {
                DateTime? daStart, daEnd;
                return GetCalculatedRange(out daStart, out daEnd) ? daEnd.Value : m_dbProject.P_End;
            }
        }

        /// <summary>
        /// True when the project's stored (maximal) end has been reached.
        /// </summary>
        public bool IsProjectMaxExpired
        {
            get { return m_dbProject.P_End <= DateTime.Now; }
        }

        /// <summary>
        /// True when the project has tasks to show and every section of the display state is
        /// completed (a project without sections or with empty ones is not); false on a database
        /// error.
        /// </summary>
        public bool IsCompleted
        {
            get
            {
                try
                {
                    return HasProjectTasks(false, false) && GetSectionsOfProject(true, true, false).All(s => new SectionViewModel(s, this).IsCompleted);
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    return false;
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the visible root sections of the display state, ordered by their numbers.
        /// </summary>
        protected override void LoadChildren()
        {
            try
            {
                foreach (tbl_Sections dbSection in SectionViewModel.OrderSections(GetSectionsOfProject(true, true, true), m_enDisplayState))
                {
                    Children.Add(new SectionViewModel(dbSection, this));
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Finds a loaded root section of this project by its ID; null when it is not loaded.
        /// </summary>
        public SectionViewModel FindSectionById(long lId)
        {
            return Children.OfType<SectionViewModel>().FirstOrDefault(s => s.S_ID.Equals(lId));
        }

        /// <summary>
        /// The sections of the project.
        /// </summary>
        /// <param name="bRootOnly">Only sections without a parent section</param>
        /// <param name="bFilterByState">Only sections whose state is shown in the display state</param>
        /// <param name="bVisibleOnly">Only visible sections</param>
        public IEnumerable<tbl_Sections> GetSectionsOfProject(bool bRootOnly, bool bFilterByState, bool bVisibleOnly)
        {
            IEnumerable<tbl_Sections> liSections = m_dbProject.tbl_Sections;
            if (bRootOnly)
                liSections = liSections.Where(s => s.S_FK_Parent_ID == null);
            if (bVisibleOnly)
                liSections = liSections.Where(s => s.S_IsVisible);
            if (bFilterByState)
            {
                // Proposal shows the states 0 and 2, Contract 1, Planning 1 and 2 (as SectionViewModel)
                int[] aiStates = m_enDisplayState.Equals(enDisplayStates.Proposal) ? new[] { 0, 2 }
                    : m_enDisplayState.Equals(enDisplayStates.Contract) ? new[] { 1 }
                    : m_enDisplayState.Equals(enDisplayStates.Planning) ? new[] { 1, 2 } : new int[0];
                liSections = liSections.Where(s => aiStates.Contains(s.S_State));
            }
            return liSections.ToList();
        }

        /// <summary>
        /// Whether any root section (with its subsections) has tasks to show in the display state.
        /// </summary>
        public bool HasProjectTasks(bool bShowMilestones, bool bVisibleOnly)
        {
            try
            {
                return GetSectionsOfProject(true, false, bVisibleOnly).Any(s => new SectionViewModel(s, this).HasSectionTasks(bShowMilestones, m_enDisplayState));
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reads the project row again by its ID; false when it is gone or on a database error.
        /// </summary>
        public bool Refresh()
        {
            if (m_dbProject == null)
                return false;

            try
            {
                long lId = m_dbProject.P_ID;
                tbl_Project dbProject = App.DBEntities.tbl_Project.FirstOrDefault(p => p.P_ID == lId);
                if (dbProject == null)
                    return false;

                m_dbProject = dbProject;
                OnPropertyChanged(String.Empty);
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// The project as a Gantt row; costs are calculated unless bCalcCosts is false.
        /// </summary>
        public ProjectViewGanttViewModel ToGanttViewModel(bool? bCalcCosts = null)
        {
            if (m_dbProject == null)
                return null;
            return new ProjectViewGanttViewModel(m_dbProject, m_enDisplayState, bCalcCosts ?? true);
        }

        /// <summary>
        /// All projects with the given visibility (in Proposal state); null on a database error.
        /// </summary>
        public static ObservableCollection<ProjectViewModel> GetProjects(bool bVisible = true)
        {
            try
            {
                return new ObservableCollection<ProjectViewModel>(
                    App.DBEntities.tbl_Project.Where(p => p.P_IsVisible == bVisible).ToList()
                        .Select(p => new ProjectViewModel(p, enDisplayStates.Proposal)));
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// The calculated range of the display state's stage; true only when that stage is
        /// calculated and both ends are set.
        /// </summary>
        protected bool GetCalculatedRange(out DateTime? daStart, out DateTime? daEnd)
        {
            daStart = daEnd = null;
            if (m_enDisplayState.Equals(enDisplayStates.Proposal))
            {
                daStart = m_dbProject.P_CalcStart;
                daEnd = m_dbProject.P_CalcEnd;
            }
            else if (m_enDisplayState.Equals(enDisplayStates.Contract))
            {
                daStart = m_dbProject.P_CalcContractStart;
                daEnd = m_dbProject.P_CalcContractEnd;
            }
            else if (m_enDisplayState.Equals(enDisplayStates.Planning))
            {
                daStart = m_dbProject.P_CalcPlanningStart;
                daEnd = m_dbProject.P_CalcPlanningEnd;
            }
            return IsCalculatedProject && daStart.HasValue && daEnd.HasValue;
        }
        #endregion
    }
}
