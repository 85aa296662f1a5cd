/*
 * Defines the Entity Framework entity for a project row: an EntityObject whose scalar properties
 * mirror table columns and whose navigation properties reach related sections, predecessor links,
 * notes, a human resource and a project type filter. Every scalar setter follows the same
 * sequence: a partial Changing hook, ReportPropertyChanging, validation and assignment of the
 * backing field, ReportPropertyChanged, then a partial Changed hook. That sequence lets an
 * attached context's change tracker and any PropertyChanged listeners see each write. The static
 * factory fills only the non-nullable columns, and nullable ones stay null until set. Navigation
 * collections and references have no backing fields; they are fetched from the RelationshipManager
 * by association and role name on every access, while the DataContract settings let the object
 * graph serialize with shared references.
 */
namespace ResourceTimePlanner.Model
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    // adding xml ignore and soap ignore - as needed for DataContractAttribute
    // as per http://code.msdn.microsoft.com/windowsdesktop/ADO-NET-EntityObjects-66191bce/view/SourceCode
    using System.Xml.Serialization;

    ///<summary>
    /// No Metadata Documentation available.
    ///</summary>
    [EdmEntityTypeAttribute(NamespaceName = "NorlaRixResourceTimePlannerModel", Name = "tbl_Project")]
    [DataContract(IsReference = true)]
    [Serializable()]
    public partial class tbl_Project : EntityObject
    {
        #region 工厂创建
        /// <summary>
        /// 创建一个新的“tbl_Project”对象。
        /// </summary>
        /// <param name="p_ID">P_ ID属性的初始值。</param>
        /// <param name="p_Name">P_Name属性的初始值。</param>
        /// <param name="p_Start">P_Start属性的初始值。</param>
        /// <param name="p_End">P_End属性的初始值。</param>
        /// <param name="p_ProjectNumber">P_ ProjectNumber属性的初始值。</param>
        /// <param name="p_IsNewImport">P_IsNewImport属性的初始值。</param>
        /// <param name="p_IsNewImportContract">P_IsNewImportContract属性的初始值。</param>
        /// <param name="p_IsNewImportPlanning">P_IsNewImportPlanning属性的初始值。</param>
        /// <param name="p_IsVisible">P_IsVisible属性的初始值。</param>
        public static tbl_Project Createtbl_Project(long p_ID, string p_Name, global::System.DateTime p_Start, global::System.DateTime p_End, string p_ProjectNumber, bool p_IsNewImport, bool p_IsNewImportContract, bool p_IsNewImportPlanning, bool p_IsVisible)
        {
            // The new instance is not attached to any ObjectContext, so the property writes below
            // raise change events but nothing records them as modifications; the project is
            // persisted only after it is added to or attached to a context.
            tbl_Project tbl_Project = new tbl_Project();
            tbl_Project.P_ID = p_ID;
            // P_Name and P_ProjectNumber are validated as non-nullable strings, so passing null
            // for either makes the factory throw a ConstraintException partway through and no
            // project is returned.
            tbl_Project.P_Name = p_Name;
            tbl_Project.P_Start = p_Start;
            tbl_Project.P_End = p_End;
            tbl_Project.P_ProjectNumber = p_ProjectNumber;
            tbl_Project.P_IsNewImport = p_IsNewImport;
            tbl_Project.P_IsNewImportContract = p_IsNewImportContract;
            tbl_Project.P_IsNewImportPlanning = p_IsNewImportPlanning;
            // Only the nine columns declared non-nullable are set. For example,
            // Createtbl_Project(1, "A", s, e, "100", false, false, false, true) returns a project
            // whose P_Note, P_Customer, foreign-key ids and every Calc value are still null.
            tbl_Project.P_IsVisible = p_IsVisible;
            return tbl_Project;
        }
        #endregion
        #region 基元属性
        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public long P_ID
        {
            get
            {
                return _P_ID;
            }
            set
            {
                // The key setter is the only one that skips work when the value is unchanged.
                // Writing the current key raises no notifications and runs no hooks, while a
                // different key on an entity a context already tracks is rejected by the change
                // tracker inside ReportPropertyChanging.
                if (_P_ID != value)
                {
                    // The Changing hook runs before the tracker is told, so an implementation of
                    // OnP_IDChanging that throws stops the write and leaves the old key in place.
                    OnP_IDChanging(value);
                    // ReportPropertyChanging must come before the assignment so the tracker can
                    // capture the value before it changes. ReportPropertyChanged after it marks
                    // the property modified and raises PropertyChanged; swapping the two around
                    // the assignment would record the wrong original value.
                    ReportPropertyChanging("P_ID");
                    _P_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("P_ID");
                    OnP_IDChanged();
                }
            }
        }
        /// <summary>
        /// Holds the entity key and is 0 on a fresh instance until the factory or the setter writes
        /// it. Writing the field directly would bypass change tracking.
        /// </summary>
        private long _P_ID;
        /// <summary>
        /// Partial hooks for other parts of this class; if no part gives them a body, the calls to
        /// them do nothing.
        /// </summary>
        partial void OnP_IDChanging(long value);
        partial void OnP_IDChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public string P_Name
        {
            get
            {
                return _P_Name;
            }
            set
            {
                // Unlike P_ID, this setter has no equality check, so assigning the same name again
                // still runs both hooks and raises both notifications.
                OnP_NameChanging(value);
                ReportPropertyChanging("P_Name");
                // The false argument marks the value as non-nullable: null throws a
                // ConstraintException here. That happens after ReportPropertyChanging has already
                // run, and the field keeps its previous value.
                _P_Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("P_Name");
                OnP_NameChanged();
            }
        }
        /// <summary>
        /// Null on an instance created with new rather than the factory, and stays null until a
        /// non-null name is assigned.
        /// </summary>
        private string _P_Name;
        partial void OnP_NameChanging(string value);
        partial void OnP_NameChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.DateTime P_Start
        {
            get
            {
                return _P_Start;
            }
            set
            {
                // No comparison with P_End is made here or in the P_End setter, so this class
                // accepts a start later than the end.
                OnP_StartChanging(value);
                ReportPropertyChanging("P_Start");
                _P_Start = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_Start");
                OnP_StartChanged();
            }
        }
        /// <summary>
        /// The column is non-nullable, so a project created with new rather than the factory holds
        /// DateTime.MinValue here until a start is assigned.
        /// </summary>
        private global::System.DateTime _P_Start;
        partial void OnP_StartChanging(global::System.DateTime value);
        partial void OnP_StartChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.DateTime P_End
        {
            get
            {
                return _P_End;
            }
            set
            {
                // Same sequence as P_Start; the two dates are written and reported separately, so
                // changing both produces two distinct change notifications.
                OnP_EndChanging(value);
                ReportPropertyChanging("P_End");
                _P_End = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_End");
                OnP_EndChanged();
            }
        }
        private global::System.DateTime _P_End;
        partial void OnP_EndChanging(global::System.DateTime value);
        partial void OnP_EndChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string P_Note
        {
            get
            {
                return _P_Note;
            }
            set
            {
                OnP_NoteChanging(value);
                ReportPropertyChanging("P_Note");
                // True allows null, matching IsNullable = true on the attribute, so assigning null
                // clears the note without a ConstraintException.
                _P_Note = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("P_Note");
                OnP_NoteChanged();
            }
        }
        private string _P_Note;
        partial void OnP_NoteChanging(string value);
        partial void OnP_NoteChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public string P_ProjectNumber
        {
            get
            {
                return _P_ProjectNumber;
            }
            set
            {
                OnP_ProjectNumberChanging(value);
                ReportPropertyChanging("P_ProjectNumber");
                // Non-nullable like P_Name, so null throws here. P_ProjectNumderCasted is a
                // separate nullable long, and nothing in this class derives it from this string.
                _P_ProjectNumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("P_ProjectNumber");
                OnP_ProjectNumberChanged();
            }
        }
        private string _P_ProjectNumber;
        partial void OnP_ProjectNumberChanging(string value);
        partial void OnP_ProjectNumberChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<long> P_FK_Import_ID
        {
            get
            {
                return _P_FK_Import_ID;
            }
            set
            {
                OnP_FK_Import_IDChanging(value);
                ReportPropertyChanging("P_FK_Import_ID");
                // As a Nullable<long>, null is a valid value meaning no import id; clearing it is
                // reported to the tracker like any other write.
                _P_FK_Import_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_FK_Import_ID");
                OnP_FK_Import_IDChanged();
            }
        }
        private Nullable<long> _P_FK_Import_ID;
        partial void OnP_FK_Import_IDChanging(Nullable<long> value);
        partial void OnP_FK_Import_IDChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool P_IsNewImport
        {
            get
            {
                return _P_IsNewImport;
            }
            set
            {
                OnP_IsNewImportChanging(value);
                ReportPropertyChanging("P_IsNewImport");
                // The three import flags, P_IsNewImport, P_IsNewImportContract and
                // P_IsNewImportPlanning, are independent columns, and nothing here sets one when
                // another changes.
                _P_IsNewImport = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_IsNewImport");
                OnP_IsNewImportChanged();
            }
        }
        private bool _P_IsNewImport;
        partial void OnP_IsNewImportChanging(bool value);
        partial void OnP_IsNewImportChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> P_CalcEnd
        {
            get
            {
                return _P_CalcEnd;
            }
            set
            {
                OnP_CalcEndChanging(value);
                ReportPropertyChanging("P_CalcEnd");
                // The Calc values are plain stored columns. No code in this class computes them
                // from P_Start, P_End or the effort fields, so they change only when their setters
                // are called.
                _P_CalcEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcEnd");
                OnP_CalcEndChanged();
            }
        }
        private Nullable<global::System.DateTime> _P_CalcEnd;
        partial void OnP_CalcEndChanging(Nullable<global::System.DateTime> value);
        partial void OnP_CalcEndChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> P_CalcEffortDays
        {
            get
            {
                return _P_CalcEffortDays;
            }
            set
            {
                OnP_CalcEffortDaysChanging(value);
                ReportPropertyChanging("P_CalcEffortDays");
                // Days, hours and minutes are three separate nullable ints that this class never
                // normalizes or cross-checks. For example, 0 days, 30 hours and 90 minutes are
                // stored exactly as given, and any one of the three may be null while the others
                // hold numbers.
                _P_CalcEffortDays = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcEffortDays");
                OnP_CalcEffortDaysChanged();
            }
        }
        private Nullable<int> _P_CalcEffortDays;
        partial void OnP_CalcEffortDaysChanging(Nullable<int> value);
        partial void OnP_CalcEffortDaysChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> P_CalcEffortHours
        {
            get
            {
                return _P_CalcEffortHours;
            }
            set
            {
                OnP_CalcEffortHoursChanging(value);
                ReportPropertyChanging("P_CalcEffortHours");
                // The hours part of the same unnormalized triple; null here does not clear the
                // days or minutes values.
                _P_CalcEffortHours = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcEffortHours");
                OnP_CalcEffortHoursChanged();
            }
        }
        private Nullable<int> _P_CalcEffortHours;
        partial void OnP_CalcEffortHoursChanging(Nullable<int> value);
        partial void OnP_CalcEffortHoursChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> P_CalcEffortMinutes
        {
            get
            {
                return _P_CalcEffortMinutes;
            }
            set
            {
                OnP_CalcEffortMinutesChanging(value);
                ReportPropertyChanging("P_CalcEffortMinutes");
                // The minutes part of the triple; values of 60 or more are stored unchanged.
                _P_CalcEffortMinutes = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcEffortMinutes");
                OnP_CalcEffortMinutesChanged();
            }
        }
        private Nullable<int> _P_CalcEffortMinutes;
        partial void OnP_CalcEffortMinutesChanging(Nullable<int> value);
        partial void OnP_CalcEffortMinutesChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> P_CalcStart
        {
            get
            {
                return _P_CalcStart;
            }
            set
            {
                OnP_CalcStartChanging(value);
                ReportPropertyChanging("P_CalcStart");
                // Nullable, so null is accepted and reported; this class does not keep it in any
                // order relative to P_CalcEnd.
                _P_CalcStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcStart");
                OnP_CalcStartChanged();
            }
        }
        private Nullable<global::System.DateTime> _P_CalcStart;
        partial void OnP_CalcStartChanging(Nullable<global::System.DateTime> value);
        partial void OnP_CalcStartChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<long> P_ProjectType_ID
        {
            get
            {
                return _P_ProjectType_ID;
            }
            set
            {
                OnP_ProjectType_IDChanging(value);
                ReportPropertyChanging("P_ProjectType_ID");
                // A scalar id column. The tbl_ProjectTypeFilters navigation property further down
                // reaches its related row through the relationship manager, not through this
                // field.
                _P_ProjectType_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_ProjectType_ID");
                OnP_ProjectType_IDChanged();
            }
        }
        private Nullable<long> _P_ProjectType_ID;
        partial void OnP_ProjectType_IDChanging(Nullable<long> value);
        partial void OnP_ProjectType_IDChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<long> P_FK_ResponsibleHR_ID
        {
            get
            {
                return _P_FK_ResponsibleHR_ID;
            }
            set
            {
                OnP_FK_ResponsibleHR_IDChanging(value);
                ReportPropertyChanging("P_FK_ResponsibleHR_ID");
                // A scalar id column with the same relation to the tbl_HumanResources navigation
                // property: the navigation getter reads the relationship manager, not this value.
                _P_FK_ResponsibleHR_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_FK_ResponsibleHR_ID");
                OnP_FK_ResponsibleHR_IDChanged();
            }
        }
        private Nullable<long> _P_FK_ResponsibleHR_ID;
        partial void OnP_FK_ResponsibleHR_IDChanging(Nullable<long> value);
        partial void OnP_FK_ResponsibleHR_IDChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string P_Customer
        {
            get
            {
                return _P_Customer;
            }
            set
            {
                OnP_CustomerChanging(value);
                ReportPropertyChanging("P_Customer");
                // A nullable string, so null clears the customer without a ConstraintException,
                // unlike P_Name and P_ProjectNumber.
                _P_Customer = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("P_Customer");
                OnP_CustomerChanged();
            }
        }
        private string _P_Customer;
        partial void OnP_CustomerChanging(string value);
        partial void OnP_CustomerChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> P_ScheduledDeliveryDate
        {
            get
            {
                return _P_ScheduledDeliveryDate;
            }
            set
            {
                OnP_ScheduledDeliveryDateChanging(value);
                ReportPropertyChanging("P_ScheduledDeliveryDate");
                // A nullable date stored as given; no comparison with P_End or the Calc dates is
                // made.
                _P_ScheduledDeliveryDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_ScheduledDeliveryDate");
                OnP_ScheduledDeliveryDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _P_ScheduledDeliveryDate;
        partial void OnP_ScheduledDeliveryDateChanging(Nullable<global::System.DateTime> value);
        partial void OnP_ScheduledDeliveryDateChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> P_CalcPlanningStart
        {
            get
            {
                return _P_CalcPlanningStart;
            }
            set
            {
                OnP_CalcPlanningStartChanging(value);
                ReportPropertyChanging("P_CalcPlanningStart");
                // The planning start and end pair are independent nullable dates, and each write
                // is reported separately.
                _P_CalcPlanningStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcPlanningStart");
                OnP_CalcPlanningStartChanged();
            }
        }
        private Nullable<global::System.DateTime> _P_CalcPlanningStart;
        partial void OnP_CalcPlanningStartChanging(Nullable<global::System.DateTime> value);
        partial void OnP_CalcPlanningStartChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> P_CalcPlanningEnd
        {
            get
            {
                return _P_CalcPlanningEnd;
            }
            set
            {
                OnP_CalcPlanningEndChanging(value);
                ReportPropertyChanging("P_CalcPlanningEnd");
                _P_CalcPlanningEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcPlanningEnd");
                OnP_CalcPlanningEndChanged();
            }
        }
        private Nullable<global::System.DateTime> _P_CalcPlanningEnd;
        partial void OnP_CalcPlanningEndChanging(Nullable<global::System.DateTime> value);
        partial void OnP_CalcPlanningEndChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> P_CalcContractStart
        {
            get
            {
                return _P_CalcContractStart;
            }
            set
            {
                OnP_CalcContractStartChanging(value);
                ReportPropertyChanging("P_CalcContractStart");
                // The contract start and end pair follow the same rule: nullable, unordered by
                // this class, reported one at a time.
                _P_CalcContractStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcContractStart");
                OnP_CalcContractStartChanged();
            }
        }
        private Nullable<global::System.DateTime> _P_CalcContractStart;
        partial void OnP_CalcContractStartChanging(Nullable<global::System.DateTime> value);
        partial void OnP_CalcContractStartChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> P_CalcContractEnd
        {
            get
            {
                return _P_CalcContractEnd;
            }
            set
            {
                OnP_CalcContractEndChanging(value);
                ReportPropertyChanging("P_CalcContractEnd");
                _P_CalcContractEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcContractEnd");
                OnP_CalcContractEndChanged();
            }
        }
        private Nullable<global::System.DateTime> _P_CalcContractEnd;
        partial void OnP_CalcContractEndChanging(Nullable<global::System.DateTime> value);
        partial void OnP_CalcContractEndChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> P_CalcEffortPlanningDays
        {
            get
            {
                return _P_CalcEffortPlanningDays;
            }
            set
            {
                OnP_CalcEffortPlanningDaysChanging(value);
                ReportPropertyChanging("P_CalcEffortPlanningDays");
                // The planning effort triple mirrors the general effort triple: three nullable
                // ints stored exactly as given, with no carrying between days, hours and minutes.
                _P_CalcEffortPlanningDays = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcEffortPlanningDays");
                OnP_CalcEffortPlanningDaysChanged();
            }
        }
        private Nullable<int> _P_CalcEffortPlanningDays;
        partial void OnP_CalcEffortPlanningDaysChanging(Nullable<int> value);
        partial void OnP_CalcEffortPlanningDaysChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> P_CalcEffortPlanningHours
        {
            get
            {
                return _P_CalcEffortPlanningHours;
            }
            set
            {
                OnP_CalcEffortPlanningHoursChanging(value);
                ReportPropertyChanging("P_CalcEffortPlanningHours");
                _P_CalcEffortPlanningHours = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcEffortPlanningHours");
                OnP_CalcEffortPlanningHoursChanged();
            }
        }
        private Nullable<int> _P_CalcEffortPlanningHours;
        partial void OnP_CalcEffortPlanningHoursChanging(Nullable<int> value);
        partial void OnP_CalcEffortPlanningHoursChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> P_CalcEffortPlanningMinutes
        {
            get
            {
                return _P_CalcEffortPlanningMinutes;
            }
            set
            {
                OnP_CalcEffortPlanningMinutesChanging(value);
                ReportPropertyChanging("P_CalcEffortPlanningMinutes");
                _P_CalcEffortPlanningMinutes = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcEffortPlanningMinutes");
                OnP_CalcEffortPlanningMinutesChanged();
            }
        }
        private Nullable<int> _P_CalcEffortPlanningMinutes;
        partial void OnP_CalcEffortPlanningMinutesChanging(Nullable<int> value);
        partial void OnP_CalcEffortPlanningMinutesChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> P_CalcEffortContractDays
        {
            get
            {
                return _P_CalcEffortContractDays;
            }
            set
            {
                OnP_CalcEffortContractDaysChanging(value);
                ReportPropertyChanging("P_CalcEffortContractDays");
                // The contract effort triple is also stored exactly as given, with no
                // normalization.
                _P_CalcEffortContractDays = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcEffortContractDays");
                OnP_CalcEffortContractDaysChanged();
            }
        }
        private Nullable<int> _P_CalcEffortContractDays;
        partial void OnP_CalcEffortContractDaysChanging(Nullable<int> value);
        partial void OnP_CalcEffortContractDaysChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> P_CalcEffortContractHours
        {
            get
            {
                return _P_CalcEffortContractHours;
            }
            set
            {
                OnP_CalcEffortContractHoursChanging(value);
                ReportPropertyChanging("P_CalcEffortContractHours");
                _P_CalcEffortContractHours = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcEffortContractHours");
                OnP_CalcEffortContractHoursChanged();
            }
        }
        private Nullable<int> _P_CalcEffortContractHours;
        partial void OnP_CalcEffortContractHoursChanging(Nullable<int> value);
        partial void OnP_CalcEffortContractHoursChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> P_CalcEffortContractMinutes
        {
            get
            {
                return _P_CalcEffortContractMinutes;
            }
            set
            {
                OnP_CalcEffortContractMinutesChanging(value);
                ReportPropertyChanging("P_CalcEffortContractMinutes");
                _P_CalcEffortContractMinutes = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_CalcEffortContractMinutes");
                OnP_CalcEffortContractMinutesChanged();
            }
        }
        private Nullable<int> _P_CalcEffortContractMinutes;
        partial void OnP_CalcEffortContractMinutesChanging(Nullable<int> value);
        partial void OnP_CalcEffortContractMinutesChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool P_IsNewImportContract
        {
            get
            {
                return _P_IsNewImportContract;
            }
            set
            {
                OnP_IsNewImportContractChanging(value);
                ReportPropertyChanging("P_IsNewImportContract");
                // A non-nullable flag that the factory sets; a project created with new starts
                // with false.
                _P_IsNewImportContract = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_IsNewImportContract");
                OnP_IsNewImportContractChanged();
            }
        }
        private bool _P_IsNewImportContract;
        partial void OnP_IsNewImportContractChanging(bool value);
        partial void OnP_IsNewImportContractChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool P_IsNewImportPlanning
        {
            get
            {
                return _P_IsNewImportPlanning;
            }
            set
            {
                OnP_IsNewImportPlanningChanging(value);
                ReportPropertyChanging("P_IsNewImportPlanning");
                // Also non-nullable and set by the factory, with false as the default for a
                // project created with new.
                _P_IsNewImportPlanning = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_IsNewImportPlanning");
                OnP_IsNewImportPlanningChanged();
            }
        }
        private bool _P_IsNewImportPlanning;
        partial void OnP_IsNewImportPlanningChanging(bool value);
        partial void OnP_IsNewImportPlanningChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool P_IsVisible
        {
            get
            {
                return _P_IsVisible;
            }
            set
            {
                OnP_IsVisibleChanging(value);
                ReportPropertyChanging("P_IsVisible");
                // A non-nullable flag written by the factory; the plain C# default false applies
                // to a project created with new.
                _P_IsVisible = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_IsVisible");
                OnP_IsVisibleChanged();
            }
        }
        private bool _P_IsVisible;
        partial void OnP_IsVisibleChanging(bool value);
        partial void OnP_IsVisibleChanged();

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<long> P_ProjectNumderCasted
        {
            get
            {
                return _P_ProjectNumderCasted;
            }
            set
            {
                OnP_ProjectNumderCastedChanging(value);
                ReportPropertyChanging("P_ProjectNumderCasted");
                // A nullable long that is never filled in from P_ProjectNumber here, so it may be
                // null even when the project number string is set.
                _P_ProjectNumderCasted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("P_ProjectNumderCasted");
                OnP_ProjectNumderCastedChanged();
            }
        }
        private Nullable<long> _P_ProjectNumderCasted;
        partial void OnP_ProjectNumderCastedChanging(Nullable<long> value);
        partial void OnP_ProjectNumderCastedChanged();
        #endregion
        #region 导航属性

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [DataMember, EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_Sections_tbl_Project", "tbl_Sections")]
        [XmlIgnore]
        [SoapIgnore]
        public EntityCollection<tbl_Sections> tbl_Sections
        {
            get
            {
                // Each get asks the RelationshipManager for the collection on the
                // FK_tbl_Sections_tbl_Project association at the tbl_Sections end. The result
                // holds whatever related sections the context has loaded or added.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_Sections_tbl_Project", "tbl_Sections");
            }
            set
            {
                // A null value is ignored and the current collection stays. A non-null one is
                // passed to InitializeRelatedCollection, which lets a DataContract deserializer
                // wire in the collection it built.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_Sections_tbl_Project", "tbl_Sections", value);
                }
            }
        }

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [DataMember, EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectPredecessors_tbl_Project", "tbl_ProjectPredecessors")]
        [XmlIgnore]
        [SoapIgnore]
        public EntityCollection<tbl_ProjectPredecessors> tbl_ProjectPredecessors
        {
            get
            {
                // This is one of two collections of tbl_ProjectPredecessors rows; this one uses
                // the FK_tbl_ProjectPredecessors_tbl_Project association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ProjectPredecessors>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectPredecessors_tbl_Project", "tbl_ProjectPredecessors");
            }
            set
            {
                // Same rule as the sections setter: null is ignored, and anything else initializes
                // the related collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ProjectPredecessors>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectPredecessors_tbl_Project", "tbl_ProjectPredecessors", value);
                }
            }
        }

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [DataMember, EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectPredecessors_tbl_Project1", "tbl_ProjectPredecessors")]
        [XmlIgnore]
        [SoapIgnore]
        public EntityCollection<tbl_ProjectPredecessors> tbl_ProjectSuccessors
        {
            get
            {
                // This uses the second association, FK_tbl_ProjectPredecessors_tbl_Project1, which
                // has the same tbl_ProjectPredecessors role name. The association name alone keeps
                // this collection apart from tbl_ProjectPredecessors, so both strings must match
                // the model exactly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ProjectPredecessors>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectPredecessors_tbl_Project1", "tbl_ProjectPredecessors");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ProjectPredecessors>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectPredecessors_tbl_Project1", "tbl_ProjectPredecessors", value);
                }
            }
        }

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [DataMember, EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_Project_tbl_HumanResources", "tbl_HumanResources")]
        [XmlIgnore]
        [SoapIgnore]
        public tbl_HumanResources tbl_HumanResources
        {
            get
            {
                // Returns the related human resource through the reference's Value, which is null
                // when no related entity is present in the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_Project_tbl_HumanResources", "tbl_HumanResources").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_Project_tbl_HumanResources", "tbl_HumanResources").Value = value;
            }
        }

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [DataMember]
        [Browsable(false)]
        public EntityReference<tbl_HumanResources> tbl_HumanResourcesReference
        {
            get
            {
                // Exposes the EntityReference itself so callers can check IsLoaded or call Load.
                // Browsable(false) keeps it out of designers and property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_Project_tbl_HumanResources", "tbl_HumanResources");
            }
            set
            {
                // A null value is ignored; a non-null reference is wired in through
                // InitializeRelatedReference, as happens when the object is deserialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_Project_tbl_HumanResources", "tbl_HumanResources", value);
                }
            }
        }

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [DataMember, EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_Project_tbl_ProjectTypeFilters", "tbl_ProjectTypeFilters")]
        [XmlIgnore]
        [SoapIgnore]
        public tbl_ProjectTypeFilters tbl_ProjectTypeFilters
        {
            get
            {
                // Like tbl_HumanResources, this returns the Value of the reference on
                // FK_tbl_Project_tbl_ProjectTypeFilters, or null when no related filter is
                // present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ProjectTypeFilters>("NorlaRixResourceTimePlannerModel.FK_tbl_Project_tbl_ProjectTypeFilters", "tbl_ProjectTypeFilters").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ProjectTypeFilters>("NorlaRixResourceTimePlannerModel.FK_tbl_Project_tbl_ProjectTypeFilters", "tbl_ProjectTypeFilters").Value = value;
            }
        }

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [DataMember]
        [Browsable(false)]
        public EntityReference<tbl_ProjectTypeFilters> tbl_ProjectTypeFiltersReference
        {
            get
            {
                // Gives access to the underlying EntityReference for IsLoaded and Load, and is
                // hidden from designers by Browsable(false).
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ProjectTypeFilters>("NorlaRixResourceTimePlannerModel.FK_tbl_Project_tbl_ProjectTypeFilters", "tbl_ProjectTypeFilters");
            }
            set
            {
                // Null is ignored here too, so the existing reference object stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_ProjectTypeFilters>("NorlaRixResourceTimePlannerModel.FK_tbl_Project_tbl_ProjectTypeFilters", "tbl_ProjectTypeFilters", value);
                }
            }
        }

        /// <summary>
        /// 没有可用于此属性的元数据文档。
        /// </summary>
        [DataMember, EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectNotes_tbl_Project", "tbl_ProjectNotes")]
        [XmlIgnore]
        [SoapIgnore]
        public EntityCollection<tbl_ProjectNotes> tbl_ProjectNotes
        {
            get
            {
                // Notes are reached through the FK_tbl_ProjectNotes_tbl_Project association and,
                // like the other collections, are fetched from the RelationshipManager on every
                // get.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ProjectNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_Project", "tbl_ProjectNotes");
            }
            set
            {
                // Same null rule as the other collection setters: only a non-null collection is
                // handed to InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ProjectNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_Project", "tbl_ProjectNotes", value);
                }
            }
        }

        #endregion
    }
}
