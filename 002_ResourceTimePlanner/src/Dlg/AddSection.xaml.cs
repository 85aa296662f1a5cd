/*
 * Creates or edits one project section, in proposal or contract state, against the app-wide entity
 * context App.DBEntities. Callers set ProjectId, ParentId or SectionId; each setter immediately
 * queries the database, fills the labels and records success in ProjectLoaded, ParentLoaded or
 * SectionLoaded. Those flags then decide whether the project combo shows, whether the input needs
 * a project, and whether saving inserts or updates. SaveAction validates the input, writes through
 * CreateSection or SaveSection, posts a status line and refreshes an owning MainWindow. On close,
 * the bound section is reloaded from the store, so edits that were never saved don't stay in the
 * shared context.
 */
#region Using Directives
using System;
using System.Linq;
using System.Data.Objects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using ResourceTimePlanner.Model;
using Telerik.Windows.Data;
using ResourceTimePlanner.Utils;
using ResourceTimePlanner.Logging;
using System.Diagnostics;
using RadWrapper;
using System.Collections.ObjectModel;
#endregion

namespace ResourceTimePlanner.Dlg
{
    public partial class AddSection : RadWindow
    {
        #region private vars
        /// <summary>
        /// GetSectionData and CreateSection assign some of these fields directly, which skips the
        /// setters and their database loads.
        /// </summary>
        private long m_lProjectId;
        private long m_lSectionId;
        private long? m_lParentId;
        #endregion
         
        #region public stuff
        public bool IsReadOnly
        {
            get
            {
                // With no logged-in user the dialog is read-only; otherwise only Write permission
                // for the current DisplayState makes it editable.
                if (CurrentUserLogin == null)
                    return true;

                var nPermission = CurrentUserLogin.GetPermissions(DisplayState);
                bool res = nPermission.Equals(enPermission.Write) ? false : true;

                return res;
            }
        }

        public bool IsNotReadOnly
        {
            get
            {
                return !IsReadOnly;
            }
        }

        public HumanResourceViewModel CurrentUserLogin { get; set; }

        /// <summary>
        /// GetSectionData and GetParentSectionData also call this setter. Each time, GetProjectData
        /// writes the bare project name into LabelParentContent, which those callers overwrite
        /// afterwards.
        /// </summary>
        public long ProjectId
        {
            get { return m_lProjectId; }
            set 
            { 
                m_lProjectId = value;
                ProjectLoaded = GetProjectData();
            }
        }

        public long SectionId
        {
            get { return m_lSectionId; }
            set
            {
                m_lSectionId = value;
                SectionLoaded = GetSectionData();
            }
        }

        /// <summary>
        /// A null value means CreateSection stores no S_FK_Parent_ID for the new section.
        /// </summary>
        public long? ParentId
        {
            get { return m_lParentId; }
            set
            {
                m_lParentId = value;
                ParentLoaded = GetParentSectionData();
            }
        }

        /// <summary>
        /// These flags set the dialog's mode: a false SectionLoaded makes Save insert a new row,
        /// and a false ProjectLoaded means the user must pick a project in the combo.
        /// </summary>
        public bool SectionLoaded { get; set; }
        public bool ProjectLoaded { get; set; }
        public bool ParentLoaded { get; set; }
        public enDisplayStates DisplayState { get; set; }
        public bool IsImport { get; set; }
        #endregion

        #region construct./destr.
        public AddSection()
        {
            InitializeComponent();

            SectionLoaded = false;
            ProjectLoaded = false;
        }
        #endregion

        #region helpers
        protected bool GetSectionData()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities dbEntities = App.DBEntities;
                // The Entity SQL filter is built from a long, so it holds only digits; Count and
                // First each run their own query.
                var ses = dbEntities.tbl_Sections.Where("it.S_ID = " + SectionId.ToString());
                if (ses.Count() == 0)
                    return false;

                var se = ses.First();

                string sName = string.Empty;
                bool bHasParent = false;
                // The tbl_Sections2 navigation is used as the parent section: its name prefixes
                // the label, and its id goes straight into m_lParentId, so no separate parent
                // query runs.
                if (!(se.tbl_Sections2 == null) && !se.tbl_Sections2.Equals(DBNull.Value))
                {
                    sName += se.tbl_Sections2.S_Name + " - ";
                    m_lParentId = se.tbl_Sections2.S_ID;
                    bHasParent = true;
                }

                // This assignment triggers GetProjectData, which puts the project name into
                // LabelParentContent; the parent branch below overwrites it, and without a parent
                // the label is collapsed.
                ProjectId = se.tbl_Project.P_ID;

                // The entity becomes DataContext so that SaveSection can copy the text boxes back
                // into it and RadWindow_Closed can refresh it.
                DataContext = se;
                IsImport = se.S_FK_Import_ID.HasValue;

                textBoxSectionName.Text = se.S_Name;

                if (bHasParent)
                {
                    LabelParentContent.Content = sName;
                    if (DisplayState.Equals(enDisplayStates.Proposal))
                        LabelParentContentLbl.Content = Properties.Resources.ProposalStateName;
                    else
                        LabelParentContentLbl.Content = Properties.Resources.ContractStateName;
                    LabelParentContent.Visibility = Visibility.Visible;
                    LabelParentContentLbl.Visibility = Visibility.Visible;
                }
                else
                {
                    LabelParentContent.Visibility = Visibility.Collapsed;
                    LabelParentContentLbl.Visibility = Visibility.Collapsed;
                }
                
                // Without a delivery date only the caption is hidden; Hidden keeps its layout
                // space.
                if (se.S_DeliveryDate != null)
                    lblDeliveryDate.Content = se.S_DeliveryDate.Value.ToString(Properties.UIResources.CommonRes_DateTimeFormat);
                else
                    lblDeliveryDateLbl.Visibility = Visibility.Hidden;

                if (!string.IsNullOrEmpty(se.S_Note) && !se.S_Note.Equals(DBNull.Value))
                {
                    TextBoxNote.Text = se.S_Note;
                }

                return true;
            }
            catch (Exception)
            {
                // Any failure returns false, so SectionLoaded ends up false and a later Save
                // inserts a new section instead of editing.
                return false;
            }
        }

        protected bool GetProjectData()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities dbEntities = App.DBEntities;
                var prs = dbEntities.tbl_Project.Where("it.P_ID = " + ProjectId.ToString());
                // A missing project returns false, leaving ProjectLoaded false, so Window_Loaded
                // shows the project combo.
                if (prs.Count() == 0)
                    return false;

                var pr = prs.First();
                LabelParentContent.Content = pr.P_Name;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected bool GetParentSectionData()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities dbEntities = App.DBEntities;
                var ses = dbEntities.tbl_Sections.Where("it.S_ID = " + ParentId.ToString());
                if (ses.Count() == 0)
                    return false;

                var se = ses.First();

                string sName = se.tbl_Project.P_Name;
                sName += " / " + se.S_Name;

                // Setting ProjectId loads the project and overwrites the label with the bare
                // project name, so the combined "project / section" text has to be assigned after
                // it.
                ProjectId = se.tbl_Project.P_ID;

                LabelParentContent.Content = sName;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private ObjectQuery<tbl_Project> Gettbl_ProjectQuery(NorlaRixResourceTimePlannerEntities norlaRixResourceTimePlannerEntities)
        {
            ObjectQuery<tbl_Project> tbl_ProjectQuery = norlaRixResourceTimePlannerEntities.tbl_Project;
            return tbl_ProjectQuery;
        }
        #endregion

        #region events
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The combo is offered only when no project was loaded through ProjectId, ParentId or
            // SectionId.
            ShowProjectsCombo(!ProjectLoaded);

            if(DisplayState.Equals(enDisplayStates.Proposal))
            {
                Header = Properties.Resources.ProposalStateName;
                LabelSectionName.Content = Properties.Resources.ProposalStateName;
            }
            else
            {
                Header = Properties.Resources.ContractStateName;
                LabelSectionName.Content = Properties.Resources.ContractStateName;
            }

            // Appends an ellipsis to the state name chosen above.
            Header = Header + "...";
        }

        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            SaveAction(true);
        }

        private void buttonSaveAndClose_Click(object sender, RoutedEventArgs e)
        {
            // Passing false skips the "add another?" question, so a successful save closes the
            // dialog; exceptions thrown by Close are swallowed.
            if(SaveAction(false))
            {
                try
                {
                    Close();
                }
                catch (Exception)
                { }
            }
        }

        protected bool SaveAction(bool bAllowAdditional)
        {
            //есть хоть что-нибудь в раздел?
            if (!CheckInput())
                return false;

            bool bResult = false;
            bool bCreate = false;

            // SectionLoaded chooses between insert and update. After a successful insert it
            // becomes true, so pressing Save again edits the new row instead of adding a second
            // one.
            if (!SectionLoaded)
            {
                bResult = SectionLoaded = CreateSection();
                bCreate = true;
            }
            else //edit
                bResult = SaveSection();

            if (bResult)
            {
                // The status text is built from the number and name boxes and formatted with the
                // state name.
                string sName = textBoxSectionNumber.Text + " - " + textBoxSectionName.Text;
                if (DisplayState.Equals(enDisplayStates.Proposal))
                    sName = string.Format(Properties.Resources.SaveSectionSuccess, Properties.Resources.ProposalStateName, sName);
                else
                    sName = string.Format(Properties.Resources.SaveSectionSuccess, Properties.Resources.ContractStateName, sName);

                App.UpdateMainStatus(sName);
            }

            // This refresh runs whatever bResult is. A creation reloads the whole main window,
            // while an edit refreshes only the matching section view model and its task.
            if (Owner!=null && Owner.GetType().Equals(typeof(MainWindow))) 
            {
                MainWindow mWnd = (MainWindow)Owner;

                if (bCreate) //created
                    mWnd.RefreshWindow(false, null, null, true);
                else
                {
                    tbl_Sections section = DataContext as tbl_Sections;
                    if (section != null)
                    {
                        SectionViewModel svm = mWnd.FindSection(section.S_FK_P_ID, section.S_ID, null);
                        if (svm != null)
                        {
                            svm.Refresh();
                        }

                        mWnd.RefreshTask(section);
                    }
                }
            }

            if (bCreate)
            {
                if (bAllowAdditional)
                {
                    //спросить создать ли еще одну
                    MessageBoxResult messageBoxResult = RadMessageBox.Show(this, Properties.Resources.AddItemAgainQuestion, Properties.Resources.AddItemAgainQujestionCaption, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                    // Yes clears DataContext and SectionLoaded, so the next Save inserts again
                    // into the same project and parent that m_lProjectId and m_lParentId still
                    // hold. Cancel closes the dialog, and No keeps it open with the saved section
                    // loaded for editing.
                    if (messageBoxResult.Equals(MessageBoxResult.Yes))
                    {
                        ClearInputs();
                        textBoxSectionName.Focus();

                        bResult = false;
                    }
                    else if (messageBoxResult.Equals(MessageBoxResult.Cancel))
                    {
                        Close();
                        return false;
                    }

                    // Hiding the combo makes CreateSection use m_lProjectId, which holds the
                    // project of the section just created.
                    ShowProjectsCombo(false);
                }
            }

            return bResult;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void RadWindow_Closed(object sender, WindowClosedEventArgs e)
        {
            try
            {
                // StoreWins overwrites the entity's values with the database values, dropping
                // bound edits that were never saved; a SectionViewModel context is first unwrapped
                // to its m_section. After ClearInputs the context is null and nothing is
                // refreshed.
                if (DataContext != null && DataContext is SectionViewModel)
                {
                    App.DBEntities.Refresh(RefreshMode.StoreWins, ((SectionViewModel)DataContext).m_section);
                }
                else if (DataContext != null && DataContext is tbl_Sections)
                    App.DBEntities.Refresh(RefreshMode.StoreWins, DataContext);
            }
            catch (Exception ee)
            {
                Trace.TraceError(ee.ToString());
            }
        }
        #endregion

        #region db actions
        /// <summary>
        /// Saves every pending change on the shared App context, not only this section's. The
        /// name, number and note boxes are filled by hand in GetSectionData and copied back here.
        /// </summary>
        protected bool SaveSection()
        {
            try
            {
                // When DataContext is not a section entity, SaveChanges still runs but no log
                // entry is written.
                tbl_Sections oSct = DataContext as tbl_Sections;
                if (oSct != null)
                {
                    oSct.S_Name = textBoxSectionName.Text;
                    oSct.S_SectionNumber = textBoxSectionNumber.Text;
                    oSct.S_Note = TextBoxNote.Text;
                }
                App.DBEntities.SaveChanges();

                //logging
                if (oSct != null)
                {
                    // The log text has the form "number - name (project number - project name)".
                    string sectionName = oSct.S_SectionNumber + " - " + oSct.S_Name + " (" + oSct.tbl_Project.P_ProjectNumber + " - " + oSct.tbl_Project.P_Name + ")";
                    if (DisplayState.Equals(enDisplayStates.Proposal))
                        CUserActionDbLogger.LogActionStat(enLogTypes.TypeModifySectionProposal, CurrentUserLogin, sectionName);
                    else
                        CUserActionDbLogger.LogActionStat(enLogTypes.TypeModifySection, CurrentUserLogin, sectionName);
                }

                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
                return false;
            }
        }

        protected bool CreateSection()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities dbEntities = App.DBEntities;
                tbl_Sections oSec = dbEntities.tbl_Sections.CreateObject();
                
                //save data
                oSec.S_Name = textBoxSectionName.Text;
                // Visibility is byte-backed, so this is a plain equality test. A visible combo
                // means the user picked the project; otherwise the id loaded through ProjectId,
                // ParentId or SectionId is used.
                if((byte)comboBoxProjects.Visibility == (byte)Visibility.Visible)
                    oSec.S_FK_P_ID = Convert.ToInt64(comboBoxProjects.SelectedValue);
                else
                    oSec.S_FK_P_ID = m_lProjectId;

                if (m_lParentId != null)
                    oSec.S_FK_Parent_ID = m_lParentId.Value;
                // An empty note box leaves S_Note unset instead of storing an empty string.
                if (!string.IsNullOrEmpty(TextBoxNote.Text))
                    oSec.S_Note = TextBoxNote.Text;
                
                oSec.S_SectionNumber = textBoxSectionNumber.Text;

                oSec.S_IsVisible = true;
                // Stores the integer value of DisplayState, which marks the section as a proposal
                // or a contract.
                oSec.S_State = (int)this.DisplayState;

                dbEntities.AddTotbl_Sections(oSec);
                try
                {
                    dbEntities.SaveChanges();
                }
                catch
                {
                    // A failed insert is detached from the shared context before rethrowing, so a
                    // later SaveChanges anywhere in the app does not send it again; the outer
                    // catch then returns false.
                    dbEntities.Detach(oSec);
                    throw;
                }

                // After SaveChanges the entity carries its store-generated S_ID.
                m_lSectionId = oSec.S_ID;
                m_lProjectId = oSec.S_FK_P_ID;

                DataContext = oSec; //set data context to new section object!

                //logging
                tbl_Sections oSct = DataContext as tbl_Sections;
                if (oSct != null)
                {
                    string sectionName = oSct.S_SectionNumber + " - " + oSct.S_Name + " (" + oSct.tbl_Project.P_ProjectNumber + " - " + oSct.tbl_Project.P_Name + ")";
                    if (DisplayState.Equals(enDisplayStates.Proposal))
                        CUserActionDbLogger.LogActionStat(enLogTypes.TypeAddSectionProposal, CurrentUserLogin, sectionName);
                    else
                        CUserActionDbLogger.LogActionStat(enLogTypes.TypeAddSection, CurrentUserLogin, sectionName);
                }

                //update parent info
                if (m_lParentId == null)
                    LabelParentContent.Content = oSec.tbl_Project.P_Name;

                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
                return false;
            }
        }

        protected bool CheckInput()
        {
            //проверим имя
            if (string.IsNullOrEmpty(textBoxSectionName.Text))
            {
                // IsNullOrEmpty lets a name made only of spaces pass.
                RadMessageBox.Show(this, Properties.Resources.SectionAddNoName, Properties.Resources.Error,
                                                       MessageBoxButton.OK, MessageBoxImage.Exclamation);
                textBoxSectionName.Focus();
                return false;
            }

            //проверим проект, если новый раздел
            if (!SectionLoaded && !ProjectLoaded)
            {
                //выбран ли проект?
                if (comboBoxProjects.SelectedItem == null)
                {
                    // A project is required only for a new section when none was loaded. After a
                    // creation and a Yes answer, SectionLoaded is false again, but the combo's
                    // earlier selection still passes this check while CreateSection takes
                    // m_lProjectId.
                    RadMessageBox.Show(this, Properties.Resources.SectionNoProjectErr, Properties.Resources.Error,
                                                           MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    comboBoxProjects.Focus();
                    return false;
                }
            }


            return true;
        }

        private ObjectQuery<tbl_Sections> Gettbl_SectionsQuery(NorlaRixResourceTimePlannerEntities norlaRixResourceTimePlannerEntities)
        {
            ObjectQuery<tbl_Sections> tbl_SectionsQuery = norlaRixResourceTimePlannerEntities.tbl_Sections;
            return tbl_SectionsQuery;
        }

        protected void ClearInputs()
        {
            // Dropping DataContext and SectionLoaded returns the dialog to creation mode.
            DataContext = null;
            SectionLoaded = false;
        }

        public void ShowProjectsCombo(bool bShow)
        {
            // Each time the combo is shown, every project in the shared context is copied into a
            // new collection; hiding uses Hidden, so the combo keeps its layout space.
            if (bShow)
            {
                comboBoxProjects.Visibility = Visibility.Visible;

                //fill projects
                comboBoxProjects.ItemsSource = new ObservableCollection<tbl_Project>(App.DBEntities.tbl_Project);
            }
            else
                comboBoxProjects.Visibility = Visibility.Hidden;
        }
        #endregion
    }
}
