// Compile-only stand-in for the vendor's Gantt chart control library (data types); not the vendor's code.
// Only the types and members the program uses, with plain bodies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace DlhSoft.Windows.Data
{
    #region Schedule

    public delegate TimeIntervalCollection DayScheduleProvider(Date date);

    public class Schedule
    {
        public static Schedule Continuous
        {
            get { return new Schedule(null, null); }
        }

        public Schedule(string strName, DayScheduleProvider dayScheduleProvider)
        {
        }

        public bool IsCachingEnabled { get; set; }
    }

    public struct Date
    {
        public DayOfWeek DayOfWeek
        {
            get { return default(DayOfWeek); }
        }

        public DateTime Add(TimeSpan tsValue)
        {
            return default(DateTime);
        }

        public DateTime AddHours(double dHours)
        {
            return default(DateTime);
        }

        public DateTime AddMinutes(double dMinutes)
        {
            return default(DateTime);
        }

        /// <summary>
        /// Every Date converts to default(DateTime) in this stub, while the library's Date converts
        /// to the date it holds. DayOfWeek, Add, AddHours and AddMinutes likewise give default
        /// values here instead of values worked out from that date.
        /// </summary>
        public static implicit operator DateTime(Date date)
        {
            return default(DateTime);
        }
    }

    public struct TimeInterval
    {
        public TimeInterval(DateTime daStart, DateTime daFinish)
        {
        }

        public TimeInterval(DateTime daStart, TimeSpan tsDuration)
        {
        }
    }

    public class TimeIntervalCollection : Collection<TimeInterval>
    {
    }

    #endregion

    #region Tasks

    public class Entity : DependencyObject
    {
        public object Item { get; set; }
    }

    public class Task : Entity
    {
        public static readonly DependencyProperty IsCompletedProperty =
            DependencyProperty.Register("IsCompleted", typeof(bool), typeof(Task));

        public Task Parent { get; set; }

        public bool HasParent { get; set; }

        public IEnumerable<Task> Children { get; set; }

        public TimeSpan Effort { get; set; }

        public bool IsVisible { get; set; }
    }

    public class Predecessor : Entity
    {
        public Task ParentTask { get; set; }

        public Task Task { get; set; }
    }

    public class ReadOnlyTaskCollection : IEnumerable<Task>
    {
        public int Count { get; set; }

        public Task this[int iIndex]
        {
            get { return null; }
        }

        public void AddItem(object item)
        {
        }

        public void InsertItem(int iIndex, object item)
        {
        }

        public void RemoveItem(object item)
        {
        }

        public void RemoveItemAt(int iIndex)
        {
        }

        public void ClearItems()
        {
        }

        public IEnumerator<Task> GetEnumerator()
        {
            yield break;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class TaskManager : IDisposable
    {
        public TaskManager()
        {
        }

        public TaskManager(IEnumerable items, Schedule schedule)
        {
        }

        public Schedule Schedule { get; set; }

        public ReadOnlyTaskCollection Tasks { get; set; }

        public IEnumerable Items { get; set; }

        /// <summary>
        /// Always null in this stub, and the constructors store nothing. The library's manager
        /// builds a task for each item it is given, and GetTask returns the task for an item.
        /// </summary>
        public Task GetTask(object item)
        {
            return null;
        }

        public void Dispose()
        {
        }
    }

    #endregion

    #region Items

    public enum DependencyType
    {
        FinishStart
    }

    public class PredecessorItem
    {
        public PredecessorItem(object taskItem)
        {
        }

        public object TaskItem { get; set; }

        public DependencyType DependencyType { get; set; }

        public object Tag { get; set; }
    }

    public class ResourceItem
    {
        public ResourceItem()
        {
        }

        public ResourceItem(string strContent)
        {
        }

        public object Content { get; set; }

        public double CostPerHour { get; set; }

        public double CostPerUsage { get; set; }
    }

    public class AssignmentItem
    {
        public AssignmentItem()
        {
        }

        public AssignmentItem(ResourceItem resourceItem, double dAllocationUnits)
        {
        }

        public ResourceItem ResourceItem { get; set; }

        public double AllocationUnits { get; set; }
    }

    #endregion
}
