/*
 * Wraps a stored holiday record as a time period, for display and for interval arithmetic with the
 * Itenso.TimePeriod library. The constructor copies start, end and name out of the record once.
 * The two static queries load every holiday that overlaps a requested range from App.DBEntities:
 * one returns a bindable observable collection, the other a time-period collection sorted by
 * start. Most ITimePeriod members hand the work to TimePeriodCalc, with this object as one side.
 */
using System;
using System.Linq;
using Itenso.TimePeriod;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    ///  Anzeigemodel für die Feiertaginformation
    /// </summary>
    public class HolidaysViewModel : ITimePeriod
    {

        #region private members

        /// <summary>
        /// Start, End and Name are copies taken in the constructor, so changing them, including
        /// through Setup, leaves this record unchanged.
        /// </summary>
        private tbl_Holidays m_Entity;

        #endregion

        #region public members

        public DateTime Start
        {
            get;
            set;
        }

        public DateTime End
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string DisplayName
        {
            get { return this.ToString(); }
        }


        public tbl_Holidays Entity
        {
            get { return m_Entity; }
        }
         

        #endregion


        #region Constructor
         /// <summary>
         /// Konstruktor
         /// </summary>
         public HolidaysViewModel(tbl_Holidays holidays)
        {
            m_Entity = holidays;
            Start = holidays.HD_Start;
            End = holidays.HD_End;
            Name = holidays.HD_Name;
        } 
        #endregion

        #region public Methods
        /// <summary>
         /// Gibt die verwendeten Feiertage im Zeitbereich zurück
         /// </summary>
        public static ObservableCollection<HolidaysViewModel> GetHolidays(DateTime start, DateTime end)
        {
            ObservableCollection<HolidaysViewModel> holidays = new ObservableCollection<HolidaysViewModel>();
            
            try
            {
                NorlaRixResourceTimePlannerEntities app = App.DBEntities;
                // Keeps holidays whose span touches the range, inclusive at both ends: a holiday
                // from day 5 to day 8 is returned for a range from day 8 to day 10, while one
                // ending on day 7 is not.
                var data = app.tbl_Holidays.Where(x => x.HD_Start <= end && x.HD_End >= start);
                // An empty result returns the empty collection at once.
                if (data == null || data.Count() <= 0) return holidays;
                foreach (var dd in data)
                {
                    holidays.Add(new HolidaysViewModel(dd));
                }
            }
            catch (Exception ex)
            { 
                // Failures are only traced, so callers get an empty or partly filled collection
                // instead of an exception.
                Trace.TraceError(ex.ToString());
            }
            return holidays;
        }

        /// <summary>
         /// Gibt die verwendeten Feiertage im Zeitbereich zurück
         /// </summary>
        public static ITimePeriodCollection GetHolidaysTimePeriods(DateTime start, DateTime end)
        {
            ITimePeriodCollection holidays = new TimePeriodCollection();

            try
            {
                NorlaRixResourceTimePlannerEntities app = App.DBEntities;
                // Same inclusive overlap test as GetHolidays, but ordered by start, so the periods
                // come out in calendar order.
                var data = app.tbl_Holidays.Where(x => x.HD_Start <= end && x.HD_End >= start).OrderBy(x => x.HD_Start);
                if (data == null || data.Count() <= 0) return holidays;
                foreach (var dd in data)
                {
                    // Each view model is itself an ITimePeriod, so it goes into the collection
                    // directly.
                    holidays.Add(new HolidaysViewModel(dd));
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
            return holidays;
        }

        /// <summary>
        /// Liefert als String die anzeige
        /// </summary>
        public override string ToString()
        {
            // Long dates follow the current culture; DisplayName reuses this text for bindings.
            return Start.ToLongDateString() + " - " + End.ToLongDateString() + ": " + Name;
        }
        #endregion
        #region ITimeLine Member

        public TimeSpan Duration
        {
            // Negative when End lies before Start, since only Setup puts the two in order.
            get { return End.Subtract(Start); }
        }

        public string DurationDescription
        {
            get { return TimeFormatter.Instance.GetDuration(Duration, DurationFormatType.Detailed); }
        }

        public string GetDescription(ITimeFormatter formatter)
        {
            // A missing formatter gives an empty string rather than an exception, unlike the null
            // checks below.
            if (formatter == null)
            {
                return string.Empty;
            }
            return formatter.GetPeriod(Start, End, Duration);
        }

        public PeriodRelation GetRelation(ITimePeriod test)
        {
            if (test == null)
            {
                throw new ArgumentNullException("test");
            }
            return TimePeriodCalc.GetRelation(this, test);
        }

        public bool HasEnd
        {
            // The library's MaxPeriodDate marks an open end, so a holiday ending exactly there
            // counts as having none; HasStart does the same with MinPeriodDate, and IsAnytime
            // needs both.
            get { return End != TimeSpec.MaxPeriodDate; }
        }

        public bool HasInside(ITimePeriod test)
        {
            if (test == null)
            {
                throw new ArgumentNullException("test");
            }

            return TimePeriodCalc.HasInside(this, test);
        }

        public bool HasInside(DateTime test)
        {
            return TimePeriodCalc.HasInside(this, test);
        }

        public bool HasStart
        {
            get { return Start != TimeSpec.MinPeriodDate; }
        }

        public bool IntersectsWith(ITimePeriod test)
        {
            if (test == null)
            {
                throw new ArgumentNullException("test");
            }
            return TimePeriodCalc.IntersectsWith(this, test);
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

        public bool IsSamePeriod(ITimePeriod test)
        {
            if (test == null)
            {
                throw new ArgumentNullException("test");
            }
            // Both bounds must match exactly; overlap or containment does not count.
            return Start.Equals(test.Start) && End.Equals(test.End);
        }

        public bool OverlapsWith(ITimePeriod test)
        {
            if (test == null)
            {
                throw new ArgumentNullException("test");
            }
            return TimePeriodCalc.OverlapsWith(this, test);
        }

        public void Setup(DateTime newStart, DateTime newEnd)
        {
            // Reversed arguments are swapped, so Setup(day 10, day 3) stores Start day 3 and End
            // day 10.
            if (newStart <= newEnd)
            {
                Start = newStart;
                End = newEnd;
            }
            else
            {
                End = newStart;
                Start = newEnd;
            }
        }

        /// <summary>
        /// Returns what remains of this holiday after removing the given period, as TimePeriodCalc
        /// computes it; unlike the other period tests, there is no null check here.
        /// </summary>
        public ITimePeriodCollection Subtract(ITimePeriod periodToSubtract)
        {
            return TimePeriodCalc.Subtract(this, periodToSubtract);
        }

        #endregion
    }
}
