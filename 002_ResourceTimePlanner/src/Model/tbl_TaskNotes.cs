/*
 * Models one note on a task as a change-tracked entity: a key, the note text, a creation time, a
 * state number, the id of the owning task and two optional person ids, with navigations to the
 * task and to two tbl_HumanResources objects. Scalar setters share one sequence of hook, changing
 * report, validated write, changed report and hook, and only the key setter skips unchanged
 * values. The two person navigations point at the same entity type and differ only in the
 * association name they pass to the relationship manager, so that name decides which person each
 * property returns.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ResourceTimePlanner.Model
{
    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_TaskNotes")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class tbl_TaskNotes : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_TaskNotes object.
        /// </summary>
        /// <param name="tN_ID">Initial value of the TN_ID property.</param>
        /// <param name="tN_Note">Initial value of the TN_Note property.</param>
        /// <param name="tN_NoteCreated">Initial value of the TN_NoteCreated property.</param>
        /// <param name="tN_FK_T_ID">Initial value of the TN_FK_T_ID property.</param>
        /// <param name="tN_NoteState">Initial value of the TN_NoteState property.</param>
        public static tbl_TaskNotes Createtbl_TaskNotes(global::System.Int64 tN_ID, global::System.String tN_Note, global::System.DateTime tN_NoteCreated, global::System.Int64 tN_FK_T_ID, global::System.Int32 tN_NoteState)
        {
            // The factory sets only the five non-nullable scalars; TN_FK_Creator_HR_ID and
            // TN_FK_AssignedTo_HR_ID stay null on the returned object and are left for callers to
            // set.
            tbl_TaskNotes tbl_TaskNotes = new tbl_TaskNotes();
            // Key 0 on a new object matches the default field value, so the key setter does
            // nothing; a key such as 7 raises the full reports.
            tbl_TaskNotes.TN_ID = tN_ID;
            // A null note makes SetValidValue throw ConstraintException here, and the remaining
            // fields are never set because the object is never returned.
            tbl_TaskNotes.TN_Note = tN_Note;
            tbl_TaskNotes.TN_NoteCreated = tN_NoteCreated;
            tbl_TaskNotes.TN_FK_T_ID = tN_FK_T_ID;
            tbl_TaskNotes.TN_NoteState = tN_NoteState;
            return tbl_TaskNotes;
        }
        #endregion
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 TN_ID
        {
            get
            {
                return _TN_ID;
            }
            set
            {
                // Guarding the key against equal values keeps a repeated assignment from reaching
                // the tracker at all.
                if (_TN_ID != value)
                {
                    OnTN_IDChanging(value);
                    ReportPropertyChanging("TN_ID");
                    _TN_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TN_ID");
                    OnTN_IDChanged();
                }
            }
        }
        private global::System.Int64 _TN_ID;
        partial void OnTN_IDChanging(global::System.Int64 value);
        partial void OnTN_IDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String TN_Note
        {
            get
            {
                return _TN_Note;
            }
            set
            {
                OnTN_NoteChanging(value);
                ReportPropertyChanging("TN_Note");
                // Null is rejected with ConstraintException only after OnTN_NoteChanging and the
                // changing report have run, so a hook body can see a value that is never stored.
                _TN_Note = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TN_Note");
                OnTN_NoteChanged();
            }
        }
        private global::System.String _TN_Note;
        partial void OnTN_NoteChanging(global::System.String value);
        partial void OnTN_NoteChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime TN_NoteCreated
        {
            get
            {
                return _TN_NoteCreated;
            }
            set
            {
                // Nothing in the class fills TN_NoteCreated with the current time, so a note keeps
                // whatever DateTime the caller passes, including default(DateTime).
                OnTN_NoteCreatedChanging(value);
                ReportPropertyChanging("TN_NoteCreated");
                _TN_NoteCreated = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TN_NoteCreated");
                OnTN_NoteCreatedChanged();
            }
        }
        private global::System.DateTime _TN_NoteCreated;
        partial void OnTN_NoteCreatedChanging(global::System.DateTime value);
        partial void OnTN_NoteCreatedChanged();
    
        /// <summary>
        /// IsNullable=true together with Nullable&lt;long&gt; allows a note with no person
        /// recorded; null passes through SetValidValue unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> TN_FK_Creator_HR_ID
        {
            get
            {
                return _TN_FK_Creator_HR_ID;
            }
            set
            {
                // Like the other non-key setters, this reports even when the new id equals the old
                // one, for example null over null.
                OnTN_FK_Creator_HR_IDChanging(value);
                ReportPropertyChanging("TN_FK_Creator_HR_ID");
                _TN_FK_Creator_HR_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TN_FK_Creator_HR_ID");
                OnTN_FK_Creator_HR_IDChanged();
            }
        }
        private Nullable<global::System.Int64> _TN_FK_Creator_HR_ID;
        partial void OnTN_FK_Creator_HR_IDChanging(Nullable<global::System.Int64> value);
        partial void OnTN_FK_Creator_HR_IDChanged();
    
        /// <summary>
        /// This is the second optional person id; which navigation below reflects it is fixed by
        /// the model's associations, not by anything in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> TN_FK_AssignedTo_HR_ID
        {
            get
            {
                return _TN_FK_AssignedTo_HR_ID;
            }
            set
            {
                OnTN_FK_AssignedTo_HR_IDChanging(value);
                ReportPropertyChanging("TN_FK_AssignedTo_HR_ID");
                _TN_FK_AssignedTo_HR_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TN_FK_AssignedTo_HR_ID");
                OnTN_FK_AssignedTo_HR_IDChanged();
            }
        }
        private Nullable<global::System.Int64> _TN_FK_AssignedTo_HR_ID;
        partial void OnTN_FK_AssignedTo_HR_IDChanging(Nullable<global::System.Int64> value);
        partial void OnTN_FK_AssignedTo_HR_IDChanged();
    
        /// <summary>
        /// Required id of the owning task; the tbl_Task navigation is a separate member, and no
        /// code here copies values between them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 TN_FK_T_ID
        {
            get
            {
                return _TN_FK_T_ID;
            }
            set
            {
                OnTN_FK_T_IDChanging(value);
                ReportPropertyChanging("TN_FK_T_ID");
                _TN_FK_T_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TN_FK_T_ID");
                OnTN_FK_T_IDChanged();
            }
        }
        private global::System.Int64 _TN_FK_T_ID;
        partial void OnTN_FK_T_IDChanging(global::System.Int64 value);
        partial void OnTN_FK_T_IDChanged();
    
        /// <summary>
        /// The state is a plain Int32 with no range check in the setter, so any int value is
        /// stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 TN_NoteState
        {
            get
            {
                return _TN_NoteState;
            }
            set
            {
                OnTN_NoteStateChanging(value);
                ReportPropertyChanging("TN_NoteState");
                _TN_NoteState = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TN_NoteState");
                OnTN_NoteStateChanged();
            }
        }
        private global::System.Int32 _TN_NoteState;
        partial void OnTN_NoteStateChanging(global::System.Int32 value);
        partial void OnTN_NoteStateChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Names the association without the trailing 1; this is the one read and written by
        /// tbl_HumanResourcesCreator and its reference property.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskNotes_tbl_HumanResources", "tbl_HumanResources")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public tbl_HumanResources tbl_HumanResourcesCreator
        {
            get
            {
                // Returns null when no related person is loaded or attached; assigning a person
                // goes through the same reference object and updates the relationship manager.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_HumanResources", "tbl_HumanResources").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_HumanResources", "tbl_HumanResources").Value = value;
            }
        }
        /// <summary>
        /// Reference object for the creator association, used for explicit Load or for reading the
        /// related key; hidden from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_HumanResources> tbl_HumanResourcesCreatorReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_HumanResources", "tbl_HumanResources");
            }
            set
            {
                // Null is ignored; a non-null reference is joined to this entity with
                // InitializeRelatedReference, which is how data-contract deserialization restores
                // it.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_HumanResources", "tbl_HumanResources", value);
                }
            }
        }
    
        /// <summary>
        /// Same target type and role name as the creator navigation; only the association name
        /// ending in 1 separates them, so swapping the two strings would swap the person each
        /// property returns.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskNotes_tbl_HumanResources1", "tbl_HumanResources")]
        [SoapIgnoreAttribute()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        public tbl_HumanResources tbl_HumanResourcesAssignedTo
        {
            get
            {
                // Returns the assigned person when one is loaded or attached for the association
                // ending in 1, otherwise null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_HumanResources1", "tbl_HumanResources").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_HumanResources1", "tbl_HumanResources").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_HumanResources> tbl_HumanResourcesAssignedToReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_HumanResources1", "tbl_HumanResources");
            }
            set
            {
                // As with the creator reference, null leaves the existing reference untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_HumanResources1", "tbl_HumanResources", value);
                }
            }
        }
    
        /// <summary>
        /// The task is left out of XML and SOAP output but kept in data-contract output, where
        /// IsReference=true lets a note and its task refer to each other without duplication.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskNotes_tbl_Task", "tbl_Task")]
        [SoapIgnoreAttribute()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        public tbl_Task tbl_Task
        {
            get
            {
                // Reads the task through the association named for notes, which is a different
                // association from the one tbl_TaskBreaks uses for its own tbl_Task property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_Task", "tbl_Task").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_Task", "tbl_Task").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_Task> tbl_TaskReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_Task", "tbl_Task");
            }
            set
            {
                // A null reference is skipped, so this setter can only attach a reference, never
                // remove one.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_Task", "tbl_Task", value);
                }
            }
        }

        #endregion
    }
}
