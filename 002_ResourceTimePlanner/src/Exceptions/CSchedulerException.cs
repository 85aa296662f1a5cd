using System;

namespace ResourceTimePlanner.Exceptions
{
    /// <summary>
    /// Ausnahmeobjekt für Ausnahmen beim Planen und Scheduling
    /// </summary>
    public class CSchedulerException : Exception
    {
        /// <summary>
        /// All three constructors forward unchanged to Exception; no scheduling data is added.
        /// </summary>
        public CSchedulerException() : base() { }

        public CSchedulerException(string message) : base(message) { }

        public CSchedulerException(string message, Exception inner) : base(message, inner) { }
    }
}
