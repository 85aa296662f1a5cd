/*
 * Static planning helpers: one tidies a project or customer text, one counts the days up to the
 * next Sunday, and one works back from the end of a shift day by a working-time offset using the
 * Itenso.TimePeriod DateAdd class.
 */
using System;
using System.Linq;
using System.Diagnostics;
using Itenso.TimePeriod;
using ResourceTimePlanner.Model;

namespace ResourceTimePlanner.Utils
{
    public abstract class ACGeneralUtils
    {
        #region Methods
        public static string ClearProjectCustomerString(string strToClear)
        {
            string str = strToClear;
            try
            {
                // Only the first line is kept: the text is cut at the first newline sequence and
                // then at any remaining carriage return.
                if (str.Contains(Environment.NewLine))
                {
                    str = str.Substring(0, str.IndexOf(Environment.NewLine));
                }

                if (str.Contains("\r"))
                {
                    str = str.Substring(0, str.IndexOf("\r"));
                }

                string[] words = str.Split(' ');
                string buildUpString = string.Empty;
                // For example, "Acme Corp Acme Ltd" becomes "Acme Corp Ltd"; when the last word is
                // dropped, the space added after the word before it remains.
                for (int i = 0; i < words.Length; i++)
                {
                    // A word is dropped if it already appears as a whole word in the built text.
                    if (!buildUpString.Split(' ').Contains(words[i]))
                    {
                        buildUpString += words[i];
                        if (i + 1 < words.Length)
                            buildUpString += " ";
                    }
                }
                str = buildUpString;

                return str;
            }
            catch (Exception exc)
            {
                // A null input throws on Contains and lands here, which returns an empty string.
                Trace.TraceError(exc.ToString());
                return string.Empty;
            }
        }

        public static int GetDaysToNextWeek(DateTime daCurDate)
        {
            int iDayPlusOne = 0;
            DateTime daCurDatePlusDay = daCurDate;
            // Returns 0 when the date is already a Sunday; a Wednesday gives 4.
            while (!daCurDatePlusDay.DayOfWeek.Equals(DayOfWeek.Sunday))
            {
                iDayPlusOne++;
                daCurDatePlusDay = daCurDatePlusDay.AddDays(1);
            }
            return iDayPlusOne;
        }

        public static DateTime? GetStartOnShiftDay(DateTime daCurDay, tbl_ShiftDays dbShiftDay, int iHoursOffset, int iMinutesOffset)
        {
            DateTime daCurDayWithTime = daCurDay.Date;
            daCurDayWithTime = daCurDayWithTime.AddMinutes(dbShiftDay.tbl_ShiftScopes.Max(sc => sc.SC_End));
            
            DateAdd dateAdd = new DateAdd();
            DateTime daStartTime = daCurDay.Date;
            // The gaps between scopes become excluded blocks in enumeration order, which assumes
            // ascending scopes. The first gap stops one minute before the first scope, and the
            // last gap runs to midnight.
            foreach (tbl_ShiftScopes curScope in dbShiftDay.tbl_ShiftScopes)
            {
                if (daStartTime.Equals(daCurDay.Date))
                {
                    dateAdd.ExcludePeriods.Add(new TimeBlock(daStartTime, daCurDay.Date.AddMinutes(curScope.SC_Start - 1)));
                }
                else
                {
                    dateAdd.ExcludePeriods.Add(new TimeBlock(daStartTime, daCurDay.Date.AddMinutes(curScope.SC_Start)));
                }                
                daStartTime = daCurDay.Date.AddMinutes(curScope.SC_End);
            }
            dateAdd.ExcludePeriods.Add(new TimeBlock(daStartTime, daCurDay.Date.AddMinutes(1440)));
            // Only time outside the excluded blocks is counted. With scopes 480–720 and 780–1020
            // and a 5 hour offset, 17:00 goes back to 13:00, skips the 12:00–13:00 gap and lands
            // at 11:00. A result of exactly midnight is returned as null.
            DateTime? daResult = dateAdd.Subtract(daCurDayWithTime, new TimeSpan(iHoursOffset, iMinutesOffset, 0));
            if (daResult!=null && daResult.Value.Equals(daCurDay.Date))
                return null;
            return daResult;
        }
        #endregion Methods
    }
}
