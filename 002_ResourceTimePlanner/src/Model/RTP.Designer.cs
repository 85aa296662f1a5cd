namespace ResourceTimePlanner.Model {
    
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_TaskTimeBooking")]
    [global::System.Serializable()]
    public partial class tbl_TaskTimeBooking : global::System.Data.Objects.DataClasses.EntityObject {
        private long _TTB_ID;

        private long _TTB_FK_T_ID;

        private long _TTB_FK_ObeliskID;

        private int _TTB_BookedTimeMin;

        private long _TTB_FK_HR_ID;

        private global::System.DateTime _TTB_Date;

        private string _TTB_Begin;

        private string _TTB_End;

        private global::System.Nullable<global::System.DateTime> _TTB_BeginTime;

        private global::System.Nullable<global::System.DateTime> _TTB_EndTime;
        
        /// <summary>
        /// Create a new tbl_TaskTimeBooking object.
        /// </summary>
        /// <param name="tTB_ID">Initial value of the TTB_ID property.</param>
        /// <param name="tTB_FK_T_ID">Initial value of the TTB_FK_T_ID property.</param>
        /// <param name="tTB_FK_ObeliskID">Initial value of the TTB_FK_ObeliskID property.</param>
        /// <param name="tTB_BookedTimeMin">Initial value of the TTB_BookedTimeMin property.</param>
        /// <param name="tTB_FK_HR_ID">Initial value of the TTB_FK_HR_ID property.</param>
        /// <param name="tTB_Date">Initial value of the TTB_Date property.</param>
        /// <param name="tTB_Begin">Initial value of the TTB_Begin property.</param>
        /// <param name="tTB_End">Initial value of the TTB_End property.</param>
        public static tbl_TaskTimeBooking Createtbl_TaskTimeBooking(long tTB_ID, long tTB_FK_T_ID, long tTB_FK_ObeliskID, int tTB_BookedTimeMin, long tTB_FK_HR_ID, global::System.DateTime tTB_Date, string tTB_Begin, string tTB_End) {
            tbl_TaskTimeBooking tbl_TaskTimeBooking = new tbl_TaskTimeBooking();
            tbl_TaskTimeBooking.TTB_ID = tTB_ID;
            tbl_TaskTimeBooking.TTB_FK_T_ID = tTB_FK_T_ID;
            tbl_TaskTimeBooking.TTB_FK_ObeliskID = tTB_FK_ObeliskID;
            tbl_TaskTimeBooking.TTB_BookedTimeMin = tTB_BookedTimeMin;
            tbl_TaskTimeBooking.TTB_FK_HR_ID = tTB_FK_HR_ID;
            tbl_TaskTimeBooking.TTB_Date = tTB_Date;
            tbl_TaskTimeBooking.TTB_Begin = tTB_Begin;
            tbl_TaskTimeBooking.TTB_End = tTB_End;
            return tbl_TaskTimeBooking;
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public long TTB_ID {
            get {
                return this._TTB_ID;
            }
            set {
                if ((this._TTB_ID != value)) {
                    this.OnTTB_IDChanging(value);
                    this.ReportPropertyChanging("TTB_ID");
                    this._TTB_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("TTB_ID");
                    this.OnTTB_IDChanged();
                }
            }
        }
        partial void OnTTB_IDChanging(long value);
        partial void OnTTB_IDChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public long TTB_FK_T_ID {
            get {
                return this._TTB_FK_T_ID;
            }
            set {
                this.OnTTB_FK_T_IDChanging(value);
                this.ReportPropertyChanging("TTB_FK_T_ID");
                this._TTB_FK_T_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TTB_FK_T_ID");
                this.OnTTB_FK_T_IDChanged();
            }
        }
        partial void OnTTB_FK_T_IDChanging(long value);
        partial void OnTTB_FK_T_IDChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public long TTB_FK_ObeliskID {
            get {
                return this._TTB_FK_ObeliskID;
            }
            set {
                this.OnTTB_FK_ObeliskIDChanging(value);
                this.ReportPropertyChanging("TTB_FK_ObeliskID");
                this._TTB_FK_ObeliskID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TTB_FK_ObeliskID");
                this.OnTTB_FK_ObeliskIDChanged();
            }
        }
        partial void OnTTB_FK_ObeliskIDChanging(long value);
        partial void OnTTB_FK_ObeliskIDChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int TTB_BookedTimeMin {
            get {
                return this._TTB_BookedTimeMin;
            }
            set {
                this.OnTTB_BookedTimeMinChanging(value);
                this.ReportPropertyChanging("TTB_BookedTimeMin");
                this._TTB_BookedTimeMin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TTB_BookedTimeMin");
                this.OnTTB_BookedTimeMinChanged();
            }
        }
        partial void OnTTB_BookedTimeMinChanging(int value);
        partial void OnTTB_BookedTimeMinChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public long TTB_FK_HR_ID {
            get {
                return this._TTB_FK_HR_ID;
            }
            set {
                this.OnTTB_FK_HR_IDChanging(value);
                this.ReportPropertyChanging("TTB_FK_HR_ID");
                this._TTB_FK_HR_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TTB_FK_HR_ID");
                this.OnTTB_FK_HR_IDChanged();
            }
        }
        partial void OnTTB_FK_HR_IDChanging(long value);
        partial void OnTTB_FK_HR_IDChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime TTB_Date {
            get {
                return this._TTB_Date;
            }
            set {
                this.OnTTB_DateChanging(value);
                this.ReportPropertyChanging("TTB_Date");
                this._TTB_Date = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TTB_Date");
                this.OnTTB_DateChanged();
            }
        }
        partial void OnTTB_DateChanging(global::System.DateTime value);
        partial void OnTTB_DateChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string TTB_Begin {
            get {
                return this._TTB_Begin;
            }
            set {
                this.OnTTB_BeginChanging(value);
                this.ReportPropertyChanging("TTB_Begin");
                this._TTB_Begin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("TTB_Begin");
                this.OnTTB_BeginChanged();
            }
        }
        partial void OnTTB_BeginChanging(string value);
        partial void OnTTB_BeginChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string TTB_End {
            get {
                return this._TTB_End;
            }
            set {
                this.OnTTB_EndChanging(value);
                this.ReportPropertyChanging("TTB_End");
                this._TTB_End = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("TTB_End");
                this.OnTTB_EndChanged();
            }
        }
        partial void OnTTB_EndChanging(string value);
        partial void OnTTB_EndChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> TTB_BeginTime {
            get {
                return this._TTB_BeginTime;
            }
            set {
                this.OnTTB_BeginTimeChanging(value);
                this.ReportPropertyChanging("TTB_BeginTime");
                this._TTB_BeginTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TTB_BeginTime");
                this.OnTTB_BeginTimeChanged();
            }
        }
        partial void OnTTB_BeginTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnTTB_BeginTimeChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> TTB_EndTime {
            get {
                return this._TTB_EndTime;
            }
            set {
                this.OnTTB_EndTimeChanging(value);
                this.ReportPropertyChanging("TTB_EndTime");
                this._TTB_EndTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TTB_EndTime");
                this.OnTTB_EndTimeChanged();
            }
        }
        partial void OnTTB_EndTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnTTB_EndTimeChanged ();
    
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskTimeBooking_tbl_HumanResources", "tbl_HumanResources")]
        public tbl_HumanResources tbl_HumanResources {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskTimeBooking_tbl_HumanResources", "tbl_HumanResources").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskTimeBooking_tbl_HumanResources", "tbl_HumanResources").Value = value;
            }
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<tbl_HumanResources> tbl_HumanResourcesReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskTimeBooking_tbl_HumanResources", "tbl_HumanResources");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskTimeBooking_tbl_HumanResources", "tbl_HumanResources", value);
                }
            }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskTimeBooking_tbl_Task", "tbl_Task")]
        public tbl_Task tbl_Task {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskTimeBooking_tbl_Task", "tbl_Task").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskTimeBooking_tbl_Task", "tbl_Task").Value = value;
            }
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<tbl_Task> tbl_TaskReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskTimeBooking_tbl_Task", "tbl_Task");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskTimeBooking_tbl_Task", "tbl_Task", value);
                }
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_UserGroups")]
    [global::System.Serializable()]
    public partial class tbl_UserGroups : global::System.Data.Objects.DataClasses.EntityObject {
        private long _UG_ID;

        private string _UG_Name;

        private int _UG_PermissionState;

        private bool _UG_CanAddShifts;

        private bool _UG_CanAddDepartments;

        private bool _UG_CanAddMachines;

        private bool _UG_CanAddHumangRes;

        private bool _UG_CanSetFinished;

        private bool _UG_CanAssignRes;

        private bool _UG_CanAddArticles;

        private bool _UG_CanChangeSettings;

        private bool _UG_IsProjectLeader;
        
        /// <summary>
        /// Create a new tbl_UserGroups object.
        /// </summary>
        /// <param name="uG_ID">Initial value of the UG_ID property.</param>
        /// <param name="uG_Name">Initial value of the UG_Name property.</param>
        /// <param name="uG_PermissionState">Initial value of the UG_PermissionState property.</param>
        /// <param name="uG_CanAddShifts">Initial value of the UG_CanAddShifts property.</param>
        /// <param name="uG_CanAddDepartments">Initial value of the UG_CanAddDepartments property.</param>
        /// <param name="uG_CanAddMachines">Initial value of the UG_CanAddMachines property.</param>
        /// <param name="uG_CanAddHumangRes">Initial value of the UG_CanAddHumangRes property.</param>
        /// <param name="uG_CanSetFinished">Initial value of the UG_CanSetFinished property.</param>
        /// <param name="uG_CanAssignRes">Initial value of the UG_CanAssignRes property.</param>
        /// <param name="uG_CanAddArticles">Initial value of the UG_CanAddArticles property.</param>
        /// <param name="uG_CanChangeSettings">Initial value of the UG_CanChangeSettings property.</param>
        /// <param name="uG_IsProjectLeader">Initial value of the UG_IsProjectLeader property.</param>
        public static tbl_UserGroups Createtbl_UserGroups(long uG_ID, string uG_Name, int uG_PermissionState, bool uG_CanAddShifts, bool uG_CanAddDepartments, bool uG_CanAddMachines, bool uG_CanAddHumangRes, bool uG_CanSetFinished, bool uG_CanAssignRes, bool uG_CanAddArticles, bool uG_CanChangeSettings, bool uG_IsProjectLeader) {
            tbl_UserGroups tbl_UserGroups = new tbl_UserGroups();
            tbl_UserGroups.UG_ID = uG_ID;
            tbl_UserGroups.UG_Name = uG_Name;
            tbl_UserGroups.UG_PermissionState = uG_PermissionState;
            tbl_UserGroups.UG_CanAddShifts = uG_CanAddShifts;
            tbl_UserGroups.UG_CanAddDepartments = uG_CanAddDepartments;
            tbl_UserGroups.UG_CanAddMachines = uG_CanAddMachines;
            tbl_UserGroups.UG_CanAddHumangRes = uG_CanAddHumangRes;
            tbl_UserGroups.UG_CanSetFinished = uG_CanSetFinished;
            tbl_UserGroups.UG_CanAssignRes = uG_CanAssignRes;
            tbl_UserGroups.UG_CanAddArticles = uG_CanAddArticles;
            tbl_UserGroups.UG_CanChangeSettings = uG_CanChangeSettings;
            tbl_UserGroups.UG_IsProjectLeader = uG_IsProjectLeader;
            return tbl_UserGroups;
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public long UG_ID {
            get {
                return this._UG_ID;
            }
            set {
                if ((this._UG_ID != value)) {
                    this.OnUG_IDChanging(value);
                    this.ReportPropertyChanging("UG_ID");
                    this._UG_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("UG_ID");
                    this.OnUG_IDChanged();
                }
            }
        }
        partial void OnUG_IDChanging(long value);
        partial void OnUG_IDChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string UG_Name {
            get {
                return this._UG_Name;
            }
            set {
                this.OnUG_NameChanging(value);
                this.ReportPropertyChanging("UG_Name");
                this._UG_Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("UG_Name");
                this.OnUG_NameChanged();
            }
        }
        partial void OnUG_NameChanging(string value);
        partial void OnUG_NameChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int UG_PermissionState {
            get {
                return this._UG_PermissionState;
            }
            set {
                this.OnUG_PermissionStateChanging(value);
                this.ReportPropertyChanging("UG_PermissionState");
                this._UG_PermissionState = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UG_PermissionState");
                this.OnUG_PermissionStateChanged();
            }
        }
        partial void OnUG_PermissionStateChanging(int value);
        partial void OnUG_PermissionStateChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool UG_CanAddShifts {
            get {
                return this._UG_CanAddShifts;
            }
            set {
                this.OnUG_CanAddShiftsChanging(value);
                this.ReportPropertyChanging("UG_CanAddShifts");
                this._UG_CanAddShifts = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UG_CanAddShifts");
                this.OnUG_CanAddShiftsChanged();
            }
        }
        partial void OnUG_CanAddShiftsChanging(bool value);
        partial void OnUG_CanAddShiftsChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool UG_CanAddDepartments {
            get {
                return this._UG_CanAddDepartments;
            }
            set {
                this.OnUG_CanAddDepartmentsChanging(value);
                this.ReportPropertyChanging("UG_CanAddDepartments");
                this._UG_CanAddDepartments = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UG_CanAddDepartments");
                this.OnUG_CanAddDepartmentsChanged();
            }
        }
        partial void OnUG_CanAddDepartmentsChanging(bool value);
        partial void OnUG_CanAddDepartmentsChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool UG_CanAddMachines {
            get {
                return this._UG_CanAddMachines;
            }
            set {
                this.OnUG_CanAddMachinesChanging(value);
                this.ReportPropertyChanging("UG_CanAddMachines");
                this._UG_CanAddMachines = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UG_CanAddMachines");
                this.OnUG_CanAddMachinesChanged();
            }
        }
        partial void OnUG_CanAddMachinesChanging(bool value);
        partial void OnUG_CanAddMachinesChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool UG_CanAddHumangRes {
            get {
                return this._UG_CanAddHumangRes;
            }
            set {
                this.OnUG_CanAddHumangResChanging(value);
                this.ReportPropertyChanging("UG_CanAddHumangRes");
                this._UG_CanAddHumangRes = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UG_CanAddHumangRes");
                this.OnUG_CanAddHumangResChanged();
            }
        }
        partial void OnUG_CanAddHumangResChanging(bool value);
        partial void OnUG_CanAddHumangResChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool UG_CanSetFinished {
            get {
                return this._UG_CanSetFinished;
            }
            set {
                this.OnUG_CanSetFinishedChanging(value);
                this.ReportPropertyChanging("UG_CanSetFinished");
                this._UG_CanSetFinished = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UG_CanSetFinished");
                this.OnUG_CanSetFinishedChanged();
            }
        }
        partial void OnUG_CanSetFinishedChanging(bool value);
        partial void OnUG_CanSetFinishedChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool UG_CanAssignRes {
            get {
                return this._UG_CanAssignRes;
            }
            set {
                this.OnUG_CanAssignResChanging(value);
                this.ReportPropertyChanging("UG_CanAssignRes");
                this._UG_CanAssignRes = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UG_CanAssignRes");
                this.OnUG_CanAssignResChanged();
            }
        }
        partial void OnUG_CanAssignResChanging(bool value);
        partial void OnUG_CanAssignResChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool UG_CanAddArticles {
            get {
                return this._UG_CanAddArticles;
            }
            set {
                this.OnUG_CanAddArticlesChanging(value);
                this.ReportPropertyChanging("UG_CanAddArticles");
                this._UG_CanAddArticles = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UG_CanAddArticles");
                this.OnUG_CanAddArticlesChanged();
            }
        }
        partial void OnUG_CanAddArticlesChanging(bool value);
        partial void OnUG_CanAddArticlesChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool UG_CanChangeSettings {
            get {
                return this._UG_CanChangeSettings;
            }
            set {
                this.OnUG_CanChangeSettingsChanging(value);
                this.ReportPropertyChanging("UG_CanChangeSettings");
                this._UG_CanChangeSettings = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UG_CanChangeSettings");
                this.OnUG_CanChangeSettingsChanged();
            }
        }
        partial void OnUG_CanChangeSettingsChanging(bool value);
        partial void OnUG_CanChangeSettingsChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool UG_IsProjectLeader {
            get {
                return this._UG_IsProjectLeader;
            }
            set {
                this.OnUG_IsProjectLeaderChanging(value);
                this.ReportPropertyChanging("UG_IsProjectLeader");
                this._UG_IsProjectLeader = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UG_IsProjectLeader");
                this.OnUG_IsProjectLeaderChanged();
            }
        }
        partial void OnUG_IsProjectLeaderChanging(bool value);
        partial void OnUG_IsProjectLeaderChanged ();
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_UserMapping_tbl_UserGroups", "tbl_UserMapping")]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<tbl_UserMapping> tbl_UserMapping {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<tbl_UserMapping>("NorlaRixResourceTimePlannerModel.FK_tbl_UserMapping_tbl_UserGroups", "tbl_UserMapping");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<tbl_UserMapping>("NorlaRixResourceTimePlannerModel.FK_tbl_UserMapping_tbl_UserGroups", "tbl_UserMapping", value);
                }
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_UserLog")]
    [global::System.Serializable()]
    public partial class tbl_UserLog : global::System.Data.Objects.DataClasses.EntityObject {
        private long _UL_ID;

        private global::System.DateTime _UL_Date;

        private string _UL_LogMessage;

        private int _UL_InternalType;

        private global::System.Nullable<long> _UL_FK_HR_ID;
        
        /// <summary>
        /// Create a new tbl_UserLog object.
        /// </summary>
        /// <param name="uL_ID">Initial value of the UL_ID property.</param>
        /// <param name="uL_Date">Initial value of the UL_Date property.</param>
        /// <param name="uL_LogMessage">Initial value of the UL_LogMessage property.</param>
        /// <param name="uL_InternalType">Initial value of the UL_InternalType property.</param>
        public static tbl_UserLog Createtbl_UserLog(long uL_ID, global::System.DateTime uL_Date, string uL_LogMessage, int uL_InternalType) {
            tbl_UserLog tbl_UserLog = new tbl_UserLog();
            tbl_UserLog.UL_ID = uL_ID;
            tbl_UserLog.UL_Date = uL_Date;
            tbl_UserLog.UL_LogMessage = uL_LogMessage;
            tbl_UserLog.UL_InternalType = uL_InternalType;
            return tbl_UserLog;
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public long UL_ID {
            get {
                return this._UL_ID;
            }
            set {
                if ((this._UL_ID != value)) {
                    this.OnUL_IDChanging(value);
                    this.ReportPropertyChanging("UL_ID");
                    this._UL_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("UL_ID");
                    this.OnUL_IDChanged();
                }
            }
        }
        partial void OnUL_IDChanging(long value);
        partial void OnUL_IDChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime UL_Date {
            get {
                return this._UL_Date;
            }
            set {
                this.OnUL_DateChanging(value);
                this.ReportPropertyChanging("UL_Date");
                this._UL_Date = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UL_Date");
                this.OnUL_DateChanged();
            }
        }
        partial void OnUL_DateChanging(global::System.DateTime value);
        partial void OnUL_DateChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string UL_LogMessage {
            get {
                return this._UL_LogMessage;
            }
            set {
                this.OnUL_LogMessageChanging(value);
                this.ReportPropertyChanging("UL_LogMessage");
                this._UL_LogMessage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("UL_LogMessage");
                this.OnUL_LogMessageChanged();
            }
        }
        partial void OnUL_LogMessageChanging(string value);
        partial void OnUL_LogMessageChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int UL_InternalType {
            get {
                return this._UL_InternalType;
            }
            set {
                this.OnUL_InternalTypeChanging(value);
                this.ReportPropertyChanging("UL_InternalType");
                this._UL_InternalType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UL_InternalType");
                this.OnUL_InternalTypeChanged();
            }
        }
        partial void OnUL_InternalTypeChanging(int value);
        partial void OnUL_InternalTypeChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<long> UL_FK_HR_ID {
            get {
                return this._UL_FK_HR_ID;
            }
            set {
                this.OnUL_FK_HR_IDChanging(value);
                this.ReportPropertyChanging("UL_FK_HR_ID");
                this._UL_FK_HR_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UL_FK_HR_ID");
                this.OnUL_FK_HR_IDChanged();
            }
        }
        partial void OnUL_FK_HR_IDChanging(global::System.Nullable<long> value);
        partial void OnUL_FK_HR_IDChanged ();
    
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_UserLog_tbl_HumanResources", "tbl_HumanResources")]
        public tbl_HumanResources tbl_HumanResources {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_UserLog_tbl_HumanResources", "tbl_HumanResources").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_UserLog_tbl_HumanResources", "tbl_HumanResources").Value = value;
            }
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<tbl_HumanResources> tbl_HumanResourcesReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_UserLog_tbl_HumanResources", "tbl_HumanResources");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_UserLog_tbl_HumanResources", "tbl_HumanResources", value);
                }
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_UserMapping")]
    [global::System.Serializable()]
    public partial class tbl_UserMapping : global::System.Data.Objects.DataClasses.EntityObject {
        private long _UM_ID;

        private long _UM_FK_HR_ID;

        private long _UM_FK_UG_ID;
        
        /// <summary>
        /// Create a new tbl_UserMapping object.
        /// </summary>
        /// <param name="uM_ID">Initial value of the UM_ID property.</param>
        /// <param name="uM_FK_HR_ID">Initial value of the UM_FK_HR_ID property.</param>
        /// <param name="uM_FK_UG_ID">Initial value of the UM_FK_UG_ID property.</param>
        public static tbl_UserMapping Createtbl_UserMapping(long uM_ID, long uM_FK_HR_ID, long uM_FK_UG_ID) {
            tbl_UserMapping tbl_UserMapping = new tbl_UserMapping();
            tbl_UserMapping.UM_ID = uM_ID;
            tbl_UserMapping.UM_FK_HR_ID = uM_FK_HR_ID;
            tbl_UserMapping.UM_FK_UG_ID = uM_FK_UG_ID;
            return tbl_UserMapping;
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public long UM_ID {
            get {
                return this._UM_ID;
            }
            set {
                if ((this._UM_ID != value)) {
                    this.OnUM_IDChanging(value);
                    this.ReportPropertyChanging("UM_ID");
                    this._UM_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("UM_ID");
                    this.OnUM_IDChanged();
                }
            }
        }
        partial void OnUM_IDChanging(long value);
        partial void OnUM_IDChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public long UM_FK_HR_ID {
            get {
                return this._UM_FK_HR_ID;
            }
            set {
                this.OnUM_FK_HR_IDChanging(value);
                this.ReportPropertyChanging("UM_FK_HR_ID");
                this._UM_FK_HR_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UM_FK_HR_ID");
                this.OnUM_FK_HR_IDChanged();
            }
        }
        partial void OnUM_FK_HR_IDChanging(long value);
        partial void OnUM_FK_HR_IDChanged ();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public long UM_FK_UG_ID {
            get {
                return this._UM_FK_UG_ID;
            }
            set {
                this.OnUM_FK_UG_IDChanging(value);
                this.ReportPropertyChanging("UM_FK_UG_ID");
                this._UM_FK_UG_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UM_FK_UG_ID");
                this.OnUM_FK_UG_IDChanged();
            }
        }
        partial void OnUM_FK_UG_IDChanging(long value);
        partial void OnUM_FK_UG_IDChanged ();
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_UserMapping_tbl_HumanResources", "tbl_HumanResources")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public tbl_HumanResources tbl_HumanResources {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_UserMapping_tbl_HumanResources", "tbl_HumanResources").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_UserMapping_tbl_HumanResources", "tbl_HumanResources").Value = value;
            }
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<tbl_HumanResources> tbl_HumanResourcesReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_UserMapping_tbl_HumanResources", "tbl_HumanResources");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_UserMapping_tbl_HumanResources", "tbl_HumanResources", value);
                }
            }
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_UserMapping_tbl_UserGroups", "tbl_UserGroups")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public tbl_UserGroups tbl_UserGroups {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_UserGroups>("NorlaRixResourceTimePlannerModel.FK_tbl_UserMapping_tbl_UserGroups", "tbl_UserGroups").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_UserGroups>("NorlaRixResourceTimePlannerModel.FK_tbl_UserMapping_tbl_UserGroups", "tbl_UserGroups").Value = value;
            }
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<tbl_UserGroups> tbl_UserGroupsReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tbl_UserGroups>("NorlaRixResourceTimePlannerModel.FK_tbl_UserMapping_tbl_UserGroups", "tbl_UserGroups");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<tbl_UserGroups>("NorlaRixResourceTimePlannerModel.FK_tbl_UserMapping_tbl_UserGroups", "tbl_UserGroups", value);
                }
            }
        }
    }
}
