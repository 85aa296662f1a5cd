/*
 * Holds one project note as an Entity Framework EntityObject so an object context can track, save
 * and serialize it. Createtbl_ProjectNotes fills the five non-nullable columns through the public
 * setters, so the same hooks and change notifications run as for any later edit. Every scalar
 * setter runs its On...Changing hook, ReportPropertyChanging, StructuralObject.SetValidValue,
 * ReportPropertyChanged and its On...Changed hook in that order, so the change tracker sees the
 * old value before it is replaced. The navigation properties and their Reference twins reach
 * related tbl_HumanResources and tbl_Project entities through the RelationshipManager, keyed by
 * relationship and role strings that must match the model.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace ResourceTimePlanner.Model
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityType(NamespaceName = "NorlaRixResourceTimePlannerModel", Name = "tbl_ProjectNotes")]
    [Serializable()]
    [DataContract(IsReference = true)]
    public partial class tbl_ProjectNotes : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_ProjectNotes object.
        /// </summary>
        /// <param name="pN_ID">Initial value of the PN_ID property.</param>
        /// <param name="pN_Note">Initial value of the PN_Note property.</param>
        /// <param name="pN_NoteCreated">Initial value of the PN_NoteCreated property.</param>
        /// <param name="pN_FK_P_ID">Initial value of the PN_FK_P_ID property.</param>
        /// <param name="pN_NoteState">Initial value of the PN_NoteState property.</param>
        public static tbl_ProjectNotes Createtbl_ProjectNotes(global::System.Int64 pN_ID, global::System.String pN_Note, global::System.DateTime pN_NoteCreated, global::System.Int64 pN_FK_P_ID, global::System.Int32 pN_NoteState)
        {
            // Only the non-nullable columns are parameters; PN_FK_Creator_HR_ID and
            // PN_FK_AssignedTo_HR_ID keep their default null, and no related entity is attached
            // here.
            tbl_ProjectNotes tbl_ProjectNotes = new tbl_ProjectNotes();
            // The new object's _PN_ID is 0, so the key setter's guard decides what happens:
            // Createtbl_ProjectNotes(0, ...) leaves the field at 0 and fires no hook or
            // notification, whereas an id of 42 runs the full chain.
            tbl_ProjectNotes.PN_ID = pN_ID;
            // A null pN_Note throws here, because PN_Note's setter passes false to SetValidValue
            // and that overload rejects null with a ConstraintException.
            tbl_ProjectNotes.PN_Note = pN_Note;
            tbl_ProjectNotes.PN_NoteCreated = pN_NoteCreated;
            tbl_ProjectNotes.PN_FK_P_ID = pN_FK_P_ID;
            tbl_ProjectNotes.PN_NoteState = pN_NoteState;
            return tbl_ProjectNotes;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int64 PN_ID
        {
            get
            {
                return _PN_ID;
            }
            set
            {
                // Only the key setter compares before assigning. Re-assigning the current id
                // raises nothing, while a different id reaches ReportPropertyChanging, which
                // Entity Framework refuses with an exception once a context tracks the entity,
                // since key values may not change there.
                if (_PN_ID != value)
                {
                    OnPN_IDChanging(value);
                    // ReportPropertyChanging has to run before the field is written so the tracker
                    // can capture the original value; ReportPropertyChanged after the write marks
                    // the property as modified.
                    ReportPropertyChanging("PN_ID");
                    _PN_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PN_ID");
                    OnPN_IDChanged();
                }
            }
        }
        private global::System.Int64 _PN_ID;
        /// <summary>
        /// These partial hooks have no body here; another part of this partial class may implement
        /// them to inspect or react to a new id, and if none does, the language removes the calls.
        /// </summary>
        partial void OnPN_IDChanging(global::System.Int64 value);
        partial void OnPN_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String PN_Note
        {
            get
            {
                return _PN_Note;
            }
            set
            {
                // Non-key properties have no equality check, so assigning the note's current text
                // still runs both hooks and both notifications.
                OnPN_NoteChanging(value);
                ReportPropertyChanging("PN_Note");
                // The false argument marks the column as non-nullable: a null value throws a
                // ConstraintException here, after OnPN_NoteChanging and ReportPropertyChanging
                // have already run but before the field changes.
                _PN_Note = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PN_Note");
                OnPN_NoteChanged();
            }
        }
        private global::System.String _PN_Note;
        partial void OnPN_NoteChanging(global::System.String value);
        partial void OnPN_NoteChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime PN_NoteCreated
        {
            get
            {
                return _PN_NoteCreated;
            }
            set
            {
                OnPN_NoteCreatedChanging(value);
                ReportPropertyChanging("PN_NoteCreated");
                // Any DateTime, default(DateTime) included, is stored as given; the setter itself
                // adds no range or Kind check.
                _PN_NoteCreated = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PN_NoteCreated");
                OnPN_NoteCreatedChanged();
            }
        }
        private global::System.DateTime _PN_NoteCreated;
        partial void OnPN_NoteCreatedChanging(global::System.DateTime value);
        partial void OnPN_NoteCreatedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int64> PN_FK_Creator_HR_ID
        {
            get
            {
                return _PN_FK_Creator_HR_ID;
            }
            set
            {
                OnPN_FK_Creator_HR_IDChanging(value);
                ReportPropertyChanging("PN_FK_Creator_HR_ID");
                // The Nullable<long> overload accepts null, matching IsNullable=true above, so
                // clearing the creator id is a valid assignment and is still reported as a change.
                _PN_FK_Creator_HR_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PN_FK_Creator_HR_ID");
                OnPN_FK_Creator_HR_IDChanged();
            }
        }
        private Nullable<global::System.Int64> _PN_FK_Creator_HR_ID;
        partial void OnPN_FK_Creator_HR_IDChanging(Nullable<global::System.Int64> value);
        partial void OnPN_FK_Creator_HR_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int64> PN_FK_AssignedTo_HR_ID
        {
            get
            {
                return _PN_FK_AssignedTo_HR_ID;
            }
            set
            {
                OnPN_FK_AssignedTo_HR_IDChanging(value);
                ReportPropertyChanging("PN_FK_AssignedTo_HR_ID");
                // Same rules as the creator id: null is allowed and an unchanged value is still
                // reported as a change.
                _PN_FK_AssignedTo_HR_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PN_FK_AssignedTo_HR_ID");
                OnPN_FK_AssignedTo_HR_IDChanged();
            }
        }
        private Nullable<global::System.Int64> _PN_FK_AssignedTo_HR_ID;
        partial void OnPN_FK_AssignedTo_HR_IDChanging(Nullable<global::System.Int64> value);
        partial void OnPN_FK_AssignedTo_HR_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int64 PN_FK_P_ID
        {
            get
            {
                return _PN_FK_P_ID;
            }
            set
            {
                OnPN_FK_P_IDChanging(value);
                ReportPropertyChanging("PN_FK_P_ID");
                // PN_FK_P_ID is a plain number; this setter does not touch tbl_Project or its
                // reference, which are reached separately through the RelationshipManager.
                _PN_FK_P_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PN_FK_P_ID");
                OnPN_FK_P_IDChanged();
            }
        }
        private global::System.Int64 _PN_FK_P_ID;
        partial void OnPN_FK_P_IDChanging(global::System.Int64 value);
        partial void OnPN_FK_P_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 PN_NoteState
        {
            get
            {
                return _PN_NoteState;
            }
            set
            {
                OnPN_NoteStateChanging(value);
                ReportPropertyChanging("PN_NoteState");
                // Any Int32, negative values included, is stored unchanged; nothing here restricts
                // the range of the note state.
                _PN_NoteState = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PN_NoteState");
                OnPN_NoteStateChanged();
            }
        }
        private global::System.Int32 _PN_NoteState;
        partial void OnPN_NoteStateChanging(global::System.Int32 value);
        partial void OnPN_NoteStateChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectNotes_tbl_HumanResources", "tbl_HumanResources")]
        public tbl_HumanResources tbl_HumanResourcesCreator
        {
            get
            {
                // Value is null when no tbl_HumanResources is attached to this reference. Both
                // Creator properties use the relationship name without a suffix. That keeps them
                // apart from the AssignedTo pair, which targets the same type through the name
                // ending in 1.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_HumanResources", "tbl_HumanResources").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_HumanResources", "tbl_HumanResources").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<tbl_HumanResources> tbl_HumanResourcesCreatorReference
        {
            get
            {
                // Returns the EntityReference itself, so callers can load it or read its EntityKey
                // without going through Value. It must use the same relationship and role strings
                // as tbl_HumanResourcesCreator to describe the same link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_HumanResources", "tbl_HumanResources");
            }
            set
            {
                // Null is ignored rather than clearing anything. A non-null reference goes to
                // InitializeRelatedReference, which is how a reference restored by DataContract
                // deserialization of this DataMember gets bound to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_HumanResources", "tbl_HumanResources", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectNotes_tbl_HumanResources1", "tbl_HumanResources")]
        public tbl_HumanResources tbl_HumanResourcesAssignedTo
        {
            get
            {
                // The suffix 1 selects the second association to tbl_HumanResources; exchanging
                // these strings with the Creator ones would swap which person each property
                // returns.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_HumanResources1", "tbl_HumanResources").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_HumanResources1", "tbl_HumanResources").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<tbl_HumanResources> tbl_HumanResourcesAssignedToReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_HumanResources1", "tbl_HumanResources");
            }
            set
            {
                // As for the creator reference, a null value leaves the current reference
                // untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_HumanResources1", "tbl_HumanResources", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectNotes_tbl_Project", "tbl_Project")]
        public tbl_Project tbl_Project
        {
            get
            {
                // XmlIgnore and SoapIgnore keep the related project out of XML and SOAP
                // serialization. DataMember still includes it in DataContract serialization, where
                // IsReference on the class keeps shared objects from being written twice.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_Project", "tbl_Project").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_Project", "tbl_Project").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<tbl_Project> tbl_ProjectReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_Project", "tbl_Project");
            }
            set
            {
                // Null is skipped; only a supplied reference is initialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_Project", "tbl_Project", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
