using Itenso.TimePeriod;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Telerik.Windows.Controls;
using ResourceTimePlanner.Properties;
using System.Linq;
using System.Data;
using System.Windows.Media;
using ResourceTimePlanner.Utils;
using Utils.WPF;
using DlhSoft.Windows.Data;
using System.Windows;
using System.Data.Entity;
using System.Data.Objects;
using System.Collections;
using System.Diagnostics;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// The view model class for a shift.
    /// </summary>
    public class ShiftViewModel : CViewModelBase, Telerik.Windows.Controls.IResource, IEquatable<Telerik.Windows.Controls.IResource>, IComparable
    {

        #region Properties

        /// <summary>
        /// The name of the shift
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The start time of the shift
        /// </summary>
        public string StartTime { get; set; }

        /// <summary>
        /// The end time of the shift
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// The start day of the shift
        /// </summary>
        public string StartDay { get; set; }

        /// <summary>
        /// The end day of the shift
        /// </summary>
        public string EndDay { get; set; }

        /// <summary>
        /// The start day as integer value
        /// </summary>
        public int StartDayNumber { get; set; }

        /// <summary>
        /// The end day as integer value
        /// </summary>
        public int EndDayNumber { get; set; }

        /// <summary>
        /// The number of working days of the shift
        /// </summary>
        public int NumberOfDays { get; set; }

        /// <summary>
        /// The color of the shift as string in hex format
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// The id of the shift
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// The working days of the shift
        /// </summary>
        public List<int> DaysOfWeek { get; set; }

        /// <summary>
        /// The departments of the shift
        /// </summary>
        public ObservableCollection<DepartmentViewModel> Departments { get; set; }

        /// <summary>
        /// Brush for coloring the shift, the gradient is generated from the color
        /// </summary>
        public LinearGradientBrush Brush
        {
            get
            {
                // The brush is built lazily on first read and then cached. Assigning a new Color
                // later does not rebuild it unless Brush is reset to null.
                if (m_Brush == null)
                {
                    // Color must be a string that ColorConverter can parse, such as "#FFFFFF". The
                    // entity constructor falls back to that value when SH_Color is null.
                    System.Windows.Media.Color bColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(Color);
                    Brush = RenvoLinUtils.GenerateGradientBrushFromColor(bColor, -10, 90);
                }
                return m_Brush;
            }
            set
            {
                m_Brush = value;
                // This raises change notification so bound scheduler visuals update when the brush
                // is replaced.
                OnPropertyChanged(() => Brush);
    
            }
        }

        /// <summary>
        /// The corresponding entity
        /// </summary>
        public tbl_Shifts Entity
        {
            get
            {
                return m_Entity;
            }
        }

        /// <summary>
        /// Current capacity of the used shift
        /// Needed for the capacity scheduler screen
        /// </summary>
        public string CurrentCapacity { get; set; }

        /// <summary>
        /// Sum of all current task times within the used shifts
        /// Needed for the efficiency scheduler screen
        /// </summary>
        public string CurrentTaskTimesSum { get; set; }


        /// <summary>
        /// Current efficiency of the used shift
        /// Needed for the efficiency scheduler screen
        /// </summary>
        public string CurrentEfficiency { get; set; }


        public bool IsActive { get; set; }

        #endregion

        #region IResource Members

        public string DisplayName { get; set; }

        public string ResourceName { get; set; }

        public string ResourceType { get; set; }

        #endregion

        #region Contructors


        /// <summary>
        /// Standard constructor, initializes the ShiftViewModel object with default values
        /// </summary>
        public ShiftViewModel(string strName)
        {
            // This constructor sets no Entity, Id or DaysOfWeek. The period and time methods read
            // those, so they need a view model built from an entity.
            Name = strName;
            Departments = new ObservableCollection<DepartmentViewModel>();
            // These are the starting display values for the capacity and efficiency screens until
            // real figures are assigned.
            CurrentCapacity = "0h 0m";
            CurrentTaskTimesSum = "0h 0m";
            CurrentEfficiency = "0h 0m";
        }

        /// <summary>
        ///  Constructor that initializes the ShiftViewModel object with corresponding values of the given entity
        /// </summary>
        public ShiftViewModel(tbl_Shifts shift)
        {
            Name = shift.SH_Name;
            Id = shift.SH_ID;

            // are there working days for the shift?
            if (shift.tbl_ShiftDays.Count > 0)
            {

                // determine the start- and enddate of the shift
                StartDayNumber = shift.tbl_ShiftDays.Min(shd => shd.SD_Day);
                EndDayNumber = shift.tbl_ShiftDays.Max(shd => shd.SD_Day);


                // Sunday is stored as day 0, so a plain minimum would always make Sunday the start
                // day. When Sunday is one of several days, the start becomes the smallest other
                // day and the end is set to Sunday. For example, days {0,1,2,3,4,5} give StartDay
                // Monday and EndDay Sunday. A shift that has only Sunday keeps 0 for both.
                if (StartDayNumber == 0)
                {
                    // special case, different hours for sundays
                    if (shift.tbl_ShiftDays.Count != 1 && shift.tbl_ShiftDays.Count != 0)
                    {
                        // calculate the start day without sundays
                        StartDayNumber = shift.tbl_ShiftDays.Where(shd => shd.SD_Day != 0).Min(shd => shd.SD_Day);
                        EndDayNumber = 0;
                    }
                }

                // The cast follows the System.DayOfWeek numbering, where 0 is Sunday and 6 is
                // Saturday, which matches SD_Day.
                StartDay = ((DayOfWeek)StartDayNumber).ToString();
                EndDay = ((DayOfWeek)EndDayNumber).ToString();



                // get the start- and endtimes
                if (shift.tbl_ShiftDays.First().tbl_ShiftScopes.Count > 0)
                {
                    StartTime = RenvoLinUtils.GetTimeStringFromMinutes(shift.tbl_ShiftDays.First().tbl_ShiftScopes.Min(s => s.SC_Start));
                    EndTime = RenvoLinUtils.GetTimeStringFromMinutes(shift.tbl_ShiftDays.First().tbl_ShiftScopes.Max(s => s.SC_End));
                }

            }

            // set the number of workdays in the week
            NumberOfDays = shift.tbl_ShiftDays.Count;


            // set the color or default value
            if (shift.SH_Color != null)
            {
                Color = shift.SH_Color;
            }
            else
            {
                Color = "#FFFFFF";
            }


            DaysOfWeek = new List<int>();
            // add the days of the week the shift is valid
            foreach (tbl_ShiftDays shd in shift.tbl_ShiftDays)
            {
                DaysOfWeek.Add(shd.SD_Day);
            }

            IsActive = shift.SH_IsActive;

            // needed to display the shifts in the resource timeplanner
            // must also provide a resource type
            DisplayName = Name;
            ResourceName = Name;
            ResourceType = Resources.SchedulerResourceTypeShifts;

            // store a reference of the entity object
            m_Entity = shift;

            CurrentCapacity = "0h 0m";
            CurrentTaskTimesSum = "0h 0m";
            CurrentEfficiency = "0h 0m";
        }

        #endregion Contructors

        #region Methods

        #region public methods


        public ITimePeriod GetShiftPeriodForDay(DateTime date)
        {
            // The int value of DayOfWeek is compared directly with SD_Day, where 0 is Sunday.
            int iCurDay = (int)date.DayOfWeek;

            //get shiftday object
            IEnumerable<tbl_ShiftDays> lstShiftDays = Entity.tbl_ShiftDays.Where<tbl_ShiftDays>(d => d.SD_Day == iCurDay);
            tbl_ShiftDays day = null;
            // should only contain one due to db constraints
            if (lstShiftDays != null && lstShiftDays.Count() > 0)
            {
                day = lstShiftDays.First();
            }
            else
            {

                return null;
            }

            // A working day with no time scopes yields no period, the same as a non-working day.
            if (day.tbl_ShiftScopes.Count == 0)
            {
                return null;
            }

            // get min and max shift hours for the given day 
            int iStart = day.tbl_ShiftScopes.Min(x => x.SC_Start);
            int iEnd = day.tbl_ShiftScopes.Max(x => x.SC_End);

            // construct datetime objects
            DateTime dtStart = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
            dtStart = dtStart.AddMinutes(iStart);

            DateTime dtEnd = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
            // Minutes are added to midnight of the given date, so an end value above 1440 carries
            // into the next calendar day.
            dtEnd = dtEnd.AddMinutes(iEnd);


            // create a new timeperiod and add it to the collection
            ITimePeriod tpTemp = new TimeRange(dtStart, dtEnd, false);

            return tpTemp;
        }


        /// <summary>
        /// Returns all shift started within the given day range
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public ITimePeriodCollection GetShiftPeriodsForDay(DateTime date)
        {
            ITimePeriodCollection tpcShifts = new TimePeriodCollection();

            // don't return anything on wrong day
            if (!DaysOfWeek.Contains((int)date.DayOfWeek))
            {
                return tpcShifts;
            }

            //get shiftday object
            IEnumerable<tbl_ShiftDays> lstShiftDays = Entity.tbl_ShiftDays.Where<tbl_ShiftDays>(d => d.SD_Day == (int)date.DayOfWeek);
            tbl_ShiftDays day = null;
            // should only contain one due to db constraints
            if (lstShiftDays != null && lstShiftDays.Count() > 0)
            {
                day = lstShiftDays.First();
            }
            else
            {

                return tpcShifts;
            }
            // One period is produced per scope, in collection order, so a split shift yields
            // several ranges for the same day.
            foreach (tbl_ShiftScopes shScope in day.tbl_ShiftScopes)
            {
                DateTime dtStart = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
                dtStart = dtStart.AddMinutes(shScope.SC_Start);

                DateTime dtEnd = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
                dtEnd = dtEnd.AddMinutes(shScope.SC_End);

                // create a new timeperiod and add it to the collection
                ITimePeriod tpTemp = new TimeRange(dtStart, dtEnd, false);
                tpcShifts.Add(tpTemp);

            }


            return tpcShifts;
        }

        /// <summary>
        /// Returns all shift scopes within the given day range
        /// </summary>
        /// <param name="periodToCheck"></param>
        /// <returns></returns>
        public ITimePeriodCollection GetShiftPeriodsForDays(ITimePeriod periodToCheck)
        {
            ITimePeriodCollection tpcShifts = new TimePeriodCollection();

            // TimeSpan.Days counts whole 24-hour spans only, with the remainder dropped. The loop
            // includes both ends, so a span of 2 days 5 hours runs for i = 0, 1, 2.
            for (int i = 0; i <= (periodToCheck.End - periodToCheck.Start).Days; i++)
            {
                ITimePeriodCollection tpcTemp = GetShiftPeriodsForDay(periodToCheck.Start.AddDays(i));


                // merge the shift collections
                foreach (ITimePeriod tpTemp in tpcTemp)
                {
                    tpcShifts.Add(tpTemp);
                }
            }

            return tpcShifts;
        }

        /// <summary>
        /// Returns all shift scopes within the given time period
        /// </summary>
        /// <param name="scopePeriod"></param>
        /// <returns></returns>
        public ITimePeriodCollection GetShiftPeriodsWithinScope(ITimePeriod scopePeriod)
        {
            ITimePeriodCollection tpcShifts = new TimePeriodCollection();

            // This uses the same inclusive day loop as GetShiftPeriodsForDays. Each day's scopes
            // are then clipped to scopePeriod.
            for (int i = 0; i <= (scopePeriod.End - scopePeriod.Start).Days; i++)
            {
                ITimePeriodCollection tpcTemp = GetShiftPeriodsForDay(scopePeriod.Start.AddDays(i));


                // merge the shift collections
                foreach (ITimePeriod tpTemp in tpcTemp)
                {
                    DateTime dtStart = tpTemp.Start;
                    DateTime dtEnd = tpTemp.End;

                    // strip every outsourced parts
                    if (tpTemp.Start < scopePeriod.Start)
                    {
                        dtStart = scopePeriod.Start;
                    }

                    if (tpTemp.End > scopePeriod.End)
                    {
                        dtEnd = scopePeriod.End;
                    }

                    // add the shift if its a valid timerange
                    if (dtStart < dtEnd)
                    {
                        // only store the parts that are between scope
                        tpcShifts.Add(new TimeRange(dtStart, dtEnd, false));
                    }

                }
            }

            return tpcShifts;
        }

        /// <summary>
        /// Constructs a string of shift times from the shiftdays collection on the given day
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public string GetShiftTimesForDay(DateTime date)
        {
            // Errors are logged and swallowed, so callers get an empty or partial string, never an
            // exception.
            string shiftTimes = string.Empty;

            try
            {
                // get the current day of the week
                int iCurDay = (int)date.DayOfWeek;

                // get shiftday object
                IEnumerable<tbl_ShiftDays> lstShiftDays = Entity.tbl_ShiftDays.Where<tbl_ShiftDays>(d => d.SD_Day == iCurDay);
                tbl_ShiftDays day = null;

                // should only contain one due to db constraints
                if (lstShiftDays != null && lstShiftDays.Count() > 0)
                {
                    day = lstShiftDays.First();
                }
                else
                {
                    return shiftTimes;
                }

                int i = 0;
                // Scopes are sorted by start so the text reads in time order. The counter leaves
                // the trailing comma off the last entry, for example "06:00 - 10:00, 12:00 -
                // 16:00".
                foreach (tbl_ShiftScopes shScope in day.tbl_ShiftScopes.OrderBy(x => x.SC_Start))
                {
                    DateTime dtStart = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
                    dtStart = dtStart.AddMinutes(shScope.SC_Start);

                    DateTime dtEnd = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
                    dtEnd = dtEnd.AddMinutes(shScope.SC_End);

                    // separate with commas
                    if (i++ < day.tbl_ShiftScopes.Count - 1)
                    {
                        shiftTimes += dtStart.ToShortTimeString() + " - " + dtEnd.ToShortTimeString() + ", ";
                    }
                    else
                    {
                        shiftTimes += dtStart.ToShortTimeString() + " - " + dtEnd.ToShortTimeString();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

            return shiftTimes;
        }

        /// <summary>
        /// Gets the minimum and maximum hours of the shift
        /// </summary>
        /// <param name="iMinHour"></param>
        /// <param name="iMaxHour"></param>
        public void GetMinAndMaxHours(out int iMinHour, out int iMaxHour)
        {
            // Both outputs are set first because out parameters must be assigned before any early
            // return or exception path.
            iMinHour = 0;
            iMaxHour = 0;

            try
            {
                NorlaRixResourceTimePlannerEntities dbCtx = App.DBEntities;

                // check if database is valid
                if (dbCtx == null) { return; }

                // determine the start of the shift
                int iTempMin = dbCtx.tbl_ShiftScopes.Where(x => x.tbl_ShiftDays.SD_FK_SH_ID == this.Id).Min(x => x.SC_Start);
                // TimeSpan.Hours returns only the hour part, without whole days. For example, 510
                // minutes gives 8, and 1440 minutes gives 0.
                TimeSpan tsMin = new TimeSpan(0, iTempMin, 0);
                iMinHour = tsMin.Hours;

                // determine the end of the shift
                int iTempMax = dbCtx.tbl_ShiftScopes.Where(x => x.tbl_ShiftDays.SD_FK_SH_ID == this.Id).Max(x => x.SC_End);
                TimeSpan tsMax = new TimeSpan(0, iTempMax, 0);
                iMaxHour = tsMax.Hours;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Two shift view models are equal when their Ids match, whatever their other fields hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter is null, return false.
            if (Object.ReferenceEquals(obj, null))
            {
                return false;
            }

            // If parameter cannot be cast to ShiftViewModel return false.
            ShiftViewModel p = obj as ShiftViewModel;
            if ((object)p == null)
            {
                return false;
            }

            // Return true if the id match:
            if (Id.Equals(p.Id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The hash uses only Id so it stays consistent with Equals. Changing Id while the object
        /// sits in a hash set or dictionary loses it.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public bool SaveChanges()
        {
            bool blRes = false;

            try
            {
                // store the current changes
                Entity.SH_Name = this.Name;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

            return blRes;
        }

        /// <summary>
        /// Returns the scope of a shift
        /// </summary>
        /// <param name="daStart"></param>
        /// <param name="daEnd"></param>
        /// <returns></returns>
        public ITimePeriodCollection GetShiftPeriods(DateTime daStart, DateTime daEnd)
        {
            TimePeriodCollection tpcShifts = new TimePeriodCollection();

            // Only the date parts count here, so 0 means both ends fall on the same calendar day.
            TimeSpan tsTimespan = daEnd.Date - daStart.Date;
            TimeSpan tsTimespan2 = daEnd - daStart;
            double dblnOfDays = tsTimespan.TotalDays;
            int iNoOfDays = (int)dblnOfDays;


            // do not allow negativ ranges
            if (dblnOfDays < 0)
            {
                return tpcShifts;
            }

            // include one more day if the range does not end on a full day
            if (tsTimespan2.Hours > 0 || tsTimespan2.Minutes > 0)
            {
                iNoOfDays++;
            }
            // get shift ranges for each day
            for (int i = 0; i <= iNoOfDays; i++)
            {
                DateTime daDayPivot = daStart.AddDays(i);
                // get the shift scope for that day
                ITimePeriodCollection tpTemp = this.GetShiftPeriodsForDay(daDayPivot);

                // merge the shift collections
                if (tpTemp != null && tpTemp.Count > 0)
                {
                    tpcShifts.AddAll(tpTemp);
                }
            }

            return tpcShifts;
        }


        #endregion

        #region Interface Implementation (IComparable)
        int IComparable.CompareTo(object obj)
        {
            // This is a direct cast, so comparing with anything other than a ShiftViewModel throws
            // InvalidCastException. Ordering is by Id.
            ShiftViewModel s = (ShiftViewModel)obj;
            return Id.CompareTo(s.Id);
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Returns a list of all active shifts
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<tbl_Shifts> GetActiveShifts()
        {
            ObservableCollection<tbl_Shifts> lstResult = new ObservableCollection<tbl_Shifts>();
            try
            {
                // refresh the current state of the entity collection
                App.DBEntities.Refresh(RefreshMode.StoreWins, App.DBEntities.tbl_Shifts);

                // Active means flagged active and not flagged deleted. A shift flagged deleted is
                // never returned here, even if it is still flagged active.
                lstResult = new ObservableCollection<tbl_Shifts>(App.DBEntities.tbl_Shifts.Where(s => s.SH_IsActive == true && s.SH_IsDeleted == false));

                return lstResult;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return lstResult;
            }
        }

        /// <summary>
        /// Returns a list of all deleted shifts
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<tbl_Shifts> GetDeletedShifts()
        {
            ObservableCollection<tbl_Shifts> lstResult = new ObservableCollection<tbl_Shifts>();
            try
            {
                // refresh the current state of the entity collection
                App.DBEntities.Refresh(RefreshMode.StoreWins, App.DBEntities.tbl_Shifts);

                // This filter checks only the deleted flag; the active flag is not considered.
                lstResult = new ObservableCollection<tbl_Shifts>(App.DBEntities.tbl_Shifts.Where(s => s.SH_IsDeleted == true));

                return lstResult;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return lstResult;
            }
        }


        /// <summary>
        /// Returns a list of all deleted shifts
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<ShiftViewModel> GetDeletedShiftsVM()
        {
            ObservableCollection<ShiftViewModel> lstResult = new ObservableCollection<ShiftViewModel>();
            try
            {
                ObservableCollection<tbl_Shifts> lstEntity = GetDeletedShifts();
                // A fetch that fails or finds nothing gives an empty collection, never null.
                if (lstEntity == null || lstEntity.Count == 0) { return lstResult; }

                foreach (tbl_Shifts entity in lstEntity)
                {
                    lstResult.Add(new ShiftViewModel(entity));
                }

                return lstResult;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return lstResult;
            }
        }

        /// <summary>
        /// Returns the default shift, if configured
        /// </summary>
        /// <returns></returns>
        public static tbl_Shifts GetConfiguredShift()
        {
            try
            {
                // With no settings row, no default shift can be configured. Only the first
                // settings row is ever read.
                if (App.DBEntities.tbl_AppSettings.Count() == 0) { return null; }

                // does any shift exist?
                if (App.DBEntities.tbl_AppSettings.First().AS_FK_Def_SH_ID != null)
                {
                    return App.DBEntities.tbl_AppSettings.First().tbl_Shifts;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Returns the default shift viewmodel if configured, otherwise null
        /// </summary>
        /// <returns></returns>
        public static ShiftViewModel GetConfiguredShiftVm()
        {
            tbl_Shifts entity = GetConfiguredShift();

            // This returns null when no default shift is configured or when the lookup failed and
            // was logged.
            if (entity != null)
            {
                ShiftViewModel svm = new ShiftViewModel(entity);
                return svm;
            }

            return null;
        }


        #endregion  

        #region IEquatable<IResource> Members
        public bool Equals(Telerik.Windows.Controls.IResource other)
        {
            // If parameter is null, return false.
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }

            // Any IResource that is not a ShiftViewModel compares unequal.
            return this.Equals((object)other);
        }

        #endregion

        #region Member fields

        private System.Windows.Media.LinearGradientBrush m_Brush;
        private tbl_Shifts m_Entity;
        #endregion


    }
}
