/*
 * Chooses the look of tree and Gantt items from the runtime type of each item, and turns note
 * states into images. The tree style selector takes project or section styles from its properties
 * or from the main window's resources. The converter maps an enNoteState, or a number convertible
 * to one, to an image from ACResourceUtils. The Gantt selector inspects the model wrapped by a
 * DlhSoft task to pick a section, task, project or milestone template.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ResourceTimePlanner.Model;
using Telerik.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using ResourceTimePlanner.Utils;
using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Ctrl
{
    /// <summary>
    /// Verknüpft den Typ des Objektes in der CollecitonView mit dem entsprechenden Template
    /// </summary>
    public class CProjectTreeStyleSelector : StyleSelector
    {
        #region properties

        public Style ProjectViewStyle { get; set; }

        public Style SectionViewStyle { get; set; }
        #endregion
        public override Style SelectStyle(object item, DependencyObject container)
        {
            // Both properties must be set for them to be used. If either is missing, both styles
            // are looked up by key instead, so setting only one has no effect.
            if (ProjectViewStyle != null && SectionViewStyle != null)
            {
                if (item is ProjectViewModel)
                {
                    return ProjectViewStyle;
                }
                else if (item is SectionViewModel)
                {
                   return   SectionViewStyle;
                }
            }
            else
            {
                // Requires the application's main window to be a MainWindow. FindResource throws
                // if a key is not found.
                MainWindow window = (MainWindow) Application.Current.MainWindow;
                if (item is ProjectViewModel) return window.FindResource("TreeViewItemStyleProjects") as Style;
                else if (item is SectionViewModel) return window.FindResource("TreeViewItemStyleSections") as Style;
            }
            // Items of any other type get no style.
            return null;                
        }
    }

    internal class CNoteStatsValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string imgGreenPath = "/ResourceTimePlanner;component/img/Flag_Green.png";

            try
            {
                int i = 0;
                // Red is kept when the value is neither an enNoteState nor convertible to an
                // integer.
                enNoteState es = enNoteState.Red;

                if (value is enNoteState)
                {
                    es = ((enNoteState)value);
                }
                else
                {
                    try
                    {
                        i = System.Convert.ToInt32(value);
                        // The integer is cast to the enum without checking that a member with that
                        // value exists.
                        es = ((enNoteState)i);
                    }
                    catch (Exception)
                    {
                    }
                }

                object returnValue = null;
                
                try
                {
                    // A failed image lookup yields null, not the green flag.
                    returnValue = ACResourceUtils.GetImageResForNoteState(es);
                }
                catch (Exception)
                {
                    returnValue = null;
                }
                return returnValue;

            }
            catch (Exception)
            {
            }
            // Reached only when the outer block throws.
            return imgGreenPath;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion is one-way.
            return null;
        }
    }

    #region GanttTypeTemplateSelector
    internal class CGanttTypeTemplateSelector : DataTemplateSelector
    {
        #region properties

        public DataTemplate ProjectTemplate { get; set; }

        public DataTemplate SectionTemplate { get; set; }

        public DataTemplate TaskTemplate { get; set; }
        public DataTemplate StartEndMSTemplate { get; set; }

        #endregion

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Checks run in the order section, task, project, and the first match wins.
            if (item != null && item is DlhSoft.Windows.Data.Task
                    && ((DlhSoft.Windows.Data.Task)item).Item != null
                    && ((DlhSoft.Windows.Data.Task)item).Item is ResourceTimePlanner.Model.SectionViewGanttViewModel)
            {
                return SectionTemplate;
            }

            if (item != null && item is DlhSoft.Windows.Data.Task
                    && ((DlhSoft.Windows.Data.Task)item).Item != null
                    && ((DlhSoft.Windows.Data.Task)item).Item is ResourceTimePlanner.Model.TaskViewGanttViewModel)
            {
                return TaskTemplate;
            }

            if (item != null && item is DlhSoft.Windows.Data.Task
                    && ((DlhSoft.Windows.Data.Task)item).Item != null
                    && ((DlhSoft.Windows.Data.Task)item).Item is ResourceTimePlanner.Model.ProjectViewGanttViewModel)
            {
                return ProjectTemplate;
            }
            // Any other task must wrap an ItemBaseGanttViewModel with non-null Content. It gets
            // the milestone template only when its content equals one of the localized start or
            // end milestone names.
            if (item != null && item is DlhSoft.Windows.Data.Task)
            {
                ItemBaseGanttViewModel itemGantt = (ItemBaseGanttViewModel)((DlhSoft.Windows.Data.Task)item).Item;
                if (itemGantt.Content.Equals(ResourceTimePlanner.Properties.Resources.ProjectStartMilestoneName) ||
                    itemGantt.Content.Equals(ResourceTimePlanner.Properties.Resources.ProjectEndMilestoneName))
                {
                    return StartEndMSTemplate;
                }
            }
            // Non-task items and tasks matching no case get no template.
            return null;
        }
    }
    #endregion
}
