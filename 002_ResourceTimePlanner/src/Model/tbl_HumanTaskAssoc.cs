/*
 * Defines an Entity Framework entity that links one task to one human resource and records an
 * hourly cost and a work percentage for that link. Scalar values live in private backing fields.
 * Each setter passes its value through StructuralObject.SetValidValue between
 * ReportPropertyChanging and ReportPropertyChanged, so the owning object context's change tracker
 * records the edit. The two navigation properties keep no state of their own: they reach the
 * related tbl_Task and tbl_HumanResources through the RelationshipManager, using relationship and
 * role strings that must agree with each property's attribute. The static factory builds a
 * detached instance by assigning the five non-nullable values through those same setters.
 */
namespace ResourceTimePlanner.Model
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_HumanTaskAssoc")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tbl_HumanTaskAssoc : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new tbl_HumanTaskAssoc object.
        /// </summary>
        /// <param name="hTA_ID">Initial value of the HTA_ID property.</param>
        /// <param name="hTA_FK_T_ID">Initial value of the HTA_FK_T_ID property.</param>
        /// <param name="hTA_FK_HR_ID">Initial value of the HTA_FK_HR_ID property.</param>
        /// <param name="hTA_CostsPerHour">Initial value of the HTA_CostsPerHour property.</param>
        /// <param name="hTA_WorkPercentage">Initial value of the HTA_WorkPercentage property.</param>
        public static tbl_HumanTaskAssoc Createtbl_HumanTaskAssoc(global::System.Int64 hTA_ID, global::System.Int64 hTA_FK_T_ID, global::System.Int64 hTA_FK_HR_ID, global::System.Double hTA_CostsPerHour, global::System.Double hTA_WorkPercentage)
        {
            // The factory assigns through the public setters rather than the fields, so a new
            // object gets the same validation and change notifications as later edits. For
            // example, Createtbl_HumanTaskAssoc(0, 3, 7, 40.0, 50.0) returns an object with
            // HTA_FK_T_ID 3, HTA_FK_HR_ID 7, HTA_CostsPerHour 40.0 and HTA_WorkPercentage 50.0.
            tbl_HumanTaskAssoc tbl_HumanTaskAssoc = new tbl_HumanTaskAssoc();
            tbl_HumanTaskAssoc.HTA_ID = hTA_ID;
            tbl_HumanTaskAssoc.HTA_FK_T_ID = hTA_FK_T_ID;
            tbl_HumanTaskAssoc.HTA_FK_HR_ID = hTA_FK_HR_ID;
            tbl_HumanTaskAssoc.HTA_CostsPerHour = hTA_CostsPerHour;
            tbl_HumanTaskAssoc.HTA_WorkPercentage = hTA_WorkPercentage;
            // Nothing here attaches the object to a context, so it is not tracked until the caller
            // adds or attaches it.
            return tbl_HumanTaskAssoc;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 HTA_ID
        {
            get
            {
                return _HTA_ID;
            }
            set
            {
                // Entity Framework rejects changes to the key of an entity it already tracks, so
                // the setter reports and writes only when the value differs. Writing 12 over an
                // HTA_ID of 12 does nothing, while writing 13 goes through the change tracker.
                if (_HTA_ID != value)
                {
                    // Changing is reported before the field is written and Changed after it, so
                    // the tracker sees the property on both sides of the assignment; the three
                    // calls must keep this order.
                    this.ReportPropertyChanging("HTA_ID");
                    _HTA_ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("HTA_ID");
                }
            }
        }
        private global::System.Int64 _HTA_ID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 HTA_FK_T_ID
        {
            get
            {
                return _HTA_FK_T_ID;
            }
            set
            {
                // Unlike the key setter, this setter has no equality check. Every assignment, even
                // of the value already held, is reported to the change tracker.
                this.ReportPropertyChanging("HTA_FK_T_ID");
                _HTA_FK_T_ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HTA_FK_T_ID");
            }
        }
        /// <summary>
        /// Holds the task key as a plain number. The tbl_Task property below does not read this
        /// field; it resolves the task through the RelationshipManager.
        /// </summary>
        private global::System.Int64 _HTA_FK_T_ID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 HTA_FK_HR_ID
        {
            get
            {
                return _HTA_FK_HR_ID;
            }
            set
            {
                this.ReportPropertyChanging("HTA_FK_HR_ID");
                _HTA_FK_HR_ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HTA_FK_HR_ID");
            }
        }
        private global::System.Int64 _HTA_FK_HR_ID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double HTA_CostsPerHour
        {
            get
            {
                return _HTA_CostsPerHour;
            }
            set
            {
                // For a double, SetValidValue returns the value unchanged, so zero, negative
                // amounts or NaN are stored as given; this class checks no range.
                this.ReportPropertyChanging("HTA_CostsPerHour");
                _HTA_CostsPerHour = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HTA_CostsPerHour");
            }
        }
        private global::System.Double _HTA_CostsPerHour;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double HTA_WorkPercentage
        {
            get
            {
                return _HTA_WorkPercentage;
            }
            set
            {
                this.ReportPropertyChanging("HTA_WorkPercentage");
                // No clamping applies here either, so 150.0 or -5.0 would be kept exactly as
                // written.
                _HTA_WorkPercentage = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HTA_WorkPercentage");
            }
        }
        private global::System.Double _HTA_WorkPercentage;

        #endregion


        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_HumanTaskAssoc_tbl_HumanResources", "tbl_HumanResources")]
        public tbl_HumanResources tbl_HumanResources
        {
            get
            {
                // Value is the related tbl_HumanResources object, or null when none is related or
                // the reference is not loaded. XmlSerializer and SOAP serialization skip this
                // property, so XML output carries only HTA_FK_HR_ID for this link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_HumanTaskAssoc_tbl_HumanResources", "tbl_HumanResources").Value;
            }
            // Assigning an object re-points the relationship and assigning null clears it. A
            // relationship or role string that does not match the model makes the lookup fail at
            // run time.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_HumanTaskAssoc_tbl_HumanResources", "tbl_HumanResources").Value = value;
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
                // Returns the EntityReference itself, so callers can call Load, check IsLoaded or
                // read EntityKey without going through Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_HumanTaskAssoc_tbl_HumanResources", "tbl_HumanResources");
            }
            set
            {
                // A null assignment is ignored. A non-null reference, such as one produced by
                // DataContract deserialization, is bound to this entity through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_HumanResources>("NorlaRixResourceTimePlannerModel.FK_tbl_HumanTaskAssoc_tbl_HumanResources", "tbl_HumanResources", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_HumanTaskAssoc_tbl_Task", "tbl_Task")]
        public tbl_Task tbl_Task
        {
            get
            {
                // Resolves the task side in the same way through the task relationship name; the
                // result is null when no task is related or it is not loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_HumanTaskAssoc_tbl_Task", "tbl_Task").Value;
            }
            // Setting this replaces the task relationship held by the RelationshipManager; setting
            // null removes it.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_HumanTaskAssoc_tbl_Task", "tbl_Task").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_Task> tbl_TaskReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_HumanTaskAssoc_tbl_Task", "tbl_Task");
            }
            set
            {
                // Uses the same null guard as tbl_HumanResourcesReference, so only a non-null task
                // reference is initialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_HumanTaskAssoc_tbl_Task", "tbl_Task", value);
                }
            }
        }

        #endregion

    }
}
