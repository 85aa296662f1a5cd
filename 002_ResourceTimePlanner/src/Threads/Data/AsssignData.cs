using ResourceTimePlanner.Model;

namespace ResourceTimePlanner.Threads.Data
{
    /// <summary>
    /// Argument and result of the worker that assigns a resource to a whole section or project.
    /// </summary>
    public class AsssignData
    {
        /// <summary>
        /// The resource to assign; the first one set is used.
        /// </summary>
        public tbl_HumanResources HrToAssign { get; set; }
        public tbl_ArticleResources ArToAssign { get; set; }
        public tbl_MachineResources MrToAssign { get; set; }

        /// <summary>
        /// The section or project row the resource was dropped on.
        /// </summary>
        public ItemBaseGanttViewModel GanttItem { get; set; }

        /// <summary>
        /// Result: whether the assignment was made and saved, and the project it changed.
        /// </summary>
        public bool IsOk { get; set; }
        public long ProjectId { get; set; }
    }
}
