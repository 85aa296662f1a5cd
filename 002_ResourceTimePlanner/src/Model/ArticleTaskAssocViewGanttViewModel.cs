using DlhSoft.Windows.Data;


namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// view model class for the gantt chart so it can create job assignments (ASSOCS --> human resources)
    /// </summary>
    class ArticleTaskAssocViewGanttViewModel : AssignmentItem
    {
        public tbl_ArticleTaskAssoc Entity { get; set; }

        public ArticleTaskAssocViewGanttViewModel(tbl_ArticleTaskAssoc dbAssoc) {

            ArticleResourceViewGanttViewModel resourceViewModel = new ArticleResourceViewGanttViewModel(dbAssoc.tbl_ArticleResources);
            resourceViewModel.CostPerUsage = dbAssoc.ATA_CostsPerUsage;
            // The assignment has no allocation units; the resource cost per usage comes from the
            // association row.
            this.AllocationUnits = 0;
            ResourceItem = resourceViewModel;
            Entity = dbAssoc;

        }

    }
}
