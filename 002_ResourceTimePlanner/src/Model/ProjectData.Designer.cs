[assembly: global::System.Data.Objects.DataClasses.EdmSchemaAttribute()]
#region EDM Relationship Metadata

[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_AppSettings_tbl_Shifts", "tbl_Shifts", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_Shifts), "tbl_AppSettings", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_AppSettings), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ArticleResources_tbl_ArticleGroups", "tbl_ArticleGroups", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_ArticleGroups), "tbl_ArticleResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ArticleResources), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ArticleTaskAssoc_tbl_ArticleResources", "tbl_ArticleResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_ArticleResources), "tbl_ArticleTaskAssoc", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ArticleTaskAssoc), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ArticleTaskAssoc_tbl_Task", "tbl_Task", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Task), "tbl_ArticleTaskAssoc", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ArticleTaskAssoc), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_EmployeeAbsences_tbl_HumanResources", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_EmployeeAbsences", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_EmployeeAbsences), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_HumanTaskAssoc_tbl_HumanResources", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_HumanTaskAssoc", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_HumanTaskAssoc), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_HumanTaskAssoc_tbl_Task", "tbl_Task", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Task), "tbl_HumanTaskAssoc", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_HumanTaskAssoc), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_MachineMaintenances_tbl_MachineResources", "tbl_MachineResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_MachineResources), "tbl_MachineMaintenances", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_MachineMaintenances), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_MachineTaskAssoc_tbl_MachineResources", "tbl_MachineResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_MachineResources), "tbl_MachineTaskAssoc", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_MachineTaskAssoc), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_MachineTaskAssoc_tbl_Task", "tbl_Task", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Task), "tbl_MachineTaskAssoc", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_MachineTaskAssoc), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Overtimes_tbl_Departments", "tbl_Departments", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Departments), "tbl_Overtimes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_Overtimes), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Overtimes_tbl_HumanResources", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_Overtimes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_Overtimes), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectNotes_tbl_HumanResources", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_ProjectNotes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ProjectNotes), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectNotes_tbl_HumanResources1", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_ProjectNotes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ProjectNotes), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectNotes_tbl_Project", "tbl_Project", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Project), "tbl_ProjectNotes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ProjectNotes), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectPredecessors_tbl_Project", "tbl_Project", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Project), "tbl_ProjectPredecessors", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ProjectPredecessors), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectPredecessors_tbl_Project1", "tbl_Project", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Project), "tbl_ProjectPredecessors", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ProjectPredecessors), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Project_tbl_HumanResources", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_Project", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_Project), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Project_tbl_ProjectTypeFilters", "tbl_ProjectTypeFilters", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_ProjectTypeFilters), "tbl_Project", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_Project), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_SectionNotes_tbl_HumanResources", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_SectionNotes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_SectionNotes), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_SectionNotes_tbl_HumanResources1", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_SectionNotes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_SectionNotes), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_SectionNotes_tbl_Sections", "tbl_Sections", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Sections), "tbl_SectionNotes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_SectionNotes), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Sections_tbl_Project", "tbl_Project", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Project), "tbl_Sections", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_Sections), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Sections_tbl_Sections", "tbl_Sections", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_Sections), "tbl_Sections1", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_Sections), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftAssignmentsExceptions_tbl_ShiftAssignments", "tbl_ShiftAssignments", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_ShiftAssignments), "tbl_ShiftAssignmentsExceptions", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ShiftAssignmentsExceptions), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftAssignments_tbl_Departments", "tbl_Departments", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Departments), "tbl_ShiftAssignments", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ShiftAssignments), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftAssignments_tbl_HumanResources", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_ShiftAssignments", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ShiftAssignments), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftAssignments_tbl_Shifts", "tbl_Shifts", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Shifts), "tbl_ShiftAssignments", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ShiftAssignments), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftDays_tbl_Shifts", "tbl_Shifts", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Shifts), "tbl_ShiftDays", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ShiftDays), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftScopes_tbl_ShiftDays", "tbl_ShiftDays", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_ShiftDays), "tbl_ShiftScopes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_ShiftScopes), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskBreaks_tbl_Task", "tbl_Task", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Task), "tbl_TaskBreaks", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_TaskBreaks), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskDepartmentMapping_tbl_Departments", "tbl_Departments", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Departments), "tbl_TaskDepartmentMapping", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_TaskDepartmentMapping), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskNotes_tbl_HumanResources", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_TaskNotes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_TaskNotes), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskNotes_tbl_HumanResources1", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_TaskNotes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_TaskNotes), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskNotes_tbl_Task", "tbl_Task", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Task), "tbl_TaskNotes", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_TaskNotes), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskParents_tbl_Task", "tbl_Task", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Task), "tbl_TaskParents", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_TaskParents), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskParents_tbl_Task1", "tbl_Task", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Task), "tbl_TaskParents", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_TaskParents), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskTimeBooking_tbl_HumanResources", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_TaskTimeBooking", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_TaskTimeBooking), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskTimeBooking_tbl_Task", "tbl_Task", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Task), "tbl_TaskTimeBooking", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_TaskTimeBooking), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Task_tbl_Sections", "tbl_Sections", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_Sections), "tbl_Task", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_Task), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Task_tbl_Shifts", "tbl_Shifts", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_Shifts), "tbl_Task", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_Task), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Task_tbl_Task", "tbl_Task", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_Task), "tbl_Task1", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_Task), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_UserLog_tbl_HumanResources", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_UserLog", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_UserLog), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_UserMapping_tbl_HumanResources", "tbl_HumanResources", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_HumanResources), "tbl_UserMapping", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_UserMapping), true)]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_UserMapping_tbl_UserGroups", "tbl_UserGroups", global::System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(ResourceTimePlanner.Model.tbl_UserGroups), "tbl_UserMapping", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(ResourceTimePlanner.Model.tbl_UserMapping), true)]

#endregion
namespace ResourceTimePlanner.Model {
    #region Contexts
    
    public class NorlaRixResourceTimePlannerEntities : global::System.Data.Objects.ObjectContext {
	
	    private global::System.Data.Objects.ObjectSet<tbl_HumanResources> _tbl_HumanResources;
        private global::System.Data.Objects.ObjectSet<tbl_Project> _tbl_Project;
        private global::System.Data.Objects.ObjectSet<tbl_Sections> _tbl_Sections;
        private global::System.Data.Objects.ObjectSet<tbl_Task> _tbl_Task;
        private global::System.Data.Objects.ObjectSet<tbl_HumanTaskAssoc> _tbl_HumanTaskAssoc;
        private global::System.Data.Objects.ObjectSet<tbl_Departments> _tbl_Departments;
        private global::System.Data.Objects.ObjectSet<tbl_MachineResources> _tbl_MachineResources;
        private global::System.Data.Objects.ObjectSet<tbl_MachineTaskAssoc> _tbl_MachineTaskAssoc;
        private global::System.Data.Objects.ObjectSet<tbl_ShiftAssignments> _tbl_ShiftAssignments;
        private global::System.Data.Objects.ObjectSet<tbl_Shifts> _tbl_Shifts;
        private global::System.Data.Objects.ObjectSet<tbl_TaskParents> _tbl_TaskParents;
        private global::System.Data.Objects.ObjectSet<tbl_ShiftDays> _tbl_ShiftDays;
        private global::System.Data.Objects.ObjectSet<tbl_ShiftScopes> _tbl_ShiftScopes;
        private global::System.Data.Objects.ObjectSet<tbl_ShiftAssignmentsExceptions> _tbl_ShiftAssignmentsExceptions;
        private global::System.Data.Objects.ObjectSet<tbl_ArticleResources> _tbl_ArticleResources;
        private global::System.Data.Objects.ObjectSet<tbl_ArticleTaskAssoc> _tbl_ArticleTaskAssoc;
        private global::System.Data.Objects.ObjectSet<tbl_ArticleGroups> _tbl_ArticleGroups;
        private global::System.Data.Objects.ObjectSet<tbl_AppSettings> _tbl_AppSettings;
        private global::System.Data.Objects.ObjectSet<tbl_ProjectPredecessors> _tbl_ProjectPredecessors;
        private global::System.Data.Objects.ObjectSet<tbl_TaskDepartmentMapping> _tbl_TaskDepartmentMapping;
        private global::System.Data.Objects.ObjectSet<tbl_TaskNotes> _tbl_TaskNotes;
        private global::System.Data.Objects.ObjectSet<tbl_ProjectTypeFilters> _tbl_ProjectTypeFilters;
        private global::System.Data.Objects.ObjectSet<tbl_UserGroups> _tbl_UserGroups;
        private global::System.Data.Objects.ObjectSet<tbl_UserMapping> _tbl_UserMapping;
        private global::System.Data.Objects.ObjectSet<tbl_TaskBreaks> _tbl_TaskBreaks;
        private global::System.Data.Objects.ObjectSet<tbl_Holidays> _tbl_Holidays;
        
        #region Constructors
        /// <summary>
        /// Initialize a new NorlaRixResourceTimePlannerEntities object.
        /// </summary>
        public NorlaRixResourceTimePlannerEntities() : 
                base("name=NorlaRixResourceTimePlannerEntities", "NorlaRixResourceTimePlannerEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// Initialize a new NorlaRixResourceTimePlannerEntities object using the given connection string.
        /// </summary>
        public NorlaRixResourceTimePlannerEntities(string connectionString) : 
                base(connectionString, "NorlaRixResourceTimePlannerEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// Initialize a new NorlaRixResourceTimePlannerEntities object using an existing EntityConnection.
        /// </summary>
        public NorlaRixResourceTimePlannerEntities(global::System.Data.EntityClient.EntityConnection connection) : 
                base(connection, "NorlaRixResourceTimePlannerEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        #endregion
	
  		#region ObjectSet Properties
        public global::System.Data.Objects.ObjectSet<tbl_HumanResources> tbl_HumanResources 
        {
            get
            {
                if ((_tbl_HumanResources == null))
                {
                    _tbl_HumanResources = base.CreateObjectSet<tbl_HumanResources>("tbl_HumanResources");
                }
                return _tbl_HumanResources;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_Project> tbl_Project 
        {
            get
            {
                if ((_tbl_Project == null))
                {
                    _tbl_Project  = base.CreateObjectSet<tbl_Project>("tbl_Project");
                }
                return _tbl_Project;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_Sections> tbl_Sections 
        {
            get
            {
                if ((_tbl_Sections == null))
                {
                    _tbl_Sections = base.CreateObjectSet<tbl_Sections>("tbl_Sections");
                }
                return _tbl_Sections;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_Task> tbl_Task 
        {
            get
            {
                if ((_tbl_Task == null))
                {
                    _tbl_Task = base.CreateObjectSet<tbl_Task>("tbl_Task");
                }
                return _tbl_Task;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_HumanTaskAssoc> tbl_HumanTaskAssoc
        {
            get
            {
                if ((_tbl_HumanTaskAssoc == null))
                {
                    _tbl_HumanTaskAssoc = base.CreateObjectSet<tbl_HumanTaskAssoc>("tbl_HumanTaskAssoc");
                }
                return _tbl_HumanTaskAssoc;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_Departments> tbl_Departments 
        {
            get
            {
                if ((_tbl_Departments == null))
                {
                    _tbl_Departments = base.CreateObjectSet<tbl_Departments>("tbl_Departments");
                }
                return _tbl_Departments;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_MachineResources> tbl_MachineResources 
        {
            get
            {
                if ((_tbl_MachineResources == null))
                {
                    _tbl_MachineResources = base.CreateObjectSet<tbl_MachineResources>("tbl_MachineResources");
                }
                return _tbl_MachineResources;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_MachineTaskAssoc> tbl_MachineTaskAssoc 
        {
            get
            {
                if ((_tbl_MachineTaskAssoc == null))
                {
                    _tbl_MachineTaskAssoc = base.CreateObjectSet<tbl_MachineTaskAssoc>("tbl_MachineTaskAssoc");
                }
                return _tbl_MachineTaskAssoc;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_ShiftAssignments> tbl_ShiftAssignments 
        {
            get
            {
                if ((_tbl_ShiftAssignments == null))
                {
                    _tbl_ShiftAssignments = base.CreateObjectSet<tbl_ShiftAssignments>("tbl_ShiftAssignments");
                }
                return _tbl_ShiftAssignments;
            }
        }
        public global::System.Data.Objects.ObjectSet<tbl_Shifts> tbl_Shifts
        {
            get
            {
                if ((_tbl_Shifts == null))
                {
                    _tbl_Shifts = base.CreateObjectSet<tbl_Shifts>("tbl_Shifts");
                }
                return _tbl_Shifts;
            }
        }
        public global::System.Data.Objects.ObjectSet<tbl_TaskParents> tbl_TaskParents
        {
            get
            {
                if ((_tbl_TaskParents == null))
                {
                    _tbl_TaskParents = base.CreateObjectSet<tbl_TaskParents>("tbl_TaskParents");
                }
                return _tbl_TaskParents;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_ShiftDays> tbl_ShiftDays 
        {
            get
            {
                if ((_tbl_ShiftDays == null))
                {
                    _tbl_ShiftDays = base.CreateObjectSet<tbl_ShiftDays>("tbl_ShiftDays");
                }
                return _tbl_ShiftDays;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_ShiftScopes> tbl_ShiftScopes
        {
            get
            {
                if ((_tbl_ShiftScopes == null))
                {
                    _tbl_ShiftScopes = base.CreateObjectSet<tbl_ShiftScopes>("tbl_ShiftScopes");
                }
                return _tbl_ShiftScopes;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_ShiftAssignmentsExceptions> tbl_ShiftAssignmentsExceptions
        {
            get
            {
                if ((_tbl_ShiftAssignmentsExceptions == null))
                {
                    _tbl_ShiftAssignmentsExceptions = base.CreateObjectSet<tbl_ShiftAssignmentsExceptions>("tbl_ShiftAssignmentsExceptions");
                }
                return _tbl_ShiftAssignmentsExceptions;
            }
        }
        /// <summary>
        /// Get the tbl_ArticleResources
        /// </summary>
        public global::System.Data.Objects.ObjectSet<tbl_ArticleResources> tbl_ArticleResources
        {
            get
            {
                if ((this._tbl_ArticleResources == null))
                {
                    this._tbl_ArticleResources = base.CreateObjectSet<tbl_ArticleResources>("tbl_ArticleResources");
                }
                return this._tbl_ArticleResources;
            }
        }

        /// <summary>
        /// Get the tbl_ArticleTaskAssoc
        /// </summary>
        public global::System.Data.Objects.ObjectSet<tbl_ArticleTaskAssoc> tbl_ArticleTaskAssoc
        {
            get
            {
                if ((this._tbl_ArticleTaskAssoc == null))
                {
                    this._tbl_ArticleTaskAssoc = base.CreateObjectSet<tbl_ArticleTaskAssoc>("tbl_ArticleTaskAssoc");
                }
                return this._tbl_ArticleTaskAssoc;
            }
        }

        /// <summary>
        /// Get the tbl_ArticleGroups
        /// </summary>
        public global::System.Data.Objects.ObjectSet<tbl_ArticleGroups> tbl_ArticleGroups
        {
            get
            {
                if ((this._tbl_ArticleGroups == null))
                {
                    this._tbl_ArticleGroups = base.CreateObjectSet<tbl_ArticleGroups>("tbl_ArticleGroups");
                }
                return this._tbl_ArticleGroups;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_AppSettings> tbl_AppSettings 
        {
            get
            {
                if ((_tbl_AppSettings == null))
                {
                    _tbl_AppSettings = base.CreateObjectSet<tbl_AppSettings>("tbl_AppSettings");
                }
                return _tbl_AppSettings;
            }
        }
        
        public global::System.Data.Objects.ObjectSet<tbl_ProjectPredecessors> tbl_ProjectPredecessors
        {
            get
            {
                if ((_tbl_ProjectPredecessors == null))
                {
                    _tbl_ProjectPredecessors = base.CreateObjectSet<tbl_ProjectPredecessors>("tbl_ProjectPredecessors");
                }
                return _tbl_ProjectPredecessors;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_TaskDepartmentMapping> tbl_TaskDepartmentMapping 
        {
            get
            {
                if ((_tbl_TaskDepartmentMapping == null))
                {
                    _tbl_TaskDepartmentMapping = base.CreateObjectSet<tbl_TaskDepartmentMapping>("tbl_TaskDepartmentMapping");
                }
                return _tbl_TaskDepartmentMapping;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_TaskNotes> tbl_TaskNotes 
        {
            get
            {
                if ((_tbl_TaskNotes == null))
                {
                    _tbl_TaskNotes = base.CreateObjectSet<tbl_TaskNotes>("tbl_TaskNotes");
                }
                return _tbl_TaskNotes;
            }
        }
        public global::System.Data.Objects.ObjectSet<tbl_ProjectTypeFilters> tbl_ProjectTypeFilters
        {
            get
            {
                if ((_tbl_ProjectTypeFilters == null))
                {
                    _tbl_ProjectTypeFilters = base.CreateObjectSet<tbl_ProjectTypeFilters>("tbl_ProjectTypeFilters");
                }
                return _tbl_ProjectTypeFilters;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_UserGroups> tbl_UserGroups
        {
            get
            {
                if ((_tbl_UserGroups == null))
                {
                    _tbl_UserGroups = base.CreateObjectSet<tbl_UserGroups>("tbl_UserGroups");
                }
                return _tbl_UserGroups;
            }
        }

        public global::System.Data.Objects.ObjectSet<tbl_UserMapping> tbl_UserMapping
        {
            get
            {
                if ((_tbl_UserMapping == null))
                {
                    _tbl_UserMapping = base.CreateObjectSet<tbl_UserMapping>("tbl_UserMapping");
                }
                return _tbl_UserMapping;
            }
        }
        
        public global::System.Data.Objects.ObjectSet<tbl_TaskBreaks> tbl_TaskBreaks
        {
            get
            {
                if ((_tbl_TaskBreaks == null))
                {
                    _tbl_TaskBreaks = base.CreateObjectSet<tbl_TaskBreaks>("tbl_TaskBreaks");
                }
                return _tbl_TaskBreaks;
            }
        }
        
        public global::System.Data.Objects.ObjectSet<tbl_Holidays> tbl_Holidays
        {
            get
            {
                if ((_tbl_Holidays == null))
                {
                    _tbl_Holidays = base.CreateObjectSet<tbl_Holidays>("tbl_Holidays");
                }
                return _tbl_Holidays;
            }
        }

        private global::System.Data.Objects.ObjectSet<tbl_ProjectNotes> _tbl_ProjectNotes;
        public global::System.Data.Objects.ObjectSet<tbl_ProjectNotes> tbl_ProjectNotes
        {
            get
            {
                if ((_tbl_ProjectNotes == null))
                {
                    _tbl_ProjectNotes = base.CreateObjectSet<tbl_ProjectNotes>("tbl_ProjectNotes");
                }
                return _tbl_ProjectNotes;
            }
        }

        private global::System.Data.Objects.ObjectSet<tbl_SectionNotes> _tbl_SectionNotes;
        public global::System.Data.Objects.ObjectSet<tbl_SectionNotes> tbl_SectionNotes
        {
            get
            {
                if ((_tbl_SectionNotes == null))
                {
                    _tbl_SectionNotes = base.CreateObjectSet<tbl_SectionNotes>("tbl_SectionNotes");
                }
                return _tbl_SectionNotes;
            }
        }

        private global::System.Data.Objects.ObjectSet<tbl_EmployeeAbsences> _tbl_EmployeeAbsences;
        public global::System.Data.Objects.ObjectSet<tbl_EmployeeAbsences> tbl_EmployeeAbsences
        {
            get
            {
                if ((_tbl_EmployeeAbsences == null))
                {
                    _tbl_EmployeeAbsences = base.CreateObjectSet<tbl_EmployeeAbsences>("tbl_EmployeeAbsences");
                }
                return _tbl_EmployeeAbsences;
            }
        }

        private global::System.Data.Objects.ObjectSet<tbl_TaskTimeBooking> _tbl_TaskTimeBooking;
        public global::System.Data.Objects.ObjectSet<tbl_TaskTimeBooking> tbl_TaskTimeBooking
        {
            get
            {
                if ((_tbl_TaskTimeBooking == null))
                {
                    _tbl_TaskTimeBooking = base.CreateObjectSet<tbl_TaskTimeBooking>("tbl_TaskTimeBooking");
                }
                return _tbl_TaskTimeBooking;
            }
        }

        private global::System.Data.Objects.ObjectSet<tbl_UserLog> _tbl_UserLog;
        public global::System.Data.Objects.ObjectSet<tbl_UserLog> tbl_UserLog
        {
            get
            {
                if ((_tbl_UserLog == null))
                {
                    _tbl_UserLog = base.CreateObjectSet<tbl_UserLog>("tbl_UserLog");
                }
                return _tbl_UserLog;
            }
        }

        private global::System.Data.Objects.ObjectSet<tbl_Overtimes> _tbl_Overtimes;
        public global::System.Data.Objects.ObjectSet<tbl_Overtimes> tbl_Overtimes
        {
            get
            {
                if ((_tbl_Overtimes == null))
                {
                    _tbl_Overtimes = base.CreateObjectSet<tbl_Overtimes>("tbl_Overtimes");
                }
                return _tbl_Overtimes;
            }
        }

        private global::System.Data.Objects.ObjectSet<tbl_MachineMaintenances> _tbl_MachineMaintenances;
        public global::System.Data.Objects.ObjectSet<tbl_MachineMaintenances> tbl_MachineMaintenances
        {
            get
            {
                if ((_tbl_MachineMaintenances == null))
                {
                    _tbl_MachineMaintenances = base.CreateObjectSet<tbl_MachineMaintenances>("tbl_MachineMaintenances");
                }
                return _tbl_MachineMaintenances;
            }
        }

        #endregion
	
		#region AddTo Methods

        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_HumanResources EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_HumanResources(tbl_HumanResources tbl_HumanResources) {
            base.AddObject("tbl_HumanResources", tbl_HumanResources);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_Project EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_Project(tbl_Project tbl_Project) {
            base.AddObject("tbl_Project", tbl_Project);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_Sections EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_Sections(tbl_Sections tbl_Sections) {
            base.AddObject("tbl_Sections", tbl_Sections);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_Task EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_Task(tbl_Task tbl_Task) {
            base.AddObject("tbl_Task", tbl_Task);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_HumanTaskAssoc EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_HumanTaskAssoc(tbl_HumanTaskAssoc tbl_HumanTaskAssoc) {
            base.AddObject("tbl_HumanTaskAssoc", tbl_HumanTaskAssoc);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_Departments EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_Departments(tbl_Departments tbl_Departments) {
            base.AddObject("tbl_Departments", tbl_Departments);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_MachineResources EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_MachineResources(tbl_MachineResources tbl_MachineResources) {
            base.AddObject("tbl_MachineResources", tbl_MachineResources);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_MachineTaskAssoc EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_MachineTaskAssoc(tbl_MachineTaskAssoc tbl_MachineTaskAssoc) {
            base.AddObject("tbl_MachineTaskAssoc", tbl_MachineTaskAssoc);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_ShiftAssignments EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_ShiftAssignments(tbl_ShiftAssignments tbl_ShiftAssignments) {
            base.AddObject("tbl_ShiftAssignments", tbl_ShiftAssignments);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_Shifts EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_Shifts(tbl_Shifts tbl_Shifts) {
            base.AddObject("tbl_Shifts", tbl_Shifts);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_TaskParents EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_TaskParents(tbl_TaskParents tbl_TaskParents)
        {
            base.AddObject("tbl_TaskParents", tbl_TaskParents);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_ShiftDays EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_ShiftDays(tbl_ShiftDays tbl_ShiftDays) {
            base.AddObject("tbl_ShiftDays", tbl_ShiftDays);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_ShiftScopes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_ShiftScopes(tbl_ShiftScopes tbl_ShiftScopes)
        {
            base.AddObject("tbl_ShiftScopes", tbl_ShiftScopes);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_ShiftAssignmentsExceptions EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_ShiftAssignmentsExceptions(tbl_ShiftAssignmentsExceptions tbl_ShiftAssignmentsExceptions)
        {
            base.AddObject("tbl_ShiftAssignmentsExceptions", tbl_ShiftAssignmentsExceptions);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_ArticleResources EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_ArticleResources(tbl_ArticleResources tbl_ArticleResources)
        {
            base.AddObject("tbl_ArticleResources", tbl_ArticleResources);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_ArticleTaskAssoc EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_ArticleTaskAssoc(tbl_ArticleTaskAssoc tbl_ArticleTaskAssoc)
        {
            base.AddObject("tbl_ArticleTaskAssoc", tbl_ArticleTaskAssoc);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_ArticleGroups EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_ArticleGroups(tbl_ArticleGroups tbl_ArticleGroups)
        {
            base.AddObject("tbl_ArticleGroups", tbl_ArticleGroups);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_AppSettings EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_AppSettings(tbl_AppSettings tbl_AppSettings)
        {
            base.AddObject("tbl_AppSettings", tbl_AppSettings);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_ProjectPredecessors EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_ProjectPredecessors(tbl_ProjectPredecessors tbl_ProjectPredecessors)
        {
            base.AddObject("tbl_ProjectPredecessors", tbl_ProjectPredecessors);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_TaskDepartmentMapping EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_TaskDepartmentMapping(tbl_TaskDepartmentMapping tbl_TaskDepartmentMapping)
        {
            base.AddObject("tbl_TaskDepartmentMapping", tbl_TaskDepartmentMapping);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_TaskNotes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_TaskNotes(tbl_TaskNotes tbl_TaskNotes)
        {
            base.AddObject("tbl_TaskNotes", tbl_TaskNotes);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_ProjectTypeFilters EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_ProjectTypeFilters(tbl_ProjectTypeFilters tbl_ProjectTypeFilters)
        {
            base.AddObject("tbl_ProjectTypeFilters", tbl_ProjectTypeFilters);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_UserGroups EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_UserGroups(tbl_UserGroups tbl_UserGroups)
        {
            base.AddObject("tbl_UserGroups", tbl_UserGroups);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_UserMapping EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_UserMapping(tbl_UserMapping tbl_UserMapping)
        {
            base.AddObject("tbl_UserMapping", tbl_UserMapping);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_TaskBreaks EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_TaskBreaks(tbl_TaskBreaks tbl_TaskBreaks)
        {
            base.AddObject("tbl_TaskBreaks", tbl_TaskBreaks);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_Holidays EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_Holidays(tbl_Holidays tbl_Holidays)
        {
            base.AddObject("tbl_Holidays", tbl_Holidays);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_ProjectNotes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_ProjectNotes(tbl_ProjectNotes tbl_ProjectNotes) {
        	base.AddObject("tbl_ProjectNotes", tbl_ProjectNotes);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_SectionNotes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_SectionNotes(tbl_SectionNotes tbl_SectionNotes) {
        	base.AddObject("tbl_SectionNotes", tbl_SectionNotes);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_EmployeeAbsences EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_EmployeeAbsences(tbl_EmployeeAbsences tbl_EmployeeAbsences) {
        	base.AddObject("tbl_EmployeeAbsences", tbl_EmployeeAbsences);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_TaskTimeBooking EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_TaskTimeBooking(tbl_TaskTimeBooking tbl_TaskTimeBooking) {
        	base.AddObject("tbl_TaskTimeBooking", tbl_TaskTimeBooking);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_UserLog EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_UserLog(tbl_UserLog tbl_UserLog) {
        	base.AddObject("tbl_UserLog", tbl_UserLog);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_Overtimes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_Overtimes(tbl_Overtimes tbl_Overtimes) {
        	base.AddObject("tbl_Overtimes", tbl_Overtimes);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tbl_MachineMaintenances EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotbl_MachineMaintenances(tbl_MachineMaintenances tbl_MachineMaintenances) {
        	base.AddObject("tbl_MachineMaintenances", tbl_MachineMaintenances);
        }

        #endregion
    }
    

    #endregion
    
    #region Entities
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_AppSettings")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class tbl_AppSettings : global::System.Data.Objects.DataClasses.EntityObject {
		#region Factory Method

	    /// <summary>
	    /// Create a new tbl_AppSettings object.
	    /// </summary>
	    /// <param name="aS_ID">Initial value of the AS_ID property.</param>
	    public static tbl_AppSettings Createtbl_AppSettings(long aS_ID) {
            return new tbl_AppSettings {
                AS_ID = aS_ID
            };
        }

        #endregion
        #region Primitive Properties
        private long _AS_ID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public long AS_ID {
            get {
                return _AS_ID;
            }
            set {
                if (_AS_ID != value) {
                    ReportPropertyChanging("AS_ID");
                    _AS_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("AS_ID");
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<long> AS_FK_Def_SH_ID
        {
            get
            {
                return _AS_FK_Def_SH_ID;
            }
            set
            {
                ReportPropertyChanging("AS_FK_Def_SH_ID");
                _AS_FK_Def_SH_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AS_FK_Def_SH_ID");
            }
        }
        private global::System.Nullable<long> _AS_FK_Def_SH_ID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AS_LicenserName {
            get {
                return _AS_LicenserName;
            }
            set {
                ReportPropertyChanging("AS_LicenserName");
                _AS_LicenserName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AS_LicenserName");
            }
        }
        private string _AS_LicenserName;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AS_HolidayAppointmentsColor {
            get
            {
                return _AS_HolidayAppointmentsColor;
            }
            set
            {
                ReportPropertyChanging("AS_HolidayAppointmentsColor");
                _AS_HolidayAppointmentsColor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AS_HolidayAppointmentsColor");
            }
        }
        private string _AS_HolidayAppointmentsColor;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AS_TraningAppointmentColor {
            get
            {
                return _AS_TraningAppointmentColor;
            }
            set
            {
                ReportPropertyChanging("AS_TraningAppointmentColor");
                _AS_TraningAppointmentColor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AS_TraningAppointmentColor");
            }
        }
        private string _AS_TraningAppointmentColor;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AS_IllnessAppointmentColor {
            get
            {
                return _AS_IllnessAppointmentColor;
            }
            set
            {
                ReportPropertyChanging("AS_IllnessAppointmentColor");
                _AS_IllnessAppointmentColor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AS_IllnessAppointmentColor");
            }
        }
        private string _AS_IllnessAppointmentColor;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AS_RestColor
        {
            get
            {
                return _AS_RestColor;
            }
            set
            {
                ReportPropertyChanging("AS_RestColor");
                _AS_RestColor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AS_RestColor");
            }
        }
        private string _AS_RestColor;

        #endregion

        
        #region Navigation Properties
    
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_AppSettings_tbl_Shifts", "tbl_Shifts")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public tbl_Shifts tbl_Shifts
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_AppSettings_tbl_Shifts", "tbl_Shifts").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_AppSettings_tbl_Shifts", "tbl_Shifts").Value = value;
            }
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<tbl_Shifts> tbl_ShiftsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_AppSettings_tbl_Shifts", "tbl_Shifts");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_AppSettings_tbl_Shifts", "tbl_Shifts", value);
                }
            }
        }

        #endregion

    }
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_ArticleGroups")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
     public class tbl_ArticleGroups : global::System.Data.Objects.DataClasses.EntityObject
     {
        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_ArticleGroups object.
        /// </summary>
        /// <param name="aG_ID">Initial value of the AG_ID property.</param>
        /// <param name="aG_Name">Initial value of the AG_Name property.</param>
        /// <param name="aG_Code">Initial value of the AG_Code property.</param>
        public static tbl_ArticleGroups Createtbl_ArticleGroups(long aG_ID, global::System.String aG_Name, global::System.String aG_Code)
        {
            tbl_ArticleGroups tbl_ArticleGroups = new tbl_ArticleGroups();
            tbl_ArticleGroups.AG_ID = aG_ID;
            tbl_ArticleGroups.AG_Name = aG_Name;
            tbl_ArticleGroups.AG_Code = aG_Code;
            return tbl_ArticleGroups;
        }
        #endregion
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 AG_ID
        {
            get
            {
                return _AG_ID;
            }
            set
            {
                if (_AG_ID != value)
                {
                    ReportPropertyChanging("AG_ID");
                    _AG_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("AG_ID");
                }
            }
        }
        private global::System.Int64 _AG_ID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String AG_Name
        {
            get
            {
                return _AG_Name;
            }
            set
            {
                ReportPropertyChanging("AG_Name");
                _AG_Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("AG_Name");
            }
        }
        private global::System.String _AG_Name;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String AG_Code
        {
            get
            {
                return _AG_Code;
            }
            set
            {
                ReportPropertyChanging("AG_Code");
                _AG_Code = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("AG_Code");
            }
        }
        private global::System.String _AG_Code;

        #endregion
        #region Navigation Properties
    
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ArticleResources_tbl_ArticleGroups", "tbl_ArticleResources")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<tbl_ArticleResources> tbl_ArticleResources
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ArticleResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleResources_tbl_ArticleGroups", "tbl_ArticleResources");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ArticleResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleResources_tbl_ArticleGroups", "tbl_ArticleResources", value);
                }
            }
        }

        #endregion

    }

    #endregion
}
