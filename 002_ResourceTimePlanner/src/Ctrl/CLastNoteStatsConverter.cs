/*
 * Turns a Gantt row into an image path for the state of its newest note. A DlhSoft Task is first
 * unwrapped to its item. Task, section and project view models each read their own note table,
 * ordered by creation time. The newest note's state is then mapped through
 * ACResourceUtils.GetImageForNoteState. A missing note, an unknown row type or any exception falls
 * back to the green flag path, and conversion works in one direction only.
 */
#region Imports using directives

using System;
using System.Windows.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;



using  ResourceTimePlanner.Utils;





using ResourceTimePlanner.Model;
using ResourceTimePlanner;
using ResourceTimePlanner.Utils;






using Telerik.Windows.Controls;

using ResourceTimePlanner.Model;
using ResourceTimePlanner.Utils;

#endregion

namespace ResourceTimePlanner.Ctrl
{
    public class CLastNoteStatsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This path is returned on every fallback.
            string NONE_NOTE_ICON = "/ResourceTimePlanner;component/img/Flag_Green.png";
            // Gantt rows arrive wrapped in a DlhSoft Task, so the view model is taken from its
            // Item before type checks.
            if (value is DlhSoft.Windows.Data.Task)
            {
                value = ((DlhSoft.Windows.Data.Task)value).Item;
            }

            if (!(value is ResourceTimePlanner.Model.ItemBaseGanttViewModel))
            {
                return NONE_NOTE_ICON;
            }

            // Stays 0 for an ItemBaseGanttViewModel that is none of the three handled subtypes, so
            // state 0 is mapped rather than the default icon returned.
            int colorStars = 0;
            try
            {
                ResourceTimePlanner.Model.ItemBaseGanttViewModel tItem = (ResourceTimePlanner.Model.ItemBaseGanttViewModel)value;

                if (tItem is ResourceTimePlanner.Model.TaskViewGanttViewModel)
                {
                    ResourceTimePlanner.Model.TaskViewGanttViewModel tTask = tItem as ResourceTimePlanner.Model.TaskViewGanttViewModel;

                    // Newest first, so First() yields the latest note: with notes of state 2 and
                    // then state 1 created later, state 1 is used. The query runs once for Count()
                    // and again for First().
                    var tTaskNotesOrdered = from tn in tTask.Entity.tbl_TaskNotes orderby tn.TN_NoteCreated descending select tn;
                    if (tTaskNotesOrdered.Count() == 0)
                    {
                        return NONE_NOTE_ICON;
                    }

                    colorStars = tTaskNotesOrdered.First().TN_NoteState;


                }
                else if (tItem is ResourceTimePlanner.Model.SectionViewGanttViewModel)
                {
                    ResourceTimePlanner.Model.SectionViewGanttViewModel tSection = tItem as ResourceTimePlanner.Model.SectionViewGanttViewModel;

                    // Same newest-first rule as for tasks, applied to section notes.
                    var tSectionNotesOrdered = from n in tSection.Entity.tbl_SectionNotes orderby n.SN_NoteCreated descending select n;
                    if (tSectionNotesOrdered.Count() == 0)
                    {
                        return NONE_NOTE_ICON;
                    }



                    colorStars = tSectionNotesOrdered.First().SN_NoteState;


                }
                else if (tItem is ResourceTimePlanner.Model.ProjectViewGanttViewModel)
                {
                    ResourceTimePlanner.Model.ProjectViewGanttViewModel tProjekt = tItem as ResourceTimePlanner.Model.ProjectViewGanttViewModel;

                    // Same newest-first rule, applied to project notes.
                    var tProjektNotesOrdered = from n in tProjekt.Entity.tbl_ProjectNotes orderby n.PN_NoteCreated descending select n;
                    if (tProjektNotesOrdered.Count() == 0)
                    {
                        return NONE_NOTE_ICON;
                    }

                    colorStars = tProjektNotesOrdered.First().PN_NoteState;


                }



                string tImagePath = NONE_NOTE_ICON;

                // A failure in the state-to-image mapping only swaps in the default icon and is
                // not logged, unlike the outer catch.
                try
                {
                    tImagePath = ResourceTimePlanner.Utils.ACResourceUtils.GetImageForNoteState((enNoteState)colorStars);
                }
                catch (Exception)
                {
                    tImagePath = NONE_NOTE_ICON;
                }


                return tImagePath;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceError((e.ToString()));
                return NONE_NOTE_ICON;
            }
        }

        /// <summary>
        /// Returns null; the converter supports no conversion back from an image path.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
