// Working replacement for the Itenso time period library: the interfaces, enums, constants and the
// text formatter this program uses, written from its callers. Not the vendor's code.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Itenso.TimePeriod
{
    #region Interfaces

    /// <summary>
    /// A closed period of time [Start, End]: both ends belong to the period.
    /// </summary>
    public interface ITimePeriod
    {
        DateTime Start { get; }
        DateTime End { get; }
        TimeSpan Duration { get; }
        void Setup(DateTime newStart, DateTime newEnd);
        bool IntersectsWith(ITimePeriod test);
    }

    public interface ITimeBlock : ITimePeriod
    {
    }

    public interface ITimePeriodCollection : IList<ITimePeriod>
    {
        DateTime Start { get; }
        DateTime End { get; }
        void AddAll(IEnumerable<ITimePeriod> periods);
        ITimePeriodCollection IntersectionPeriods(ITimePeriod test);
    }

    public interface ITimeFormatter
    {
        string GetPeriod(DateTime start, DateTime end, TimeSpan duration);
    }

    #endregion

    #region Enums and constants

    /// <summary>
    /// Where a period lies relative to a test period.
    /// </summary>
    public enum PeriodRelation
    {
        After,
        StartTouching,
        StartInside,
        InsideStartTouching,
        EnclosingStartTouching,
        Enclosing,
        EnclosingEndTouching,
        ExactMatch,
        Inside,
        InsideEndTouching,
        EndInside,
        EndTouching,
        Before
    }

    public enum DurationFormatType
    {
        Compact,
        Detailed
    }

    /// <summary>
    /// The outermost dates; a period starting or ending there is open on that side.
    /// </summary>
    public static class TimeSpec
    {
        public static readonly DateTime MinPeriodDate = DateTime.MinValue;
        public static readonly DateTime MaxPeriodDate = DateTime.MaxValue;
    }

    #endregion

    #region TimeFormatter

    /// <summary>
    /// Display texts for periods and durations.
    /// </summary>
    public class TimeFormatter : ITimeFormatter
    {
        public static readonly TimeFormatter Instance = new TimeFormatter();

        /// <summary>
        /// Compact: "1.02:30:00"; Detailed: "1 days 2 hours 30 minutes 0 seconds".
        /// </summary>
        public string GetDuration(TimeSpan duration, DurationFormatType durationFormatType)
        {
            if (durationFormatType == DurationFormatType.Compact)
            {
                return duration.ToString("c", CultureInfo.InvariantCulture);
            }
            return string.Format(CultureInfo.InvariantCulture, "{0} days {1} hours {2} minutes {3} seconds",
                duration.Days, duration.Hours, duration.Minutes, duration.Seconds);
        }

        public string GetPeriod(DateTime start, DateTime end, TimeSpan duration)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0} - {1} | {2}", start, end,
                GetDuration(duration, DurationFormatType.Compact));
        }
    }

    #endregion
}
