using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Data.Objects;
using LicenseXmlHandler;
using ResourceTimePlanner.Model.Notes;


namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// View model for one employee record. It wraps a tbl_HumanResources entity, copies its columns
    /// into bindable properties and derives rights from the user groups mapped to the employee. The
    /// parameterless constructor builds a dummy "all" entry that has no entity.
    /// </summary>
    public class HumanResourceViewModel : ResourceModelBase
    {
        #region Properties
        protected bool                  m_bNoLogin;
        protected string                m_strAddress;
        protected string                m_strMailAddress;
        protected string                m_strPassword;
        /// <summary>
        /// Every derived right, check and query reads this entity. When it is null, the rights
        /// report false and most methods return false, null or an empty result.
        /// </summary>
        protected tbl_HumanResources    m_dbEntity;

        public bool NoLogin
        {
            get { return m_bNoLogin; }
            set
            {
                m_bNoLogin = value;
                OnPropertyChanged("NoLogin");
            }
        }

        public string Address
        {
            get { return m_strAddress; }
            set
            {
                m_strAddress = value;
                OnPropertyChanged("Address");
            }
        }

        public string MailAddress
        {
            get { return m_strMailAddress; }
            set
            {
                m_strMailAddress = value;
                OnPropertyChanged("MailAddress");
            }
        }

        public string Password
        {
            get { return m_strPassword; }
            set
            {
                m_strPassword = value;
                OnPropertyChanged("Password");
            }
        }

        /// <summary>
        /// Assigning the entity first copies its columns into the properties through RefreshModel
        /// and only then raises the change notification. Bindings that react to Entity therefore
        /// already see the new values.
        /// </summary>
        public tbl_HumanResources Entity
        {
            get { return m_dbEntity; }
            set
            {
                m_dbEntity = value;
                RefreshModel();
                OnPropertyChanged(() => Entity);
            }
        }

        /// <summary>
        /// Reads the entity's task associations directly, so Entity must be set before this is
        /// read.
        /// </summary>
        public bool HasNoTask { get { return ( Entity.tbl_HumanTaskAssoc.Count == 0 ); } }

        public bool IsDummyRecord { get; set; }

        /// <summary>
        /// Appends the shortcut and number in brackets when either is present. For example "Name
        /// (AB, 42)", "Name (AB)", "Name (42)", or just "Name" when both are empty.
        /// </summary>
        public string DetailedDisplayName
        {
            get
            {
                var strDisplayName = Name;
                bool bHasShortcut = ( !String.IsNullOrEmpty( ShortCut ) );
                bool bHasNumber = ( !String.IsNullOrEmpty( Number ) );
                if ((bHasShortcut) || (bHasNumber))
                {
                    strDisplayName += " (";
                    if (bHasShortcut)
                    {
                        strDisplayName += ShortCut;

                        if (bHasNumber)
                            strDisplayName += ", ";
                    }
                    if (bHasNumber)
                        strDisplayName += Number;
                    strDisplayName += ")";
                }
                return strDisplayName;
            } // End of get
        } // End of DetailedDisplayName

        /// <summary>
        /// Gets the can add shifts.
        /// </summary>
        /// <value>The can add shifts.</value>
        public bool CanAddShifts
        {
            get
            {
                if( Entity == null )
                    return false;

                // True as soon as any group mapped to this employee grants the right, so one
                // granting group is enough. With no mappings the result is false.
                if (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_CanAddShifts))
                    return true;

                return false;
            } // End of get
        } // End of CanAddShifts

        /// <summary>
        /// Gets a value indicating whether this instance can add departments.
        /// </summary>
        /// <value><c>true</c> if this instance can add departments; otherwise, <c>false</c>.</value>
        public bool CanAddDepartments
        {
            get
            {
                if( Entity == null )
                    return false;

                if( Entity.tbl_UserMapping.Any( ma => ma.tbl_UserGroups.UG_CanAddDepartments ) )
                    return true;

                return false;
            } // End of get
        } // End of CanAddDepartments

        /// <summary>
        /// Gets a value indicating whether this instance can add machines.
        /// </summary>
        /// <value><c>true</c> if this instance can add machines; otherwise, <c>false</c>.</value>
        public bool CanAddMachines
        {
            get
            {
                if( Entity == null )
                    return false;

                if( Entity.tbl_UserMapping.Any( ma => ma.tbl_UserGroups.UG_CanAddMachines ) )
                    return true;

                return false;
            } // End of get
        } // End of CanAddMachines

        /// <summary>
        /// Gets a value indicating whether this instance can add Human resource.
        /// </summary>
        /// <value><c>true</c> if this instance can add human resources; otherwise, <c>false</c>.</value>
        public bool CanAddHumanRes
        {
            get
            {
                if (Entity == null)
                    return false;

                if (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_CanAddHumangRes))
                    return true;

                return false;
            } // End of get
        } // End of CanAddHumanRes

        /// <summary>
        /// Gets a value indicating whether this instance can set tasks finished.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can set tasks finished; otherwise, <c>false</c>.
        /// </value>
        public bool CanSetFinished
        {
            get
            {
                if( Entity == null )
                    return false;

                if (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_CanSetFinished))
                    return true;

                return false;
            } // End of get
        } // End of CanSetFinished

        /// <summary>
        /// Gets a value indicating whether this instance can assign resources.
        /// </summary>
        /// <value><c>true</c> if this instance can assign resources; otherwise, <c>false</c>.</value>
        public bool CanAssignRes
        {
            get
            {
                if( Entity == null )
                    return false;

                if (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_CanAssignRes))
                    return true;

		        return false;
            } // End of get
        } // End of CanAssignRes

        /// <summary>
        /// Gets a value indicating whether this instance can add articles.
        /// </summary>
        /// <value><c>true</c> if this instance can add articles; otherwise, <c>false</c>.</value>
        public bool CanAddArticles
        {
            get
            {
                if( Entity == null )
                    return false;

                if (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_CanAddArticles))
                    return true;

                return false;
            } // End of get
        } // End of CanAddArticles

        /// <summary>
        /// Gets a value indicating whether this instance can change settings.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can change settings; otherwise, <c>false</c>.
        /// </value>
        public bool CanChangeSettings
        {
            get
            {
                if( Entity == null )
                    return false;

                if (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_CanChangeSettings))
                    return true;

                return false;
            } // End of get
        } // End of CanChangeSettings

        /// <summary>
        /// Read when building a list restricted to project leaders. True if any mapped group
        /// carries the project-leader flag.
        /// </summary>
        public bool CanBeProjectLeader
        {
            get
            {
                if( Entity == null )
                    return false;

                if (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_IsProjectLeader))
                    return true;

                return false;
            } // End of get
        }

        #endregion // End of Properties

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="HumanResourceViewModel"/> class.
        /// </summary>
        public HumanResourceViewModel()
        {
            // Dummy record used as the "all" entry in filter lists. It has no entity, so every
            // right reads false and SaveChanges and CheckPass return false.
            Name = ResourceTimePlanner.Properties.Resources.ProjectHumanResourceAllFilter;
            IsDummyRecord = true;
        } // End of HumanResourceViewModel

        /// <summary>
        /// Initializes a new instance of the <see cref="HumanResourceViewModel"/> class.
        /// </summary>
        /// <param name="hr">Contains the selected Entity.</param>
        public HumanResourceViewModel(tbl_HumanResources hr)
        {
            // Fills the backing fields directly instead of going through the setters, so building
            // the model raises no change notifications. DisplayName is set after the fields
            // because DetailedDisplayName reads Name, ShortCut and Number.
            IsDummyRecord = false;

            m_dbEntity = hr;

            m_strName = m_dbEntity.HR_Name;
            m_strNumber = m_dbEntity.HR_Number;
            m_lDbId = m_dbEntity.HR_ID;
            m_strShortCut = m_dbEntity.HR_ShortCut;
            m_dDefaultCostsPerHour = m_dbEntity.HR_DefaultCostsPerHour;
            m_bIsVisible = m_dbEntity.HR_IsVisible;
            m_bNoLogin = m_dbEntity.HR_NO_LOGIN;
            m_strAddress = m_dbEntity.HR_Address;
            m_strMailAddress = m_dbEntity.HR_MailAddress;
            m_strColor = m_dbEntity.HR_Color;
            // An employee counts as imported whenever an import key is present, whatever its
            // value.
            m_bIsImport = ( m_dbEntity.HR_FK_Import_ID.HasValue ) ? true : false;
            // Holds the stored checksum, not a clear-text password. SaveChanges relies on this to
            // tell an unchanged password from a new one.
            m_strPassword = m_dbEntity.HR_Password;
            DisplayName = DetailedDisplayName;
            ResourceName = Entity.HR_Name;
            ResourceType = ResourceTimePlanner.Properties.Resources.SchedulerResourceTypeEmployees;
        } // End of HumanResourceViewModel

        #endregion // End of Construction

        #region Methods
        /// <summary>
        /// Refreshes model. Sets the properties to the values of the Entity
        /// </summary>
        public bool RefreshModel()
        {
            try
            {
                if (Entity != null)
                {
                    Name = Entity.HR_Name;
                    Number = Entity.HR_Number;
                    DbId = Entity.HR_ID;
                    ShortCut = Entity.HR_ShortCut;
                    DefaultCostsPerHour = Entity.HR_DefaultCostsPerHour;
                    IsVisible = Entity.HR_IsVisible;
                    NoLogin = Entity.HR_NO_LOGIN;
                    Address = Entity.HR_Address;
                    MailAddress = Entity.HR_MailAddress;
                    Password = Entity.HR_Password;
                    Color = Entity.HR_Color;
                    IsImport = ( Entity.HR_FK_Import_ID.HasValue ) ? true : false;
                }
                else
                {
                    Name = string.Empty;
                    Number = string.Empty;
                    DbId = -1;
                    ShortCut = string.Empty;
                    DefaultCostsPerHour = 0;
                    IsVisible = true;
                    NoLogin = false;
                    Address = string.Empty;
                    MailAddress = string.Empty;
                    Color = string.Empty;
                    IsImport = false;
                }

                // Rights are derived from the entity's group mappings, so they must be
                // re-announced whenever the entity changes.
                FirePermissionChangedEvents();

                return true;
            } // End of try
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            } // End of catch
        } // End of RefreshModel

        /// <summary>
        /// Saves the changes. Sets the properties to the values of ths Entity.
        /// </summary>
        /// <returns>True if successful</returns>
        public bool SaveChanges()
        {
            if (Entity == null)
                return false;

            try
            {
                Entity.HR_Name = Name;
                Entity.HR_Number = Number;
                Entity.HR_ShortCut = ShortCut;
                Entity.HR_DefaultCostsPerHour = DefaultCostsPerHour;
                Entity.HR_IsVisible = IsVisible;
                Entity.HR_NO_LOGIN = NoLogin;
                Entity.HR_Address = Address;
                Entity.HR_MailAddress = MailAddress;
                Entity.HR_IsVisible = IsVisible;
                Entity.HR_Color = Color;
                // Only a non-empty value that differs from the stored checksum is treated as a new
                // clear-text password and hashed. A value loaded from the entity equals
                // HR_Password and is kept as is. An empty value leaves the stored password
                // untouched.
                if(( !String.IsNullOrEmpty( Password ) )&&
                    ( !Password.Equals( Entity.HR_Password ) ))
                {
                    // The entity only ever receives the checksum that CPassCrypt produces, never
                    // the typed text.
                    CPassCrypt pass = new CPassCrypt( Password );
                    Entity.HR_Password = pass.PasswordSum;
                }
                FirePermissionChangedEvents();

                return true;
            } // End of try
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            } // End of catch
        } // End of SaveChanges

        /// <summary>
        /// Check if two human resources view model have the same object type and db id.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>True if the two view models are the same</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!(obj is HumanResourceViewModel))
                return false;

            HumanResourceViewModel hrVM = (HumanResourceViewModel)obj;

            if (hrVM == null)
                return false;

            return (this.DbId.Equals(hrVM.DbId));
        } // End of Equals

        /// <summary>
        /// Get the hash of the object.
        /// </summary>
        /// <returns>Hcode</returns>
        public override int GetHashCode()
        {
            return DbId.GetHashCode();
        } // End of GetHashCode

        /// <summary>
        /// Perform a database query and refresh the model.
        /// </summary>
        /// <returns>True if successful.</returns>
        public override bool Refresh()
        {
            if (m_dbEntity == null)
                return false;

            try
            {
                // Prevent save errors by outdated objects if changes of two different computers are saved
                // => sync with the database.
                App.DBEntities.Refresh(RefreshMode.StoreWins, m_dbEntity);
                // Reassigning the same instance is what triggers RefreshModel after the store
                // refresh.
                Entity = m_dbEntity;
                return true;
            } // End of try
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            } // End of catch
        } // End of Refresh

        /// <summary>
        /// Checks whether the human ressurce  available in the date range.
        /// </summary>
        /// <param name="daStart">
        /// The da start.
        /// </param>
        /// <param name="daEnd">
        /// The da end.
        /// </param>
        /// <returns>
        /// True if  available.
        /// </returns>
        public bool IsAvailable(DateTime daStart, DateTime daEnd)
        {
            // create the working week for the whole date range
            HumanResourceCalendar hrCalendar = new HumanResourceCalendar(Entity, daStart, daEnd, enDisplayStates.Planning,true,true);

            // use the isAvailable function
            return hrCalendar.IsAvailable();
        } // End of IsAvaliable

        /// <summary>
        /// Checks a password string with this human resource.
        /// </summary>
        /// <param name="strPassword">password to check</param>
        /// <returns>True if passwords are the same.</returns>
        public bool CheckPass( string strPassword )
        {
            try
            {
                if( Entity == null )
                    return false;

                if( String.IsNullOrEmpty( strPassword ) )
                    return false;

                if( Entity.HR_NO_LOGIN.Equals( true ) )
                    return false;

                CPassCrypt pass = new CPassCrypt( strPassword );

                // Compare the checksum of the given password with the saved one
                bool bMatch = ( Entity.HR_Password.Equals( pass.PasswordSum ) );

                return bMatch;
            } // End of try
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            } // End of catch
        } // End of CheckPass

        /// <summary>
        /// Gets the tasks of this user between two dates.
        /// May return null if TaskViewModels can't be build.
        /// </summary>
        /// <param name="daStart">The da start.</param>
        /// <param name="daEnd">The da end.</param>
        /// <returns>Null if fails</returns>
        public ObservableCollection<TaskViewModel> GetUserTasks(DateTime? daStart = null, DateTime? daEnd = null, bool bShowMilestones = false )
        {
            return TaskViewModel.GetTasks(daStart, daEnd, bShowMilestones, this, true, false );
        } // End of GetUserTasks

        /// <summary>
        /// Gets the user groups of this Human resource return an empty collection if fails
        /// </summary>
        /// <returns>Empty Collection if fails</returns>
        public ObservableCollection<tbl_UserGroups> GetUserGroups()
        {
            ObservableCollection<tbl_UserGroups> liUserGroups = new ObservableCollection<tbl_UserGroups>();

            if (Entity == null)
                return liUserGroups;

            try
            {
                foreach (tbl_UserMapping mapping in Entity.tbl_UserMapping)
                {
                    if (!liUserGroups.Contains(mapping.tbl_UserGroups))
                        liUserGroups.Add(mapping.tbl_UserGroups);
                } // End of foreach mapping
            } // End of try.
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            } // End of catch

            return liUserGroups;
        } // End of GetUserGroups

        /// <summary>
        /// Gets the permissions of this user by using the user groups attached to him.
        /// Determines the maximum access of all user groups.
        /// </summary>
        /// <param name="enState"> enDisplayState of the active project.
        /// Pass null to get the overall access on the project</param>
        /// <returns>None if an error occurs, else the max. of all permissions</returns>
        public enPermission GetPermissions(enDisplayStates? enState = null)
        {
            try
            {
                enPermission enPermission = enPermission.None;

                if (Entity == null)
                    return enPermission;

                if (Entity.HR_NO_LOGIN)
                    return enPermission;

                // Look if one of the mapped groups has write access for the state.
                // Set the permission then to write and get out. Look first for groups
                // with more restrictive state rights.
                if (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_PermissionState.Equals(1)))
                {
                    enPermission = enPermission.Write;
                }
                else if (enState != null)
                {
                    if (enState.Value.Equals(enDisplayStates.Planning))
                    {
                        if (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_PermissionState.Equals(4)))
                        {
                            enPermission = enPermission.Write;
                            return enPermission;
                        }
                    } // End of if Planning state

                    if (enState.Value.Equals(enDisplayStates.Proposal))
                    {
                        if (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_PermissionState.Equals(2)))
                        {
                            enPermission = enPermission.Write;
                            return enPermission;
                        }
                    } // End of if Proposal state

                    if (enState.Value.Equals(enDisplayStates.Contract))
                    {
                        if (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_PermissionState.Equals(3)))
                        {
                            enPermission = enPermission.Write;
                        }
                    } // End of if Contract state

                    if ((enPermission == enPermission.None) &&
                        (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_PermissionState.Equals(0))))
                        enPermission = enPermission.Read;
                } // End of if enState check
                else
                {
                    // Reached only when no group has state 1 and no state was passed. Groups with
                    // state 2, 3 or 4 alone then leave the result at None.
                    if (Entity.tbl_UserMapping.Any(ma => ma.tbl_UserGroups.UG_PermissionState.Equals(0)))
                        enPermission = enPermission.Read;
                } // End of else

                return enPermission;

            }
            catch( Exception ex )
            {
                Trace.TraceError(ex.ToString());
                return enPermission.None;
            } // End of catch
        } // End of GetPermissions

        /// <summary>
        /// is vm still the same
        /// </summary>
        /// <param name="other"></param>
        /// <returns>True if other is the same</returns>
        public bool Equals(IResource other)
        {
            if( other == null )
                return false;

            return ( this.Equals( (object)other ) );
        } // End of Equals

        /// <summary>
        /// Fires the permission changed events.
        /// </summary>
        public void FirePermissionChangedEvents()
        {
            OnPropertyChanged("CanAddShifts");
            OnPropertyChanged("CanAddDepartments");
            OnPropertyChanged("CanAddMachines");
            OnPropertyChanged("CanAddHumanRes");
            OnPropertyChanged("CanSetFinished");
            OnPropertyChanged("CanAssignRes");
            OnPropertyChanged("CanAddArticles");
            OnPropertyChanged("CanChangeSettings");
            // A null property name tells WPF bindings that all properties changed, so every
            // binding on this object is re-read after the named notifications.
            OnPropertyChanged((string)null);
        } // End of FirePermissionChangedEvents

        /// <summary>
        /// Gets the entities of the NoteViewModels which are assigned to this user.
        /// </summary>
        /// <returns>Observable collection of the note view models which were ordered by creation date</returns>
        public ObservableCollection<NoteViewModelBase> GetReceivedNotes()
        {
            if (Entity == null)
                return null;

            try
            {
                // Prevent save errors by outdated objects if changes of two different computers are saved
                // => sync with the database.
                App.DBEntities.Refresh(RefreshMode.StoreWins, App.DBEntities.tbl_ProjectNotes);
                App.DBEntities.Refresh(RefreshMode.StoreWins, App.DBEntities.tbl_SectionNotes);
                App.DBEntities.Refresh(RefreshMode.StoreWins, App.DBEntities.tbl_TaskNotes);
            } // End of Try
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            } // End of catch

            // Update the current model.
            Entity = m_dbEntity;

            ObservableCollection<NoteViewModelBase> liNoteVm = new ObservableCollection<NoteViewModelBase>();

            try
            {
                List<tbl_TaskNotes> liTaskNotes = App.DBEntities.tbl_TaskNotes.Where(n => n.TN_FK_AssignedTo_HR_ID == Entity.HR_ID).ToList();
                foreach (tbl_TaskNotes taskNote in liTaskNotes)
                    liNoteVm.Add(new TaskNoteViewModel(taskNote));

                List<tbl_SectionNotes> liSectionNotes = App.DBEntities.tbl_SectionNotes.Where(n => n.SN_FK_AssignedTo_HR_ID == Entity.HR_ID).ToList();
                foreach (tbl_SectionNotes sectionNote in liSectionNotes)
                    liNoteVm.Add(new SectionNoteViewModel(sectionNote));

                List<tbl_ProjectNotes> liProjectNotes = App.DBEntities.tbl_ProjectNotes.Where(n => n.PN_FK_AssignedTo_HR_ID == Entity.HR_ID).ToList();
                foreach (tbl_ProjectNotes projectNote in liProjectNotes)
                    liNoteVm.Add(new ProjectNoteViewModel(projectNote));

                // Sorting happens after all three note kinds are merged, so the order runs across
                // note kinds rather than within each kind.
                liNoteVm = new ObservableCollection<NoteViewModelBase>(liNoteVm.OrderByDescending(n => n.CreationDate));
            } // End of Try
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return null;
            } // End of catch

            return liNoteVm;
        } // End of GetReceivedNotes

        /// <summary>
        /// Get all visible human resources of the db in a viewmodel format.
        /// </summary>
        /// <returns>observable collection with viewmodel</returns>
        public static ObservableCollection<HumanResourceViewModel> GetHumanViewModels(
            bool? bIsVisible = true, 
            bool? bHasLogin = null, 
            NorlaRixResourceTimePlannerEntities dbContext = null, 
            bool bProjectLeadersOnly = false )
        {
            ObservableCollection<HumanResourceViewModel> liVMs = new ObservableCollection<HumanResourceViewModel>();
            ObservableCollection<tbl_HumanResources> liHumanResources = GetHumanResources(bIsVisible, bHasLogin, dbContext);

            if ((liHumanResources == null) || (liHumanResources.Count == 0))
                return liVMs;

            foreach (tbl_HumanResources dbHumanResource in liHumanResources)
            {
                HumanResourceViewModel vm = new HumanResourceViewModel(dbHumanResource);
                if (bProjectLeadersOnly)
                {
                    if (vm.CanBeProjectLeader)
                        liVMs.Add(vm);
                }
                else
                    liVMs.Add(vm);
            } // End of foreach HumanResource

            return liVMs;
        } // End of GetHumanViewModels

        /// <summary>
        /// Builds a HumanResourceViewModelCollection from a given tbl_HumanResource collection
        /// </summary>
        /// <param name="liDbHumanRes"></param>
        /// <param name="bAllItem">True if allMenu item should be added</param>
        /// <returns>HumanResourceViewModelCollection</returns>
        public static ObservableCollection<HumanResourceViewModel> GetHumanViewModelsFromCollection(ObservableCollection<tbl_HumanResources> liDbHumanRes, bool bAllItem = false)
        {
            if (liDbHumanRes.Count == 0)
                liDbHumanRes = GetHumanResources(true, true);

            ObservableCollection<HumanResourceViewModel> liVM = new ObservableCollection<HumanResourceViewModel>();

            if (bAllItem)
                liVM.Add(new HumanResourceViewModel());

            if (liDbHumanRes == null)
                return liVM;

            foreach (tbl_HumanResources dbHumanResource in liDbHumanRes)
            {
                liVM.Add(new HumanResourceViewModel(dbHumanResource));
            } // End of foreach HumanResource

            return liVM;
        } // End of GetHumanViewModelsFromCollection

        /// <summary>
        /// Get all visible human resources of the db.
        /// </summary>
        /// <param name="bIsVisible">contains the wanted visibility status.</param>
        /// <param name="bHasLogin">contains the wanted logon permissions status. If true, no login models will be returned.</param>
        /// <param name="dbContext">Pass null to use datasource of the active project</param>
        /// <returns>observable collection</returns>
        public static ObservableCollection<tbl_HumanResources> GetHumanResources(bool? bIsVisible = true, bool? bHasLogin = null, NorlaRixResourceTimePlannerEntities dbContext = null )
        {
            try
            {
                // Without an explicit context, the application's shared context is used.
                if( dbContext == null )
                    dbContext = App.DBEntities;

                ObservableCollection<tbl_HumanResources> liHumanResources;
                if (bIsVisible.HasValue)
                {
                    // Add User names to the observable collection
                    if (bHasLogin.HasValue)
                        liHumanResources = new ObservableCollection<tbl_HumanResources>(dbContext.tbl_HumanResources.Where(hr => (hr.HR_IsVisible == bIsVisible.Value) && (hr.HR_NO_LOGIN == !bHasLogin.Value )).OrderBy(hr => hr.HR_Name));
                    else
                        liHumanResources = new ObservableCollection<tbl_HumanResources>(dbContext.tbl_HumanResources.Where(hr => (hr.HR_IsVisible == bIsVisible.Value)).OrderBy(hr => hr.HR_Name));
                } // End of if visible check
                else
                {
                    if (bHasLogin.HasValue)
                        liHumanResources = new ObservableCollection<tbl_HumanResources>(dbContext.tbl_HumanResources.Where(hr => (hr.HR_NO_LOGIN == !bHasLogin.Value)).OrderBy(hr => hr.HR_Name));
                    else
                        liHumanResources = new ObservableCollection<tbl_HumanResources>(dbContext.tbl_HumanResources.OrderBy(hr => hr.HR_Name));
                } // End of else visible check

                return liHumanResources;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return null;
            } // End of catch
        } // End of GetHumanResources

        /// <summary>
        /// Matches by database id and returns the first hit. Returns null when nothing matches or
        /// when an exception is traced, for example on a null argument.
        /// </summary>
        public static HumanResourceViewModel FindHumanResource( IEnumerable<HumanResourceViewModel> liHrs, tbl_HumanResources dbHumanResource )
        {
            try
            {
                HumanResourceViewModel vmHumanResource = null;

                var hrHumanResources = liHrs.Where(hr => hr.DbId.Equals(dbHumanResource.HR_ID));

                if (hrHumanResources.Count() == 0)
                    return null;

                vmHumanResource = hrHumanResources.First();
                return vmHumanResource;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return null;
            } // End of catch
        } // End of FindHumanResource

        /// <summary>
        /// Gets the view model of the record with the wanted pk_id
        /// </summary>
        /// <param name="lHrId">No 0 pk_id</param>
        /// <returns>viewModel. null if an error occurred</returns>
        public static HumanResourceViewModel GetHumanResourceViewModel(long lHrId)
        {
            try
            {
                tbl_HumanResources dbHumanResource = GetHumanResource(lHrId);
                if (dbHumanResource == null)
                    return null;

                return new HumanResourceViewModel(dbHumanResource);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return null;
            } // End of catch
        } // End of GetHumanResourceViewModel

        /// <summary>
        /// Gets the db Entity with the wanted pk_id
        /// </summary>
        /// <param name="lHrId">No 0 pk_id</param>
        /// <returns>Entity. null if an error occurred</returns>
        public static tbl_HumanResources GetHumanResource(long lHrId)
        {
            try
            {
                // Count and First each send their own query to the database. A record removed
                // between the two makes First throw, which the catch turns into null.
                IQueryable<tbl_HumanResources> liIHrs = App.DBEntities.tbl_HumanResources.Where(hr => hr.HR_ID.Equals(lHrId));

                if (liIHrs.Count() == 0)
                    return null;

                tbl_HumanResources dbHumanResource = liIHrs.First();
                if (dbHumanResource == null)
                    return null;

                return dbHumanResource;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return null;
            } // End of catch
        } // End of GetHumanResource

        #endregion // End of Methods
    } // End of HumanResourceViewModel
}
