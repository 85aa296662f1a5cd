using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace ResourceTimePlanner.Model
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="NorlaRixResourceTimePlannerModel", Name="tbl_Holidays")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tbl_Holidays : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tbl_Holidays object.
        /// </summary>
        /// <param name="hD_ID">Initial value of the HD_ID property.</param>
        /// <param name="hD_Name">Initial value of the HD_Name property.</param>
        /// <param name="hD_Start">Initial value of the HD_Start property.</param>
        /// <param name="hD_End">Initial value of the HD_End property.</param>
        public static tbl_Holidays Createtbl_Holidays(global::System.Int64 hD_ID, global::System.String hD_Name, global::System.DateTime hD_Start, global::System.DateTime hD_End)
        {
            tbl_Holidays tbl_Holidays = new tbl_Holidays();
            tbl_Holidays.HD_ID = hD_ID;
            tbl_Holidays.HD_Name = hD_Name;
            tbl_Holidays.HD_Start = hD_Start;
            tbl_Holidays.HD_End = hD_End;
            return tbl_Holidays;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 HD_ID
        {
            get
            {
                return _HD_ID;
            }
            set
            {
                if (_HD_ID != value)
                {
                    ReportPropertyChanging("HD_ID");
                    _HD_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("HD_ID");
                }
            }
        }
        private global::System.Int64 _HD_ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String HD_Name
        {
            get
            {
                return _HD_Name;
            }
            set
            {
                ReportPropertyChanging("HD_Name");
                _HD_Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HD_Name");
            }
        }
        private global::System.String _HD_Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime HD_Start
        {
            get
            {
                return _HD_Start;
            }
            set
            {
                ReportPropertyChanging("HD_Start");
                _HD_Start = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HD_Start");
            }
        }
        private global::System.DateTime _HD_Start;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime HD_End
        {
            get
            {
                return _HD_End;
            }
            set
            {
                ReportPropertyChanging("HD_End");
                _HD_End = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HD_End");
            }
        }
        private global::System.DateTime _HD_End;

        #endregion

    
    }

    #endregion

    
}
