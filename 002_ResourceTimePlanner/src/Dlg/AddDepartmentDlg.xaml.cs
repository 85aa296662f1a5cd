/*
 * Creates or edits a department record through the shared App.DBEntities context. Setting
 * DepartmentId loads an existing row into DataContext and sets DepartmentLoaded. Otherwise the
 * save path validates the input, rejects a duplicate code or name, and inserts a new row at the
 * end of the position order. Changes made to the entity held in DataContext, such as the colour
 * picker's writes, are persisted by SaveChanges, while Cancel and Closed reload the entity from
 * the store. After a save the dialog stays open unless the Save and Close button has set
 * m_bCloseOnSave.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Media;

using ResourceTimePlanner.Properties;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Logging;

using Telerik.Windows.Controls;

using RadWrapper;

namespace ResourceTimePlanner.Dlg
{
    /// <summary>
    /// Interaction logic for AddDepartmentDlg.xaml
    /// </summary>
    public partial class AddDepartmentDlg : RadWindow
    {
        /// <summary>
        /// True when a logged-in user lacks CanAddDepartments, or when the loaded department
        /// carries an import reference.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                // With no CurrentUserLogin set, the dialog is editable whatever department is
                // loaded.
                if (CurrentUserLogin == null) return false;

                if (!CurrentUserLogin.CanAddDepartments) return true;

                tbl_Departments dept = this.DataContext as tbl_Departments;

                if (dept != null)
                {
                    // An imported department, one with D_FK_Import_ID set, stays read-only even
                    // for users allowed to add departments.
                    if (dept.D_FK_Import_ID != null) return true;
                }

                return false;
            }
        }

        public bool IsNotReadOnly
        {
            get
            {
                return !IsReadOnly;
            }
        }

        public HumanResourceViewModel CurrentUserLogin
        {
            get;
            set;
        }

        /// <summary>
        /// A value of -1 means no department has been chosen. CreateDepartment writes the new ID
        /// straight to this field, bypassing the setter so that no reload query runs.
        /// </summary>
        private long m_lDepartmentId = -1;
        public long DepartmentId
        {
            get { return m_lDepartmentId; }
            set
            {
                m_lDepartmentId = value;
                // Setting the ID queries the database at once; DepartmentLoaded later tells the
                // save button whether to update or insert.
                DepartmentLoaded = GetDepartmentData();
            }
        }

        private bool m_bCloseOnSave = false;

        protected bool GetDepartmentData()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;
                // This is an Entity SQL text filter; since DepartmentId is a long, the
                // concatenation yields a numeric literal such as "it.D_ID = 42".
                IQueryable<tbl_Departments> query = db.tbl_Departments.Where("it.D_ID = " + DepartmentId);

                // When nothing matches, DataContext is left unchanged and false is reported, so
                // saving will create a new department.
                if (query.Count() == 0)
                {
                    return false;
                }
                
                tbl_Departments department = query.First();
                this.DataContext = department;

                return true;
            }
            catch (Exception exc)
            {
                // Any query failure counts as not loaded and is not traced.
                return false;
            }
            
        }

        public bool DepartmentLoaded
        {
            get;
            set;
        }


        // Constructor
        public AddDepartmentDlg()
        {
            InitializeComponent();

            CColorManager colorMng = new CColorManager();
            //These are the base colors:
            List<Color> lNeededColors = colorMng.GetAvailableColors(false);

            CPDepartmentColor.MainPaletteItemsSource = lNeededColors;
        }

		private void ButtonCancelAddDepartment_Click(System.Object sender, System.Windows.RoutedEventArgs e)
		{
            try
            {
                this.DialogResult = false;
                tbl_Departments department = this.DataContext as tbl_Departments;

                if (department != null)
                {
                    // A StoreWins refresh overwrites the entity's values in the shared context
                    // with the database values, discarding unsaved edits such as a picked colour.
                    App.DBEntities.Refresh(System.Data.Objects.RefreshMode.StoreWins, department);
                }

                this.Close();
            }
            catch(Exception exc)
            {
                Trace.TraceError(exc.ToString());
            }
		}

        /// <summary>
        /// checks all needed information for department dialog.
        /// </summary>
        /// <returns>true if successful.</returns>
        private bool CheckInput()
        {
            // Messages accumulate so that every missing field appears in one box; an empty name
            // and an empty code produce two lines.
            String sError = string.Empty;

            if (String.IsNullOrEmpty(this.textBoxDepartmentName.Text))
            {
                sError = Properties.Resources.DepartmentAddNoName + "\n";
            }

            // The colour is checked through the label text set by the picker handler, not through
            // the picker itself.
            if (LabelDepartmentColorCode.Content == null 
                || String.IsNullOrEmpty(LabelDepartmentColorCode.Content.ToString()))
            {
                sError += Properties.Resources.DepartmentAddNoColor + "\n";
            }

            if (String.IsNullOrEmpty(this.textBoxDepartmentCode.Text))
            {
                sError += Properties.Resources.DepartmentAddNoCode + "\n";
            }

            if (!String.IsNullOrEmpty(sError))
            {
                RadWrapper.RadMessageBox.Show(this, sError, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Warning);

                return false;
            }

            return true;
        }

		private void ButtonSaveDepartment_Click(object sender, System.Windows.RoutedEventArgs e)
		{
            if (!CheckInput()) return;

            // Create or Save.
            bool AddSuccess = false;

            // Only new departments are checked for duplicates; saving an existing one skips
            // IsExisting.
            if (!DepartmentLoaded)
            {
                if (IsExisting())
                {
                    RadWrapper.RadMessageBox.Show
                        (this
                        , Properties.Resources.DepartmentAddAlreadyExists
                        , Properties.Resources.Error
                        , MessageBoxButton.OK
                        , MessageBoxImage.Warning);

                    return;
                }
                
                // On success DepartmentLoaded becomes true, so a second click in the still-open
                // dialog saves changes instead of inserting again.
                AddSuccess = DepartmentLoaded = CreateDepartment();
            }
            else
            {
                AddSuccess = SaveDepartment();
            }

            if (AddSuccess) App.UpdateMainStatus(Properties.Resources.SaveDepartmentSucess);

            // Only the Save and Close path closes the dialog, with DialogResult reporting whether
            // the save worked; the owner refresh and palette reload below still run after Close.
            if (m_bCloseOnSave)
            {
                this.DialogResult = AddSuccess;
                this.Close();
            }

            // The exact type is compared, so an owner of a type derived from MainWindow is not
            // refreshed.
            if (this.Owner != null && this.Owner.GetType().Equals(typeof(MainWindow)))
            {
                ((MainWindow)this.Owner).RefreshWindow(false, null, null, true);
            }

            // The palette is rebuilt after every save attempt, whether or not it succeeded.
            CColorManager colorMng = new CColorManager();
            CPDepartmentColor.MainPaletteItemsSource = colorMng.GetAvailableColors(false);
        }

        private bool SaveDepartment()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;
                // SaveChanges persists every pending change in the shared context, not only this
                // department.
                db.SaveChanges();

                // Logging.
                tbl_Departments department = this.DataContext as tbl_Departments;

                if (department != null)
                {
                    string sDetail = department.D_Code + " - " + department.D_Name;
                    // The log detail is "code - name", for example "HR - Human Resources".
                    CUserActionDbLogger.LogActionStat(enLogTypes.TypeModifyDepartment, CurrentUserLogin, sDetail);
                }

                return true;
            }
            catch (Exception exc)
            {
                Trace.TraceError(exc.ToString());

                return false;
            }
        }

        private bool CreateDepartment()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;

                tbl_Departments department = db.tbl_Departments.CreateObject();

                department.D_Name = this.textBoxDepartmentName.Text;
                department.D_Description = this.textBoxDepartmentDesc.Text;
                department.D_Color = LabelDepartmentColorCode.Content.ToString();
                department.D_Code = this.textBoxDepartmentCode.Text;
                department.D_IsVisible = true;

                // Casting to int? makes Max return null on an empty table, so the first department
                // gets position 1; with an existing maximum of 5 the new one gets 6.
                var maxPos = db.tbl_Departments.Max(d => (int?)d.D_Pos) ?? 0;
                department.D_Pos = maxPos + 1;

                db.AddTotbl_Departments(department);

                db.SaveChanges();

                // Logging.
                string sDetail = department.D_Code + " - " + department.D_Name;
                CUserActionDbLogger.LogActionStat(enLogTypes.TypeAddDepartment, CurrentUserLogin, sDetail);

                // Store details, for later operations.
                this.m_lDepartmentId = department.D_ID;
                // Holding the new entity lets later colour edits, saves and the Closed refresh act
                // on it.
                this.DataContext = department;

                return true;
            }
            catch (Exception exc)
            {
                Trace.TraceError(exc.ToString());

                return false;
            }
        }
       protected bool IsExisting()
        {
            try
            {
                NorlaRixResourceTimePlannerEntities db = App.DBEntities;
                // A match on either the code or the name, as typed, counts as a duplicate.
                IQueryable<tbl_Departments> query =
                    db.tbl_Departments.Where(t => t.D_Code.Equals(this.textBoxDepartmentCode.Text) || t.D_Name.Equals(this.textBoxDepartmentName.Text));
                                        

                if (query.Count() > 0)
                {
                    return true;
                }
            }
            catch(Exception exc)
            {
                // A failed query reports no duplicate, so creation goes ahead.
                return false;
            }
            
            return false;
        }

        private void RadWindow_Closed(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            // Refresh data context.
            try
            {
                // This also runs when the window is closed by other means than Cancel; after a
                // successful save it only reloads the stored values.
                if (this.DataContext != null && this.DataContext is tbl_Departments)
                {
                    App.DBEntities.Refresh(System.Data.Objects.RefreshMode.StoreWins, this.DataContext);
                }
            }
            catch(Exception exc)
            {
                Trace.TraceError(exc.ToString());
            }
            
        }

		private void CPDepartmentColor_SelectedColorChanged(object sender, EventArgs e)
		{
            // Alpha is dropped and the colour is formatted as #RRGGBB; R=255, G=128, B=0 gives
            // "#FF8000".
            String sColor = string.Format("#{0:X2}{1:X2}{2:X2}",
                                                 CPDepartmentColor.SelectedColor.R,
                                                 CPDepartmentColor.SelectedColor.G,
                                                 CPDepartmentColor.SelectedColor.B);

			this.LabelDepartmentColorCode.Content = sColor;

            tbl_Departments department = this.DataContext as tbl_Departments;
            if (department != null)
            {
                // Writing into the entity means a later SaveChanges stores the new colour for an
                // existing department.
                department.D_Color = sColor;
            }
		}

		private void ButtonSaveAndCloseDepartment_Click(System.Object sender, System.Windows.RoutedEventArgs e)
		{
            // The flag makes the shared save handler close the dialog once saving is done.
            m_bCloseOnSave = true;
            ButtonSaveDepartment_Click(sender, e);
		}

	}
}
