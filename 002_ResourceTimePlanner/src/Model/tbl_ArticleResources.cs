/*
 * Defines the tbl_ArticleResources entity for the Entity Framework ObjectContext model: the scalar
 * columns of the table and its links to task associations and to an article group. Each scalar
 * setter runs in the same order: the optional partial Changing hook, the framework's change
 * report, validation and storage in a private field, the changed report, and then the partial
 * Changed hook. This lets the ObjectStateManager record the old value and mark the entity
 * modified. Navigation properties hold no fields of their own. They go through the
 * RelationshipManager under a relationship name and a role name that must match the
 * EdmRelationshipNavigationPropertyAttribute strings. DataContract serialization with
 * IsReference=true keeps object identity, so the cycle resource → association → resource can be
 * serialized.
 */
namespace ResourceTimePlanner.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_ArticleResources")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class tbl_ArticleResources : EntityObject
    {

        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_ArticleResources object.
        /// </summary>
        /// <param name="aR_ID">Initial value of the AR_ID property.</param>
        /// <param name="aR_Name">Initial value of the AR_Name property.</param>
        /// <param name="aR_Number">Initial value of the AR_Number property.</param>
        /// <param name="aR_DefaultCosts">Initial value of the AR_DefaultCosts property.</param>
        /// <param name="aR_IsVisible">Initial value of the AR_IsVisible property.</param>
        public static tbl_ArticleResources Createtbl_ArticleResources(global::System.Int64 aR_ID, global::System.String aR_Name, global::System.String aR_Number, global::System.Double aR_DefaultCosts, global::System.Boolean aR_IsVisible)
        {
            // Only the five non-nullable columns are filled in. AR_FK_Import_ID,
            // AR_Import_FreeFields, AR_FK_AG_ID and AR_SearchTerms keep their default of null.
            // Each value goes through its public setter, so the validation and change hooks below
            // run even on a new, detached instance; for example, a null aR_Name throws here
            // instead of producing a half-built entity.
            tbl_ArticleResources tbl_ArticleResources = new tbl_ArticleResources();
            tbl_ArticleResources.AR_ID = aR_ID;
            tbl_ArticleResources.AR_Name = aR_Name;
            tbl_ArticleResources.AR_Number = aR_Number;
            tbl_ArticleResources.AR_DefaultCosts = aR_DefaultCosts;
            tbl_ArticleResources.AR_IsVisible = aR_IsVisible;
            return tbl_ArticleResources;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 AR_ID
        {
            get
            {
                return _AR_ID;
            }
            set
            {
                // The key setter is the only one guarded by an equality check. Reassigning the
                // current key, for example 42 onto 42 during materialization, reports nothing;
                // only a real change runs the full change-tracking sequence for a key member.
                if (_AR_ID != value)
                {
                    // The order matters: ReportPropertyChanging must run while the old value is
                    // still in the field so change tracking can capture it, and
                    // ReportPropertyChanged must run after the write.
                    OnAR_IDChanging(value);
                    ReportPropertyChanging("AR_ID");
                    _AR_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("AR_ID");
                    OnAR_IDChanged();
                }
            }
        }
        /// <summary>
        /// The backing field is written only through StructuralObject.SetValidValue in the setter,
        /// never directly, so every change is reported.
        /// </summary>
        private global::System.Int64 _AR_ID;
        /// <summary>
        /// These partial methods are extension points for another part of the partial class. If no
        /// part implements them, the C# compiler removes the calls and does not evaluate their
        /// arguments.
        /// </summary>
        partial void OnAR_IDChanging(global::System.Int64 value);
        partial void OnAR_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String AR_Name
        {
            get
            {
                return _AR_Name;
            }
            set
            {
                // Unlike AR_ID, there is no equality check, so assigning the same name again still
                // reports a property change.
                OnAR_NameChanging(value);
                ReportPropertyChanging("AR_Name");
                // The false argument marks the column as non-nullable: SetValidValue throws a
                // ConstraintException for null, and _AR_Name keeps its previous value. An empty
                // string is accepted because only null is rejected.
                _AR_Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("AR_Name");
                OnAR_NameChanged();
            }
        }
        private global::System.String _AR_Name;
        partial void OnAR_NameChanging(global::System.String value);
        partial void OnAR_NameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String AR_Number
        {
            get
            {
                return _AR_Number;
            }
            set
            {
                OnAR_NumberChanging(value);
                ReportPropertyChanging("AR_Number");
                // Same non-null rule as AR_Name: null throws, and "" is stored as given.
                _AR_Number = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("AR_Number");
                OnAR_NumberChanged();
            }
        }
        private global::System.String _AR_Number;
        partial void OnAR_NumberChanging(global::System.String value);
        partial void OnAR_NumberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double AR_DefaultCosts
        {
            get
            {
                return _AR_DefaultCosts;
            }
            set
            {
                OnAR_DefaultCostsChanging(value);
                ReportPropertyChanging("AR_DefaultCosts");
                // The double overload applies no range check, so negative or zero costs are stored
                // unchanged.
                _AR_DefaultCosts = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AR_DefaultCosts");
                OnAR_DefaultCostsChanged();
            }
        }
        private global::System.Double _AR_DefaultCosts;
        partial void OnAR_DefaultCostsChanging(global::System.Double value);
        partial void OnAR_DefaultCostsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> AR_FK_Import_ID
        {
            get
            {
                return _AR_FK_Import_ID;
            }
            set
            {
                OnAR_FK_Import_IDChanging(value);
                ReportPropertyChanging("AR_FK_Import_ID");
                // Nullable long, so null is a valid value and clears the import link.
                _AR_FK_Import_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AR_FK_Import_ID");
                OnAR_FK_Import_IDChanged();
            }
        }
        private Nullable<global::System.Int64> _AR_FK_Import_ID;
        partial void OnAR_FK_Import_IDChanging(Nullable<global::System.Int64> value);
        partial void OnAR_FK_Import_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AR_Import_FreeFields
        {
            get
            {
                return _AR_Import_FreeFields;
            }
            set
            {
                OnAR_Import_FreeFieldsChanging(value);
                ReportPropertyChanging("AR_Import_FreeFields");
                // True allows null, which matches IsNullable=true on the attribute; both flags
                // must change together if the column's nullability changes.
                _AR_Import_FreeFields = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AR_Import_FreeFields");
                OnAR_Import_FreeFieldsChanged();
            }
        }
        private global::System.String _AR_Import_FreeFields;
        partial void OnAR_Import_FreeFieldsChanging(global::System.String value);
        partial void OnAR_Import_FreeFieldsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> AR_FK_AG_ID
        {
            get
            {
                return _AR_FK_AG_ID;
            }
            set
            {
                OnAR_FK_AG_IDChanging(value);
                ReportPropertyChanging("AR_FK_AG_ID");
                // This setter writes only the scalar id. The tbl_ArticleGroups navigation property
                // below reaches the group through the RelationshipManager instead.
                _AR_FK_AG_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AR_FK_AG_ID");
                OnAR_FK_AG_IDChanged();
            }
        }
        private Nullable<global::System.Int64> _AR_FK_AG_ID;
        partial void OnAR_FK_AG_IDChanging(Nullable<global::System.Int64> value);
        partial void OnAR_FK_AG_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AR_SearchTerms
        {
            get
            {
                return _AR_SearchTerms;
            }
            set
            {
                OnAR_SearchTermsChanging(value);
                ReportPropertyChanging("AR_SearchTerms");
                // Nullable text, so both null and empty strings are stored.
                _AR_SearchTerms = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AR_SearchTerms");
                OnAR_SearchTermsChanged();
            }
        }
        private global::System.String _AR_SearchTerms;
        partial void OnAR_SearchTermsChanging(global::System.String value);
        partial void OnAR_SearchTermsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean AR_IsVisible
        {
            get
            {
                return _AR_IsVisible;
            }
            set
            {
                OnAR_IsVisibleChanging(value);
                ReportPropertyChanging("AR_IsVisible");
                // Bool needs no conversion; the call keeps the same validate-then-store pattern as
                // the other setters.
                _AR_IsVisible = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AR_IsVisible");
                OnAR_IsVisibleChanged();
            }
        }
        private global::System.Boolean _AR_IsVisible;
        partial void OnAR_IsVisibleChanging(global::System.Boolean value);
        partial void OnAR_IsVisibleChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ArticleTaskAssoc_tbl_ArticleResources", "tbl_ArticleTaskAssoc")]
        public EntityCollection<tbl_ArticleTaskAssoc> tbl_ArticleTaskAssoc
        {
            get
            {
                // GetRelatedCollection looks up the relationship by its namespace-qualified name
                // and the target role name. Both strings must match the attribute above exactly,
                // or the lookup fails at run time rather than at compile time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ArticleTaskAssoc>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleTaskAssoc_tbl_ArticleResources", "tbl_ArticleTaskAssoc");
            }
            set
            {
                // InitializeRelatedCollection attaches an existing collection, such as one rebuilt
                // by deserialization. A null assignment is ignored, so setting this property to
                // null never removes links; remove items from the collection instead.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ArticleTaskAssoc>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleTaskAssoc_tbl_ArticleResources", "tbl_ArticleTaskAssoc", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NorlaRixResourceTimePlannerModel", "FK_tbl_ArticleResources_tbl_ArticleGroups", "tbl_ArticleGroups")]
        public tbl_ArticleGroups tbl_ArticleGroups
        {
            get
            {
                // Returns the group at the other end of the reference, or null when none is
                // related or it has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ArticleGroups>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleResources_tbl_ArticleGroups", "tbl_ArticleGroups").Value;
            }
            // Assigning Value replaces the related group; assigning null removes the link from
            // this side.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ArticleGroups>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleResources_tbl_ArticleGroups", "tbl_ArticleGroups").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tbl_ArticleGroups> tbl_ArticleGroupsReference
        {
            get
            {
                // Exposes the EntityReference wrapper itself, so callers can load or inspect the
                // reference. Browsable(false) keeps it out of property grids and designers.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tbl_ArticleGroups>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleResources_tbl_ArticleGroups", "tbl_ArticleGroups");
            }
            set
            {
                // Null is ignored here as well. A non-null reference is handed to
                // InitializeRelatedReference, which is how a deserialized reference is
                // reconnected.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tbl_ArticleGroups>("NorlaRixResourceTimePlannerModel.FK_tbl_ArticleResources_tbl_ArticleGroups", "tbl_ArticleGroups", value);
                }
            }
        }

        #endregion

    }
}
