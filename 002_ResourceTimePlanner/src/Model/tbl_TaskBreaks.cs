/*
 * Models one task-break row as a change-tracked entity: a key, the id of the task it belongs to,
 * start and end times, a title and a note, plus a navigation to the owning tbl_Task. Each scalar
 * setter runs the same steps in order: a partial hook with the new value, a changing report to the
 * change tracker, the write through SetValidValue, a changed report, then a second hook. The
 * related task is not kept in a field but fetched on each access from the relationship manager by
 * association name, so the numeric task id and the navigation object are separate members.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ResourceTimePlanner.Model
{
    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_TaskBreaks")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class tbl_TaskBreaks : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_TaskBreaks object.
        /// </summary>
        /// <param name="tB_ID">Initial value of the TB_ID property.</param>
        /// <param name="tB_FK_T_ID">Initial value of the TB_FK_T_ID property.</param>
        /// <param name="tB_Start">Initial value of the TB_Start property.</param>
        /// <param name="tB_End">Initial value of the TB_End property.</param>
        /// <param name="tB_Title">Initial value of the TB_Title property.</param>
        /// <param name="tB_Note">Initial value of the TB_Note property.</param>
        public static tbl_TaskBreaks Createtbl_TaskBreaks(global::System.Int64 tB_ID, global::System.Int64 tB_FK_T_ID,
            global::System.DateTime tB_Start, global::System.DateTime tB_End, global::System.String tB_Title, global::System.String tB_Note)
        {
            // The factory builds a detached object and fills each non-nullable scalar through its
            // public setter, so the same reports and hooks fire as for a later edit; nothing here
            // adds the object to a context.
            tbl_TaskBreaks tbl_TaskBreaks = new tbl_TaskBreaks();
            // A new object already holds 0 in _TB_ID, so passing 0 skips the key setter's body and
            // raises no report for the key, while any other value, say 12, goes through the full
            // sequence.
            tbl_TaskBreaks.TB_ID = tB_ID;
            tbl_TaskBreaks.TB_FK_T_ID = tB_FK_T_ID;
            tbl_TaskBreaks.TB_Start = tB_Start;
            tbl_TaskBreaks.TB_End = tB_End;
            // Null for the title or the note makes SetValidValue throw before the object is
            // returned; an empty string is accepted.
            tbl_TaskBreaks.TB_Title = tB_Title;
            tbl_TaskBreaks.TB_Note = tB_Note;
            return tbl_TaskBreaks;
        }
        #endregion
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 TB_ID
        {
            get
            {
                return _TB_ID;
            }
            set
            {
                // Because of this equality guard, re-assigning the current key, for example 12
                // over 12, runs no hooks and sends no reports.
                if (_TB_ID != value)
                {
                    OnTB_IDChanging(value);
                    // The changing report must come before the write and the changed report after
                    // it with the same property name, because the tracker pairs the two calls.
                    ReportPropertyChanging("TB_ID");
                    _TB_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TB_ID");
                    OnTB_IDChanged();
                }
            }
        }
        private global::System.Int64 _TB_ID;
        partial void OnTB_IDChanging(global::System.Int64 value);
        partial void OnTB_IDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 TB_FK_T_ID
        {
            get
            {
                return _TB_FK_T_ID;
            }
            set
            {
                // There is no equality check here, so re-assigning the same task id still sends
                // both reports and runs both hooks.
                OnTB_FK_T_IDChanging(value);
                ReportPropertyChanging("TB_FK_T_ID");
                _TB_FK_T_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TB_FK_T_ID");
                OnTB_FK_T_IDChanged();
            }
        }
        private global::System.Int64 _TB_FK_T_ID;
        partial void OnTB_FK_T_IDChanging(global::System.Int64 value);
        partial void OnTB_FK_T_IDChanged();
    
        /// <summary>
        /// TB_Start and TB_End are set independently and neither setter compares them, so an end
        /// before the start is not rejected here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime TB_Start
        {
            get
            {
                return _TB_Start;
            }
            set
            {
                OnTB_StartChanging(value);
                ReportPropertyChanging("TB_Start");
                _TB_Start = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TB_Start");
                OnTB_StartChanged();
            }
        }
        private global::System.DateTime _TB_Start;
        partial void OnTB_StartChanging(global::System.DateTime value);
        partial void OnTB_StartChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime TB_End
        {
            get
            {
                return _TB_End;
            }
            set
            {
                OnTB_EndChanging(value);
                ReportPropertyChanging("TB_End");
                _TB_End = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TB_End");
                OnTB_EndChanged();
            }
        }
        private global::System.DateTime _TB_End;
        partial void OnTB_EndChanging(global::System.DateTime value);
        partial void OnTB_EndChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String TB_Title
        {
            get
            {
                return _TB_Title;
            }
            set
            {
                OnTB_TitleChanging(value);
                ReportPropertyChanging("TB_Title");
                // The false argument marks the string as non-nullable: null throws
                // ConstraintException after the changing report, so the field keeps its old value
                // and neither the changed report nor the second hook runs.
                _TB_Title = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TB_Title");
                OnTB_TitleChanged();
            }
        }
        private global::System.String _TB_Title;
        partial void OnTB_TitleChanging(global::System.String value);
        partial void OnTB_TitleChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String TB_Note
        {
            get
            {
                return _TB_Note;
            }
            set
            {
                OnTB_NoteChanging(value);
                ReportPropertyChanging("TB_Note");
                _TB_Note = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TB_Note");
                OnTB_NoteChanged();
            }
        }
        private global::System.String _TB_Note;
        partial void OnTB_NoteChanging(global::System.String value);
        partial void OnTB_NoteChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore leave the task out of XML and SOAP output, while DataMember
        /// keeps it for data-contract output, where IsReference=true on the class lets a task and
        /// its breaks refer to each other without copying objects.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskBreaks_tbl_Task", "tbl_Task")]
        public tbl_Task tbl_Task
        {
            get
            {
                // Reads Value from the reference the relationship manager keeps for this
                // association; it is null when no task is loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskBreaks_tbl_Task", "tbl_Task").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskBreaks_tbl_Task", "tbl_Task").Value = value;
            }
        }
        /// <summary>
        /// Exposes the reference object itself, for explicit loading with Load or for reading the
        /// related key without loading the task; Browsable(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_Task> tbl_TaskReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskBreaks_tbl_Task", "tbl_Task");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place; a
                // non-null one is passed to InitializeRelatedReference, which joins that reference
                // object to this entity, as when data-contract deserialization restores the
                // member.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskBreaks_tbl_Task", "tbl_Task", value);
                }
            }
        }

        #endregion
    }
}
