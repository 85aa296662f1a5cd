using DlhSoft.Windows.Data;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// Gantt resource item for an employee, showing the name as content.
    /// </summary>
    public class HumanResourceViewGanttViewModel : ResourceItem
    {
        public tbl_HumanResources Entity { get; set; }

        public HumanResourceViewGanttViewModel(tbl_HumanResources dbHr)
        {
            this.Content = dbHr.HR_Name;
            this.Entity = dbHr;
        }
    }
}
