using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace ResourceTimePlanner.Model
{
    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_Task")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class tbl_Task : EntityObject
    {
        public static tbl_Task Createtbl_Task(global::System.Int64 t_ID, global::System.String t_Name, global::System.DateTime t_Start, global::System.DateTime t_End, global::System.Int64 t_IsMileStone, global::System.Int64 t_FK_S_ID, global::System.Int32 t_EffortMinutes, global::System.Int32 t_EffortHours, global::System.Int32 t_EffortDays, global::System.Int32 t_CompletedHours, global::System.Int32 t_CompletedMinutes, global::System.Double t_CompletionRate, global::System.String t_Number, global::System.Int32 t_TaskState, global::System.Int32 t_TaskStateOrg, global::System.Boolean t_IsCompleted, global::System.Boolean t_IsVisible, global::System.Boolean t_HasDocuments)
        {
            tbl_Task tbl_Task = new tbl_Task();
            tbl_Task.T_ID = t_ID;
            tbl_Task.T_Name = t_Name;
            tbl_Task.T_Start = t_Start;
            tbl_Task.T_End = t_End;
            tbl_Task.T_IsMileStone = t_IsMileStone;
            tbl_Task.T_FK_S_ID = t_FK_S_ID;
            tbl_Task.T_EffortMinutes = t_EffortMinutes;
            tbl_Task.T_EffortHours = t_EffortHours;
            tbl_Task.T_EffortDays = t_EffortDays;
            tbl_Task.T_CompletedHours = t_CompletedHours;
            tbl_Task.T_CompletedMinutes = t_CompletedMinutes;
            tbl_Task.T_CompletionRate = t_CompletionRate;
            tbl_Task.T_Number = t_Number;
            tbl_Task.T_TaskState = t_TaskState;
            tbl_Task.T_TaskStateOrg = t_TaskStateOrg;
            tbl_Task.T_IsCompleted = t_IsCompleted;
            tbl_Task.T_IsVisible = t_IsVisible;
            tbl_Task.T_HasDocuments = t_HasDocuments;
            return tbl_Task;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 T_ID
        {
            get
            {
                return _T_ID;
            }
            set
            {
                if (_T_ID != value)
                {
                    ReportPropertyChanging("T_ID");
                    _T_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("T_ID");
                }
            }
        }
        private global::System.Int64 _T_ID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String T_Name
        {
            get
            {
                return _T_Name;
            }
            set
            {
                ReportPropertyChanging("T_Name");
                _T_Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("T_Name");
            }
        }
        private global::System.String _T_Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime T_Start
        {
            get
            {
                return _T_Start;
            }
            set
            {
                ReportPropertyChanging("T_Start");
                _T_Start = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_Start");
            }
        }
        private global::System.DateTime _T_Start;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime T_End
        {
            get
            {
                return _T_End;
            }
            set
            {
                ReportPropertyChanging("T_End");
                _T_End = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_End");
            }
        }
        private global::System.DateTime _T_End;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 T_IsMileStone
        {
            get
            {
                return _T_IsMileStone;
            }
            set
            {
                ReportPropertyChanging("T_IsMileStone");
                _T_IsMileStone = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_IsMileStone");
            }
        }
        private global::System.Int64 _T_IsMileStone;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 T_FK_S_ID
        {
            get
            {
                return _T_FK_S_ID;
            }
            set
            {
                ReportPropertyChanging("T_FK_S_ID");
                _T_FK_S_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_FK_S_ID");
            }
        }
        private global::System.Int64 _T_FK_S_ID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String T_TaskIndex
        {
            get
            {
                return _T_TaskIndex;
            }
            set
            {
                ReportPropertyChanging("T_TaskIndex");
                _T_TaskIndex = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("T_TaskIndex");
            }
        }
        private global::System.String _T_TaskIndex;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 T_EffortMinutes
        {
            get
            {
                return _T_EffortMinutes;
            }
            set
            {
                ReportPropertyChanging("T_EffortMinutes");
                _T_EffortMinutes = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_EffortMinutes");
            }
        }
        private global::System.Int32 _T_EffortMinutes;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 T_EffortHours
        {
            get
            {
                return _T_EffortHours;
            }
            set
            {
                ReportPropertyChanging("T_EffortHours");
                _T_EffortHours = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_EffortHours");
            }
        }
        private global::System.Int32 _T_EffortHours;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 T_EffortDays
        {
            get
            {
                return _T_EffortDays;
            }
            set
            {
                ReportPropertyChanging("T_EffortDays");
                _T_EffortDays = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_EffortDays");
            }
        }
        private global::System.Int32 _T_EffortDays;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> T_MinStart
        {
            get
            {
                return _T_MinStart;
            }
            set
            {
                ReportPropertyChanging("T_MinStart");
                _T_MinStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_MinStart");
            }
        }
        private Nullable<global::System.DateTime> _T_MinStart;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> T_MaxStart
        {
            get
            {
                return _T_MaxStart;
            }
            set
            {
                ReportPropertyChanging("T_MaxStart");
                _T_MaxStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_MaxStart");
            }
        }
        private Nullable<global::System.DateTime> _T_MaxStart;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> T_MinEnd
        {
            get
            {
                return _T_MinEnd;
            }
            set
            {
                ReportPropertyChanging("T_MinEnd");
                _T_MinEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_MinEnd");
            }
        }
        private Nullable<global::System.DateTime> _T_MinEnd;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String T_Description
        {
            get
            {
                return _T_Description;
            }
            set
            {
                ReportPropertyChanging("T_Description");
                _T_Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("T_Description");
            }
        }
        private global::System.String _T_Description;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String T_Note
        {
            get
            {
                return _T_Note;
            }
            set
            {
                ReportPropertyChanging("T_Note");
                _T_Note = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("T_Note");
            }
        }
        private global::System.String _T_Note;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> T_FK_SH_ID
        {
            get
            {
                return _T_FK_SH_ID;
            }
            set
            {
                ReportPropertyChanging("T_FK_SH_ID");
                _T_FK_SH_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_FK_SH_ID");
            }
        }
        private Nullable<global::System.Int64> _T_FK_SH_ID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 T_CompletedHours
        {
            get
            {
                return _T_CompletedHours;
            }
            set
            {
                ReportPropertyChanging("T_CompletedHours");
                _T_CompletedHours = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_CompletedHours");
            }
        }
        private global::System.Int32 _T_CompletedHours;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 T_CompletedMinutes
        {
            get
            {
                return _T_CompletedMinutes;
            }
            set
            {
                ReportPropertyChanging("T_CompletedMinutes");
                _T_CompletedMinutes = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_CompletedMinutes");
            }
        }
        private global::System.Int32 _T_CompletedMinutes;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double T_CompletionRate
        {
            get
            {
                return _T_CompletionRate;
            }
            set
            {
                ReportPropertyChanging("T_CompletionRate");
                _T_CompletionRate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_CompletionRate");
            }
        }
        private global::System.Double _T_CompletionRate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> T_CalculatedEnd
        {
            get
            {
                return _T_CalculatedEnd;
            }
            set
            {
                ReportPropertyChanging("T_CalculatedEnd");
                _T_CalculatedEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_CalculatedEnd");
            }
        }
        private Nullable<global::System.DateTime> _T_CalculatedEnd;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> T_FK_TaskParent_ID
        {
            get
            {
                return _T_FK_TaskParent_ID;
            }
            set
            {
                ReportPropertyChanging("T_FK_TaskParent_ID");
                _T_FK_TaskParent_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_FK_TaskParent_ID");
            }
        }
        private Nullable<global::System.Int64> _T_FK_TaskParent_ID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> T_FK_ImportID
        {
            get
            {
                return _T_FK_ImportID;
            }
            set
            {
                ReportPropertyChanging("T_FK_ImportID");
                _T_FK_ImportID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_FK_ImportID");
            }
        }
        private Nullable<global::System.Int64> _T_FK_ImportID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String T_Number
        {
            get
            {
                return _T_Number;
            }
            set
            {
                ReportPropertyChanging("T_Number");
                _T_Number = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("T_Number");
            }
        }
        private global::System.String _T_Number;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String T_ImportType
        {
            get
            {
                return _T_ImportType;
            }
            set
            {
                ReportPropertyChanging("T_ImportType");
                _T_ImportType = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("T_ImportType");
            }
        }
        private global::System.String _T_ImportType;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 T_TaskState
        {
            get
            {
                return _T_TaskState;
            }
            set
            {
                ReportPropertyChanging("T_TaskState");
                _T_TaskState = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_TaskState");
            }
        }
        private global::System.Int32 _T_TaskState;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 T_TaskStateOrg
        {
            get
            {
                return _T_TaskStateOrg;
            }
            set
            {
                ReportPropertyChanging("T_TaskStateOrg");
                _T_TaskStateOrg = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_TaskStateOrg");
            }
        }
        private global::System.Int32 _T_TaskStateOrg;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean T_IsCompleted
        {
            get
            {
                return _T_IsCompleted;
            }
            set
            {
                ReportPropertyChanging("T_IsCompleted");
                _T_IsCompleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_IsCompleted");
            }
        }
        private global::System.Boolean _T_IsCompleted;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> T_FK_HR_Completer_ID
        {
            get
            {
                return _T_FK_HR_Completer_ID;
            }
            set
            {
                ReportPropertyChanging("T_FK_HR_Completer_ID");
                _T_FK_HR_Completer_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_FK_HR_Completer_ID");
            }
        }
        private Nullable<global::System.Int64> _T_FK_HR_Completer_ID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> T_CompletionDate
        {
            get
            {
                return _T_CompletionDate;
            }
            set
            {
                ReportPropertyChanging("T_CompletionDate");
                _T_CompletionDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_CompletionDate");
            }
        }
        private Nullable<global::System.DateTime> _T_CompletionDate;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean T_IsVisible
        {
            get
            {
                return _T_IsVisible;
            }
            set
            {
                ReportPropertyChanging("T_IsVisible");
                _T_IsVisible = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_IsVisible");
            }
        }
        private global::System.Boolean _T_IsVisible;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean T_HasDocuments
        {
            get
            {
                return _T_HasDocuments;
            }
            set
            {
                ReportPropertyChanging("T_HasDocuments");
                _T_HasDocuments = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("T_HasDocuments");
            }
        }
        private global::System.Boolean _T_HasDocuments;

        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Task_tbl_Sections", "tbl_Sections")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public tbl_Sections tbl_Sections
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Sections", "tbl_Sections").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Sections", "tbl_Sections").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_Sections> tbl_SectionsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Sections", "tbl_Sections");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Sections", "tbl_Sections", value);
                }
            }
        }
    
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_HumanTaskAssoc_tbl_Task", "tbl_HumanTaskAssoc")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<tbl_HumanTaskAssoc> tbl_HumanTaskAssoc
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_HumanTaskAssoc>("NorlaRixResourceTimePlannerModel.FK_tbl_HumanTaskAssoc_tbl_Task", "tbl_HumanTaskAssoc");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_HumanTaskAssoc>("NorlaRixResourceTimePlannerModel.FK_tbl_HumanTaskAssoc_tbl_Task", "tbl_HumanTaskAssoc", value);
                }
            }
        }
    
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_MachineTaskAssoc_tbl_Task", "tbl_MachineTaskAssoc")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<tbl_MachineTaskAssoc> tbl_MachineTaskAssoc
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_MachineTaskAssoc>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineTaskAssoc_tbl_Task", "tbl_MachineTaskAssoc");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_MachineTaskAssoc>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineTaskAssoc_tbl_Task", "tbl_MachineTaskAssoc", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskParents_tbl_Task", "tbl_TaskParents")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<tbl_TaskParents> tbl_TaskPredParents
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_TaskParents>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskParents_tbl_Task", "tbl_TaskParents");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_TaskParents>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskParents_tbl_Task", "tbl_TaskParents", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskParents_tbl_Task1", "tbl_TaskParents")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<tbl_TaskParents> tbl_TaskPredChilds
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_TaskParents>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskParents_tbl_Task1", "tbl_TaskParents");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_TaskParents>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskParents_tbl_Task1", "tbl_TaskParents", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Task_tbl_Shifts", "tbl_Shifts")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public tbl_Shifts tbl_Shifts
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Shifts", "tbl_Shifts").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Shifts", "tbl_Shifts").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_Shifts> tbl_ShiftsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Shifts", "tbl_Shifts");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Shifts", "tbl_Shifts", value);
                }
            }
        }
        
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ArticleTaskAssoc_tbl_Task", "tbl_ArticleTaskAssoc")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<tbl_ArticleTaskAssoc> tbl_ArticleTaskAssoc
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ArticleTaskAssoc>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleTaskAssoc_tbl_Task", "tbl_ArticleTaskAssoc");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ArticleTaskAssoc>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleTaskAssoc_tbl_Task", "tbl_ArticleTaskAssoc", value);
                }
            }
        }
        
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Task_tbl_Task", "tbl_Task1")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<tbl_Task> tbl_TaskChilds
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Task", "tbl_Task1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Task", "tbl_Task1", value);
                }
            }
        }
    
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Task_tbl_Task", "tbl_Task")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public tbl_Task tbl_TaskParent
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Task", "tbl_Task").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Task", "tbl_Task").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_Task> tbl_TaskParentReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Task", "tbl_Task");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Task", "tbl_Task", value);
                }
            }
        }
        
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskNotes_tbl_Task", "tbl_TaskNotes")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<tbl_TaskNotes> tbl_TaskNotes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_TaskNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_Task", "tbl_TaskNotes");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_TaskNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_Task", "tbl_TaskNotes", value);
                }
            }
        }
    
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskBreaks_tbl_Task", "tbl_TaskBreaks")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<tbl_TaskBreaks> tbl_TaskBreaks
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_TaskBreaks>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskBreaks_tbl_Task", "tbl_TaskBreaks");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_TaskBreaks>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskBreaks_tbl_Task", "tbl_TaskBreaks", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskTimeBooking_tbl_Task", "tbl_TaskTimeBooking")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<tbl_TaskTimeBooking> tbl_TaskTimeBooking
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_TaskTimeBooking>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskTimeBooking_tbl_Task", "tbl_TaskTimeBooking");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_TaskTimeBooking>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskTimeBooking_tbl_Task", "tbl_TaskTimeBooking", value);
                }
            }
        }
    }
}
