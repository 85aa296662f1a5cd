/*
 * Drives a Telerik dialog window that creates a new task under a project section or edits an
 * existing one, together with its human, machine and article assignments, breaks, shift and
 * worked-time bookings. The caller sets SectionId and, to edit, TaskId; each setter loads data
 * into the controls at once, and a loaded or created tbl_Task becomes the DataContext that every
 * later handler reads. Window_Loaded then switches the controls between create mode and edit mode,
 * and the save buttons run SaveAction, which validates with CheckInput before calling CreateTask
 * or SaveTask. All reads and writes go through the shared App.DBEntities context, and adding or
 * deleting an assignment or break is saved straight away. When the owner is a MainWindow, the
 * dialog pushes refreshes and calculation data to it after changes, and on close it reloads the
 * task from the store unless the dialog is read-only.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;
// Telerik
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

using ResourceTimePlanner.Model;


namespace ResourceTimePlanner.Dlg
{
    /// <summary>
    /// Interaction logic for TaskDlg.xaml
    /// </summary>
    public partial class TaskDlg : RadWindow
    {
        /// <summary>
        /// Section the task belongs to; CreateTask writes it into T_FK_S_ID.
        /// </summary>
        private long m_lSectionId;
        /// <summary>
        /// Setting this runs GetSectionData at once, which fills the project and section boxes and
        /// overwrites the start and end picker values. ParentTask therefore has to be set
        /// beforehand for its name to appear in the section label.
        /// </summary>
        public long SectionId
        {
            get { return m_lSectionId; }
            set { m_lSectionId = value; this.SectionLoaded = GetSectionData(); }
        }
        /// <summary>
        /// True when GetSectionData found the section; false when no section has this id or the
        /// load threw.
        /// </summary>
        public bool SectionLoaded { get; set; }

        /// <summary>
        /// Project id of the loaded section, written by GetSectionData.
        /// </summary>
        private long m_lProjectId;

        /// <summary>
        /// Id of the edited task. CreateTask writes this field directly rather than through TaskId,
        /// so creating a task does not trigger a reload.
        /// </summary>
        private long m_lTaskId;
        /// <summary>
        /// Setting this runs GetTaskData, which makes the task the DataContext and fills the effort
        /// and milestone controls. TaskLoaded records whether that worked, and that flag selects
        /// edit mode over create mode throughout the dialog.
        /// </summary>
        public long TaskId
        {
            get { return m_lTaskId; }
            set { m_lTaskId = value; this.TaskLoaded = GetTaskData(); }
        }
        /// <summary>
        /// False means create mode: Window_Loaded shows the creation controls and SaveAction calls
        /// CreateTask. SaveAction sets it to true after a successful create, and ClearInputs puts
        /// it back to false.
        /// </summary>
        public bool TaskLoaded { get; set; }

        /// <summary>
        /// Start of the task as it was loaded or created. CheckInput accepts a start at or before
        /// now only while the task's T_Start still equals this value.
        /// </summary>
        public DateTime? LoadingStartDate { get; set;}
        /// <summary>
        /// Backing field of IsReadOnly; once it holds true, the getter returns true without asking
        /// for permissions again.
        /// </summary>
        protected bool m_bIsReadOnly;

        #region INotifyPropertyChanged Member

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the named property. The handler is copied to a local first,
        /// so a subscriber removed between the null check and the call cannot cause a null
        /// invocation.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Read-only when no user is logged in, when the flag is already set, or when the user's
        /// permission for the current DisplayState is anything other than Write. The getter stores
        /// the permission result in the flag, so a read-only answer sticks for the rest of the
        /// dialog's life unless the setter clears it.
        /// </summary>
        public bool IsReadOnly
        {
             get {
                 // Without a login no permission can be looked up; this case leaves the flag
                 // untouched, so setting a user later still leads to a permission check.
                 if (CurrentUserLogin == null)
                 {
                     return true;
                 }
                 if (m_bIsReadOnly == true)
                 {
                     return true;
                 }
                // Example: Write gives false, and the next read asks again; any other permission
                // gives true, which is remembered in the flag.
                enPermission permission = CurrentUserLogin.GetPermissions(this.DisplayState);
                m_bIsReadOnly = (permission.Equals(enPermission.Write)) ? false:true;
    			return m_bIsReadOnly;
            }
            set 
            {
                m_bIsReadOnly = value;
            }            
        }
        /// <summary>
        /// Inverse of IsReadOnly, so each read also runs its permission check.
        /// </summary>
        public bool IsNotReadOnly { get { return !this.IsReadOnly; } }

        /// <summary>
        /// True when either effort box holds a value above zero. For example, 0 hours and 30
        /// minutes give true, while two empty or zero boxes give false. The effort ValueChanged
        /// handlers raise PropertyChanged for it.
        /// </summary>
        public bool HasPlannedTime
        {
            get 
            {
                double? dTxtValue = TextBoxEffortHours.Value;
                if  ( dTxtValue.HasValue == true)
                { 
                    if  (TextBoxEffortHours.Value.Value > 0)
                    {
                        return true;
                    }
                }
                dTxtValue = TextBoxEffortMinutes.Value;
                if (dTxtValue.HasValue == true)
                { 
                    if  (TextBoxEffortMinutes.Value.Value > 0)
                    {
                        return true;
                    }
                }
                return false; 
            }
        }

        /// <summary>
        /// Task the new task is created under. CreateTask links to it, Window_Loaded caps the
        /// effort hours by its remaining effort, and GetSectionData appends its name to the section
        /// label.
        /// </summary>
        public tbl_Task  ParentTask { get; set; }

        /// <summary>
        /// Logged-in user; IsReadOnly asks it for permissions, and the action logger and the shift
        /// dialog receive it.
        /// </summary>
        public HumanResourceViewModel CurrentUserLogin { get; set; }

        /// <summary>
        /// Proposal, contract or planning view the dialog was opened from. It picks the permission
        /// checked, the preselected state, the section label text and which task states the owner
        /// window refreshes.
        /// </summary>
        public enDisplayStates DisplayState { get; set; }

        /// <summary>
        /// True when the loaded task carries an import id; set in GetTaskData.
        /// </summary>
        public bool IsImport { get; set; }
        #endregion
        /// <summary>
        /// Sets the numeric ranges before any data arrives: whole numbers only, hours from 0 up to
        /// Int32.MaxValue, minutes 0 to 59 and work percentage 1 to 100. The start picker gets now
        /// plus one hour, so a fresh task passes the start-after-now rule in CheckInput.
        /// </summary>
        public TaskDlg()
        {
            InitializeComponent();

            TextBoxEffortHours.NumberFormatInfo.NumberDecimalDigits = 0;
            TextBoxEffortHours.Minimum = 0;
            TextBoxEffortHours.Maximum = Int32.MaxValue;
            TextBoxEffortHours.Value = 0;

            TextBoxEffortMinutes.NumberFormatInfo.NumberDecimalDigits = 0;
            TextBoxEffortMinutes.Minimum = 0;
            TextBoxEffortMinutes.Maximum = 59;
            TextBoxEffortHours.Value = 0;

            StartDatePicker.SelectedValue = DateTime.Now.AddHours(1);

            UpDownCostsPerHour.NumberFormatInfo.NumberDecimalDigits = 0;

            TextBoxWorkPercantage.NumberFormatInfo.NumberDecimalDigits = 0;
            TextBoxWorkPercantage.Minimum = 1;
            TextBoxWorkPercantage.Maximum = 100;

            TextBoxCompletedEffortHours.NumberFormatInfo.NumberDecimalDigits = 0;
            TextBoxCompletedEffortMinutes.NumberFormatInfo.NumberDecimalDigits = 0;
            TextBoxCompletedEffortMinutes.Maximum = 59;
            
            // Writing false through the setter leaves the first IsReadOnly read to decide from the
            // user's permissions.
            IsReadOnly = false;
            ParentTask = null;
            LoadingStartDate = null;
        }

        /// <summary>
        /// Returns the context's whole tbl_Task set as a query, without any filter.
        /// </summary>
        private ObjectQuery<tbl_Task> Gettbl_TaskQuery(NorlaRixResourceTimePlannerEntities norlaRixResourceTimePlannerEntities)
        {
            ObjectQuery<tbl_Task> tbl_TaskQuery = norlaRixResourceTimePlannerEntities.tbl_Task;
            return tbl_TaskQuery;
        }

        /// <summary>
        /// Runs once the window is shown, after the caller has set SectionId, TaskId and
        /// ParentTask, and switches the layout to create mode or edit mode.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            TextBoxTaskName.Focus();

            // Nothing was loaded, so the effort boxes start at zero for a new task.
            if (TaskLoaded == false)
            {
                TextBoxEffortHours.Value = 0;
                TextBoxEffortMinutes.Value = 0;
            }
            
            // From here on, selecting a tab loads that tab's grid and combo data on demand.
            tabControlTaskProperties.SelectionChanged +=new RadSelectionChangedEventHandler(RadTabControl_SelectionChanged);
            ShowAdditionalTaskCtrls(TaskLoaded);
            
            // The name hints and the state list are shown only in create mode, so only then are
            // they filled.
            if (TaskLoaded == false)
            {
                RefreshTaskHints();
                RefreshTaskStates();
            }

            // A child task may take only what is left of the parent's effort in whole hours: the
            // parent's days times 24 plus its hours, minus the same for every existing child;
            // minutes are not counted. Example: a parent of 2 days 4 hours has 52; children of 10
            // hours and of 1 day 2 hours use 36, so the hours box allows at most 16.
            if (ParentTask != null)
            {
                 // Calculate the max effort for the task
                int iParentTaskHours = ParentTask.T_EffortHours + ParentTask.T_EffortDays*24;
                // Without children the whole parent effort stays available.
                if (ParentTask.tbl_TaskChilds.Count > 0)
                {
                    iParentTaskHours = iParentTaskHours - ParentTask.tbl_TaskChilds.Sum(ch => ch.T_EffortHours)
                        - ParentTask.tbl_TaskChilds.Sum(ch => ch.T_EffortDays * 24);
                }
                TextBoxEffortHours.Maximum = iParentTaskHours;
            }

            // Only Proposal gets its own label text; Contract and Planning both show the contract
            // text.
            if (DisplayState.Equals(enDisplayStates.Proposal) == true)
            {
                labelProjectSection.Content = ResourceTimePlanner.Properties.Resources.ProposalStateName;
            }
            else
            {
                labelProjectSection.Content = ResourceTimePlanner.Properties.Resources.ContractStateName;
            }
     }
        /// <summary>
        /// Fills the create-mode name combo with every distinct trimmed task name in the database,
        /// sorted, so a new task can reuse an existing name. Returns false and traces the error if
        /// the query fails.
        /// </summary>
        public bool RefreshTaskHints()
        {
            try
            {
                // The anonymous type with a single T_Name member lets Distinct compare the trimmed
                // names, so "Paint" and "Paint " appear once.
                this.cbxTextInTaskName.ItemsSource = (from t in App.DBEntities.tbl_Task select new { T_Name = t.T_Name.Trim()  }).Distinct().OrderBy(t => t.T_Name);

                return true;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the create-mode state combo with Proposal, Contract and Planning in that order,
        /// each tagged with its enum value, and preselects the one equal to DisplayState. Returns
        /// false and traces the error on failure.
        /// </summary>
        public bool RefreshTaskStates()
        {
          
            try
            {               
                // Clearing first keeps repeated calls from adding the three entries again.
                this.cbxTaskState.Items.Clear();

                RadComboBoxItem cbxiProposal = new RadComboBoxItem();
                cbxiProposal.Content = ResourceTimePlanner.Utils.ACResourceUtils.GetStateString(enDisplayStates.Proposal);
                cbxiProposal.Tag = enDisplayStates.Proposal;
                if (this.DisplayState.Equals(enDisplayStates.Proposal) == true)
                {
                    cbxiProposal.IsSelected = true;
                }
                this.cbxTaskState.Items.Add(cbxiProposal);

                RadComboBoxItem cbxiContract = new RadComboBoxItem();
                cbxiContract.Content = ResourceTimePlanner.Utils.ACResourceUtils.GetStateString(enDisplayStates.Contract);
                cbxiContract.Tag = enDisplayStates.Contract;
                if (this.DisplayState.Equals(enDisplayStates.Contract) == true)
                {
                    cbxiContract.IsSelected = true;
                }
                this.cbxTaskState.Items.Add(cbxiContract);

                RadComboBoxItem cbxiPlanning = new RadComboBoxItem();
                cbxiPlanning.Content = ResourceTimePlanner.Utils.ACResourceUtils.GetStateString(enDisplayStates.Planning);
                cbxiPlanning.Tag = enDisplayStates.Planning;
                if (this.DisplayState.Equals(enDisplayStates.Planning) == true)
                {
                    cbxiPlanning.IsSelected = true;
                }
                this.cbxTaskState.Items.Add(cbxiPlanning);          

                return true;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        // Helper function that shows/hide additional task controls.
        public void ShowAdditionalTaskCtrls(bool bShow)
        {
            // In create mode each tab that needs a stored task is disabled, since their handlers
            // all work on the task in the DataContext.
            tabTaskAssignment.IsEnabled = bShow;
            tabTaskSchedule.IsEnabled = bShow;
            tabTaskMachineAssignment.IsEnabled = bShow;
            // The article tab is enabled only when price calculation is switched on in the
            // settings. With bShow true and the setting off, its enabled state is left as it was;
            // bShow false always disables it.
            if ((bShow == true) &&
                (Properties.Settings.Default.EnablePriceCalculation == true))
            {
                tabTaskArticleAssignment.IsEnabled = bShow;
            }
            else if (bShow == false)
            {
                tabTaskArticleAssignment.IsEnabled = bShow;
            }
            tabTaskBreaks.IsEnabled = bShow;
            tabTaskWorkedBookings.IsEnabled = bShow;
            // Edit mode shows the plain name box, the completed-effort fields and the state as a
            // label. Create mode swaps in the name combo with hints and the state combo instead.
            // Hidden keeps the layout space, unlike Collapsed.
            if (bShow == true)
            {
                this.TextBoxCompletedEffortHours.Visibility = Visibility.Visible;
                this.LabelTaskCompletedEffortHours.Visibility = Visibility.Visible;
                this.TextBoxCompletedEffortMinutes.Visibility = Visibility.Visible;
                this.LabelTaskCompletedEffortMinutes.Visibility = Visibility.Visible;
                this.LabelCompletedEffort.Visibility = Visibility.Visible;
                this.TextBoxTaskName.Visibility = Visibility.Visible;
                this.cbxTextInTaskName.Visibility = Visibility.Hidden;
                this.lblTaskStateContent.Visibility = Visibility.Visible;
                this.cbxTaskState.Visibility = Visibility.Hidden;
            }
            else
            {
                this.TextBoxCompletedEffortHours.Visibility = Visibility.Hidden;
                this.LabelTaskCompletedEffortHours.Visibility = Visibility.Hidden;
                this.TextBoxCompletedEffortMinutes.Visibility = Visibility.Hidden;
                this.LabelTaskCompletedEffortMinutes.Visibility = Visibility.Hidden;
                this.LabelCompletedEffort.Visibility = Visibility.Hidden;
                this.TextBoxTaskName.Visibility = Visibility.Hidden;
                this.cbxTextInTaskName.Visibility = Visibility.Visible;
                this.lblTaskStateContent.Visibility = Visibility.Hidden;
                this.cbxTaskState.Visibility = Visibility.Visible;
            }

            return;

        }

        /// <summary>
        /// Event: Button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult false tells the caller nothing was accepted; RadWindow_Closed still
            // runs afterwards and reloads the task from the store.
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Event: Button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
           // true lets SaveAction offer to add another task after a create. The result is not
           // needed, because the window stays open.
           SaveAction(true);
        }
            
        /// <summary>
        /// Event: Button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSaveAndClose_Click(object sender, RoutedEventArgs e)
        {
            // false suppresses the add-another question, so a successful save always leads to
            // Close. Exceptions from Close are swallowed.
            if (SaveAction(false) == true)  
            {
                try
                {
                    this.Close();
                }
                catch (System.Exception)
                {
                }
            }
        }


        /// <summary>
        /// Validates, then creates or saves the task depending on TaskLoaded, updates the status
        /// bar, pushes the changes to the owner window and, for a new task, may ask whether to add
        /// another. Returns true only when the task was stored and the dialog is not being reset
        /// for another entry.
        /// </summary>
        protected bool SaveAction(bool bAllowAdditional)
        {
            // Check input.
            if (CheckInput() == false)
            {
                return false;
            }

            bool bRet = false;
            bool bCreateMode = false;
            // A successful create switches the dialog to edit mode through TaskLoaded, so a second
            // click on Save updates the same task instead of inserting another one.
            if (TaskLoaded == false)
            {
                TaskLoaded = CreateTask();
                bRet = TaskLoaded;
                bCreateMode = true;
            }
            else
            {
                bRet = SaveTask();
            }
            // A failure of either path is reported with the message about the calculated end
            // exceeding the maximum end, and the dialog stays open with its inputs.
            if (bRet == false)
            {
                RadWrapper.RadMessageBox.Show(this,ResourceTimePlanner.Properties.Resources.TaskCalcEndExceedsMaxEnd,ResourceTimePlanner.Properties.Resources.Error,MessageBoxButton.OK,MessageBoxImage.Warning);
                return bRet;
            }


            // The status text combines the task number with the text of the plain name box.
            string sTaskName = TextBoxTaskNumber.Text + " - " + this.TextBoxTaskName.Text;
            sTaskName = string.Format(ResourceTimePlanner.Properties.Resources.SaveTaskSuccess, sTaskName);

            // Update the main status bar.
            App.UpdateMainStatus(sTaskName);

            // For both paths the owner is refreshed with create mode on, so task parents are
            // refreshed too. The calculation data for the task and its project are then saved
            // through the owner.
            this.DialogResult = bRet;
            RefreshCurrrentTask(true, true);
            SaveTaskCalcData();


            // Yes clears the inputs and keeps the dialog open for another new task, Cancel closes
            // it, and No keeps it open with the new task loaded. ShowAdditionalTaskCtrls then
            // matches the layout to TaskLoaded: false after Yes, true after No.
            if (bCreateMode == true)
            {
                if (bAllowAdditional == true)
                {
                    MessageBoxResult result = RadWrapper.RadMessageBox.Show(this,ResourceTimePlanner.Properties.Resources.AddItemAgainQuestion,
                        ResourceTimePlanner.Properties.Resources.AddItemAgainQujestionCaption,
                        MessageBoxButton.YesNoCancel,MessageBoxImage.Question);
                    if (result == MessageBoxResult.Yes)
                    {
                        this.ClearInputs();
                        this.RefreshTaskHints();
                        this.TextBoxTaskName.Focus();
                        this.cbxTextInTaskName.Focus();
                        // Set the result to false to indicate that the savings should be called again.
                        bRet = false;
                    }
                    else if (result == MessageBoxResult.Cancel)
                    {
                        Close();
                        return false;
                    }
                    ShowAdditionalTaskCtrls(TaskLoaded);
                }
            }
            return bRet;
        }


        /// <summary>
        /// Writes an existing task back. This covers effort and milestone from the unbound
        /// controls, the end recalculation, the rows of the three assignment grids and the chosen
        /// shift, followed by one SaveChanges on the shared context. Returns false without saving
        /// when the end recalculation fails, and on any exception.
        /// </summary>
        private bool SaveTask()
        {
            try
            {
                tbl_Task dbTask = base.DataContext as tbl_Task;

                if ( dbTask != null)
                {
                    // The effort fields and the milestone box as in CreateTask, before the end is
                    // recalculated from them.
                    int iHours = Convert.ToInt32(TextBoxEffortHours.Value);
                    // Hours beyond a day move into days: 50 hours give 2 days and 2 hours.
                    dbTask.T_EffortDays = iHours / 24;
                    dbTask.T_EffortHours = iHours % 24;
                    dbTask.T_EffortMinutes = Convert.ToInt32(TextBoxEffortMinutes.Value);
                    // A null or unchecked box stores 0, a checked one 1.
                    dbTask.T_IsMileStone = Convert.ToInt64(chkbxIsMileStone.IsChecked == true);
                    TaskViewModel taskVM = new TaskViewModel(dbTask);
                    // ResetCalcEnd works on the entity with the new effort. A false result stops
                    // the save before anything is written, and SaveAction then shows its error.
                    if (taskVM.ResetCalcEnd () == false)
                    {
                        return false;
                    }
                }

                // Save the HR assocs.
                if (HumanResourcesAssocGrid.ItemsSource is ObservableCollection<HumanTaskAssocViewModel>)
                {
                    // Each row's view model is asked to save its own edits before the context is
                    // saved below.
                    ObservableCollection<HumanTaskAssocViewModel> observableCollectionAssigns = HumanResourcesAssocGrid.ItemsSource as ObservableCollection<HumanTaskAssocViewModel>;
                    foreach (HumanTaskAssocViewModel vmAssoc in observableCollectionAssigns)
                    {
                        vmAssoc.SaveChanges();
                    }
                }

                // Save the Machine assocs.
                if (MachineResourcesAssocGrid.ItemsSource is ObservableCollection<MachineTaskAssocViewModel>)
                {
                    ObservableCollection<MachineTaskAssocViewModel> observableCollectionAssigns = MachineResourcesAssocGrid.ItemsSource as ObservableCollection<MachineTaskAssocViewModel>;
                    foreach (MachineTaskAssocViewModel vmAssoc in observableCollectionAssigns)
                    {
                        vmAssoc.SaveChanges();
                    }
                }

                // Article rows are handled the same way as human and machine rows.
                if (ArticleResourcesAssocGrid.ItemsSource is ObservableCollection<ArticleTaskAssocViewModel>)
                {
                    ObservableCollection<ArticleTaskAssocViewModel> observableCollectionAssigns = ArticleResourcesAssocGrid.ItemsSource as ObservableCollection<ArticleTaskAssocViewModel>;
                    foreach (ArticleTaskAssocViewModel vmAssoc in observableCollectionAssigns)
                    {
                        vmAssoc.SaveChanges();
                    }
                }

                // Save the shift.
                MainWindow window = null;
                // The shift, the import flag and the owner calculation apply only when there is a
                // task in the DataContext.
                if (dbTask != null)
                {
                    // Save the shift.
                    dbTask = (tbl_Task)this.DataContext;
                    // Only a selected shift is written; an empty selection leaves the task's shift
                    // as it is.
                    if ((this.ComboBoxShiftAssignment.SelectedValue != null) && 
                        (dbTask != null))
                    {
                        dbTask.tbl_Shifts = ((tbl_Shifts) this.ComboBoxShiftAssignment.SelectedItem);
                    }
                    // Editing a task of a freshly imported project clears the project's new-import
                    // mark.
                    if ((dbTask != null) && (dbTask.tbl_Sections.tbl_Project.P_IsNewImport == true))
                    {
                        dbTask.tbl_Sections.tbl_Project.P_IsNewImport = false;
                    }
                    // Calculation.
                    if ((Owner != null) && (Owner.GetType().Equals(typeof(MainWindow))))
                    {
                        // The owner recalculates the task and its project before the context is
                        // saved below.
                        window = (MainWindow) Owner;
                        window.SaveTaskCalcData(dbTask);
                        window.SaveProjectCalcData(dbTask.tbl_Sections.tbl_Project);
                    }
                }

                // One SaveChanges stores the task, the shift, the import flag and anything else
                // changed in the shared context. After that, the owner is told that nothing is
                // left to save.
                App.DBEntities.SaveChanges(); 
                                      if (window != null)
                        {
                            window.SetSaveRequired(false);
                        }

                // Log text has the form "number - name(section number -> project number - project
                // name)".
                string sName = dbTask.T_Number + " - " + dbTask.T_Name + "(" + dbTask.tbl_Sections.S_SectionNumber + " -> " + dbTask.tbl_Sections.tbl_Project.P_ProjectNumber + " - " + dbTask.tbl_Sections.tbl_Project.P_Name + ")";
                ResourceTimePlanner.Logging.CUserActionDbLogger.LogActionStat(enLogTypes.TypeModify,this.CurrentUserLogin , sName);

                return true;
            }

            catch (System.Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// Builds a new tbl_Task from the controls, computes a first calculated end, attaches the
        /// configured shift, runs ResetCalcEnd and stores the task with SaveChanges. On success the
        /// new task becomes the DataContext and its id and start are kept; on any failure it
        /// returns false.
        /// </summary>
        private bool CreateTask()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities norlaRixResourceTimePlannerEntities = App.DBEntities;

                tbl_Task dbTask = norlaRixResourceTimePlannerEntities.tbl_Task.CreateObject();
                // In create mode the name combo is visible, and its text wins when it is not
                // empty; otherwise the plain name box is used.
                if ((cbxTextInTaskName.Visibility == Visibility.Visible) &&
                    (string.IsNullOrEmpty(cbxTextInTaskName.Text) == false))
                {
                    dbTask.T_Name = cbxTextInTaskName.Text;
                }
                else
                {
                    dbTask.T_Name = TextBoxTaskName.Text;
                }

                // Test if the end date is set.
                if (EndDatePicker.SelectedValue == null)
                {
                    // CheckInput lets a milestone through without an end, so the end falls back to
                    // the start.
                    EndDatePicker.SelectedValue = StartDatePicker.SelectedValue;
                }

                dbTask.T_Start = StartDatePicker.SelectedValue.Value;
                dbTask.T_End = EndDatePicker.SelectedValue.Value;
                // Unchecked or null stores 0, checked stores 1.
                if ( chkbxIsMileStone.IsChecked != null)
                {
                    dbTask.T_IsMileStone = Convert.ToInt64(chkbxIsMileStone.IsChecked.Value);
                }
                else
                {
                    dbTask.T_IsMileStone = 0;
                }
                dbTask.T_FK_S_ID = m_lSectionId;
                dbTask.T_Number = TextBoxTaskNumber.Text;
                // Effort is split as in SaveTask, with days taken from whole 24-hour blocks.
                // Example: 26 hours and 15 minutes give 1 day, 2 hours and 15 minutes.
                int iHours = Convert.ToInt32(TextBoxEffortHours.Value);
                int iDays = iHours / 24;
                int iMinHours = iHours % 24;
                int iMin = Convert.ToInt32(TextBoxEffortMinutes.Value);
                dbTask.T_EffortMinutes = iMin;
                dbTask.T_EffortHours = iMinHours;
                dbTask.T_EffortDays = iDays;
                dbTask.T_Description = TextBoxTaskDescription.Text;

                // The first end estimate is the start plus the effort as elapsed time. A start of
                // 08:00 with 1 day, 2 hours and 15 minutes gives 10:15 on the next day;
                // ResetCalcEnd then runs on the task.
                dbTask.T_CalculatedEnd = dbTask.T_Start.Add(new TimeSpan(iDays, iMinHours, iMin, 0));
                // The state combo's selected value is cast to int, so it has to yield the state
                // number. The same value is kept in T_TaskStateOrg.
                dbTask.T_TaskState = (int) this.cbxTaskState.SelectedValue;
                dbTask.T_TaskStateOrg = dbTask.T_TaskState;
                dbTask.T_IsVisible = true;

                if (ParentTask != null)
                {
                    dbTask.T_FK_TaskParent_ID = ParentTask.T_ID;
                }
                
                // Shifts.
                tbl_Shifts dbShift = ShiftViewModel.GetConfiguredShift();
                // Without a configured shift the task's shift fields are left unset.
                if ( dbShift != null)
                {
                    dbTask.T_FK_SH_ID = dbShift.SH_ID;
                    dbTask.tbl_Shifts = dbShift;
                }

                // Reset the end date.
                TaskViewModel taskVM = new TaskViewModel(dbTask);
                // If the end cannot be reset, the new object is deleted from the context again,
                // any error from that is ignored, and nothing is saved.
                if (taskVM.ResetCalcEnd() == false)
                {
                    try
                    {
                        norlaRixResourceTimePlannerEntities.tbl_Task.DeleteObject(dbTask);
                    }
                    catch (System.Exception)
                    {
                    }
                    return false;
                }

                norlaRixResourceTimePlannerEntities.AddTotbl_Task(dbTask);
                // As in SaveTask, adding a task to a freshly imported project clears the project's
                // new-import mark.
                if (dbTask.tbl_Sections.tbl_Project.P_IsNewImport == true)
                {
                    dbTask.tbl_Sections.tbl_Project.P_IsNewImport = false;
                }
                // T_ID is read only after this save.
                norlaRixResourceTimePlannerEntities.SaveChanges();

                string sName = dbTask.T_Number + " - " + dbTask.T_Name + "(" + dbTask.tbl_Sections.S_SectionNumber + " -> " + dbTask.tbl_Sections.tbl_Project.P_ProjectNumber + " - " + dbTask.tbl_Sections.tbl_Project.P_Name + ")";
                ResourceTimePlanner.Logging.CUserActionDbLogger.LogActionStat(enLogTypes.TypeAdd, this.CurrentUserLogin , sName);


                // The field is set directly; going through TaskId would reload the task with
                // GetTaskData.
                this.m_lTaskId = dbTask.T_ID;
                this.LoadingStartDate = dbTask.T_Start;
                // From here on the dialog works on the stored task, as in edit mode.
                base.DataContext = dbTask;
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Loads the task with TaskId, makes it the DataContext and copies effort and milestone
        /// into the unbound controls. Returns false when no task has that id or the query fails,
        /// which leaves the dialog in create mode.
        /// </summary>
        private bool GetTaskData()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities norlaRixResourceTimePlannerEntities = App.DBEntities;
                IQueryable<tbl_Task> queryProjects = (from p in norlaRixResourceTimePlannerEntities.tbl_Task where (p.T_ID == TaskId) select p);

                // Count runs a separate query before First fetches the row.
                if (queryProjects.Count() == 0)
                {
                    return false;
                }
                tbl_Task dbTask = queryProjects.First();
                // Kept so CheckInput can tell an untouched past start from a changed one.
                LoadingStartDate = dbTask.T_Start;
                base.DataContext = dbTask;
                // The effort and milestone fields are unbound; SaveTask writes them back.
                TextBoxEffortHours.Value = dbTask.T_EffortDays * 24 + dbTask.T_EffortHours;
                TextBoxEffortMinutes.Value = dbTask.T_EffortMinutes;
                chkbxIsMileStone.IsChecked = dbTask.T_IsMileStone != 0;

                IsImport = (dbTask.T_FK_ImportID.HasValue == true);

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Prepares the dialog for another new task after SaveAction's Yes answer. The DataContext
        /// is dropped and TaskLoaded is set back, so the next save creates a task instead of
        /// updating one.
        /// </summary>
        protected void ClearInputs()
        {
            base.DataContext = null;
            this.TaskLoaded = false;

            // Only the name combo's text is cleared; the unbound effort boxes keep the previous
            // task's values.
            cbxTextInTaskName.Text = string.Empty;
        }

        /// <summary>
        /// Loads the section with SectionId and fills the project customer, project name and
        /// section label. It also limits both date pickers to the project's start and end and
        /// presets the end to the project end. Returns false when the section is missing or the
        /// load fails.
        /// </summary>
        protected bool GetSectionData()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities norlaRixResourceTimePlannerEntities = App.DBEntities;
                IQueryable<tbl_Sections> queryProjects = (from p in norlaRixResourceTimePlannerEntities.tbl_Sections where (p.S_ID == SectionId) select p);

                if (queryProjects.Count() == 0)
                {
                    return false;
                }
                tbl_Sections dbSection = queryProjects.First();

                TextBoxProjectCustomer.Text = dbSection.tbl_Project.P_Customer;
                TextBoxProjectName.Text = dbSection.tbl_Project.P_Name;
                string sSectionName = string.Empty;
                // When tbl_Sections2 is set, its name comes first. "Build" there and section
                // "Walls" give "Build - Walls", and a parent task "Frame" adds " / Frame".
                if ((dbSection.tbl_Sections2 != null) && (dbSection.tbl_Sections2.Equals(DBNull.Value) == false))
                {
                    sSectionName += dbSection.tbl_Sections2.S_Name + " - ";
                }
                sSectionName += dbSection.S_Name;
                if (ParentTask != null)
                {
                    sSectionName = sSectionName + " / " + ParentTask.T_Name;
                }
                m_lProjectId = dbSection.tbl_Project.P_ID;
                TextBoxProjectSection.Text = sSectionName;
                // Dates outside the project's span cannot be picked for the task.
                StartDatePicker.SelectableDateStart = dbSection.tbl_Project.P_Start;
                StartDatePicker.SelectableDateEnd = dbSection.tbl_Project.P_End;
                EndDatePicker.SelectableDateStart = dbSection.tbl_Project.P_Start;
                EndDatePicker.SelectableDateEnd = dbSection.tbl_Project.P_End;

                // This sets the start again, an hour from now as in the constructor, so that it
                // passes the start-after-now check in CheckInput.
                StartDatePicker.SelectedValue = DateTime.Now.AddHours(1);
                // The end defaults to the project end, not to start plus effort.
                EndDatePicker.SelectedValue = dbSection.tbl_Project.P_End;

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the input of the window.
        /// </summary>
        /// <returns></returns>
        protected bool CheckInput()
        {
            // Checks run in a fixed order and stop at the first failure, which is shown in a
            // message box: name, start, end, start not after end, start in the future, then
            // non-zero effort. Milestones skip the end and effort checks.
            bool bIsMilestone = false;
            if (chkbxIsMileStone.IsChecked != null)
            {
                if (chkbxIsMileStone.IsChecked.Value.Equals(true) == true)
                {
                    bIsMilestone = true;
                }
            }
            // Either name source is enough, whichever mode is shown.
            if ((String.IsNullOrEmpty(this.TextBoxTaskName.Text) == true) && 
                (String.IsNullOrEmpty(this.cbxTextInTaskName.Text) == true))
            {
                RadWrapper.RadMessageBox.Show(this,ResourceTimePlanner.Properties.Resources.TaskAddNoName, ResourceTimePlanner.Properties.Resources.Error,MessageBoxButton.OK, MessageBoxImage.Warning);
                this.TextBoxTaskName.Focus();
                return false;
            }

            if (this.StartDatePicker.SelectedValue == null)
            {
                RadWrapper.RadMessageBox.Show(this,ResourceTimePlanner.Properties.Resources.ProjectAddNoStart, ResourceTimePlanner.Properties.Resources.Error,MessageBoxButton.OK, MessageBoxImage.Warning);
                this.StartDatePicker.Focus();
                return false;
            }
            // A milestone may have no end; CreateTask then uses the start as end.
            if ((this.EndDatePicker.SelectedValue == null) &&
                (bIsMilestone == false))
            {
                RadWrapper.RadMessageBox.Show(this,ResourceTimePlanner.Properties.Resources.ProjectEndNoEnd, ResourceTimePlanner.Properties.Resources.Error,MessageBoxButton.OK, MessageBoxImage.Warning);
                this.EndDatePicker.Focus();
                return false;
            }
            if (bIsMilestone == false)
            { 
                // Equal start and end pass; only a start after the end is rejected.
                if (StartDatePicker.SelectedValue.Value > EndDatePicker.SelectedValue.Value)
                {
                    RadWrapper.RadMessageBox.Show(this,ResourceTimePlanner.Properties.Resources.ProjectAddEndBeforeStart, ResourceTimePlanner.Properties.Resources.Error,MessageBoxButton.OK, MessageBoxImage.Warning);
                    this.StartDatePicker.Focus();
                    return false;
                }
            }

            // Proove the start date is greater now.
            if (StartDatePicker.SelectedValue.Value <= DateTime.Now)
            {
                // An existing task may keep a start that has meanwhile passed. It fails only if
                // T_Start differs from the start it was loaded with, and the picker is then reset
                // to that loaded start. A new task, or one without a loaded start, always needs a
                // start after now.
                if ((base.DataContext != null) && (this.LoadingStartDate != null))
                {
                    tbl_Task dbTask = (tbl_Task)base.DataContext;
                    if (dbTask.T_Start.Equals(this.LoadingStartDate.Value) == false)
                    {
                        RadWrapper.RadMessageBox.Show(this,ResourceTimePlanner.Properties.Resources.TaskAddNowAfterStart, ResourceTimePlanner.Properties.Resources.Error,MessageBoxButton.OK, MessageBoxImage.Warning);
                        StartDatePicker.SelectedValue = this.LoadingStartDate.Value;
                        return false;
                    }
                }
                else
                {
                    RadWrapper.RadMessageBox.Show(this,ResourceTimePlanner.Properties.Resources.TaskAddNowAfterStart, ResourceTimePlanner.Properties.Resources.Error,MessageBoxButton.OK, MessageBoxImage.Warning);
                    this.StartDatePicker.Focus();
                    return false;
                }
            }

            // Proove the planned time
            if (chkbxIsMileStone.IsChecked.Value == false)
            {
                // The effort is compared in minutes, with empty boxes counted as zero. For
                // example, 0 hours and 5 minutes give 5 and pass, while 0 and 0 give 0 and fail.
                double? dPlannedMinutes = this.TextBoxEffortHours.Value;
                if ((dPlannedMinutes.GetValueOrDefault() * 60 + this.TextBoxEffortMinutes.Value.GetValueOrDefault()) == 0)
                {
                    RadWrapper.RadMessageBox.Show(this,ResourceTimePlanner.Properties.Resources.TaskNoTime, ResourceTimePlanner.Properties.Resources.Error,MessageBoxButton.OK, MessageBoxImage.Warning);
                    this.StartDatePicker.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Loads a tab's data only when that tab is selected, so each tab is refreshed from the
        /// database every time the user switches to it. Only one branch runs per selection.
        /// </summary>
        private void RadTabControl_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (tabTaskAssignment.IsSelected == true)
            {
                RefreshAssociationCtrls();
            }
            else if (tabTaskSchedule.IsSelected == true)
            {
                RefreshScheduleCtrls();
            }
            else if (tabTaskMachineAssignment.IsSelected == true)
            {
                RefreshMachineAssociationCtrls();
            }
            else if (tabTaskArticleAssignment.IsSelected == true)
            {
                RefreshArticleAssociationCtrls();
            }
            else if (tabTaskBreaks.IsSelected == true)
            {
                RefreshTaskBreakCtrls();
            }
            else if (tabTaskWorkedBookings.IsSelected == true)
            {
                RefreshWorkedTimeCtrls();
            }

        }

        /// <summary>
        /// Refresh the associations assign grid.
        /// </summary>
        /// <returns></returns>
        public bool RefreshAssociationCtrls()
        {
            try
            {
                // Fills the grid with the task's current human assignments and the user combo with
                // the people still assignable. Returns false when there is no task in the
                // DataContext.
                if ((base.DataContext != null) && (base.DataContext is tbl_Task))
                {
                    tbl_Task dbTask = (tbl_Task)this.DataContext;
                    ObservableCollection<HumanTaskAssocViewModel> hrVMs = HumanTaskAssocViewModel.GetTaskAssociations(dbTask);
                    this.HumanResourcesAssocGrid.ItemsSource = hrVMs;

                    ObservableCollection<tbl_HumanResources> hrs = null;
                    // A task without a parent, or whose parent has no human assignments, may use
                    // every person GetHumanResources(true) returns. Otherwise only the people
                    // assigned to the parent are offered.
                    if ((dbTask.T_FK_TaskParent_ID.HasValue == false) ||
                         (dbTask.tbl_TaskParent.tbl_HumanTaskAssoc.Count == 0))
                    {
                        hrs = HumanResourceViewModel.GetHumanResources(true);
                    }
                    else
                    {
                        hrs = new ObservableCollection<tbl_HumanResources>();
                        foreach (tbl_HumanTaskAssoc dbAssoc in dbTask.tbl_TaskParent.tbl_HumanTaskAssoc)
                        {
                            hrs.Add(dbAssoc.tbl_HumanResources);
                        }
                    }
                    // Remove the hr entries. 
                    foreach (HumanTaskAssocViewModel haVM in hrVMs)
                    {
                        // People already assigned to this task are taken out by their entity
                        // object, so the combo does not offer them again.
                        if  (hrs.Contains(haVM.Entity.tbl_HumanResources) == true)
                        {
                            hrs.Remove(haVM.Entity.tbl_HumanResources);
                        }
                    }

                    // Candidates are wrapped into view models because ButtonAddUser_Click expects
                    // a HumanResourceViewModel as the selection.
                    ComboBoxAssignmentUser.ItemsSource = HumanResourceViewModel.GetHumanViewModelsFromCollection(hrs,false);
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Refresh the associations machine assign grid.
        /// </summary>
        /// <returns></returns>
        public bool RefreshMachineAssociationCtrls()
        {
            try
            {
                // Same pattern for machines: a grid of the current machine assignments and a combo
                // of the remaining machines. Returns false without a task.
                if ((base.DataContext != null) && (base.DataContext is tbl_Task))
                {
                    tbl_Task dbTask = (tbl_Task)this.DataContext;
                    ObservableCollection<MachineTaskAssocViewModel> mrVMs = MachineTaskAssocViewModel.GetTaskAssociations(dbTask);
                    this.MachineResourcesAssocGrid.ItemsSource = mrVMs;

                    // All machines in the database are loaded; unlike the human list, no parent
                    // restriction applies.
                    ObservableCollection<tbl_MachineResources> mrs = new ObservableCollection<tbl_MachineResources>(from mr in App.DBEntities.tbl_MachineResources select mr);
                    // Remove the hr entries. 
                    foreach (MachineTaskAssocViewModel haVM in mrVMs)
                    {
                        if (mrs.Contains(haVM.Entity.tbl_MachineResources) == true)
                        {
                            mrs.Remove(haVM.Entity.tbl_MachineResources);
                        }
                    }

                    ComboBoxAssignmentMachine.ItemsSource = mrs;
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Helper methode that refreshes the task schedule controls.
        /// </summary>
        /// <returns></returns>
        public bool RefreshScheduleCtrls()
        {
            try
            {
                // Offers the active shifts and selects the task's current shift in the combo;
                // SaveTask later writes the selection back.
                if (this.DataContext is tbl_Task)
                {
                    tbl_Task dbTask = (tbl_Task)base.DataContext;
                    ObservableCollection<tbl_Shifts> shifts = ShiftViewModel.GetActiveShifts();
                    this.ComboBoxShiftAssignment.ItemsSource = shifts;
                    // With the task's own shift selected, a save keeps that shift unless the user
                    // picks another.
                    this.ComboBoxShiftAssignment.SelectedItem = dbTask.tbl_Shifts;
                    
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

          /// <summary>
        /// Helper methode that refreshes the worked time controls.
        /// </summary>
        /// <returns></returns>
        public bool RefreshWorkedTimeCtrls()
          {
              try
              {
                  // Shows the task's time bookings; the grid is only filled, and nothing is saved
                  // here.
                  if (this.DataContext is tbl_Task)
                  {
                      tbl_Task dbTask = (tbl_Task)base.DataContext;
                      ObservableCollection<TaskTimeBookingViewModel> bookings = TaskTimeBookingViewModel.GetBookingsForTask(dbTask);
                      this.TaskWorkedBookingGrid.ItemsSource = bookings;

                  }
                  else
                  {
                      return false;
                  }
                  return true;
              }
              catch (System.Exception ex)
              {
                  Trace.TraceError(ex.ToString());
                  return false;
              }
          }

        private void ButtonAddUser_Click(object sender, RoutedEventArgs e)
        {
            // Adds the selected person to the task with the hourly cost and work percentage from
            // the inputs, and saves at once. A missing selection, a missing task or a person
            // already assigned ends the handler without a message.
            if (ComboBoxAssignmentUser.SelectedValue == null)
            {
                ComboBoxAssignmentUser.Focus();
                return;
            }
            if ((base.DataContext == null) || 
                (base.DataContext is tbl_Task == false))
            {
                return;
            }
            tbl_Task dbTask = (tbl_Task)base.DataContext;
            if (ComboBoxAssignmentUser.SelectedValue is HumanResourceViewModel == false)
            {
                return;
            }
            try
            {
                HumanResourceViewModel  vmSelectedRes = ComboBoxAssignmentUser.SelectedItem as HumanResourceViewModel;
                if (vmSelectedRes == null)
                {
                    return;
                }
                tbl_HumanResources dbHumanResource = vmSelectedRes.Entity;

                // Duplicates are caught by comparing HR_ID, so the same person cannot be assigned
                // twice.
                if  (dbTask.tbl_HumanTaskAssoc.Any(hr => hr.tbl_HumanResources.HR_ID == dbHumanResource.HR_ID) == true)
                {
                    return;
                }

                tbl_HumanTaskAssoc dbHTAssoc = App.DBEntities.tbl_HumanTaskAssoc.CreateObject();
                dbHTAssoc.tbl_Task = dbTask;
                dbHTAssoc.tbl_HumanResources  = dbHumanResource ;
                // An empty cost box makes Value.Value throw; the catch below only traces it, so
                // nothing is added.
                dbHTAssoc.HTA_CostsPerHour = this.UpDownCostsPerHour.Value.Value;
                // The percentage is stored as a fraction: 80 in the box becomes 0.8.
                dbHTAssoc.HTA_WorkPercentage = Convert.ToSingle(this.TextBoxWorkPercantage.Value) / 100;

                App.DBEntities.AddTotbl_HumanTaskAssoc(dbHTAssoc);
                // The assignment is saved at once, independently of the task's save buttons.
                App.DBEntities.SaveChanges();

                // Refresh the available resource list.
                RefreshAssociationCtrls();
                // On refresh the new person drops out of the combo, and the owner window gets the
                // updated task.
                this.RefreshCurrrentTask();
                return;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
       }

        private void HumanResourcesAssocGrid_Deleted(object sender, GridViewDeletedEventArgs e)
        {
            // Runs after the user has confirmed in HumanResourcesAssocGrid_Deleting. The entity of
            // each removed row is deleted, all deletions are saved together, and the combo and the
            // owner window are refreshed so the person can be chosen again.
            if (e.Items == null)
            {
                return;
            }

            try
            {
                // Loop through all items.
                foreach (object dbItem in e.Items)
                {
                    if  (dbItem is HumanTaskAssocViewModel)
                    {
                        HumanTaskAssocViewModel vmAssoc = (HumanTaskAssocViewModel) dbItem;
                        // Only HumanTaskAssocViewModel rows are deleted; other items are skipped.
                        App.DBEntities.DeleteObject(vmAssoc.Entity);
                    }
                }
                App.DBEntities.SaveChanges();
                RefreshAssociationCtrls();
                RefreshCurrrentTask();
            }
            catch (System.Exception ex)
            {        
                Trace.TraceError(ex.ToString());
            }

        }

        private void HumanResourcesAssocGrid_Deleting(object sender, GridViewDeletingEventArgs e)
        {
            // Asks before the grid removes rows; a No cancels and marks the event handled, so the
            // Deleted handler does not run.
            MessageBoxResult result = RadWrapper.RadMessageBox.Show(this,ResourceTimePlanner.Properties.Resources.DeleteAssocQuestion,
                ResourceTimePlanner.Properties.Resources.DeleteQuestionHeader,
                MessageBoxButton.YesNo,MessageBoxImage.Question);
            if (result  == MessageBoxResult.No)
            {
                e.Cancel = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reloads the shifts from the store, so local changes to them are discarded, and opens the
        /// shift configuration dialog modally. Afterwards the schedule combo is refilled with the
        /// active shifts.
        /// </summary>
        private void buttonConfigureShifts_Click(object sender, RoutedEventArgs e)
        { 
            try
            {
                ConfigureShiftsDlg configureShiftsDlg = new ConfigureShiftsDlg();
                configureShiftsDlg.CurrentUserLogin = this.CurrentUserLogin;
                configureShiftsDlg.Owner = this;
                App.DBEntities.Refresh(RefreshMode.StoreWins, App.DBEntities.tbl_Shifts);
                configureShiftsDlg.ShowDialog();
                RefreshScheduleCtrls();
            }
            catch (System.Exception ex)
            {        
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Same flow as ButtonAddUser_Click, but for a machine, with hourly and per-use costs from
        /// the inputs. A machine already assigned, matched by MR_ID, is not added again.
        /// </summary>
        private void ButtonAddMachine_Click(object sender, RoutedEventArgs e)
        {
            if (ComboBoxAssignmentMachine.SelectedValue == null)
            {
                ComboBoxAssignmentMachine.Focus();
                return;
            }
            if ((base.DataContext == null) ||
                (base.DataContext is tbl_Task == false))
            {
                return;
            }
            tbl_Task dbTask = (tbl_Task)base.DataContext;
            if (ComboBoxAssignmentMachine.SelectedValue is tbl_MachineResources == false)
            {
                return;
            }
            tbl_MachineResources dbMachineResource = (tbl_MachineResources)ComboBoxAssignmentMachine.SelectedValue;
            try
            {
                if (dbTask.tbl_MachineTaskAssoc.Any(mr => mr.tbl_MachineResources.MR_ID == dbMachineResource.MR_ID) == true)
                {
                    return;
                }
                tbl_MachineTaskAssoc dbMTAssoc = App.DBEntities.tbl_MachineTaskAssoc.CreateObject();
                dbMTAssoc.tbl_Task = dbTask;
                dbMTAssoc.tbl_MachineResources = dbMachineResource;
                // Empty cost boxes make Value.Value throw; the exception is traced and nothing is
                // saved.
                dbMTAssoc.MTA_CostsPerHour = this.UpDownMachineCostsPerHour.Value.Value;
                dbMTAssoc.MTA_CostsPerUsage = this.UpDownMachineCostsPerUsage.Value.Value;
                App.DBEntities.AddTotbl_MachineTaskAssoc(dbMTAssoc);
                App.DBEntities.SaveChanges();

                // Refresh the available resource list.
                RefreshMachineAssociationCtrls();
                this.RefreshCurrrentTask();
                return;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

        }

        /// <summary>
        /// Prefills both machine cost boxes with the selected machine's defaults; the user may
        /// still change them before adding.
        /// </summary>
        private void ComboBoxAssignmentMachine_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ( sender is RadComboBox == false)
            {
                return;
            }
            RadComboBox cbxMachines = (RadComboBox) sender;
            // A cleared selection leaves the cost boxes as they are.
            if (cbxMachines.SelectedValue is tbl_MachineResources == false)
            {
                return;
            }
            tbl_MachineResources selMachineRes = (tbl_MachineResources) cbxMachines.SelectedValue;
            this.UpDownMachineCostsPerHour.Value = selMachineRes.MR_DefaultCostsPerHour;
            this.UpDownMachineCostsPerUsage.Value = selMachineRes.MR_DefaultCostsPerUsage;
            return;
        }

        /// <summary>
        /// Asks before machine rows are removed; No cancels the removal.
        /// </summary>
        private void MachineResourcesAssocGrid_Deleting(object sender, GridViewDeletingEventArgs e)
        {
            MessageBoxResult result = RadWrapper.RadMessageBox.Show(this,
                ResourceTimePlanner.Properties.Resources.DeleteMachineAssocQuestion,
                ResourceTimePlanner.Properties.Resources.DeleteQuestionHeader, 
                MessageBoxButton.YesNo,MessageBoxImage.Question);
            if (result == MessageBoxResult.No)
            {
                e.Cancel = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Deletes the entities of the removed machine rows in one save, then refreshes the machine
        /// combo and the owner window.
        /// </summary>
        private void MachineResourcesAssocGrid_Deleted(object sender, GridViewDeletedEventArgs e)
        {
            if (e.Items == null)
            {
                return;
            }

            try
            {

                // Loop through all items.
                foreach (object dbItem in e.Items)
                {
                    if (dbItem is MachineTaskAssocViewModel)
                    {
                        MachineTaskAssocViewModel vmAssoc = (MachineTaskAssocViewModel)dbItem;
                        App.DBEntities.DeleteObject(vmAssoc.Entity);
                    }
                }
                App.DBEntities.SaveChanges();
                RefreshMachineAssociationCtrls();
                RefreshCurrrentTask();
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

        }

        /// <summary>
        /// Asks before article rows are removed; No cancels the removal.
        /// </summary>
        private void ArticleResourcesAssocGrid_Deleting(object sender, GridViewDeletingEventArgs e)
        {
            MessageBoxResult result = RadWrapper.RadMessageBox.Show(this,
                ResourceTimePlanner.Properties.Resources.DeleteArticleAssocQuestion,
                ResourceTimePlanner.Properties.Resources.DeleteQuestionHeader,
                MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No)
            {
                e.Cancel = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Deletes the entities of the removed article rows in one save, then refreshes the article
        /// combo and the owner window.
        /// </summary>
        private void ArticleResourcesAssocGrid_Deleted(object sender, GridViewDeletedEventArgs e)
        {
            if (e.Items == null)
            {
                return;
            }

            try
            {
                // Loop through all items.
                foreach (object dbItem in e.Items)
                {
                    if (dbItem is ArticleTaskAssocViewModel)
                    {
                        ArticleTaskAssocViewModel vmAssoc = (ArticleTaskAssocViewModel)dbItem;
                        App.DBEntities.DeleteObject(vmAssoc.Entity);
                    }
                }
                App.DBEntities.SaveChanges();
                RefreshArticleAssociationCtrls();
                RefreshCurrrentTask();
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Shows a grid of the task's article assignments and a combo of every article not yet
        /// assigned. Returns false without a task.
        /// </summary>
        public bool RefreshArticleAssociationCtrls()
        {
            try
            {
                if ((base.DataContext != null) && (base.DataContext is tbl_Task))
                {
                    tbl_Task dbTask = (tbl_Task)this.DataContext;
                    ObservableCollection<ArticleTaskAssocViewModel> arVMs = ArticleTaskAssocViewModel.GetTaskAssociations(dbTask);
                    this.ArticleResourcesAssocGrid.ItemsSource = arVMs;

                    // All articles in the database are loaded, without any parent restriction.
                    ObservableCollection<tbl_ArticleResources> ars = new ObservableCollection<tbl_ArticleResources>(from ar in App.DBEntities.tbl_ArticleResources select ar);
                    // Remove the ar entries. 
                    foreach (ArticleTaskAssocViewModel arVM in arVMs)
                    {
                        if (ars.Contains(arVM.Entity.tbl_ArticleResources) == true)
                        {
                            ars.Remove(arVM.Entity.tbl_ArticleResources);
                        }
                    }

                    ComboBoxAssignmentArticle.ItemsSource = ars;
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Prefills the article cost box with the selected article's default costs.
        /// </summary>
        private void ComboBoxAssignmentArticle_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (sender is RadComboBox == false)
            {
                return;
            }
            RadComboBox cbxArticles = (RadComboBox)sender;
            if (cbxArticles.SelectedValue is tbl_ArticleResources == false)
            {
                return;
            }
            tbl_ArticleResources selArticleRes = (tbl_ArticleResources)cbxArticles.SelectedValue;
            this.UpDownArticleCosts.Value = selArticleRes.AR_DefaultCosts;
            return;
        }

        /// <summary>
        /// Adds the selected article with the cost from the input and saves at once. No check
        /// against existing assignments is made here; the combo stops offering the article once the
        /// refresh below has removed it.
        /// </summary>
        private void ButtonAddArticle_Click(object sender, RoutedEventArgs e)
        {
            if (ComboBoxAssignmentArticle.SelectedValue == null)
            {
                ComboBoxAssignmentArticle.Focus();
                return;
            }
            if ((base.DataContext == null) ||
                (base.DataContext is tbl_Task == false))
            {
                return;
            }
            tbl_Task dbTask = (tbl_Task)base.DataContext;
            if (ComboBoxAssignmentArticle.SelectedValue is tbl_ArticleResources == false)
            {
                return;
            }
            tbl_ArticleResources dbArticleResource = (tbl_ArticleResources)ComboBoxAssignmentArticle.SelectedValue;
            try
            {
                tbl_ArticleTaskAssoc dbARAssoc = App.DBEntities.tbl_ArticleTaskAssoc.CreateObject();
                dbARAssoc.tbl_Task = dbTask;
                dbARAssoc.tbl_ArticleResources = dbArticleResource;
                // An empty cost box throws here; the exception is traced and nothing is saved.
                dbARAssoc.ATA_CostsPerUsage = this.UpDownArticleCosts.Value.Value;

                App.DBEntities.AddTotbl_ArticleTaskAssoc(dbARAssoc);
                App.DBEntities.SaveChanges();

                // Refresh the available resource list.
                RefreshArticleAssociationCtrls();
                this.RefreshCurrrentTask();
                return;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

        }

        /// <summary>
        /// Prefills the hourly cost with the person's default. When the task has a parent that
        /// already assigns the same person, the cost and work percentage of that parent assignment
        /// are used instead.
        /// </summary>
        private void ComboBoxAssignmentUser_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (sender is RadComboBox == false)
            {
                return;
            }
            RadComboBox cbxArticles = (RadComboBox)sender;
            if (cbxArticles.SelectedValue is HumanResourceViewModel == false)
            {
                return;
            }
            // The selection is a view model, since RefreshAssociationCtrls fills this combo with
            // view models.
            tbl_HumanResources selArticleRes = ((HumanResourceViewModel)cbxArticles.SelectedValue).Entity;
            this.UpDownCostsPerHour.Value = selArticleRes.HR_DefaultCostsPerHour;

            // Set the additional values from parent task.
            try
            {
                if ((base.DataContext == null) ||
                    (base.DataContext is tbl_Task == false))
                {
                    return;
                }
                tbl_Task dbTask = (tbl_Task)base.DataContext;
                // Check parent.
                if (dbTask.T_FK_TaskParent_ID.HasValue == false)
                {
                    return;
                }
                // A parent without human assignments leaves the default cost in place.
                if (dbTask.tbl_TaskParent.tbl_HumanTaskAssoc.Count == 0)
                {
                    return;
                }

                // Check if hr is available
                if  (dbTask.tbl_TaskParent.tbl_HumanTaskAssoc.Where(asHr => asHr.HTA_FK_HR_ID == selArticleRes.HR_ID).Count() == 0)
                {
                    return;
                }

                // Take hr assoc from parent.
                tbl_HumanTaskAssoc  dbHTAssoc = dbTask.tbl_TaskParent.tbl_HumanTaskAssoc.Where(asHr => asHr.HTA_FK_HR_ID == selArticleRes.HR_ID).First();
                // The match is by HTA_FK_HR_ID; if several parent rows match, the first one is
                // used.
                this.UpDownCostsPerHour.Value = dbHTAssoc.HTA_CostsPerHour;
                // The stored fraction is shown as a percentage: 0.5 becomes 50.
                this.TextBoxWorkPercantage.Value = Convert.ToDouble(dbHTAssoc.HTA_WorkPercentage * 100);
                return;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

        }

        /// <summary>
        /// Adds a break once CheckBreakCtrlInput has accepted the times, provided the break still
        /// fits before the task's planned end, and saves it at once.
        /// </summary>
        private void ButtonAddBreak_Click(object sender, RoutedEventArgs e)
        {
            if  (CheckBreakCtrlInput() == false)
            {
                return;
            }

            if ((base.DataContext == null) ||
                (base.DataContext is tbl_Task == false))
            {
                return;
            }

            tbl_Task  dbTask = (tbl_Task) base.DataContext;
            if (dbTask == null)
            {
                return;
            }

            string sTitle = this.TextBoxBreakTitle.Text;
            string sNote = this.TextBoxBreakNote.Text;


            // CheckBreakCtrlInput has made sure both values are present.
            DateTime dtStart = DateTimePickBreakStart.SelectedValue.Value;
            DateTime dtEnd = DateTimePickBreakEnd.SelectedValue.Value;

            // Check whether the break exceeds the task end.
            bool bInvalidInput = false;
            // The break's length is what it adds to the calculated end. Example: a planned end of
            // 17:00 and a calculated end of 15:00 leave 2 hours; a 1-hour break reaches 16:00 and
            // is accepted, a 3-hour break reaches 18:00 and is rejected.
            TimeSpan span = dtEnd - dtStart;
            // Without a calculated end no fit check is made.
            if (dbTask.T_CalculatedEnd != null)
            {
                // Test whether the end is the same as the calculated end time. The calculated end time msut always be valid.
                if (dbTask.T_End.Equals(dbTask.T_CalculatedEnd) == true)
                {
                    // When the planned and calculated ends are equal there is no room at all, so
                    // any break is rejected.
                    bInvalidInput = true;
                }
                else if (dbTask.T_End < dbTask.T_CalculatedEnd.Value.Add(span))
                {
                   bInvalidInput = true;
                }
            }
            if (bInvalidInput == true)
            {
                  // The message names the break's title.
                  string sExtraMsg = string.Format(ResourceTimePlanner.Properties.Resources.BreakAddInvalidMsg, sTitle);
                  RadWrapper.RadMessageBox.Show(this,sExtraMsg, ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Warning);
                  return;
            }
            try
            {

                tbl_TaskBreaks dbTaskBreak = App.DBEntities.tbl_TaskBreaks.CreateObject();

                dbTaskBreak.TB_Title = sTitle;
                dbTaskBreak.TB_Start = dtStart;
                dbTaskBreak.TB_End = dtEnd;
                dbTaskBreak.TB_Note = sNote;
                dbTaskBreak.tbl_Task = dbTask;

                App.DBEntities.AddTotbl_TaskBreaks(dbTaskBreak);
                // The break is stored at once. RefreshTaskBreakCtrls then clears the inputs, and
                // the owner window shows the changed task.
                App.DBEntities.SaveChanges();

                // Refresh the available resource list.
                RefreshTaskBreakCtrls();
                this.RefreshCurrrentTask();
                return;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Deletes the removed break rows in one save and asks the owner window to redisplay the
        /// task.
        /// </summary>
        private void TaskBreaksGrid_Deleted(object sender, GridViewDeletedEventArgs e)
        {
            if (e.Items == null)
            {
                return;
            }

            try
            {
                // Loop through all items.
                tbl_Task dbTask =  null;
                foreach (object dbItem in e.Items)
                {
                    if (dbItem is TaskBreaksViewModel)
                    {
                        TaskBreaksViewModel vmBreak = (TaskBreaksViewModel)dbItem;
                        // Each break row records its task; with several rows, the last row's task
                        // is used.
                        dbTask = vmBreak.Entity.tbl_Task;
                        App.DBEntities.DeleteObject(vmBreak.Entity);
                    }
                }
                App.DBEntities.SaveChanges();
                RefreshArticleAssociationCtrls();

                // Redisplay the full task to provide a recalculated end.
                if ((Owner != null) && (Owner.GetType().Equals(typeof(MainWindow))) && (dbTask != null))
                {
                    MainWindow window = (MainWindow)Owner;
                    window.RefreshTask(dbTask);
                }
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

        }

        /// <summary>
        /// Asks before break rows are removed; No cancels the removal.
        /// </summary>
        private void TaskBreaksGrid_Deleting(object sender, GridViewDeletingEventArgs e)
        {
            MessageBoxResult result = RadWrapper.RadMessageBox.Show(this,ResourceTimePlanner.Properties.Resources.TaskBreaksDeleteQuestion,
                ResourceTimePlanner.Properties.Resources.DeleteQuestionHeader,
                MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No)
            {
                e.Cancel = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the task's breaks and empties the title, the note and both time pickers, so it
        /// also resets the inputs after a break is added. Returns false without a task.
        /// </summary>
        public bool RefreshTaskBreakCtrls()
        {
            try
            {
                if ((base.DataContext != null) && (base.DataContext is tbl_Task))
                {
                    tbl_Task dbTask = (tbl_Task)this.DataContext;
                    this.TaskBreaksGrid.ItemsSource = TaskBreaksViewModel.GetTaskBreaksForTask(dbTask);
                    this.TextBoxBreakTitle.Text = string.Empty;
                    this.TextBoxBreakNote.Text = string.Empty;
                    this.DateTimePickBreakStart.SelectedValue = null;
                    this.DateTimePickBreakEnd.SelectedValue = null;
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

          /// <summary>
        /// Test the input of the break controls.
        /// </summary>
        /// <returns></returns>
        public bool CheckBreakCtrlInput()
        {
            // Start and end must both be picked, and the end must lie strictly after the start, so
            // equal times are rejected. These message boxes are shown without an owner window.
            if (this.DateTimePickBreakStart.SelectedValue == null)
            {
                RadWrapper.RadMessageBox.Show(ResourceTimePlanner.Properties.Resources.TaskBreaksNoStart, ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK,MessageBoxImage.Error);
                this.DateTimePickBreakStart.Focus();
                return false;
            }
            if (this.DateTimePickBreakEnd.SelectedValue == null)
            {
                RadWrapper.RadMessageBox.Show(ResourceTimePlanner.Properties.Resources.TaskBreaksNoEnd, ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK,MessageBoxImage.Error);
                this.DateTimePickBreakEnd.Focus();
                return false;
            }
            if (this.DateTimePickBreakEnd.SelectedValue.Value <= this.DateTimePickBreakStart.SelectedValue.Value )
            {
                RadWrapper.RadMessageBox.Show(ResourceTimePlanner.Properties.Resources.TaskBreaksEndBeforeStart, ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                this.DateTimePickBreakEnd.Focus();
                return false;
            }
   
           return true;
        }

        /// <summary>
        /// Refreshes the RootController after a project changed.
        /// </summary>
        protected bool RefreshCurrrentTask(bool bDisableSaveTracking = true, bool bCreateMode = false)
         {
           // Pushes the task in the DataContext to the owner MainWindow and recalculates its
           // project. Without a task or a MainWindow owner it does nothing and returns false. With
           // bDisableSaveTracking, which defaults to true, the owner's CancelSaveRequired is set
           // to true for the duration and back to false afterwards.
           if (base.DataContext == null)
           {
               return false;
           }
           if ((base.DataContext is tbl_Task) ==false)
           {
               return false;
           }
           // Refresh the calling window, if there is a calling window of the appropriate type.
           if ((Owner == null) || Owner .GetType().Equals(typeof(MainWindow)) == false )
            {
                return false;
            }
            tbl_Task dbTask = (tbl_Task) base.DataContext;

            MainWindow window = (MainWindow)Owner;
            if (window == null)
            {
                return false;
            }
            if (bDisableSaveTracking == true)
            {
                window.CancelSaveRequired = true;
            }
            bool bRet = false;
            // Check whether the current state is viable.
            List<int> iVec = TaskViewModel.GetTaskStatesToShow(this.DisplayState);
            // The task is refreshed in the owner only when its state is among those shown for
            // DisplayState; otherwise it is left out and bRet stays false.
            if(iVec.Any(s => s.Equals(dbTask.T_TaskState) == true) == true)
            {
                bRet = window.RefreshTask(dbTask);
                // A newly created task also has its parent tasks refreshed in the owner.
                if (bCreateMode == true)
                {
                    window.RefreshTaskParents(dbTask);
                }
            }

            // Recalculate the parent project.
            ProjectViewModel prVM = window.FindProject(dbTask.tbl_Sections.tbl_Project.P_ID);
            // The project recalculation runs in both cases; the result is true only if both the
            // task refresh and the project refresh succeed.
            bRet &= prVM.Refresh();
            if (bDisableSaveTracking == true)
            {
                window.CancelSaveRequired = false;
            }
            return bRet;
        }
 
        /// <summary>
        /// Save the calculation data of the task.
        /// </summary>
        /// <param name="bCreateMode"></param>
        /// <returns></returns>
        public bool SaveTaskCalcData(bool bCreateMode = false)
        {
            // Saves the owner's calculation data for the task and then for its project; returns
            // false without a task or without a MainWindow owner. In create mode the owner's task
            // list is rebound first.
            if (base.DataContext == null)
            {
                return false;
            }
            if ( (base.DataContext is tbl_Task) == false)
            {
                return false;
            }
            // Refresh the calling window, if there is a calling window of the appropriate type.
            if ((Owner == null) || Owner.GetType().Equals(typeof(MainWindow)) == false)
            {
                return false;
            }
            tbl_Task dbTask = (tbl_Task)base.DataContext;

            MainWindow window = (MainWindow)Owner;
            if (window == null)
            {
                return false;
            }

            if (bCreateMode == true) 
             {
                 window.RebindTaskList();
             }
            bool bRet = window.SaveTaskCalcData(dbTask);

            // Recalculate the parent project.
            bRet &= window.SaveProjectCalcData(dbTask.tbl_Sections.tbl_Project);
            // True only when both saves report success.
            return bRet;
        }

        private void buttonSetNoShift_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult res = RadWrapper.RadMessageBox.Show(this, ResourceTimePlanner.Properties.Resources.TaskSetNoShiftQuestion, 
                ResourceTimePlanner.Properties.Resources.Question, MessageBoxButton.YesNo, MessageBoxImage.Question);
            // Any answer other than Yes leaves everything unchanged.
            if (res.Equals(MessageBoxResult.Yes) == false)
            {
                return;
            }

            // Without a task there is nothing to clear.
            tbl_Task dbTask = this.DataContext as tbl_Task;
            if (dbTask == null)
            {
                return;
            }
            // Only the key is cleared here. It is written with the next save. The refresh reloads
            // the task from the store, so the key is cleared after it.
            ComboBoxShiftAssignment.SelectedItem = null;
            // false leaves the owner's CancelSaveRequired untouched during this refresh.
            RefreshCurrrentTask(false);
            dbTask.T_FK_SH_ID = null;
        }

        /// <summary>
        /// Runs however the window is closed. Unless the dialog is read-only, the edited entity is
        /// reloaded from the store with StoreWins, which drops its unsaved changes in the shared
        /// context, and the owner window is then refreshed.
        /// </summary>
        private void RadWindow_Closed(object sender, WindowClosedEventArgs e)
        {
            if (IsReadOnly == true)
            {
                return;
            }
            try
            {
                TaskViewModel.GetTaskStateEnumsToShow(this.DisplayState);
                // The DataContext may be a TaskViewModel, whose m_dbTask entity is reloaded, or a
                // tbl_Task, which is reloaded directly; any other value is left alone.
                if ((DataContext != null) && (DataContext is TaskViewModel))
                {
                    App.DBEntities.Refresh(RefreshMode.StoreWins, ((TaskViewModel)DataContext).m_dbTask);
                }
                else if ((DataContext != null) && (DataContext is tbl_Task))
                {
                    App.DBEntities.Refresh(RefreshMode.StoreWins, DataContext);
                }
            
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
            // This refresh runs outside the try block, so it also runs after a failed reload.
            RefreshCurrrentTask();
        }

        /// <summary>
        /// Changing the hours raises HasPlannedTime and reapplies the milestone checkbox style, so
        /// that style is applied again with the new values.
        /// </summary>
        private void TextBoxEffortHours_ValueChanged(object sender, RadRangeBaseValueChangedEventArgs e)
        {
            OnPropertyChanged("HasPlannedTime");
            ResetMilestoneStyle();
        }

        /// <summary>
        /// Same as for the hours box.
        /// </summary>
        private void TextBoxEffortMinutes_ValueChanged(object sender, RadRangeBaseValueChangedEventArgs e)
        {
            OnPropertyChanged("HasPlannedTime");
            ResetMilestoneStyle();
        }

        /// <summary>
        /// Helper methode that reset the style that the milestone style provides.
        /// </summary>
        public void ResetMilestoneStyle()
        {
            // Assigning the same Style instance again would not count as a change, so the property
            // is set to null first to make WPF apply it anew. A missing resource leaves the style
            // untouched.
            Style style = (Style) TryFindResource("MileStoneActivationStyle");
            if (style != null)
            {
                this.chkbxIsMileStone.Style = null;
                this.chkbxIsMileStone.Style = style;
            }
        }

        /// <summary>
        /// Helper methode that reset the style that the effort style provides.
        /// </summary>
        public void ResetEffortStyles()
        {
            // Same null-then-set step for both effort boxes.
            Style style = (Style)TryFindResource("EffortActivationStyle");
            if (style != null)
            {
                this.TextBoxEffortMinutes.Style = null;
                this.TextBoxEffortMinutes.Style = style;
                this.TextBoxEffortHours.Style = null;
                this.TextBoxEffortHours.Style = style;
            }
        }

        /// <summary>
        /// Clicking the milestone box reapplies the effort style, so the effort boxes follow the
        /// new milestone state.
        /// </summary>
        private void chkbxIsMileStone_Click(object sender, RoutedEventArgs e)
        {
            ResetEffortStyles();
        }

    }
}
