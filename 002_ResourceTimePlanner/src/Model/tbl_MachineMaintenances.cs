/*
 * Represents one maintenance period of a machine as an Entity Framework entity: a start and end
 * time, an optional description and the key of the machine resource it belongs to. Each scalar
 * setter sends its value through StructuralObject.SetValidValue inside a
 * ReportPropertyChanging/ReportPropertyChanged pair, so the owning context tracks the edit. The
 * tbl_MachineResources navigation property reads and writes the link through the
 * RelationshipManager, under the same relationship name that the collection on
 * tbl_MachineResources uses. The factory takes only the four non-nullable values.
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
    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_MachineMaintenances")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tbl_MachineMaintenances : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new tbl_MachineMaintenances object.
        /// </summary>
        /// <param name="mMT_ID">Initial value of the MMT_ID property.</param>
        /// <param name="mMT_Start">Initial value of the MMT_Start property.</param>
        /// <param name="mMT_End">Initial value of the MMT_End property.</param>
        /// <param name="mMT_FK_MR_ID">Initial value of the MMT_FK_MR_ID property.</param>
        public static tbl_MachineMaintenances Createtbl_MachineMaintenances(global::System.Int64 mMT_ID, global::System.DateTime mMT_Start, global::System.DateTime mMT_End, global::System.Int64 mMT_FK_MR_ID)
        {
            // MMT_Description is not a parameter because it is nullable, so a maintenance created
            // here starts with a null description.
            tbl_MachineMaintenances tbl_MachineMaintenances = new tbl_MachineMaintenances();
            tbl_MachineMaintenances.MMT_ID = mMT_ID;
            tbl_MachineMaintenances.MMT_Start = mMT_Start;
            // Nothing compares the two times, so an MMT_End earlier than MMT_Start, for example a
            // start at 10:00 and an end at 08:00, is accepted as given.
            tbl_MachineMaintenances.MMT_End = mMT_End;
            tbl_MachineMaintenances.MMT_FK_MR_ID = mMT_FK_MR_ID;
            return tbl_MachineMaintenances;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 MMT_ID
        {
            get
            {
                return _MMT_ID;
            }
            set
            {
                // The key is written only when it differs, because Entity Framework refuses key
                // changes on a tracked entity; reassigning the current MMT_ID therefore raises no
                // notification.
                if (_MMT_ID != value)
                {
                    this.ReportPropertyChanging("MMT_ID");
                    _MMT_ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("MMT_ID");
                }
            }
        }
        private global::System.Int64 _MMT_ID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime MMT_Start
        {
            get
            {
                return _MMT_Start;
            }
            set
            {
                // A DateTime passes through SetValidValue unchanged, including its Kind, so local
                // and UTC values are stored as supplied, with no conversion.
                this.ReportPropertyChanging("MMT_Start");
                _MMT_Start = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MMT_Start");
            }
        }
        private global::System.DateTime _MMT_Start;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime MMT_End
        {
            get
            {
                return _MMT_End;
            }
            set
            {
                // Every write is reported, even one that repeats the current end time.
                this.ReportPropertyChanging("MMT_End");
                _MMT_End = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MMT_End");
            }
        }
        private global::System.DateTime _MMT_End;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MMT_Description
        {
            get
            {
                return _MMT_Description;
            }
            set
            {
                this.ReportPropertyChanging("MMT_Description");
                // Passing true lets SetValidValue accept null. The string setters of
                // tbl_MachineResources pass false, and there a null throws an exception instead.
                _MMT_Description = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("MMT_Description");
            }
        }
        /// <summary>
        /// This is the only nullable scalar in the class, matching IsNullable=true in its
        /// attribute.
        /// </summary>
        private global::System.String _MMT_Description;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 MMT_FK_MR_ID
        {
            get
            {
                return _MMT_FK_MR_ID;
            }
            set
            {
                // Changing this number is reported like any other scalar edit. The
                // tbl_MachineResources property does not read this field; it asks the
                // RelationshipManager.
                this.ReportPropertyChanging("MMT_FK_MR_ID");
                _MMT_FK_MR_ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MMT_FK_MR_ID");
            }
        }
        private global::System.Int64 _MMT_FK_MR_ID;

        #endregion


        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_MachineMaintenances_tbl_MachineResources", "tbl_MachineResources")]
        public tbl_MachineResources tbl_MachineResources
        {
            get
            {
                // Returns the owning machine, or null when none is related or it has not been
                // loaded. This property is excluded from XML and SOAP serialization, so those
                // formats carry only MMT_FK_MR_ID.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_MachineResources>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineMaintenances_tbl_MachineResources", "tbl_MachineResources").Value;
            }
            // Assigning another machine moves this maintenance to it; assigning null detaches the
            // relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_MachineResources>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineMaintenances_tbl_MachineResources", "tbl_MachineResources").Value = value;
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
                // Exposes the EntityReference, so the machine can be loaded explicitly or
                // identified by EntityKey without reading Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_MachineResources>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineMaintenances_tbl_MachineResources", "tbl_MachineResources");
            }
            set
            {
                // A null assignment leaves the existing reference untouched; only a non-null value
                // is passed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_MachineResources>("NorlaRixResourceTimePlannerModel.FK_tbl_MachineMaintenances_tbl_MachineResources", "tbl_MachineResources", value);
                }
            }
        }

        #endregion

    }
}
