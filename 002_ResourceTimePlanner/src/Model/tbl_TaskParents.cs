/*
 * Models a link between two tasks as a change-tracked entity: a key and two task ids,
 * TP_FK_Task_ID and TP_FK_TParent_ID, with a navigation for each. Both navigations target tbl_Task
 * and are told apart only by the association name passed to the relationship manager:
 * FK_tbl_TaskParents_tbl_Task for tbl_Task and the name ending in 1 for tbl_TaskParent. Scalar
 * setters report each write to the change tracker between two partial hooks, and only the key
 * setter ignores an unchanged value.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ResourceTimePlanner.Model
{
    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_TaskParents")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class tbl_TaskParents : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_TaskParents object.
        /// </summary>
        /// <param name="tP_ID">Initial value of the TP_ID property.</param>
        /// <param name="tP_FK_Task_ID">Initial value of the TP_FK_Task_ID property.</param>
        /// <param name="tP_FK_TParent_ID">Initial value of the TP_FK_TParent_ID property.</param>
        public static tbl_TaskParents Createtbl_TaskParents(global::System.Int64 tP_ID, global::System.Int64 tP_FK_Task_ID, global::System.Int64 tP_FK_TParent_ID)
        {
            // All three scalars are required and set through their setters; the navigations stay
            // empty on the returned object until a caller or the context fills them.
            tbl_TaskParents tbl_TaskParents = new tbl_TaskParents();
            tbl_TaskParents.TP_ID = tP_ID;
            tbl_TaskParents.TP_FK_Task_ID = tP_FK_Task_ID;
            // No check compares the two ids, so a row whose task id and parent id are both 4 is
            // built without complaint.
            tbl_TaskParents.TP_FK_TParent_ID = tP_FK_TParent_ID;
            return tbl_TaskParents;
        }
        #endregion
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 TP_ID
        {
            get
            {
                return _TP_ID;
            }
            set
            {
                // A key equal to the current one, such as 0 on a new object, returns without
                // running hooks or reports.
                if (_TP_ID != value)
                {
                    OnTP_IDChanging(value);
                    ReportPropertyChanging("TP_ID");
                    _TP_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TP_ID");
                    OnTP_IDChanged();
                }
            }
        }
        private global::System.Int64 _TP_ID;
        partial void OnTP_IDChanging(global::System.Int64 value);
        partial void OnTP_IDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 TP_FK_Task_ID
        {
            get
            {
                return _TP_FK_Task_ID;
            }
            set
            {
                // The two id setters always report, even for an unchanged value.
                OnTP_FK_Task_IDChanging(value);
                ReportPropertyChanging("TP_FK_Task_ID");
                _TP_FK_Task_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TP_FK_Task_ID");
                OnTP_FK_Task_IDChanged();
            }
        }
        private global::System.Int64 _TP_FK_Task_ID;
        partial void OnTP_FK_Task_IDChanging(global::System.Int64 value);
        partial void OnTP_FK_Task_IDChanged();
    
        /// <summary>
        /// Id of the task named as parent; nothing in this class keeps it in step with
        /// tbl_TaskParent.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 TP_FK_TParent_ID
        {
            get
            {
                return _TP_FK_TParent_ID;
            }
            set
            {
                OnTP_FK_TParent_IDChanging(value);
                ReportPropertyChanging("TP_FK_TParent_ID");
                _TP_FK_TParent_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TP_FK_TParent_ID");
                OnTP_FK_TParent_IDChanged();
            }
        }
        private global::System.Int64 _TP_FK_TParent_ID;
        partial void OnTP_FK_TParent_IDChanging(global::System.Int64 value);
        partial void OnTP_FK_TParent_IDChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep both related tasks out of XML and SOAP output; DataMember
        /// keeps them for data-contract output.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskParents_tbl_Task", "tbl_Task")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public tbl_Task tbl_Task
        {
            get
            {
                // Null when the task at this end is not loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskParents_tbl_Task", "tbl_Task").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskParents_tbl_Task", "tbl_Task").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_Task> tbl_TaskReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskParents_tbl_Task", "tbl_Task");
            }
            set
            {
                // A null value is ignored; a non-null reference is joined to this entity through
                // InitializeRelatedReference, as data-contract deserialization does when restoring
                // the member.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskParents_tbl_Task", "tbl_Task", value);
                }
            }
        }
    
        /// <summary>
        /// The trailing 1 in the association name is the only difference from the navigation above,
        /// so each string must stay paired with its own property in the getter, the setter and the
        /// reference property.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskParents_tbl_Task1", "tbl_Task")]
        [SoapIgnoreAttribute()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        public tbl_Task tbl_TaskParent
        {
            get
            {
                // Returns the parent-side task for the association ending in 1, or null when none
                // is loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskParents_tbl_Task1", "tbl_Task").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskParents_tbl_Task1", "tbl_Task").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_Task> tbl_TaskParentReference
        {
            // Exposes the parent-side reference for explicit Load or for reading its key;
            // Browsable(false) hides it from property grids.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskParents_tbl_Task1", "tbl_Task");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskParents_tbl_Task1", "tbl_Task", value);
                }
            }
        }

        #endregion
    }
}
