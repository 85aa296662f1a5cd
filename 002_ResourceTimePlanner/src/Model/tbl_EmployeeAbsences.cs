/*
 * Defines the tbl_EmployeeAbsences entity: one absence interval per row, with start and end
 * timestamps, an integer type, an optional description, and a required link to a human resource.
 * The link exists both as the EA_FK_HR_ID column and as the tbl_HumanResources reference, which go
 * through different storage paths. Setters report each change to the framework so the state
 * manager can track and persist it.
 */
namespace ResourceTimePlanner.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_EmployeeAbsences")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class tbl_EmployeeAbsences : EntityObject
    {

        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_EmployeeAbsences object.
        /// </summary>
        /// <param name="eA_ID">Initial value of the EA_ID property.</param>
        /// <param name="eA_Start">Initial value of the EA_Start property.</param>
        /// <param name="eA_End">Initial value of the EA_End property.</param>
        /// <param name="eA_FK_HR_ID">Initial value of the EA_FK_HR_ID property.</param>
        /// <param name="eA_Type">Initial value of the EA_Type property.</param>
        public static tbl_EmployeeAbsences Createtbl_EmployeeAbsences(global::System.Int64 eA_ID, global::System.DateTime eA_Start, global::System.DateTime eA_End, global::System.Int64 eA_FK_HR_ID, global::System.Int32 eA_Type)
        {
            // Sets the five required columns. EA_Description is left null, and the
            // tbl_HumanResources reference is not assigned by the factory.
            tbl_EmployeeAbsences tbl_EmployeeAbsences = new tbl_EmployeeAbsences();
            tbl_EmployeeAbsences.EA_ID = eA_ID;
            tbl_EmployeeAbsences.EA_Start = eA_Start;
            tbl_EmployeeAbsences.EA_End = eA_End;
            tbl_EmployeeAbsences.EA_FK_HR_ID = eA_FK_HR_ID;
            tbl_EmployeeAbsences.EA_Type = eA_Type;
            return tbl_EmployeeAbsences;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 EA_ID
        {
            get
            {
                return _EA_ID;
            }
            set
            {
                // Equality guard: reassigning the current key produces no change notification.
                if (_EA_ID != value)
                {
                    OnEA_IDChanging(value);
                    ReportPropertyChanging("EA_ID");
                    _EA_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("EA_ID");
                    OnEA_IDChanged();
                }
            }
        }
        private global::System.Int64 _EA_ID;
        partial void OnEA_IDChanging(global::System.Int64 value);
        partial void OnEA_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime EA_Start
        {
            get
            {
                return _EA_Start;
            }
            set
            {
                OnEA_StartChanging(value);
                ReportPropertyChanging("EA_Start");
                // The DateTime is stored as given, with its Kind unchanged. This setter does not
                // compare it with EA_End.
                _EA_Start = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EA_Start");
                OnEA_StartChanged();
            }
        }
        private global::System.DateTime _EA_Start;
        partial void OnEA_StartChanging(global::System.DateTime value);
        partial void OnEA_StartChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime EA_End
        {
            get
            {
                return _EA_End;
            }
            set
            {
                OnEA_EndChanging(value);
                ReportPropertyChanging("EA_End");
                // Stored independently of EA_Start; each setter reports only its own property.
                _EA_End = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EA_End");
                OnEA_EndChanged();
            }
        }
        private global::System.DateTime _EA_End;
        partial void OnEA_EndChanging(global::System.DateTime value);
        partial void OnEA_EndChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EA_Description
        {
            get
            {
                return _EA_Description;
            }
            set
            {
                OnEA_DescriptionChanging(value);
                ReportPropertyChanging("EA_Description");
                // True permits null, so absences without a description store null.
                _EA_Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("EA_Description");
                OnEA_DescriptionChanged();
            }
        }
        private global::System.String _EA_Description;
        partial void OnEA_DescriptionChanging(global::System.String value);
        partial void OnEA_DescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 EA_FK_HR_ID
        {
            get
            {
                return _EA_FK_HR_ID;
            }
            set
            {
                OnEA_FK_HR_IDChanging(value);
                ReportPropertyChanging("EA_FK_HR_ID");
                // Stores only the id; the tbl_HumanResources reference below is resolved
                // separately through the RelationshipManager.
                _EA_FK_HR_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EA_FK_HR_ID");
                OnEA_FK_HR_IDChanged();
            }
        }
        private global::System.Int64 _EA_FK_HR_ID;
        partial void OnEA_FK_HR_IDChanging(global::System.Int64 value);
        partial void OnEA_FK_HR_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 EA_Type
        {
            get
            {
                return _EA_Type;
            }
            set
            {
                OnEA_TypeChanging(value);
                ReportPropertyChanging("EA_Type");
                // A raw Int32 with no range check in this class; whatever value is assigned is
                // stored.
                _EA_Type = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EA_Type");
                OnEA_TypeChanged();
            }
        }
        private global::System.Int32 _EA_Type;
        partial void OnEA_TypeChanging(global::System.Int32 value);
        partial void OnEA_TypeChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_EmployeeAbsences_tbl_HumanResources", "tbl_HumanResources")]
        public tbl_HumanResources tbl_HumanResources
        {
            get
            {
                // Resolves the related human resource, or null when it is not related or not
                // loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_EmployeeAbsences_tbl_HumanResources", "tbl_HumanResources").Value;
            }
            // Assigning a different entity re-points the association; assigning null detaches it
            // from this side.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_EmployeeAbsences_tbl_HumanResources", "tbl_HumanResources").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_HumanResources> tbl_HumanResourcesReference
        {
            get
            {
                // Gives access to the EntityReference wrapper, which callers can use to work with
                // the reference without reading Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_EmployeeAbsences_tbl_HumanResources", "tbl_HumanResources");
            }
            set
            {
                // A null wrapper is ignored, so the existing reference stays attached.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_EmployeeAbsences_tbl_HumanResources", "tbl_HumanResources", value);
                }
            }
        }

        #endregion

    }
}
