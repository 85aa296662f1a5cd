/*
 * Dialog that creates a new machine resource or edits the one set as DataContext. A null
 * DataContext means create: the name is checked for duplicates, and CreateDataset adds a
 * tbl_MachineResources row to the shared App.DBEntities context and wraps it in a view model that
 * becomes the DataContext. A non-null DataContext means edit: SaveChanges copies the unbound cost
 * spinners and colour picker into the view model. Both paths end with one
 * App.DBEntities.SaveChanges, a logged user action and a status message, and the window closes
 * only for Save and Close or on failure.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Diagnostics;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Logging;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Dlg
{
    /// <summary>
    /// Interaction logic for AddMachineDlg.xaml
    /// </summary>
    public partial class AddMachineDlg : RadWindow
    {
        /// <summary>
        /// Set only by the Save and Close button. With plain Save the window stays open, and since
        /// the new machine is then the DataContext, the next Save edits it instead of creating
        /// another.
        /// </summary>
        bool m_bCloseOnSave;

        #region Properties

        public bool IsReadOnly
        {
            get
            {
                // Without a logged-in user nothing is read-only; otherwise imported machines are
                // always read-only and the rest depend on the user's CanAddMachines right.
                if (CurrentUserLogin == null)
                    return false;

                MachineResourceViewModel dbMachineResourceVm = DataContext as MachineResourceViewModel;
                if (dbMachineResourceVm != null && dbMachineResourceVm.IsImport)
                    return true;

                return !CurrentUserLogin.CanAddMachines;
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

        #endregion

        public AddMachineDlg()
        {
            InitializeComponent();
            // Focus starts in the name field, the first one CheckInput checks.
            TextBoxMachineName.Focus();
        }

        #region Methods

        public bool CheckInput()
        {
            if (string.IsNullOrEmpty(TextBoxMachineName.Text))
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.MachineAddNoName, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }

            if (string.IsNullOrEmpty(TextBoxMachineShortCut.Text))
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.MachineAddNoShortCut, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }

            // Pure black is taken as no colour chosen, so a machine can never be saved with colour
            // #000000.
            if (CPMachineColor.SelectedColor.Equals(System.Windows.Media.Colors.Black))
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.MachineAddNoColor, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }

            return true;
        }

        private void ButtonSaveMachine_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckInput())
                return;

            bool bCreateNew = false;

            try
            {
                // A null DataContext is the create path; the name is matched exactly against
                // MR_Name through an Entity SQL parameter before anything is added.
                if (DataContext == null)
                {
                    NorlaRixResourceTimePlannerEntities dbMasterEntities = App.DBEntities;

                    var query = dbMasterEntities.tbl_MachineResources.Where("it.MR_Name=@name", new System.Data.Objects.ObjectParameter("name", TextBoxMachineName.Text));

                    // A duplicate name clears the field and returns without closing, so the user
                    // can enter another name.
                    if (query != null && query.Count() > 0)
                    {
                        RadWrapper.RadMessageBox.Show(this, Properties.Resources.MachineAddSameNameExists, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        TextBoxMachineName.Text = string.Empty;
                        TextBoxMachineName.Focus();
                        
                        return;
                    }

                    if (!CreateDataset())
                    {
                        RadWrapper.RadMessageBox.Show(this, Properties.Resources.MachineCreateErr, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        DialogResult = false;
                        this.Close();

                        return;
                    }

                    bCreateNew = true;
                }
                else
                {
                    if (!SaveChanges())
                    {
                        RadWrapper.RadMessageBox.Show(this, Properties.Resources.MachineSaveErr, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        DialogResult = false;
                        this.Close();

                        return;
                    }
                }

                // Commits the shared context once, after either the create or the edit path has
                // put its changes into it.
                App.DBEntities.SaveChanges();

                MachineResourceViewModel dbMachineResourceVm = DataContext as MachineResourceViewModel;
                if (dbMachineResourceVm != null)
                {
                    // Log and status text has the form Number - Name, for example "M12 - Lathe".
                    string strMachineStatInfo = dbMachineResourceVm.Number + " - " + dbMachineResourceVm.Name;

                    if (bCreateNew)
                    {
                        CUserActionDbLogger.LogActionStat(enLogTypes.TypeAddMachines, CurrentUserLogin, strMachineStatInfo);
                    }
                    else
                    {
                        CUserActionDbLogger.LogActionStat(enLogTypes.TypeModifyMachines, CurrentUserLogin, strMachineStatInfo);
                    }

                    // The main window's schedulers are refreshed only after editing an existing
                    // machine, and only when the owner is exactly MainWindow, not a subclass.
                    if (Owner != null && Owner.GetType().Equals(typeof(MainWindow)) && !bCreateNew)
                    {
                        ((MainWindow)Owner).RefreshSchedulers(false, false, true);
                    }

                    strMachineStatInfo = string.Format(Properties.Resources.SaveMachineSuccess, strMachineStatInfo);
                    App.UpdateMainStatus(strMachineStatInfo);

                    if (m_bCloseOnSave)
                    {
                        DialogResult = true;
                        this.Close();
                    }
                }
                else
                {
                    DialogResult = false;
                    if (m_bCloseOnSave)
                    {
                        this.Close();
                    }
                }
            }
            catch(Exception ex)
            {
                Trace.TraceError(ex.ToString());

                // A failed create leaves the added machine row in the shared context. Detaching
                // every added tbl_MachineResources entry keeps later SaveChanges calls from
                // inserting it, and clearing DataContext sends a retry down the create path again.
                if (bCreateNew)
                {
                    foreach (var entry in App.DBEntities.ObjectStateManager.GetObjectStateEntries(System.Data.EntityState.Added).ToList())
                    {
                        if (entry.Entity is tbl_MachineResources)
                            App.DBEntities.Detach(entry.Entity);
                    }
                    DataContext = null;
                }

                RadWrapper.RadMessageBox.Show(this, bCreateNew ? Properties.Resources.MachineCreateErr : Properties.Resources.MachineSaveErr, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                DialogResult = false;
                this.Close();
            }
        }

        private void ButtonCancelAddMachine_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        protected bool SaveChanges()
        {
            // Returns false when there is no machine view model to edit, which the caller reports
            // as a save error.
            if (DataContext == null || !(DataContext is MachineResourceViewModel))
                return false;

            MachineResourceViewModel dbMachineResourceVm = (MachineResourceViewModel)DataContext;
            // The spinners and the colour picker have no binding; their values go to the view model here.
            dbMachineResourceVm.DefaultCostsPerHour = nudMachineCostPerHour.Value ?? 0;
            // Empty spinners are stored as 0.
            dbMachineResourceVm.DefaultCostsPerUsage = nudMachineCostPerHourUsage.Value ?? 0;
            // Colours are stored as #RRGGBB with alpha dropped; for example R=255, G=128, B=0
            // gives "#FF8000".
            dbMachineResourceVm.Color = string.Format("#{0:X2}{1:X2}{2:X2}", CPMachineColor.SelectedColor.R, CPMachineColor.SelectedColor.G, CPMachineColor.SelectedColor.B);
            
            dbMachineResourceVm.SaveChanges();

            return true;
        }

        protected bool CreateDataset()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities dbMasterEntities = App.DBEntities;
                
                tbl_MachineResources dbMachineResource = dbMasterEntities.tbl_MachineResources.CreateObject();

                dbMachineResource.MR_Name = TextBoxMachineName.Text;
                dbMachineResource.MR_ShortCut = TextBoxMachineShortCut.Text;
                dbMachineResource.MR_Number = TextBoxMachineNumber.Text;
                // Casting the nullable spinner value throws when it is empty; the catch turns that
                // into false and the caller reports a create error.
                dbMachineResource.MR_DefaultCostsPerHour = (double)this.nudMachineCostPerHour.Value;
                dbMachineResource.MR_DefaultCostsPerUsage = (double)this.nudMachineCostPerHourUsage.Value;
                
                string strColorString = string.Format("#{0:X2}{1:X2}{2:X2}", CPMachineColor.SelectedColor.R, CPMachineColor.SelectedColor.G, CPMachineColor.SelectedColor.B);
                dbMachineResource.MR_Color = strColorString;

                dbMachineResource.MR_IsVisible = true;

                // New machines go after the highest MR_Pos. The nullable cast lets an empty table
                // give 0, so the first machine gets position 1, and existing positions 3 and 7
                // give 8.
                int iLastPosition = dbMasterEntities.tbl_MachineResources.Max(m => (int?)m.MR_Pos) ?? 0;
                dbMachineResource.MR_Pos = iLastPosition + 1;

                dbMasterEntities.AddTotbl_MachineResources(dbMachineResource);

                // The new view model becomes the DataContext, which the caller reads after saving
                // and which makes later saves edit this machine.
                DataContext = new MachineResourceViewModel(dbMachineResource);

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Shows the costs and the colour of an edited machine in the unbound spinners and picker.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Only an edited machine has values to show; for a new one the controls keep their
            // defaults.
            MachineResourceViewModel dbMachineResourceVm = DataContext as MachineResourceViewModel;
            if (dbMachineResourceVm == null)
                return;

            try
            {
                nudMachineCostPerHour.Value = dbMachineResourceVm.DefaultCostsPerHour;
                nudMachineCostPerHourUsage.Value = dbMachineResourceVm.DefaultCostsPerUsage;
                // A colour string that fails to parse throws here and is only traced, leaving the
                // costs already shown.
                CPMachineColor.SelectedColor = (Color)ColorConverter.ConvertFromString(dbMachineResourceVm.Color);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        private void ButtonSaveAndCloseMachine_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before the shared save handler runs, so that a successful save also
            // closes the window.
            m_bCloseOnSave = true;
            ButtonSaveMachine_Click(sender, e);
        }

        #endregion
    }
}
