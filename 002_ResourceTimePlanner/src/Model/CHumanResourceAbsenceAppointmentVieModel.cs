using System;
using System.Diagnostics;
using System.Linq;
using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// An absence of an employee (holiday, training or illness); Shift is the configured shift
    /// whose working periods the absence covers.
    /// </summary>
    public class CHumanResourceAbsenceAppointmentVieModel : ACHumanResourceAppointmentViewModelBase
    {
        /// <summary>
        /// Positions of the colours in GetApplicationAppointmentColors.
        /// </summary>
        public enum ColorAppointmentPos { HOLIDAY_COLOR, TRAINING_COLOR, ILLNESS_COLOR }

        #region Members

        private enAbsenceAppointmentTypes m_AbsenceType;
        private string m_strDescription;

        #endregion

        #region Properties

        public enAbsenceAppointmentTypes AbsenceType
        {
            get { return m_AbsenceType; }
            set
            {
                m_AbsenceType = value;
                OnPropertyChanged("AbsenceType");
            }
        }

        public string Description
        {
            get { return m_strDescription; }
            set
            {
                m_strDescription = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// The stored absence, null while the absence is not saved.
        /// </summary>
        public tbl_EmployeeAbsences Entity { get; private set; }

        public override string AppointmentDescription
        {
            get { return base.AppointmentDescription + " (" + AbsenceType + ")"; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// A new absence the scheduler creates for its dialog, a holiday until the dialog says
        /// otherwise.
        /// </summary>
        public CHumanResourceAbsenceAppointmentVieModel()
        {
        }

        public CHumanResourceAbsenceAppointmentVieModel(tbl_EmployeeAbsences dbAbsence, ShiftViewModel shift)
            : base(new HumanResourceViewModel(dbAbsence.tbl_HumanResources), shift, dbAbsence.EA_Start, dbAbsence.EA_End)
        {
            Entity = dbAbsence;
            m_AbsenceType = (enAbsenceAppointmentTypes)dbAbsence.EA_Type;
            m_strDescription = dbAbsence.EA_Description;
        }

        /// <summary>
        /// A new absence of the employee over today, as made by dragging the employee onto the
        /// scheduler.
        /// </summary>
        public CHumanResourceAbsenceAppointmentVieModel(tbl_HumanResources dbHumanResource, ShiftViewModel shift)
            : base(new HumanResourceViewModel(dbHumanResource), shift, DateTime.Today, DateTime.Today.AddDays(1))
        {
        }

        public CHumanResourceAbsenceAppointmentVieModel(CHumanResourceAbsenceAppointmentVieModel copy)
            : base(copy)
        {
            Entity = copy.Entity;
            m_AbsenceType = copy.AbsenceType;
            m_strDescription = copy.Description;
        }

        #endregion

        #region Functions

        /// <summary>
        /// The holiday, training and illness colours of the application settings, in the order of
        /// ColorAppointmentPos; the default colours where no setting is stored.
        /// </summary>
        public static string[] GetApplicationAppointmentColors()
        {
            string[] arrColors = { Properties.Resources.DefaultHolidayAppointmentsColor, Properties.Resources.DefaultTraningAppointmentColor,
                Properties.Resources.DefaultIllnessAppointmentColor };
            try
            {
                tbl_AppSettings appSettings = App.DBEntities.tbl_AppSettings.FirstOrDefault();
                if (appSettings != null)
                {
                    arrColors[(int)ColorAppointmentPos.HOLIDAY_COLOR] = appSettings.AS_HolidayAppointmentsColor ?? arrColors[(int)ColorAppointmentPos.HOLIDAY_COLOR];
                    arrColors[(int)ColorAppointmentPos.TRAINING_COLOR] = appSettings.AS_TraningAppointmentColor ?? arrColors[(int)ColorAppointmentPos.TRAINING_COLOR];
                    arrColors[(int)ColorAppointmentPos.ILLNESS_COLOR] = appSettings.AS_IllnessAppointmentColor ?? arrColors[(int)ColorAppointmentPos.ILLNESS_COLOR];
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
            return arrColors;
        }

        /// <summary>
        /// The scheduler edits and drags copies; a copy keeps the view model type and the stored
        /// absence.
        /// </summary>
        public override IAppointment Copy()
        {
            return new CHumanResourceAbsenceAppointmentVieModel(this);
        }

        public override void CopyFrom(IAppointment other)
        {
            base.CopyFrom(other);
            CHumanResourceAbsenceAppointmentVieModel source = other as CHumanResourceAbsenceAppointmentVieModel;
            if (source != null)
            {
                AbsenceType = source.AbsenceType;
            }
        }

        /// <summary>
        /// Equal when employee, kind and period are the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            CHumanResourceAbsenceAppointmentVieModel other = obj as CHumanResourceAbsenceAppointmentVieModel;
            return other != null && object.Equals(HumanResource, other.HumanResource) && AbsenceType.Equals(other.AbsenceType) && IsSamePeriod(other);
        }

        public override int GetHashCode()
        {
            return HumanResource.GetHashCode();
        }

        #endregion
    }
}
