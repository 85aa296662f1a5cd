/*
 * Holds a span between two DateTimes with value equality, so slots with the same start and end
 * compare equal and hash alike.
 */
using System;

namespace ResourceTimePlanner.Model
{
    public class TimeSlot
    {
        #region Constructor

        /// <summary>
        /// Start and End are stored as given; nothing checks that End follows Start.
        /// </summary>
        public TimeSlot(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        #endregion

        #region Properties

        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Equal only to another TimeSlot with identical Start and End; null or another type gives
        /// false.
        /// </summary>
        public override bool Equals(object obj) 
        {
            if(!(obj is TimeSlot))
                return false;
            TimeSlot other = (TimeSlot)obj;
            if (this.Start.Equals(other.Start) && this.End.Equals(other.End))
                return true;
            return false;
        }

        /// <summary>
        /// Sums the two hashes, so a 9:00–10:00 slot and a 10:00–9:00 slot share a hash but are not
        /// equal.
        /// </summary>
        public override int GetHashCode()
        {
            return Start.GetHashCode()+End.GetHashCode();
        }

        #endregion
    }
}
