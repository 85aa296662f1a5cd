/*
 * Supplies ready-made calendar and scale definitions for DlhSoft Gantt chart views. Apart from one
 * colour field, each is a static property whose getter builds a fresh object on every read. The
 * set is a full-day working schedule, four separator-based time scales (half-day, labelled week,
 * week number, quarter) with two matching text formats, yellow marker bars around the current
 * month, and a ten-minute update snap. Separator providers receive the visible start and finish
 * and return a SortedList keyed by separator instant; since SortedList.Add throws on a repeated
 * key, each provider steps its keys by a fixed amount. Labels come from the current thread culture
 * and resource strings.
 */
using System;
using System.Collections.Generic;
using DlhSoft.Windows.Data;
using DlhSoft.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Globalization;
using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner
{
    public class ACCustomDefinitions
    {
        /// <summary>
        /// Public, static and writable, so one assignment changes the colour for every reader in
        /// the process.
        /// </summary>
        public static Color DefaultAppointmentsColor = Colors.LightGray;

        #region All days of week (#1)

        public static Schedule AllDaysOfWeekStandard
        {
            get
            {
                // Every date, weekends included, gets one interval that starts at that date's
                // midnight and lasts 24 hours, so the whole calendar counts as working time.
                return new Schedule("All days of week, custom",
                  new DayScheduleProvider((Date date) =>
                  {
                      var times = new TimeIntervalCollection();

                      times.Add(new TimeInterval(date.Add(new TimeSpan(0, 0, 0, 0)), new TimeSpan(24, 00, 00)));

                      return times;
                  }));
            }
        }
        #endregion

        #region custom time scale

        public static TimeScale CustomTimeScale
        {
            get
            {
                return new TimeScale(
                    new TimeScaleSeparatorProvider((start, finish) =>
                    {
                        // Snaps start down to the half-day it falls in, then moves one half-day
                        // on, so the first separator is the next noon or midnight after it: 09:30
                        // gives 12:00 the same day, and 15:00 gives 00:00 the next day.
                        start = start.Date.AddHours(((int)start.Hour / 12) * 12).AddHours(12);

                        // Separators before today's midnight are labelled "Past" and the rest get
                        // null; today's 00:00 is not earlier than Today, so it stays unlabelled.
                        DateTime current = DateTime.Today;
                        SortedList<DateTime, string> result = new SortedList<DateTime, string>();
                        // A 12-hour step keeps every key distinct; if finish lies before the first
                        // boundary, the list comes back empty.
                        for (DateTime time = start; time <= finish; time = time.AddHours(12))
                            result.Add(time, time < current ? "Past" : null);

                        return result;
                    }));
            }
        }
        #endregion

        #region custom week time scale

        public static TimeScale CustomWeekTimeScale
        {
            get
            {
                return new TimeScale(
                    new TimeScaleSeparatorProvider((start, finish) =>
                    {
                        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
                        Calendar calendar = ci.Calendar;

                        SortedList<DateTime, string> result = new SortedList<DateTime, string>();

                        DateTime date;
                        // When the helper reports fewer than seven days to the next week, the
                        // range opens with a partial week. With a count of 3 and start on a
                        // Friday, nextDate is Monday, the separator lands on Tuesday, and the
                        // label runs from Friday's day and month to Monday's day, month and year;
                        // the loop below then continues from Tuesday because start is moved there.
                        int dayToChange = ACGeneralUtils.GetDaysToNextWeek(start);
                        if (dayToChange < 7)
                        {
                            date = start;
                            DateTime nextDate = date.AddDays(dayToChange);
                            // Week numbers follow ISO 8601: weeks start on Monday, and week 1 is
                            // the first with four days in the new year.
                            int weeknum = calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                            start = nextDate.AddDays(1);
                            result.Add(start, date.Date.Day.ToString() + ". " + date.ToString("MMMM") + " - " + nextDate.Date.Day.ToString() + ". " + nextDate.ToString("MMMM") + " " + nextDate.Year + " (" + Properties.Resources.CalendarWeekShortCut + " " + weeknum.ToString() + ")");
                        }

                        // Each full week is keyed at its first day's midnight plus seven days,
                        // while its label covers that day through six days later. The printed year
                        // is the year of the last day, so a week crossing New Year shows the new
                        // year.
                        for (date = start; date <= finish; date = date.AddDays(7))
                        {
                            DateTime nextDate = date.Date.AddDays(7);
                            DateTime endDate = date.Date.AddDays(6);

                            int weeknum = calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                            result.Add(nextDate, date.Date.Day.ToString() + ". " + date.ToString("MMMM") + " - " + endDate.Date.Day.ToString() + ". " + endDate.ToString("MMMM") + " " + endDate.Year + " (" + Properties.Resources.CalendarWeekShortCut + " " + weeknum.ToString() + ")");
                        }

                        return result;
                    }));
            }
        }
        #endregion

        #region custom calendar week time scale

        public static TimeScale CustomCalendarWeekTimeScale
        {
            get
            {
                return new TimeScale(
                    new TimeScaleSeparatorProvider((start, finish) =>
                    {
                        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
                        Calendar calendar = ci.Calendar;

                        SortedList<DateTime, string> result = new SortedList<DateTime, string>();

                        DateTime date;
                        // Uses the same partial first week and seven-day stepping as the labelled
                        // week scale, but each label holds only the week abbreviation and number.
                        // The number is taken for the range's first day, so a partial week reports
                        // the week that day belongs to.
                        int dayToChange = ACGeneralUtils.GetDaysToNextWeek(start);
                        if (dayToChange < 7)
                        {
                            date = start;
                            DateTime nextDate = date.AddDays(dayToChange);
                            int weeknum = calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                            start = nextDate.AddDays(1);
                            result.Add(start, Properties.Resources.CalendarWeekShortCut + " " + weeknum.ToString());
                        }

                        for (date = start; date <= finish; date = date.AddDays(7))
                        {
                            DateTime nextDate = date.Date.AddDays(7);
                            int weeknum = calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                            result.Add(nextDate, Properties.Resources.CalendarWeekShortCut + " " + weeknum.ToString());
                        }

                        return result;
                    }));
            }
        }
        #endregion

        #region custom quarters time scale
        public static TimeScale CustomQuarterTimeScale
        {
            get
            {
                return new TimeScale(
                    new TimeScaleSeparatorProvider((start, finish) =>
                    {
                        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
                        Calendar calendar = ci.Calendar;

                        SortedList<DateTime, string> result = new SortedList<DateTime, string>();

                        // Starting at -1 makes the first sampled week always add a separator.
                        int lastQuarter = -1;
                        // Samples the range week by week and adds a separator only when the
                        // quarter changes. The separator is keyed seven days after the first
                        // sampled date in the new quarter, and that date itself falls within a
                        // week of the quarter's start. May gives (5 - 1) / 3 + 1 = 2.
                        for (DateTime date = start; date <= finish; date = date.AddDays(7))
                        {
                            DateTime nextDate = date.Date.AddDays(7);
                            int currentQuarter = ((date.Month - 1) / 3) + 1;
                            if (!currentQuarter.Equals(lastQuarter))
                            {
                                result.Add(nextDate, Properties.Resources.GanttScaleQuarter + " " + currentQuarter + " " + date.Year);
                                lastQuarter = currentQuarter;
                            }
                        }

                        return result;
                    }));
            }
        }

        public static TimeScaleTextFormat CustomQuarterTimeScaleTextFormat
        {
            get
            {
                return new TimeScaleTextFormat(
                    new TimeScaleTextFormatProvider(dateTime =>
                    {
                        // August gives (8 - 1) / 3 + 1 = 3, shown with its year in parentheses.
                        int currentQuarter = ((dateTime.Month - 1) / 3) + 1;

                        string result = Properties.Resources.GanttScaleQuarter + " " + currentQuarter + " (" + dateTime.Year + ")";

                        return result;
                    }));
            }
        }
        #endregion
        #region custom scales

        public static TimeScaleTextFormat CustomTimeScaleTextFormat
        {
            get
            {
                // Hours 0 to 11 read AM and hours 12 to 23 read PM, matching the 12-hour
                // separators of CustomTimeScale.
                return new TimeScaleTextFormat(
                    new TimeScaleTextFormatProvider(dateTime => dateTime.Hour < 12 ? "AM" : "PM"));
            }
        }

        public static GanttChartViewVerticalBarProvider CustomVerticalBarProvider
        {
            get
            {
                return new GanttChartViewVerticalBarProvider(
                    new VerticalBarSeparatorProvider((start, finish) =>
                    {
                        // Ignores the requested range and always marks the current month: one bar
                        // each on days 1, 11 and 21, and one on the first of next month, each
                        // drawn with a one-pixel yellow right border.
                        DateTime today = DateTime.Today;
                        DateTime currentMonth = new DateTime(today.Year, today.Month, 1);
                        DateTime nextMonth = currentMonth.AddMonths(1);

                        SortedList<DateTime, VerticalBar> result = new SortedList<DateTime, VerticalBar>();
                        // The 30-day bound stops the loop after three bars in every month. In a
                        // 31-day month day 31 equals the bound, in a 30-day month the bound is
                        // next month's first day, and in February the bound falls in March. So the
                        // next-month key never repeats a loop key.
                        for (DateTime date = currentMonth; date < currentMonth.AddDays(30); date = date.AddDays(10))
                            result.Add(date, new VerticalBar(null, Brushes.Yellow, new Thickness(0, 0, 1, 0)));
                        result.Add(nextMonth, new VerticalBar(null, Brushes.Yellow, new Thickness(0, 0, 1, 0)));

                        return result;
                    }));
            }
        }

        public static GanttChartViewUpdateScale CustomUpdateScale
        {
            get
            {
                return new GanttChartViewUpdateScale(new UpdateScaleSeparatorProvider(dateTime =>
                {
                    // Drops seconds and rounds the minutes down to a multiple of ten: 14:37:45
                    // becomes 14:30:00.
                    return dateTime.Date.AddHours(dateTime.Hour).AddMinutes((int)dateTime.Minute / 10 * 10);
                }));
            }
        }
        #endregion
    }
}
