// Working replacement for the Itenso time period library: the period rules, the gap calculator and
// adding time over available periods, written from this program's callers. Not the vendor's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Itenso.TimePeriod
{
    #region TimePeriodCalc

    /// <summary>
    /// Rules on closed periods, shared by TimeRange and the program's own ITimePeriod classes.
    /// </summary>
    public static class TimePeriodCalc
    {
        public static bool HasInside(ITimePeriod period, DateTime test)
        {
            return period.Start <= test && test <= period.End;
        }

        public static bool HasInside(ITimePeriod period, ITimePeriod test)
        {
            return HasInside(period, test.Start) && HasInside(period, test.End);
        }

        /// <summary>
        /// True when the periods share at least one moment, so periods that only touch intersect.
        /// </summary>
        public static bool IntersectsWith(ITimePeriod period, ITimePeriod test)
        {
            return HasInside(period, test.Start) || HasInside(period, test.End) ||
                   (test.Start < period.Start && test.End > period.End);
        }

        /// <summary>
        /// True when the periods share more than a touching end.
        /// </summary>
        public static bool OverlapsWith(ITimePeriod period, ITimePeriod test)
        {
            PeriodRelation eRelation = GetRelation(period, test);
            return eRelation != PeriodRelation.After && eRelation != PeriodRelation.StartTouching &&
                   eRelation != PeriodRelation.EndTouching && eRelation != PeriodRelation.Before;
        }

        /// <summary>
        /// Where the period lies relative to the test period (After: the test ends before it starts).
        /// </summary>
        public static PeriodRelation GetRelation(ITimePeriod period, ITimePeriod test)
        {
            if (test.End < period.Start)
            {
                return PeriodRelation.After;
            }
            if (test.Start > period.End)
            {
                return PeriodRelation.Before;
            }
            if (test.Start == period.Start && test.End == period.End)
            {
                return PeriodRelation.ExactMatch;
            }
            if (test.End == period.Start)
            {
                return PeriodRelation.StartTouching;
            }
            if (test.Start == period.End)
            {
                return PeriodRelation.EndTouching;
            }
            if (HasInside(period, test))
            {
                return test.Start == period.Start ? PeriodRelation.EnclosingStartTouching :
                       test.End == period.End ? PeriodRelation.EnclosingEndTouching : PeriodRelation.Enclosing;
            }
            if (HasInside(test, period))
            {
                return test.Start == period.Start ? PeriodRelation.InsideStartTouching :
                       test.End == period.End ? PeriodRelation.InsideEndTouching : PeriodRelation.Inside;
            }
            return test.Start < period.Start ? PeriodRelation.StartInside : PeriodRelation.EndInside;
        }

        /// <summary>
        /// The parts of the period the other one leaves uncovered, ascending.
        /// </summary>
        public static ITimePeriodCollection Subtract(ITimePeriod period, ITimePeriod periodToSubtract)
        {
            return new TimeGapCalculator<TimeRange>().GetGaps(new TimePeriodCollection { periodToSubtract }, period);
        }
    }

    #endregion

    #region TimeGapCalculator

    /// <summary>
    /// Finds the free parts of a period around a set of excluded periods.
    /// </summary>
    public class TimeGapCalculator<T> where T : ITimePeriod, new()
    {
        /// <summary>
        /// The parts of the limits no exclude period covers, ascending. Excludes are clipped to the
        /// limits, overlapping and touching ones merge, and zero-length gaps are left out.
        /// </summary>
        public ITimePeriodCollection GetGaps(ITimePeriodCollection excludePeriods, ITimePeriod limits)
        {
            List<ITimePeriod> liClipped = new List<ITimePeriod>();
            foreach (ITimePeriod exclude in excludePeriods.Where(ex => limits.IntersectsWith(ex)))
            {
                DateTime daStart = exclude.Start > limits.Start ? exclude.Start : limits.Start;
                DateTime daEnd = exclude.End < limits.End ? exclude.End : limits.End;
                if (daStart < daEnd)
                {
                    liClipped.Add(new TimeRange(daStart, daEnd));
                }
            }

            TimePeriodCollection colGaps = new TimePeriodCollection();
            DateTime daMoment = limits.Start;
            foreach (ITimePeriod exclude in TimePeriodCollection.Combine(liClipped))
            {
                AddGap(colGaps, daMoment, exclude.Start);
                daMoment = exclude.End;
            }
            AddGap(colGaps, daMoment, limits.End);
            return colGaps;
        }

        private static void AddGap(ITimePeriodCollection colGaps, DateTime daStart, DateTime daEnd)
        {
            if (daStart < daEnd)
            {
                T gap = new T();
                gap.Setup(daStart, daEnd);
                colGaps.Add(gap);
            }
        }
    }

    #endregion

    #region DateAdd

    /// <summary>
    /// Adds or subtracts a span counting only available time: the include periods (all time when
    /// there are none) without the exclude periods.
    /// </summary>
    public class DateAdd
    {
        private readonly TimePeriodCollection m_colIncludePeriods = new TimePeriodCollection();
        private readonly TimePeriodCollection m_colExcludePeriods = new TimePeriodCollection();

        public ITimePeriodCollection IncludePeriods { get { return m_colIncludePeriods; } }
        public ITimePeriodCollection ExcludePeriods { get { return m_colExcludePeriods; } }

        /// <summary>
        /// The moment the span ends, counted forward from start over the available time; null when
        /// there is not enough. A span that exactly fills a period goes on into the next one.
        /// </summary>
        public DateTime? Add(DateTime start, TimeSpan offset)
        {
            return offset < TimeSpan.Zero ? Seek(start, offset.Negate(), false) : Seek(start, offset, true);
        }

        /// <summary>
        /// The moment the span begins, counted backward from start over the available time; null
        /// when there is not enough.
        /// </summary>
        public DateTime? Subtract(DateTime start, TimeSpan offset)
        {
            return offset < TimeSpan.Zero ? Seek(start, offset.Negate(), true) : Seek(start, offset, false);
        }

        /// <summary>
        /// Walks the available periods from start until the span is used up. The walk begins in the
        /// period holding start, else in the nearest one in walking direction.
        /// </summary>
        private DateTime? Seek(DateTime start, TimeSpan offset, bool bForward)
        {
            if (m_colIncludePeriods.Count == 0 && m_colExcludePeriods.Count == 0)
            {
                return bForward ? start + offset : start - offset;
            }

            List<ITimePeriod> liAvailable = GetAvailablePeriods();
            if (!bForward)
            {
                liAvailable.Reverse();
            }
            TimeSpan tsRemaining = offset;
            foreach (ITimePeriod period in liAvailable)
            {
                DateTime daFrom = bForward ? period.Start : period.End;
                DateTime daTo = bForward ? period.End : period.Start;
                if (bForward ? daTo < start : daTo > start)
                {
                    continue;
                }
                DateTime daMoment = (bForward ? daFrom > start : daFrom < start) ? daFrom : start;
                TimeSpan tsAvailable = (daTo - daMoment).Duration();
                if (tsAvailable > tsRemaining || offset == TimeSpan.Zero)
                {
                    return bForward ? daMoment + tsRemaining : daMoment - tsRemaining;
                }
                tsRemaining -= tsAvailable;
            }
            return null;
        }

        /// <summary>
        /// The include periods, each one that overlaps an exclude period cut into its gaps, sorted
        /// and with overlapping and touching periods joined.
        /// </summary>
        private List<ITimePeriod> GetAvailablePeriods()
        {
            List<ITimePeriod> liSearch = m_colIncludePeriods.Count > 0 ? m_colIncludePeriods.ToList() : new List<ITimePeriod> { new TimeRange() };
            List<ITimePeriod> liAvailable = new List<ITimePeriod>();
            foreach (ITimePeriod search in liSearch)
            {
                if (m_colExcludePeriods.Any(exclude => TimePeriodCalc.OverlapsWith(search, exclude)))
                {
                    liAvailable.AddRange(new TimeGapCalculator<TimeRange>().GetGaps(m_colExcludePeriods, search));
                }
                else
                {
                    liAvailable.Add(search);
                }
            }
            return TimePeriodCollection.Combine(liAvailable);
        }
    }

    #endregion
}
