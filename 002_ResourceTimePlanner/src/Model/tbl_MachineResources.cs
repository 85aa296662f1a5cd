/*
 * Describes one machine resource as an Entity Framework entity: a name, short cut, number, colour
 * text, visibility flag, position and two default cost rates. It is the single side of two
 * relationships. The two collection properties return the tbl_MachineTaskAssoc and
 * tbl_MachineMaintenances entities that point at it; both are obtained from the
 * RelationshipManager rather than kept in fields. Scalar setters wrap
 * StructuralObject.SetValidValue in ReportPropertyChanging/ReportPropertyChanged calls. All four
 * string properties are non-nullable, so assigning null through the factory or a setter throws
 * instead of storing it. DataContract with IsReference lets a resource, its association rows and
 * their back-references serialize without looping.
 */
namespace ResourceTimePlanner.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_MachineResources")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tbl_MachineResources : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new tbl_MachineResources object.
        /// </summary>
        /// <param name="mR_ID">Initial value of the MR_ID property.</param>
        /// <param name="mR_Name">Initial value of the MR_Name property.</param>
        /// <param name="mR_ShortCut">Initial value of the MR_ShortCut property.</param>
        /// <param name="mR_DefaultCostsPerHour">Initial value of the MR_DefaultCostsPerHour property.</param>
        /// <param name="mR_DefaultCostsPerUsage">Initial value of the MR_DefaultCostsPerUsage property.</param>
        /// <param name="mR_Number">Initial value of the MR_Number property.</param>
        /// <param name="mR_IsVisible">Initial value of the MR_IsVisible property.</param>
        /// <param name="mR_Color">Initial value of the MR_Color property.</param>
        /// <param name="mR_Pos">Initial value of the MR_Pos property.</param>
        public static tbl_MachineResources Createtbl_MachineResources(global::System.Int64 mR_ID, global::System.String mR_Name, global::System.String mR_ShortCut, global::System.Double mR_DefaultCostsPerHour, global::System.Double mR_DefaultCostsPerUsage, global::System.String mR_Number, global::System.Boolean mR_IsVisible, global::System.String mR_Color, global::System.Int32 mR_Pos)
        {
            // All nine parameters are required because each maps to a non-nullable property.
            // Passing null for mR_Name makes the MR_Name setter throw before the remaining
            // properties are assigned, and the half-filled object is never returned.
            tbl_MachineResources tbl_MachineResources = new tbl_MachineResources();
            tbl_MachineResources.MR_ID = mR_ID;
            tbl_MachineResources.MR_Name = mR_Name;
            tbl_MachineResources.MR_ShortCut = mR_ShortCut;
            // The default rates are copied as given. tbl_MachineTaskAssoc carries its own
            // MTA_CostsPerHour and MTA_CostsPerUsage, and nothing in this class copies one into
            // the other.
            tbl_MachineResources.MR_DefaultCostsPerHour = mR_DefaultCostsPerHour;
            tbl_MachineResources.MR_DefaultCostsPerUsage = mR_DefaultCostsPerUsage;
            tbl_MachineResources.MR_Number = mR_Number;
            tbl_MachineResources.MR_IsVisible = mR_IsVisible;
            tbl_MachineResources.MR_Color = mR_Color;
            tbl_MachineResources.MR_Pos = mR_Pos;
            return tbl_MachineResources;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 MR_ID
        {
            get
            {
                return _MR_ID;
            }
            set
            {
                // The equality check means reassigning the current key raises no notification.
                // That matters because Entity Framework refuses a changed key on a tracked entity;
                // writing 5 over an MR_ID of 5 is a no-op, while writing 6 is reported.
                if (_MR_ID != value)
                {
                    this.ReportPropertyChanging("MR_ID");
                    _MR_ID = StructuralObject.SetValidValue(value);
                    // ReportPropertyChanged must follow the assignment, just as
                    // ReportPropertyChanging must precede it, so the tracker observes the old and
                    // the new value in turn.
                    this.ReportPropertyChanged("MR_ID");
                }
            }
        }
        /// <summary>
        /// Backing field for the key; it is 0 until a setter assigns it.
        /// </summary>
        private global::System.Int64 _MR_ID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String MR_Name
        {
            get
            {
                return _MR_Name;
            }
            set
            {
                this.ReportPropertyChanging("MR_Name");
                // The false argument makes SetValidValue throw a ConstraintException on null. An
                // empty string is not null, so it is accepted.
                _MR_Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("MR_Name");
            }
        }
        private global::System.String _MR_Name;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String MR_ShortCut
        {
            get
            {
                return _MR_ShortCut;
            }
            set
            {
                this.ReportPropertyChanging("MR_ShortCut");
                // Follows the same null rule as MR_Name; SetValidValue does not check length or
                // content.
                _MR_ShortCut = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("MR_ShortCut");
            }
        }
        private global::System.String _MR_ShortCut;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double MR_DefaultCostsPerHour
        {
            get
            {
                return _MR_DefaultCostsPerHour;
            }
            set
            {
                this.ReportPropertyChanging("MR_DefaultCostsPerHour");
                // Stored unchanged with no range check, so 0.0 or a negative rate is kept as
                // written.
                _MR_DefaultCostsPerHour = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MR_DefaultCostsPerHour");
            }
        }
        private global::System.Double _MR_DefaultCostsPerHour;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double MR_DefaultCostsPerUsage
        {
            get
            {
                return _MR_DefaultCostsPerUsage;
            }
            set
            {
                this.ReportPropertyChanging("MR_DefaultCostsPerUsage");
                // Like the hourly default, this per-usage default is a plain double that is passed
                // through without adjustment.
                _MR_DefaultCostsPerUsage = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MR_DefaultCostsPerUsage");
            }
        }
        private global::System.Double _MR_DefaultCostsPerUsage;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String MR_Number
        {
            get
            {
                return _MR_Number;
            }
            set
            {
                this.ReportPropertyChanging("MR_Number");
                // Although named Number, the value is held as a non-null string, so its text is
                // kept exactly, with no numeric parsing.
                _MR_Number = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("MR_Number");
            }
        }
        private global::System.String _MR_Number;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean MR_IsVisible
        {
            get
            {
                return _MR_IsVisible;
            }
            set
            {
                // No equality check applies, so setting the flag to the value it already has is
                // still reported as a change.
                this.ReportPropertyChanging("MR_IsVisible");
                _MR_IsVisible = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MR_IsVisible");
            }
        }
        private global::System.Boolean _MR_IsVisible;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String MR_Color
        {
            get
            {
                return _MR_Color;
            }
            set
            {
                this.ReportPropertyChanging("MR_Color");
                // Colour is kept as free text; apart from rejecting null, nothing checks its
                // format.
                _MR_Color = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("MR_Color");
            }
        }
        private global::System.String _MR_Color;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 MR_Pos
        {
            get
            {
                return _MR_Pos;
            }
            set
            {
                this.ReportPropertyChanging("MR_Pos");
                // Any Int32 is accepted, including negative or duplicate positions; nothing in
                // this class compares it with other resources.
                _MR_Pos = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MR_Pos");
            }
        }
        private global::System.Int32 _MR_Pos;

        #endregion


        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_MachineTaskAssoc_tbl_MachineResources", "tbl_MachineTaskAssoc")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<tbl_MachineTaskAssoc> tbl_MachineTaskAssoc
        {
            get
            {
                // Returns the live EntityCollection of association rows for this resource. It is
                // empty on a new detached object, and for a tracked one it holds the rows loaded
                // or added so far. Removing an item from it removes the relationship, not the
                // associated entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_MachineTaskAssoc>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineTaskAssoc_tbl_MachineResources", "tbl_MachineTaskAssoc");
            }
            set
            {
                // A null assignment is ignored. A non-null collection, such as a deserialized one,
                // is bound to this entity through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_MachineTaskAssoc>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineTaskAssoc_tbl_MachineResources", "tbl_MachineTaskAssoc", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_MachineMaintenances_tbl_MachineResources", "tbl_MachineMaintenances")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<tbl_MachineMaintenances> tbl_MachineMaintenances
        {
            get
            {
                // Returns the maintenance periods linked to this machine through the same
                // relationship name that tbl_MachineMaintenances uses for its reference back to
                // here.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_MachineMaintenances>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineMaintenances_tbl_MachineResources", "tbl_MachineMaintenances");
            }
            set
            {
                // Same null guard as the task-association collection; only a supplied collection
                // is initialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_MachineMaintenances>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineMaintenances_tbl_MachineResources", "tbl_MachineMaintenances", value);
                }
            }
        }

        #endregion

    }
}
