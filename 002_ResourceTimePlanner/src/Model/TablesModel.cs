/*
 * Defines three entity classes for the Entity Framework ObjectContext API: sections, shift
 * assignments, and exceptions to shift assignments. All three derive from EntityObject. Every
 * scalar setter follows the same order: a partial Changing hook, ReportPropertyChanging, storing
 * the value through StructuralObject.SetValidValue, ReportPropertyChanged, then a partial Changed
 * hook. Navigation properties hold no fields of their own. They read and write through the
 * RelationshipManager, using association and role names that must match the mapping attributes.
 * Each static factory fills only the non-nullable members, so every nullable member starts as
 * null.
 */
#pragma warning disable 1591

using System;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_Sections")]
    public partial class tbl_Sections : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new tbl_Sections object.
        /// </summary>
        /// <param name="s_ID">Initial value of the S_ID property.</param>
        /// <param name="s_Name">Initial value of the S_Name property.</param>
        /// <param name="s_FK_P_ID">Initial value of the S_FK_P_ID property.</param>
        /// <param name="s_SectionNumber">Initial value of the S_SectionNumber property.</param>
        /// <param name="s_State">Initial value of the S_State property.</param>
        /// <param name="s_IsVisible">Initial value of the S_IsVisible property.</param>
        public static tbl_Sections Createtbl_Sections(long s_ID, string s_Name, long s_FK_P_ID, string s_SectionNumber, int s_State, bool s_IsVisible)
        {
            // The new instance is detached from any context, so the change notifications raised by
            // the setters below reach no change tracker yet. Nullable members such as S_Note,
            // S_FK_Parent_ID, S_FK_Import_ID, S_DeliveryDate and S_SectionNumberConv are not
            // parameters here and stay null. For example, Createtbl_Sections(5, "A", 3, "1.2", 0,
            // true) yields a section with S_ID 5 and S_FK_P_ID 3, and all five of those members
            // null.
            tbl_Sections tbl_Sections = new tbl_Sections();
            // This assignment goes through the key setter's equality guard. If s_ID is 0, it
            // equals the field's default, so no hooks or notifications run and the key simply
            // stays 0.
            tbl_Sections.S_ID = s_ID;
            // S_Name is declared non-nullable, so passing null here makes SetValidValue throw a
            // ConstraintException. The factory then fails before returning, and the partly built
            // object is discarded.
            tbl_Sections.S_Name = s_Name;
            tbl_Sections.S_FK_P_ID = s_FK_P_ID;
            // S_SectionNumber is required in the same way as S_Name. A null value throws inside
            // the setter, and S_State and S_IsVisible are never assigned.
            tbl_Sections.S_SectionNumber = s_SectionNumber;
            tbl_Sections.S_State = s_State;
            tbl_Sections.S_IsVisible = s_IsVisible;
            return tbl_Sections;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long S_ID
        {
            get
            {
                return _S_ID;
            }
            set
            {
                // Only the key setter has this guard. Re-assigning the key it already holds raises
                // no hooks and no notifications. For example, setting S_ID to 7 when it is already
                // 7 does nothing, while setting it to 8 runs the full sequence and leaves the
                // tracker to accept or reject the key change.
                if (_S_ID != value)
                {
                    // The hook runs before the store, so an implementation sees the incoming value
                    // while _S_ID still holds the old one. This lets it compare the two or throw
                    // to stop the write.
                    OnS_IDChanging(value);
                    // The string must match the property name exactly. The change tracker uses it
                    // to find the member being changed, and a mismatch would be reported against
                    // the wrong member or rejected.
                    ReportPropertyChanging("S_ID");
                    // For a long, SetValidValue returns the value unchanged. The call keeps the
                    // store path the same as for the types it does check.
                    _S_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    // This is raised only after the field holds the new value, so PropertyChanged
                    // listeners and the tracker read the updated state.
                    ReportPropertyChanged("S_ID");
                    OnS_IDChanged();
                }
            }
        }
        /// <summary>
        /// Holds 0 until assigned. The getter returns this field directly, with no loading or
        /// lookup.
        /// </summary>
        private long _S_ID;
        /// <summary>
        /// If no other part of this partial class implements these methods, the compiler removes
        /// both declarations and every call to them. The setter then costs only the notifications
        /// and the store.
        /// </summary>
        partial void OnS_IDChanging(long value);
        partial void OnS_IDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string S_Name
        {
            get
            {
                return _S_Name;
            }
            set
            {
                // Unlike the key, this setter has no equality check. Assigning the same text again
                // still raises both notifications, so the change tracker is told of a write.
                OnS_NameChanging(value);
                ReportPropertyChanging("S_Name");
                // The false argument marks the column non-nullable. Null is rejected with a
                // ConstraintException before the field changes, so the Changing notification has
                // already been sent but the Changed one never is.
                _S_Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("S_Name");
                OnS_NameChanged();
            }
        }
        private string _S_Name;
        partial void OnS_NameChanging(string value);
        partial void OnS_NameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> S_FK_Parent_ID
        {
            get
            {
                return _S_FK_Parent_ID;
            }
            set
            {
                // Null is a legal value here. Assigning null runs the same hook-and-notify
                // sequence as any number.
                OnS_FK_Parent_IDChanging(value);
                ReportPropertyChanging("S_FK_Parent_ID");
                // The nullable overload of SetValidValue accepts null and returns it as is,
                // clearing the stored value.
                _S_FK_Parent_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_FK_Parent_ID");
                OnS_FK_Parent_IDChanged();
            }
        }
        /// <summary>
        /// Starts as null, and the factory never sets it. A section built by Createtbl_Sections has
        /// no value here until one is assigned.
        /// </summary>
        private Nullable<long> _S_FK_Parent_ID;
        partial void OnS_FK_Parent_IDChanging(Nullable<long> value);
        partial void OnS_FK_Parent_IDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long S_FK_P_ID
        {
            get
            {
                return _S_FK_P_ID;
            }
            set
            {
                // Being a non-nullable long, this member can never hold null. A section created
                // without the factory keeps 0 here until it is assigned.
                OnS_FK_P_IDChanging(value);
                ReportPropertyChanging("S_FK_P_ID");
                _S_FK_P_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_FK_P_ID");
                OnS_FK_P_IDChanged();
            }
        }
        private long _S_FK_P_ID;
        partial void OnS_FK_P_IDChanging(long value);
        partial void OnS_FK_P_IDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string S_Note
        {
            get
            {
                return _S_Note;
            }
            set
            {
                OnS_NoteChanging(value);
                ReportPropertyChanging("S_Note");
                // Passing true allows null, so clearing the note is accepted. This contrasts with
                // S_Name and S_SectionNumber, whose setters throw on null.
                _S_Note = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("S_Note");
                OnS_NoteChanged();
            }
        }
        private string _S_Note;
        partial void OnS_NoteChanging(string value);
        partial void OnS_NoteChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string S_SectionNumber
        {
            get
            {
                return _S_SectionNumber;
            }
            set
            {
                OnS_SectionNumberChanging(value);
                ReportPropertyChanging("S_SectionNumber");
                // The section number is held as text and must not be null. An empty string passes
                // this check, because SetValidValue tests only for null.
                _S_SectionNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("S_SectionNumber");
                OnS_SectionNumberChanged();
            }
        }
        private string _S_SectionNumber;
        partial void OnS_SectionNumberChanging(string value);
        partial void OnS_SectionNumberChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> S_FK_Import_ID
        {
            get
            {
                return _S_FK_Import_ID;
            }
            set
            {
                OnS_FK_Import_IDChanging(value);
                ReportPropertyChanging("S_FK_Import_ID");
                // Null is accepted here, like S_FK_Parent_ID.
                _S_FK_Import_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_FK_Import_ID");
                OnS_FK_Import_IDChanged();
            }
        }
        private Nullable<long> _S_FK_Import_ID;
        partial void OnS_FK_Import_IDChanging(Nullable<long> value);
        partial void OnS_FK_Import_IDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int S_State
        {
            get
            {
                return _S_State;
            }
            set
            {
                OnS_StateChanging(value);
                ReportPropertyChanging("S_State");
                // Any int is stored. This setter applies no range or allowed-value check to the
                // state, so limits must be enforced by callers or by a Changing hook.
                _S_State = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_State");
                OnS_StateChanged();
            }
        }
        private int _S_State;
        partial void OnS_StateChanging(int value);
        partial void OnS_StateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool S_IsVisible
        {
            get
            {
                return _S_IsVisible;
            }
            set
            {
                OnS_IsVisibleChanging(value);
                ReportPropertyChanging("S_IsVisible");
                // A bool has no invalid values, so SetValidValue passes it straight through. The
                // notifications are still raised on every assignment, including one that repeats
                // the current value.
                _S_IsVisible = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_IsVisible");
                OnS_IsVisibleChanged();
            }
        }
        private bool _S_IsVisible;
        partial void OnS_IsVisibleChanging(bool value);
        partial void OnS_IsVisibleChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> S_DeliveryDate
        {
            get
            {
                return _S_DeliveryDate;
            }
            set
            {
                OnS_DeliveryDateChanging(value);
                ReportPropertyChanging("S_DeliveryDate");
                // Assigning null clears the date. The setter does not check the date against any
                // other member of the section.
                _S_DeliveryDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_DeliveryDate");
                OnS_DeliveryDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _S_DeliveryDate;
        partial void OnS_DeliveryDateChanging(Nullable<global::System.DateTime> value);
        partial void OnS_DeliveryDateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> S_SectionNumberConv
        {
            get
            {
                return _S_SectionNumberConv;
            }
            set
            {
                OnS_SectionNumberConvChanging(value);
                ReportPropertyChanging("S_SectionNumberConv");
                // This setter does not read or update S_SectionNumber, and that setter does not
                // touch this one. The two members change independently unless a partial hook keeps
                // them in step.
                _S_SectionNumberConv = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("S_SectionNumberConv");
                OnS_SectionNumberConvChanged();
            }
        }
        private Nullable<long> _S_SectionNumberConv;
        partial void OnS_SectionNumberConvChanging(Nullable<long> value);
        partial void OnS_SectionNumberConvChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Sections_tbl_Project", "tbl_Project")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public tbl_Project tbl_Project
        {
            get
            {
                // The first argument is the namespace-qualified association name and the second is
                // the target role. Both must match the mapping exactly, or the relationship
                // manager fails at run time. The result is null when no related project is loaded
                // or attached.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_Sections_tbl_Project", "tbl_Project").Value;
            }
            // Setting Value re-points this section to another project. Setting it to null removes
            // the link to the current one.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_Sections_tbl_Project", "tbl_Project").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tbl_Project> tbl_ProjectReference
        {
            get
            {
                // Returns the EntityReference object itself rather than the project. Callers use
                // it to load the project, check whether it is loaded, or read or set its key
                // without materialising the entity.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_Sections_tbl_Project", "tbl_Project");
            }
            set
            {
                // A null assignment is ignored, so the existing reference stays in place. A
                // non-null reference is handed to InitializeRelatedReference, which lets a
                // deserialized reference be attached to this entity.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_Sections_tbl_Project", "tbl_Project", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Sections_tbl_Sections", "tbl_Sections1")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<tbl_Sections> tbl_Sections1
        {
            get
            {
                // This is one end of a self-association on the section type, and tbl_Sections2
                // below is the other end. Adding a section to this collection sets that section's
                // tbl_Sections2 to this one through relationship fix-up.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_Sections_tbl_Sections", "tbl_Sections1");
            }
            set
            {
                // As with the reference setters, null is skipped and only a non-null collection is
                // passed to InitializeRelatedCollection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_Sections_tbl_Sections", "tbl_Sections1", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Sections_tbl_Sections", "tbl_Sections")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public tbl_Sections tbl_Sections2
        {
            get
            {
                // The role name here is "tbl_Sections", not the property name tbl_Sections2. The
                // string passed to the manager must keep that role name even if the property is
                // renamed.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_Sections_tbl_Sections", "tbl_Sections").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_Sections_tbl_Sections", "tbl_Sections").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tbl_Sections> tbl_Sections2Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_Sections_tbl_Sections", "tbl_Sections");
            }
            set
            {
                // Shares the association and role strings with tbl_Sections2. Changing one set of
                // strings without the other would make the two properties address different
                // relationship ends.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Sections>("NorlaRixResourceTimePlannerModel.FK_tbl_Sections_tbl_Sections", "tbl_Sections", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Task_tbl_Sections", "tbl_Task")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<tbl_Task> tbl_Task
        {
            get
            {
                // Holds the tasks on the many side of the task-to-section association. Adding a
                // task here links it to this section in the context's relationship state.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Sections", "tbl_Task");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Sections", "tbl_Task", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_SectionNotes_tbl_Sections", "tbl_SectionNotes")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<tbl_SectionNotes> tbl_SectionNotes
        {
            get
            {
                // Works the same way for section notes. The association name must match the
                // attribute above so the manager finds the mapped relationship.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_SectionNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_Sections", "tbl_SectionNotes");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_SectionNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_Sections", "tbl_SectionNotes", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_ShiftAssignments")]
    public partial class tbl_ShiftAssignments : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new tbl_ShiftAssignments object.
        /// </summary>
        /// <param name="sHA_ID">Initial value of the SHA_ID property.</param>
        /// <param name="sHA_FK_SH_ID">Initial value of the SHA_FK_SH_ID property.</param>
        /// <param name="sHA_FK_D_ID">Initial value of the SHA_FK_D_ID property.</param>
        /// <param name="sHA_FK_HR_ID">Initial value of the SHA_FK_HR_ID property.</param>
        /// <param name="sHA_Start">Initial value of the SHA_Start property.</param>
        /// <param name="sHA_End">Initial value of the SHA_End property.</param>
        public static tbl_ShiftAssignments Createtbl_ShiftAssignments(long sHA_ID, long sHA_FK_SH_ID, long sHA_FK_D_ID, long sHA_FK_HR_ID, global::System.DateTime sHA_Start, global::System.DateTime sHA_End)
        {
            // Sets the shift, department and human-resource keys together with both times. No
            // check is made that sHA_End falls after sHA_Start, so a start of 10:00 with an end of
            // 08:00 is stored as given.
            tbl_ShiftAssignments tbl_ShiftAssignments = new tbl_ShiftAssignments();
            // Like S_ID, this key assignment passes through the equality guard, so an sHA_ID of 0
            // triggers nothing on the fresh object.
            tbl_ShiftAssignments.SHA_ID = sHA_ID;
            tbl_ShiftAssignments.SHA_FK_SH_ID = sHA_FK_SH_ID;
            tbl_ShiftAssignments.SHA_FK_D_ID = sHA_FK_D_ID;
            tbl_ShiftAssignments.SHA_FK_HR_ID = sHA_FK_HR_ID;
            tbl_ShiftAssignments.SHA_Start = sHA_Start;
            tbl_ShiftAssignments.SHA_End = sHA_End;
            return tbl_ShiftAssignments;
        }
        #endregion
    
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long SHA_ID
        {
            get
            {
                return _SHA_ID;
            }
            set
            {
                // Repeating the current key value is a no-op here as well. Only an actual change
                // reaches ReportPropertyChanging and the tracker.
                if (_SHA_ID != value)
                {
                    OnSHA_IDChanging(value);
                    ReportPropertyChanging("SHA_ID");
                    _SHA_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SHA_ID");
                    OnSHA_IDChanged();
                }
            }
        }
        private long _SHA_ID;
        partial void OnSHA_IDChanging(long value);
        partial void OnSHA_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long SHA_FK_SH_ID
        {
            get
            {
                return _SHA_FK_SH_ID;
            }
            set
            {
                // This scalar and the tbl_Shifts navigation property are separate members. Neither
                // setter in this class updates the other, so keeping them consistent is left to
                // the framework or to the caller.
                OnSHA_FK_SH_IDChanging(value);
                ReportPropertyChanging("SHA_FK_SH_ID");
                _SHA_FK_SH_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SHA_FK_SH_ID");
                OnSHA_FK_SH_IDChanged();
            }
        }
        private long _SHA_FK_SH_ID;
        partial void OnSHA_FK_SH_IDChanging(long value);
        partial void OnSHA_FK_SH_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long SHA_FK_D_ID
        {
            get
            {
                return _SHA_FK_D_ID;
            }
            set
            {
                // The department key follows the same rule as the shift key. It is a non-nullable
                // long with no range check, and it is not tied to tbl_Departments within this
                // class.
                OnSHA_FK_D_IDChanging(value);
                ReportPropertyChanging("SHA_FK_D_ID");
                _SHA_FK_D_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SHA_FK_D_ID");
                OnSHA_FK_D_IDChanged();
            }
        }
        private long _SHA_FK_D_ID;
        partial void OnSHA_FK_D_IDChanging(long value);
        partial void OnSHA_FK_D_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long SHA_FK_HR_ID
        {
            get
            {
                return _SHA_FK_HR_ID;
            }
            set
            {
                // The human-resource key likewise defaults to 0 when set outside the factory.
                // Nothing here verifies that the referenced row exists.
                OnSHA_FK_HR_IDChanging(value);
                ReportPropertyChanging("SHA_FK_HR_ID");
                _SHA_FK_HR_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SHA_FK_HR_ID");
                OnSHA_FK_HR_IDChanged();
            }
        }
        private long _SHA_FK_HR_ID;
        partial void OnSHA_FK_HR_IDChanging(long value);
        partial void OnSHA_FK_HR_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime SHA_Start
        {
            get
            {
                return _SHA_Start;
            }
            set
            {
                OnSHA_StartChanging(value);
                ReportPropertyChanging("SHA_Start");
                // DateTime values are passed through SetValidValue and stored. The setter does not
                // compare the value with SHA_End.
                _SHA_Start = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SHA_Start");
                OnSHA_StartChanged();
            }
        }
        private global::System.DateTime _SHA_Start;
        partial void OnSHA_StartChanging(global::System.DateTime value);
        partial void OnSHA_StartChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime SHA_End
        {
            get
            {
                return _SHA_End;
            }
            set
            {
                // The end time is stored without any ordering check against SHA_Start, so each of
                // the two setters can be called in either order.
                OnSHA_EndChanging(value);
                ReportPropertyChanging("SHA_End");
                _SHA_End = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SHA_End");
                OnSHA_EndChanged();
            }
        }
        private global::System.DateTime _SHA_End;
        partial void OnSHA_EndChanging(global::System.DateTime value);
        partial void OnSHA_EndChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftAssignments_tbl_Departments", "tbl_Departments")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public tbl_Departments tbl_Departments
        {
            get
            {
                // Reads the related department through the association named in the attribute. The
                // result is null unless the department is loaded or attached.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Departments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_Departments", "tbl_Departments").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Departments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_Departments", "tbl_Departments").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tbl_Departments> tbl_DepartmentsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Departments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_Departments", "tbl_Departments");
            }
            set
            {
                // Assigning null to this reference property leaves the existing department
                // reference untouched.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Departments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_Departments", "tbl_Departments", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftAssignments_tbl_HumanResources", "tbl_HumanResources")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public tbl_HumanResources tbl_HumanResources
        {
            get
            {
                // Uses the human-resources association. As with the other references, changing the
                // qualified name or role string breaks the lookup at run time.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_HumanResources", "tbl_HumanResources").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_HumanResources", "tbl_HumanResources").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tbl_HumanResources> tbl_HumanResourcesReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_HumanResources", "tbl_HumanResources");
            }
            set
            {
                // Only a non-null reference is initialised, so clearing the link must go through
                // tbl_HumanResources = null instead.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_HumanResources", "tbl_HumanResources", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftAssignments_tbl_Shifts", "tbl_Shifts")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public tbl_Shifts tbl_Shifts
        {
            get
            {
                // Resolves the shift this assignment belongs to. The reverse collection is not
                // defined in this document's shift type.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_Shifts", "tbl_Shifts").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_Shifts", "tbl_Shifts").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tbl_Shifts> tbl_ShiftsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_Shifts", "tbl_Shifts");
            }
            set
            {
                // Null is ignored here in the same way as for the other reference properties.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_Shifts", "tbl_Shifts", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftAssignmentsExceptions_tbl_ShiftAssignments", "tbl_ShiftAssignmentsExceptions")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<tbl_ShiftAssignmentsExceptions> tbl_ShiftAssignmentsExceptions
        {
            get
            {
                // Holds the many side of the association whose single side is tbl_ShiftAssignments
                // on the exception class below. Adding an exception here sets that exception's
                // tbl_ShiftAssignments to this assignment.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ShiftAssignmentsExceptions>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignmentsExceptions_tbl_ShiftAssignments", "tbl_ShiftAssignmentsExceptions");
            }
            set
            {
                // A null collection is skipped, and a non-null one is wired in through
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ShiftAssignmentsExceptions>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignmentsExceptions_tbl_ShiftAssignments", "tbl_ShiftAssignmentsExceptions", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_ShiftAssignmentsExceptions")]
    public partial class tbl_ShiftAssignmentsExceptions : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new tbl_ShiftAssignmentsExceptions object.
        /// </summary>
        /// <param name="sHAE_ID">Initial value of the SHAE_ID property.</param>
        /// <param name="sHAE_FK_SHA_ID">Initial value of the SHAE_FK_SHA_ID property.</param>
        /// <param name="sHAE_Start">Initial value of the SHAE_Start property.</param>
        /// <param name="sHAE_End">Initial value of the SHAE_End property.</param>
        public static tbl_ShiftAssignmentsExceptions Createtbl_ShiftAssignmentsExceptions(long sHAE_ID, long sHAE_FK_SHA_ID, global::System.DateTime sHAE_Start, global::System.DateTime sHAE_End)
        {
            // Fills the exception's key, its owning assignment key and both times. The times are
            // not checked against each other or against the assignment's own SHA_Start and
            // SHA_End.
            tbl_ShiftAssignmentsExceptions tbl_ShiftAssignmentsExceptions = new tbl_ShiftAssignmentsExceptions();
            tbl_ShiftAssignmentsExceptions.SHAE_ID = sHAE_ID;
            tbl_ShiftAssignmentsExceptions.SHAE_FK_SHA_ID = sHAE_FK_SHA_ID;
            tbl_ShiftAssignmentsExceptions.SHAE_Start = sHAE_Start;
            tbl_ShiftAssignmentsExceptions.SHAE_End = sHAE_End;
            return tbl_ShiftAssignmentsExceptions;
        }
        #endregion
    
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long SHAE_ID
        {
            get
            {
                return _SHAE_ID;
            }
            set
            {
                // The key guard works as on the other two classes: re-assigning the same SHAE_ID
                // produces no notifications.
                if (_SHAE_ID != value)
                {
                    OnSHAE_IDChanging(value);
                    ReportPropertyChanging("SHAE_ID");
                    _SHAE_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SHAE_ID");
                    OnSHAE_IDChanged();
                }
            }
        }
        private long _SHAE_ID;
        partial void OnSHAE_IDChanging(long value);
        partial void OnSHAE_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long SHAE_FK_SHA_ID
        {
            get
            {
                return _SHAE_FK_SHA_ID;
            }
            set
            {
                // Holds the owning assignment's key as a plain long. Setting it does not change
                // tbl_ShiftAssignments within this class.
                OnSHAE_FK_SHA_IDChanging(value);
                ReportPropertyChanging("SHAE_FK_SHA_ID");
                _SHAE_FK_SHA_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SHAE_FK_SHA_ID");
                OnSHAE_FK_SHA_IDChanged();
            }
        }
        private long _SHAE_FK_SHA_ID;
        partial void OnSHAE_FK_SHA_IDChanging(long value);
        partial void OnSHAE_FK_SHA_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime SHAE_Start
        {
            get
            {
                return _SHAE_Start;
            }
            set
            {
                // The exception start is stored as given. Nothing here requires it to lie inside
                // the assignment's SHA_Start to SHA_End range.
                OnSHAE_StartChanging(value);
                ReportPropertyChanging("SHAE_Start");
                _SHAE_Start = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SHAE_Start");
                OnSHAE_StartChanged();
            }
        }
        private global::System.DateTime _SHAE_Start;
        partial void OnSHAE_StartChanging(global::System.DateTime value);
        partial void OnSHAE_StartChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime SHAE_End
        {
            get
            {
                return _SHAE_End;
            }
            set
            {
                // The exception end is likewise unchecked against SHAE_Start, so an end before the
                // start is stored.
                OnSHAE_EndChanging(value);
                ReportPropertyChanging("SHAE_End");
                _SHAE_End = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SHAE_End");
                OnSHAE_EndChanged();
            }
        }
        private global::System.DateTime _SHAE_End;
        partial void OnSHAE_EndChanging(global::System.DateTime value);
        partial void OnSHAE_EndChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftAssignmentsExceptions_tbl_ShiftAssignments", "tbl_ShiftAssignments")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public tbl_ShiftAssignments tbl_ShiftAssignments
        {
            get
            {
                // This is the single-valued end of the association whose collection end is
                // tbl_ShiftAssignmentsExceptions. Both properties pass the same qualified
                // association name and must keep it in sync.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ShiftAssignments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignmentsExceptions_tbl_ShiftAssignments", "tbl_ShiftAssignments").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ShiftAssignments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignmentsExceptions_tbl_ShiftAssignments", "tbl_ShiftAssignments").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<tbl_ShiftAssignments> tbl_ShiftAssignmentsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ShiftAssignments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignmentsExceptions_tbl_ShiftAssignments", "tbl_ShiftAssignments");
            }
            set
            {
                // A null value leaves the current reference in place, and a non-null
                // EntityReference is attached through InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_ShiftAssignments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignmentsExceptions_tbl_ShiftAssignments", "tbl_ShiftAssignments", value);
                }
            }
        }

        #endregion

    }
}
#pragma warning restore 1591
