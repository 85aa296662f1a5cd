/*
 * Defines an Entity Framework ObjectContext-style entity that maps the tbl_HumanResources entity
 * type of the NorlaRixResourceTimePlannerModel conceptual model. Each scalar property keeps its
 * value in a private field. Its setter passes the value through StructuralObject.SetValidValue
 * between ReportPropertyChanging and ReportPropertyChanged, so the change tracker can record the
 * old and new value. The navigation properties have no fields of their own; they read and
 * initialize related collections through the entity's RelationshipManager, using the association
 * names declared in their attributes. New instances can be built with the static factory, which
 * fills every property the model marks as non-nullable.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// The EdmEntityType namespace and name must match the conceptual model exactly, or the class
    /// cannot be mapped. DataContract with IsReference=true writes an instance that is reachable
    /// twice in one graph (for example through a related collection pointing back) only once and
    /// refers to it after that.
    /// </summary>
    [Serializable]
    [EdmEntityType(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_HumanResources")]
    [DataContract(IsReference=true)]
    public class tbl_HumanResources : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new tbl_HumanResources object.
        /// </summary>
        /// <param name="hR_ID">Initial value of the HR_ID property.</param>
        /// <param name="hR_Name">Initial value of the HR_Name property.</param>
        /// <param name="hR_ShortCut">Initial value of the HR_ShortCut property.</param>
        /// <param name="hR_Number">Initial value of the HR_Number property.</param>
        /// <param name="hR_NO_LOGIN">Initial value of the HR_NO_LOGIN property.</param>
        /// <param name="hR_DefaultCostsPerHour">Initial value of the HR_DefaultCostsPerHour property.</param>
        /// <param name="hR_IsVisible">Initial value of the HR_IsVisible property.</param>
        /// <param name="hR_Color">Initial value of the HR_Color property.</param>
        public static tbl_HumanResources Createtbl_HumanResources(global::System.Int64 hR_ID, global::System.String hR_Name, global::System.String hR_ShortCut, global::System.String hR_Number, global::System.Boolean hR_NO_LOGIN, global::System.Double hR_DefaultCostsPerHour, global::System.Boolean hR_IsVisible, global::System.String hR_Color)
        {
            // The factory creates the entity with the default constructor and then assigns every
            // property marked IsNullable=false. HR_Password, HR_Address, HR_FK_Import_ID and
            // HR_MailAddress are left null. Passing null for any of the four string arguments
            // makes the matching setter throw, because SetValidValue is called with isNullable
            // false there.
            tbl_HumanResources tbl_HumanResources = new tbl_HumanResources();
            // These assignments go through the public setters, so each one raises the changing and
            // changed notifications just as a later edit would.
            tbl_HumanResources.HR_ID = hR_ID;
            tbl_HumanResources.HR_Name = hR_Name;
            tbl_HumanResources.HR_ShortCut = hR_ShortCut;
            tbl_HumanResources.HR_Number = hR_Number;
            tbl_HumanResources.HR_NO_LOGIN = hR_NO_LOGIN;
            tbl_HumanResources.HR_DefaultCostsPerHour = hR_DefaultCostsPerHour;
            tbl_HumanResources.HR_IsVisible = hR_IsVisible;
            tbl_HumanResources.HR_Color = hR_Color;
            return tbl_HumanResources;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// EntityKeyProperty=true makes HR_ID the identity the context uses to tell instances
        /// apart, so two tracked objects with the same HR_ID conflict.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int64 HR_ID
        {
            get
            {
                return _HR_ID;
            }
            set
            {
                // This is the only setter that compares with the current value first. Assigning
                // the same key again, for example HR_ID = 5 when it is already 5, raises no
                // notification at all, while every other setter reports a change even when the
                // value is unchanged.
                if (_HR_ID != value)
                {
                    // ReportPropertyChanging must come before the field is written so the tracker
                    // can capture the original value. ReportPropertyChanged after the write lets
                    // it record the new one; reversing or skipping either call leaves the change
                    // tracking inconsistent.
                    ReportPropertyChanging("HR_ID");
                    // For a non-nullable value type, SetValidValue hands the value back unchanged;
                    // the call keeps the key setter uniform with the others.
                    _HR_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("HR_ID");
                }
            }
        }
        private global::System.Int64 _HR_ID;
        
        /// <summary>
        /// HR_Name is required in the model (IsNullable=false), so an instance without a name
        /// cannot be saved.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String HR_Name
        {
            get
            {
                return _HR_Name;
            }
            set
            {
                ReportPropertyChanging("HR_Name");
                // The false argument rejects null with an exception raised before the field
                // changes, so HR_Name keeps its previous value. An empty string is not null and is
                // accepted.
                _HR_Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HR_Name");
            }
        }
        private global::System.String _HR_Name;
        
        /// <summary>
        /// HR_ShortCut follows the same required-string rule as HR_Name.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String HR_ShortCut
        {
            get
            {
                return _HR_ShortCut;
            }
            set
            {
                ReportPropertyChanging("HR_ShortCut");
                // Null is rejected here by the false argument; ReportPropertyChanging has already
                // run when that exception is thrown.
                _HR_ShortCut = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HR_ShortCut");
            }
        }
        private global::System.String _HR_ShortCut;
        
        /// <summary>
        /// HR_Number is a string in the model, not a numeric column, and is required.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String HR_Number
        {
            get
            {
                return _HR_Number;
            }
            set
            {
                ReportPropertyChanging("HR_Number");
                // A null number throws; leading zeros or other text are stored exactly as given.
                _HR_Number = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HR_Number");
            }
        }
        private global::System.String _HR_Number;
        
        /// <summary>
        /// This is optional, so the factory does not set it and it stays null until assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String HR_Password
        {
            get
            {
                return _HR_Password;
            }
            set
            {
                ReportPropertyChanging("HR_Password");
                // The true argument allows null, so clearing the value is a valid assignment that
                // is still reported as a change.
                _HR_Password = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HR_Password");
            }
        }
        private global::System.String _HR_Password;
        
        /// <summary>
        /// HR_Address is optional and stays null unless set explicitly.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String HR_Address
        {
            get
            {
                return _HR_Address;
            }
            set
            {
                ReportPropertyChanging("HR_Address");
                // Null passes through because the property is declared nullable.
                _HR_Address = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HR_Address");
            }
        }
        private global::System.String _HR_Address;
        
        /// <summary>
        /// This is a nullable 64-bit scalar, so it can hold an identifier value or no value at all.
        /// It is the only nullable value-type property on the entity.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int64> HR_FK_Import_ID
        {
            get
            {
                return _HR_FK_Import_ID;
            }
            set
            {
                ReportPropertyChanging("HR_FK_Import_ID");
                // The single-argument overload used for Nullable<long> accepts both null and any
                // long value.
                _HR_FK_Import_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HR_FK_Import_ID");
            }
        }
        private Nullable<global::System.Int64> _HR_FK_Import_ID;
        
        /// <summary>
        /// HR_NO_LOGIN is a required bool. If it is never assigned, it starts as false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean HR_NO_LOGIN
        {
            get
            {
                return _HR_NO_LOGIN;
            }
            set
            {
                ReportPropertyChanging("HR_NO_LOGIN");
                // For a bool, SetValidValue returns the value as is; the surrounding calls only
                // feed the change tracker.
                _HR_NO_LOGIN = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HR_NO_LOGIN");
            }
        }
        private global::System.Boolean _HR_NO_LOGIN;
        
        /// <summary>
        /// HR_MailAddress is optional and is not validated for format here; any string, including
        /// empty, is stored.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String HR_MailAddress
        {
            get
            {
                return _HR_MailAddress;
            }
            set
            {
                ReportPropertyChanging("HR_MailAddress");
                // Passing true allows null, so removing an address is a valid assignment.
                _HR_MailAddress = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HR_MailAddress");
            }
        }
        private global::System.String _HR_MailAddress;
        
        /// <summary>
        /// HR_DefaultCostsPerHour is stored as a double. If it is not assigned it starts at 0.0;
        /// negative values are not rejected by this setter.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Double HR_DefaultCostsPerHour
        {
            get
            {
                return _HR_DefaultCostsPerHour;
            }
            set
            {
                ReportPropertyChanging("HR_DefaultCostsPerHour");
                // No range check is made: 12.5 is stored as 12.5, and so are -1 or NaN.
                _HR_DefaultCostsPerHour = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HR_DefaultCostsPerHour");
            }
        }
        private global::System.Double _HR_DefaultCostsPerHour;
        
        /// <summary>
        /// HR_IsVisible is a required flag and defaults to false if the factory is not used.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean HR_IsVisible
        {
            get
            {
                return _HR_IsVisible;
            }
            set
            {
                ReportPropertyChanging("HR_IsVisible");
                // Assigning the same flag value again still raises both notifications, because
                // this setter has no equality guard.
                _HR_IsVisible = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HR_IsVisible");
            }
        }
        private global::System.Boolean _HR_IsVisible;
        
        /// <summary>
        /// HR_Color is a required string; its content is not checked here, only that it is not
        /// null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String HR_Color
        {
            get
            {
                return _HR_Color;
            }
            set
            {
                ReportPropertyChanging("HR_Color");
                // A null color throws before the field is written.
                _HR_Color = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HR_Color");
            }
        }
        private global::System.String _HR_Color;
        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// The getter always goes through the RelationshipManager with the full association name
        /// and target role. The collection therefore lives in the relationship graph, not in a
        /// field. XmlIgnore and SoapIgnore keep it out of XML and SOAP output, while DataMember
        /// keeps it in data-contract serialization.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_HumanTaskAssoc_tbl_HumanResources", "tbl_HumanTaskAssoc")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_HumanTaskAssoc> tbl_HumanTaskAssoc
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_HumanTaskAssoc>("NorlaRixResourceTimePlannerModel.FK_tbl_HumanTaskAssoc_tbl_HumanResources", "tbl_HumanTaskAssoc");
            }
            set
            {
                // A null assignment is ignored instead of clearing the relation. A non-null
                // collection is attached through InitializeRelatedCollection, which lets a
                // deserializer restore the collection it read.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_HumanTaskAssoc>("NorlaRixResourceTimePlannerModel.FK_tbl_HumanTaskAssoc_tbl_HumanResources", "tbl_HumanTaskAssoc", value);
                }
            }
        }
        
        /// <summary>
        /// Like the other navigation properties, this collection is reached only through the
        /// relationship manager, using the FK_tbl_ShiftAssignments association.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_ShiftAssignments_tbl_HumanResources", "tbl_ShiftAssignments")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_ShiftAssignments> tbl_ShiftAssignments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ShiftAssignments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_HumanResources", "tbl_ShiftAssignments");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ShiftAssignments>("NorlaRixResourceTimePlannerModel.FK_tbl_ShiftAssignments_tbl_HumanResources", "tbl_ShiftAssignments", value);
                }
            }
        }
        
        /// <summary>
        /// This property and the next one both point at tbl_TaskNotes with the same target role
        /// name. Only the association names, which differ by the trailing 1, keep them apart, so
        /// the two strings must stay distinct and must match the model.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskNotes_tbl_HumanResources", "tbl_TaskNotes")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_TaskNotes> tbl_TaskNotesCreated
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_TaskNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_HumanResources", "tbl_TaskNotes");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_TaskNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_HumanResources", "tbl_TaskNotes", value);
                }
            }
        }
        
        /// <summary>
        /// This uses the second association to tbl_TaskNotes. Mixing up its name with the one above
        /// would make both properties return the same set of notes.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskNotes_tbl_HumanResources1", "tbl_TaskNotes")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_TaskNotes> tbl_TaskNotesReceived
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_TaskNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_HumanResources1", "tbl_TaskNotes");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_TaskNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskNotes_tbl_HumanResources1", "tbl_TaskNotes", value);
                }
            }
        }
        
        /// <summary>
        /// This reads the tbl_Project rows related through FK_tbl_Project_tbl_HumanResources.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_Project_tbl_HumanResources", "tbl_Project")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_Project> tbl_Project
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_Project_tbl_HumanResources", "tbl_Project");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_Project>("NorlaRixResourceTimePlannerModel.FK_tbl_Project_tbl_HumanResources", "tbl_Project", value);
                }
            }
        }
        
        /// <summary>
        /// This collection follows the FK_tbl_UserMapping association.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_UserMapping_tbl_HumanResources", "tbl_UserMapping")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_UserMapping> tbl_UserMapping
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_UserMapping>("NorlaRixResourceTimePlannerModel.FK_tbl_UserMapping_tbl_HumanResources", "tbl_UserMapping");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_UserMapping>("NorlaRixResourceTimePlannerModel.FK_tbl_UserMapping_tbl_HumanResources", "tbl_UserMapping", value);
                }
            }
        }
        
        /// <summary>
        /// This is the first of two associations to tbl_ProjectNotes. Its name has no suffix, while
        /// tbl_ProjectNotes1 below uses the name ending in 1.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectNotes_tbl_HumanResources", "tbl_ProjectNotes")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_ProjectNotes> tbl_ProjectNotes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ProjectNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_HumanResources", "tbl_ProjectNotes");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ProjectNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_HumanResources", "tbl_ProjectNotes", value);
                }
            }
        }
        
        /// <summary>
        /// This uses the same target type and role as tbl_ProjectNotes, separated only by the
        /// association name ending in 1.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_ProjectNotes_tbl_HumanResources1", "tbl_ProjectNotes")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_ProjectNotes> tbl_ProjectNotes1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_ProjectNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_HumanResources1", "tbl_ProjectNotes");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_ProjectNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_ProjectNotes_tbl_HumanResources1", "tbl_ProjectNotes", value);
                }
            }
        }
        
        /// <summary>
        /// This is the first of two associations to tbl_SectionNotes, paired with tbl_SectionNotes1
        /// below.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_SectionNotes_tbl_HumanResources", "tbl_SectionNotes")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_SectionNotes> tbl_SectionNotes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_SectionNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_HumanResources", "tbl_SectionNotes");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_SectionNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_HumanResources", "tbl_SectionNotes", value);
                }
            }
        }
        
        /// <summary>
        /// This uses the association name ending in 1, so it returns a different set of section
        /// notes than the property above.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_SectionNotes_tbl_HumanResources1", "tbl_SectionNotes")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_SectionNotes> tbl_SectionNotes1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_SectionNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_HumanResources1", "tbl_SectionNotes");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_SectionNotes>("NorlaRixResourceTimePlannerModel.FK_tbl_SectionNotes_tbl_HumanResources1", "tbl_SectionNotes", value);
                }
            }
        }
        
        /// <summary>
        /// This collection of tbl_EmployeeAbsences is reached through its own association.
        /// Assigning null is silently ignored, just as in every navigation setter here.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_EmployeeAbsences_tbl_HumanResources", "tbl_EmployeeAbsences")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_EmployeeAbsences> tbl_EmployeeAbsences
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_EmployeeAbsences>("NorlaRixResourceTimePlannerModel.FK_tbl_EmployeeAbsences_tbl_HumanResources", "tbl_EmployeeAbsences");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_EmployeeAbsences>("NorlaRixResourceTimePlannerModel.FK_tbl_EmployeeAbsences_tbl_HumanResources", "tbl_EmployeeAbsences", value);
                }
            }
        }
        
        /// <summary>
        /// This gives access to the related tbl_TaskTimeBooking rows through the
        /// FK_tbl_TaskTimeBooking association.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_TaskTimeBooking_tbl_HumanResources", "tbl_TaskTimeBooking")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_TaskTimeBooking> tbl_TaskTimeBooking
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_TaskTimeBooking>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskTimeBooking_tbl_HumanResources", "tbl_TaskTimeBooking");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_TaskTimeBooking>("NorlaRixResourceTimePlannerModel.FK_tbl_TaskTimeBooking_tbl_HumanResources", "tbl_TaskTimeBooking", value);
                }
            }
        }
        
        /// <summary>
        /// This collection of tbl_UserLog entries uses the FK_tbl_UserLog association name.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_UserLog_tbl_HumanResources", "tbl_UserLog")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_UserLog> tbl_UserLog
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_UserLog>("NorlaRixResourceTimePlannerModel.FK_tbl_UserLog_tbl_HumanResources", "tbl_UserLog");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_UserLog>("NorlaRixResourceTimePlannerModel.FK_tbl_UserLog_tbl_HumanResources", "tbl_UserLog", value);
                }
            }
        }
        
        /// <summary>
        /// This is the last navigation property. It reaches tbl_Overtimes through its association
        /// and follows the same null-ignoring setter pattern.
        /// </summary>
        [EdmRelationshipNavigationProperty("NorlaRixResourceTimePlannerModel", "FK_tbl_Overtimes_tbl_HumanResources", "tbl_Overtimes")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        public EntityCollection<tbl_Overtimes> tbl_Overtimes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tbl_Overtimes>("NorlaRixResourceTimePlannerModel.FK_tbl_Overtimes_tbl_HumanResources", "tbl_Overtimes");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tbl_Overtimes>("NorlaRixResourceTimePlannerModel.FK_tbl_Overtimes_tbl_HumanResources", "tbl_Overtimes", value);
                }
            }
        }
        #endregion
    }
}
