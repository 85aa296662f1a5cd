/*
 * Supplies report events for a date: a null date gives an empty list, and any other date gets
 * random events for that day.
 */
using System;
using System.Collections.Generic;
using Telerik.Reporting;

namespace ResourceTimePlanner.Reports
{
    class EventsDataSource
    {
        public IEnumerable<Event> GetEventsForDate(object date)
        {
            if (date == null)
            {
                return new Event[] { };
            }

            return new RandomEventsGenerator().GenerateRandomEventsForDate((DateTime)date);
        }
    }
}
