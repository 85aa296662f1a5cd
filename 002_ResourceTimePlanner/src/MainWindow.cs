/*
 * Handles the main window's task saving and its resource management. SaveTask copies a Gantt task
 * view model onto the tbl_Task in its Tag, keeps the predecessor link rows in step with the view
 * model, logs the change and then repeats for every child; it only stages changes in the shared
 * App.DBEntities context and never calls SaveChanges itself. The employee, department and machine
 * handlers show, delete, hide or reorder one entity each. They read the entity or its id from the
 * menu item's Tag or the list item's Content, write through the same shared context, log the
 * action for CurrentUserLogin and then reload or edit the list box's ItemsSource. The remaining
 * handlers refresh the schedulers, step the zoom combo box and set or clear the project tree
 * filter.
 */
namespace ResourceTimePlanner
{
    using DlhSoft.Windows.Controls;
    using DlhSoft.Windows.Data;
    using ResourceTimePlanner.Dlg;
    using ResourceTimePlanner.Logging;
    using ResourceTimePlanner.Model;
    using ResourceTimePlanner.Properties;
    using ResourceTimePlanner.Utils;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Objects.DataClasses;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Documents;
    using System.Windows.Input;
    using Telerik.Windows.Controls;
    using System.Data.Objects;
    using System.Xml.Serialization;
    using System.Windows.Threading;
    using System.Windows.Ink;
    using System.Data.EntityClient;
    using Application = System.Windows.Application;
    using BackgroundWorker = System.ComponentModel.BackgroundWorker;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        #region Finish Date Finding

        /// <summary>
        /// Copies the view model's fields onto its tbl_Task, makes the stored predecessor links
        /// match task.Predecessors, logs a modify action and recurses into task.Childs. The result
        /// is false when the Tag holds no task or any step throws.
        /// </summary>
        protected bool SaveTask(TaskViewGanttViewModel task)
        {
            // A thrown exception is traced and gives false, but any fields already assigned stay
            // changed on the entity and remain staged in the shared context.
            try
            {
                ///speichern
                var dbTask = (tbl_Task)task.Tag;
                // A null Tag casts to null and ends the save here. A Tag of another type throws
                // InvalidCastException, which the catch below turns into false.
                if (dbTask == null)
                    return false;

                // A null Content throws here, so a task without content is never saved and the
                // method returns false.
                dbTask.T_Name = task.Content.ToString();
                dbTask.T_Start = task.Start;
                // T_End is overwritten only when MaxFinish has a value; otherwise the stored end
                // date is kept.
                if (task.MaxFinish != null)
                    dbTask.T_End = (DateTime)task.MaxFinish;

                // The effort is stored split into its Days, Hours and Minutes parts in three
                // columns. For example, Days 1, Hours 2 and Minutes 30 are written as 1, 2 and 30,
                // and any smaller part of Effort is not stored.
                dbTask.T_EffortDays = task.Effort.Days;
                dbTask.T_EffortHours = task.Effort.Hours;
                dbTask.T_EffortMinutes = task.Effort.Minutes;

                // Convert.ToInt64 turns true into 1 and false into 0, which is how the milestone
                // flag is stored.
                dbTask.T_IsMileStone = Convert.ToInt64(task.IsMilestone);
                dbTask.T_Description = task.Description;
                dbTask.T_Note = task.Note;
                // The display state is stored as its integer enum value.
                dbTask.T_TaskState = (int)task.DisplayState;

                // The calculated end is written only when isValidSqlDate accepts Finish; a
                // rejected date leaves the previous T_CalculatedEnd in place.
                bool isValid = RenvoLinUtils.isValidSqlDate(task.Finish);
                if (isValid)
                    dbTask.T_CalculatedEnd = task.Finish;

                bool isValidStart = RenvoLinUtils.isValidSqlDate(task.Start);
                if (isValidStart)
                    dbTask.T_Start = task.Start;

                // A null or empty index string leaves the stored T_TaskIndex unchanged instead of
                // blanking it.
                if (!string.IsNullOrEmpty(task.IndexString))
                {
                    dbTask.T_TaskIndex = task.IndexString;
                }

                dbTask.T_HasDocuments = task.HasDocuments;

                //DataLayer Update Predecessors
                if (task.Predecessors.Count > 0)
                {
                    // Collects the TP_IDs of the link rows that must stay. After the loop, every
                    // row in dbTask.tbl_TaskPredParents whose TP_ID is not in this list is
                    // deleted.
                    List<long> liParentIds = new List<long>();
                    // Eintrag Hinzufügen und Löschen
                    foreach (PredecessorItem pi in task.Predecessors)
                    {
                        // typconvert zu TaskViewGanttViewModel
                        if (pi.TaskItem is TaskViewGanttViewModel)
                        {
                            // Predecessors whose TaskItem is not a TaskViewGanttViewModel add no
                            // id, so any stored link to them is deleted below.
                            TaskViewGanttViewModel taskParent = (TaskViewGanttViewModel)pi.TaskItem;
                            // The predecessor's database task comes from its own Tag, in the same
                            // way this task's does.
                            tbl_Task dbParentTask = (tbl_Task)taskParent.Tag;
                            // schauen ob parent schon in db Vorhanden ist?
                            IEnumerable<tbl_TaskParents> tp_dbs = ((IEnumerable<tbl_TaskParents>)dbParentTask.tbl_TaskPredChilds)
                                .Where(t => t.tbl_Task.T_ID == dbTask.T_ID && t.tbl_TaskParent.T_ID == dbParentTask.T_ID);

                            // Searches the predecessor's child links for a row that joins this
                            // task (tbl_Task) to that predecessor (tbl_TaskParent). If such a row
                            // exists, it is kept only through pi.Tag; when pi.Tag is null, no id
                            // is added and the row falls into the delete step below.
                            if (tp_dbs.Count() > 0)
                            {
                                //Merken
                                if (pi.Tag != null)
                                {
                                    liParentIds.Add(((tbl_TaskParents)pi.Tag).TP_ID);
                                }
                            }
                            else
                            {
                                //hinzufügen
                                var newTp = App.DBEntities.tbl_TaskParents.CreateObject();
                                // The new row makes this task the child and the predecessor the
                                // parent. AddObject only stages the insert in the shared context.
                                newTp.tbl_Task = dbTask;
                                newTp.tbl_TaskParent = dbParentTask;
                                App.DBEntities.tbl_TaskParents.AddObject(newTp);
                                // The item keeps the link, so the next save finds it as stored.
                                pi.Tag = newTp;
                                liParentIds.Add(newTp.TP_ID);
                            }
                        }
                    }

                    //Löschen
                    IEnumerable<tbl_TaskParents> resultIEnum = ((IEnumerable<tbl_TaskParents>)dbTask.tbl_TaskPredParents).Where(tp => !liParentIds.Any(m => tp.TP_ID == m));
                    // Count and ToArray each run the lazy Where again over the navigation
                    // collection.
                    if (resultIEnum.Count() > 0)
                    {
                        // The rows are copied to an array first, because DeleteObject removes each
                        // row from the related navigation collection, and deleting while
                        // enumerating that collection would throw.
                        tbl_TaskParents[] arrTPs = resultIEnum.ToArray();
                        foreach (tbl_TaskParents tp in arrTPs)
                        {
                            App.DBEntities.tbl_TaskParents.DeleteObject(tp);
                        }
                    }
                }
                else // wenn sie leer ist Alle TaskParent IDS löschen
                {
                    // With no predecessors left, every link row in which this task is the child is
                    // deleted.
                    IEnumerable<tbl_TaskParents> resultIEnum = ((IEnumerable<tbl_TaskParents>)dbTask.tbl_TaskPredParents);
                    //Löschen
                    if (resultIEnum.Count() > 0)
                    {
                        tbl_TaskParents[] arrTPs = resultIEnum.ToArray();
                        foreach (tbl_TaskParents tp in arrTPs)
                        {
                            App.DBEntities.tbl_TaskParents.DeleteObject(tp);
                        }
                    }
                }

                // Builds "ProjectNumber - ProjectName / SectionNumber SectionName / TaskNumber
                // TaskName", for example "P1 - Alpha / 2 Design / 5 Draft", from task.Entity. A
                // missing section or project throws here, after all the changes above are already
                // staged.
                string logContent =
                    task.Entity.tbl_Sections.tbl_Project.P_ProjectNumber + " - " + task.Entity.tbl_Sections.tbl_Project.P_Name + " / " +
                    task.Entity.tbl_Sections.S_SectionNumber + " " + task.Entity.tbl_Sections.S_Name + " / " + task.Entity.T_Number + " " + task.Entity.T_Name;
                // One modify entry is written per saved task, so the recursion below also logs
                // each child.
                CUserActionDbLogger.LogActionStat(enLogTypes.TypeModify, CurrentUserLogin, logContent);

                //recursiv aufrufen
                foreach (TaskViewGanttViewModel ts in task.Childs)
                {
                    // Children are saved depth first, after the parent's own fields and links.
                    // Each child's return value is not used.
                    this.SaveTask(ts);
                }

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Opens the employee dialog for a new employee without setting a DataContext. The dialog's
        /// result is not read, and the employee list is not reloaded here.
        /// </summary>
        private void MenuItemHumanRes_Click(object sender, RoutedEventArgs e)
        {
            //Hir soll das Dlg für das Hinzufügen einer neuen Mitarbeiterdlg angezeigt und bearbeitet werden.

            AddEmployeeDlg adEmpl = new AddEmployeeDlg();
            adEmpl.Owner = this;
            adEmpl.CurrentUserLogin = this.CurrentUserLogin;

            try
            {
                // Exceptions thrown while the modal dialog runs are only traced.
                adEmpl.ShowDialog();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Refreshes the shift and absence schedulers, reloads the visible employees into the list
        /// and then refreshes one model. If vmHres is the logged-in user, CurrentUserLogin's model
        /// is refreshed; otherwise vmHres itself is. A null vmHres throws only after the schedulers
        /// and the list have been reloaded, and then the result is false.
        /// </summary>
        public bool RefreshHumanResource(HumanResourceViewModel vmHres)
        {
            try
            {
                RefreshSchedulers(true, true, false);
                var curDeb = App.DBEntities;
                this.ListBoxEmployees.ItemsSource = HumanResourceViewModel.GetHumanResources(true);
                // The employees are matched by database id (HR_ID), not by view model instance.
                if (vmHres.Entity.HR_ID.Equals(this.CurrentUserLogin.Entity.HR_ID))
                {
                    this.CurrentUserLogin.RefreshModel();
                }
                else
                {
                    vmHres.Refresh();
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reloads the shown range of the schedulers after their resources changed: the shift,
        /// department and employee schedulers, the absence scheduler and the machine maintenance
        /// scheduler, each when its flag is set.
        /// </summary>
        public bool RefreshSchedulers(bool bShiftSchedulers, bool bAbsenceScheduler, bool bMaintenanceScheduler)
        {
            // Each flag is handled on its own. A scheduler whose DataContext is not the expected
            // view model type is skipped without error. An exception in one scheduler stops the
            // ones after it and gives false.
            try
            {
                if (bShiftSchedulers)
                {
                    CShiftsSchedulerViewModel vmShifts = ShiftScheduler.DataContext as CShiftsSchedulerViewModel;
                    if (vmShifts != null)
                    {
                        // The data is reloaded first, and only then are the scheduler's shown day
                        // start and end times set.
                        vmShifts.Refresh();
                        ShiftScheduler.SetDayStartAndEndTime();
                    }

                    vmShifts = DepartmentScheduler.DataContext as CShiftsSchedulerViewModel;
                    if (vmShifts != null)
                    {
                        vmShifts.Refresh();
                        DepartmentScheduler.SetDayStartAndEndTime();
                    }

                    vmShifts = EmployeeScheduler.DataContext as CShiftsSchedulerViewModel;
                    if (vmShifts != null)
                    {
                        vmShifts.Refresh();
                        EmployeeScheduler.SetDayStartAndEndTime();
                    }
                }

                if (bAbsenceScheduler)
                {
                    CEmployeesAbsenceSchedulerVM vmAbsences = EmployeesAbsenceScheduler.DataContext as CEmployeesAbsenceSchedulerVM;
                    if (vmAbsences != null)
                    {
                        vmAbsences.Refresh();
                        EmployeesAbsenceScheduler.SetDayStartAndEndTime();
                    }
                }

                if (bMaintenanceScheduler)
                {
                    CMachineMaintenanceSchedulerVM vmMaintenances = MachineMaintenanceScheduler.DataContext as CMachineMaintenanceSchedulerVM;
                    if (vmMaintenances != null)
                    {
                        vmMaintenances.Refresh();
                        MachineMaintenanceScheduler.SetDayStartAndEndTime();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Refreshes every task shown in the chart one by one. RefreshTask also refreshes a task's
        /// children, so only the tasks without a parent task are passed to it.
        /// </summary>
        public void RefreshAllTasks()
        {
            // Keeps only the chart items that are TaskViewGanttViewModel, maps them to their
            // entities and keeps those with no parent task. ToList fixes this set before the first
            // RefreshTask call runs.
            List<tbl_Task> liTasks = ganttChartTaskListView.TaskManager.Tasks
                .Select(t => t.Item).OfType<TaskViewGanttViewModel>()
                .Select(vm => vm.Entity).Where(dbTask => dbTask.tbl_TaskParent == null).ToList();

            foreach (tbl_Task dbTask in liTasks)
            {
                RefreshTask(dbTask);
            }
        }

        private void ListBoxEmployees_MouseDoubleClick(object sender, System.Windows.Input.MouseEventArgs e)
        {

            // The handler works only when raised by a ListBoxItem whose Content is a
            // tbl_HumanResources; any other sender or content is ignored.
            if (!(sender is ListBoxItem))
                return;

            ListBoxItem lbi = sender as ListBoxItem;
            try
            {
                tbl_HumanResources hr = lbi.Content as tbl_HumanResources;
                if (hr == null)
                    return;

                // The dialog edits a new view model wrapped around the list's own entity.
                HumanResourceViewModel vmHumanRes = new HumanResourceViewModel(hr);

                AddEmployeeDlg dlgHumem = new AddEmployeeDlg();
                dlgHumem.DataContext = vmHumanRes;
                dlgHumem.Owner = this;
                dlgHumem.CurrentUserLogin = this.CurrentUserLogin;
                dlgHumem.ShowDialog();
                // DialogResult is a nullable bool, so only an explicit true continues. Cancelling
                // or closing the dialog changes nothing in this window.
                if (dlgHumem.DialogResult.HasValue)
                {
                    if (dlgHumem.DialogResult.Value)
                    {
                        // Window-wide refreshes follow only when the edited employee equals the
                        // logged-in user.
                        if (vmHumanRes.Equals(CurrentUserLogin))
                        {
                            FireCurrentUserChangedEvents();
                            // Above 100 tasks the whole window is rebuilt with
                            // RefreshWindow(false); at 100 or fewer each root task is refreshed.
                            // For example, 101 tasks rebuild the window, while 100 tasks go
                            // through RefreshAllTasks.
                            if ((ganttChartTaskListView.TaskManager.Tasks.Count > 100))
                                RefreshWindow(false);
                            else RefreshAllTasks();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

        }


        /// <summary>
        /// The menu item's Tag carries the employee's database id.
        /// </summary>
        private void MenuItemShowEmployee_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is MenuItem))
                return;
            MenuItem mi = (MenuItem)sender;
            // Stelle fest ob mitarbeiter in namesliste ist

            long lResourceId = Convert.ToInt64(mi.Tag);
            // Convert.ToInt64 turns a null Tag into 0, so ShowEmpolyee then looks up HR_ID 0 and
            // returns false if no such row exists.
            ShowEmpolyee(lResourceId);
        }

        /// <summary>
        /// Zeigt den Mitarbeierdialog an und aktualisiert den Mitarbeiter Soreage
        /// </summary>
        /// <param name="lDbId">DBID des Mitarbeiters ist</param>
        public bool ShowEmpolyee(long lDbId)
        {
            // Returns false when no employee has the id. Otherwise it returns true once the dialog
            // closes, whatever the dialog's result. The same logged-in-user check as the
            // double-click handler follows.
            try
            {
                long lResourceId = lDbId;
                // Count and First each send their own query for the same id.
                IQueryable<tbl_HumanResources> humresslist = App.DBEntities.tbl_HumanResources.Where(h => h.HR_ID == lResourceId);
                if (humresslist.Count() == 0)
                    return false;

                tbl_HumanResources hr = humresslist.First();
                HumanResourceViewModel vmHumanRes = new HumanResourceViewModel(hr);

                AddEmployeeDlg dlgHumem = new AddEmployeeDlg();
                dlgHumem.DataContext = vmHumanRes;
                dlgHumem.Owner = this;
                dlgHumem.CurrentUserLogin = this.CurrentUserLogin;
                dlgHumem.ShowDialog();
                if (dlgHumem.DialogResult.HasValue)
                {
                    if (dlgHumem.DialogResult.Value)
                    {
                        if (vmHumanRes.Equals(CurrentUserLogin))
                        {
                            FireCurrentUserChangedEvents();
                            if ((ganttChartTaskListView.TaskManager.Tasks.Count > 100))
                                RefreshWindow(false);
                            else RefreshAllTasks();
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        private void MenuItemDeleteEmployee_Click(object sender, RoutedEventArgs e)
        {
            // Only No cancels. The employee's user mappings and the employee itself are deleted in
            // one SaveChanges.
            MessageBoxResult msgResult = RadWrapper.RadMessageBox.Show(this, Properties.Resources.EmployeeDeleteQuestion, Properties.Resources.DeleteQuestionHeader, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (msgResult == MessageBoxResult.No) return;

            try
            {
                NorlaRixResourceTimePlannerEntities curDeb = App.DBEntities;
                MenuItem mi = (MenuItem)sender;
                // The Tag must hold a boxed long; any other type fails the unboxing cast, which is
                // traced by the catch.
                long lResourceId = (long)mi.Tag;
                // This is an Entity SQL predicate with @id passed as an ObjectParameter. When no
                // row matches, First throws and the catch traces it.
                tbl_HumanResources humres = curDeb.tbl_HumanResources.Where("it.HR_ID = @id", new ObjectParameter("id", lResourceId)).First();
                if (humres == null)
                    return;

                // The log text is read from the entity before it is deleted.
                string logContent = humres.HR_Number + " - " + humres.HR_Name;

                // ToList copies the mappings first, because DeleteObject removes each one from
                // humres.tbl_UserMapping while the loop runs. The mappings are deleted before
                // their employee.
                foreach (tbl_UserMapping mm in humres.tbl_UserMapping.ToList())
                {
                    curDeb.tbl_UserMapping.DeleteObject(mm);
                }

                curDeb.tbl_HumanResources.DeleteObject(humres);
                // One SaveChanges commits the mapping deletes and the employee delete together,
                // along with any other change pending in the shared context.
                curDeb.SaveChanges();
                CUserActionDbLogger.LogActionStat(enLogTypes.TypeDeleteHuman, CurrentUserLogin, logContent);

                // The list is rebuilt from the database so that the deleted employee disappears.
                this.ListBoxEmployees.ItemsSource = HumanResourceViewModel.GetHumanResources(true);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Hides the employee the same way machines and departments are hidden. The Tag must be the
        /// employee entity.
        /// </summary>
        private void MenuItemHideEmployee_Click(object sender, RoutedEventArgs e)
        {
            // Hiding keeps the row and only clears HR_IsVisible. Here the Tag is the entity
            // itself, not its id as in the delete handler.
            MenuItem mi = sender as MenuItem;
            if (mi == null)
            {
                return;
            }
            tbl_HumanResources humres = mi.Tag as tbl_HumanResources;
            if (humres == null)
            {
                return;
            }
            string str = Properties.Resources.EmployeeHideQuestion;
            // The resource text receives the employee's name as its first format argument.
            str = string.Format(str, humres.HR_Name);
            MessageBoxResult msgResult = RadWrapper.RadMessageBox.Show(this, str, Properties.Resources.DeleteQuestionHeader, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (msgResult == MessageBoxResult.No)
            {
                return;
            }
            try
            {
                humres.HR_IsVisible = false;
                App.DBEntities.SaveChanges();
                string logContent = humres.HR_Number + " - " + humres.HR_Name;
                CUserActionDbLogger.LogActionStat(enLogTypes.TypeModifyHuman, CurrentUserLogin, logContent);

                // The entity is removed from the bound collection in place, so the list updates
                // without reloading from the database.
                ObservableCollection<tbl_HumanResources> ocHumans = ListBoxEmployees.ItemsSource as ObservableCollection<tbl_HumanResources>;
                if (ocHumans != null)
                    ocHumans.Remove(humres);

                ListBoxEmployees.ItemsSource = ocHumans;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        private void ExpanderLeftMainMenuItem_Expanded(object sender, RoutedEventArgs e)
        {
            // The expander that raised the event stays open, and every other expander in the left
            // menu is collapsed.
            if (sender == null) return;
            ExpandLeftMainMenuItem(sender);
        }

        private void ExpandLeftMainMenuItem(object expander)
        {
            // Children that are not Expanders are ignored. Setting IsExpanded to false raises
            // Collapsed, not Expanded, so this loop does not call itself again.
            foreach (UIElement uie in this.StackPanelLeftMainMenu.Children)
            {
                if (uie is Expander)
                {
                    if (!uie.Equals(expander))
                    {
                        ((Expander)uie).IsExpanded = false;
                    }
                }
            }
        }

        private void MenuItemDeleteDepartment_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the employee delete, this confirmation uses OK/Cancel, and only Cancel
            // aborts.
            MessageBoxResult msgResult = RadWrapper.RadMessageBox.Show(this, Properties.Resources.DepartmentDeleteQuestion, Properties.Resources.DeleteQuestionHeader, MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (msgResult == MessageBoxResult.Cancel) return;

            try
            {
                NorlaRixResourceTimePlannerEntities curDeb = App.DBEntities;
                MenuItem mi = (MenuItem)sender;
                // As with employees, the Tag must be a boxed long id, and First throws when no
                // department has that id.
                long lResourceId = (long)mi.Tag;
                tbl_Departments department = curDeb.tbl_Departments.Where("it.D_ID = @id", new ObjectParameter("id", lResourceId)).First();
                if (department == null)
                    return;

                curDeb.tbl_Departments.DeleteObject(department);
                curDeb.SaveChanges();

                if (department != null)
                {
                    string logContent = department.D_Code + " - " + department.D_Name;
                    CUserActionDbLogger.LogActionStat(enLogTypes.TypeDeleteDepartment, CurrentUserLogin, logContent);
                }
                // After a department delete the whole window is rebuilt, not just the department
                // list.
                RefreshWindow(false);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                // Unlike the employee and machine deletes, a failure here also calls
                // DiscardPendingDeletions on the shared context's state.
                DiscardPendingDeletions();
            }
        }

        /// <summary>
        /// Hides the department by clearing D_IsVisible, saving, logging and removing it from the
        /// bound collection. The Tag must be the department entity.
        /// </summary>
        private void MenuItemHideDepartment_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi == null)
            {
                return;
            }
            tbl_Departments department = mi.Tag as tbl_Departments;
            if (department == null)
            {
                return;
            }

            string str = Properties.Resources.DepartmentHideQuestion;
            // The resource text receives the department's name as its first format argument.
            str = string.Format(str, department.D_Name);

            MessageBoxResult msgResult = RadWrapper.RadMessageBox.Show(this, str, Properties.Resources.DeleteQuestionHeader, MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (msgResult == MessageBoxResult.No)
            {
                return;
            }
            try
            {
                department.D_IsVisible = false;
                App.DBEntities.SaveChanges();

                string logContent = department.D_Code + " - " + department.D_Name + " " ;
                CUserActionDbLogger.LogActionStat(enLogTypes.TypeModifyDepartment, CurrentUserLogin, logContent);

                ObservableCollection<tbl_Departments> ocDepartments = ListBoxDepartments.ItemsSource as ObservableCollection<tbl_Departments>;
                if (ocDepartments != null)
                    ocDepartments.Remove(department);
             
                ListBoxDepartments.ItemsSource = ocDepartments;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// -1 moves the department one place toward the top of the list; +1 moves it one place
        /// down.
        /// </summary>
        private void MenuItemDepartmentPosUp_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi != null)
                MoveDepartment(mi.Tag as tbl_Departments, -1);
        }

        private void MenuItemDepartmentPosDown_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi != null)
                MoveDepartment(mi.Tag as tbl_Departments, 1);
        }

        /// <summary>
        /// Swaps the department's position (D_Pos, the order of the lists and schedulers) with
        /// the one of its neighbour in the list, one step up (-1) or down (1).
        /// </summary>
        protected bool MoveDepartment(tbl_Departments department, int iStep)
        {
            // The lambdas read and write D_Pos. The log entry is written only when the move
            // succeeded.
            if (!MoveInList(ListBoxDepartments.ItemsSource as ObservableCollection<tbl_Departments>, department, iStep, d => d.D_Pos, (d, iPos) => d.D_Pos = iPos))
                return false;

            string logContent = department.D_Code + " - " + department.D_Name;
            CUserActionDbLogger.LogActionStat(enLogTypes.TypeModifyDepartment, CurrentUserLogin, logContent);
            return true;
        }

        /// <summary>
        /// Swaps the item's position with the one of its neighbour in the list, one step up (-1)
        /// or down (1), saves it and moves the item in the list. Equal positions are moved
        /// apart, so the order changes all the same.
        /// </summary>
        protected bool MoveInList<T>(ObservableCollection<T> ocItems, T item, int iStep, Func<T, int> fnGetPos, Action<T, int> fnSetPos) where T : class
        {
            // Works on any list sorted by an integer position, through the getter and setter
            // passed in.
            if (item == null || ocItems == null)
                return false;

            int iIndex = ocItems.IndexOf(item);
            int iNewIndex = iIndex + iStep;
            // Returns false for an item that is not in the list, for the first item moved up or
            // for the last item moved down. For example, in a list of 3, index 2 with step 1 gives
            // 3, which is out of range.
            if (iIndex < 0 || iNewIndex < 0 || iNewIndex >= ocItems.Count)
                return false;

            try
            {
                T neighbour = ocItems[iNewIndex];
                // Swaps the two positions. For example, item B (pos 5) at index 1 moved up past A
                // (pos 3): B gets 3, A gets 5, and the list moves index 1 to 0.
                int iPos = fnGetPos(item);
                fnSetPos(item, fnGetPos(neighbour));
                fnSetPos(neighbour, iPos);
                // If both positions were equal, the swap changes nothing, so the item is pushed
                // one step further. For example, A and B both at 4 with B moved up: B becomes 4 +
                // (-1) = 3 and now sorts before A.
                if (fnGetPos(item) == fnGetPos(neighbour))
                    fnSetPos(item, fnGetPos(item) + iStep);
                // SaveChanges writes every pending change in the shared context, not only the two
                // positions.
                App.DBEntities.SaveChanges();

                // The list item is moved only after the save succeeded; a failed save leaves the
                // list order as it was.
                ocItems.Move(iIndex, iNewIndex);
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Shows the selected department in the department scheduler, for the range it shows, as
        /// RefreshWindow builds it for the first department.
        /// </summary>
        private void ListBoxDepartments_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection returns early, so the previously selected department stays
            // shown.
            tbl_Departments department = ListBoxDepartments.SelectedItem as tbl_Departments;
            if (department == null)
                return;

            try
            {
                // The third argument is the negation of the user's CanAddShifts right.
                CShiftsSchedulerViewModel vmDeptScheduler = new CShiftsSchedulerViewModel(new DepartmentViewModel(department), AppDisplayState, !CurrentUserLogin.CanAddShifts);
                // The new view model is loaded for the range the scheduler shows right now, before
                // it becomes the DataContext.
                vmDeptScheduler.Refresh(DepartmentScheduler.Scheduler.VisibleRange.Start, DepartmentScheduler.Scheduler.VisibleRange.End);
                DepartmentScheduler.DataContext = vmDeptScheduler;

                // Every view definition gets the new department's filter, so switching views keeps
                // the same department.
                foreach (ViewDefinitionBase vdi in DepartmentScheduler.Scheduler.ViewDefinitions)
                {
                    vdi.GroupFilter = vmDeptScheduler.DepartmentFilter;
                }
                DepartmentScheduler.SetDayStartAndEndTime();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        private void MenuItemDeleteMachine_Click(object sender, RoutedEventArgs e)
        {
            // Deletes the machine with the id in the Tag, logs it and reloads the machine list.
            // Only Cancel aborts.
            MessageBoxResult msgResult = RadWrapper.RadMessageBox.Show(this, Properties.Resources.MachineDeleteQuestion, Properties.Resources.DeleteQuestionHeader, MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (msgResult == MessageBoxResult.Cancel) return;

            try
            {
                NorlaRixResourceTimePlannerEntities curDeb = App.DBEntities;
                MenuItem mi = (MenuItem)sender;
                // The Tag must be a boxed long, and First throws when no machine has that id; both
                // cases end in the catch.
                long lResourceId = (long)mi.Tag;
                tbl_MachineResources machine = curDeb.tbl_MachineResources.Where("it.MR_ID = @id", new ObjectParameter("id", lResourceId)).First();
                if (machine == null)
                    return;

                string logContent = machine.MR_Number + " - " + machine.MR_Name;

                curDeb.tbl_MachineResources.DeleteObject(machine);
                curDeb.SaveChanges();
                CUserActionDbLogger.LogActionStat(enLogTypes.TypeDeleteMachines, CurrentUserLogin, logContent);

                // Reloads the visible machines in their list order, as RefreshWindow does.
                this.ListBoxMachines.ItemsSource = MachineResourceViewModel.GetMachines(true, curDeb);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }
        /// <summary>
        /// Hides the machine by clearing MR_IsVisible and removes it from the bound collection, as
        /// the employee and department hide handlers do. The Tag must be the machine entity.
        /// </summary>
        private void MenuItemHideMachine_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi == null)
            {
                return;
            }
            tbl_MachineResources machine = mi.Tag as tbl_MachineResources;
            if (machine == null)
            {
                return;
            }
            string str = Properties.Resources.MachineHideQuestion;
            str = string.Format(str, machine.MR_Name);
            MessageBoxResult msgResult = RadWrapper.RadMessageBox.Show(this, str, Properties.Resources.DeleteQuestionHeader, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (msgResult == MessageBoxResult.No)
            {
                return;
            }
            try
            {
                machine.MR_IsVisible = false;
                App.DBEntities.SaveChanges();
                string logContent = machine.MR_Number + " - " + machine.MR_Name;
                CUserActionDbLogger.LogActionStat(enLogTypes.TypeModifyMachines, CurrentUserLogin, logContent);

                ObservableCollection<tbl_MachineResources> ocMachines = ListBoxMachines.ItemsSource as ObservableCollection<tbl_MachineResources>;
                if (ocMachines != null)
                    ocMachines.Remove(machine);

                ListBoxMachines.ItemsSource = ocMachines;

            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// -1 moves the machine one place up; +1 moves it one place down.
        /// </summary>
        private void MenuItemMachinePosUp_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi != null)
                MoveMachine(mi.Tag as tbl_MachineResources, -1);
        }

        private void MenuItemMachinePosDown_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi != null)
                MoveMachine(mi.Tag as tbl_MachineResources, 1);
        }

        /// <summary>
        /// Swaps the machine's position (MR_Pos, the order of the machine list) with the one of its
        /// neighbour in the list, one step up (-1) or down (1).
        /// </summary>
        protected bool MoveMachine(tbl_MachineResources machine, int iStep)
        {
            // The lambdas read and write MR_Pos. The log entry is written only after a successful
            // move.
            if (!MoveInList(ListBoxMachines.ItemsSource as ObservableCollection<tbl_MachineResources>, machine, iStep, m => m.MR_Pos, (m, iPos) => m.MR_Pos = iPos))
                return false;

            string logContent = machine.MR_Number + " - " + machine.MR_Name;
            CUserActionDbLogger.LogActionStat(enLogTypes.TypeModifyMachines, CurrentUserLogin, logContent);
            return true;
        }

        private void MenuItemShowMachine_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is MenuItem))
                return;
            MenuItem mi = (MenuItem)sender;
            try
            {
                // Here the Tag conversion sits inside the try, so a Tag that Convert cannot read
                // is traced.
                long lResourceId = Convert.ToInt64(mi.Tag);
                ShowMachine(lResourceId);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Loads the machine by id and opens its edit dialog. The result is false only when no
        /// machine has the id or an exception occurs; the dialog's result is not read, and the
        /// machine list is not reloaded here.
        /// </summary>
        public bool ShowMachine(long lDbId)
        {
            try
            {
                long lResourceId = lDbId;
                IQueryable<tbl_MachineResources> humresslist = App.DBEntities.tbl_MachineResources.Where(m => m.MR_ID == lResourceId);
                if (humresslist.Count() == 0)
                    return false;

                tbl_MachineResources mr = humresslist.First();
                MachineResourceViewModel vmMachineRes = new MachineResourceViewModel(mr);

                AddMachineDlg dlgMachinem = new AddMachineDlg();
                dlgMachinem.DataContext = vmMachineRes;

                CColorManager colorManager = new CColorManager();
                // The colour picker's main palette is filled with the department colours currently
                // in use.
                dlgMachinem.CPMachineColor.MainPaletteItemsSource = colorManager.GetDepartmentColorsInUse();

                dlgMachinem.Owner = this;
                dlgMachinem.CurrentUserLogin = this.CurrentUserLogin;
                dlgMachinem.ShowDialog();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        private void ListBoxMachines_MouseDoubleClick(object sender, System.Windows.Input.MouseEventArgs e)
        {

            // Edits the machine taken straight from the clicked list item, without a database
            // lookup. The sender must be a ListBoxItem whose Content is a tbl_MachineResources.
            if (!(sender is ListBoxItem))
                return;

            try
            {
                ListBoxItem lbi = sender as ListBoxItem;
                tbl_MachineResources machine = lbi.Content as tbl_MachineResources;
                if (machine == null)
                    return;

                MachineResourceViewModel vmMachineRes = new MachineResourceViewModel(machine);

                AddMachineDlg dlgMachinem = new AddMachineDlg();
                dlgMachinem.DataContext = vmMachineRes;
                dlgMachinem.Owner = this;
                dlgMachinem.CurrentUserLogin = this.CurrentUserLogin;
                CColorManager colorManager = new CColorManager();
                dlgMachinem.CPMachineColor.MainPaletteItemsSource = colorManager.GetDepartmentColorsInUse();
                dlgMachinem.ShowDialog();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        private void MenuItemMachine_Click(object sender, RoutedEventArgs e)
        {
            // The dialog and the reload use separate try blocks. A failure while showing the
            // dialog returns before any reload, and the list is reloaded only when the dialog
            // closed with true.
            bool dialogResult = false;
            try
            {
                //Neuen Maschinendialog aufmachen
                AddMachineDlg dlgMachinem = new AddMachineDlg();
                dlgMachinem.Owner = this;

                CColorManager colorManager = new CColorManager();
                dlgMachinem.CPMachineColor.MainPaletteItemsSource = colorManager.GetDepartmentColorsInUse();

                dlgMachinem.ShowDialog();
                dialogResult = dlgMachinem.DialogResult.HasValue && dlgMachinem.DialogResult.Value;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return;
            }

            if (dialogResult)
            {
                try
                {
                    NorlaRixResourceTimePlannerEntities curDeb = App.DBEntities;
                    // The reload queries the visible machines through the shared context.
                    this.ListBoxMachines.ItemsSource = MachineResourceViewModel.GetMachines(true, curDeb);
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                }
            }
        }

        #region ZoomTimeScale
        private void btnZoomIn_Click(object sender, RoutedEventArgs e)
        {
            //Durch die Zeiträume hochwerten
            if (this.GanttChartTaskListViewZoomComboBox.SelectedIndex < this.GanttChartTaskListViewZoomComboBox.Items.Count)
            {
                // Selects the next entry of the zoom combo box; with nothing selected (-1) this
                // moves to the first entry.
                this.GanttChartTaskListViewZoomComboBox.SelectedIndex = this.GanttChartTaskListViewZoomComboBox.SelectedIndex + 1;
            }
        }

        private void btnZoomOut_Click(object sender, RoutedEventArgs e)
        {
            //Durch die Zeiträume zurückgehen
            if (this.GanttChartTaskListViewZoomComboBox.SelectedIndex > 0)
            {
                this.GanttChartTaskListViewZoomComboBox.SelectedIndex = this.GanttChartTaskListViewZoomComboBox.SelectedIndex - 1;
            }
        }
        #endregion

        #region  ProjektbaumFilter
        private void btnSearchProject_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when the project tree has no items source yet.
            if (this.treeViewProjects.ItemsSource == null)
                return;

            ApplyProjectFilters();
        }

        public void ApplyProjectFilters()
        {
            if (this.treeViewProjects.ItemsSource == null)
                return;

            // The filter sits on the default view of the items source, which WPF shares among all
            // controls bound to the same collection. Assigning Filter makes the view evaluate
            // every item again, so calling this again after the criteria change updates the tree.
            ICollectionView collectionView = CollectionViewSource.GetDefaultView(this.treeViewProjects.ItemsSource);
            // ProjectTreeFilterCallback decides for each item whether it is shown.
            collectionView.Filter = new Predicate<object>(ProjectTreeFilterCallback);
        }
        public void RemoveProjectFilters()
        {
            if (this.treeViewProjects.ItemsSource == null)
                return;

            ICollectionView collectionView = CollectionViewSource.GetDefaultView(this.treeViewProjects.ItemsSource);
            // A null filter shows every project again.
            collectionView.Filter = null;
            try
            {
                // Both filter combo boxes are cleared by setting their SelectedIndex to -1, and
                // any exception thrown while doing so is ignored.
                this.cbxProjectFilters.SelectedIndex = -1;
                this.cbxProjectResponsibleHr.SelectedIndex = -1;
            }
            catch (Exception) { }
        }         

        #endregion

    }
}
