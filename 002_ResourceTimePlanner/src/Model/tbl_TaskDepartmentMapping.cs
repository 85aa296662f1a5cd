/*
 * Models one row that maps a task name to a department as a change-tracked entity: a key, a
 * department id and the task name, plus a navigation to the related tbl_Departments object. Scalar
 * setters report each change to the context before and after writing the field, with partial hooks
 * at both ends. The department is fetched on each access from the relationship manager rather than
 * held in a field.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ResourceTimePlanner.Model
{
    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_TaskDepartmentMapping")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class tbl_TaskDepartmentMapping : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_TaskDepartmentMapping object.
        /// </summary>
        /// <param name="tM_ID">Initial value of the TM_ID property.</param>
        /// <param name="tM_FK_D_ID">Initial value of the TM_FK_D_ID property.</param>
        /// <param name="tM_TaskName">Initial value of the TM_TaskName property.</param>
        public static tbl_TaskDepartmentMapping Createtbl_TaskDepartmentMapping(global::System.Int64 tM_ID, global::System.Int64 tM_FK_D_ID, global::System.String tM_TaskName)
        {
            // Only the three non-nullable scalars are set, all through their setters, so the
            // returned object has no department attached until a caller sets tbl_Departments or
            // the context supplies one.
            tbl_TaskDepartmentMapping tbl_TaskDepartmentMapping = new tbl_TaskDepartmentMapping();
            tbl_TaskDepartmentMapping.TM_ID = tM_ID;
            tbl_TaskDepartmentMapping.TM_FK_D_ID = tM_FK_D_ID;
            tbl_TaskDepartmentMapping.TM_TaskName = tM_TaskName;
            return tbl_TaskDepartmentMapping;
        }
        #endregion
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 TM_ID
        {
            get
            {
                return _TM_ID;
            }
            set
            {
                // Because of this guard, setting TM_ID to the value it already holds does nothing;
                // this is also what happens when the factory passes 0 to a new object.
                if (_TM_ID != value)
                {
                    // OnTM_IDChanging and OnTM_IDChanged are partial methods: without a body in
                    // another part of the class the calls are removed, and with one, the first
                    // runs before the field changes and the second after.
                    OnTM_IDChanging(value);
                    ReportPropertyChanging("TM_ID");
                    _TM_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TM_ID");
                    OnTM_IDChanged();
                }
            }
        }
        private global::System.Int64 _TM_ID;
        partial void OnTM_IDChanging(global::System.Int64 value);
        partial void OnTM_IDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 TM_FK_D_ID
        {
            get
            {
                return _TM_FK_D_ID;
            }
            set
            {
                // Every assignment, even of the same department id, sends both reports, so the
                // hooks can run repeatedly for an unchanged value.
                OnTM_FK_D_IDChanging(value);
                ReportPropertyChanging("TM_FK_D_ID");
                _TM_FK_D_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TM_FK_D_ID");
                OnTM_FK_D_IDChanged();
            }
        }
        private global::System.Int64 _TM_FK_D_ID;
        partial void OnTM_FK_D_IDChanging(global::System.Int64 value);
        partial void OnTM_FK_D_IDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String TM_TaskName
        {
            get
            {
                return _TM_TaskName;
            }
            set
            {
                OnTM_TaskNameChanging(value);
                ReportPropertyChanging("TM_TaskName");
                // TM_TaskName rejects null with ConstraintException but accepts an empty string,
                // which is stored as given.
                _TM_TaskName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TM_TaskName");
                OnTM_TaskNameChanged();
            }
        }
        private global::System.String _TM_TaskName;
        partial void OnTM_TaskNameChanging(global::System.String value);
        partial void OnTM_TaskNameChanged();

        #endregion
        #region Navigation Properties
        /// <summary>
        /// The department is left out of XML and SOAP serialization but included in data-contract
        /// output.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskDepartmentMapping_tbl_Departments", "tbl_Departments")]
        public tbl_Departments tbl_Departments
        {
            get
            {
                // Returns null when no department is loaded or attached; the association name must
                // be identical here, in the setter and in the reference property so that all three
                // read the same relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Departments>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskDepartmentMapping_tbl_Departments", "tbl_Departments").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Departments>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskDepartmentMapping_tbl_Departments", "tbl_Departments").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_Departments> tbl_DepartmentsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Departments>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskDepartmentMapping_tbl_Departments", "tbl_Departments");
            }
            set
            {
                // Null is ignored here, so assigning null never detaches the department; setting
                // tbl_Departments to null is the path that clears it.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Departments>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskDepartmentMapping_tbl_Departments", "tbl_Departments", value);
                }
            }
        }

        #endregion
    }
}
