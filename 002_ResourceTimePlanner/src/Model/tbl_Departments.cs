/*
 * Defines the tbl_Departments entity: a named, colored, positioned and visible record with
 * optional code and import link fields. It has no single-valued navigation reference; it is the
 * parent end of three one-to-many relationships, to shift assignments, task mappings and
 * overtimes. Each collection is reached through the RelationshipManager by relationship and role
 * name. Scalar setters use the same notify-around-store sequence as the other entities so the
 * state manager sees every change.
 */
namespace ResourceTimePlanner.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_Departments")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class tbl_Departments : EntityObject
    {

        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_Departments object.
        /// </summary>
        /// <param name="d_ID">Initial value of the D_ID property.</param>
        /// <param name="d_Name">Initial value of the D_Name property.</param>
        /// <param name="d_Description">Initial value of the D_Description property.</param>
        /// <param name="d_Color">Initial value of the D_Color property.</param>
        /// <param name="d_Pos">Initial value of the D_Pos property.</param>
        /// <param name="d_IsVisible">Initial value of the D_IsVisible property.</param>
        public static tbl_Departments Createtbl_Departments(global::System.Int64 d_ID, global::System.String d_Name, global::System.String d_Description, global::System.String d_Color, global::System.Int32 d_Pos, global::System.Boolean d_IsVisible)
        {
            // Sets the six required columns. D_Code and D_FK_Import_ID are left null. The three
            // required strings are checked for null by their setters, so the factory throws if any
            // is null.
            tbl_Departments tbl_Departments = new tbl_Departments();
            tbl_Departments.D_ID = d_ID;
            tbl_Departments.D_Name = d_Name;
            tbl_Departments.D_Description = d_Description;
            tbl_Departments.D_Color = d_Color;
            tbl_Departments.D_Pos = d_Pos;
            tbl_Departments.D_IsVisible = d_IsVisible;
            return tbl_Departments;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 D_ID
        {
            get
            {
                return _D_ID;
            }
            set
            {
                // Reassigning the same key is a no-op; only a different value reports a key
                // change.
                if (_D_ID != value)
                {
                    OnD_IDChanging(value);
                    ReportPropertyChanging("D_ID");
                    _D_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("D_ID");
                    OnD_IDChanged();
                }
            }
        }
        /// <summary>
        /// The key is Int64 and has no identity handling in this class; the value comes from the
        /// caller or from materialization.
        /// </summary>
        private global::System.Int64 _D_ID;
        partial void OnD_IDChanging(global::System.Int64 value);
        partial void OnD_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String D_Name
        {
            get
            {
                return _D_Name;
            }
            set
            {
                OnD_NameChanging(value);
                ReportPropertyChanging("D_Name");
                // Null is rejected with a ConstraintException, and the old name stays in place.
                _D_Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("D_Name");
                OnD_NameChanged();
            }
        }
        private global::System.String _D_Name;
        partial void OnD_NameChanging(global::System.String value);
        partial void OnD_NameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String D_Description
        {
            get
            {
                return _D_Description;
            }
            set
            {
                OnD_DescriptionChanging(value);
                ReportPropertyChanging("D_Description");
                // The description is required, but "" passes because only null is rejected;
                // callers without text must supply an empty string, not null.
                _D_Description = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("D_Description");
                OnD_DescriptionChanged();
            }
        }
        private global::System.String _D_Description;
        partial void OnD_DescriptionChanging(global::System.String value);
        partial void OnD_DescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String D_Color
        {
            get
            {
                return _D_Color;
            }
            set
            {
                OnD_ColorChanging(value);
                ReportPropertyChanging("D_Color");
                // Stored as a free-form string; SetValidValue checks only that it is not null, not
                // its format.
                _D_Color = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("D_Color");
                OnD_ColorChanged();
            }
        }
        private global::System.String _D_Color;
        partial void OnD_ColorChanging(global::System.String value);
        partial void OnD_ColorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String D_Code
        {
            get
            {
                return _D_Code;
            }
            set
            {
                OnD_CodeChanging(value);
                ReportPropertyChanging("D_Code");
                // The only nullable string on this entity, so departments without a code keep
                // null.
                _D_Code = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("D_Code");
                OnD_CodeChanged();
            }
        }
        private global::System.String _D_Code;
        partial void OnD_CodeChanging(global::System.String value);
        partial void OnD_CodeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> D_FK_Import_ID
        {
            get
            {
                return _D_FK_Import_ID;
            }
            set
            {
                OnD_FK_Import_IDChanging(value);
                ReportPropertyChanging("D_FK_Import_ID");
                // A nullable id, so null means no import record is linked.
                _D_FK_Import_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("D_FK_Import_ID");
                OnD_FK_Import_IDChanged();
            }
        }
        private Nullable<global::System.Int64> _D_FK_Import_ID;
        partial void OnD_FK_Import_IDChanging(Nullable<global::System.Int64> value);
        partial void OnD_FK_Import_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 D_Pos
        {
            get
            {
                return _D_Pos;
            }
            set
            {
                OnD_PosChanging(value);
                ReportPropertyChanging("D_Pos");
                // An Int32 with no range check; negative values and duplicates across departments
                // are accepted by this setter.
                _D_Pos = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("D_Pos");
                OnD_PosChanged();
            }
        }
        private global::System.Int32 _D_Pos;
        partial void OnD_PosChanging(global::System.Int32 value);
        partial void OnD_PosChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean D_IsVisible
        {
            get
            {
                return _D_IsVisible;
            }
            set
            {
                OnD_IsVisibleChanging(value);
                ReportPropertyChanging("D_IsVisible");
                // Every assignment reports a change, even when the flag is already set to the same
                // value.
                _D_IsVisible = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("D_IsVisible");
                OnD_IsVisibleChanged();
            }
        }
        private global::System.Boolean _D_IsVisible;
        partial void OnD_IsVisibleChanging(global::System.Boolean value);
        partial void OnD_IsVisibleChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftAssignments_tbl_Departments", "tbl_ShiftAssignments")]
        public EntityCollection<tbl_ShiftAssignments> tbl_ShiftAssignments
        {
            get
            {
                // Returns the shift assignments related through this department's relationship.
                // The qualified name and role must match the attribute above.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ShiftAssignments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_Departments", "tbl_ShiftAssignments");
            }
            set
            {
                // Null is ignored, so this setter can only attach a supplied collection and never
                // clear one.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ShiftAssignments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_Departments", "tbl_ShiftAssignments", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskDepartmentMapping_tbl_Departments", "tbl_TaskDepartmentMapping")]
        public EntityCollection<tbl_TaskDepartmentMapping> tbl_TaskDepartmentMapping
        {
            get
            {
                // Same lookup for task mappings. An empty collection, not null, is returned when
                // none are related.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_TaskDepartmentMapping>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskDepartmentMapping_tbl_Departments", "tbl_TaskDepartmentMapping");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_TaskDepartmentMapping>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskDepartmentMapping_tbl_Departments", "tbl_TaskDepartmentMapping", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Overtimes_tbl_Departments", "tbl_Overtimes")]
        public EntityCollection<tbl_Overtimes> tbl_Overtimes
        {
            get
            {
                // Third child collection, for overtimes, reached through its own relationship
                // name.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_Overtimes>("NorlaRixResourceTimePlannerModel.FK_tbl_Overtimes_tbl_Departments", "tbl_Overtimes");
            }
            set
            {
                // As with the other collections, only a non-null value reaches
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_Overtimes>("NorlaRixResourceTimePlannerModel.FK_tbl_Overtimes_tbl_Departments", "tbl_Overtimes", value);
                }
            }
        }

        #endregion

    }
}
