/*
 * Builds the text for the schedule view's date header. It expects three bound values: the visible
 * date span, the active view definition, and the header string already produced by the view. The
 * day view gets a full weekday and date plus its calendar week. The week view gets the given
 * header plus every calendar week the span touches. Other views get the header unchanged.
 */
using System;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.ScheduleView;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls.Input;
using Telerik.Windows.Data;
using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner.Ctrl.Converter
{
    /// <summary>
    /// Converter for xaml binding. Formatting date header
    /// </summary>
    public class CSchedulerHeaderVisibleRangeConverter : IMultiValueConverter
    {
        #region Constructors
        public CSchedulerHeaderVisibleRangeConverter()
        { }
        #endregion
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Prüfen, ob korrekte Parameter übergeben
            if (values == null || values.Length < 3 || !(values[0] is IDateSpan) || !(values[1] is ViewDefinitionBase) || !(values[2] is string))
            {
                // Returned when fewer than three values arrive or when any of them has an
                // unexpected type, for example while the bindings are still unset.
                return string.Empty;
            }

            // Only these three positions are read; any extra bound values are ignored.
            IDateSpan timeSpan = values[0] as IDateSpan;
            ViewDefinitionBase viewDefinition = values[1] as ViewDefinitionBase;
            string sSchedulerHeader = values[2] as string;

            //Init DateTimeFormatInfo
            System.Globalization.DateTimeFormatInfo dfi = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentUICulture.Name).DateTimeFormat;

            // Aufgrund fehlender Übersetzungen im Framework, hier eigene Tagesbezeichnungen setzen
            dfi.DayNames = new string[]    {ResourceTimePlanner.Properties.Resources.DaySunday, 
                                            ResourceTimePlanner.Properties.Resources.DayMonday, 
                                            ResourceTimePlanner.Properties.Resources.DayTuesday,
                                            ResourceTimePlanner.Properties.Resources.DayWednesday,
                                            ResourceTimePlanner.Properties.Resources.DayThursday,
                                            ResourceTimePlanner.Properties.Resources.DayFriday,
                                            ResourceTimePlanner.Properties.Resources.DaySaturday};

            // Wenn es nur ein Tag ist, Datum + Tag Text ausgeben und CalendarWeek wie Lotus Notes
            if (viewDefinition is DayViewDefinition)
            {
                // Wenn viewDefinition == DayView wird nur Datum plus Tag als Text und CalendarWeek ausgegeben
                DateTime dtStart = timeSpan.Start;
                // The dfi object comes from a newly constructed CultureInfo, which is writable, so
                // replacing DayNames above is allowed. The "dddd" pattern then prints those
                // resource day names, followed by a two-digit day, the full month name and a
                // four-digit year.
                string sDate = dtStart.ToString("dddd, dd MMMM yyyy", dfi);

                // Weeks start on Monday, and the first week of the year is the first one with at
                // least four days in that year. The week view uses the same rule through
                // GetIncludedCalendarWeeks.
                string sCalendarWeek = "(" + ResourceTimePlanner.Properties.Resources.CalendarWeekShortCut +
                                                " " +
                                                dfi.Calendar.GetWeekOfYear(dtStart, System.Globalization.CalendarWeekRule.FirstFourDayWeek, System.DayOfWeek.Monday).ToString() + ")";

                // Gives "<weekday>, <dd> <month> <yyyy>, (<shortcut> <week>)".
                string sReturn = sDate + ", " + sCalendarWeek;
                return sReturn;
            }
            else if (viewDefinition is WeekViewDefinition)
            {
                // Wenn viewDefinition == WeekView wird Eingabe (aus customheader) plus KW
                string IncludedCalendarWeeks = RenvoLinUtils.GetIncludedCalendarWeeks(timeSpan.Start, timeSpan.End, dfi);
                // GetIncludedCalendarWeeks checks each whole day from Start up to End. It returns
                // the distinct week numbers in ascending order, each with the shortcut and
                // separated by commas. A week that crosses a year boundary can therefore list two
                // weeks.
                return sSchedulerHeader + " (" + IncludedCalendarWeeks + ")";
            }
            else
            {
                // Month, timeline and any other view definitions keep the header supplied by the
                // control.
                return sSchedulerHeader;
            }
        }
        /// <summary>
        /// Header text is never parsed back.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
