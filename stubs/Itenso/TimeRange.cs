// Working replacement for the Itenso time period library: TimeRange, TimeBlock and the period
// collection, written from this program's callers. Not the vendor's code.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Itenso.TimePeriod
{
    #region TimeRange

    /// <summary>
    /// A closed period [Start, End]; without arguments it spans all time. Reversed arguments are
    /// swapped, and a read-only period refuses every change.
    /// </summary>
    public class TimeRange : ITimePeriod
    {
        private DateTime m_daStart;
        private DateTime m_daEnd;
        private readonly bool m_bIsReadOnly;

        public TimeRange() : this(TimeSpec.MinPeriodDate, TimeSpec.MaxPeriodDate)
        {
        }

        public TimeRange(DateTime start, DateTime end) : this(start, end, false)
        {
        }

        public TimeRange(DateTime start, DateTime end, bool isReadOnly)
        {
            m_daStart = start <= end ? start : end;
            m_daEnd = start <= end ? end : start;
            m_bIsReadOnly = isReadOnly;
        }

        public DateTime Start
        {
            get { return m_daStart; }
            set { Setup(value, m_daEnd, false); }
        }

        public DateTime End
        {
            get { return m_daEnd; }
            set { Setup(m_daStart, value, false); }
        }

        public TimeSpan Duration { get { return m_daEnd - m_daStart; } }

        public void Setup(DateTime newStart, DateTime newEnd)
        {
            Setup(newStart, newEnd, true);
        }

        public bool IsSamePeriod(ITimePeriod test)
        {
            return m_daStart == CheckNotNull(test).Start && m_daEnd == test.End;
        }

        public bool IntersectsWith(ITimePeriod test)
        {
            return TimePeriodCalc.IntersectsWith(this, CheckNotNull(test));
        }

        private void Setup(DateTime daStart, DateTime daEnd, bool bSwap)
        {
            if (m_bIsReadOnly)
            {
                throw new NotSupportedException("The time period is read-only.");
            }
            m_daStart = bSwap && daStart > daEnd ? daEnd : daStart;
            m_daEnd = bSwap && daStart > daEnd ? daStart : daEnd;
        }

        protected static ITimePeriod CheckNotNull(ITimePeriod test)
        {
            if (test == null)
            {
                throw new ArgumentNullException("test");
            }
            return test;
        }
    }

    /// <summary>
    /// A closed period used for intersections.
    /// </summary>
    public class TimeBlock : TimeRange, ITimeBlock
    {
        public TimeBlock(DateTime start, DateTime end) : base(start, end)
        {
        }

        public TimeBlock(ITimePeriod copy) : base(CheckNotNull(copy).Start, copy.End)
        {
        }

        /// <summary>
        /// The common part of both periods, null when they don't meet; touching periods give a
        /// zero-length block.
        /// </summary>
        public ITimeBlock GetIntersection(ITimePeriod period)
        {
            if (!IntersectsWith(period))
            {
                return null;
            }
            return new TimeBlock(period.Start > Start ? period.Start : Start, period.End < End ? period.End : End);
        }
    }

    #endregion

    #region TimePeriodCollection

    /// <summary>
    /// Periods in the order they were added.
    /// </summary>
    public class TimePeriodCollection : Collection<ITimePeriod>, ITimePeriodCollection
    {
        /// <summary>Earliest start of the members (TimeSpec.MinPeriodDate when empty).</summary>
        public DateTime Start { get { return Count > 0 ? this.Min(p => p.Start) : TimeSpec.MinPeriodDate; } }

        /// <summary>Latest end of the members (TimeSpec.MaxPeriodDate when empty).</summary>
        public DateTime End { get { return Count > 0 ? this.Max(p => p.End) : TimeSpec.MaxPeriodDate; } }

        public void AddAll(IEnumerable<ITimePeriod> periods)
        {
            foreach (ITimePeriod period in periods)
            {
                Add(period);
            }
        }

        /// <summary>
        /// Every member the test period intersects with (touching counts), in collection order.
        /// </summary>
        public ITimePeriodCollection IntersectionPeriods(ITimePeriod test)
        {
            TimePeriodCollection colResult = new TimePeriodCollection();
            colResult.AddAll(this.Where(period => test.IntersectsWith(period)));
            return colResult;
        }

        /// <summary>
        /// The periods sorted by start, with overlapping and touching ones joined.
        /// </summary>
        internal static List<ITimePeriod> Combine(IEnumerable<ITimePeriod> periods)
        {
            List<ITimePeriod> liResult = new List<ITimePeriod>();
            foreach (ITimePeriod period in periods.OrderBy(p => p.Start))
            {
                ITimePeriod last = liResult.LastOrDefault();
                if (last == null || period.Start > last.End)
                {
                    liResult.Add(period);
                }
                else if (period.End > last.End)
                {
                    liResult[liResult.Count - 1] = new TimeRange(last.Start, period.End);
                }
            }
            return liResult;
        }
    }

    #endregion
}
