/*
 * Wraps a machine row as a resource item for the Gantt view, showing its MR_Name as content and
 * keeping the row in Entity.
 */
using System.Windows;
using DlhSoft.Windows.Data;
using System.Windows.Controls;
using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner.Model
{
    public class MachineResourceGanttViewModel : ResourceItem
    {
        #region Properties

        public tbl_MachineResources Entity { get; set; }

        #endregion

        public MachineResourceGanttViewModel(tbl_MachineResources dbMr)
        {
            this.Content = dbMr.MR_Name;

            this.Entity = dbMr;
        }
    }
}
