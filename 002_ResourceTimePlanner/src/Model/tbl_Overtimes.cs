/*
 * Represents one overtime record as an Entity Framework entity: a key, a start and end time, and
 * two foreign key values, plus links to one department and one human resource. Every scalar setter
 * follows the same order: partial hook, change notice, store the value, changed notice, partial
 * hook. This lets the object context track each edit. Each navigation property and its Reference
 * twin pass the same relationship and role names to the RelationshipManager, so both always act on
 * one shared EntityReference. Createtbl_Overtimes fills all five non-nullable scalars in one call.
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
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_Overtimes")]
    [DataContractAttribute(IsReference=true)]
    public partial class tbl_Overtimes : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tbl_Overtimes object.
        /// </summary>
        /// <param name="oT_ID">Initial value of the OT_ID property.</param>
        /// <param name="oT_Start">Initial value of the OT_Start property.</param>
        /// <param name="oT_End">Initial value of the OT_End property.</param>
        /// <param name="oT_FK_HR_ID">Initial value of the OT_FK_HR_ID property.</param>
        /// <param name="oT_FK_D_ID">Initial value of the OT_FK_D_ID property.</param>
        public static tbl_Overtimes Createtbl_Overtimes(long oT_ID, global::System.DateTime oT_Start, global::System.DateTime oT_End, long oT_FK_HR_ID, long oT_FK_D_ID)
        {
            // Assigns through the public setters, so each value raises the same hooks and change
            // notices as a later edit would; no navigation property is set here.
            tbl_Overtimes tbl_Overtimes = new tbl_Overtimes();
            tbl_Overtimes.OT_ID = oT_ID;
            tbl_Overtimes.OT_Start = oT_Start;
            tbl_Overtimes.OT_End = oT_End;
            tbl_Overtimes.OT_FK_HR_ID = oT_FK_HR_ID;
            tbl_Overtimes.OT_FK_D_ID = oT_FK_D_ID;
            return tbl_Overtimes;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public long OT_ID
        {
            get
            {
                return _OT_ID;
            }
            set
            {
                // Only a different value gets through, so giving the key its current value raises
                // no hooks and no notices. The other scalar setters have no such check and report
                // a change even for an unchanged value.
                if (_OT_ID != value)
                {
                    // The Changing hook sees the incoming value while the field still holds the
                    // old one; the Changed hook below runs after the field is updated.
                    OnOT_IDChanging(value);
                    // ReportPropertyChanging has to run before the field is written and
                    // ReportPropertyChanged after it, so the change tracker can keep the original
                    // value; the string must match the property name exactly.
                    ReportPropertyChanging("OT_ID");
                    _OT_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("OT_ID");
                    OnOT_IDChanged();
                }
            }
        }
        private long _OT_ID;
        /// <summary>
        /// Partial hooks: when no other part of this partial class gives them a body, the calls in
        /// the setter do nothing.
        /// </summary>
        partial void OnOT_IDChanging(long value);
        partial void OnOT_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime OT_Start
        {
            get
            {
                return _OT_Start;
            }
            set
            {
                // No order between OT_Start and OT_End is checked here, so any DateTime is stored,
                // including an end before the start.
                OnOT_StartChanging(value);
                ReportPropertyChanging("OT_Start");
                _OT_Start = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OT_Start");
                OnOT_StartChanged();
            }
        }
        private global::System.DateTime _OT_Start;
        partial void OnOT_StartChanging(global::System.DateTime value);
        partial void OnOT_StartChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime OT_End
        {
            get
            {
                return _OT_End;
            }
            set
            {
                // Runs on every assignment, so writing the same end time twice still reports two
                // changes.
                OnOT_EndChanging(value);
                ReportPropertyChanging("OT_End");
                _OT_End = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OT_End");
                OnOT_EndChanged();
            }
        }
        private global::System.DateTime _OT_End;
        partial void OnOT_EndChanging(global::System.DateTime value);
        partial void OnOT_EndChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public long OT_FK_HR_ID
        {
            get
            {
                return _OT_FK_HR_ID;
            }
            set
            {
                // Stores the human resource key as a plain long; zero or negative values are
                // accepted like any other.
                OnOT_FK_HR_IDChanging(value);
                ReportPropertyChanging("OT_FK_HR_ID");
                _OT_FK_HR_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OT_FK_HR_ID");
                OnOT_FK_HR_IDChanged();
            }
        }
        private long _OT_FK_HR_ID;
        partial void OnOT_FK_HR_IDChanging(long value);
        partial void OnOT_FK_HR_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public long OT_FK_D_ID
        {
            get
            {
                return _OT_FK_D_ID;
            }
            set
            {
                // Stores the department key; like OT_FK_HR_ID, it is not compared with the
                // tbl_Departments navigation property in this class.
                OnOT_FK_D_IDChanging(value);
                ReportPropertyChanging("OT_FK_D_ID");
                _OT_FK_D_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OT_FK_D_ID");
                OnOT_FK_D_IDChanged();
            }
        }
        private long _OT_FK_D_ID;
        partial void OnOT_FK_D_IDChanging(long value);
        partial void OnOT_FK_D_IDChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Overtimes_tbl_Departments", "tbl_Departments")]
        public tbl_Departments tbl_Departments
        {
            get
            {
                // Returns the Value of the EntityReference named by this relationship and role; it
                // is null while no department is attached to that reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Departments>("NorlaRixResourceTimePlannerModel.FK_tbl_Overtimes_tbl_Departments", "tbl_Departments").Value;
            }
            // Writes through the same EntityReference that tbl_DepartmentsReference returns, so
            // the object and the reference never disagree.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Departments>("NorlaRixResourceTimePlannerModel.FK_tbl_Overtimes_tbl_Departments", "tbl_Departments").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_Departments> tbl_DepartmentsReference
        {
            get
            {
                // Hands back the EntityReference itself, whose Load and IsLoaded let a caller
                // fetch the department on demand.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Departments>("NorlaRixResourceTimePlannerModel.FK_tbl_Overtimes_tbl_Departments", "tbl_Departments");
            }
            set
            {
                // A null value is skipped, so this setter cannot clear the link. A non-null one is
                // attached with InitializeRelatedReference, which is how DataContract
                // deserialization restores the reference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Departments>("NorlaRixResourceTimePlannerModel.FK_tbl_Overtimes_tbl_Departments", "tbl_Departments", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_Overtimes_tbl_HumanResources", "tbl_HumanResources")]
        public tbl_HumanResources tbl_HumanResources
        {
            get
            {
                // Same pattern as tbl_Departments, but with the human resources relationship; the
                // relationship and role strings must match the
                // EdmRelationshipNavigationPropertyAttribute above.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_Overtimes_tbl_HumanResources", "tbl_HumanResources").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_Overtimes_tbl_HumanResources", "tbl_HumanResources").Value = value;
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
                // Returns the reference object for the human resource link, shared with the
                // tbl_HumanResources property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_Overtimes_tbl_HumanResources", "tbl_HumanResources");
            }
            set
            {
                // As with the department reference, null is ignored and only a non-null reference
                // is initialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_Overtimes_tbl_HumanResources", "tbl_HumanResources", value);
                }
            }
        }

        #endregion

    }
    
    #endregion

    
}
