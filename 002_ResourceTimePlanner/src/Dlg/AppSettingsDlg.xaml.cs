/*
 * Implements the application settings window, a Telerik RadWindow that loads its database-backed
 * content on a BackgroundWorker while a modal WaitProgressDlg blocks the UI, then binds the
 * results to combo boxes, grids and colour pickers when the worker completes. Every start of that
 * worker is followed at once by ShowDialog on a fresh wait dialog, and the completed handlers
 * close it, so work and waiting always pair up. Most grid edits, deletions and reactivations only
 * change entities in the shared App.DBEntities context and set WasChanged. ButtonSave_Click later
 * commits them together with user settings, the tbl_AppSettings row, theme and language. Other
 * handlers save at once: reconfiguring or installing the database, the mappings and resource
 * reactivations, the license.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using System.Configuration;
using System.Collections.ObjectModel;
using System.Data.EntityClient;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using Microsoft.Data.ConnectionUI;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Windows.Input;
using RadWrapper;
using System.Windows.Controls;


namespace ResourceTimePlanner.Dlg
{
    /// <summary>
    /// Interaction logic for AppSettingsDlg.xaml
    /// </summary>
    public partial class AppSettingsDlg : RadWindow
    {


        #region Variables


        // backgroundworker for initialization
        private BackgroundWorker m_BackgroundInitalizer;

        /// <summary>
        /// Second worker, which runs the automatic task-to-department mapping; it is created in the
        /// constructor and started only from ButtonAutoMapping_Click, guarded by IsBusy.
        /// </summary>
        private BackgroundWorker m_BackgroundAutoMapper;

        // indicates if db configured or not.
        protected bool m_bIsDbConfigured;
        
        // progress dialog
        WaitProgressDlg m_dlgWaitProgress;

        /// <summary>
        /// Set to true by handlers that leave pending changes in App.DBEntities without saving
        /// them; ButtonSave_Click treats it as a reason to save and commits the context before
        /// resetting it to false.
        /// </summary>
        protected bool m_bWasChanged;


        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the database config change notification property.
        /// </summary>
        /// <value><c>true</c> if this instance is database configured; otherwise, <c>false</c>.</value>
        public bool IsDbConfigured
        {
            get
            {
                return m_bIsDbConfigured;
                
            }
            // Besides storing the flag, the setter swaps the connection-OK and connection-error
            // icons, so it touches controls and must run on the UI thread; the completed handler
            // and the database dialogs call it from there.
            set
            {
                
                m_bIsDbConfigured = value;
 
                if (m_bIsDbConfigured)
                {
                    imgConErr.Visibility = System.Windows.Visibility.Hidden;
                    imgConOk.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    imgConErr.Visibility = System.Windows.Visibility.Visible;
                    imgConOk.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }


        /// <summary>
        /// Acts only when the value really changes: it raises PropertyChanged for bindings and
        /// reapplies the save-required button style; assigning the same value again does nothing.
        /// </summary>
        public bool WasChanged
        {
            get
            {
                return m_bWasChanged;
            }
            set
            {
                if (!value.Equals(m_bWasChanged))
                {
                    
                    m_bWasChanged = value;
                    OnPropertyChanged("WasChanged");

                    // The style is looked up by resource key each time; when found, the button's
                    // Style is cleared before being set so that WPF sees a change and reapplies it
                    // even though the same style instance is assigned again.
                    Style s = TryFindResource("radbtnSaveRequired") as Style;
                    if (s != null)
                    {
                        ButtonSave.Style = null;
                        ButtonSave.Style = s;
                    }

                   

                }
            }
        }

        #endregion

        #region Events


        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AppSettingsDlg"/> class.
        /// </summary>
        public AppSettingsDlg()
        {
            // InitializeComponent has to run first because the property setters used afterwards,
            // and the worker handlers, reach into named XAML controls.
            InitializeComponent();
            // The field is set directly rather than through IsDbConfigured, so the status icons
            // keep their XAML state until the initialiser's completed handler sets the property.
            this.m_bIsDbConfigured = false;
         
            // Both workers are only created and wired here; the initialiser starts from
            // Window_Loaded or after a database change, the mapper from its button.
            InitGbInitThread();
            InitAutoMapThread();
            // The backing field already defaults to false, so this assignment matches it and
            // neither raises PropertyChanged nor touches the save button style.
            this.WasChanged = false;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Wires DoWork, RunWorkerCompleted and ProgressChanged of the initialisation worker; any
        /// exception while constructing is traced and reported as false, and the constructor does
        /// not look at the return value.
        /// </summary>
        protected bool InitGbInitThread()
        {
            try
            {
                this.m_BackgroundInitalizer = new BackgroundWorker();
                this.m_BackgroundInitalizer.DoWork += new DoWorkEventHandler(bgwInit_DoWork);
                this.m_BackgroundInitalizer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwInit_RunWorkerCompleted);
                this.m_BackgroundInitalizer.ProgressChanged += new ProgressChangedEventHandler(bgwInit_ProgressChanged);

                return true;
            }
            catch (Exception p_Exc)
            {
                Trace.TraceError(p_Exc.ToString());
                return false;
            }
        }

        /// <summary>
        /// Disposes both workers and nulls the fields so they are dropped with the window;
        /// exceptions are swallowed and reported as false, and Window_Closed ignores the result.
        /// </summary>
        protected bool DeallocatedThreads()
        {
            try
            {
                if (m_BackgroundInitalizer != null)
                {
                    m_BackgroundInitalizer.Dispose();
                    m_BackgroundInitalizer = null;
                }

                if (m_BackgroundAutoMapper != null)
                {
                    m_BackgroundAutoMapper.Dispose();
                    m_BackgroundAutoMapper = null;
                }
                
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and never touches controls; it gathers everything into one
        /// InitSettingsData object that the completed handler binds on the UI thread.
        /// </summary>
        void bgwInit_DoWork(object p_Sender, DoWorkEventArgs p_eArgs)
        {
            ResourceTimePlanner.Threads.Data.InitSettingsData bgwData = new ResourceTimePlanner.Threads.Data.InitSettingsData();
            try
            {
                bool bDatabaseExisting = false;
                string strErrMsg;

                // Check db connectivity 
                bgwData.IsConfigured = App.TestDbConnection(ConfigurationManager.ConnectionStrings["NorlaRixResourceTimePlannerEntities"].ConnectionString, out strErrMsg, out bDatabaseExisting);
                // When the connectivity test fails, the test's own message wins; only when it
                // gives none and reports the database as missing is the DatabaseNotExistingErr
                // resource used, and otherwise ErrorMsg is left unset.
                if (!bgwData.IsConfigured)
                {
                    if (!String.IsNullOrEmpty(strErrMsg))
                    {
                        bgwData.ErrorMsg = strErrMsg;
                    }
                    else if (!bDatabaseExisting)
                    {
                        bgwData.ErrorMsg = ResourceTimePlanner.Properties.Resources.DatabaseNotExistingErr;
                    }
                }
                else
                {

                    // All list loading happens only after a successful test, so with no database
                    // the data object carries just IsConfigured and ErrorMsg, and the lists stay
                    // null.
                    bgwData.PossibleShifts = ResourceTimePlanner.Model.ShiftViewModel.GetActiveShifts();
                    bgwData.ConfiguredShift = Model.ShiftViewModel.GetConfiguredShift();

                    bgwData.AvailableDepartments = Model.DepartmentViewModel.GetDepartments(true);
                    bgwData.AvailableTaskNames = Model.TaskViewModel.GetAvailableTaskNames(true);
                    bgwData.TaskDepartmentMappings = Model.TaskDepartmentMappingViewModel.GetTaskDepartmentMappingsVm();
                    // The calls that pass false fill the "hidden" lists that the reactivation
                    // buttons later work on; each returns view models wrapping entities of the
                    // shared context.
                    bgwData.HiddenEmployees = Model.HumanResourceViewModel.GetHumanViewModels(false);
                    bgwData.HiddenMachines = Model.MachineResourceViewModel.GetMachineViewModels(false);
                    bgwData.HiddenArticles = Model.ArticleResourceViewModel.GetArticleViewModels(false);
                    bgwData.HiddenDepartments = Model.DepartmentViewModel.GetDepartmentViewModels(false);

                    // User groups and project filters are wrapped straight from the entity sets,
                    // so grid edits and deletions act on tracked entities and are committed by the
                    // next SaveChanges on App.DBEntities.
                    bgwData.AvailableUserGroups = new System.Collections.ObjectModel.ObservableCollection<ResourceTimePlanner.Model.tbl_UserGroups>(App.DBEntities.tbl_UserGroups);
                    bgwData.ProjectFilters = new System.Collections.ObjectModel.ObservableCollection<ResourceTimePlanner.Model.tbl_ProjectTypeFilters>(App.DBEntities.tbl_ProjectTypeFilters);

                    bgwData.DeletedShifts = ResourceTimePlanner.Model.ShiftViewModel.GetDeletedShiftsVM();

                    bgwData.HiddenProjects = ResourceTimePlanner.Model.ProjectViewModel.GetProjects(false);
                    bgwData.HiddenSections = ResourceTimePlanner.Model.SectionViewModel.GetSections(false);
                    bgwData.HiddenTasks = Model.TaskViewModel.GetTasks(null, null, true, null, false);

                    // Only the newest log rows are kept, by UL_Date descending and limited by the
                    // LogShowTopEntries setting; for example with the setting at 100 and 250
                    // stored rows the grid gets the 100 most recent, and with no rows it gets an
                    // empty collection.
                    if (App.DBEntities.tbl_UserLog.Count() > 0)
                    {
                        bgwData.LogMessages = new System.Collections.ObjectModel.ObservableCollection<Model.tbl_UserLog>(App.DBEntities.tbl_UserLog.OrderByDescending(d => d.UL_Date).Take(ResourceTimePlanner.Properties.Settings.Default.LogShowTopEntries));
                    }
                    else
                    {
                        bgwData.LogMessages = new System.Collections.ObjectModel.ObservableCollection<Model.tbl_UserLog>();
                    }

                    // Only the first tbl_AppSettings row is read; with no row the four colour
                    // strings stay null and the completed handler leaves the pickers at their
                    // defaults.
                    if (App.DBEntities.tbl_AppSettings.Count() > 0)
                    {
                        Model.tbl_AppSettings settings = App.DBEntities.tbl_AppSettings.First();
                        bgwData.HolidayAppointmentsColor = settings.AS_HolidayAppointmentsColor;
                        bgwData.TrainingAppointmentsColor = settings.AS_TraningAppointmentColor;
                        bgwData.IllnessAppointmentsColor = settings.AS_IllnessAppointmentColor;
                        bgwData.TasksRestColor = settings.AS_RestColor;
                    }

                    // Init ColorPicker
                    Model.CColorManager colorMgr = new Model.CColorManager();
                    // The same palette list is later shared by all four colour pickers.
                    bgwData.AvailableColors = colorMgr.GetAvailableColors(false);


                }
                
            }
            catch (Exception objException)
            {
                // Any failure while loading is only traced, so the result can report IsConfigured
                // as true while some lists are still null.
                Trace.TraceError(objException.ToString());
            }

            // The result is assigned outside the try, so the completed handler always receives an
            // InitSettingsData object rather than an Error for exceptions caught above.
            p_eArgs.Result = bgwData;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork; on Error or Cancelled it only marks the database as
        /// unconfigured and skips binding, but the license part and closing of the wait dialog
        /// below still run in every case.
        /// </summary>
        void bgwInit_RunWorkerCompleted(object p_Sender, RunWorkerCompletedEventArgs p_eArgs)
        {
            if (p_eArgs.Error != null)
            {
                this.IsDbConfigured = false;
            }
            else if (p_eArgs.Cancelled)
            {
                this.IsDbConfigured = false;
            }
            else
            {
                // DoWork always assigns a non-null InitSettingsData, so this cast yields an object
                // even when loading failed part way.
                ResourceTimePlanner.Threads.Data.InitSettingsData bgwData = p_eArgs.Result as ResourceTimePlanner.Threads.Data.InitSettingsData;
                this.ComboBoxDefaultShift.ItemsSource = bgwData.PossibleShifts;
                this.ComboBoxDefaultShift.SelectedItem = bgwData.ConfiguredShift;
                this.ComboBoxDepartments.ItemsSource = bgwData.AvailableDepartments;
                this.ComboBoxTaskNames.ItemsSource = bgwData.AvailableTaskNames;
                this.radGridViewTaskMapping.ItemsSource = bgwData.TaskDepartmentMappings;
                radGridUserGroups.ItemsSource = bgwData.AvailableUserGroups;

                // Themes and languages come from application settings rather than the database, so
                // they are filled even when only the list loading failed.
                this.ComboBoxThemes.ItemsSource = ResourceTimePlanner.Properties.Settings.Default.Themes;
                this.ComboBoxLanguages.ItemsSource = ResourceTimePlanner.Properties.Settings.Default.AvailableUICultures;

                this.radGridProjectFilter.ItemsSource = bgwData.ProjectFilters;

                this.radGridLogMessages.ItemsSource = bgwData.LogMessages;

                this.radGridDisabledShifts.ItemsSource = bgwData.DeletedShifts;

                this.ListBoxEmployees.ItemsSource = bgwData.HiddenEmployees;
                this.radGridHiddenMachines.ItemsSource = bgwData.HiddenMachines;
                this.radGridHiddenArticles.ItemsSource = bgwData.HiddenArticles;
                this.radGridHiddenDepartments.ItemsSource = bgwData.HiddenDepartments;

                this.radGridHiddenProjects.ItemsSource = bgwData.HiddenProjects;
                this.radGridHiddenSections.ItemsSource = bgwData.HiddenSections;

                // The hidden tasks go to the user control's DataContext rather than an
                // ItemsSource; that control signals activations through
                // ucHiddenTasks_ButtonActivationClick.
                this.ucHiddenTasks.DataContext = bgwData.HiddenTasks;


                // Stored colours are strings such as "#FF8000", written by ButtonSave_Click;
                // ColorConverter parses them back, and a null string keeps the picker's current
                // colour.
                if (bgwData.HolidayAppointmentsColor != null)
                {
                    this.CPHolidayAppointments.SelectedColor = (Color)ColorConverter.ConvertFromString(bgwData.HolidayAppointmentsColor);
                }

                if (bgwData.IllnessAppointmentsColor != null)
                {
                    this.CPIllnessAppointments.SelectedColor = (Color)ColorConverter.ConvertFromString(bgwData.IllnessAppointmentsColor);
                }

                if (bgwData.TrainingAppointmentsColor != null)
                {
                    this.CPTrainingAppointments.SelectedColor = (Color)ColorConverter.ConvertFromString(bgwData.TrainingAppointmentsColor);
                }


                if (bgwData.TasksRestColor != null)
                {
                    this.CPRest.SelectedColor = (Color)ColorConverter.ConvertFromString(bgwData.TasksRestColor);
                }

                // Init Color Picker
                this.CPHolidayAppointments.MainPaletteItemsSource = bgwData.AvailableColors;
                // All pickers share one palette collection instance.
                this.CPIllnessAppointments.MainPaletteItemsSource = bgwData.AvailableColors;
                this.CPTrainingAppointments.MainPaletteItemsSource = bgwData.AvailableColors;
                this.CPRest.MainPaletteItemsSource = bgwData.AvailableColors;



                // Refreshes the host, database and provider labels from the current configuration
                // file entry.
                GetConnectionStringData();

                // The flag from the connectivity test decides both the status icons and whether
                // the error text is shown; a failed test shows ErrorMsg, which may be null if
                // neither message source applied.
                if (bgwData.IsConfigured)
                {
                    this.IsDbConfigured = true;
                    this.txtErrMsg.Visibility = Visibility.Hidden;
                    this.txtErrMsg.Text = String.Empty;
                }
                else
                {
                    this.IsDbConfigured = false;
                    this.txtErrMsg.Visibility = Visibility.Visible;
                    this.txtErrMsg.Text = bgwData.ErrorMsg;
                }

                
            }

            // Info about Owner/Distributor
            this.lblLicensedByValue.Inlines.Clear();
            // The issuer label falls back to the ContactDeveloperCompany resource when the license
            // names no issuer; inlines are cleared first because this handler runs again after
            // every reload.
            if (String.IsNullOrEmpty(App.s_AppLicense.LicenseIssuer))
            {
                this.lblLicensedByValue.Inlines.Add(ResourceTimePlanner.Properties.Resources.ContactDeveloperCompany);
            }
            else
            {
                this.lblLicensedByValue.Inlines.Add(App.s_AppLicense.LicenseIssuer);
            }


            // License Agreement & Info
            if (!App.s_AppLicense.IsValidLicense)
            {
                // An invalid license is checked first, so its type is ignored and the
                // remaining-use label shows only dashes.
                this.lblLicenseRest.Content = "---";
            }
            else if (App.s_AppLicense.LicenseType.Equals(LicenseXmlHandler.ACLicDefinitions.enType.Runs))
            {
                // Run-count licenses put NrOfRuns into the LicenseProgramStarts format string;
                // restricted licenses below use the same number with their own format.
                this.lblLicenseRest.Content = String.Format(ResourceTimePlanner.Properties.Resources.LicenseProgramStarts, App.s_AppLicense.NrOfRuns);
            }
            else if (App.s_AppLicense.LicenseType.Equals(LicenseXmlHandler.ACLicDefinitions.enType.Span))
            {
                // Time-span licenses show EndString through the LicenseTimeSpan format; any type
                // not matched by the branches here gets the LicenseInvalid text.
                this.lblLicenseRest.Content = String.Format(ResourceTimePlanner.Properties.Resources.LicenseTimeSpan, App.s_AppLicense.EndString);
            }
            else if (App.s_AppLicense.LicenseType.Equals(LicenseXmlHandler.ACLicDefinitions.enType.UnRestricted))
            {
                this.lblLicenseRest.Content = ResourceTimePlanner.Properties.Resources.LicenseFull;
            }
            else if (App.s_AppLicense.LicenseType.Equals(LicenseXmlHandler.ACLicDefinitions.enType.Restricted))
            {
                this.lblLicenseRest.Content = String.Format(ResourceTimePlanner.Properties.Resources.LicenseRestricted, App.s_AppLicense.NrOfRuns);
            }
            else
            {
                this.lblLicenseRest.Content = ResourceTimePlanner.Properties.Resources.LicenseInvalid;
            }

            // An invalid license shows its notification text with the error icon, a valid one
            // shows the agreement text with the OK icon.
            if (!App.s_AppLicense.IsValidLicense)
            {
                this.txtLicenseAgreemtnText.Text = App.s_AppLicense.LicenseNotification;
                this.imgLicErr.Visibility = Visibility.Visible;
                this.imgLicOk.Visibility = Visibility.Hidden;
            }
            else
            {
                this.txtLicenseAgreemtnText.Text = App.s_AppLicense.LicenseAgreement;
                this.imgLicErr.Visibility = Visibility.Hidden;
                this.imgLicOk.Visibility = Visibility.Visible;
            }
            // Locks every tab except the license tab when the license is invalid, so the user can
            // only load a new license.
            SwitchLicneseMode(App.s_AppLicense.IsValidLicense);

            // The wait dialog was opened with ShowDialog by whoever started the worker; closing it
            // here ends that modal loop and returns control to the starter.
            if (m_dlgWaitProgress != null)
            {
                m_dlgWaitProgress.Close();
            }
        }

        /// <summary>
        /// WorkerReportsProgress is never set on this worker, so this handler is not raised.
        /// </summary>
        void bgwInit_ProgressChanged(object p_Sender, ProgressChangedEventArgs p_eArgs)
        {
        }

        /// <summary>
        /// Wires the mapping worker and also creates a WaitProgressDlg; each place that shows the
        /// wait dialog replaces this instance with a new one first.
        /// </summary>
        public bool InitAutoMapThread()
        {
            try
            {
                this.m_BackgroundAutoMapper = new BackgroundWorker();
                this.m_BackgroundAutoMapper.DoWork += new DoWorkEventHandler(bgwAutoMapping_DoWork);
                this.m_BackgroundAutoMapper.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwAutoMapping_RunWorkerCompleted);
                this.m_BackgroundAutoMapper.ProgressChanged += new ProgressChangedEventHandler(bgwAutoMapping_ProgressChanged);

                this.m_dlgWaitProgress = new WaitProgressDlg();

                return true;
            }
            catch (Exception p_Exc)
            {
                Trace.TraceError(p_Exc.ToString());
                return false;
            }
        }

        /// <summary>
        /// For each task name, picks the alphabetically first department whose D_Name occurs inside
        /// the task name and adds a new mapping for it; for example task "Assembly Welding" with
        /// departments "Welding" and "Assembly" maps to "Assembly". Names that match no department
        /// get no mapping.
        /// </summary>
        void bgwAutoMapping_DoWork(object p_Sender, DoWorkEventArgs p_eArgs)
        {
            ResourceTimePlanner.Threads.Data.AutoMappingData bgwData = new ResourceTimePlanner.Threads.Data.AutoMappingData();
            try
            {
                var taskNames = Model.TaskViewModel.GetAvailableTaskNames(true);

                foreach (string strName in taskNames)
                {
                    // A failure for one name is traced and the loop goes on with the next name, so
                    // one bad entry does not stop the others.
                    try
                    {
                        var deps = (from d in App.DBEntities.tbl_Departments
                                    where strName.Contains(d.D_Name)
                                    orderby d.D_Name
                                    select d);

                        // Count and First each run the query against the database; the mapping
                        // object is created in the shared context and only stored by the
                        // SaveChanges after the loop.
                        if (deps.Count() > 0)
                        {
                            Model.tbl_Departments dbDep = deps.First();
                            Model.tbl_TaskDepartmentMapping mapping = App.DBEntities.tbl_TaskDepartmentMapping.CreateObject();
                            mapping.tbl_Departments = dbDep;
                            mapping.TM_TaskName = strName;
                            App.DBEntities.AddTotbl_TaskDepartmentMapping(mapping);
                        }
                    }
                    catch (Exception objException)
                    {
                        Trace.TraceError(objException.ToString());
                    }
                }

                // One SaveChanges commits all new mappings together, along with any other pending
                // changes in App.DBEntities; if it throws, the reload below is skipped and both
                // result lists stay null.
                App.DBEntities.SaveChanges();

                // Lists are reloaded after saving so the completed handler shows the database
                // state including the new mappings.
                bgwData.TaskNames = Model.TaskViewModel.GetAvailableTaskNames(true);
                bgwData.Mappings = Model.TaskDepartmentMappingViewModel.GetTaskDepartmentMappingsVm();
            }
            catch (Exception objException)
            {
                Trace.TraceError(objException.ToString());
            }


            p_eArgs.Result = bgwData;
        }

        /// <summary>
        /// Rebinds the task names and the mapping grid only when the worker finished without error,
        /// without cancellation and with a result; the wait dialog is closed in every case.
        /// </summary>
        void bgwAutoMapping_RunWorkerCompleted(object p_Sender, RunWorkerCompletedEventArgs p_eArgs)
        {
            if (p_eArgs.Error == null)
            {
                if (!p_eArgs.Cancelled)
                {
                    if (p_eArgs.Result != null)
                    {
                        ResourceTimePlanner.Threads.Data.AutoMappingData bgwData = p_eArgs.Result as ResourceTimePlanner.Threads.Data.AutoMappingData;
                        this.ComboBoxTaskNames.ItemsSource = bgwData.TaskNames;
                        this.radGridViewTaskMapping.ItemsSource = bgwData.Mappings;
                    }
                }
            }
            if (m_dlgWaitProgress != null)
            {
                m_dlgWaitProgress.Close();
            }
        }

        void bgwAutoMapping_ProgressChanged(object p_Sender, ProgressChangedEventArgs p_eArgs)
        {
        }

        /// <summary>
        /// Without a configured database the dialog does not return to the owner; cancelling ends
        /// the whole application instead.
        /// </summary>
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            if (!this.IsDbConfigured)
            {
                Application.Current.Shutdown();
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Fills the checkboxes from user settings, binds the general tab to the owner window and
        /// starts the initialiser; the worker must be started before ShowDialog, because ShowDialog
        /// blocks here until the completed handler closes the dialog.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.chkbxCalculatePrices.IsChecked = ResourceTimePlanner.Properties.Settings.Default.EnablePriceCalculation;
                this.chkbxShowGanttNotes.IsChecked = ResourceTimePlanner.Properties.Settings.Default.ShowGanttNotes;
                this.chkbxShowGanttAssignments.IsChecked = ResourceTimePlanner.Properties.Settings.Default.ShowGanttAssignments;
                this.chkbxShowArticles.IsChecked = ResourceTimePlanner.Properties.Settings.Default.ShowArticleResources;
                this.chkbxShowProjectLeaders.IsChecked = ResourceTimePlanner.Properties.Settings.Default.ShowProjectLeadersInSummaryGantt;

                // The general tab binds to the owning window itself, so its controls read and
                // write the owner's properties.
                if (Owner != null)
                {
                    this.gridGeneral.DataContext = this.Owner;
                }

                // The version label shows the product version with a "v." prefix, for example
                // "v.1.2.0.0".
                this.labelVersion.Content = String.Format("v.{0}", System.Windows.Forms.Application.ProductVersion);

                // RunWorkerAsync throws InvalidOperationException if the worker is still busy, for
                // example when this method is called again after loading a license; the catch then
                // traces it and no wait dialog is shown.
                this.m_BackgroundInitalizer.RunWorkerAsync();

                this.m_dlgWaitProgress = new WaitProgressDlg();
                this.m_dlgWaitProgress.RadOwner = this;
                this.m_dlgWaitProgress.ShowDialog();
            }
            catch (Exception objException)
            {
                Trace.TraceError(objException.ToString());
            }
            
        }

        /// <summary>
        /// Handles the Click event of the ButtonSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            // bSettingsChanged collects whether any setting differs from what was stored; if it
            // stays false and WasChanged is false, the dialog closes without saving anything.
            bool bSettingsChanged = false;
            // A null IsChecked on the price checkbox counts as unchecked and turns price
            // calculation off; the other checkboxes below are skipped entirely when null.
            if (this.chkbxCalculatePrices.IsChecked != null)
            {
                if (
                    ResourceTimePlanner.Properties.Settings.Default.EnablePriceCalculation !=
                    this.chkbxCalculatePrices.IsChecked.Value)
                {
                    if (ResourceTimePlanner.Properties.Settings.Default.EnablePriceCalculation !=
                        this.chkbxCalculatePrices.IsChecked.Value)
                    {
                        bSettingsChanged = true;
                    }
                    ResourceTimePlanner.Properties.Settings.Default.EnablePriceCalculation =
                        this.chkbxCalculatePrices.IsChecked.Value;
                }
            }
            else
            {
                if (ResourceTimePlanner.Properties.Settings.Default.EnablePriceCalculation)
                {
                    bSettingsChanged = true;
                    ResourceTimePlanner.Properties.Settings.Default.EnablePriceCalculation = false;
                }
            }

            // Each remaining checkbox is compared with its setting before the value is written
            // back, so only real differences count as changes.
            if (this.chkbxShowGanttNotes.IsChecked != null)
            {
                bool bSettingChanged = (ResourceTimePlanner.Properties.Settings.Default.ShowGanttNotes != this.chkbxShowGanttNotes.IsChecked.Value);
                if (bSettingChanged)
                {
                    bSettingsChanged = true;
                }

                ResourceTimePlanner.Properties.Settings.Default.ShowGanttNotes = this.chkbxShowGanttNotes.IsChecked.Value;
            }

            if (this.chkbxShowGanttAssignments.IsChecked != null)
            {
                bool bSettingChanged = (ResourceTimePlanner.Properties.Settings.Default.ShowGanttAssignments !=
                                        this.chkbxShowGanttAssignments.IsChecked.Value);
                if (bSettingChanged)
                {
                    bSettingsChanged = true;
                }

                ResourceTimePlanner.Properties.Settings.Default.ShowGanttAssignments =
                    this.chkbxShowGanttAssignments.IsChecked.Value;
            }

            if (this.chkbxShowArticles.IsChecked != null)
            {
                bool bSettingChanged = (ResourceTimePlanner.Properties.Settings.Default.ShowArticleResources != this.chkbxShowArticles.IsChecked.Value);
                if (bSettingChanged)
                {
                    bSettingsChanged = true;
                }

                ResourceTimePlanner.Properties.Settings.Default.ShowArticleResources = this.chkbxShowArticles.IsChecked.Value;
            }

            if (this.chkbxShowProjectLeaders.IsChecked != null)
            {
                bool bSettingChanged = (ResourceTimePlanner.Properties.Settings.Default.ShowProjectLeadersInSummaryGantt != this.chkbxShowProjectLeaders.IsChecked.Value);
                if (bSettingChanged)
                {
                    bSettingsChanged = true;
                }

                ResourceTimePlanner.Properties.Settings.Default.ShowProjectLeadersInSummaryGantt = this.chkbxShowProjectLeaders.IsChecked.Value;
            }

            // The first tbl_AppSettings row is edited; if none exists, a new one is created and
            // added to the context, so it is inserted by the next SaveChanges.
            try
            {
                Model.tbl_AppSettings settings = null;
                bool bChanged = false;
                if (App.DBEntities.tbl_AppSettings.Count() != 0)
                {
                   settings = App.DBEntities.tbl_AppSettings.First();
                }
                else
                {
                    settings = App.DBEntities.tbl_AppSettings.CreateObject();
                    App.DBEntities.AddTotbl_AppSettings(settings);
                }

                // The default shift is written only when none is stored yet or its key differs
                // from the selected shift's SH_ID.
                if (this.ComboBoxDefaultShift.SelectedItem != null && this.ComboBoxDefaultShift.SelectedItem is Model.tbl_Shifts)
                {
                    Model.tbl_Shifts shift = (Model.tbl_Shifts) this.ComboBoxDefaultShift.SelectedItem;

                    if (settings.AS_FK_Def_SH_ID == null || !settings.AS_FK_Def_SH_ID.Equals(shift.SH_ID))
                    {
                        settings.tbl_Shifts = shift;
                        bChanged = true;
                    }
                }

                if (this.CPHolidayAppointments.SelectedColor != null)
                {
                    // Holiday: Black means no changed made use default one!
                    if (!CPHolidayAppointments.SelectedColor.Equals(Colors.Black))
                    {
                        System.Windows.Media.Color col = CPHolidayAppointments.SelectedColor;
                        // The colour is stored as six hex digits without alpha; for example R=255,
                        // G=128, B=0 gives "#FF8000".
                        string strRGB = String.Format("#{0:X2}{1:X2}{2:X2}", col.R, col.G, col.B);
                        if ((settings.AS_HolidayAppointmentsColor != null // Changed, but not to same duplicates
                            && !settings.AS_HolidayAppointmentsColor.Equals(strRGB)) ||
                            (settings.AS_HolidayAppointmentsColor == null))
                        {
                            // DO NOT allows same colors!
                            if (!col.Equals(CPTrainingAppointments.SelectedColor) &&
                               !col.Equals(CPIllnessAppointments.SelectedColor) &&
                               !col.Equals(CPRest.SelectedColor))
                            {
                                // A colour equal to any of the other three pickers is skipped
                                // without a message, so the stored value simply stays as it was.
                                settings.AS_HolidayAppointmentsColor = strRGB;
                                bChanged = true;
                            }
                        }
                    }
                }

                if (this.CPTrainingAppointments.SelectedColor != null)
                {
                    // Trainings: Black means no changed made use default one!
                    if (!CPTrainingAppointments.SelectedColor.Equals(Colors.Black))
                    {
                        System.Windows.Media.Color col = CPTrainingAppointments.SelectedColor;
                        string strRGB = String.Format("#{0:X2}{1:X2}{2:X2}", col.R, col.G, col.B);
                        if ((settings.AS_TraningAppointmentColor != null // Changed, but not to same duplicates
                            && !settings.AS_TraningAppointmentColor.Equals(strRGB)) ||
                            (settings.AS_TraningAppointmentColor == null))
                        {
                            // DO NOT allows same colors!
                            if (!col.Equals(CPHolidayAppointments.SelectedColor) &&
                               !col.Equals(CPIllnessAppointments.SelectedColor) &&
                               !col.Equals(CPRest.SelectedColor))
                            {
                                // Same rules as the holiday colour: written only when it differs
                                // from the stored string and matches none of the other three
                                // pickers.
                                settings.AS_TraningAppointmentColor = strRGB;
                                bChanged = true;
                            }
                        }
                    }
                }

                if (this.CPIllnessAppointments.SelectedColor != null)
                {
                    // Illness: Black means no changed made use default one!
                    if (!CPIllnessAppointments.SelectedColor.Equals(Colors.Black))
                    {
                        System.Windows.Media.Color col = CPIllnessAppointments.SelectedColor;
                        string strRGB = String.Format("#{0:X2}{1:X2}{2:X2}", col.R, col.G, col.B);
                        if ((settings.AS_IllnessAppointmentColor != null // Changed, but not to same duplicates
                            && !settings.AS_IllnessAppointmentColor.Equals(strRGB)) ||
                            (settings.AS_IllnessAppointmentColor == null))
                        {
                            // DO NOT allows same colors!
                            if (!col.Equals(CPHolidayAppointments.SelectedColor) &&
                               !col.Equals(CPTrainingAppointments.SelectedColor) &&
                               !col.Equals(CPRest.SelectedColor))
                            {
                                // Same rules again for the illness colour, checked against
                                // holiday, training and rest.
                                settings.AS_IllnessAppointmentColor = strRGB;
                                bChanged = true;
                            }
                        }
                    }
                }
                // Unlike the three appointment colours, the rest colour has no Black exception, so
                // black is stored like any other colour.
                if (this.CPRest.SelectedColor != null)
                {
                    System.Windows.Media.Color col = CPRest.SelectedColor;
                    string strRGB = String.Format("#{0:X2}{1:X2}{2:X2}", col.R, col.G, col.B);
                    if ((settings.AS_RestColor != null // Changed, but not to same duplicates
                        && !settings.AS_RestColor.Equals(strRGB)) ||
                        (settings.AS_RestColor == null))
                    {
                        // DO NOT allows same colors!
                        if (!col.Equals(CPHolidayAppointments.SelectedColor) &&
                           !col.Equals(CPTrainingAppointments.SelectedColor) &&
                           !col.Equals(CPIllnessAppointments.SelectedColor))
                        {
                            settings.AS_RestColor = strRGB;
                            bChanged = true;
                        }
                    }
                }

                if (bChanged)
                {
                    // Saving commits every pending change in the shared context, not only this
                    // settings row; bSettingsChanged is set only after it succeeds.
                    App.DBEntities.SaveChanges();

                    bSettingsChanged = true;
                }

            }
            catch (Exception objException)
            {
                // A database failure is only traced; theme, language and user settings are still
                // handled below.
                Trace.TraceError(objException.ToString());
            }

          

            // Theme
            Telerik.Windows.Controls.Theme objCurrentTheme =
                ((ResourceTimePlanner.App) Application.Current).ApplicationTheme;
            // The selected theme is rebuilt from the CurrentTheme setting, and compared with the
            // running theme by runtime type, not by instance.
            Telerik.Windows.Controls.Theme objSelectedTheme =
                ResourceTimePlanner.Utils.ACResourceUtils.GetThemeForName(ResourceTimePlanner.Properties.Settings.Default.CurrentTheme);
            // bRestart decides at the end between restarting the application and refreshing the
            // owner window.
            bool bRestart = false;

            if (!objCurrentTheme.GetType().Equals(objSelectedTheme.GetType()))
            {
                ((App)Application.Current).ApplicationTheme = objSelectedTheme;

                bSettingsChanged = true;

                // A theme change is applied at once, and the user is asked whether to restart as
                // well.
                MessageBoxResult eRes = RadMessageBox.Show(
                    this, ResourceTimePlanner.Properties.Resources.RestartMessage, ResourceTimePlanner.Properties.Resources.Question,
                    MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (eRes.Equals(MessageBoxResult.Yes))
                {
                    bRestart = true;
                }
            }

            // The language combo's item is compared as a string with the running language; an
            // empty or unchanged value is ignored.
            if (ComboBoxLanguages.SelectedItem != null)
            {
                string strLang = ComboBoxLanguages.SelectedItem.ToString();
                if (!String.IsNullOrEmpty(strLang))
                {
                    if (!strLang.Equals(App.s_ApplicationLanguage))
                    {
                        bSettingsChanged = true;
                        App.s_ApplicationLanguage = strLang;
                        ResourceTimePlanner.Properties.Settings.Default.UICulture = strLang;
                        // When the theme question already chose a restart, the language change
                        // does not ask a second time.
                        if (!bRestart)
                        {
                            MessageBoxResult eRes = RadMessageBox.Show(
                                this, ResourceTimePlanner.Properties.Resources.RestartMessage, ResourceTimePlanner.Properties.Resources.Question,
                                MessageBoxButton.YesNo, MessageBoxImage.Question);

                            if (eRes.Equals(MessageBoxResult.Yes))
                            {
                                bRestart = true;
                            }
                        }
                    }
                }
            }




            // Pending entity edits alone are enough to make the dialog save.
            if (!bSettingsChanged && this.WasChanged)
            {
                bSettingsChanged = true;
            }

            if (!bSettingsChanged)
            {
                this.Close();
                return;
            }

            try
            {
                // User settings are saved first; the entity context is committed only when
                // WasChanged is set, which also resets the flag and the button style.
                ResourceTimePlanner.Properties.Settings.Default.Save();
                if (this.WasChanged)
                {
                    App.DBEntities.SaveChanges();
                    WasChanged = false;
                }


                // A restart replaces the owner refresh; otherwise an owner of exactly type
                // MainWindow is told to refresh, while a subclass or other owner is not.
                if (bRestart)
                {
                    ((App)Application.Current).RestartApplication();
                }
                else
                {
                    // Inform main window that projects have to be updated
                    if (Owner != null)
                    {
                        if (Owner.GetType().Equals(typeof(MainWindow)))
                        {
                            if (bSettingsChanged)
                            {
                                MainWindow main = (MainWindow)Owner;                            
                                main.RefreshWindow(false,null,null,true);
                            }
                        }
                    }
                }
                // Close is reached only when the save steps succeeded; on an exception the dialog
                // stays open with the error only traced.
                this.Close();
            }
            catch (Exception objException)
            {
                Trace.TraceError(objException.ToString());
            }
        }

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot leave a null delegate to invoke.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Lets the user pick a new SQL Server connection; only when it passes a connection test is
        /// it written into the executable's configuration file, the shared context rebuilt, the
        /// owner refreshed and the settings data reloaded.
        /// </summary>
        private void ButtonConfigureConString_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                // The opened Configuration object is the one saved later; the current value itself
                // is read through ConfigurationManager.
                Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                ConnectionStringsSection connectionStringsSection = configuration.ConnectionStrings;

                string conStr = ConfigurationManager.ConnectionStrings["NorlaRixResourceTimePlannerEntities"].ConnectionString;




                // The entity builder keeps the metadata and provider parts of the existing string;
                // only its provider connection string is replaced below.
                EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder(conStr);

               

                DataConnectionDialog dcd = new DataConnectionDialog();
                dcd.DataSources.Add(DataSource.SqlDataSource);
                dcd.SetSelectedDataProvider(DataSource.SqlDataSource, DataProvider.SqlDataProvider);

                // The connection dialog offers only the SQL Server data source and provider; any
                // result other than OK leaves everything unchanged.
                System.Windows.Forms.DialogResult result = DataConnectionDialog.Show(dcd);
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    string strCon = dcd.ConnectionString;
                    // MARS is added when missing; for example "Data Source=srv;Initial Catalog=db"
                    // becomes "Data Source=srv;Initial Catalog=db;MultipleActiveResultSets=True",
                    // with a separator added only when the string does not already end in one.
                    if (!strCon.Contains("MultipleActiveResultSets"))
                    {
                        if (!strCon.EndsWith(";"))
                        {
                            strCon += ";";
                        }
                        strCon += "MultipleActiveResultSets=True";
                    }
                    
                    entityBuilder.ProviderConnectionString = strCon;

                    // The whole entity string is tested before anything is written, so a failing
                    // connection leaves the configuration untouched and only shows an error.
                    bool bTestOk = App.TestDbConnection(entityBuilder.ToString());
                    if(!bTestOk)
                    {
                        // Message
                        RadMessageBox.Show(this, ResourceTimePlanner.Properties.Resources.AppSettingsInvalidDbErr, 
                                ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK, 
                                MessageBoxImage.Exclamation);
                        return;

                    }

                    // Set connection string in config
                    connectionStringsSection.ConnectionStrings["NorlaRixResourceTimePlannerEntities"].ConnectionString = entityBuilder.ToString();

                    // Save
                    try
                    {
                        // A failed save is only traced; the following steps still switch the
                        // running application to the new string.
                        configuration.Save(ConfigurationSaveMode.Modified, true);
                    }
                    catch (Exception objException)
                    {
                        System.Diagnostics.Trace.TraceError(objException.ToString());
                    }
                    // Refreshing the section makes later ConfigurationManager reads, such as
                    // GetConnectionStringData, see the saved value instead of the cached one.
                    ConfigurationManager.RefreshSection("connectionStrings");
                    App.ProtectConfiguration();

                    // The shared context is rebuilt on the new string before anything else queries
                    // the database.
                    App.ResetContext(entityBuilder.ToString());
                    this.IsDbConfigured = true;

                    GetConnectionStringData();

                    // Re-Iniatilize Main window
                    if (this.Owner != null)
                    {
                        if (this.Owner.GetType().Equals(typeof(MainWindow)))
                        {
                            MainWindow owner = (MainWindow)this.Owner;
                            // The logged-in user is reloaded by HR_ID through the new context, so
                            // the owner holds an entity from that context rather than from the old
                            // one.
                            if (owner.CurrentUserLogin != null)
                            {
                                // Refresh Login
                                owner.CurrentUserLogin =
                                    Model.HumanResourceViewModel.GetHumanResourceViewModel(
                                        owner.CurrentUserLogin.Entity.HR_ID);
                            }
                            
                            owner.RefreshWindow(true);
                        }
                    }
              
                    // Load settings requiring db config
                    this.m_BackgroundInitalizer.RunWorkerAsync();

                    // The initialiser is started again to load the settings that need the
                    // database, with the wait dialog shown modally until it completes.
                    this.m_dlgWaitProgress = new WaitProgressDlg();
                    this.m_dlgWaitProgress.RadOwner = this;
                    this.m_dlgWaitProgress.ShowDialog();

                }
            }
            catch(Exception objException)
            {
                System.Diagnostics.Trace.TraceError(objException.ToString());
            }


            
        }

        /// <summary>
        /// Installs a new database: after a confirmation and the connection dialog it calls
        /// App.InstallDatabase with default data, and on success it follows the same save, reset
        /// and reload path as ButtonConfigureConString_Click.
        /// </summary>
        private void ButtonInstallDatabase_Click(object sender, RoutedEventArgs e)
        {
            try
            {


                // This question box is shown without passing the window as owner, unlike the other
                // message boxes here.
                MessageBoxResult result =
                    RadMessageBox.Show(
                    ResourceTimePlanner.Properties.Resources.DatabaseNewInstallQuestion, ResourceTimePlanner.Properties.Resources.Question
                    , MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (!result.Equals(MessageBoxResult.Yes))
                {
                    return;
                }

                Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                ConnectionStringsSection connectionStringsSection = configuration.ConnectionStrings;

                string conStr = ConfigurationManager.ConnectionStrings["NorlaRixResourceTimePlannerEntities"].ConnectionString;




                EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder(conStr);



                DataConnectionDialog dcd = new DataConnectionDialog();
                dcd.DataSources.Add(DataSource.SqlDataSource);
                dcd.SetSelectedDataProvider(DataSource.SqlDataSource, DataProvider.SqlDataProvider);

                System.Windows.Forms.DialogResult bResult = DataConnectionDialog.Show(dcd);
                if (bResult == System.Windows.Forms.DialogResult.OK)
                {
                    string strCon = dcd.ConnectionString;
                    if (!strCon.Contains("MultipleActiveResultSets"))
                    {
                        if (!strCon.EndsWith(";"))
                        {
                            strCon += ";";
                        }
                        strCon += "MultipleActiveResultSets=True";
                    }

                    entityBuilder.ProviderConnectionString = strCon;


                    // The default admin, group and appointment colours for the new database come
                    // from localised resources.
                    ResourceTimePlanner.Model.CDefaultAppData objDefAppData = new ResourceTimePlanner.Model.CDefaultAppData()
                    {
                        DefaultAdminName = ResourceTimePlanner.Properties.Resources.DefaultAdminName,
                        DefaultAdminGroupName = ResourceTimePlanner.Properties.Resources.DefaultAdminGroupName,
                        DefaultHolidayAppointmentsColor = ResourceTimePlanner.Properties.Resources.DefaultHolidayAppointmentsColor,
                        DefaultIllnessAppointmentColor = ResourceTimePlanner.Properties.Resources.DefaultIllnessAppointmentColor,
                        DefaultTraningAppointmentColor = ResourceTimePlanner.Properties.Resources.DefaultTraningAppointmentColor,
                        DefaultRestColor = ResourceTimePlanner.Properties.Resources.DefaultRestColor,
                        DefaultAdminPwd = ResourceTimePlanner.Properties.Resources.DefaultAdminPwd
                    };

                    // There is no separate connection test here; a false result from the install
                    // is shown as the invalid-database error and nothing is written to the
                    // configuration.
                    bool bTestOk = App.InstallDatabase(entityBuilder.ToString(), objDefAppData);
                    if (!bTestOk)
                    {
                        // Message
                        RadMessageBox.Show(this, ResourceTimePlanner.Properties.Resources.AppSettingsInvalidDbErr,
                                ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK,
                                MessageBoxImage.Exclamation);
                        return;

                    }

                    // Set connection string in config
                    connectionStringsSection.ConnectionStrings["NorlaRixResourceTimePlannerEntities"].ConnectionString = entityBuilder.ToString();

                    // Save
                    try
                    {
                        configuration.Save(ConfigurationSaveMode.Modified, true);
                    }
                    catch (Exception objException)
                    {
                        System.Diagnostics.Trace.TraceError(objException.ToString());
                    }
                    ConfigurationManager.RefreshSection("connectionStrings");
                    App.ProtectConfiguration();

                    App.ResetContext(entityBuilder.ToString());
                    this.IsDbConfigured = true;
               
                    GetConnectionStringData();

                    // Re-Iniatilize Main window
                    if (this.Owner != null)
                    {
                        if (this.Owner.GetType().Equals(typeof(MainWindow)))
                        {
                            MainWindow owner = (MainWindow)this.Owner;

                            if (owner.CurrentUserLogin != null)
                            {
                                // Refresh Login
                                owner.CurrentUserLogin =
                                    Model.HumanResourceViewModel.GetHumanResourceViewModel(
                                        owner.CurrentUserLogin.Entity.HR_ID);
                            }
                          
                            owner.RefreshWindow(true);
                         
                        }
                    }

                    // Load settings requiring db config
                    this.m_BackgroundInitalizer.RunWorkerAsync();

                    this.m_dlgWaitProgress = new WaitProgressDlg();
                    this.m_dlgWaitProgress.RadOwner = this;
                    this.m_dlgWaitProgress.ShowDialog();

                }
            }
            catch (Exception objException)
            {
                Trace.TraceError(objException.ToString());
            }
        }

        /// <summary>
        /// Starts the mapping worker only when it is idle; while it is still running a message is
        /// shown instead, since RunWorkerAsync would throw.
        /// </summary>
        private void ButtonAutoMapping_Click(object sender, RoutedEventArgs e)
        {
            if (!this.m_BackgroundAutoMapper.IsBusy)
            {
                this.m_BackgroundAutoMapper.RunWorkerAsync();

                this.m_dlgWaitProgress = new WaitProgressDlg();
                this.m_dlgWaitProgress.RadOwner = this;
                this.m_dlgWaitProgress.ShowDialog();
            }
            else
            {
                RadMessageBox.Show(
                    this, ResourceTimePlanner.Properties.Resources.BGWorkerRunning, 
                    ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK, 
                    MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Adds one mapping from the two combo boxes and saves it at once, unlike the grid edits
        /// that wait for the Save button; both selections must be present, and a task name whose
        /// string form is empty is ignored.
        /// </summary>
        private void ButtonAddMapping_Click(object sender, RoutedEventArgs e)
        {
            if (this.ComboBoxDepartments.SelectedItem == null)
            {
                RadMessageBox.Show(this, ResourceTimePlanner.Properties.Resources.MappingAddNoDepartmentSel, 
                    ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK, 
                    MessageBoxImage.Exclamation);
                this.ComboBoxDepartments.Focus();
                return;
            }

            if (this.ComboBoxTaskNames.SelectedItem == null)
            {
                RadMessageBox.Show(this, ResourceTimePlanner.Properties.Resources.MappingAddNoTaskNameSel, 
                    ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK, 
                    MessageBoxImage.Exclamation);
                this.ComboBoxTaskNames.Focus();
                return;
            }

            string taskName = this.ComboBoxTaskNames.SelectedItem.ToString();
            if (String.IsNullOrEmpty(taskName))
            {
                return;
            }

            try
            {
                Model.tbl_Departments department = this.ComboBoxDepartments.SelectedItem as Model.tbl_Departments;
                Model.tbl_TaskDepartmentMapping map = App.DBEntities.tbl_TaskDepartmentMapping.CreateObject();
                map.TM_TaskName = taskName;
                map.tbl_Departments = department;

                App.DBEntities.AddTotbl_TaskDepartmentMapping(map);

                // SaveChanges here commits all pending changes in the shared context, not only the
                // new mapping.
                App.DBEntities.SaveChanges();


                // Both lists are reloaded so the combo box and the grid show the state after the
                // save.
                this.ComboBoxTaskNames.ItemsSource = Model.TaskViewModel.GetAvailableTaskNames(true);
                this.radGridViewTaskMapping.ItemsSource = Model.TaskDepartmentMappingViewModel.GetTaskDepartmentMappingsVm();

            }
            catch (Exception objException)
            {
                Trace.TraceError(objException.ToString());
            }

        }

        /// <summary>
        /// The grid's delete goes through the view model's Delete; a false result cancels the
        /// removal so the row stays visible, and on success the task-name list is reloaded.
        /// </summary>
        private void radGridViewTaskMapping_Deleting(object sender, GridViewDeletingEventArgs e)
        {
            Model.TaskDepartmentMappingViewModel map =
                    this.radGridViewTaskMapping.SelectedItem as Model.TaskDepartmentMappingViewModel;

            if (map.Delete())
            {
                e.Cancel = false;
                this.ComboBoxTaskNames.ItemsSource = Model.TaskViewModel.GetAvailableTaskNames(true);
            }
            else
            {
                e.Cancel = true;
            }
            
        }

        /// <summary>
        /// Makes a hidden employee visible again after confirmation: saves at once, removes the
        /// entry from the hidden list and adds its entity to the owner's employee list so the main
        /// window shows it without a reload.
        /// </summary>
        private void btnActivateEmployee_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is Telerik.Windows.Controls.RadButton))
            {
                return;
            }

            try
            {
                Telerik.Windows.Controls.RadButton btn = (Telerik.Windows.Controls.RadButton)sender;
                Model.HumanResourceViewModel res = btn.Tag as Model.HumanResourceViewModel;
                if (res == null)
                {
                    return;
                }

                string strMessage = ResourceTimePlanner.Properties.Resources.EmployeeShowQuestion;
                strMessage = String.Format(strMessage, res.Name);
                MessageBoxResult messageBoxResult = RadMessageBox.Show(
                    this,
                    strMessage,
                    ResourceTimePlanner.Properties.Resources.Question,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                // Only an explicit No aborts; any other result goes on with the activation.
                if (messageBoxResult.Equals(MessageBoxResult.No))
                {
                    return;
                }

                res.Entity.HR_IsVisible = true;
                App.DBEntities.SaveChanges();

                // The hidden list is the collection bound by the initialiser, so removing from it
                // updates the list box directly.
                ObservableCollection<Model.HumanResourceViewModel> coll =
                    this.ListBoxEmployees.ItemsSource as ObservableCollection<Model.HumanResourceViewModel>;
                coll.Remove(res);

                if (this.Owner == null || !(this.Owner is MainWindow))
                {
                    return;
                }

                MainWindow owner = this.Owner as MainWindow;
                // The owner's list must be an ObservableCollection of tbl_HumanResources for the
                // entity to appear there.
                ObservableCollection<Model.tbl_HumanResources> collOwner = owner.ListBoxEmployees.ItemsSource as ObservableCollection<Model.tbl_HumanResources>;
                collOwner.Add(res.Entity);


            }
            catch (Exception objException)
            {
                Trace.TraceError(objException.ToString());

            }

        }

        /// <summary>
        /// Disposes both workers when the window closes.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            this.DeallocatedThreads();
        }

        /// <summary>
        /// Lets the user log in again through the owner window; only a successful login triggers a
        /// refresh, and the admin flag is not used here.
        /// </summary>
        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            if (this.Owner == null || !(this.Owner is MainWindow))
            {
                return;
            }

            bool bIsAdmin = false;
            MainWindow owner = this.Owner as MainWindow;

            bool bLoginOk = owner.GetCurrentLoginInfo(out bIsAdmin, false);
            if (bLoginOk)
            {
                owner.RefreshWindow(true);
            }

        }

        /// <summary>
        /// Runs after rows have left the grid; each removed group is marked for deletion in the
        /// context, and nothing is committed yet.
        /// </summary>
        private void radGridUserGroups_Deleted(object sender, GridViewDeletedEventArgs e)
        {
            // The removed groups are deleted in the shared context; Save commits them through
            // WasChanged.
            foreach (Model.tbl_UserGroups group in e.Items.OfType<Model.tbl_UserGroups>())
            {
                App.DBEntities.DeleteObject(group);
                this.WasChanged = true;
            }
        }

        /// <summary>
        /// Nothing is checked before a user group row is removed, so every delete goes through to
        /// the Deleted handler.
        /// </summary>
        private void radGridUserGroups_Deleting(object sender, GridViewDeletingEventArgs e)
        {

        }

        /// <summary>
        /// The IsLoaded guard keeps checkbox changes raised while the grid is first binding from
        /// being counted as user edits.
        /// </summary>
        private void OnIsHiddenFilter(object sender, RoutedEventArgs e)
        {
            if (!this.radGridProjectFilter.IsLoaded)
            {
                return;
            }

            this.WasChanged = true;
        }

        /// <summary>
        /// The new filter is created inside the shared context and handed to the grid as its new
        /// item, so the grid edits a tracked entity; both text fields start as empty strings, and
        /// any later SaveChanges on the context inserts it.
        /// </summary>
        private void radGridProjectFilter_AddingNewDataItem(object sender, GridViewAddingNewEventArgs e)
        {
            try
            {
                Model.tbl_ProjectTypeFilters filter  = App.DBEntities.tbl_ProjectTypeFilters.CreateObject();
                filter.PTF_Indentifier = String.Empty;
                filter.PTF_FilterName = String.Empty;
                App.DBEntities.AddTotbl_ProjectTypeFilters(filter);

                e.NewObject = filter;

            }
            catch (Exception objException)
            {
                Trace.TraceError(objException.ToString());
            }

            
        }

        /// <summary>
        /// Any finished row edit in the filter grid marks the dialog as having pending changes for
        /// Save.
        /// </summary>
        private void radGridProjectFilter_RowEditEnded(object sender, GridViewRowEditEndedEventArgs e)
        {
            this.WasChanged = true;
        }

        /// <summary>
        /// The guards skip checkbox events raised while the window or the user-group grid is still
        /// loading, so only later toggles set WasChanged.
        /// </summary>
        private void cbxCan_Checked(object sender, RoutedEventArgs e)
        {
            if (this.radGridUserGroups == null || !this.radGridUserGroups.IsLoaded || !this.IsLoaded)
            {
                return;
            }

            this.WasChanged = true;
        }

        /// <summary>
        /// Reactivating a shift only clears SH_IsDeleted on the tracked entity; the change is
        /// stored when Save commits the context because of WasChanged.
        /// </summary>
        private void btnReactivateShift_Click(object sender, RoutedEventArgs e)
        {
            RadButton btn = sender as RadButton;
            if (btn == null)
            {
                return;
            }

            if (btn.Tag == null)
            {
                return;
            }

            Model.ShiftViewModel shift = btn.Tag as Model.ShiftViewModel;
            if (shift == null)
            {
                return;
            }

            string strMessage = ResourceTimePlanner.Properties.Resources.ShiftReactivateQuestion;
            strMessage = String.Format(strMessage, shift.Name);
            MessageBoxResult messageBoxResult = RadMessageBox.Show(
                this,
                strMessage,
                ResourceTimePlanner.Properties.Resources.Question,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (!messageBoxResult.Equals(MessageBoxResult.Yes))
            {
                return;
            }

            shift.Entity.SH_IsDeleted = false;

            ObservableCollection<Model.ShiftViewModel> shifts = this.radGridDisabledShifts.ItemsSource as ObservableCollection<Model.ShiftViewModel>;
            if (shifts == null)
            {
                return;
            }

            // The shift leaves the disabled-shift grid only if its source is the expected
            // collection; otherwise the method returns without setting WasChanged.
            shifts.Remove(shift);

            this.WasChanged = true;
        }

        /// <summary>
        /// Guards run in order: unchanged value, cancelled edit, missing cell or row, non-shift
        /// row; only a real committed edit saves the shift at once through its view model and also
        /// sets WasChanged.
        /// </summary>
        private void radGridDisabledShifts_CellEditEnded(object sender, GridViewCellEditEndedEventArgs e)
        {
            if (e.NewData.Equals(e.OldData))
            {
                return;
            }

            if (e.EditAction.Equals(GridViewEditAction.Cancel))
            {
                return;
            }

            if (e.Cell == null || e.Cell.ParentRow == null)
            {
                return;
            }

            Model.ShiftViewModel shift = e.Cell.ParentRow.DataContext as Model.ShiftViewModel;
            if (shift == null)
            {
                return;
            }

            shift.SaveChanges();

            this.WasChanged = true;
        }

        /// <summary>
        /// Finds the grid row under the double-click through ParentOfType, asks the owner window to
        /// show that employee, then refreshes the view model so the hidden list reflects any edits
        /// made there.
        /// </summary>
        private void ListBoxEmployees_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (element == null)
            {
                return;
            }

            GridViewRow row = element.ParentOfType<GridViewRow>();
            if (row == null)
            {
                return;
            }

            if (this.Owner == null || !(this.Owner is MainWindow))
            {
                return;
            }

            MainWindow owner = this.Owner as MainWindow;
            if (owner == null)
            {
                return;
            }

            Model.HumanResourceViewModel human = row.DataContext as Model.HumanResourceViewModel;
            if (human == null)
            {
                return;
            }

            owner.ShowEmpolyee(human.Entity.HR_ID);
            human.Refresh();

        }

        /// <summary>
        /// Same flow as the employee activation: confirm, set MR_IsVisible, save at once, move the
        /// entity from the hidden grid to the owner's machine list.
        /// </summary>
        private void btnActivateMachine_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is Telerik.Windows.Controls.RadButton))
            {
                return;
            }

            try
            {
                Telerik.Windows.Controls.RadButton btn = (Telerik.Windows.Controls.RadButton)sender;
                Model.MachineResourceViewModel res = btn.Tag as Model.MachineResourceViewModel;
                if (res == null)
                {
                    return;
                }

                string strMessage = ResourceTimePlanner.Properties.Resources.MachineShowMessage;
                strMessage = String.Format(strMessage, res.Name);
                MessageBoxResult messageBoxResult = RadMessageBox.Show(
                    this,
                    strMessage,
                    ResourceTimePlanner.Properties.Resources.Question,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                if (messageBoxResult.Equals(MessageBoxResult.No))
                {
                    return;
                }

                res.Entity.MR_IsVisible = true;
                App.DBEntities.SaveChanges();

                ObservableCollection<Model.MachineResourceViewModel> collTmp =
                    this.radGridHiddenMachines.ItemsSource as ObservableCollection<Model.MachineResourceViewModel>;
                collTmp.Remove(res);

                if (this.Owner == null || !(this.Owner is MainWindow))
                {
                    return;
                }

                MainWindow owner = this.Owner as MainWindow;
                ObservableCollection<Model.tbl_MachineResources> coll = owner.ListBoxMachines.ItemsSource as ObservableCollection<Model.tbl_MachineResources>;
                coll.Add(res.Entity);


            }
            catch (Exception objException)
            {
                Trace.TraceError(objException.ToString());

            }

        }

        /// <summary>
        /// Double-clicking a hidden machine opens it in the owner window and then refreshes its
        /// row.
        /// </summary>
        private void radGridHiddenMachines_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (element == null)
            {
                return;
            }

            GridViewRow row = element.ParentOfType<GridViewRow>();
            if (row == null)
            {
                return;
            }

            if (this.Owner == null || !(this.Owner is MainWindow))
            {
                return;
            }

            MainWindow owner = this.Owner as MainWindow;
            if (owner == null)
            {
                return;
            }

            Model.MachineResourceViewModel machine = row.DataContext as Model.MachineResourceViewModel;
            if (machine == null)
            {
                return;
            }

            owner.ShowMachine(machine.Entity.MR_ID);
            machine.Refresh();
        }


        /// <summary>
        /// Same flow for articles: AR_IsVisible is set and saved at once, and the entity moves to
        /// the owner's article list.
        /// </summary>
        private void btnActivateArticles_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is Telerik.Windows.Controls.RadButton))
            {
                return;
            }

            try
            {
                Telerik.Windows.Controls.RadButton btn = (Telerik.Windows.Controls.RadButton)sender;
                Model.ArticleResourceViewModel res = btn.Tag as Model.ArticleResourceViewModel;
                if (res == null)
                {
                    return;
                }

                string strMessage = ResourceTimePlanner.Properties.Resources.ArticleShowMessage;
                strMessage = String.Format(strMessage, res.Name);
                MessageBoxResult messageBoxResult = RadMessageBox.Show(
                    this,
                    strMessage,
                    ResourceTimePlanner.Properties.Resources.Question,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                if (messageBoxResult.Equals(MessageBoxResult.No))
                {
                    return;
                }

                res.Entity.AR_IsVisible = true;
                App.DBEntities.SaveChanges();

                ObservableCollection<Model.ArticleResourceViewModel> collTmp =
                    this.radGridHiddenArticles.ItemsSource as ObservableCollection<Model.ArticleResourceViewModel>;
                collTmp.Remove(res);

                if (this.Owner == null || !(this.Owner is MainWindow))
                {
                    return;
                }

                MainWindow owner = this.Owner as MainWindow;
                ObservableCollection<Model.tbl_ArticleResources> coll = owner.ListBoxArticles.ItemsSource as ObservableCollection<Model.tbl_ArticleResources>;
                coll.Add(res.Entity);


            }
            catch (Exception objException)
            {
                Trace.TraceError(objException.ToString());

            }

        }

        /// <summary>
        /// Double-clicking a hidden article opens it in the owner window and then refreshes its
        /// row.
        /// </summary>
        private void radGridHiddenArticles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (element == null)
            {
                return;
            }

            GridViewRow row = element.ParentOfType<GridViewRow>();
            if (row == null)
            {
                return;
            }

            if (this.Owner == null || !(this.Owner is MainWindow))
            {
                return;
            }

            MainWindow owner = this.Owner as MainWindow;
            if (owner == null)
            {
                return;
            }

            Model.ArticleResourceViewModel article = row.DataContext as Model.ArticleResourceViewModel;
            if (article == null)
            {
                return;
            }

            owner.ShowArticle(article.Entity.AR_ID);
            article.Refresh();
        }

        /// <summary>
        /// Same flow for departments: D_IsVisible is set and saved at once, and the entity moves to
        /// the owner's department list.
        /// </summary>
        private void btnActivateDepartment_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is Telerik.Windows.Controls.RadButton))
            {
                return;
            }

            try
            {
                Telerik.Windows.Controls.RadButton btn = (Telerik.Windows.Controls.RadButton)sender;
                Model.DepartmentViewModel res = btn.Tag as Model.DepartmentViewModel;
                if (res == null)
                {
                    return;
                }

                string strMessage = ResourceTimePlanner.Properties.Resources.DepartmentShowMessage;
                strMessage = String.Format(strMessage, res.Name);
                MessageBoxResult messageBoxResult = RadMessageBox.Show(
                    this,
                    strMessage,
                    ResourceTimePlanner.Properties.Resources.Question,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                if (messageBoxResult.Equals(MessageBoxResult.No))
                {
                    return;
                }

                res.Entity.D_IsVisible = true;
                App.DBEntities.SaveChanges();

                ObservableCollection<Model.DepartmentViewModel> collTmp =
                    this.radGridHiddenDepartments.ItemsSource as ObservableCollection<Model.DepartmentViewModel>;
                collTmp.Remove(res);

                if (this.Owner == null || !(this.Owner is MainWindow))
                {
                    return;
                }

                MainWindow owner = this.Owner as MainWindow;
                ObservableCollection<Model.tbl_Departments> coll = owner.ListBoxDepartments.ItemsSource as ObservableCollection<Model.tbl_Departments>;
                coll.Add(res.Entity);


            }
            catch (Exception objException)
            {
                Trace.TraceError(objException.ToString());

            }
        }

        /// <summary>
        /// Double-clicking a hidden department opens it through the owner's ShowDepartment and
        /// refreshes the view model.
        /// </summary>
        private void radGridHiddenDepartments_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (element == null)
            {
                return;
            }

            GridViewRow row = element.ParentOfType<GridViewRow>();
            if (row == null)
            {
                return;
            }

            if (this.Owner == null || !(this.Owner is MainWindow))
            {
                return;
            }

            MainWindow owner = this.Owner as MainWindow;
            if (owner == null)
            {
                return;
            }

            Model.DepartmentViewModel article = row.DataContext as Model.DepartmentViewModel;
            if (article == null)
            {
                return;
            }

            owner.ShowDepartment(article.Entity.D_ID);
            article.Refresh();
        }

        /// <summary>
        /// Reactivates a hidden project through its Gantt view model after confirmation; nothing is
        /// saved here, and the row is removed and WasChanged set so that Save commits the change.
        /// </summary>
        private void btnActivateProject_Click(object sender, RoutedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            Telerik.Windows.Controls.RadButton bt = sender as Telerik.Windows.Controls.RadButton;
            if (bt == null || bt.Tag == null)
            {
                return;
            }

            Model.ProjectViewModel project = bt.Tag as Model.ProjectViewModel;
            if (project == null)
            {
                return;
            }

            string strMessage = ResourceTimePlanner.Properties.Resources.ProjectShowMessage;
            // The question text is filled with the project number and name joined by " - ".
            strMessage = string.Format(strMessage, (project.ProjectNumber + " - " + project.ProjectName));
            MessageBoxResult messageBoxResult = RadMessageBox.Show(
                this,
                strMessage,
                ResourceTimePlanner.Properties.Resources.Question,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (messageBoxResult.Equals(MessageBoxResult.No))
            {
                return;
            }

            Model.ProjectViewGanttViewModel gantt = project.ToGanttViewModel();
            gantt.SetVisibility(true);


            ObservableCollection<Model.ProjectViewModel> projects =
                this.radGridHiddenProjects.ItemsSource as ObservableCollection<Model.ProjectViewModel>;

            if (projects == null)
            {
                return;
            }

            projects.Remove(project);

           this.Focus();

           this.WasChanged = true;
            
        }

        /// <summary>
        /// Same as project reactivation, for a section: visibility goes through the section's Gantt
        /// view model, and saving waits for the Save button.
        /// </summary>
        private void btnActivateSection_Click(object sender, RoutedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            Telerik.Windows.Controls.RadButton bt = sender as Telerik.Windows.Controls.RadButton;
            if (bt == null || bt.Tag == null)
            {
                return;
            }

            Model.SectionViewModel section = bt.Tag as Model.SectionViewModel;
            if (section == null)
            {
                return;
            }

            string strMessage = ResourceTimePlanner.Properties.Resources.SectionShowMessage;
            strMessage = string.Format(strMessage, (section.SectionNumber + " - " + section.SectionName));
            MessageBoxResult messageBoxResult = RadMessageBox.Show(
                this,
                strMessage,
                ResourceTimePlanner.Properties.Resources.Question,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (messageBoxResult.Equals(MessageBoxResult.No))
            {
                return;
            }

            Model.SectionViewGanttViewModel gantt = section.ToGanttViewModel();
            gantt.SetVisibility(true);


            ObservableCollection<Model.SectionViewModel> sections =
                this.radGridHiddenSections.ItemsSource as ObservableCollection<Model.SectionViewModel>;

            if (sections == null)
            {
                return;
            }

            sections.Remove(section);

            this.Focus();
            this.WasChanged = true;
        }

        /// <summary>
        /// The hidden-tasks control reports an activation through this event, and the pending
        /// change is committed by Save.
        /// </summary>
        private void ucHiddenTasks_ButtonActivationClick(object sender, RoutedEventArgs e)
        {
            this.WasChanged = true;
        }

        /// <summary>
        /// Loads a license file chosen by the user; only a license that validates is copied into
        /// the license folder, becomes the application's license and unlocks the tabs.
        /// </summary>
        private void btnAddNewLicense_Click(object sender, RoutedEventArgs e)
        {

            Microsoft.Win32.OpenFileDialog open = new Microsoft.Win32.OpenFileDialog()
            {
                Title = ResourceTimePlanner.Properties.Resources.LicenseFileOpenDlgTitle,
                Filter = ResourceTimePlanner.Properties.Settings.Default.RTPLicenseFileFilter,
                Multiselect = false,
            };
            bool? res = open.ShowDialog();
            if (res != true)
            {
                return;
            }

            string strSrcLicenseFile = open.FileName;


            LicenseXmlHandler.License license = new LicenseXmlHandler.License();
            license.FileName = strSrcLicenseFile;

            // The file is validated where it was picked, before anything is copied, so an invalid
            // file changes nothing.
            bool bLicenseValid = license.Validate();
            if (!bLicenseValid)
            {
                RadMessageBox.Show(this, ResourceTimePlanner.Properties.Resources.LicenseFileInvalidErrorMsg,
                    ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else
            {
                // Copy license file
                try
                {
                    // When no license folder is set yet, the user data path is used and saved to
                    // settings, so later runs find the same place.
                    string strLicensePath = ResourceTimePlanner.Properties.Settings.Default.RTPLicenseFilePath;
                    if (String.IsNullOrEmpty(strLicensePath))
                    {
                        strLicensePath = App.GetUserDataPath();
                        ResourceTimePlanner.Properties.Settings.Default.RTPLicenseFilePath = strLicensePath;
                        ResourceTimePlanner.Properties.Settings.Default.Save();
                    }

                    if (!System.IO.Directory.Exists(strLicensePath))
                    {
                        System.IO.Directory.CreateDirectory(strLicensePath);
                    }
                    // The target is the folder plus the configured file name, for example folder
                    // "D:\Lic" and name "a.lic" give "D:\Lic\a.lic"; an existing file there is
                    // deleted first because File.Copy without overwrite throws when the target
                    // exists.
                    string strTargetLicenseFile = strLicensePath + System.IO.Path.DirectorySeparatorChar + ResourceTimePlanner.Properties.Settings.Default.RTPLicenseFile;
                    if (System.IO.File.Exists(strTargetLicenseFile))
                    {
                        System.IO.File.Delete(strTargetLicenseFile);
                    }

                    System.IO.File.Copy(strSrcLicenseFile, strTargetLicenseFile);

                    // The license object is pointed at the copied file before it becomes the
                    // application license.
                    license.FileName = strTargetLicenseFile;
                    App.s_AppLicense = license;
                    App.s_bAppInvalidLicense = bLicenseValid;
                    SwitchLicneseMode(bLicenseValid);

                    // Calling the load handler again re-reads the settings and restarts the
                    // initialiser, which rebuilds the license labels; if the worker is still busy,
                    // the exception is caught inside that handler.
                    Window_Loaded(null, null);
                }
                catch (Exception objException)
                {
                    Trace.TraceError(objException.ToString());
                }


            }
        }

        /// <summary>
        /// Opens the license issuer's link, or the ContactDeveloperUrl resource when the license
        /// gives none; Process.Start hands the string to the shell and any failure is ignored.
        /// </summary>
        private void lblLicensedByValue_Click(object sender, RoutedEventArgs e)
        {
            String strUrl = ResourceTimePlanner.Properties.Resources.ContactDeveloperUrl;
            if (!String.IsNullOrEmpty(App.s_AppLicense.LicenseIssuerUrl))
            {
                strUrl = App.s_AppLicense.LicenseIssuerUrl;
            }

            try
            {
                System.Diagnostics.Process.Start(strUrl);
            }
            catch (Exception)
            {
                
            }

        }

        /// <summary>
        /// The order link is opened by the application object.
        /// </summary>
        private void lblLicensedOrderLink_Click(object sender, RoutedEventArgs e)
        {
            App.VisitLicenseOrderLink();
        }

        /// <summary>
        /// Gets the connection string data.
        /// </summary>
        public void GetConnectionStringData()
        {
            // The labels are cleared first, so a string that cannot be parsed leaves them empty
            // instead of showing old values.
            this.lblHost.Content = String.Empty;
            this.lblDatabase.Content = String.Empty;
            this.lblProvider.Content = String.Empty;

            // get connection settings for db
            string conStr = ConfigurationManager.ConnectionStrings["NorlaRixResourceTimePlannerEntities"].ConnectionString;
            try
            {
                // Host and database come from the EntityConnection's store connection and the
                // provider from the builder; the connection is never opened, only parsed.
                EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder(conStr);
                var ecdata = new EntityConnection(conStr);

                this.lblHost.Content = ecdata.DataSource;
                this.lblDatabase.Content = ecdata.StoreConnection.Database;
                this.lblProvider.Content = entityBuilder.Provider;
            }
            catch(Exception objException)
            {
                Trace.TraceError(objException.ToString());
            }
            
        }

        /// <summary>
        /// With an invalid license, every tab is disabled and then the license tab is selected and
        /// enabled again; a valid license enables all tabs. Every item of the tab control must be a
        /// RadTabItem for the loops' casts.
        /// </summary>
        public void SwitchLicneseMode(bool bLicenseValid)
        {
            if (!bLicenseValid)
            {

                foreach (RadTabItem tabItem in this.radTabControlAppSettings.Items)
                {
                    tabItem.IsEnabled = false;
                }

                this.tbiAppLicense.IsSelected = true;
                this.tbiAppLicense.IsEnabled = true;
            }
            else
            {
                foreach (RadTabItem tabItem in this.radTabControlAppSettings.Items)
                {
                    tabItem.IsEnabled = true;
                }
            }
        }

        #endregion
    }
}
