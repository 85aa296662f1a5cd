using System;
using System.Collections.Generic;
using Telerik.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows;
using System.Data.SqlTypes;
using ResourceTimePlanner.Model;

namespace ResourceTimePlanner.Utils
{
    public static class RenvoLinUtils
    {
        /// <summary>
        /// Builds a two-tone vertical brush. The top half is startColor; the bottom half has each
        /// RGB channel shifted by iStepFromStart and clamped to 0..255, with alpha kept. Example: R
        /// 250 plus 10 gives 255.
        /// </summary>
        public static LinearGradientBrush GenerateGradientBrushFromColor(Color startColor, int iStepFromStart, double dAngle)
        {
            int iRed = startColor.R + iStepFromStart;
            int iGreen = startColor.G + iStepFromStart;
            int iBlue = startColor.B + iStepFromStart;

            if (iRed > 255)
                iRed = 255;
            if (iRed < 0)
                iRed = 0;

            if (iGreen > 255)
                iGreen = 255;
            if (iGreen < 0)
                iGreen = 0;

            if (iBlue > 255)
                iBlue = 255;
            if (iBlue < 0)
                iBlue = 0;

            Color endColor = Color.FromArgb(startColor.A, (byte)iRed, (byte)iGreen, (byte)iBlue);

            GradientStopCollection gcc = new GradientStopCollection();
            gcc.Add(new GradientStop(startColor, 0));
            // Two stops at offset 0.5 create a hard edge instead of a blend.
            gcc.Add(new GradientStop(startColor, 0.5));
            gcc.Add(new GradientStop(endColor, 0.5));
            gcc.Add(new GradientStop(endColor, 1));

            return new LinearGradientBrush()
            {
                StartPoint = new Point(0.5, 0),
                EndPoint = new Point(0.5, 1),
                GradientStops = gcc
            };
        }
        /// <summary>
        /// Generiert einen speziellen gradient für ReadOnly Appointments
        /// </summary>
        /// <param name="startColor"></param>
        /// <returns></returns>
        /// <remarks>ReadOnly Appointments erhalten einen gestreiften Hintergrund, anstatt einem pures Grau.</remarks>
        public static LinearGradientBrush GenerateReadOnlyBrushForAppointments(Color startColor)
        {
            LinearGradientBrush lgb = new LinearGradientBrush();
            // Absolute mapping with Repeat and a 3x scale repeats the pattern every 3
            // device-independent units diagonally. The first 15% of each repeat is startColor and
            // the rest is light gray, which gives thin stripes.
            lgb.MappingMode = BrushMappingMode.Absolute;
            lgb.SpreadMethod = GradientSpreadMethod.Repeat;
            lgb.StartPoint = new Point(0, 0);
            lgb.EndPoint = new Point(1, 1);
            lgb.Transform = new ScaleTransform(3, 3);

            GradientStopCollection gcc = new GradientStopCollection();
            gcc.Add(new GradientStop(startColor, 0.15));
            gcc.Add(new GradientStop(Colors.LightGray, 0.15));
            lgb.GradientStops = gcc;

            return lgb;
        }

        /// <summary>
        /// Berechnet Stunden aus Minuten als Doubles
        /// Es wird auf 2 nachkommastellen gekürzt
        /// </summary>
        /// <param name="lMinutes"></param>
        /// <returns></returns>
        public static double GetHoursFromMinutes(long lMinutes)
        {
            // Dividing by the float 60f has float precision before rounding. Example: 100 minutes
            // give 1.67.
            double dReturn = Math.Round(lMinutes / 60f, 2);
            return dReturn;
        }

        /// <summary>
        /// Gibt Stunden a (00)Stunden : (00)Minuten zurück
        /// </summary>
        /// <param name="lMinutes"></param>
        /// <returns></returns>
        public static string GetTimeStringFromMinutes(long lMinutes)
        {
            // Whole hours are taken by truncating the rounded value. This is safe because a
            // leftover of at most 59 minutes is 0.98 hours at most, never the next whole hour.
            // Example: 119 minutes give "01:59".
            long hours = (long)GetHoursFromMinutes(lMinutes);
            long iMinutes = lMinutes % 60;

            // String für Stunden
            // Stunden werden immer zweistellig dargestellt, z.B. 
            string sHours = "00";
            string sMinutes = "00";
            if (hours > 0)
            {
                // Two digits is only the minimum width: 125 hours show as "125".
                sHours = hours.ToString("00");
            }
            if (iMinutes > 0)
            {
                sMinutes = iMinutes.ToString("00");
            }

            string sTimes = sHours + ":" + sMinutes;
            return sTimes;
        }


        /// <summary>
        /// Returns included calendarweeks for a timespan of one week
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        /// <remarks>KW details for DayView is already included in Convert. It's based on formattet virtual convert parameter "WeekRange"</remarks>
        public static string GetIncludedCalendarWeeks(DateTime start, DateTime end, System.Globalization.DateTimeFormatInfo dfi)
        {
            SortedSet<int> CalendarWeekNumbers = new SortedSet<int>();
            string result = string.Empty;

            // Sammeln aller Kalenderwochen
            TimeSpan ts = end.Subtract(start);
            // Only whole days are visited. A span shorter than one day adds no week and returns an
            // empty string.
            for (int i = 0; i < ts.Days; i++)
            {
                DateTime dayFromSpan = start.AddDays(i);
                int weekNum = dfi.Calendar.GetWeekOfYear(dayFromSpan, System.Globalization.CalendarWeekRule.FirstFourDayWeek, System.DayOfWeek.Monday);
                CalendarWeekNumbers.Add(weekNum);
            }

            // Sammeln der Weeks
            int iCounter = 0;
            // The SortedSet removes duplicates and sorts ascending, so a span crossing New Year
            // lists week 1 before week 52. Entries are joined with a comma and no space.
            foreach (int weekNumber in CalendarWeekNumbers)
            {
                if (iCounter++ < CalendarWeekNumbers.Count - 1)
                {
                    result = result + Properties.Resources.CalendarWeekShortCut + " " + weekNumber.ToString() + ",";
                }
                else
                {
                    result = result + Properties.Resources.CalendarWeekShortCut + " " + weekNumber.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Gibt true zurück, wenn das Datum im gültigen SQL Bereich liegt
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool isValidSqlDate(DateTime date)  
        {
            // True within the SQL Server datetime range, inclusive at both ends. Dates outside it
            // cannot be stored in a datetime column.
            return date >= (DateTime)SqlDateTime.MinValue && date <= (DateTime)SqlDateTime.MaxValue;
        }
        /// <summary>
        /// Returns true if the day of the given date intersects with one of the given holidays
        /// </summary>
        /// <param name="dateToCheck"></param>
        /// <param name="holidays"></param>
        /// <returns></returns>
        public static bool IsHoliday(DateTime dateToCheck, ObservableCollection<HolidaysViewModel> holidays)
        {
            foreach (var holiday in holidays)
            {
                // The whole calendar day of dateToCheck, from midnight to the next midnight, is
                // tested, so the time of day does not matter.
                if (holiday.IntersectsWith(new Itenso.TimePeriod.TimeRange(dateToCheck.Date, dateToCheck.Date.AddDays(1))))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Example: 135 minutes give "2", the hours label, "15M.". Fractional minutes stay in the
        /// minutes part.
        /// </summary>
        public static string GetFormattedTimesString(double dMinutes)
        {
            double dTempstring = dMinutes / 60;
            double dHour = Math.Floor(dTempstring);
            double dMins = dMinutes - (dHour * 60);
            string sReturn = dHour.ToString() + " " + Properties.Resources.DepStatChartHoursShortLabel + " " + dMins.ToString() + "M.";

            return sReturn;
        }
    }
}
