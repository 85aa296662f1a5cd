/*
 * Handles the main window's file actions for the Gantt task list and for project files. It exports
 * the list as a single-page XPS image or as an XML project file, opens project files from a dialog
 * or from files dropped on the window, and moves a selected task up or down among its siblings.
 * Opening and dropping both go through LoadProject. LoadProject checks the licence project cap,
 * has CRtpXmlReader import the file into App.DBEntities and reads the new project row back. It
 * then adds the project's view model to the project tree and, if asked, selects, logs and reports
 * it. Both exports read ganttChartTaskListView.TaskManager.Tasks and do nothing when it is empty.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using System.Printing;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.IO.Packaging;
using ResourceTimePlanner.Model;
using System.ComponentModel;

using DlhSoft.Windows;
using DlhSoft.Windows.Data;
using DlhSoft.Windows.Controls;

using Model = ResourceTimePlanner.Model;
using ResourceTimePlanner.Export;
using ResourceTimePlanner.Logging;
using Telerik.Windows.Data;
using Telerik.Windows.Controls;
using Microsoft.Win32;

using System.Diagnostics;
using System.Windows.Threading;
using RadWrapper;
using ResourceTimePlanner.Dlg;
using System.Windows.Markup;

#endregion //Using Directives

namespace ResourceTimePlanner
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region UI commands
#region Print

        #region To XPS


        /// <summary>
        /// Writes the current Gantt list as one XPS page. The list's export bitmap is drawn into a
        /// DrawingVisual, and the print ticket sets the page size to the bitmap's own Width and
        /// Height, so the page matches the image rather than a standard paper size.
        /// </summary>
        private void btnSaveXps_Click(object sender, RoutedEventArgs e)
        {
            // An empty task list ends the export before any dialog is shown.
            if (ganttChartTaskListView.TaskManager.Tasks.Count == 0)
            {
                return;
            }

            SaveFileDialog sfd = new SaveFileDialog
                                     {
                                         Title = Properties.Resources.XpsExportDlgTitle,
                                         Filter = Properties.Resources.FileFilterXps
                                     };
            Nullable<bool> bRes = sfd.ShowDialog();
            // Cancelling or closing the dialog makes ShowDialog return false or null, and either
            // one ends the export.
            if ((!bRes.GetValueOrDefault()) || (!bRes.HasValue))
                return;


            try
            {
                // Create a visual representation of the list view
                Size size = ganttChartTaskListView.GetExportSize();
                DrawingVisual visual = new DrawingVisual();

                var bitmapSource = ganttChartTaskListView.GetExportBitmapSource();
                var bitmapEncoder = new PngBitmapEncoder();
                bitmapEncoder.Frames.Add(BitmapFrame.Create(bitmapSource));

                using (DrawingContext drawingContext = visual.RenderOpen())
                {
                    // The image is drawn into the rectangle from GetExportSize, while the page
                    // size below comes from the bitmap itself.
                    drawingContext.DrawImage(bitmapSource, new Rect(size));
                    drawingContext.Close();
                }

                PrintTicket printTicket = new PrintTicket();
                printTicket.PageMediaSize = new PageMediaSize(bitmapSource.Width, bitmapSource.Height);
                printTicket.OutputQuality = OutputQuality.Photographic;
                printTicket.PageMediaType = PageMediaType.Photographic;
                // The stream, package and XPS document are nested so they are disposed in reverse
                // order, after the visual has been written into the file chosen in the dialog.
                using (Stream stream = sfd.OpenFile())
                using (Package package = Package.Open(stream, FileMode.Create))
                using (XpsDocument xpsDocument = new XpsDocument(package))
                {
                    XpsDocumentWriter xpsDocumentWriter = XpsDocument.CreateXpsDocumentWriter(xpsDocument);
                    xpsDocumentWriter.Write(visual, printTicket);
                    xpsDocument.Close();
                }
            }

            //NTFS poslovanje: Export u XPS nece raditi ako: 
            //program koristi pod acc Admin, a file koji otvara je na putanji C:\Documents and Settings\All Users\Application Data\VisioTimeTracker31
            catch (System.Exception exc)
            {
                // Any failure here is only written to the trace log, and the user sees no message.
                Trace.TraceError(exc.ToString());
            }
        }

        /// <summary>
        /// Opens one RTP project file chosen by the user, imports it through LoadProject, and then
        /// opens the project editing dialog for the new project's ID.
        /// </summary>
        private void MenuItemOpenProject_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // The licence is checked before the dialog opens, so a user at the project cap is sent
            // to the order link and never sees the file picker.
            if (!CheckLicenseProjectRestriction())
            {
                App.VisitLicenseOrderLink();
                return;                
            }

            string strFile = string.Empty;

            try
            {
                OpenFileDialog dlg = new OpenFileDialog
                {
                    Title = Properties.UIResources.MainWindow_MenuItemOpenProject,
                    Multiselect = false,
                    Filter = Properties.Resources.FileFilterRTP
                };
                
                Nullable<bool> result = dlg.ShowDialog(this);
                if ((!result.HasValue) || (result.Value.Equals(false)))
                    return;

                strFile = dlg.FileName;
                long lNewProjectId = 0;

                if (!LoadProject(strFile, out lNewProjectId))
                    return;

                // An ID of zero is treated as no project, even when LoadProject reports success.
                if (lNewProjectId.Equals(0))
                    return;


                AddProjectDlg editDlg = new AddProjectDlg();
                editDlg.DisplayState = AppDisplayState;
                editDlg.CurrentUserLogin = CurrentUserLogin;
                editDlg.Owner = this;
                editDlg.ProjectId = lNewProjectId;

                
                // The editor is queued on the dispatcher instead of being shown directly, so this
                // handler returns before the modal dialog opens. Exceptions thrown while that
                // dialog runs are therefore not caught by the catch below.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (System.Action)(() =>
                {                    
                    editDlg.ShowDialog();                                     
                }));

            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

        }

        /// <summary>
        /// Returns false only when a restricted licence has reached its project cap; any other
        /// licence type always passes. For example, with NrOfRuns set to 5 and five rows in
        /// tbl_Project, 5 &gt;= 5 fails the check, so a sixth project cannot be loaded.
        /// </summary>
        public bool CheckLicenseProjectRestriction(bool bShowErrorDialogs = true)
        {
            if (App.s_AppLicense.LicenseType.Equals(LicenseXmlHandler.ACLicDefinitions.enType.Restricted))
            {
                // Under a restricted licence the cap counts every project row in the database, not only
                // those opened this session.
                var nrOfCurrentRuns = App.DBEntities.tbl_Project.Count();

                if (nrOfCurrentRuns >= App.s_AppLicense.NrOfRuns)
                {
                    string strErr = String.Format(Properties.Resources.LicneseMaxProjectsReached, App.s_AppLicense.NrOfRuns);

                    // Batch callers can suppress the message box, but the status bar text is set
                    // either way.
                    if (bShowErrorDialogs)
                    {
                        RadMessageBox.Show(strErr,
                            ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }

                    App.UpdateMainStatus(strErr);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Imports a project file into the database and wires the result into the UI. It returns
        /// true only after the new row has been found and wrapped in a view model. The optional
        /// flags let programmatic callers skip tree insertion, selection, logging, status text and
        /// message boxes.
        /// </summary>
        public bool LoadProject(string strFilePath, out long lNewProjectId, 
            bool bLoadInTree = true, bool bLogAdd = true, bool bShowStatus = true, bool bSelectProject = true, 
            bool bShowErrorDialogs = true)
        {
            // Set first so that every early return, and the catch, leaves the out ID at zero.
            lNewProjectId = 0;
            IQueryable<tbl_Project> addedProject;
            ProjectViewModel newProjectView;
            ObservableCollection<Model.ProjectViewModel> pViews;

            try
            {              

                // The cap is checked here as well as in the menu handler, because drag-and-drop
                // calls this method directly.
                if (!CheckLicenseProjectRestriction(bShowErrorDialogs))
                {                
                    return false;
                }

                if (string.IsNullOrEmpty(strFilePath))
                {
                    return false;
                }

                CRtpXmlReader xmlReader = new CRtpXmlReader(strFilePath, App.DBEntities);
                // Whether the file is read as encrypted follows the EnableRtpFileEncryption
                // application setting.
                xmlReader.EncryptionEnabled = Properties.Settings.Default.EnableRtpFileEncryption;
                if (!xmlReader.LoadProject())
                {
                    if (bShowErrorDialogs)
                    {
                        RadMessageBox.Show(this, Properties.Resources.RtpFileImportErr,
                            Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                    if (bShowStatus)
                    {
                        App.UpdateMainStatus(Properties.Resources.RtpFileImportErr);
                    }
                    return false;
                }
                // The imported row is read back by the ID the reader reports, so the view model
                // wraps the stored database entity.
                addedProject = from p in App.DBEntities.tbl_Project
                               where p.P_ID.Equals(xmlReader.NewProjectId)
                               select p;

                if ((addedProject == null) || (addedProject.Count() == 0))
                    return false;

                newProjectView = new ProjectViewModel(addedProject.First(), AppDisplayState);
                // The project is added to the tree only when its items source is an
                // ObservableCollection of ProjectViewModel. Selection below is still attempted
                // either way.
                pViews = treeViewProjects.ItemsSource as ObservableCollection<ProjectViewModel>;
                if (pViews != null)
                {
                    if (bLoadInTree) //ova opcija je sluzila za ucitavanje koje nece okinuti event Selection change u treeViewProjects
                        pViews.Add(newProjectView);
                }

                if (newProjectView != null)
                {
                    if (bSelectProject) //ova opcija je isto u slucajevima ucitavanja na programskoj razini
                        treeViewProjects.SelectedItem = newProjectView;
                }

                // Name and number are joined as "Name - Number", for example "Office - 12", for
                // both the log entry and the status text.
                string strProjectName = newProjectView.ProjectName + " - " + newProjectView.ProjectNumber;
                string strAction = string.Format(Properties.Resources.LogAddProject, strProjectName);

                if (bLogAdd)
                {
                    CUserActionDbLogger.LogActionStat(enLogTypes.TypeAddProject, CurrentUserLogin, strAction);
                }

                if (bShowStatus)
                {
                    string strStatus = string.Format(Properties.Resources.SaveProjectSuccess, strProjectName); ;
                    App.UpdateMainStatus(strStatus);
                }

                lNewProjectId = newProjectView.P_ID;
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Loads each dropped file in turn with all default options, so every file is checked
        /// against the licence cap, added, selected, logged and reported. A file that fails does
        /// not stop the files after it, because LoadProject catches its own exceptions. The last
        /// project loaded successfully is left selected.
        /// </summary>
        private void wndMain_Drop(object sender, System.Windows.DragEventArgs e)
        {
            // Drops that carry no file list are ignored.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                long lProjectId = 0; //ne koristi se u batch operaciji, i nije lazy load! u limited prostoru
                foreach (var file in files)
                {
                    LoadProject(file, out lProjectId);
                }
            }
        }

        #endregion


        /// <summary>
        /// Swaps the selected task with the task above it, but only when both have the same
        /// indentation, so a task cannot leave its level. For example, a task at index 3 with a
        /// neighbour at index 2 on the same level moves to index 2, and the two tasks exchange
        /// IndexString values.
        /// </summary>
        private void ctxmnTaskMoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (ganttChartTaskListView.SelectedItem == null)
                return;

            int selectedIndex = ganttChartTaskListView.SelectedIndex;
            // The first row has nothing above it to swap with.
            if (selectedIndex == 0)
                return;

            int newIndex = selectedIndex - 1;

            object selectedTask = ganttChartTaskListView.SelectedItem; 

            TaskViewGanttViewModel selectedProject = selectedTask as TaskViewGanttViewModel;
            TaskViewGanttViewModel previousProject = ganttChartTaskListView.GetTaskAt(newIndex).Item as TaskViewGanttViewModel;

            if ((selectedProject == null) || (previousProject == null))
                return;

            if (!previousProject.Indentation.Equals(selectedProject.Indentation))
                return;

            
            var selIndexString = selectedProject.IndexString;
            var newIndexString = previousProject.IndexString;

            // Removing and then inserting at newIndex places the task directly above its former
            // neighbour, because removing the selected row does not shift rows above it.
            ganttChartTaskListView.TaskManager.Tasks.RemoveItemAt(selectedIndex);
            ganttChartTaskListView.TaskManager.Tasks.InsertItem(newIndex, selectedProject);

            // The index strings are exchanged after the move, so the numbering shown down the list
            // keeps its order while the two tasks trade places.
            selectedProject.IndexString = newIndexString;
            previousProject.IndexString = selIndexString;
        }

        /// <summary>
        /// Mirror of the move-up handler: swaps the selected task with the task below it, again
        /// only within the same indentation level.
        /// </summary>
        private void ctxmnTaskMoveDown_Click(object sender, RoutedEventArgs e)
        {
            if (ganttChartTaskListView.SelectedItem == null)
                return;

            // Count is one past the last index, so a selection at Count - 1 cannot move down.
            int lastIndex = ganttChartTaskListView.TaskManager.Tasks.Count;
            if (ganttChartTaskListView.SelectedIndex.Equals(lastIndex - 1))
                return;

            int selectedIndex = ganttChartTaskListView.SelectedIndex;
            int newIndex = selectedIndex + 1;

            object selectedTask = ganttChartTaskListView.SelectedItem;

            TaskViewGanttViewModel selectedProject = selectedTask as TaskViewGanttViewModel;
            TaskViewGanttViewModel nextProject = ganttChartTaskListView.GetTaskAt(newIndex).Item as TaskViewGanttViewModel;

            if ((selectedProject == null) || (nextProject == null))
                return;

            if (!nextProject.Indentation.Equals(selectedProject.Indentation))
                return;


            var selIndexString = selectedProject.IndexString;
            var newIndexString = nextProject.IndexString;

            // After the selected row is removed, the next row shifts into selectedIndex, so
            // inserting at selectedIndex + 1 puts the moved task directly after it.
            ganttChartTaskListView.TaskManager.Tasks.RemoveItemAt(selectedIndex);
            ganttChartTaskListView.TaskManager.Tasks.InsertItem(newIndex, selectedProject);

            selectedProject.IndexString = newIndexString;
            nextProject.IndexString = selIndexString;

        }

        #region Export/Import

        /// <summary>
        /// Exports the project that owns the first task in the Gantt list to an XML file through
        /// CRtpXmlWriter.
        /// </summary>
        private void btnSaveXML_Click(object sender, RoutedEventArgs e)
        {
            if (ganttChartTaskListView.TaskManager.Tasks.Count == 0)
            {
                return;
            }

            SaveFileDialog sfd = new SaveFileDialog
            {
                Title = Properties.Resources.XmlExportDlgTitle,
                Filter = Properties.Resources.FileFilterXML
            };

            Nullable<bool> bRes = sfd.ShowDialog();
            if ((!bRes.GetValueOrDefault()) || (!bRes.HasValue))
                return;

            CRtpXmlWriter xmlWriter = new CRtpXmlWriter(sfd.FileName, App.DBEntities);
            // The project is taken from the first task only, on the basis that every row in the
            // list belongs to one project.
            ItemBaseGanttViewModel selectedPItem = ganttChartTaskListView.TaskManager.Tasks.First().Item as ItemBaseGanttViewModel;
            long lCurrentProject = GetCurrentProjectId(selectedPItem);
            // One error box covers three failures: no positive project ID, a writer that reports
            // itself invalid, or a failed export. These are checked in that order, so the export
            // is never attempted when either earlier check fails.
            if ((lCurrentProject <= 0) || (!xmlWriter.IsValid) || !xmlWriter.ExportProject((long)lCurrentProject))
            {
                RadMessageBox.Show(this, Properties.Resources.XmlExportError,
                    Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion
        #endregion
        #endregion

        
    }
}
