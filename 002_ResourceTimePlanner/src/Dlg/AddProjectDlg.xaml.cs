/*
 * Dialog window that creates a new project or edits an existing one in the shared App.DBEntities
 * context. Assigning ProjectId loads the project and puts a ProjectViewModel into DataContext, and
 * Window_Loaded then fills the combo boxes and selects the loaded project's entries. Both save
 * buttons go through SaveAction, which validates with CheckInput and then runs CreateProject or
 * SaveProject depending on ProjectLoaded. It notifies a MainWindow owner, posts a status message
 * and, after a create, may offer to enter another project. ProjectLoaded and DataContext are the
 * shared state that decide create versus edit mode and which controls are shown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LicenseXmlHandler;
using ResourceTimePlanner.Ctrl.UserControls;
using ResourceTimePlanner.Logging;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Properties;
using RadWrapper;

namespace ResourceTimePlanner.Dlg
{

    /// <summary>
    /// Interaction logic for AddProjectDlg.xaml
    /// </summary>
    public partial class AddProjectDlg
    {

        #region   Private Fields

        #endregion

        #region   Data Properties

        /// <summary>
        /// Read-only unless a user is set and that user's permission for the current DisplayState
        /// is exactly Write; with no CurrentUserLogin the form is always read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return CurrentUserLogin == null ? true : CurrentUserLogin.GetPermissions(DisplayState) != enPermission.Write;
            }
        }

        /// <summary>
        /// Negation of IsReadOnly, so either state can be read directly.
        /// </summary>
        public bool IsNotReadOnly
        {
            get
            {
                return !IsReadOnly;
            }
        }

        /// <summary>
        /// User whose permissions drive IsReadOnly and who is recorded in the action log when a
        /// project is added or modified.
        /// </summary>
        public HumanResourceViewModel CurrentUserLogin
        {
            get;
            set;
        }

        /// <summary>
        /// ProjectId : set P_ID to load the project via tbl_Project P_ID
        /// </summary>
        private long m_lProjectId;
        /// <summary>
        /// Setting this has a side effect: the project is loaded at once and ProjectLoaded records
        /// whether that worked. DisplayState is passed to the new ProjectViewModel during the load,
        /// so set DisplayState before ProjectId.
        /// </summary>
        public long ProjectId
        {
            get
            {
                return m_lProjectId;
            }
            set
            {
                m_lProjectId = value;
                ProjectLoaded = GetProjectData();
            }

        }


        /// <summary>True if project is created (i.e.ProjectId variable is set) and loaded in Form</summary>
        public bool ProjectLoaded
        {
            // Set by the ProjectId setter, by a successful create in SaveAction, and cleared by
            // ClearInputs. It picks the create or save path and which delivery-date control is
            // visible.
            get; set;
        }


        /// <summary>
        /// For whom the PLAN will be drawn
        /// </summary>
        public enDisplayStates DisplayState { get; set; }


        /// <summary>
        /// True when the loaded project has an import ID value; it is set only in GetProjectData.
        /// </summary>
        public bool IsImport
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// A fresh dialog starts in create mode with the Proposal display state until ProjectId is
        /// assigned.
        /// </summary>
        public AddProjectDlg()
        {
            InitializeComponent();  // init Visual Components

            ProjectLoaded = false;
            DisplayState = enDisplayStates.Proposal;
        }



        #region SetDataToView
        /// <summary>
        /// Looks up the project by P_ID and binds it to the form. It returns false when no row
        /// matches or when any exception occurs, and in both cases DataContext is left as it was.
        /// For example, an ID with no matching row gives Count() == 0 and returns false.
        /// </summary>
        protected bool GetProjectData()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities DBEntities = App.DBEntities;
                // Entity SQL predicate with a named parameter, so the ID is passed as a parameter
                // value and not built into the query text.
                IQueryable<tbl_Project> projectQuery = DBEntities.tbl_Project.Where("it.P_ID = @projectId", new System.Data.Objects.ObjectParameter("projectId", ProjectId));

                if (projectQuery.Count() == 0)  // nothing found, error
                    return false;

                tbl_Project project = projectQuery.First();
                // Replacing DataContext rebinds every field of the form to the loaded project.
                DataContext = new ProjectViewModel(project, DisplayState);

                IsImport = project.P_FK_Import_ID.HasValue;

                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }
        #endregion
        /// <summary>
        /// Fills the project view source and both combo boxes, then selects the loaded project's
        /// type and responsible person and sets which date controls are visible.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Load data by setting the CollectionViewSource.Source property:
            NorlaRixResourceTimePlannerEntities norlaRixResourceTimePlannerEntities = App.DBEntities;
            // AppendOnly leaves entities already tracked by the shared context unchanged, so an
            // entity the form is bound to keeps its current values.
            System.Windows.Data.CollectionViewSource tbl_HumanResourcesViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("tbl_ProjectViewSource")));

            // Load data by setting the CollectionViewSource.Source property:
            tbl_HumanResourcesViewSource.Source =  Gettbl_ProjectQuery(norlaRixResourceTimePlannerEntities).Execute(System.Data.Objects.MergeOption.AppendOnly);

            // The same collections are later searched by FindFilter and FindHumanResource, so the
            // selected item is an instance that really is in ItemsSource.
            IEnumerable<ProjectFiltersViewModel> customerFilters = ProjectFiltersViewModel.GetProjectFilters(false);
            IEnumerable<HumanResourceViewModel> resourcesViewModels = HumanResourceViewModel.GetHumanViewModels(true, true, null, true);

            cbxProjectFilters.ItemsSource = customerFilters;
            this.cbxProjectResponsibleHr.ItemsSource = resourcesViewModels;



            txtblDeliveryExeeded.Text = Properties.Resources.ProjectDeliveryDateExceeded;

            // Create mode has no calculated dates to show.
            if (!ProjectLoaded)
            {
                ShowCalcDates(false);    // see function..              
                
            }
            else
            {

                // Loaded but not bound to a ProjectViewModel: the method returns here and
                // ShowCreateControls at the end is not reached.
                if ((DataContext == null) || !(DataContext is ProjectViewModel))
                {
                    ShowCalcDates(false);
                    return;
                }
                else
                {
                    try
                    {
                        ProjectViewModel model = DataContext as ProjectViewModel;
                        tbl_Project entity = model.Entity;

                        // Calculated start and end labels appear only for calculated projects.
                        if(model.IsCalculatedProject)
                            ShowCalcDates(true);    // see function
                        else
                            ShowCalcDates(false);    // see function

                        

                        // The matching project type is selected when the entity has one; otherwise
                        // the first entry is selected.
                        if (entity.P_ProjectType_ID != null && cbxProjectFilters.ItemsSource != null)
                        {
                            cbxProjectFilters.SelectedItem = ProjectFiltersViewModel.FindFilter(customerFilters, entity.tbl_ProjectTypeFilters);
                        }
                        else
                            cbxProjectFilters.SelectedIndex = 0;


                        if (entity.P_FK_ResponsibleHR_ID != null)
                        {


                            // Maps the entity's related person to the matching view model in the
                            // list.
                            cbxProjectResponsibleHr.SelectedItem = HumanResourceViewModel.FindHumanResource(resourcesViewModels, entity.tbl_HumanResources);

                        }
                        else
                        {
                            cbxProjectResponsibleHr.SelectedItem = null;


                        }

                    }
                    catch (Exception)
                    {
                        // Any exception while selecting items hides the calculated dates;
                        // selections already made stay as they are.
                        ShowCalcDates(false);    // see function
                    }
                }
            }
            // Switches between the delivery date picker and label according to ProjectLoaded.
            ShowCreateControls();   // see function
        }

        #region ShowCreateControls
        /// <summary>
        /// Hidden keeps the labels' layout space, unlike the Collapsed state used in
        /// ShowCreateControls.
        /// </summary>
        public void ShowCalcDates(bool bShow)
        {
            if (bShow)
            {
                labelCalcStartDate.Visibility = Visibility.Visible;
                labelCalcStartDateLbl.Visibility = Visibility.Visible;
                labelCalcEndDate.Visibility = Visibility.Visible;
                labelCalcEndDateLbl.Visibility = Visibility.Visible;
            }
            else
            {
                labelCalcStartDate.Visibility = Visibility.Hidden;
                labelCalcStartDateLbl.Visibility = Visibility.Hidden;
                labelCalcEndDate.Visibility = Visibility.Hidden;
                labelCalcEndDateLbl.Visibility = Visibility.Hidden;
            }
        }
        #endregion      
        #region Buttons
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


        /// <summary>
        /// StoreWins overwrites the tracked entity with the database values. Changes made in the
        /// form but never saved are therefore discarded and do not remain in the shared
        /// App.DBEntities context. Errors are only traced.
        /// </summary>
        private void RadWindow_Closed(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            try
            {
                if (DataContext != null && DataContext is ProjectViewModel)
                {
                    App.DBEntities.Refresh(System.Data.Objects.RefreshMode.StoreWins, ((ProjectViewModel)DataContext).Entity);
                }
                else if (DataContext != null && DataContext is tbl_Project)
                {
                    App.DBEntities.Refresh(System.Data.Objects.RefreshMode.StoreWins, DataContext);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }
        #endregion Buttons

        #region Button Save Actions (commandBinding)
        /// <summary>
        /// Keeps the dialog open; after a create it may ask whether to add another project.
        /// </summary>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            SaveAction(true);   // allow recall but do not close
        }

        /// <summary>
        /// Closes only when SaveAction reports success, and any exception thrown by Close is
        /// swallowed. Passing false skips the licence check and the add-again prompt.
        /// </summary>
        private void buttonSaveAndClose_Click(object sender, RoutedEventArgs e)
        {
            if(SaveAction(false))  // no recall, close after saving
            {
                try
                {
                    Close();
                } catch(Exception)
                { }
            }
        }



        /// <summary>
        /// Returns true only on a successful create or save. It returns false when validation,
        /// create or save fails, when the restricted licence limit is reached, or when the user
        /// answers Yes or Cancel to the add-again prompt.
        /// </summary>
        protected bool SaveAction(bool bAllowAdditional)
        {
            bool bResult = false;
            if (!CheckInput())
                return bResult;
            bool bWasCreated = false;
            ProjectViewModel projectViewModel = null;
            // ProjectLoaded takes the result of CreateProject, so a failed create leaves the
            // dialog in create mode.
            if (!ProjectLoaded) // Create
            {
                bResult = ProjectLoaded = CreateProject();   // see function....
                bWasCreated = true;

                // The exact-type check means only a MainWindow owner itself, not a subclass, is
                // refreshed. The refresh runs whatever the create result was.
                if (Owner != null && Owner.GetType().Equals(typeof(MainWindow)))
                {
                    MainWindow mWindow = (MainWindow)Owner;
                    // add view as project... (give main window the option to add a new generated project)
                    mWindow.RefreshWindow(false, null, null, true);
                }

                projectViewModel = this.DataContext as ProjectViewModel;
            }
            else
            {   // ... or Save
                // On a successful save the main window stores the calculated data, and its return
                // value decides whether the calculated dates are shown.
                bResult = SaveProject();   // see function....
                if (bResult && Owner != null && Owner.GetType().Equals(typeof(MainWindow)))
                {
                    MainWindow mWindow = (MainWindow)Owner;

                    if (DataContext != null && DataContext is ProjectViewModel)
                    {
                        projectViewModel = this.DataContext as ProjectViewModel;
                        ShowCalcDates(mWindow.SaveProjectCalcData(projectViewModel.Entity));

                        // The view model is refreshed after the calculated data is saved, and only
                        // then is the task view in the main window updated.
                        projectViewModel.Refresh();

                        mWindow.RefreshTask(projectViewModel.Entity);	// show update...

                    }
                }
            }
            // The status text joins number, customer and name. For example, number 42, customer X
            // and name Y give "42 - X Y", which is inserted into SaveProjectSuccess.
            if (projectViewModel != null)
            {
                if (bResult)
                {
                    string sProjectViewModel = projectViewModel.ProjectNumber + " - " + projectViewModel.Customer + " " + projectViewModel.ProjectName;
                    sProjectViewModel = string.Format(Properties.Resources.SaveProjectSuccess, sProjectViewModel);

                    App.UpdateMainStatus(sProjectViewModel);
                }
            }
            if (bWasCreated)  // now we show Dialog for creating another Method
            {
                if (bAllowAdditional)
                {
                    // check licence
                    int nrOfProjects = App.DBEntities.tbl_Project.Count();
                    // The count already includes the project just saved, so the limit is hit when
                    // the total reaches NrOfRuns. For example, with NrOfRuns = 10, saving the 10th
                    // project shows the error and closes the dialog. This applies only to restricted
                    // licences, and only on the Save path, since Save-and-close passes false.
                    if (nrOfProjects >= App.s_AppLicense.NrOfRuns && App.s_AppLicense.LicenseType.Equals(ACLicDefinitions.enType.Restricted))
                    {
                        // show error...
                        string sMsgToShow = string.Format(Properties.Resources.LicneseMaxProjectsReached, App.s_AppLicense.NrOfRuns);
                        RadMessageBox.Show(sMsgToShow, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    
                        Close();
                        return false;
                    }

                    // Yes clears the form for another project and returns false. No keeps the
                    // saved project loaded and the dialog open. Cancel closes the dialog.
                    MessageBoxResult messageResult = RadMessageBox.Show(this, Properties.Resources.AddItemAgainQuestion, Properties.Resources.AddItemAgainQujestionCaption, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                    if (messageResult == MessageBoxResult.Yes)
                    {
                        ClearInputs();     // clear the input fields for a new Item
                        textBoxProjectName.Focus();
                        // False so a caller does not treat the dialog as finished while the form
                        // is being reused for a new entry.
                        bResult = false;
                    }
                    else if (messageResult == MessageBoxResult.Cancel)
                    {
                        Close();
                        return false;
                    }

                    // After Yes, ProjectLoaded is false and the delivery picker shows again; after
                    // No, the label shows the saved project's date.
                    ShowCreateControls();   // update new controls...
                }
            }
            return bResult;
        }
        #endregion

        #region Database operations

        /// <summary>
        /// Builds a new entity from the form fields, inserts it and binds the form to it. Note the
        /// mapping: the subject box fills P_Name and the name box fills P_Customer. The start and
        /// end dates are read with .Value, so both pickers must hold a date.
        /// </summary>
        protected bool CreateProject()
        {
            tbl_Project project = null;
            try
            {
                NorlaRixResourceTimePlannerEntities DBEntities = App.DBEntities;
                project = DBEntities.tbl_Project.CreateObject();

                project.P_Name = textBoxProjectSubject.Text;
                project.P_Start = datePickerStart.SelectedDate.Value;
                project.P_End = datePickerEnd.SelectedDate.Value;               
                project.P_Note = TextBoxNote.Text;
                project.P_ProjectNumber = textBoxProjectNumber.Text;
                project.P_IsVisible = true;
                project.P_Customer = textBoxProjectName.Text;

                // The delivery date is optional and is stored only on create.
                if (datePickerProjectDeliveryDate.SelectedValue != null)
                    project.P_ScheduledDeliveryDate = datePickerProjectDeliveryDate.SelectedValue.Value;

                
                ProjectFiltersViewModel selectProjectFilter = cbxProjectFilters.SelectedItem as ProjectFiltersViewModel;
                if (selectProjectFilter != null && selectProjectFilter.Entity != null)
                {
                    project.tbl_ProjectTypeFilters = selectProjectFilter.Entity;                                                                         
                }

                HumanResourceViewModel selectResponsibleHumanResource = this.cbxProjectResponsibleHr.SelectedItem as HumanResourceViewModel;
                if (selectResponsibleHumanResource != null && selectResponsibleHumanResource.Entity != null)
                {
                    project.tbl_HumanResources = selectResponsibleHumanResource.Entity;
                }

                // The entity is added to the context and then saved; P_ID is read only after
                // SaveChanges.
                DBEntities.AddTotbl_Project(project);

                DBEntities.SaveChanges();

                // Writing the field directly, not the ProjectId property, avoids reloading the
                // project through GetProjectData.
                m_lProjectId = project.P_ID;
                DataContext = new ProjectViewModel(project, DisplayState);

               
                // log.....
                string sLogMessage = project.P_ProjectNumber + " - " + project.P_Name;
                CUserActionDbLogger.LogActionStat(enLogTypes.TypeAddProject, CurrentUserLogin, sLogMessage);

                return true;        

            }
            catch (Exception ex)
            {
                // An entity still in the Added state is detached, so a later SaveChanges on the
                // shared context does not try to insert it again.
                if (project != null && project.EntityState == System.Data.EntityState.Added)
                    App.DBEntities.Detach(project);
                RadMessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
        }



        /// <summary>
        /// Only the project type and the responsible person are copied from the combo boxes here.
        /// SaveChanges then stores every pending change on entities tracked by App.DBEntities,
        /// including values already set on the entity.
        /// </summary>
        protected bool SaveProject()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities DBEntities = App.DBEntities;
                ProjectViewModel projectViewModel = this.DataContext as ProjectViewModel;
                if (projectViewModel == null)
                    return false;

                tbl_Project entity = projectViewModel.Entity;
                if (entity == null)
                    return false;
                if (this.cbxProjectFilters.SelectedItem != null)
                {
                    ProjectFiltersViewModel projectTypeFilter = this.cbxProjectFilters.SelectedItem as ProjectFiltersViewModel;
                    if (projectTypeFilter != null && projectTypeFilter.Entity != null)
                    {
                        // Sets the foreign key by ID, where CreateProject assigns the navigation
                        // entity instead.
                        entity.P_ProjectType_ID = projectTypeFilter.Entity.PTF_ID;
                    }
                }

                // With no selection the existing responsible person is kept; this path never
                // clears it.
                if (this.cbxProjectResponsibleHr.SelectedItem != null)
                {
                    HumanResourceViewModel responsibleHumanResource = this.cbxProjectResponsibleHr.SelectedItem as HumanResourceViewModel;
                    if (responsibleHumanResource != null && responsibleHumanResource.Entity != null)
                    {
                        entity.P_FK_ResponsibleHR_ID = responsibleHumanResource.Entity.HR_ID;
                    }
                }

                DBEntities.SaveChanges();

                // log.....
                string sLogMessage = entity.P_ProjectNumber + " - " + entity.P_Name;
                CUserActionDbLogger.LogActionStat(enLogTypes.TypeModifyProject, CurrentUserLogin, sLogMessage);

                // Setting DataContext to null first makes the bindings re-read the same view
                // model, since assigning the same object again would not raise a change.
                DataContext = null;
                DataContext = projectViewModel;
                return true;

            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
        }

        #endregion Database operations


        #region  Validator methods
        /// <summary>
        /// Checks the fields in a fixed order and stops at the first failure, showing a message and
        /// focusing that control. The start must be strictly before the end, so equal dates are
        /// rejected.
        /// </summary>
        protected bool CheckInput()
        {
            if (string.IsNullOrEmpty(textBoxProjectName.Text))
            {
                RadMessageBox.Show(this, Properties.Resources.ProjectAddNoName, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                textBoxProjectName.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(textBoxProjectNumber.Text))
            {
                RadMessageBox.Show(this, Properties.Resources.ProjectAddNoNumber, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                textBoxProjectNumber.Focus();
                return false;
            }

            if (datePickerStart.SelectedValue == null)
            {
                RadMessageBox.Show(this, Properties.Resources.ProjectAddNoStart, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                datePickerStart.Focus();
                return false;
            }

            if (datePickerEnd.SelectedValue == null)
            {
                RadMessageBox.Show(this, Properties.Resources.ProjectAddNoStart, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                datePickerEnd.Focus();
                return false;
            }
            if (datePickerStart.SelectedValue.Value >= datePickerEnd.SelectedValue.Value)
            {
                RadMessageBox.Show(this, Properties.Resources.ProjectAddEndBeforeStart, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                datePickerEnd.Focus();
                return false;
            }
            // For a bound project, the entered range must enclose the view model's Start and End.
            // For example, if the model starts on day 10, a picker start on day 12 is rejected.
            ProjectViewModel projectViewModel = this.DataContext as ProjectViewModel;
            if (projectViewModel != null)
            {
                if (datePickerStart.SelectedValue.Value > projectViewModel.Start)
                {
                    RadMessageBox.Show(this, Properties.Resources.ProjectAddStartAfterCalcStart, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    datePickerStart.Focus();
                    return false;
                }
                
                if (datePickerEnd.SelectedValue.HasValue && datePickerEnd.SelectedValue.Value < projectViewModel.End)
                {
                    RadMessageBox.Show(this, Properties.Resources.ProjectAddEndBeforeCalcEnd, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    datePickerEnd.Focus();
                    return false;
                }
            }
            return true;
        }
       
        #endregion

        #region ClearInputs()
        /// <summary>
        /// Clearing DataContext empties the bound fields and resetting ProjectLoaded makes the next
        /// save create a new project. m_lProjectId keeps its old value.
        /// </summary>
        protected void ClearInputs()
        {
            DataContext = null;
            ProjectLoaded = false;
        }
        #endregion

        #region  ShowCreateControls()
        /// <summary>
        /// Show the delivery date picker while creating, the delivery date label once the project is loaded
        /// </summary>
        protected void ShowCreateControls()
        {
            // The delivery date can be edited only while creating, because SaveProject never
            // writes P_ScheduledDeliveryDate.
            if (!ProjectLoaded)
            {
                labelProjectDeliveryDate.Visibility = Visibility.Collapsed;
                datePickerProjectDeliveryDate.Visibility = Visibility.Visible;
            }
            else
            {
                labelProjectDeliveryDate.Visibility = Visibility.Visible;
                datePickerProjectDeliveryDate.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region GridView Database
        /// <summary>
        /// Returns the whole project set without any filter; Window_Loaded executes it.
        /// </summary>
        private System.Data.Objects.ObjectQuery<tbl_Project> Gettbl_ProjectQuery(NorlaRixResourceTimePlannerEntities norlaRixResourceTimePlannerEntities)
        {
            System.Data.Objects.ObjectQuery<tbl_Project> typeQuery = norlaRixResourceTimePlannerEntities.tbl_Project;
            return typeQuery;
        }
        #endregion

        /// <summary>
        /// Cancels a close request that arrives before the window has loaded, and any close while
        /// the window is being dragged.
        /// </summary>
        private void RadWindow_PreviewClosed(object sender, Telerik.Windows.Controls.WindowPreviewClosedEventArgs e)
        {
            if (!this.IsLoaded)     // triggered on initialilze Window
            {
                e.Cancel = true;
            }
            else
            {
                if (this.IsDragging)    // prevent drag display bag
                    e.Cancel = true;
            }
        }
    }
}
