/*
 * Maps one project-type filter row, made up of a key, two required strings and a hidden flag, as
 * an Entity Framework EntityObject. The factory sets all four columns through the setters, so
 * hooks and change notifications run exactly as for later edits. Its only navigation property is
 * the many side of the relationship to tbl_Project: an EntityCollection obtained from the
 * RelationshipManager, not a single reference.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace ResourceTimePlanner.Model
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityType(NamespaceName = "NorlaRixResourceTimePlannerModel", Name = "tbl_ProjectTypeFilters")]
    [Serializable()]
    [DataContract(IsReference = true)]
    public partial class tbl_ProjectTypeFilters : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_ProjectTypeFilters object.
        /// </summary>
        /// <param name="pTF_ID">Initial value of the PTF_ID property.</param>
        /// <param name="pTF_Indentifier">Initial value of the PTF_Indentifier property.</param>
        /// <param name="pTF_FilterName">Initial value of the PTF_FilterName property.</param>
        /// <param name="pTF_IsHidden">Initial value of the PTF_IsHidden property.</param>
        public static tbl_ProjectTypeFilters Createtbl_ProjectTypeFilters(global::System.Int64 pTF_ID, global::System.String pTF_Indentifier, global::System.String pTF_FilterName, global::System.Boolean pTF_IsHidden)
        {
            // Every scalar column is non-nullable, so the factory takes them all; a null
            // pTF_Indentifier or pTF_FilterName makes the matching setter throw a
            // ConstraintException before any object is returned.
            tbl_ProjectTypeFilters tbl_ProjectTypeFilters = new tbl_ProjectTypeFilters();
            tbl_ProjectTypeFilters.PTF_ID = pTF_ID;
            tbl_ProjectTypeFilters.PTF_Indentifier = pTF_Indentifier;
            tbl_ProjectTypeFilters.PTF_FilterName = pTF_FilterName;
            tbl_ProjectTypeFilters.PTF_IsHidden = pTF_IsHidden;
            return tbl_ProjectTypeFilters;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int64 PTF_ID
        {
            get
            {
                return _PTF_ID;
            }
            set
            {
                // Only the key compares first: setting the same id is a no-op, so a factory call
                // with pTF_ID 0 leaves the default 0 without firing OnPTF_IDChanging.
                if (_PTF_ID != value)
                {
                    OnPTF_IDChanging(value);
                    ReportPropertyChanging("PTF_ID");
                    _PTF_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PTF_ID");
                    OnPTF_IDChanged();
                }
            }
        }
        private global::System.Int64 _PTF_ID;
        partial void OnPTF_IDChanging(global::System.Int64 value);
        partial void OnPTF_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String PTF_Indentifier
        {
            get
            {
                return _PTF_Indentifier;
            }
            set
            {
                OnPTF_IndentifierChanging(value);
                ReportPropertyChanging("PTF_Indentifier");
                // The false flag rejects null with a ConstraintException, thrown after the
                // Changing hook and report but before the field is written.
                _PTF_Indentifier = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PTF_Indentifier");
                OnPTF_IndentifierChanged();
            }
        }
        private global::System.String _PTF_Indentifier;
        partial void OnPTF_IndentifierChanging(global::System.String value);
        partial void OnPTF_IndentifierChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String PTF_FilterName
        {
            get
            {
                return _PTF_FilterName;
            }
            set
            {
                OnPTF_FilterNameChanging(value);
                ReportPropertyChanging("PTF_FilterName");
                // Same null rule as PTF_Indentifier.
                _PTF_FilterName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PTF_FilterName");
                OnPTF_FilterNameChanged();
            }
        }
        private global::System.String _PTF_FilterName;
        partial void OnPTF_FilterNameChanging(global::System.String value);
        partial void OnPTF_FilterNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean PTF_IsHidden
        {
            get
            {
                return _PTF_IsHidden;
            }
            set
            {
                OnPTF_IsHiddenChanging(value);
                ReportPropertyChanging("PTF_IsHidden");
                // A bool gives SetValidValue nothing to reject, and the value is reported as
                // changed even when it equals the current one.
                _PTF_IsHidden = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PTF_IsHidden");
                OnPTF_IsHiddenChanged();
            }
        }
        private global::System.Boolean _PTF_IsHidden;
        partial void OnPTF_IsHiddenChanging(global::System.Boolean value);
        partial void OnPTF_IsHiddenChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_Project_tbl_ProjectTypeFilters", "tbl_Project")]
        public EntityCollection<tbl_Project> tbl_Project
        {
            get
            {
                // Adding or removing tbl_Project entities through the returned EntityCollection
                // changes which projects are related to this filter as the context sees it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_Project_tbl_ProjectTypeFilters", "tbl_Project");
            }
            set
            {
                // A null collection is ignored; a non-null one goes to
                // InitializeRelatedCollection, the path used when this DataMember is restored by
                // DataContract deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_Project_tbl_ProjectTypeFilters", "tbl_Project", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
