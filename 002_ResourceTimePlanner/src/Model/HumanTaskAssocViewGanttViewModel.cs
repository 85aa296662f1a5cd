using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using DlhSoft.Windows.Data;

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
