/*
 * Links one task to one machine resource as an Entity Framework entity and records the hourly and
 * per-usage costs for that pairing. Each side of the link appears twice: as a plain Int64 key
 * (MTA_FK_T_ID, MTA_FK_MR_ID) and as a navigation property that resolves tbl_Task or
 * tbl_MachineResources through the RelationshipManager. Scalars are kept in private fields and
 * written through StructuralObject.SetValidValue between change-reporting calls. Only the MTA_ID
 * key is guarded against same-value writes. On the resource side, this entity is a member of
 * tbl_MachineResources.tbl_MachineTaskAssoc, which uses the same relationship name.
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
    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_MachineTaskAssoc")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tbl_MachineTaskAssoc : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new tbl_MachineTaskAssoc object.
        /// </summary>
        /// <param name="mTA_ID">Initial value of the MTA_ID property.</param>
        /// <param name="mTA_FK_T_ID">Initial value of the MTA_FK_T_ID property.</param>
        /// <param name="mTA_FK_MR_ID">Initial value of the MTA_FK_MR_ID property.</param>
        /// <param name="mTA_CostsPerHour">Initial value of the MTA_CostsPerHour property.</param>
        /// <param name="mTA_CostsPerUsage">Initial value of the MTA_CostsPerUsage property.</param>
        public static tbl_MachineTaskAssoc Createtbl_MachineTaskAssoc(global::System.Int64 mTA_ID, global::System.Int64 mTA_FK_T_ID, global::System.Int64 mTA_FK_MR_ID, global::System.Double mTA_CostsPerHour, global::System.Double mTA_CostsPerUsage)
        {
            // Each value goes through its property setter, so the new object is validated and
            // reported like any later edit. For example, Createtbl_MachineTaskAssoc(0, 4, 9, 25.0,
            // 3.5) yields MTA_FK_T_ID 4, MTA_FK_MR_ID 9, MTA_CostsPerHour 25.0 and
            // MTA_CostsPerUsage 3.5.
            tbl_MachineTaskAssoc tbl_MachineTaskAssoc = new tbl_MachineTaskAssoc();
            tbl_MachineTaskAssoc.MTA_ID = mTA_ID;
            tbl_MachineTaskAssoc.MTA_FK_T_ID = mTA_FK_T_ID;
            tbl_MachineTaskAssoc.MTA_FK_MR_ID = mTA_FK_MR_ID;
            // These costs are separate from the MR_DefaultCostsPerHour and MR_DefaultCostsPerUsage
            // of the linked machine; the factory takes them only from its parameters.
            tbl_MachineTaskAssoc.MTA_CostsPerHour = mTA_CostsPerHour;
            tbl_MachineTaskAssoc.MTA_CostsPerUsage = mTA_CostsPerUsage;
            // The object is returned detached; a context tracks it only after the caller adds or
            // attaches it.
            return tbl_MachineTaskAssoc;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 MTA_ID
        {
            get
            {
                return _MTA_ID;
            }
            set
            {
                // A same-value write is skipped because Entity Framework refuses key changes on a
                // tracked entity. Only a different MTA_ID is reported and stored.
                if (_MTA_ID != value)
                {
                    this.ReportPropertyChanging("MTA_ID");
                    _MTA_ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("MTA_ID");
                }
            }
        }
        private global::System.Int64 _MTA_ID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 MTA_FK_T_ID
        {
            get
            {
                return _MTA_FK_T_ID;
            }
            set
            {
                // No equality check here, so every assignment, even of the current task key, is
                // reported to the change tracker.
                this.ReportPropertyChanging("MTA_FK_T_ID");
                _MTA_FK_T_ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MTA_FK_T_ID");
            }
        }
        /// <summary>
        /// Plain task key. tbl_Task below does not read this field; it goes through the
        /// RelationshipManager.
        /// </summary>
        private global::System.Int64 _MTA_FK_T_ID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 MTA_FK_MR_ID
        {
            get
            {
                return _MTA_FK_MR_ID;
            }
            set
            {
                // Reported and stored the same way as the task key. This field identifies the
                // machine on the other side of the link.
                this.ReportPropertyChanging("MTA_FK_MR_ID");
                _MTA_FK_MR_ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MTA_FK_MR_ID");
            }
        }
        private global::System.Int64 _MTA_FK_MR_ID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double MTA_CostsPerHour
        {
            get
            {
                return _MTA_CostsPerHour;
            }
            set
            {
                this.ReportPropertyChanging("MTA_CostsPerHour");
                // A double passes through SetValidValue unchanged, so zero, negative values or NaN
                // are stored as given.
                _MTA_CostsPerHour = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MTA_CostsPerHour");
            }
        }
        private global::System.Double _MTA_CostsPerHour;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double MTA_CostsPerUsage
        {
            get
            {
                return _MTA_CostsPerUsage;
            }
            set
            {
                this.ReportPropertyChanging("MTA_CostsPerUsage");
                // No range check applies to the per-usage cost either; 0.0 and negative values are
                // kept as written.
                _MTA_CostsPerUsage = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MTA_CostsPerUsage");
            }
        }
        private global::System.Double _MTA_CostsPerUsage;

        #endregion


        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_MachineTaskAssoc_tbl_MachineResources", "tbl_MachineResources")]
        public tbl_MachineResources tbl_MachineResources
        {
            get
            {
                // Returns the linked machine, or null when none is related or it is not loaded.
                // XML and SOAP serialization skip this property, so those formats carry only
                // MTA_FK_MR_ID.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_MachineResources>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineTaskAssoc_tbl_MachineResources", "tbl_MachineResources").Value;
            }
            // Assigning a different machine re-points the link; null removes it. The relationship
            // and role strings must match the model, or the lookup fails at run time.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_MachineResources>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineTaskAssoc_tbl_MachineResources", "tbl_MachineResources").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_MachineResources> tbl_MachineResourcesReference
        {
            get
            {
                // Exposes the machine EntityReference for Load, IsLoaded checks or EntityKey
                // access without materializing the machine.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_MachineResources>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineTaskAssoc_tbl_MachineResources", "tbl_MachineResources");
            }
            set
            {
                // A null value is ignored. A non-null reference, such as a deserialized one, is
                // bound through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_MachineResources>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineTaskAssoc_tbl_MachineResources", "tbl_MachineResources", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_MachineTaskAssoc_tbl_Task", "tbl_Task")]
        public tbl_Task tbl_Task
        {
            get
            {
                // Resolves the task side through its own relationship name; the result is null
                // when no task is related or it is not loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineTaskAssoc_tbl_Task", "tbl_Task").Value;
            }
            // Setting replaces the task relationship; setting null clears it.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineTaskAssoc_tbl_Task", "tbl_Task").Value = value;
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
                // Gives direct access to the task EntityReference for explicit loading or key
                // inspection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineTaskAssoc_tbl_Task", "tbl_Task");
            }
            set
            {
                // Only a non-null task reference is initialized; a null assignment changes
                // nothing.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineTaskAssoc_tbl_Task", "tbl_Task", value);
                }
            }
        }

        #endregion

    }
}
