/*
 * Supports the main window's project tree, the Gantt chart's timeline range, and the article and
 * dependency context menus. Project tree items are filtered by a predicate built from the search
 * box, two filter combos and a hidden-projects checkbox. The two scope date pickers and the
 * chart's timeline page keep each other in step, and the refresh button rebuilds the view from the
 * pickers after resetting the shared data context. The article, dependency and property handlers
 * read or change entities through the shared App.DBEntities context, save at once, and then reload
 * or patch the bound lists.
 */
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using ResourceTimePlanner.Ctrl;
using ResourceTimePlanner.Dlg;
using ResourceTimePlanner.Model;
using Microsoft.Win32;
using ResourceTimePlanner.Logging;
using DlhSoft.Windows.Data;
using System.Collections.Generic;
using LicenseXmlHandler;
using FormFlashLibrary;
using ResourceTimePlanner.Reports;
using DlhSoft.Windows.Controls;
using System.Threading.Tasks;
using Utils;
using System.ComponentModel;
using RadWrapper;
using System.Windows.Threading;


namespace ResourceTimePlanner
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Filter predicate for the project tree. Items that are not ProjectViewModel, such as
        /// sections, always pass. A project is kept only if it survives each active check in turn:
        /// search text, project type, responsible person and the hidden-projects checkbox. Any
        /// exception is traced and the item stays visible.
        /// </summary>
        public bool ProjectTreeFilterCallback(object item)
        {
            if (!(item is ProjectViewModel))
                return true;
            ProjectViewModel hModel = item as ProjectViewModel;

            if (hModel == null)
                return true;

            try
            {
                var strFilterString = TextBoxProjectSearch.Text;

                // Name and note are matched ignoring case, but number and section names are
                // matched with case. For example, "hall" matches the name "Main Hall" but not a
                // section named "Hall A".
                if (!string.IsNullOrEmpty(strFilterString))
                {
                    var bFilterProject = hModel.ProjectName.ToLower().Contains(strFilterString.ToLower()) || hModel.ProjectNote.ToLower().Contains(strFilterString.ToLower()) || hModel.ProjectNumber.Contains(strFilterString) || hModel.Entity.tbl_Sections.Any(s => s.S_Name.Contains(strFilterString));

                    if (!bFilterProject)
                        return false;
                }

                // A dummy record in the combo means no type filter. Any other selection rejects
                // projects that have no type or a different type ID.
                if (cbxProjectFilters.SelectedItem != null)
                {
                    var hModelFilter = cbxProjectFilters.SelectedItem as ProjectFiltersViewModel;

                    if (!hModelFilter.IsDummyRecord)
                    {
                        if (hModel.Entity.P_ProjectType_ID == null || !hModel.Entity.P_ProjectType_ID.Value.Equals(hModelFilter.Entity.PTF_ID))
                            return false;
                    }
                }

                // The responsible-person filter works the same way: a dummy record passes
                // everything, and a real person rejects projects with no responsible person or a
                // different HR_ID.
                if(cbxProjectResponsibleHr.SelectedItem != null)
                {
                    var hModelFilter = cbxProjectResponsibleHr.SelectedItem as HumanResourceViewModel;

                    if (!hModelFilter.IsDummyRecord)
                    {
                        if (hModel.Entity.P_FK_ResponsibleHR_ID == null || !hModel.Entity.P_FK_ResponsibleHR_ID.Value.Equals(hModelFilter.Entity.HR_ID))
                            return false;
                    }
                }

                // Completed projects are shown only when the checkbox is checked. Both the
                // unchecked and the indeterminate (null) state hide them.
                if (chxShowHiddenProjectsFilter.IsChecked == null || chxShowHiddenProjectsFilter.IsChecked.Value.Equals(false))
                {
                    if (hModel.IsCompleted)
                        return false;
                }                
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
            }
            return true;
        }



        /// <summary>
        /// Enter in the search box runs the same search as the search button. The button handler is
        /// called with null sender and args.
        /// </summary>
        private void TextBoxProjectSearch_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
                return;
            
            btnSearchProject_Click(null, null);
        }



        /// <summary>
        /// Copies the chart's new timeline page back into the scope pickers. A picker is written
        /// only when its value differs, which avoids setting SelectedDate again to the same value.
        /// </summary>
        private void ganttChartTaskListView_TimelinePageChanged(object sender, TimelinePageChangedEventArgs e)
        {
            DateTime dtmNewStart = e.NewTimelinePageStart;
            DateTime dtmNewFinish = e.NewTimelinePageFinish;

            if (radDatePickerScopeStart.SelectedDate == null || !dtmNewStart.Equals(radDatePickerScopeStart.SelectedDate.Value))
                radDatePickerScopeStart.SelectedDate = dtmNewStart;

            if (radDatePickerScopeStart.SelectedDate == null || !dtmNewFinish.Equals(radDatePickerScopeStart.SelectedDate.Value))
            {
                // The page finish is exclusive, so a finish at 00:00 of a day is shown in the end
                // picker as the previous day. That previous day is the last day visible on the
                // page.
                if (dtmNewFinish.Hour.Equals(0) && dtmNewFinish.Minute.Equals(0))    // Oor de druk gesubtraheerd zodat Datum Tot displayed wordt
                    dtmNewFinish = dtmNewFinish.AddDays(-1);

                radDatePickerScopeEnd.SelectedDate = dtmNewFinish;
            }
        }

        /// <summary>
        /// Rebuilds the chart and tree for the range in the pickers. With an empty picker, the
        /// range falls back to one month before or after now. The end date is cut to its date part
        /// and extended by one day, so the end day is fully included. For example, start day 3 and
        /// end day 10 give a page from day 3 to day 11 at 00:00. If start equals end (day 5), the
        /// end first moves to day 6, giving a page from day 5 to day 7.
        /// </summary>
        public void btnZoomRefresh_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Added, because of error in chart
            if (radDatePickerScopeEnd.SelectedDate != null && radDatePickerScopeStart.SelectedDate.Equals(radDatePickerScopeEnd.SelectedDate))
                radDatePickerScopeEnd.SelectedDate = radDatePickerScopeEnd.SelectedDate.Value.AddDays(1);

            DateTime dtmStart = new DateTime();
            DateTime dtmEnd = new DateTime();

            dtmStart = DateTime.Now.AddMonths(-1);
            dtmEnd = DateTime.Now.AddMonths(1);


            // The start keeps its time of day, unlike the end, which is cut to its date part.
            if (radDatePickerScopeStart.SelectedDate != null)
                dtmStart = radDatePickerScopeStart.SelectedDate.Value;

            if (radDatePickerScopeEnd.SelectedDate != null)
                dtmEnd = radDatePickerScopeEnd.SelectedDate.Value.Date;

            DateTime dtmTimelineStart = dtmStart;
            DateTime dtmTimeLineEnd = dtmEnd.AddDays(1);

            ganttChartTaskListView.SetTimelinePage(dtmTimelineStart, dtmTimeLineEnd);
            ganttChartTaskListView.SetTimelinePage(dtmTimelineStart, dtmTimeLineEnd); // Damit auch der kurze Balken dargestellt wird

            // The selected project or section is captured so RefreshWindow can select it again
            // after reloading. GetType().Equals requires the exact type, so a subclass would not
            // match.
            long? lProjectID = null, lSectionID = null;

            object selectedTreeItem = treeViewProjects.SelectedItem;

            if (selectedTreeItem != null)
            {
                if (selectedTreeItem.GetType().Equals(typeof(ProjectViewModel)))
                {
                    lProjectID = ((ProjectViewModel)selectedTreeItem).Entity.P_ID;
                }
                else if (selectedTreeItem.GetType().Equals(typeof(SectionViewModel)))
                {
                    lProjectID = ((SectionViewModel)selectedTreeItem).Project.P_ID;
                    lSectionID = ((SectionViewModel)selectedTreeItem).S_ID;
                }
            }

            // The save-required state is cleared before the data context is replaced.
            SetSaveRequired(false);
             
            try
            {
                // If the context reset fails, the error is only traced and RefreshWindow still
                // runs.
                App.ResetContext(ConfigurationManager.ConnectionStrings["NorlaRixResourceTimePlannerEntities"].ConnectionString);
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
            }

            RefreshWindow(true, lProjectID, lSectionID, true);

            Mouse.OverrideCursor = null;
        }


        /// <summary>
        /// Runs when the start picker loses focus. If the picker is showing its error tooltip, both
        /// pickers are reset to the chart's current page. Otherwise an end that is not after the
        /// start is pushed to start plus the page duration. For example, with a 14-day page, start
        /// day 20 and end day 18 give an end of day 34. A null end also gets set here, because
        /// comparing against null yields false.
        /// </summary>
        private void radDatePickerScopeStart_LostFocus(object sender, RoutedEventArgs e)
        {
            if (radDatePickerScopeStart.SelectedDate == null)
                return;

            // The error state is detected by comparing the shown tooltip with the picker's error
            // tooltip content.
            if (radDatePickerScopeStart.TooltipContent.Equals(radDatePickerScopeStart.ErrorTooltipContent))
            {
                radDatePickerScopeStart.SelectedDate = ganttChartTaskListView.TimelinePageStart;
                radDatePickerScopeStart.DateTimeText = radDatePickerScopeStart.SelectedDate.Value.ToShortDateString();

                radDatePickerScopeEnd.SelectedDate = ganttChartTaskListView.TimelinePageFinish;
                radDatePickerScopeEnd.DateTimeText = radDatePickerScopeEnd.SelectedDate.Value.ToShortDateString();
            }
            else
            {
                if (radDatePickerScopeEnd.SelectedDate > radDatePickerScopeStart.SelectedDate)
                    return;

                radDatePickerScopeEnd.SelectedDate = radDatePickerScopeStart.SelectedDate.Value.Add(ganttChartTaskListView.TimelinePageDuration); ;
                radDatePickerScopeEnd.DateTimeText = radDatePickerScopeEnd.SelectedDate.Value.ToShortDateString();
            }
        }

        /// <summary>
        /// Mirrors the start handler for the end picker. On error, only the end is reset to the
        /// page finish. Otherwise, when the start is on or after the end, the start is moved back
        /// by the page duration. For example, with a 14-day page and end day 10, the start becomes
        /// day -4 relative to the same month, that is, 14 days earlier.
        /// </summary>
        private void radDatePickerScopeEnd_LostFocus(object sender, RoutedEventArgs e)
        {
            if (radDatePickerScopeEnd.SelectedDate == null)
                return;

            if (radDatePickerScopeEnd.TooltipContent.Equals(radDatePickerScopeEnd.ErrorTooltipContent))
            {
                radDatePickerScopeEnd.SelectedDate = ganttChartTaskListView.TimelinePageFinish;
                radDatePickerScopeEnd.DateTimeText = radDatePickerScopeEnd.SelectedDate.Value.ToShortDateString();
            }
            else
            {
                if (radDatePickerScopeStart.SelectedDate == null)
                    return;

                if (radDatePickerScopeStart.SelectedDate.Value >= radDatePickerScopeEnd.SelectedDate.Value)
                {
                    radDatePickerScopeStart.SelectedDate = radDatePickerScopeEnd.SelectedDate.Value.Subtract(ganttChartTaskListView.TimelinePageDuration);
                    radDatePickerScopeStart.DateTimeText = radDatePickerScopeStart.SelectedDate.Value.ToShortDateString();
                }
            }
        }


        private void btnAllProjects_Click(object sender, RoutedEventArgs e)
        {
            // The busy indicator covers both queries. It is cleared after the try block, so a
            // traced error still clears it.
            busyIndicator.IsBusy = true;

            try
            {
                // This refresh passes no project and uses the Proposal state with the current date
                // range, so all projects are loaded. The tree is then requeried with every filter
                // left null and bound unfiltered; a null result keeps the old tree.
                new CGanttChartAsynchDataQuery(ganttChartTaskListView, null, enDisplayStates.Proposal)
                {
                    // The date filters come straight from the pickers and may be null. The
                    // expired-modification flags come from the user settings.
                    FilterStart = radDatePickerScopeStart.SelectedDate,
                    FilterEnd = radDatePickerScopeEnd.SelectedDate,
                    DisplayState = AppDisplayState,
                    CurrentLogin = CurrentUserLogin,
                    IsImportSystem = IsImportSystem,
                    AllowExpiredTaskModification = Properties.Settings.Default.AllowExpiredTaskModification,
                    AllowExpiredProjectModification = Properties.Settings.Default.AllowExpiredProjectModification
                }.RefreshTaskList();

                ObservableCollection<ProjectViewModel> lvProjects = RequeryProjectTree(null, null, null, null, AppDisplayState, CurrentUserLogin, null, IsImportSystem);
                if (lvProjects != null)
                    treeViewProjects.ItemsSource = lvProjects;
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
            }

            busyIndicator.IsBusy = false;
        }

        private void MenuItemInfo_Click(object sender, RoutedEventArgs e)
        {
            // The About dialog is shown modally and owned by the main window.
            AboutDlg dlg = new AboutDlg();

            dlg.Owner = this;
            dlg.ShowDialog();
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            // There is nothing to export when the chart has no tasks. Cancelling the save dialog
            // also returns without writing.
            if (ganttChartTaskListView.TaskManager.Tasks.Count == 0)
                return;

            SaveFileDialog dlgSaveFile = new SaveFileDialog()
            {
                Title = Properties.Resources.ExportGanttDialogTitle,
                Filter = Properties.Resources.FileFilterPng
            };

            if (dlgSaveFile.ShowDialog() != true)
                return;

            try
            {
                // The chart is rendered to a bitmap and written to the chosen file as a
                // single-frame PNG. Errors are only traced, so the user gets no message.
                BitmapSource bitmapSourceDocument = ganttChartTaskListView.GetExportBitmapSource();

                using (Stream stream = dlgSaveFile.OpenFile())
                {
                    PngBitmapEncoder pngBitmapEncoder = new PngBitmapEncoder();
                    pngBitmapEncoder.Frames.Add(BitmapFrame.Create(bitmapSourceDocument));
                    pngBitmapEncoder.Save(stream);
                    stream.Close();
                }
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
            }
        }

        private void MenuItemShifts_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ConfigureShiftsDlg dlg = new ConfigureShiftsDlg();
                dlg.CurrentUserLogin = CurrentUserLogin;
                dlg.Owner = this;
                // StoreWins reloads every shift entity from the database before the dialog opens.
                // This overwrites any local changes to shifts held in the shared context.
                App.DBEntities.Refresh(RefreshMode.StoreWins, App.DBEntities.tbl_Shifts);
                dlg.ShowDialog();
            }
            catch(Exception err)
            {
                Trace.TraceError(err.ToString());
            }
        }

        private void RadDocking_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Leaving the event unhandled lets the docking control's context menu open and keep
            // routing. The pane group and pane handlers below do the same.
            e.Handled =  false;
        }

        private void RadPaneGroup_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            e.Handled = false;
        }

        private void RadPane_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            e.Handled = false;
        }

        private void MenuItemShowArticles_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's Tag carries the article's database ID. Convert.ToInt64 accepts a
            // number or a numeric string, and a bad Tag throws, which is traced.
            if (!(sender is MenuItem))
                return;

            MenuItem menuItem = (MenuItem)sender;

            try
            {
                long lArtID = Convert.ToInt64(menuItem.Tag);

                ShowArticle(lArtID);
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
            }
        }

        /// <summary>
        /// Opens the edit dialog for one article. Returns false when no row has the ID or when any
        /// error occurs. Returns true after the dialog closes, whatever the dialog result. Count
        /// and First each run a separate query.
        /// </summary>
        public bool ShowArticle(long lArtDbId)
        {
            try
            {
                
                var PTFRecord = from p in App.DBEntities.tbl_ArticleResources
                                where p.AR_ID == lArtDbId
                                select p;

                if (PTFRecord.Count() == 0)
                {
                    return false;
                }

                tbl_ArticleResources myptt = PTFRecord.First();

                // The dialog edits a view model that wraps the tracked entity, not a detached copy
                // of the row.
                ArticleResourceViewModel objArtVmodel = new ArticleResourceViewModel(myptt);


                AddArticleDlg aptaDlg = new AddArticleDlg();
                aptaDlg.DataContext = objArtVmodel;
                aptaDlg.CurrentUserLogin = CurrentUserLogin;
                aptaDlg.Owner = this;

                aptaDlg.ShowDialog();

                return true;
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());

                return false;
            }
        }

        private void MenuItemDeleteArticles_Click(object sender, RoutedEventArgs e)
        {
            // Only Cancel aborts. OK, and any other result, goes on to delete.
            var result = RadMessageBox.Show(this, Properties.Resources.ArticleDeleteQuestion, Properties.Resources.DeleteQuestionHeader, MessageBoxButton.OKCancel, MessageBoxImage.Question);

            if (result == MessageBoxResult.Cancel)
                return;

            try
            {
                var db = App.DBEntities;

                MenuItem item = (MenuItem)sender;
                // Here the Tag must hold a boxed long; any other type throws at the unboxing cast.
                // First throws when no row matches. Both cases end up in the catch.
                var id = (long)item.Tag;

                tbl_ArticleResources Arti = db.tbl_ArticleResources.Where("it.AR_ID = @id", new ObjectParameter("id", id)).First();

                if (Arti == null)
                    return;
                
                // Number and name are read before the delete so the action log entry can still
                // name the article.
                string strResourceNumber = Arti.AR_Number;
                string strResourceName = Arti.AR_Name;

                db.tbl_ArticleResources.DeleteObject(Arti);

                // SaveChanges commits the delete, together with any other pending changes in the
                // shared context.
                db.SaveChanges();


                CUserActionDbLogger.LogActionStat(enLogTypes.TypeDeleteArticle, CurrentUserLogin, strResourceNumber + " - " + strResourceName);

                // The visible articles are reloaded after the delete, so the removed article no
                // longer appears.
                ListBoxArticles.ItemsSource = ArticleResourceViewModel.GetArticles(true, db);
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
            }
        }

        private void MenuItemHideArticle_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the delete handler, this menu item's Tag holds the article entity itself
            // rather than its ID.
            MenuItem m = sender as MenuItem;
            if (m == null)
                return;

            tbl_ArticleResources Part = m.Tag as tbl_ArticleResources;
            if (Part == null)
                return;


            string strQuestion = Properties.Resources.ArticleHideQuestion;
            strQuestion = string.Format(strQuestion, Part.AR_Name);

            // Only No aborts, so the article is hidden on Yes or any other result.
            var result = RadMessageBox.Show(this, strQuestion, Properties.Resources.Question, MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.No)
                return;

            try
            {
                // Hiding only clears the visibility flag. The row stays in the database and is
                // logged as a modification rather than a delete.
                Part.AR_IsVisible = false;

                App.DBEntities.SaveChanges();

                string strResource = Part.AR_Number + " - " + Part.AR_Name;
                CUserActionDbLogger.LogActionStat(enLogTypes.TypeModifyArticle, CurrentUserLogin, strResource);


                // The hidden article is removed from the bound collection in place, instead of
                // reloading the list from the database.
                ObservableCollection<tbl_ArticleResources> collArtRes = ListBoxArticles.ItemsSource as ObservableCollection<tbl_ArticleResources>;
                if (collArtRes != null)
                    collArtRes.Remove(Part);

                ListBoxArticles.ItemsSource = collArtRes;
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
            }
        }

        private void ListBoxArticles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The handler is wired to list items, so sender is the ListBoxItem and its Content is
            // the article entity.
            if (!(sender is ListBoxItem))
                return;

            ListBoxItem item = sender as ListBoxItem;

            try
            {
                tbl_ArticleResources Part = item.Content as tbl_ArticleResources;

                if (Part == null)
                    return;

                // Double-click opens the same edit dialog as the article menu. The list is not
                // reloaded afterwards, so it shows whatever the edited entity now holds.
                ArticleResourceViewModel PrtMModel = new ArticleResourceViewModel(Part);

                AddArticleDlg cpdlg = new AddArticleDlg();
                cpdlg.DataContext = PrtMModel;
                cpdlg.CurrentUserLogin = CurrentUserLogin;
                cpdlg.Owner = this;
                cpdlg.ShowDialog();
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
            }
        }


        /// <summary>
        /// Opens an empty article dialog. The visible article list is reloaded only when the dialog
        /// returns true. If opening the dialog throws, the handler stops without reloading.
        /// </summary>
        private void MenuItemArticle_Click(object sender, RoutedEventArgs e)
        {
            bool bNewArtAdded = false;

            try
            {

                AddArticleDlg cpdlg = new AddArticleDlg();
                cpdlg.Owner = this;
                cpdlg.CurrentUserLogin = CurrentUserLogin;
                cpdlg.ShowDialog();

                bNewArtAdded = cpdlg.DialogResult.HasValue && cpdlg.DialogResult.Value;
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
                return;
            }
            if (!bNewArtAdded)
                return;

            try
            {
                var db = App.DBEntities;

                ListBoxArticles.ItemsSource = ArticleResourceViewModel.GetArticles(true, db);
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
            }
        }

        private void MenuItemDependencyDelete_Click(object sender, RoutedEventArgs e)
        {
            // The clicked element's DataContext decides the action. A Panel with no DataContext
            // passes this check, but it is not a Predecessor, so nothing happens.
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (element == null)
                return;

            object dataItem = element.DataContext;
            if (!(element is Panel) && dataItem == null)
                return;

            if (dataItem is Predecessor)
            {
                // Ask for confirmation.
                try
                {
                    Predecessor p = (Predecessor)dataItem;
                    // The chart predecessor wraps a PredecessorItem, and that item's Tag holds the
                    // database link row (tbl_TaskParents). The Tag may be null for a link that has
                    // not yet been stored.
                    PredecessorItem item = (PredecessorItem)((Entity)p).Item;
                    tbl_TaskParents t = (tbl_TaskParents)item.Tag;

                    TaskViewGanttViewModel tVmodelParent = (TaskViewGanttViewModel)((Entity)p.ParentTask).Item;
                    TaskViewGanttViewModel tVmodel = (TaskViewGanttViewModel)((Entity)p.Task).Item;

                    // If either end of the dependency is a read-only bar, deletion is refused with
                    // an error message before any confirmation is asked.
                    if( ChartViewBase.GetIsBarReadOnly(tVmodelParent) || ChartViewBase.GetIsBarReadOnly(tVmodel) )
                    {
                        RadMessageBox.Show(this, Properties.Resources.DependencyDeleteReadOnly, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);

                        return;
                    }

                    var result = RadMessageBox.Show(this, Properties.Resources.PredecessorDeleteQuestion, Properties.Resources.DeleteQuestionHeader, MessageBoxButton.OKCancel, MessageBoxImage.Question);

                    if (result == MessageBoxResult.Cancel)
                        return;


                    // The database row is deleted and saved only when one exists. The
                    // save-required state is cleared because the change is already stored.
                    if (t != null)
                    {
                        App.DBEntities.DeleteObject(t);
                        App.DBEntities.SaveChanges();

                        SetSaveRequired(false);
                    }

                    // The link is removed from the parent view model's predecessors in both cases,
                    // so the chart no longer draws it.
                    tVmodelParent.Predecessors.Remove(item);
                }
                catch (Exception err)
                {
                    Trace.TraceError(err.ToString());
                }
            }
        }


        private void MenuItemTaskProperties_Click(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (element == null)
                return;

            object dataItem = element.DataContext;
            if (!(element is Panel) && dataItem == null)
                return;

            // Only a clicked element whose data context is a chart Task is handled.
            DlhSoft.Windows.Data.Task t = dataItem as DlhSoft.Windows.Data.Task;
            if (t == null)
                return;

            // Properties are dispatched by the type of the task's item. A task passes its view
            // model, a section passes its ID and a project passes its P_ID. Any other item type
            // does nothing.
            if (t.Item is TaskViewGanttViewModel)
            {
                TaskViewGanttViewModel tVmodel = (TaskViewGanttViewModel)t.Item;

                ShowTaskProperties(tVmodel);  
            }
            else if (t.Item is SectionViewGanttViewModel)
            {
                SectionViewGanttViewModel sVmodel = (SectionViewGanttViewModel)t.Item;

                ShowSectionProperties(sVmodel.ID);   
            }
            else if (t.Item is ProjectViewGanttViewModel)
            {
                ProjectViewGanttViewModel pVmodel = (ProjectViewGanttViewModel)t.Item;

                ShowProjectProperties(pVmodel.Entity.P_ID);  
            }
        }

        private void MenuItemTaskPropertiesItemsList_Click(object sender, RoutedEventArgs e)
        {
            // Does the same dispatch as MenuItemTaskProperties_Click, but for the item selected in
            // the chart's task list instead of the clicked element.
            if (ganttChartTaskListView.SelectedItem == null)
                return;

            object selectedItem = ganttChartTaskListView.SelectedItem;

            if (selectedItem is TaskViewGanttViewModel)
            {
                TaskViewGanttViewModel tVmodel = (TaskViewGanttViewModel)selectedItem;

                ShowTaskProperties(tVmodel);
                return;
            }
            else if (selectedItem is SectionViewGanttViewModel)
            {
                SectionViewGanttViewModel sVmodel = (SectionViewGanttViewModel)selectedItem;

                ShowSectionProperties(sVmodel.ID);   
            }
            else if (selectedItem is ProjectViewGanttViewModel)
            {
                ProjectViewGanttViewModel pVmodel = (ProjectViewGanttViewModel)selectedItem;

                ShowProjectProperties(pVmodel.Entity.P_ID);  
            }
        }

        private void instScroll_Loaded(object sender, RoutedEventArgs e)
        {
            // Passing true for handledEventsToo lets the tree's scroll handler also receive wheel
            // events that child controls have already marked as handled.
            treeViewProjects.AddHandler(MouseWheelEvent, new RoutedEventHandler(ProjectsTreeMouseScrollingHandler), true);
        }
    }
}
