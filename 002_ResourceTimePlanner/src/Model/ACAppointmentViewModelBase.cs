using System;
using Itenso.TimePeriod;
using Telerik.Windows.Controls.ScheduleView;
using Utils.WPF;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// A scheduler appointment that is also a time period, so the calendars keep it in their period
    /// collections and check it for overlaps like any other period.
    /// </summary>
    public abstract class ACAppointmentViewModelBase : CViewModelBase, IAppointment, ITimePeriod
    {
        #region Members

        private DateTime m_daStart;
        private DateTime m_daEnd;
        private string m_strSubject;
        private bool m_bIsEditable = true;

        #endregion

        #region Properties

        public DateTime Start
        {
            get { return m_daStart; }
            set
            {
                m_daStart = value;
                OnPropertyChanged("Start");
            }
        }

        public DateTime End
        {
            get { return m_daEnd; }
            set
            {
                m_daEnd = value;
                OnPropertyChanged("End");
            }
        }

        public string Subject
        {
            get { return m_strSubject; }
            set
            {
                m_strSubject = value;
                OnPropertyChanged("Subject");
            }
        }

        /// <summary>
        /// False for appointments that lie in the past or belong to a read-only scheduler.
        /// </summary>
        public bool IsEditable
        {
            get { return m_bIsEditable; }
            set
            {
                m_bIsEditable = value;
                OnPropertyChanged("IsEditable");
            }
        }

        /// <summary>
        /// Set for appointments made by dragging a resource onto the scheduler; the drop gives them
        /// the times of the target slot.
        /// </summary>
        public bool IsCreatedFromDrag { get; set; }

        /// <summary>
        /// The text that names the appointment in conflict messages.
        /// </summary>
        public virtual string AppointmentDescription
        {
            get { return Subject + ": " + Start.ToString("g") + " - " + End.ToString("g"); }
        }

        public TimeSpan Duration
        {
            get { return End - Start; }
        }

        #endregion

        #region Constructors

        protected ACAppointmentViewModelBase(DateTime daStart, DateTime daEnd, string strSubject)
        {
            m_daStart = daStart;
            m_daEnd = daEnd;
            m_strSubject = strSubject;
        }

        protected ACAppointmentViewModelBase(ACAppointmentViewModelBase copy)
            : this(copy.Start, copy.End, copy.Subject)
        {
            m_bIsEditable = copy.IsEditable;
            IsCreatedFromDrag = copy.IsCreatedFromDrag;
        }

        #endregion

        #region ITimePeriod

        public string DurationDescription
        {
            get { return TimeFormatter.Instance.GetDuration(Duration, DurationFormatType.Detailed); }
        }

        public bool HasStart
        {
            get { return Start != TimeSpec.MinPeriodDate; }
        }

        public bool HasEnd
        {
            get { return End != TimeSpec.MaxPeriodDate; }
        }

        public bool IsAnytime
        {
            get { return !HasStart && !HasEnd; }
        }

        public bool IsMoment
        {
            get { return Start.Equals(End); }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Setup(DateTime newStart, DateTime newEnd)
        {
            Start = newStart <= newEnd ? newStart : newEnd;
            End = newStart <= newEnd ? newEnd : newStart;
        }

        public bool IsSamePeriod(ITimePeriod test)
        {
            return test != null && Start.Equals(test.Start) && End.Equals(test.End);
        }

        public bool HasInside(DateTime test)
        {
            return TimePeriodCalc.HasInside(this, test);
        }

        public bool HasInside(ITimePeriod test)
        {
            return TimePeriodCalc.HasInside(this, test);
        }

        public bool IntersectsWith(ITimePeriod test)
        {
            return TimePeriodCalc.IntersectsWith(this, test);
        }

        public bool OverlapsWith(ITimePeriod test)
        {
            return TimePeriodCalc.OverlapsWith(this, test);
        }

        public PeriodRelation GetRelation(ITimePeriod test)
        {
            return TimePeriodCalc.GetRelation(this, test);
        }

        public string GetDescription(ITimeFormatter formatter)
        {
            return (formatter ?? TimeFormatter.Instance).GetPeriod(Start, End, Duration);
        }

        public ITimePeriodCollection Subtract(ITimePeriod periodToSubtract)
        {
            return TimePeriodCalc.Subtract(this, periodToSubtract);
        }

        #endregion
    }
}
