// Compile-only stand-in for the vendor's Gantt chart control library (controls); not the vendor's code.
// Only the types and members the program uses, with plain bodies.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DlhSoft.Windows.Data;
using Task = DlhSoft.Windows.Data.Task;

namespace DlhSoft.Windows.Controls
{
    #region Controls

    public class ChartViewBase : Control
    {
        /// <summary>
        /// In this stub the getter always returns false and the setter stores nothing, so a bar set
        /// read-only still reads as editable; the library instead reads back the value set on the
        /// element.
        /// </summary>
        public static bool GetIsBarReadOnly(DependencyObject element)
        {
            return false;
        }

        public static void SetIsBarReadOnly(DependencyObject element, bool bValue)
        {
        }
    }

    public class GanttChartView : ChartViewBase
    {
        public static readonly DependencyProperty StandardBarFillProperty =
            DependencyProperty.RegisterAttached("StandardBarFill", typeof(Brush), typeof(GanttChartView));

        public static readonly DependencyProperty StandardBarStrokeProperty =
            DependencyProperty.RegisterAttached("StandardBarStroke", typeof(Brush), typeof(GanttChartView));

        public static readonly DependencyProperty StandardBarStrokeThicknessProperty =
            DependencyProperty.RegisterAttached("StandardBarStrokeThickness", typeof(double), typeof(GanttChartView));

        public ItemsControl BaseItemsControl { get; set; }
    }

    public class GanttChartTaskListView : ListView
    {
#pragma warning disable 0067
        public event EventHandler<TaskActivatedEventArgs> TaskActivated;
        public event EventHandler<NewItemEventArgs> NewPredecessor;
        public event EventHandler<PredecessorActivatedEventArgs> PredecessorActivated;
        public event EventHandler<TimelinePageChangedEventArgs> TimelinePageChanged;
#pragma warning restore 0067

        public TaskManager TaskManager { get; set; }

        public TaskManager TaskManagerSource { get; set; }

        public IDisposable EntityManager { get; set; }

        public Schedule Schedule { get; set; }

        public Task SelectedTask { get; set; }

        public int Count { get; set; }

        public bool IsItemAppearanceApplied { get; set; }

        public DateTime TimelinePageStart { get; set; }

        public DateTime TimelinePageFinish { get; set; }

        public TimeSpan TimelinePageDuration { get; set; }

        public GanttChartView GanttChartView { get; set; }

        public GanttChartView GanttChartViewBase { get; set; }

        public ItemsControl BaseNodeListView { get; set; }

        public ItemsControl BaseGanttChartItemsControl { get; set; }

        /// <summary>
        /// Both lookups give null in this stub for any item or index, unlike the library, which
        /// returns the task of the given item or row.
        /// </summary>
        public Task GetTask(object item)
        {
            return null;
        }

        public Task GetTaskAt(int iIndex)
        {
            return null;
        }

        public List<Task> GetCriticalTasks()
        {
            return null;
        }

        public void ScrollTo(DateTime daDate)
        {
        }

        public void SetTimelinePage(DateTime daStart, DateTime daFinish)
        {
        }

        public Size GetExportSize()
        {
            return default(Size);
        }

        public BitmapSource GetExportBitmapSource()
        {
            return null;
        }
    }

    public class TextBox : System.Windows.Controls.TextBox
    {
    }

    #endregion

    #region Event args

    public class TaskActivatedEventArgs : EventArgs
    {
    }

    public class PredecessorActivatedEventArgs : EventArgs
    {
    }

    public class NewItemEventArgs : EventArgs
    {
        public object Parameters { get; set; }

        public object ParentItem { get; set; }

        public bool Cancel { get; set; }
    }

    public class TimelinePageChangedEventArgs : EventArgs
    {
        public DateTime NewTimelinePageStart { get; set; }

        public DateTime NewTimelinePageFinish { get; set; }
    }

    #endregion

    #region Time scales

    public delegate SortedList<DateTime, string> TimeScaleSeparatorProvider(DateTime daStart, DateTime daFinish);
    public delegate string TimeScaleTextFormatProvider(DateTime daDate);
    public delegate DateTime UpdateScaleSeparatorProvider(DateTime daDate);
    public delegate SortedList<DateTime, VerticalBar> VerticalBarSeparatorProvider(DateTime daStart, DateTime daFinish);

    public class TimeScale
    {
        public TimeScale(TimeScaleSeparatorProvider separatorProvider)
        {
        }
    }

    public class TimeScaleTextFormat
    {
        public TimeScaleTextFormat(TimeScaleTextFormatProvider textFormatProvider)
        {
        }
    }

    public class GanttChartViewUpdateScale
    {
        public GanttChartViewUpdateScale(UpdateScaleSeparatorProvider separatorProvider)
        {
        }
    }

    public class GanttChartViewVerticalBarProvider
    {
        public GanttChartViewVerticalBarProvider(VerticalBarSeparatorProvider separatorProvider)
        {
        }
    }

    public class VerticalBar
    {
        public VerticalBar(Brush background, Brush borderBrush, Thickness borderThickness)
        {
        }
    }

    #endregion
}
