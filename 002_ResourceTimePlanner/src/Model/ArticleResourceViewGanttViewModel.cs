using DlhSoft.Windows.Data;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// Gantt resource item for an article, showing the name as content.
    /// </summary>
    public class ArticleResourceViewGanttViewModel : ResourceItem
    {
        public tbl_ArticleResources Entity { get; set; }

        public ArticleResourceViewGanttViewModel(tbl_ArticleResources dbAr)
        {
            this.Content = dbAr.AR_Name;
            this.Entity = dbAr;
        }
    }
}
