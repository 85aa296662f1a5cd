/*
 * Wraps a machine-task association row as a Gantt assignment whose resource item is built from the
 * linked machine and carries the row's hourly and per-use costs, with zero allocation units.
 */
using DlhSoft.Windows.Data;
using ResourceTimePlanner.Model;

namespace ResourceTimePlanner.Model
{
    public class MachineTaskAssocViewGanttViewModel: AssignmentItem
    {
        public tbl_MachineTaskAssoc Entity
        {
            get;
            set;
        }

        public MachineTaskAssocViewGanttViewModel(tbl_MachineTaskAssoc dbAssoc)
        {
            var vmPD = new MachineResourceGanttViewModel(dbAssoc.tbl_MachineResources);
            vmPD.CostPerHour = dbAssoc.MTA_CostsPerHour;
            vmPD.CostPerUsage = dbAssoc.MTA_CostsPerUsage;
            this.ResourceItem = vmPD;

            Entity = dbAssoc;
            this.AllocationUnits = 0;
        }
    }
}
