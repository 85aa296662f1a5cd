/*
 * Shows a dialog that either adds a new employee record or edits the one passed in as a
 * HumanResourceViewModel DataContext. A null DataContext means add mode. On save, the input is
 * validated first. Then a new entity is built, or the view model's changes are written back, and
 * the group assignments are synced as rows in the user mapping table. Everything is committed with
 * one SaveChanges call on the shared App.DBEntities context. Two lists hold the user groups:
 * assigned groups and available groups. Each group sits in only one list, and the add button and
 * the Delete key move groups between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Utils;
using RadWrapper;
using System.Diagnostics;
using ResourceTimePlanner.Logging;

namespace ResourceTimePlanner.Dlg
{
	/// <summary>
	/// Interaction logic for AddEmployeeDlg.xaml
	/// </summary>
	public partial class AddEmployeeDlg : RadWindow
	{
		/// <summary>
		/// Set only by the save-and-close handler just before it calls the save handler; nothing
		/// sets it back to false, so after that any later successful save also closes the dialog.
		/// </summary>
		bool m_bCloseOnSave = false;
		#region Properties
		/// <summary>
		/// Read-Only property for the data context
		/// </summary>
		public bool IsReadOnly
		{
			// Checks run in this order: with no logged-in user the dialog is read-only; imported
			// rows, meaning rows with HR_FK_Import_ID set, are read-only whatever the permissions;
			// otherwise editing depends only on CanAddHumanRes.
			get
			{
				// Look for current user login
				if(CurrentUserLogin == null)
					return true;

				// support for view model cases
				var em = this.DataContext as HumanResourceViewModel;
				if(em != null)
				{
					// imported rows cannot be changed
					if(em.Entity.HR_FK_Import_ID.HasValue)
						return true;
				}

				// check for permission to add/change employees
				return !CurrentUserLogin.CanAddHumanRes;
			}
		}

		/// <summary>
		/// Negated form of IsReadOnly.
		/// </summary>
		public bool IsNotReadOnly
		{
			get { return !IsReadOnly; }
		}

		/// <summary>
		/// The logged-in user; it decides IsReadOnly and is passed to the action logger on save.
		/// </summary>
		public HumanResourceViewModel CurrentUserLogin { get; set; }
		#endregion

		/// <summary>
		/// The assigned list starts as an empty ObservableCollection&lt;tbl_UserGroups&gt;. The
		/// add, delete, check and sync code only act when ItemsSource is of that type.
		/// Window_Loaded replaces it with the current groups in edit mode.
		/// </summary>
		public AddEmployeeDlg()
		{
			InitializeComponent();
			TextBoxEmployeeName.Focus();
			// we have an empty list on statup
			this.lbUserGroupsAssigned.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<tbl_UserGroups>();
		}

		#region Window events
		private void ButtonCancelAddEmployee_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		/// <summary>
		/// Called by ButtonSaveAndCloseEmployee_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonSaveEmployee_Click(object sender, RoutedEventArgs e)
		{
			// Both save buttons run this. After validation it either creates or updates, then
			// commits once, logs the action, refreshes the main window and closes only if
			// m_bCloseOnSave is set.
			if(!CheckInput())
				return;

			try
			{
				var dbFac = App.DBEntities;
				// The query uses an Entity SQL predicate with a bound parameter. It is only run,
				// through Count, in add mode.
				var nameQr = dbFac.tbl_HumanResources.Where("it.HR_Name=@name",
					new System.Data.Objects.ObjectParameter("name", TextBoxEmployeeName.Text));
				bool bCreate = false;
				// Save Changes
				if(this.DataContext == null)
				{
					// Check if this entry is unique
					if(nameQr != null && nameQr.Count() > 0)
					{
						// A name that already exists is rejected before anything is created. The
						// name field is cleared and focused so the user can retype.
						RadMessageBox.Show(this, Properties.Resources.EmployeeAddSameNameExists, Properties.Resources.Error,
							MessageBoxButton.OK, MessageBoxImage.Exclamation);
						TextBoxEmployeeName.Text = string.Empty;
						TextBoxEmployeeName.Focus();
						return;
					}
					// On success CreateDataset replaces the DataContext with a view model for the
					// new entity, so the logging and refresh code below finds it.
					if(!CreateDataset())
					{
						RadMessageBox.Show(this, Properties.Resources.EmployeeCreateErr, Properties.Resources.Error,
							MessageBoxButton.OK, MessageBoxImage.Exclamation);
						DialogResult = false;
						Close();
						return;
					}
					bCreate = true;
				}
				else
					if(!SaveChanges())
					{
						RadMessageBox.Show(this, Properties.Resources.EmployeeSaveErr, Properties.Resources.Error,
							MessageBoxButton.OK, MessageBoxImage.Exclamation);
						DialogResult = false;
						Close();
						return;
					}

				// The new or changed employee and the user mapping rows were all added to the same
				// context, so this single call commits them together.
				dbFac.SaveChanges();

				var hr = this.DataContext as HumanResourceViewModel;
				if(hr != null)
				{
					// Log the used action	
					string strLog = hr.Number + " - " + hr.DisplayName;
					// The log type depends on whether this run created the record, not on the mode
					// the dialog opened in.
					if(bCreate)
						CUserActionDbLogger.LogActionStat(enLogTypes.TypeAddHuman, CurrentUserLogin, strLog);
					else
						CUserActionDbLogger.LogActionStat(enLogTypes.TypeModifyHuman, CurrentUserLogin, strLog);

					// Refresh the employee in the main window to maintain information and prevent data-loss
					if(this.Owner != null && this.Owner.GetType().Equals(typeof(MainWindow)))
						((MainWindow)this.Owner).RefreshHumanResource(hr);

					// The resource string receives "number - name" as its format argument.
					strLog = string.Format(Properties.Resources.SaveEmployeeSuccess, strLog);
					App.UpdateMainStatus(strLog);
					if(m_bCloseOnSave)
					{
						DialogResult = true;
						Close();
					}
				}
				else
				{
					DialogResult = false;
					if(m_bCloseOnSave)
						Close();
				}
			}
			catch(Exception ex)
			{
				Trace.TraceError(ex.ToString());
				RadMessageBox.Show(this, ex.Message, "Database Error",
						MessageBoxButton.OK, MessageBoxImage.Hand);
				DialogResult = false;
			}
		}

		/// <summary>
		/// This is the edit path. A blank password box leaves the stored password unchanged. The
		/// colour is written as "#RRGGBB"; for example R=255, G=128, B=0 gives "#FF8000". Because
		/// of the &amp;=, AddUserGroups runs even when vmData.SaveChanges fails, and either failure
		/// makes the result false.
		/// </summary>
		protected bool SaveChanges()
		{
			if(this.DataContext == null || !(this.DataContext is HumanResourceViewModel))
				return false;

			var vmData = (HumanResourceViewModel)this.DataContext;
			// Set password only if it is entered
			if(!string.IsNullOrEmpty(TextBoxEmployeePassword.Password))
				vmData.Password = TextBoxEmployeePassword.Password;
			// The spinner and the colour picker have no binding; their values go to the view model here.
			vmData.DefaultCostsPerHour = this.nudMachineCostPerHour.Value ?? 0;
			vmData.Color = string.Format("#{0:X2}{1:X2}{2:X2}", this.CPEmployeeTextColor.SelectedColor.R,
				this.CPEmployeeTextColor.SelectedColor.G, this.CPEmployeeTextColor.SelectedColor.B);

			bool bOk = vmData.SaveChanges();
			bOk &= AddUserGroups(vmData);
			return bOk;
		}

		/// <summary>
		/// Create a new dataset
		/// </summary>
		/// <returns>True on success, False otherwise</returns>
		protected bool CreateDataset()
		{
			// Builds a new entity from the form fields and attaches it to the context. It is not
			// saved here; the caller's dbFac.SaveChanges persists it. Any exception is traced and
			// reported as false.
			try
			{
				var dbFac = App.DBEntities;

				var hr = dbFac.tbl_HumanResources.CreateObject();
				hr.HR_Name = TextBoxEmployeeName.Text;
				hr.HR_ShortCut = TextBoxEmployeeShortCut.Text;
				hr.HR_Number = TextBoxEmployeeNumber.Text;
				hr.HR_DefaultCostsPerHour = this.nudMachineCostPerHour.Value.Value;

				hr.HR_IsVisible = true;
				if(this.cxbEmployeeNoLogin.IsChecked != null)
					hr.HR_IsVisible = this.cxbEmployeeVisible.IsChecked.Value;
				else
					hr.HR_IsVisible = false;

				hr.HR_Address = TextBoxEmployeeAddress.Text;
				hr.HR_MailAddress = TextBoxEmployeeMail.Text;
				var strColor = string.Format("#{0:X2}{1:X2}{2:X2}", this.CPEmployeeTextColor.SelectedColor.R,
					this.CPEmployeeTextColor.SelectedColor.G, this.CPEmployeeTextColor.SelectedColor.B);
				hr.HR_Color = strColor;

				// Set Password
				if(!string.IsNullOrEmpty(TextBoxEmployeePassword.Password))
				{
					// The stored value is CPassCrypt's PasswordSum, not the typed text. It is only
					// set when a password was entered.
					var cPass = new LicenseXmlHandler.CPassCrypt(TextBoxEmployeePassword.Password);
					hr.HR_Password = cPass.PasswordSum;
				}
				if(this.cxbEmployeeNoLogin.IsChecked != null)
					hr.HR_NO_LOGIN = this.cxbEmployeeNoLogin.IsChecked.Value;
				else
					hr.HR_NO_LOGIN = false;
				// Mappings created in AddUserGroups below refer to this entity, so it must be
				// attached first.
				dbFac.AddTotbl_HumanResources(hr);

				var viewModelHr = new HumanResourceViewModel(hr);
				AddUserGroups(viewModelHr);

				this.DataContext = viewModelHr;

				return (true);
			}
			catch(Exception ex)
			{
				Trace.TraceError(ex.ToString());
			}
			return (false);
		}

		/// <summary>
		/// Checks the entered details for possible errors
		/// </summary>
		/// <returns></returns>
		public bool CheckInput()
		{
			// Checks the fields in the order they appear. The first failure focuses the field,
			// shows a message and returns false. A true result from regex_check means the text is
			// rejected.
			var vmData = this.DataContext as HumanResourceViewModel;
			if(string.IsNullOrEmpty(TextBoxEmployeeName.Text))
			{
				TextBoxEmployeeName.Focus();
				RadMessageBox.Show(this, Properties.Resources.EmployeeAddNoName, Properties.Resources.Error,
					MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return false;
			}
			if(ACInputChecker.regex_check(TextBoxEmployeeName.Text, Properties.Settings.Default.RegexNameContainsInvalidCharacters))
			{
				TextBoxEmployeeName.Focus();
				RadMessageBox.Show(this, Properties.Resources.EmployeeAddInvalidName, Properties.Resources.Error,
				MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return false;
			}

			if(string.IsNullOrEmpty(TextBoxEmployeeShortCut.Text))
			{
				TextBoxEmployeeShortCut.Focus();
				RadMessageBox.Show(this, Properties.Resources.EmployeeAddNoShortCut, Properties.Resources.Error,
					MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return false;
			}
			if(ACInputChecker.regex_check(TextBoxEmployeeShortCut.Text, Properties.Settings.Default.RegexNameContainsInvalidCharacters))
			{
				TextBoxEmployeeShortCut.Focus();
				RadMessageBox.Show(this, Properties.Resources.EmployeeAddInvalidShortCut, Properties.Resources.Error,
				MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return false;
			}

			// At least one assigned group is required, which also keeps AddUserGroups from
			// returning false on an empty list.
			var lUserGroups = this.lbUserGroupsAssigned.ItemsSource as System.Collections.ObjectModel.ObservableCollection<tbl_UserGroups>;
			if(lUserGroups == null || lUserGroups.Count == 0)
			{
				this.cbxUserGroups.Focus();
				RadMessageBox.Show(this, Properties.Resources.EmployeeAddNoGroupSelected, Properties.Resources.Error,
					MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return false;
			}

			// No password is needed when the no-login box is checked, or when the edited employee
			// already has one. For example, editing a user with a stored password and a blank box
			// passes.
			bool bCheckPassword = true;
			if(this.cxbEmployeeNoLogin.IsChecked != null &&
				this.cxbEmployeeNoLogin.IsChecked.Value == true)
				bCheckPassword = false;
			else
				if(vmData != null && !string.IsNullOrEmpty(vmData.Password))
					bCheckPassword = false;
			if(bCheckPassword && string.IsNullOrEmpty(TextBoxEmployeePassword.Password))
			{
				TextBoxEmployeePassword.Focus();
				RadMessageBox.Show(this, Properties.Resources.EmployeeAddNoPassword, Properties.Resources.Error,
					MessageBoxButton.OK, MessageBoxImage.Exclamation);
				return false;
			}
			return true;
		}

		private void btnAddToUserGroup_Click(object sender, RoutedEventArgs e)
		{
			// Moves the selected group from the available combo list to the assigned list, so the
			// same group cannot be assigned twice.
			if(this.cbxUserGroups.SelectedItem == null)
				return;
			if(!(this.cbxUserGroups.SelectedItem is tbl_UserGroups))
				return;
			var dbGroup = cbxUserGroups.SelectedItem as tbl_UserGroups;
			if(!(this.lbUserGroupsAssigned.ItemsSource is System.Collections.ObjectModel.ObservableCollection<tbl_UserGroups>))
				return;
			var lUserGroups = this.lbUserGroupsAssigned.ItemsSource as System.Collections.ObjectModel.ObservableCollection<tbl_UserGroups>;
			if(lUserGroups == null)
				return;
			lUserGroups.Add(dbGroup);
			var cbxDatasource = this.cbxUserGroups.ItemsSource as System.Collections.ObjectModel.ObservableCollection<tbl_UserGroups>;
			if(cbxDatasource == null)
				return;
			cbxDatasource.Remove(dbGroup);
		}

		/// <summary>
		/// In add mode every group is offered. In edit mode the employee's current groups fill the
		/// assigned list, and only groups whose UG_ID is not among them are offered. The cost and
		/// colour controls are also filled, because they have no binding.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// we are an addDialog
				if(this.DataContext == null || !(this.DataContext is HumanResourceViewModel))
					// Populate ComboBox with existing values
					this.cbxUserGroups.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<tbl_UserGroups>(
						App.DBEntities.tbl_UserGroups);
				else
				{
					var vmHr = this.DataContext as HumanResourceViewModel;
					if(vmHr == null)
						return;
					try
					{
						var currentUserGroups = vmHr.GetUserGroups();
						var vGroupIds = currentUserGroups.Select(bg => bg.UG_ID);
						var userGroupsQry = from ug in App.DBEntities.tbl_UserGroups
											where !vGroupIds.Contains(ug.UG_ID)
											select ug;
						var lAllUserGroups = new System.Collections.ObjectModel.ObservableCollection<tbl_UserGroups>(userGroupsQry);

						this.lbUserGroupsAssigned.ItemsSource = currentUserGroups;
						this.cbxUserGroups.ItemsSource = lAllUserGroups;
						this.nudMachineCostPerHour.Value = vmHr.DefaultCostsPerHour;
						// Expects the stored colour as a string ColorConverter can parse, such as
						// the "#RRGGBB" form written on save.
						this.CPEmployeeTextColor.SelectedColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(vmHr.Color);
					}
					catch(Exception ex)
					{
						Trace.TraceError(ex.ToString());
					}
				}
				// Runs in both modes, after the optional edit-mode setup.
				var cMan = new CColorManager();
				this.CPEmployeeTextColor.MainPaletteItemsSource = cMan.GetEmployeeTextColors();
			}
			catch(Exception ex)
			{
				Trace.TraceError(ex.ToString());
			}
		}
		#endregion

		#region addon
		/// <summary>
		/// Brings the employee's mapping rows in line with the assigned list. Groups that are
		/// assigned but not yet mapped get a new mapping. Mapped groups no longer in the list have
		/// a mapping removed. It returns false only when the list is missing or empty.
		/// </summary>
		protected bool AddUserGroups(HumanResourceViewModel vmHr)
		{
			if(!(this.lbUserGroupsAssigned.ItemsSource is System.Collections.ObjectModel.ObservableCollection<tbl_UserGroups>))
				return (false);
			var lUserGroups = this.lbUserGroupsAssigned.ItemsSource as System.Collections.ObjectModel.ObservableCollection<tbl_UserGroups>;
			if(lUserGroups == null || lUserGroups.Count == 0)
				return (false);

			var dbGroups = vmHr.GetUserGroups();

			// Add or modify user mapping
			foreach(tbl_UserGroups dbGroup in lUserGroups)
			{
				if(!dbGroups.Contains(dbGroup))
				{
					var userMapping = App.DBEntities.tbl_UserMapping.CreateObject();
					userMapping.tbl_UserGroups = dbGroup;
					userMapping.tbl_HumanResources = vmHr.Entity;
					App.DBEntities.AddTotbl_UserMapping(userMapping);
				}
			}
			// remove ones not selected
			foreach(tbl_UserGroups dbGroup in dbGroups.ToArray())
			{
				if(!lUserGroups.Contains(dbGroup))
				{
					// Finds the employee's mappings for this group by foreign key. The loop
					// deletes the first match and stops.
					var existingRoles = vmHr.Entity.tbl_UserMapping.Where(um => um.UM_FK_UG_ID.Equals(dbGroup.UG_ID));
					if(existingRoles.Count() != 0)
						foreach(var um in existingRoles)
						{
							App.DBEntities.tbl_UserMapping.DeleteObject(um);
							break;
						}
				}
			}

			return true;
		}
		#endregion

		/// <summary>
		/// Reverses the add button: Delete moves the selected assigned group back to the available
		/// list. Nothing is written to the database until save.
		/// </summary>
		private void lbUserGroupsAssigned_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.Key != Key.Delete)
				return;
			if(this.lbUserGroupsAssigned.SelectedItem == null)
				return;
			if(!(this.lbUserGroupsAssigned.SelectedItem is tbl_UserGroups))
				return;
			var groupsAssigned = this.lbUserGroupsAssigned.ItemsSource as System.Collections.ObjectModel.ObservableCollection<tbl_UserGroups>;
			if(groupsAssigned == null)
				return;
			if(this.cbxUserGroups.ItemsSource == null || !(this.cbxUserGroups.ItemsSource is System.Collections.ObjectModel.ObservableCollection<tbl_UserGroups>))
				return;
			var cbxDatasource = this.cbxUserGroups.ItemsSource as System.Collections.ObjectModel.ObservableCollection<tbl_UserGroups>;
			if(cbxDatasource == null)
				return;
			var dbGroup = this.lbUserGroupsAssigned.SelectedItem as tbl_UserGroups;
			groupsAssigned.Remove(dbGroup);
			cbxDatasource.Add(dbGroup);
		}
		
		/// <summary>
		/// Sets the close flag and reuses the plain save handler, which then closes the dialog
		/// after a successful save.
		/// </summary>
		protected void ButtonSaveAndCloseEmployee_Click(object sender, RoutedEventArgs e)
		{
			m_bCloseOnSave = true;
			ButtonSaveEmployee_Click(sender, null);
		}
	}
}
