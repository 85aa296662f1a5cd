/*
 * Defines a simple event record and a generator that fills a given day with random sample events.
 * Each event's title combines one fixed title word with one fixed name, and its time falls within
 * the working day.
 */
using System;
using System.Collections.Generic;

namespace ResourceTimePlanner.Reports
{
    public class Event
    {
        public string Title
        {
            get;
            set;
        }

        public DateTime EventTime
        {
            get;
            set;
        }
    }

    class RandomEventsGenerator
    {
        private const int minEvents = 0;
        private const int maxEvents = 5;

        private Random random;

        private readonly string[] eventTitles = new string[] { "Meet", "Lunch with", "Visit" };
        private readonly string[] names = new string[] { "John", "Sarah", "Debora" };

        public RandomEventsGenerator()
        {
            this.random = new Random();
        }

        /// <summary>
        /// Lazy: the count is drawn when enumeration begins, so each enumeration yields a new
        /// random set of 0 to 4 events, since Next excludes the upper bound 5.
        /// </summary>
        public IEnumerable<Event> GenerateRandomEventsForDate(DateTime date)
        {
            DateTime dateWithoutTimeColumn = date.Date;
            var eventsCount = this.random.Next(minEvents, maxEvents);
            for (int index = 0; index < eventsCount; index++)
            {
                yield return this.GenerateRandomEvent(dateWithoutTimeColumn);
            }
        }

        private Event GenerateRandomEvent(DateTime date)
        {
            return new Event()
            {
                Title = this.GenerateRandomTitle(),
                EventTime = this.GenerateRandomTime(date)
            };
        }

        private string GenerateRandomTitle()
        {
            return string.Format("{0} {1}", this.eventTitles[random.Next(this.eventTitles.Length)], this.names[random.Next(this.names.Length)]);
        }

        /// <summary>
        /// Adds an hour from 8 to 19 and a minute from 0 to 58 to the date's midnight, so times
        /// fall between 08:00 and 19:58.
        /// </summary>
        private DateTime GenerateRandomTime(DateTime date)
        {
            date = date.AddHours(this.random.Next(8, 20));
            date = date.AddMinutes(this.random.Next(59));

            return date;
        }
    }
}
