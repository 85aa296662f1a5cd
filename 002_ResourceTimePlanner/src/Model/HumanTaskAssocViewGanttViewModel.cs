using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using DlhSoft.Windows.Data;

using DlhSoft.Controls;
using DlhSoft.ProjectData.GanttChart.Controls;
using DlhSoft.ProjectData.GanttChart.Controls.Automatic;
using DlhSoft.ProjectData.GanttChart.Controls.Automatic.TreeGrid;
using DlhSoft.ProjectData.GanttChart.Controls.Demo.SchedulingApp;
using DlhSoft.ProjectData.GanttChart.Controls.Demo.SchedulingApp.TreeGrid;
using DlhSoft.ProjectData.GanttChart.Controls.GraphicalView;
using DlhSoft.ProjectData.GanttChart.Controls.Helpers;
using DlhSoft.ProjectData.GanttChart.Controls.Manual;
using DlhSoft.ProjectData.GanttChart.Controls.Manual.TreeGrid;
using DlhSoft.ProjectData.GanttChart.Controls.NotificationAddIns;
using DlhSoft.ProjectData.GanttChart.Controls.ProjectDataControllers;
using DlhSoft.ProjectData.GanttChart.Controls.Templates;
using DlhSoft.ProjectData.GanttChart.Controls.TreeGrid;
using DlhSoft.ProjectData.Management.Controls;
using DlhSoft.ProjectData.Management.Controls.AddIns;
using DlhSoft.ProjectData.Management.Controls.Extended.AddIns;
using DlhSoft.ProjectData.Management.Controls.Extended.Converters;
using DlhSoft.ProjectData.Management.Controls.GraphicalView.AddIns;
using DlhSoft.ProjectData.Management.Controls.Helpers;
using DlhSoft.ProjectData.Management.Controls.ProjectDataControllers;
using DlhSoft.ProjectData.Management.Controls.Resources;
using DlhSoft.ProjectData.Management.Controls.Resources.Assignments;
using DlhSoft.ProjectData.Management.Controls.Resources.Assignments.AddIns;
using DlhSoft.ProjectData.Management.Controls.Resources.Documents;
using DlhSoft.ProjectData.Management.Controls.Resources.Documents.AddIns;
using DlhSoft.ProjectData.Management.Controls.Resources.Persons;
using DlhSoft.ProjectData.Management.Controls.Resources.Persons.AddIns;
using DlhSoft.ProjectData.Management.Controls.Resources.Persons.Converters;
using DlhSoft.ProjectData.Management.Controls.Resources.Persons.ProjectDataControllers;
using DlhSoft.ProjectData.Management.Controls.UserControls;
using DlhSoft.ProjectData.Management.Controls.UserControls.Resources;
using DlhSoft.ProjectData.Management.Controls.UserControls.Resources.Assignments;
using DlhSoft.ProjectData.Management.Controls.UserControls.Resources.Persons;
using DlhSoft.ProjectData.Management.Data.Controllers;
using DlhSoft.ProjectData.Management.Data.Controllers.AddIns.Implementations.ClientServerCommunication;
using DlhSoft.ProjectData.Management.Data.Controllers.AddIns.Implementations.ClientServerCommunication.FileBased;
using DlhSoft.ProjectData.Management.Data.Controllers.AddIns.Implementations.ClientServerCommunication.WebService;
using DlhSoft.ProjectData.Management.Data.Controllers.AddIns.Implementations.ProjectManagement;
using DlhSoft.ProjectData.Management.Data.Controllers.AddIns.Implementations.ResourceManagement;
using DlhSoft.ProjectData.Management.Data.Controllers.Base;
using DlhSoft.ProjectData.Management.Data.Controllers.UserProfile;
using DlhSoft.ProjectData.Management.Data.DataSets;
using DlhSoft.ProjectData.Management.Data.DataSets.Rows;
using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// Assignment based on HumanTaskAssoc db table with AssignmentItem interface methods for ScheduledEntryControl
    /// </summary>
    class HumanTaskAssocViewGanttViewModel : AssignmentItem
    {
        /// <summary>
        /// Entity object from database
        /// </summary>
        public tbl_HumanTaskAssoc Entity { get; set; }

        /// <summary>
        /// Wraps a tbl_HumanTaskAssoc row as a Gantt assignment. The cost per hour comes from the
        /// association row, not from the human resource itself.
        /// </summary>
        public HumanTaskAssocViewGanttViewModel(tbl_HumanTaskAssoc dbAssoc)
        {
            // A new resource view model is created for each assignment. Two assignments of the
            // same person therefore hold separate ResourceItem instances with their own costs.
            HumanResourceViewGanttViewModel humanResource = new HumanResourceViewGanttViewModel(dbAssoc.tbl_HumanResources);
            humanResource.CostPerHour = dbAssoc.HTA_CostsPerHour;
            this.ResourceItem = humanResource;
            this.Entity = dbAssoc;
            // HTA_WorkPercentage is passed on unchanged as AllocationUnits.
            this.AllocationUnits = dbAssoc.HTA_WorkPercentage;
        }
    }
}
