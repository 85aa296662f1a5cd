using System;
using System.ComponentModel;
using System.Linq;
using Itenso.TimePeriod;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// A scheduler appointment that is also a time period, so the calendars keep it in their period
    /// collections and check it for overlaps like any other period.
    /// </summary>
    public abstract class ACAppointmentViewModelBase : Appointment, ITimePeriod, INotifyPropertyChanged
    {
        #region Members

        private bool m_bIsEditable = true;

        #endregion

        #region Properties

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

        /// <summary>
        /// The resources are those the scheduler groups the appointment by.
        /// </summary>
        protected ACAppointmentViewModelBase(DateTime daStart, DateTime daEnd, string strSubject, params IResource[] resources)
        {
            Start = daStart;
            End = daEnd;
            Subject = strSubject;
            foreach (IResource resource in resources.Where(r => r != null))
            {
                Resources.Add(resource);
            }
        }

        protected ACAppointmentViewModelBase(ACAppointmentViewModelBase copy)
            : this(copy.Start, copy.End, copy.Subject, copy.Resources.ToArray())
        {
            m_bIsEditable = copy.IsEditable;
            IsCreatedFromDrag = copy.IsCreatedFromDrag;
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string strPropertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(strPropertyName));
            }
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
