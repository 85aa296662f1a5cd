using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using ResourceTimePlanner.Model;

namespace ResourceTimePlanner.Threads.Data
{
    /// <summary>
    /// Delivers the data the settings dialog loads in its background worker.
    /// </summary>
    public class InitSettingsData
    {
        /// <summary>
        /// Whether the database could be reached; otherwise ErrorMsg tells why and the lists stay null.
        /// </summary>
        public bool IsConfigured { get; set; }
        public string ErrorMsg { get; set; }

        public ObservableCollection<tbl_Shifts> PossibleShifts { get; set; }
        public tbl_Shifts ConfiguredShift { get; set; }
        public ObservableCollection<ShiftViewModel> DeletedShifts { get; set; }

        public ObservableCollection<tbl_Departments> AvailableDepartments { get; set; }
        public ObservableCollection<string> AvailableTaskNames { get; set; }
        public ObservableCollection<TaskDepartmentMappingViewModel> TaskDepartmentMappings { get; set; }
        public ObservableCollection<tbl_UserGroups> AvailableUserGroups { get; set; }
        public ObservableCollection<tbl_ProjectTypeFilters> ProjectFilters { get; set; }
        public ObservableCollection<tbl_UserLog> LogMessages { get; set; }

        /// <summary>
        /// The hidden items, offered to be shown again.
        /// </summary>
        public ObservableCollection<HumanResourceViewModel> HiddenEmployees { get; set; }
        public ObservableCollection<MachineResourceViewModel> HiddenMachines { get; set; }
        public ObservableCollection<ArticleResourceViewModel> HiddenArticles { get; set; }
        public ObservableCollection<DepartmentViewModel> HiddenDepartments { get; set; }
        public ObservableCollection<ProjectViewModel> HiddenProjects { get; set; }
        public ObservableCollection<SectionViewModel> HiddenSections { get; set; }
        public ObservableCollection<TaskViewModel> HiddenTasks { get; set; }

        /// <summary>
        /// The stored appointment and rest colours ("#RRGGBB"); null when never saved.
        /// </summary>
        public string HolidayAppointmentsColor { get; set; }
        public string TrainingAppointmentsColor { get; set; }
        public string IllnessAppointmentsColor { get; set; }
        public string TasksRestColor { get; set; }

        public List<Color> AvailableColors { get; set; }
    }
}
