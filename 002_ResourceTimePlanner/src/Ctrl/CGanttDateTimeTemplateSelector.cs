/*
 * Picks the data template for a Gantt row from the type of view model wrapped in a DlhSoft Task
 * item. Sections and projects whose start is still the default DateTime get the empty template,
 * and tasks always get the task template. Items whose content is the project start or end
 * milestone name get the milestone template. Anything else, including null, returns null and so
 * falls back to the default.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DlhSoft.Windows.Data;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Properties;

namespace ResourceTimePlanner.Ctrl
{
    public class CGanttDateTimeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NoItemTemplate { get; set; }
        public DataTemplate ProjectTemplate { get; set; }
        public DataTemplate SectionTemplate { get; set; }
        public DataTemplate TaskTemplate { get; set; }
        public DataTemplate StartEndMSTemplate { get; set; }        

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if ((item != null) && (item is Task))
            {
                if (((Entity)item).Item is SectionViewGanttViewModel)
                {
                    DateTime dateTime = ((SectionViewGanttViewModel)((Entity)item).Item).Start;

                    // Year 1 is the year of default(DateTime), so an unset start shows
                    // NoItemTemplate instead of a section bar.
                    if (dateTime.Year == 1)
                        return NoItemTemplate;
                    else
                        return SectionTemplate;
                }                    
            }

            if ((item != null) && (item is Task))
            {
                if (((Entity)item).Item is TaskViewGanttViewModel)                
                    return TaskTemplate;
            }

            if ((item != null) && (item is Task))
            {
                if (((Entity)item).Item is ProjectViewGanttViewModel)
                {
                    DateTime dateTime = ((ProjectViewGanttViewModel)((Entity)item).Item).Start;

                    if (dateTime.Year == 1)
                        return NoItemTemplate;
                    else
                        return ProjectTemplate;
                }
            }

            if ((item != null) && (item is Task))
            {
                // Only items that matched none of the cases above get here; the cast expects every
                // remaining wrapped item to derive from ItemBaseGanttViewModel and throws
                // otherwise.
                ItemBaseGanttViewModel ibgvm = (ItemBaseGanttViewModel)((Entity)item).Item;

                if (ibgvm.Content.Equals(Resources.ProjectStartMilestoneName) ||
                    ibgvm.Content.Equals(Resources.ProjectEndMilestoneName))
                {
                    return StartEndMSTemplate;
                }
            }

            return null;
        }
    }
}
