using System.Collections.ObjectModel;
using ResourceTimePlanner.Model;

namespace ResourceTimePlanner.Threads.Data
{
    /// <summary>
    /// Delivers the data for the auto mapping thread
    /// </summary>
    public class AutoMappingData
    {
        /// <summary>
        /// Task names that are to be mapped to departments.
        /// </summary>
        public ObservableCollection<string> TaskNames;
        /// <summary>
        /// Existing task-to-department mappings used for the matching.
        /// </summary>
        public ObservableCollection<TaskDepartmentMappingViewModel> Mappings;
    }
}
