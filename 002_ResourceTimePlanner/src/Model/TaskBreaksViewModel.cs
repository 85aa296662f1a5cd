/*
 * Wraps one task-break database row so that its title, start, end and note can be read even when
 * no row is set, and derives a length in days and a time range from its start and end. A static
 * helper builds one wrapper per break of a given task.
 */
#region SDK NameSpaces

using Itenso.TimePeriod;

using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
#endregion

namespace ResourceTimePlanner.Model
{
    public class TaskBreaksViewModel
    {
        #region Inti Properties
        public tbl_TaskBreaks Entity { get; set; }
        #endregion
        #region Helper Properties
        public string Title
        {
            get
            {
                if (this.Entity == null)
                {
                    return string.Empty;
                }
                return this.Entity.TB_Title;
            }
        }
        public DateTime Start
        {
            get
            {
                if (this.Entity == null)
                {
                    // With no row, Start and End each read the clock separately, so the two values
                    // can differ slightly.
                    return DateTime.Now;
                }
                return this.Entity.TB_Start;
            }
        }
        public DateTime End
        {
            get
            {
                if (this.Entity == null)
                {
                    return DateTime.Now;
                }
                return this.Entity.TB_End;
            }
        }
        public string Note
        {
            get
            {
                if (this.Entity == null)
                {
                    return string.Empty;
                }
                return this.Entity.TB_Note;
            }
        }
        public float Duration
        {
            get
            {
                if (this.Entity == null)
                {
                    return 0;
                }
                // For example, a break from 08:00 to 20:00 on the same day gives 0.5 days; an end
                // before the start gives a negative value.
                float d = (float)(this.Entity.TB_End - this.Entity.TB_Start).TotalDays;
                return d;
            }
        }

        public ITimePeriod TimePeriod
        {
            get
            {
                // A new writable range is built on each read, so changes to it never reach the
                // entity.
                var hh = new TimeRange(this.Start, this.End, false);
                return hh;
            }
        }
        #endregion

        public TaskBreaksViewModel(tbl_TaskBreaks dbTaskBreak)
        {
            this.Entity = dbTaskBreak;
        }

        public static ObservableCollection<TaskBreaksViewModel> GetTaskBreaksForTask(tbl_Task dbTask)
        {
            try
            {                
                var collection = new ObservableCollection<TaskBreaksViewModel>();
                // A null task throws here, so the method reaches its catch block.
                foreach (var tb in dbTask.tbl_TaskBreaks)
                {
                    collection.Add(new TaskBreaksViewModel(tb));
                }
                return collection;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                // Callers must handle a null result as well as an empty collection.
                return null;
            }
        }
    }
}
