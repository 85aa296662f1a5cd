/*
 * Defines the tbl_ArticleTaskAssoc entity, which links one task to one article resource and
 * carries a per-usage cost. It stores both ends twice: as plain long foreign key columns, and as
 * navigation references resolved through the RelationshipManager. The two tbl_ArticleResources
 * properties use the same relationship name as the collection on tbl_ArticleResources, so they
 * form the two ends of one association. Scalar setters follow the hook, report, store, report,
 * hook sequence that keeps change tracking consistent.
 */
namespace ResourceTimePlanner.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_ArticleTaskAssoc")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class tbl_ArticleTaskAssoc : EntityObject
    {

        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_ArticleTaskAssoc object.
        /// </summary>
        /// <param name="aTA_ID">Initial value of the ATA_ID property.</param>
        /// <param name="aTA_FK_T_ID">Initial value of the ATA_FK_T_ID property.</param>
        /// <param name="aTA_FK_AR_ID">Initial value of the ATA_FK_AR_ID property.</param>
        /// <param name="aTA_CostsPerUsage">Initial value of the ATA_CostsPerUsage property.</param>
        public static tbl_ArticleTaskAssoc Createtbl_ArticleTaskAssoc(global::System.Int64 aTA_ID, global::System.Int64 aTA_FK_T_ID, global::System.Int64 aTA_FK_AR_ID, global::System.Double aTA_CostsPerUsage)
        {
            // All four scalar columns are non-nullable, so this factory fills every column.
            // Navigation references stay unset until they are assigned or loaded.
            tbl_ArticleTaskAssoc tbl_ArticleTaskAssoc = new tbl_ArticleTaskAssoc();
            tbl_ArticleTaskAssoc.ATA_ID = aTA_ID;
            tbl_ArticleTaskAssoc.ATA_FK_T_ID = aTA_FK_T_ID;
            tbl_ArticleTaskAssoc.ATA_FK_AR_ID = aTA_FK_AR_ID;
            tbl_ArticleTaskAssoc.ATA_CostsPerUsage = aTA_CostsPerUsage;
            return tbl_ArticleTaskAssoc;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 ATA_ID
        {
            get
            {
                return _ATA_ID;
            }
            set
            {
                // Example: with ATA_ID at 7, assigning 7 does nothing, while assigning 8 runs the
                // hooks and reports a change to the key member.
                if (_ATA_ID != value)
                {
                    // Hooks bracket the framework notifications, so a partial implementation sees
                    // the new value before the old one is replaced and can react after it is
                    // stored.
                    OnATA_IDChanging(value);
                    ReportPropertyChanging("ATA_ID");
                    _ATA_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ATA_ID");
                    OnATA_IDChanged();
                }
            }
        }
        /// <summary>
        /// The key value lives only here; the entity key used by the state manager is taken from
        /// this property.
        /// </summary>
        private global::System.Int64 _ATA_ID;
        partial void OnATA_IDChanging(global::System.Int64 value);
        partial void OnATA_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 ATA_FK_T_ID
        {
            get
            {
                return _ATA_FK_T_ID;
            }
            set
            {
                // A plain long, so 0 is the default and no null is possible; the setter does not
                // check that a matching task exists.
                OnATA_FK_T_IDChanging(value);
                ReportPropertyChanging("ATA_FK_T_ID");
                _ATA_FK_T_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ATA_FK_T_ID");
                OnATA_FK_T_IDChanged();
            }
        }
        private global::System.Int64 _ATA_FK_T_ID;
        partial void OnATA_FK_T_IDChanging(global::System.Int64 value);
        partial void OnATA_FK_T_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 ATA_FK_AR_ID
        {
            get
            {
                return _ATA_FK_AR_ID;
            }
            set
            {
                OnATA_FK_AR_IDChanging(value);
                ReportPropertyChanging("ATA_FK_AR_ID");
                // This setter stores only the id. It does not assign the tbl_ArticleResources
                // reference below, which goes through a separate path.
                _ATA_FK_AR_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ATA_FK_AR_ID");
                OnATA_FK_AR_IDChanged();
            }
        }
        private global::System.Int64 _ATA_FK_AR_ID;
        partial void OnATA_FK_AR_IDChanging(global::System.Int64 value);
        partial void OnATA_FK_AR_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double ATA_CostsPerUsage
        {
            get
            {
                return _ATA_CostsPerUsage;
            }
            set
            {
                OnATA_CostsPerUsageChanging(value);
                ReportPropertyChanging("ATA_CostsPerUsage");
                // No range check, so any double, including negatives, is stored as given.
                _ATA_CostsPerUsage = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ATA_CostsPerUsage");
                OnATA_CostsPerUsageChanged();
            }
        }
        private global::System.Double _ATA_CostsPerUsage;
        partial void OnATA_CostsPerUsageChanging(global::System.Double value);
        partial void OnATA_CostsPerUsageChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ArticleTaskAssoc_tbl_ArticleResources", "tbl_ArticleResources")]
        public tbl_ArticleResources tbl_ArticleResources
        {
            get
            {
                // Uses the same relationship string as tbl_ArticleResources.tbl_ArticleTaskAssoc,
                // with the role name pointing back at the resource. The result is null when
                // nothing is related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ArticleResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleTaskAssoc_tbl_ArticleResources", "tbl_ArticleResources").Value;
            }
            // Setting a resource here changes the same association that the resource's collection
            // shows from the other side.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ArticleResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleTaskAssoc_tbl_ArticleResources", "tbl_ArticleResources").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_ArticleResources> tbl_ArticleResourcesReference
        {
            get
            {
                // Returns the EntityReference wrapper rather than the entity, for code that needs
                // the reference object itself.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ArticleResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleTaskAssoc_tbl_ArticleResources", "tbl_ArticleResources");
            }
            set
            {
                // A null assignment is skipped, so the existing reference wrapper stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_ArticleResources>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleTaskAssoc_tbl_ArticleResources", "tbl_ArticleResources", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ArticleTaskAssoc_tbl_Task", "tbl_Task")]
        public tbl_Task tbl_Task
        {
            get
            {
                // Resolves the task end of this association; null when no task is related or it
                // has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleTaskAssoc_tbl_Task", "tbl_Task").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleTaskAssoc_tbl_Task", "tbl_Task").Value = value;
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
                // Browsable(false) above hides this wrapper from designers; code can still use it
                // to reach the task reference directly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleTaskAssoc_tbl_Task", "tbl_Task");
            }
            set
            {
                // Only a non-null reference is passed to InitializeRelatedReference; null leaves
                // the current state unchanged.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_Task>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleTaskAssoc_tbl_Task", "tbl_Task", value);
                }
            }
        }

        #endregion

    }
}
