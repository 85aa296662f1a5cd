/*
 * Represents one pairing of two projects, PP_FK_P_ID and PP_FK_Pre_P_ID, as an Entity Framework
 * EntityObject, with tbl_ProjectPredecessor naming the Pre side. Createtbl_ProjectPredecessors
 * assigns the key and both ids through the setters, so hooks and notifications run from the start.
 * Scalar setters follow the Changing hook, ReportPropertyChanging, SetValidValue,
 * ReportPropertyChanged and Changed hook order. Two navigation properties target tbl_Project
 * through separate relationships, the second name ending in 1, which is what lets the same type
 * appear twice on one entity.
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
    [EdmEntityType(NamespaceName = "NorlaRixResourceTimePlannerModel", Name = "tbl_ProjectPredecessors")]
    [Serializable()]
    [DataContract(IsReference = true)]
    public partial class tbl_ProjectPredecessors : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_ProjectPredecessors object.
        /// </summary>
        /// <param name="pP_ID">Initial value of the PP_ID property.</param>
        /// <param name="pP_FK_P_ID">Initial value of the PP_FK_P_ID property.</param>
        /// <param name="pP_FK_Pre_P_ID">Initial value of the PP_FK_Pre_P_ID property.</param>
        public static tbl_ProjectPredecessors Createtbl_ProjectPredecessors(global::System.Int64 pP_ID, global::System.Int64 pP_FK_P_ID, global::System.Int64 pP_FK_Pre_P_ID)
        {
            // All three columns are non-nullable Int64 values, so each is a parameter; the factory
            // performs no check on any of the ids.
            tbl_ProjectPredecessors tbl_ProjectPredecessors = new tbl_ProjectPredecessors();
            // With pP_ID equal to 0, which is the new object's default, the key guard skips every
            // hook and notification; any other id runs the full chain.
            tbl_ProjectPredecessors.PP_ID = pP_ID;
            tbl_ProjectPredecessors.PP_FK_P_ID = pP_FK_P_ID;
            tbl_ProjectPredecessors.PP_FK_Pre_P_ID = pP_FK_Pre_P_ID;
            return tbl_ProjectPredecessors;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int64 PP_ID
        {
            get
            {
                return _PP_ID;
            }
            set
            {
                // The guard applies only to the key. Re-assigning the current id is silent, while
                // a new id reaches ReportPropertyChanging, which Entity Framework rejects for the
                // key of an entity a context is tracking.
                if (_PP_ID != value)
                {
                    OnPP_IDChanging(value);
                    // Reported before the write so the tracker can record the original id; the
                    // Changed report follows the write.
                    ReportPropertyChanging("PP_ID");
                    _PP_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PP_ID");
                    OnPP_IDChanged();
                }
            }
        }
        private global::System.Int64 _PP_ID;
        partial void OnPP_IDChanging(global::System.Int64 value);
        partial void OnPP_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int64 PP_FK_P_ID
        {
            get
            {
                return _PP_FK_P_ID;
            }
            set
            {
                // No guard here: assigning the same project id again still calls both hooks and
                // both notifications.
                OnPP_FK_P_IDChanging(value);
                ReportPropertyChanging("PP_FK_P_ID");
                _PP_FK_P_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PP_FK_P_ID");
                OnPP_FK_P_IDChanged();
            }
        }
        private global::System.Int64 _PP_FK_P_ID;
        partial void OnPP_FK_P_IDChanging(global::System.Int64 value);
        partial void OnPP_FK_P_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int64 PP_FK_Pre_P_ID
        {
            get
            {
                return _PP_FK_Pre_P_ID;
            }
            set
            {
                OnPP_FK_Pre_P_IDChanging(value);
                ReportPropertyChanging("PP_FK_Pre_P_ID");
                // Set independently of PP_FK_P_ID; this setter reads no other field.
                _PP_FK_Pre_P_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PP_FK_Pre_P_ID");
                OnPP_FK_Pre_P_IDChanged();
            }
        }
        private global::System.Int64 _PP_FK_Pre_P_ID;
        partial void OnPP_FK_Pre_P_IDChanging(global::System.Int64 value);
        partial void OnPP_FK_Pre_P_IDChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectPredecessors_tbl_Project", "tbl_Project")]
        public tbl_Project tbl_Project
        {
            get
            {
                // The relationship name without suffix serves tbl_Project and the one ending in 1
                // serves tbl_ProjectPredecessor; exchanging the strings would exchange which
                // project each property returns.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectPredecessors_tbl_Project", "tbl_Project").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectPredecessors_tbl_Project", "tbl_Project").Value = value;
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
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectPredecessors_tbl_Project", "tbl_Project");
            }
            set
            {
                // Null is ignored; a non-null EntityReference, such as one restored by
                // DataContract deserialization, is bound through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectPredecessors_tbl_Project", "tbl_Project", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectPredecessors_tbl_Project1", "tbl_Project")]
        public tbl_Project tbl_ProjectPredecessor
        {
            get
            {
                // Value is null when no project is attached to the predecessor reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectPredecessors_tbl_Project1", "tbl_Project").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectPredecessors_tbl_Project1", "tbl_Project").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<tbl_Project> tbl_ProjectPredecessorReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectPredecessors_tbl_Project1", "tbl_Project");
            }
            set
            {
                // Same null rule as tbl_ProjectReference: only a supplied reference is
                // initialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectPredecessors_tbl_Project1", "tbl_Project", value);
                }
            }
        }

        #endregion
    }
    #endregion
}
