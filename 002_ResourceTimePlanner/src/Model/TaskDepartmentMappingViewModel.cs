/*
 * Wraps one task-to-department mapping row and exposes its task name and its department name. It
 * also loads view models for all rows and deletes a mapping through the shared App.DBEntities
 * context.
 */
using System;

using System.Collections.ObjectModel;
using System.Windows;


using System.Diagnostics;

namespace ResourceTimePlanner.Model
{
    public class TaskDepartmentMappingViewModel
    {

        protected tbl_TaskDepartmentMapping Entity { get; set; }

        public string DepartmentName { get; set; }
        public string TaskName { get; set; }


        public TaskDepartmentMappingViewModel(tbl_TaskDepartmentMapping dbTDMap)
        {
            Entity = dbTDMap;
            TaskName = Entity.TM_TaskName;
            DepartmentName = Entity.tbl_Departments.D_Name;

        }

        /// <summary>
        /// Enumerates the whole mapping table with no filter or order, creating one view model per
        /// row.
        /// </summary>
        public static ObservableCollection<TaskDepartmentMappingViewModel> GetTaskDepartmentMappingsVm()
        {
            ObservableCollection<TaskDepartmentMappingViewModel> liTMappings = new ObservableCollection<TaskDepartmentMappingViewModel>();
            foreach (tbl_TaskDepartmentMapping map in App.DBEntities.tbl_TaskDepartmentMapping)
            {
                liTMappings.Add(new TaskDepartmentMappingViewModel(map));
            }
            return liTMappings;
        }

        /// <summary>
        /// Deletes and commits at once. Returns false when there is no entity, or when the delete
        /// or save throws, in which case the error is traced.
        /// </summary>
        public bool Delete()
        {

            if (this.Entity == null)
            {
                return false;
            }
            try
            {

                App.DBEntities.tbl_TaskDepartmentMapping.DeleteObject(Entity);
                App.DBEntities.SaveChanges();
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
