/*
 * Holds capacity figures in minutes for one time window and exposes them as hours, display strings
 * and a planned-to-total percentage. It also implements the period interface of the Itenso
 * TimePeriod library on the same Start and End values. The department subclass adds a department
 * identity and defines equality by department id, Start, End and display state, so instances can
 * act as dictionary keys when figures for the same slot are merged. Its constructors chain from
 * defaults, through department fields, to period and display state.
 */
using System;

using ResourceTimePlanner.Utils;
using ResourceTimePlanner.Properties;
using Itenso.TimePeriod;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// Minutes are the stored values, and every hours and string member is recomputed from them on
    /// each read, so callers only need to add to the three minute totals.
    /// </summary>
    public class CStatisticsDataModelBase : ITimePeriod
    {
        public long CapacityTotalMinutes { get; set; }
        public long CapacityPlannedMinutes { get; set; }
        public long CapacityWorkedMinutes { get; set; }

        public double CapacityTotalHours { get { return RenvoLinUtils.GetHoursFromMinutes(CapacityTotalMinutes); } }
        public double CapacityPlannedHours { get { return RenvoLinUtils.GetHoursFromMinutes(CapacityPlannedMinutes); } }
        public double CapacityWorkedHours { get { return RenvoLinUtils.GetHoursFromMinutes(CapacityWorkedMinutes); } }

        public enDisplayStates DisplayState { get; set; }

        public string CapacityTotalHoursFormatted { get { return RenvoLinUtils.GetTimeStringFromMinutes(CapacityTotalMinutes); } }
        public string CapacityPlannedHoursFormatted { get { return RenvoLinUtils.GetTimeStringFromMinutes(CapacityPlannedMinutes); } }
        public string CapacityWorkedHoursFormatted { get { return RenvoLinUtils.GetTimeStringFromMinutes(CapacityWorkedMinutes); } }

              
        /// <summary>
        /// Gives planned minutes as a whole percent of total minutes, or 0 when total is 0 or
        /// negative. The division is done on longs before it reaches the double, so the fraction is
        /// dropped: planned 150 and total 400 give 15000 / 400 = 37. Planned above total yields
        /// more than 100.
        /// </summary>
        public int EfficiencyPercent
        {
            get
            {
                double Value = 0.0;
                if (CapacityTotalMinutes > 0)
                {
                    //calculate efficiency
                    Value = (100*CapacityPlannedMinutes) / CapacityTotalMinutes;
                }
                Value = Math.Round(Value, 0);

                return Convert.ToInt32(Value);
            }
        }

        public string EfficiencyFormatted { get { return EfficiencyPercent.ToString() + "%"; } }

        #region ITimeSpan
        /// <summary>
        /// Start and End are plain setters with no ordering check, so setting End before Start
        /// directly makes Duration negative; Setup swaps them instead.
        /// </summary>
        public DateTime End { get; set; }
        public DateTime Start { get; set; }

        public TimeSpan Duration { get { return End.Subtract(Start); } }
        public string DurationDescription { get { return TimeFormatter.Instance.GetDuration(Duration, DurationFormatType.Compact); } }

        /// <summary>
        /// A null formatter yields an empty string, while GetRelation, HasInside(ITimePeriod),
        /// IntersectsWith, IsSamePeriod and OverlapsWith throw ArgumentNullException on null.
        /// </summary>
        public string GetDescription(ITimeFormatter formatter)
        {
            if (null == formatter)
            {
                return string.Empty;
            }
            return formatter.GetPeriod(Start, End, Duration);
        }

        public PeriodRelation GetRelation(ITimePeriod test)
        {
            if (test == null)
            {
                throw new ArgumentNullException("test");
            }
            return TimePeriodCalc.GetRelation(this, test);
        }

        public bool HasEnd { get { return End != TimeSpec.MaxPeriodDate; } }

        public bool HasInside(ITimePeriod test)
        {
            if (test == null)
            {
                throw new ArgumentNullException("test");
            }
            return TimePeriodCalc.HasInside(this, test);
        }

        public bool HasInside(DateTime test)
        {
            return TimePeriodCalc.HasInside(this, test);
        }

        public bool HasStart
        {
            get { return Start != TimeSpec.MinPeriodDate; }
        }

        public bool IntersectsWith(ITimePeriod test)
        {
            if (test == null)
            {
                throw new ArgumentNullException("test");
            }
            return TimePeriodCalc.IntersectsWith(this, test);
        }


        public bool IsAnytime
        {
            get { return !HasStart && !HasEnd; }
        }


        public bool IsMoment
        {
            get { return Start.Equals(End); }
        }


        public bool IsReadOnly
        {
            get { return false; }
        }


        /// <summary>
        /// Compares both bounds exactly, without going through TimePeriodCalc, so a period one tick
        /// longer is not the same.
        /// </summary>
        public bool IsSamePeriod(ITimePeriod test)
        {
            if (test == null)
            {
                throw new ArgumentNullException("test");
            }
            return Start == test.Start && End == test.End;
        }

        public bool OverlapsWith(ITimePeriod test)
        {
            if (test == null)
            {
                throw new ArgumentNullException("test");
            }
            return TimePeriodCalc.OverlapsWith(this, test);
        }

        /// <summary>
        /// Normalises the order: Setup(14:00, 06:00) stores Start 06:00 and End 14:00.
        /// </summary>
        public void Setup(DateTime newStart, DateTime newEnd)
        {
            if (newStart <= newEnd)
            {
                Start = newStart;
                End = newEnd;
            }
            else
            {
                End = newStart;
                Start = newEnd;
            }
        }

        public ITimePeriodCollection Subtract(ITimePeriod periodToSubtract)
        {
            return TimePeriodCalc.Subtract(this, periodToSubtract);
        }

        #endregion ITimeSpan

    }
    public class CDepartmentStatisticsDataModel:CStatisticsDataModelBase
    {
        public Int64 DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public string DepartmentCode { get; set; }
        public string DepartmentColor { get; set; }

        /// <summary>
        /// Chains to the department constructor, which first runs the default one, so the defaults
        /// are overwritten in that order before Start, End and DisplayState are set.
        /// </summary>
        public CDepartmentStatisticsDataModel(DateTime start, DateTime end,DepartmentViewModel department, enDisplayStates displayState):this(department)
        {
            Start = start;
            End = end;
            DisplayState = displayState;
        }

        public CDepartmentStatisticsDataModel(DepartmentViewModel department):this()
        {            
            DepartmentId = department.Id;
            DepartmentCode = department.Code;
            DepartmentName = department.Name;
            DepartmentColor = department.Color;
        }

        /// <summary>
        /// Describes a placeholder bucket with id 0 whose name and code both come from the same
        /// resource string; DepartmentColor stays null.
        /// </summary>
        public CDepartmentStatisticsDataModel():base()
        {
            DepartmentName = Resources.DepartmentNameForChartsRest;
            DepartmentId = 0;
            DepartmentCode = Resources.DepartmentNameForChartsRest;
            CapacityTotalMinutes = 0;
            CapacityPlannedMinutes = 0;
            CapacityWorkedMinutes = 0;
        }

        /// <summary>
        /// Identity is department id, Start, End and DisplayState only; names and minute totals are
        /// ignored, so two models for the same department and slot compare equal while their totals
        /// differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            //check for null
            if (!(obj is CDepartmentStatisticsDataModel))
            {
                return false;
            }

            CDepartmentStatisticsDataModel model = (CDepartmentStatisticsDataModel)obj;

            if (DepartmentId.Equals(model.DepartmentId))
            {
                if (Start.Equals(model.Start))
                {
                    if (End.Equals(model.End) && this.DisplayState.Equals(model.DisplayState))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// DisplayState is left out of the hash, which keeps equal models on equal hashes; models
        /// that differ only in state share a bucket and are told apart by Equals. The int sum wraps
        /// silently in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            return DepartmentId.GetHashCode() + Start.GetHashCode() + End.GetHashCode();
        }
    }
}
