/*
 * Represents a project as a top-level summary row in a Gantt view, holding the project entity and
 * deriving the bar's start and length from it. Which stored dates are used depends on the display
 * state: proposal, contract and planning each have their own calculated start and end pair and
 * their own new-import flag, and the entity's plain start and end serve as the fallback. The
 * entity constructor and Refresh both apply this rule, and the copy constructor reloads the entity
 * from the database by id. SaveProjectDates writes a moved bar back into the entity and shifts its
 * sections by the same amount.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Diagnostics;
using System.Linq;

using DlhSoft.Windows.Data;
using ResourceTimePlanner.Properties;
using Telerik.Windows.Data;

namespace ResourceTimePlanner.Model
{
    public class ProjectSummaryGanttViewModel: ItemBaseGanttViewModel, INotifyPropertyChanged
    {
        public tbl_Project Entity
        {
            get; set;
        }
        /// <summary>
        /// Database key of the project; the copy constructor uses it to reload the entity.
        /// </summary>
        public long ProjectDbId
        {
            get; set;
        }
        /// <summary>
        /// Chooses which calculated date pair and which new-import flag decide the start and
        /// effort.
        /// </summary>
        public enDisplayStates DisplayState
        {
            get; set;
        }

        /// <summary>
        /// Name, notes, customer and number come straight from the entity's fields; only the start
        /// and effort depend on DisplayState below.
        /// </summary>
        public ProjectSummaryGanttViewModel(tbl_Project dbProject, enDisplayStates state)
        {
            this.DisplayState = state;
            this.m_strContent = dbProject.P_Name;
            this.m_iIndentation = 0;
            this.m_bIsExpanded = false;
            this.Entity = dbProject;
            this.m_strDescription = dbProject.P_Note;
            this.m_bCanHaveNotes = true;

            m_strProjectName = dbProject.P_Name;
            m_strProjectNumber = dbProject.P_ProjectNumber;
            m_strProjectNote = dbProject.P_Note;
            m_strProjectCustomer = dbProject.P_Customer;
            ProjectDbId = dbProject.P_ID;
            // P_Start and P_End are defaults that the calculated dates may override.
            m_daStart = dbProject.P_Start;
            m_daMaxFinish = dbProject.P_End;

            bool bUseStartAndEnd = false;
            // Calculated dates are used only when the state's new-import flag is false and both
            // its start and end are set; every other case, including a state outside these three,
            // falls back to P_End minus P_Start. Example: proposal, flag false, calculated start 3
            // Mar and end 10 Mar gives a bar from 3 Mar lasting 7 days, whatever P_Start holds.
            if (DisplayState.Equals(enDisplayStates.Proposal))
            {
                if (Entity.P_IsNewImport.Equals(false))
                {
                    if (dbProject.P_CalcEnd.HasValue && dbProject.P_CalcStart.HasValue)
                    {
                        m_daStart = (DateTime)dbProject.P_CalcStart;
                        this.m_tsEffort = ((DateTime)dbProject.P_CalcEnd) - ((DateTime)dbProject.P_CalcStart);
                    }
                    else
                    {
                        bUseStartAndEnd = true;
                    }
                }
                else
                {
                    bUseStartAndEnd = true;
                }
            }
            else if (DisplayState.Equals(enDisplayStates.Contract))
            {
                if (Entity.P_IsNewImportContract.Equals(false))
                {
                    if (dbProject.P_CalcContractEnd.HasValue && dbProject.P_CalcContractStart.HasValue)
                    {
                        m_daStart = (DateTime)dbProject.P_CalcContractStart;
                        this.m_tsEffort = ((DateTime)dbProject.P_CalcContractEnd) - ((DateTime)dbProject.P_CalcContractStart);
                    }
                    else
                    {
                        bUseStartAndEnd = true;
                    }
                }
                else
                {
                    bUseStartAndEnd = true;
                }

            }
            else if (DisplayState.Equals(enDisplayStates.Planning))
            {
                if (Entity.P_IsNewImportPlanning.Equals(false))
                {
                    if (dbProject.P_CalcPlanningEnd.HasValue && dbProject.P_CalcPlanningStart.HasValue)
                    {
                        m_daStart = (DateTime)dbProject.P_CalcPlanningStart;
                        this.m_tsEffort = ((DateTime)dbProject.P_CalcPlanningEnd) - ((DateTime)dbProject.P_CalcPlanningStart);
                    }
                    else
                    {
                        bUseStartAndEnd = true;
                    }
                }
                else
                {
                    bUseStartAndEnd = true;
                }
            }
            else
            {
                bUseStartAndEnd = true;
            }
            if (bUseStartAndEnd == true)
            {
                // In this case m_daStart keeps the P_Start set above.
                this.m_tsEffort = dbProject.P_End - dbProject.P_Start;
            }
        }

        /// <summary>
        /// Copies the view fields from pvm, then loads the entity again by ProjectDbId instead of
        /// taking pvm's Entity.
        /// </summary>
        public ProjectSummaryGanttViewModel(ProjectSummaryGanttViewModel pvm, bool bAddLeaders = true)
            : base(pvm)
        {
            this.ProjectNumber = pvm.ProjectNumber;
            this.m_strDescription = pvm.Description;
            this.ProjectName = pvm.ProjectName;
            this.ProjectNumber = pvm.ProjectNumber;
            this.ProjectNote = pvm.ProjectNote;
            this.ProjectDbId = pvm.ProjectDbId;
            this.DisplayState = pvm.DisplayState;

            try
            {
                var queryResultItems = from p in App.DBEntities.tbl_Project
                                       where p.P_ID.Equals(ProjectDbId)
                                       select p;

                // When no row matches, the constructor returns early, leaving Entity unset and
                // adding no leader.
                if (queryResultItems.Count() == 0)
                {
                    return;
                }
                Entity = queryResultItems.First();
                // When a responsible employee is set and bAddLeaders is true, a label assignment
                // naming that employee is added with 0 allocation units.
                if (Entity.P_FK_ResponsibleHR_ID.HasValue)
                {
                    // add leaders if needed
                    if (bAddLeaders == true)
                    {
                        string strResourceName = Properties.Resources.ProjectResponsibleHrLabel + ": " + Entity.tbl_HumanResources.HR_Name;
                        this.Assignments.Add(new AssignmentItem(new ResourceItem(strResourceName), 0));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the query or the leader lookup are written to trace and swallowed,
                // so construction still completes.
                Trace.TraceError(ex.ToString());
            }

        }

        /// <summary>
        /// Returns false with no changes when WasChanged is false. The shift ts is measured from
        /// P_CalcStart when it is set, otherwise from P_Start, and that same ts then moves the
        /// stored dates and every section's tasks.
        /// </summary>
        public bool SaveProjectDates()
        {
            if (WasChanged == false)
            {
                return false;
            }
            TimeSpan ts = Start - Entity.P_Start;
            if (Entity.P_CalcStart != null)
            {
                ts = Start - (DateTime)Entity.P_CalcStart;
            }

            // P_Start moves only when the bar now starts earlier, and P_End only when the bar now
            // ends later, and both move by the start shift ts. Example: P_Start 10 Jan, no
            // calculated start, bar moved to 8 Jan: ts is -2 days and P_Start becomes 8 Jan, while
            // P_End stays unless Finish is past it.
            if (Start < Entity.P_Start)
            {
                Entity.P_Start = Entity.P_Start.Add(ts);
            }
            if (Finish > Entity.P_End)
            {
                Entity.P_End = Entity.P_End.Add(ts);
            }

            // All calculated pairs are cleared and all three new-import flags are set, so the
            // constructor and Refresh afterwards fall back to P_Start and P_End in every display
            // state.
            if (Entity.P_CalcStart != null)
            {
                Entity.P_CalcStart = null;
            }
            if (Entity.P_CalcEnd != null)
            {
                Entity.P_CalcEnd = null;
            }
            if (Entity.P_CalcContractStart != null)
            {
                Entity.P_CalcContractStart = null;
            }
            if (Entity.P_CalcContractEnd != null)
            {
                Entity.P_CalcContractEnd = null;
            }
            if (Entity.P_CalcPlanningStart != null)
            {
                Entity.P_CalcPlanningStart = null;
            }
            if (Entity.P_CalcPlanningEnd != null)
            {
                Entity.P_CalcPlanningEnd = null;
            }

            Entity.P_IsNewImport = true;
            Entity.P_IsNewImportContract = true;
            Entity.P_IsNewImportPlanning = true;

            // Each section gets a fresh view model only so its task starts can be shifted by the
            // same ts.
            foreach (tbl_Sections section in Entity.tbl_Sections)
            {
                SectionViewGanttViewModel gs = new SectionViewGanttViewModel(section, false);
                gs.MoveTaskStarts(ts);
            }
            return true;
        }

        /// <summary>
        /// Rebinds to a possibly different entity. The display fields and Start go through the
        /// property setters, and start and effort then follow the same rule as the entity
        /// constructor, written directly to the fields.
        /// </summary>
        public void Refresh(tbl_Project dbProject)
        {
            Entity = dbProject;
            this.Content = dbProject.P_Name;
            this.Description = dbProject.P_Note;

            this.ProjectName = dbProject.P_Name;
            this.ProjectNumber = dbProject.P_ProjectNumber;
            this.ProjectNote = dbProject.P_Note;
            this.ProjectCustomer = dbProject.P_Customer;
            ProjectDbId = dbProject.P_ID;
            this.Start = dbProject.P_Start;
            this.MaxFinish = dbProject.P_End;

            // Same selection as in the constructor, using the DisplayState this object already
            // has; a calculated start replaces the Start set just above.
            bool bUseStartAndEnd = false;
            if (DisplayState.Equals(enDisplayStates.Proposal))
            {
                if (Entity.P_IsNewImport.Equals(false))
                {
                    if (dbProject.P_CalcEnd.HasValue && dbProject.P_CalcStart.HasValue)
                    {
                        m_daStart = (DateTime)dbProject.P_CalcStart;
                        this.m_tsEffort = ((DateTime)dbProject.P_CalcEnd) - ((DateTime)dbProject.P_CalcStart);
                    }
                    else
                    {
                        bUseStartAndEnd = true;
                    }
                }
                else
                {
                    bUseStartAndEnd = true;
                }
            }
            else if (DisplayState.Equals(enDisplayStates.Contract))
            {
                if (Entity.P_IsNewImportContract.Equals(false))
                {
                    if (dbProject.P_CalcContractEnd.HasValue && dbProject.P_CalcContractStart.HasValue)
                    {
                        m_daStart = (DateTime)dbProject.P_CalcContractStart;
                        this.m_tsEffort = ((DateTime)dbProject.P_CalcContractEnd) - ((DateTime)dbProject.P_CalcContractStart);
                    }
                    else
                    {
                        bUseStartAndEnd = true;
                    }
                }
                else
                {
                    bUseStartAndEnd = true;
                }
            }
            else if (DisplayState.Equals(enDisplayStates.Planning))
            {
                if (Entity.P_IsNewImportPlanning.Equals(false))
                {
                    if (dbProject.P_CalcPlanningEnd.HasValue && dbProject.P_CalcPlanningStart.HasValue)
                    {
                        m_daStart = (DateTime)dbProject.P_CalcPlanningStart;
                        this.m_tsEffort = ((DateTime)dbProject.P_CalcPlanningEnd) - ((DateTime)dbProject.P_CalcPlanningStart);
                    }
                    else
                    {
                        bUseStartAndEnd = true;
                    }
                }
                else
                {
                    bUseStartAndEnd = true;
                }
            }
            else
            {
                bUseStartAndEnd = true;
            }
            if (bUseStartAndEnd == true)
            {
                this.m_tsEffort = dbProject.P_End - dbProject.P_Start;
            }
        }
    }
}
