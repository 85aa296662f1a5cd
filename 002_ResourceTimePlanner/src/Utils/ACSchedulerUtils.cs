using System;
using System.Collections.Generic;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;

namespace ResourceTimePlanner.Utils
{
    /// <summary>
    /// Helpers shared by the scheduler views.
    /// </summary>
    public abstract class ACSchedulerUtils
    {
        /// <summary>
        /// Limits the hours shown by every view definition of the scheduler to the span of the
        /// appointments: from the earliest start to the latest end time of day. Without
        /// appointments, or when one runs past midnight, the whole day is shown. Example: shifts
        /// 06:00-14:00 and 14:00-22:00 show 06:00 to 22:00.
        /// </summary>
        public static void SetDayStartAndEndTime(ScheduleViewBase scheduler, IEnumerable<IOccurrence> appointments)
        {
            TimeSpan tsDayStart = TimeSpan.FromDays(1);
            TimeSpan tsDayEnd = TimeSpan.Zero;

            if (appointments != null)
            {
                foreach (IOccurrence appointment in appointments)
                {
                    // The end counted from the midnight the appointment starts on: 24:00 at most
                    // when it ends on the same day or exactly at the next midnight.
                    TimeSpan tsEnd = appointment.End - appointment.Start.Date;
                    if (tsEnd > TimeSpan.FromDays(1))
                    {
                        tsDayStart = TimeSpan.Zero;
                        tsDayEnd = TimeSpan.FromDays(1);
                        break;
                    }

                    if (appointment.Start.TimeOfDay < tsDayStart)
                        tsDayStart = appointment.Start.TimeOfDay;
                    if (tsEnd > tsDayEnd)
                        tsDayEnd = tsEnd;
                }
            }

            // No appointment (or only empty ones): the whole day.
            if (tsDayEnd <= tsDayStart)
            {
                tsDayStart = TimeSpan.Zero;
                tsDayEnd = TimeSpan.FromDays(1);
            }

            foreach (ViewDefinitionBase viewDefinition in scheduler.ViewDefinitions)
            {
                viewDefinition.DayStartTime = tsDayStart;
                viewDefinition.DayEndTime = tsDayEnd;
            }
        }
    }
}
