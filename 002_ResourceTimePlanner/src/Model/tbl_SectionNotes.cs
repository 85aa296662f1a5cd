/*
 * Holds one section note as an Entity Framework EntityObject, tracked, saved and serialized
 * through an object context. Createtbl_SectionNotes assigns the five non-nullable columns via the
 * public setters, so hooks and change notifications run exactly as for later edits. Each scalar
 * setter calls its On...Changing hook, ReportPropertyChanging, StructuralObject.SetValidValue,
 * ReportPropertyChanged and On...Changed in that order, so the change tracker captures the old
 * value before it is overwritten. Three navigation properties, each with a Reference twin, reach
 * two tbl_HumanResources entities and a tbl_Sections entity through the RelationshipManager, keyed
 * by strings that must match the model.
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
    [EdmEntityType(NamespaceName = "NorlaRixResourceTimePlannerModel", Name = "tbl_SectionNotes")]
    [Serializable()]
    [DataContract(IsReference = true)]
    public partial class tbl_SectionNotes : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_SectionNotes object.
        /// </summary>
        /// <param name="sN_ID">Initial value of the SN_ID property.</param>
        /// <param name="sN_Note">Initial value of the SN_Note property.</param>
        /// <param name="sN_NoteCreated">Initial value of the SN_NoteCreated property.</param>
        /// <param name="sN_FK_S_ID">Initial value of the SN_FK_S_ID property.</param>
        /// <param name="sN_NoteState">Initial value of the SN_NoteState property.</param>
        public static tbl_SectionNotes Createtbl_SectionNotes(global::System.Int64 sN_ID, global::System.String sN_Note, global::System.DateTime sN_NoteCreated, global::System.Int64 sN_FK_S_ID, global::System.Int32 sN_NoteState)
        {
            // The nullable SN_FK_Creator_HR_ID and SN_FK_AssignedTo_HR_ID are not parameters and
            // stay null; the factory attaches no related entity.
            tbl_SectionNotes tbl_SectionNotes = new tbl_SectionNotes();
            // The new object's _SN_ID starts at 0, so an sN_ID of 0 is skipped by the key guard
            // with no hook or notification, while a value such as 7 runs the whole chain.
            tbl_SectionNotes.SN_ID = sN_ID;
            // Passing null for sN_Note throws here, since SN_Note's setter marks the value as
            // non-nullable for SetValidValue.
            tbl_SectionNotes.SN_Note = sN_Note;
            tbl_SectionNotes.SN_NoteCreated = sN_NoteCreated;
            tbl_SectionNotes.SN_FK_S_ID = sN_FK_S_ID;
            tbl_SectionNotes.SN_NoteState = sN_NoteState;
            return tbl_SectionNotes;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int64 SN_ID
        {
            get
            {
                return _SN_ID;
            }
            set
            {
                // Only the key setter compares first. Assigning the current id does nothing; a
                // different id reaches ReportPropertyChanging, which Entity Framework rejects with
                // an exception for an entity a context is tracking, because keys may not change
                // there.
                if (_SN_ID != value)
                {
                    OnSN_IDChanging(value);
                    // The Changing report precedes the write so the original value can be
                    // recorded, and the Changed report follows it to mark the property modified.
                    ReportPropertyChanging("SN_ID");
                    _SN_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SN_ID");
                    OnSN_IDChanged();
                }
            }
        }
        private global::System.Int64 _SN_ID;
        /// <summary>
        /// These partial hooks have no body here; another part of this partial class may implement
        /// them to act on a new id, and where none does, the language removes the calls.
        /// </summary>
        partial void OnSN_IDChanging(global::System.Int64 value);
        partial void OnSN_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String SN_Note
        {
            get
            {
                return _SN_Note;
            }
            set
            {
                // Without an equality check, re-assigning the current text still raises both hooks
                // and both notifications.
                OnSN_NoteChanging(value);
                ReportPropertyChanging("SN_Note");
                // false means null is not allowed: a null note throws a ConstraintException after
                // the Changing hook and report have run, leaving the field unchanged.
                _SN_Note = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SN_Note");
                OnSN_NoteChanged();
            }
        }
        private global::System.String _SN_Note;
        partial void OnSN_NoteChanging(global::System.String value);
        partial void OnSN_NoteChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime SN_NoteCreated
        {
            get
            {
                return _SN_NoteCreated;
            }
            set
            {
                OnSN_NoteCreatedChanging(value);
                ReportPropertyChanging("SN_NoteCreated");
                // The timestamp is stored as given; this setter applies no range or Kind check.
                _SN_NoteCreated = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SN_NoteCreated");
                OnSN_NoteCreatedChanged();
            }
        }
        private global::System.DateTime _SN_NoteCreated;
        partial void OnSN_NoteCreatedChanging(global::System.DateTime value);
        partial void OnSN_NoteCreatedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int64> SN_FK_Creator_HR_ID
        {
            get
            {
                return _SN_FK_Creator_HR_ID;
            }
            set
            {
                OnSN_FK_Creator_HR_IDChanging(value);
                ReportPropertyChanging("SN_FK_Creator_HR_ID");
                // Null is a valid value for this Nullable<long>, matching IsNullable=true, so the
                // creator id can be cleared.
                _SN_FK_Creator_HR_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SN_FK_Creator_HR_ID");
                OnSN_FK_Creator_HR_IDChanged();
            }
        }
        private Nullable<global::System.Int64> _SN_FK_Creator_HR_ID;
        partial void OnSN_FK_Creator_HR_IDChanging(Nullable<global::System.Int64> value);
        partial void OnSN_FK_Creator_HR_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int64> SN_FK_AssignedTo_HR_ID
        {
            get
            {
                return _SN_FK_AssignedTo_HR_ID;
            }
            set
            {
                OnSN_FK_AssignedTo_HR_IDChanging(value);
                ReportPropertyChanging("SN_FK_AssignedTo_HR_ID");
                // Follows the creator id's rules: null is accepted and an unchanged value is still
                // reported as a change.
                _SN_FK_AssignedTo_HR_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SN_FK_AssignedTo_HR_ID");
                OnSN_FK_AssignedTo_HR_IDChanged();
            }
        }
        private Nullable<global::System.Int64> _SN_FK_AssignedTo_HR_ID;
        partial void OnSN_FK_AssignedTo_HR_IDChanging(Nullable<global::System.Int64> value);
        partial void OnSN_FK_AssignedTo_HR_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int64 SN_FK_S_ID
        {
            get
            {
                return _SN_FK_S_ID;
            }
            set
            {
                OnSN_FK_S_IDChanging(value);
                ReportPropertyChanging("SN_FK_S_ID");
                // Stores the section id as a number only; the tbl_Sections navigation property is
                // reached separately through the RelationshipManager and is not touched here.
                _SN_FK_S_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SN_FK_S_ID");
                OnSN_FK_S_IDChanged();
            }
        }
        private global::System.Int64 _SN_FK_S_ID;
        partial void OnSN_FK_S_IDChanging(global::System.Int64 value);
        partial void OnSN_FK_S_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 SN_NoteState
        {
            get
            {
                return _SN_NoteState;
            }
            set
            {
                OnSN_NoteStateChanging(value);
                ReportPropertyChanging("SN_NoteState");
                // Any Int32 is accepted as the note state; the setter imposes no range.
                _SN_NoteState = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SN_NoteState");
                OnSN_NoteStateChanged();
            }
        }
        private global::System.Int32 _SN_NoteState;
        partial void OnSN_NoteStateChanging(global::System.Int32 value);
        partial void OnSN_NoteStateChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_SectionNotes_tbl_HumanResources", "tbl_HumanResources")]
        public tbl_HumanResources tbl_HumanResourcesCreator
        {
            get
            {
                // Value is null when nothing is attached to this reference. The relationship name
                // without suffix belongs to the Creator pair and the AssignedTo pair uses the one
                // ending in 1, which is how the two links to tbl_HumanResources stay distinct.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_HumanResources", "tbl_HumanResources").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_HumanResources", "tbl_HumanResources").Value = value;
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
                // Hands out the EntityReference itself, for loading or reading its EntityKey
                // without Value; its strings must match those of tbl_HumanResourcesCreator.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_HumanResources", "tbl_HumanResources");
            }
            set
            {
                // A null value is ignored. A non-null one is bound with
                // InitializeRelatedReference, which is how a reference restored through
                // DataContract deserialization of this DataMember joins the entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_HumanResources", "tbl_HumanResources", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_SectionNotes_tbl_HumanResources1", "tbl_HumanResources")]
        public tbl_HumanResources tbl_HumanResourcesAssignedTo
        {
            get
            {
                // Swapping these strings with the Creator ones would swap which tbl_HumanResources
                // each property returns.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_HumanResources1", "tbl_HumanResources").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_HumanResources1", "tbl_HumanResources").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_HumanResources1", "tbl_HumanResources");
            }
            set
            {
                // Null leaves the current reference as it is.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_HumanResources1", "tbl_HumanResources", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_SectionNotes_tbl_Sections", "tbl_Sections")]
        public tbl_Sections tbl_Sections
        {
            get
            {
                // XmlIgnore and SoapIgnore exclude the related section from XML and SOAP output.
                // DataMember keeps it in DataContract serialization, where IsReference on the
                // class prevents shared objects from being written twice.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_Sections", "tbl_Sections").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_Sections", "tbl_Sections").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<tbl_Sections> tbl_SectionsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_Sections", "tbl_Sections");
            }
            set
            {
                // Only a non-null reference is initialized; null is skipped.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_Sections", "tbl_Sections", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
