/*
 * Declares three Entity Framework entity classes, tbl_Shifts, tbl_ShiftDays and tbl_ShiftScopes,
 * each deriving from EntityObject so an object context can track its changes and relationships. A
 * tbl_Shifts holds a collection of tbl_ShiftDays, and each tbl_ShiftDays holds a collection of
 * tbl_ShiftScopes; the single-valued end of each link is exposed both as an entity and as an
 * EntityReference. Every scalar setter follows the same order: ReportPropertyChanging, then
 * StructuralObject.SetValidValue, then ReportPropertyChanged. Navigation properties go through the
 * entity's RelationshipManager, keyed by relationship and role name strings, and the manager keeps
 * both ends of a link in step. The static factory methods fill only the non-nullable scalars.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.ComponentModel;
using ResourceTimePlanner.Model;
using System.Xml.Serialization;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// IsReference = true makes the data contract serializer keep object identity, so the two-way
    /// links between shifts, days and scopes serialize as references instead of looping forever.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "NorlaRixResourceTimePlannerModel", Name = "tbl_ShiftDays")]
    public class tbl_ShiftDays : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tbl_ShiftDays object.
        /// </summary>
        /// <param name="sD_ID">Initial value of the SD_ID property.</param>
        /// <param name="sD_Day">Initial value of the SD_Day property.</param>
        /// <param name="sD_FK_SH_ID">Initial value of the SD_FK_SH_ID property.</param>
        public static tbl_ShiftDays Createtbl_ShiftDays(long sD_ID, int sD_Day, long sD_FK_SH_ID)
        {
            // Builds a detached instance with the three required values; for example
            // Createtbl_ShiftDays(5, 2, 1) yields SD_ID 5, SD_Day 2 and SD_FK_SH_ID 1, and no
            // related entities are set.
            tbl_ShiftDays tbl_ShiftDays = new tbl_ShiftDays();
            tbl_ShiftDays.SD_ID = sD_ID;
            tbl_ShiftDays.SD_Day = sD_Day;
            tbl_ShiftDays.SD_FK_SH_ID = sD_FK_SH_ID;
            return tbl_ShiftDays;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// Entity key of the row, marked EntityKeyProperty = true in the model metadata.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        public long SD_ID
        {
            get
            {
                return _SD_ID;
            }
            set
            {
                // Unlike the non-key setters, this one returns early when the value is equal, so
                // assigning the current key raises no change notifications at all.
                if (_SD_ID != value)
                {
                    // The changing call must come before the field write and the changed call
                    // after it, so the tracker sees the old value first and the new value last.
                    this.ReportPropertyChanging("SD_ID");
                    _SD_ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("SD_ID");
                }
            }
        }
        private long _SD_ID;

        /// <summary>
        /// Non-key int column; SetValidValue on an int returns the value unchanged, so any int is
        /// stored.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public int SD_Day
        {
            get
            {
                return _SD_Day;
            }
            set
            {
                // Change notifications are raised on every assignment here, even when the new
                // value equals the old one.
                this.ReportPropertyChanging("SD_Day");
                _SD_Day = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SD_Day");
            }
        }
        private int _SD_Day;

        /// <summary>
        /// Scalar long the model declares non-nullable, kept separately from the tbl_Shifts
        /// navigation property below.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public long SD_FK_SH_ID
        {
            get
            {
                return _SD_FK_SH_ID;
            }
            set
            {
                this.ReportPropertyChanging("SD_FK_SH_ID");
                _SD_FK_SH_ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SD_FK_SH_ID");
            }
        }
        private long _SD_FK_SH_ID;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the XML and SOAP serializers off this property, which
        /// points back to the parent shift and would otherwise form a cycle.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftDays_tbl_Shifts", "tbl_Shifts")]
        [XmlIgnore()]
        [SoapIgnore()]
        public tbl_Shifts tbl_Shifts
        {
            get
            {
                // Returns the Value of the reference for the FK_tbl_ShiftDays_tbl_Shifts
                // relationship, which is null when the reference holds no entity; the relationship
                // and role strings must match the model exactly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftDays_tbl_Shifts", "tbl_Shifts").Value;
            }
            // Assigning through the reference lets the RelationshipManager update both ends, so
            // the day also shows up in the shift's tbl_ShiftDays collection.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftDays_tbl_Shifts", "tbl_Shifts").Value = value;
            }
        }

        /// <summary>
        /// Exposes the EntityReference itself so callers can load it or inspect its key; hidden
        /// from designers by Browsable(false).
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [BrowsableAttribute(false)]
        public EntityReference<tbl_Shifts> tbl_ShiftsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftDays_tbl_Shifts", "tbl_Shifts");
            }
            set
            {
                // A null assignment is ignored, and a non-null one is attached with
                // InitializeRelatedReference, which is how a reference read by the data contract
                // serializer gets wired back to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Shifts>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftDays_tbl_Shifts", "tbl_Shifts", value);
                }
            }
        }

        /// <summary>
        /// Child collection for the FK_tbl_ShiftScopes_tbl_ShiftDays relationship; only the data
        /// contract serializer includes it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftScopes_tbl_ShiftDays", "tbl_ShiftScopes")]
        [XmlIgnore()]
        [SoapIgnore()]
        public EntityCollection<tbl_ShiftScopes> tbl_ShiftScopes
        {
            get
            {
                // The getter hands back the collection the RelationshipManager keeps for this
                // relationship, which is empty when no scopes are present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ShiftScopes>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftScopes_tbl_ShiftDays", "tbl_ShiftScopes");
            }
            set
            {
                // As with the reference setter, null is skipped and a non-null collection is
                // attached with InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ShiftScopes>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftScopes_tbl_ShiftDays", "tbl_ShiftScopes", value);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Parent entity of the model, linked to days, assignments, tasks and application settings; it
    /// has the same serialization attributes as the other entities.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "NorlaRixResourceTimePlannerModel", Name = "tbl_Shifts")]
    public class tbl_Shifts : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tbl_Shifts object.
        /// </summary>
        /// <param name="sH_ID">Initial value of the SH_ID property.</param>
        /// <param name="sH_Name">Initial value of the SH_Name property.</param>
        /// <param name="sH_StartTime">Initial value of the SH_StartTime property.</param>
        /// <param name="sH_EndTime">Initial value of the SH_EndTime property.</param>
        /// <param name="sH_StartWeekDay">Initial value of the SH_StartWeekDay property.</param>
        /// <param name="sH_EndWeekDay">Initial value of the SH_EndWeekDay property.</param>
        /// <param name="sH_IsActive">Initial value of the SH_IsActive property.</param>
        /// <param name="sH_IsDeleted">Initial value of the SH_IsDeleted property.</param>
        public static tbl_Shifts Createtbl_Shifts(long sH_ID, string sH_Name, int sH_StartTime, int sH_EndTime, int sH_StartWeekDay, int sH_EndWeekDay, bool sH_IsActive, bool sH_IsDeleted)
        {
            // Only the non-nullable columns are set, so SH_Color stays null; a null sH_Name makes
            // SetValidValue throw while the object is being built.
            tbl_Shifts tbl_Shifts = new tbl_Shifts();
            tbl_Shifts.SH_ID = sH_ID;
            tbl_Shifts.SH_Name = sH_Name;
            tbl_Shifts.SH_StartTime = sH_StartTime;
            tbl_Shifts.SH_EndTime = sH_EndTime;
            tbl_Shifts.SH_StartWeekDay = sH_StartWeekDay;
            tbl_Shifts.SH_EndWeekDay = sH_EndWeekDay;
            tbl_Shifts.SH_IsActive = sH_IsActive;
            tbl_Shifts.SH_IsDeleted = sH_IsDeleted;
            return tbl_Shifts;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// Entity key; the setter skips notifications when the value is unchanged, exactly like
        /// SD_ID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        public long SH_ID
        {
            get
            {
                return _SH_ID;
            }
            set
            {
                // Because of this equality check, assigning the same key again raises no
                // notifications.
                if (_SH_ID != value)
                {
                    this.ReportPropertyChanging("SH_ID");
                    _SH_ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("SH_ID");
                }
            }
        }
        private long _SH_ID;

        /// <summary>
        /// Required string column; IsNullable = false here matches the false passed to
        /// SetValidValue below.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public string SH_Name
        {
            get
            {
                return _SH_Name;
            }
            set
            {
                this.ReportPropertyChanging("SH_Name");
                // With isNullable false, SetValidValue throws on null instead of storing it, so a
                // tbl_Shifts can never hold a null SH_Name through this setter.
                _SH_Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("SH_Name");
            }
        }
        private string _SH_Name;

        /// <summary>
        /// Plain int column; no range is checked, so any int is accepted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public int SH_StartTime
        {
            get
            {
                return _SH_StartTime;
            }
            set
            {
                this.ReportPropertyChanging("SH_StartTime");
                _SH_StartTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SH_StartTime");
            }
        }
        private int _SH_StartTime;

        /// <summary>
        /// Plain int column with the same unchecked behavior as SH_StartTime; nothing here compares
        /// it with SH_StartTime or forces any order between the two.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public int SH_EndTime
        {
            get
            {
                return _SH_EndTime;
            }
            set
            {
                this.ReportPropertyChanging("SH_EndTime");
                _SH_EndTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SH_EndTime");
            }
        }
        private int _SH_EndTime;

        /// <summary>
        /// Int column with no range check in this class, so any int is stored.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public int SH_StartWeekDay
        {
            get
            {
                return _SH_StartWeekDay;
            }
            set
            {
                this.ReportPropertyChanging("SH_StartWeekDay");
                _SH_StartWeekDay = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SH_StartWeekDay");
            }
        }
        private int _SH_StartWeekDay;

        /// <summary>
        /// Int column, unchecked, with the same notification pattern as the other scalars.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public int SH_EndWeekDay
        {
            get
            {
                return _SH_EndWeekDay;
            }
            set
            {
                this.ReportPropertyChanging("SH_EndWeekDay");
                _SH_EndWeekDay = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SH_EndWeekDay");
            }
        }
        private int _SH_EndWeekDay;

        /// <summary>
        /// The only nullable column in tbl_Shifts, which is why the factory method has no parameter
        /// for it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        public string SH_Color
        {
            get
            {
                return _SH_Color;
            }
            set
            {
                this.ReportPropertyChanging("SH_Color");
                // Passing true lets null through, in contrast with SH_Name.
                _SH_Color = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SH_Color");
            }
        }
        private string _SH_Color;

        /// <summary>
        /// Non-nullable flag; notifications are raised on every assignment, even of the same value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public bool SH_IsActive
        {
            get
            {
                return _SH_IsActive;
            }
            set
            {
                this.ReportPropertyChanging("SH_IsActive");
                _SH_IsActive = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SH_IsActive");
            }
        }
        private bool _SH_IsActive;

        /// <summary>
        /// Non-nullable flag with the same setter pattern; nothing in these classes reads it or
        /// filters on it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public bool SH_IsDeleted
        {
            get
            {
                return _SH_IsDeleted;
            }
            set
            {
                this.ReportPropertyChanging("SH_IsDeleted");
                _SH_IsDeleted = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SH_IsDeleted");
            }
        }
        private bool _SH_IsDeleted;

        #endregion

        #region Navigation Properties


        /// <summary>
        /// Collection for FK_tbl_ShiftAssignments_tbl_Shifts; the entity type comes from elsewhere
        /// in the model, and this class only routes the collection through the RelationshipManager.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftAssignments_tbl_Shifts", "tbl_ShiftAssignments")]
        [XmlIgnore()]
        [SoapIgnore()]
        public EntityCollection<tbl_ShiftAssignments> tbl_ShiftAssignments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ShiftAssignments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_Shifts", "tbl_ShiftAssignments");
            }
            set
            {
                // A null assignment leaves the existing collection as it is; a non-null one is
                // attached with InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ShiftAssignments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_Shifts", "tbl_ShiftAssignments", value);
                }
            }
        }

        /// <summary>
        /// Collection for FK_tbl_Task_tbl_Shifts, built the same way as tbl_ShiftAssignments.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Task_tbl_Shifts", "tbl_Task")]
        [XmlIgnore()]
        [SoapIgnore()]
        public EntityCollection<tbl_Task> tbl_Task
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Shifts", "tbl_Task");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_Task_tbl_Shifts", "tbl_Task", value);
                }
            }
        }

        /// <summary>
        /// Many side of the relationship whose single side is tbl_ShiftDays.tbl_Shifts; both use
        /// the name FK_tbl_ShiftDays_tbl_Shifts and must stay in sync if either string changes.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftDays_tbl_Shifts", "tbl_ShiftDays")]
        [XmlIgnore()]
        [SoapIgnore()]
        public EntityCollection<tbl_ShiftDays> tbl_ShiftDays
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ShiftDays>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftDays_tbl_Shifts", "tbl_ShiftDays");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ShiftDays>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftDays_tbl_Shifts", "tbl_ShiftDays", value);
                }
            }
        }

        /// <summary>
        /// Collection for FK_tbl_AppSettings_tbl_Shifts; the attribute order differs from the other
        /// properties, but the behavior is the same.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_AppSettings_tbl_Shifts", "tbl_AppSettings")]
        [SoapIgnore()]
        [XmlIgnore()]
        public EntityCollection<tbl_AppSettings> tbl_AppSettings
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_AppSettings>("NorlaRixResourceTimePlannerModel.FK_tbl_AppSettings_tbl_Shifts", "tbl_AppSettings");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_AppSettings>("NorlaRixResourceTimePlannerModel.FK_tbl_AppSettings_tbl_Shifts", "tbl_AppSettings", value);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Child of tbl_ShiftDays that stores a start and end int pair for a day.
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "NorlaRixResourceTimePlannerModel", Name = "tbl_ShiftScopes")]
    public class tbl_ShiftScopes : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tbl_ShiftScopes object.
        /// </summary>
        /// <param name="sC_ID">Initial value of the SC_ID property.</param>
        /// <param name="sC_FK_SD_ID">Initial value of the SC_FK_SD_ID property.</param>
        /// <param name="sC_Start">Initial value of the SC_Start property.</param>
        /// <param name="sC_End">Initial value of the SC_End property.</param>
        public static tbl_ShiftScopes Createtbl_ShiftScopes(long sC_ID, long sC_FK_SD_ID, int sC_Start, int sC_End)
        {
            // Builds a detached scope from four required values; for example
            // Createtbl_ShiftScopes(7, 5, 480, 600) stores SC_ID 7, SC_FK_SD_ID 5, SC_Start 480
            // and SC_End 600 with no checks on them.
            tbl_ShiftScopes tbl_ShiftScopes = new tbl_ShiftScopes();
            tbl_ShiftScopes.SC_ID = sC_ID;
            tbl_ShiftScopes.SC_FK_SD_ID = sC_FK_SD_ID;
            tbl_ShiftScopes.SC_Start = sC_Start;
            tbl_ShiftScopes.SC_End = sC_End;
            return tbl_ShiftScopes;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// Entity key; equal assignments are skipped, like the other key setters.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        public long SC_ID
        {
            get
            {
                return _SC_ID;
            }
            set
            {
                // Returning early on an equal value means re-assigning the key raises no changing
                // or changed notification.
                if (_SC_ID != value)
                {
                    this.ReportPropertyChanging("SC_ID");
                    _SC_ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("SC_ID");
                }
            }
        }
        private long _SC_ID;

        /// <summary>
        /// Non-nullable long that sits beside the tbl_ShiftDays navigation property; this class
        /// does not copy values between the two.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public long SC_FK_SD_ID
        {
            get
            {
                return _SC_FK_SD_ID;
            }
            set
            {
                this.ReportPropertyChanging("SC_FK_SD_ID");
                _SC_FK_SD_ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SC_FK_SD_ID");
            }
        }
        private long _SC_FK_SD_ID;

        /// <summary>
        /// Int column; SetValidValue returns it unchanged, and nothing compares it with SC_End.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public int SC_Start
        {
            get
            {
                return _SC_Start;
            }
            set
            {
                this.ReportPropertyChanging("SC_Start");
                _SC_Start = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SC_Start");
            }
        }
        private int _SC_Start;

        /// <summary>
        /// Int column stored without validation, so SC_End may be smaller than SC_Start.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        public int SC_End
        {
            get
            {
                return _SC_End;
            }
            set
            {
                this.ReportPropertyChanging("SC_End");
                _SC_End = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SC_End");
            }
        }
        private int _SC_End;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Single-valued end of FK_tbl_ShiftScopes_tbl_ShiftDays, hidden from the XML and SOAP
        /// serializers to avoid a cycle back through the day's tbl_ShiftScopes collection.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftScopes_tbl_ShiftDays", "tbl_ShiftDays")]
        [XmlIgnore()]
        [SoapIgnore()]
        public tbl_ShiftDays tbl_ShiftDays
        {
            get
            {
                // Yields null when the reference holds no day; setting it through the same
                // reference lets the RelationshipManager add this scope to the day's collection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ShiftDays>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftScopes_tbl_ShiftDays", "tbl_ShiftDays").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ShiftDays>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftScopes_tbl_ShiftDays", "tbl_ShiftDays").Value = value;
            }
        }

        /// <summary>
        /// Gives direct access to the EntityReference, for example for explicit loading;
        /// Browsable(false) keeps it out of property grids.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [BrowsableAttribute(false)]
        public EntityReference<tbl_ShiftDays> tbl_ShiftDaysReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ShiftDays>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftScopes_tbl_ShiftDays", "tbl_ShiftDays");
            }
            set
            {
                // Null is ignored, so a serialized object without this reference keeps the one the
                // RelationshipManager already holds.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_ShiftDays>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftScopes_tbl_ShiftDays", "tbl_ShiftDays", value);
                }
            }
        }

        #endregion
    }
}
