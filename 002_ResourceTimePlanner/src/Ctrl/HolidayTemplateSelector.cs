/*
 * Chooses the template for a calendar day button. Days before today get the past-day template,
 * days that overlap any holiday in the holidays dialog's shared static list get the event
 * template, and all other days get the default template.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ResourceTimePlanner.Dlg;
using ResourceTimePlanner.Model;
using Itenso.TimePeriod;
using Telerik.Windows.Controls.Calendar;

namespace ResourceTimePlanner.Ctrl
{
    public class HolidayTemplateSelector : DataTemplateSelector
    {

        private DataTemplate m_defaultTemplate;
        private DataTemplate m_eventTemplate;
        private DataTemplate m_pastDayTemplate;

        public DataTemplate DefaultTemplate
        {
            get { return m_defaultTemplate; }
            set { m_defaultTemplate = value; }
        }

        public DataTemplate EventTemplate
        {
            get { return m_eventTemplate; }
            set { m_eventTemplate = value; }
        }

        public DataTemplate PastDayTemplate
        {
            get { return m_pastDayTemplate; }
            set { m_pastDayTemplate = value; }
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            
            // With no item, no container or no holiday list, the default template is returned,
            // even for a past day.
            if (item == null || container == null || HolidaysDlg.Holidays == null)
                return DefaultTemplate;

            CalendarButtonContent content = item as CalendarButtonContent;

            DateTime now = DateTime.Now;
            // Today at midnight; a date at 00:00 today is not earlier than this, so it counts as
            // current.
            DateTime today = new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);

            if ((content.Date).CompareTo(today) < 0)
            {
                return PastDayTemplate;
            }
            else
            {
                foreach (HolidaysViewModel holiday in HolidaysDlg.Holidays)
                {
                    // The test range covers one whole day, for example 5 March 00:00 to 6 March
                    // 00:00.
                    if (holiday.IntersectsWith(new TimeRange(content.Date, content.Date.AddDays(1), false)))
                    {
                        return EventTemplate;
                    }
                }
                return DefaultTemplate;
            }
        }
    }
}
