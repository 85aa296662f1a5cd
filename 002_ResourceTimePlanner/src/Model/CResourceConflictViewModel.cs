/*
 * Holds one resource conflict row for display: the resource, a conflict label, the time span and
 * text fields about the affected task, all built from a TaskViewModel.
 */
using System;

using System.Windows;

using System.Runtime.CompilerServices;
using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner.Model
{
    public class CResourceConflictViewModel : global::Utils.WPF.CViewModelBase
    {
        public ResourceModelBase Resource { get; set; }

        public String Conflict { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public String Project { get; set; }
        
        public String Section { get; set; }

        public String Task { get; set; }

        public String Customer { get; set; }

        public String TaskState { get; set; }
        
        public long ProjectID { get; set;}

        public long TaskId = -1;

        /// <summary>
        /// Text fields are formatted as a name followed by a number in brackets. The constructor
        /// reads the task's section and project through m_dbTask, so that navigation must be
        /// loaded.
        /// </summary>
        public CResourceConflictViewModel(ResourceModelBase resource, String strConflict, TaskViewModel taskVm, DateTime start, DateTime end)
        {
            Resource = resource;
            Conflict = strConflict;
            Customer = taskVm.ProjectCustomer;
            Project = taskVm.ProjectName + "( " + taskVm.m_dbTask.tbl_Sections.tbl_Project.P_ProjectNumber + ")";
            Section = taskVm.m_dbTask.tbl_Sections.S_Name + "(" + taskVm.m_dbTask.tbl_Sections.S_SectionNumber + ")";
            Task = taskVm.TaskName + "(" + taskVm.TaskNumber + ")";
            Start = start;
            End = end;
            TaskState = taskVm.TaskStateString; 
            TaskId = taskVm.m_dbTask.T_ID;
        }

        /// <summary>
        /// Two rows are equal when task id, resource, label and task state match. Start and End are
        /// ignored, so two double bookings of the same task on one resource compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is CResourceConflictViewModel))
            {
                return false;
            }
            CResourceConflictViewModel conflict = obj as CResourceConflictViewModel;
            if (conflict.TaskId.Equals(this.TaskId)
                && this.Resource.Equals(conflict.Resource)
                && this.Conflict.Equals(conflict.Conflict)
                && this.TaskState.Equals(conflict.TaskState))
            {
                return true;
            }
            return false;
        }
    }
}
