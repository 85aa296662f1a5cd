// Compile-only stand-in for Telerik UI for WPF (the vendor's control library); not the vendor's code.
// Only the types and members the program uses, written from its callers; plain bodies.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls.ScheduleView;

namespace Telerik.Windows.Controls
{
    #region Schedule view

    public class ScheduleViewBase : Control
    {
        public IEnumerable AppointmentsSource { get; set; }

        public IDateSpan VisibleRange { get; set; }

        public DateTime CurrentDate { get; set; }

        public int ActiveViewDefinitionIndex { get; set; }

        public double MinTimeRulerExtent { get; set; }

        public ObservableCollection<ViewDefinitionBase> ViewDefinitions { get; } = new ObservableCollection<ViewDefinitionBase>();

        public IEnumerable GroupDescriptionsSource { get; set; }

        public IEnumerable SpecialSlotsSource { get; set; }

        public IEnumerable ResourceTypesSource { get; set; }

        public ScheduleViewStyleSelector AppointmentStyleSelector { get; set; }

        public ScheduleViewStyleSelector SpecialSlotStyleSelector { get; set; }

        public ScheduleViewDataTemplateSelector GroupHeaderContentTemplateSelector { get; set; }

        public Style EditAppointmentDialogStyle { get; set; }

        public ISchedulerDialogHostFactory SchedulerDialogHostFactory { get; set; }

        public DefaultDragDropBehavior DragDropBehavior { get; set; }

        public event EventHandler VisibleRangeChanged;

        public event EventHandler<AppointmentCreatingEventArgs> AppointmentCreating;

        public event EventHandler<AppointmentCreatedEventArgs> AppointmentCreated;

        public event EventHandler<AppointmentEditingEventArgs> AppointmentEditing;

        public event EventHandler<AppointmentEditedEventArgs> AppointmentEdited;

        public event EventHandler<AppointmentDeletedEventArgs> AppointmentDeleted;
    }

    public class RadScheduleView : ScheduleViewBase
    {
    }

    public static class RadScheduleViewCommands
    {
        /// <summary>
        /// These commands have no handler in this stub, so executing them changes no view; in
        /// Telerik, RadScheduleView handles them and switches to the day or week view.
        /// </summary>
        public static readonly RoutedUICommand SetDayViewMode = new RoutedUICommand();

        public static readonly RoutedUICommand SetWeekViewMode = new RoutedUICommand();
    }

    public class AppointmentCreatingEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }

    public class AppointmentCreatedEventArgs : RoutedEventArgs
    {
        public IAppointment CreatedAppointment { get; set; }
    }

    public class AppointmentEditingEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }

        public IAppointment Appointment { get; set; }
    }

    public class AppointmentEditedEventArgs : RoutedEventArgs
    {
        public IAppointment Appointment { get; set; }
    }

    public class AppointmentDeletedEventArgs : RoutedEventArgs
    {
        public IAppointment Appointment { get; set; }
    }

    public class ViewDefinitionBase : DependencyObject
    {
        public Func<object, bool> GroupFilter { get; set; }

        public TimeSpan DayStartTime { get; set; }

        public TimeSpan DayEndTime { get; set; }
    }

    public class DayViewDefinition : ViewDefinitionBase
    {
    }

    public class WeekViewDefinition : ViewDefinitionBase
    {
    }

    public class MonthViewDefinition : ViewDefinitionBase
    {
    }

    public class GroupDescription : DependencyObject
    {
    }

    public class ResourceGroupDescription : GroupDescription
    {
        public string ResourceType { get; set; }
    }

    public class DateGroupDescription : GroupDescription
    {
    }

    public class GroupDescriptionCollection : ObservableCollection<GroupDescription>
    {
    }

    public class ScheduleViewStyleSelector : StyleSelector
    {
        public virtual Style SelectStyle(object item, DependencyObject container, ViewDefinitionBase activeViewDefinition)
        {
            return null;
        }
    }

    public class OrientedAppointmentItemStyleSelector : ScheduleViewStyleSelector
    {
    }

    public class ScheduleViewDataTemplateSelector : DataTemplateSelector
    {
    }

    public class GroupHeaderTemplateSelector : ScheduleViewDataTemplateSelector
    {
        public DataTemplate HorizontalTemplate { get; set; }

        public DataTemplate VerticalTemplate { get; set; }
    }

    public class AppointmentItem : Control
    {
    }

    #endregion

    #region Resources

    public interface IResource
    {
    }

    public class ResourceType
    {
        public ResourceType(string strName)
        {
            Name = strName;
        }

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public IList<IResource> Resources { get; } = new ObservableCollection<IResource>();
    }

    #endregion

    #region Dialogs

    public interface ISchedulerDialogHost
    {
    }

    public interface ISchedulerDialogHostFactory
    {
        ISchedulerDialogHost CreateNew(ScheduleViewBase scheduleView, DialogType dialogType);
    }

    public class SchedulerWindow : RadWindow, ISchedulerDialogHost
    {
        public bool CanClose { get; set; }

        public ScheduleViewBase ScheduleView { get; set; }
    }

    public static class WindowCommands
    {
        public static RoutedUICommand Confirm { get; } = new RoutedUICommand();

        public static RoutedUICommand Cancel { get; } = new RoutedUICommand();
    }

    #endregion
}

namespace Telerik.Windows.Controls.ScheduleView
{
    public interface IDateSpan
    {
        DateTime Start { get; }

        DateTime End { get; }
    }

    public interface IOccurrence
    {
        DateTime Start { get; set; }

        DateTime End { get; set; }
    }

    public interface IAppointment : IOccurrence
    {
        IAppointment Copy();
    }

    /// <summary>
    /// Base of the program's appointment view models.
    /// </summary>
    public class Appointment : IAppointment
    {
        public virtual DateTime Start { get; set; }

        public virtual DateTime End { get; set; }

        public virtual string Subject { get; set; }

        public IList<IResource> Resources { get; } = new ObservableCollection<IResource>();

        /// <summary>
        /// Always gives null in this stub; Telerik returns a new appointment with this one's
        /// values, so callers that use the copy get null here.
        /// </summary>
        public virtual IAppointment Copy()
        {
            return null;
        }

        /// <summary>
        /// The body is empty in this stub, so no Start, End, Subject or resources are taken from
        /// the other appointment; Telerik copies them.
        /// </summary>
        public virtual void CopyFrom(IAppointment other)
        {
        }
    }

    public class Slot
    {
        public Slot()
        {
        }

        public Slot(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public bool IsReadOnly { get; set; }

        public object RecurrencePattern { get; set; }

        public IList<IResource> Resources { get; } = new ObservableCollection<IResource>();

        /// <summary>
        /// Gives null, and CopyFrom below copies nothing, in this stub; Telerik's Slot returns a
        /// copy and copies the other slot's values.
        /// </summary>
        public virtual Slot Copy()
        {
            return null;
        }

        public virtual void CopyFrom(Slot other)
        {
        }
    }

    public class TimeSlot : Slot
    {
        public TimeSlot(DateTime start, DateTime end)
            : base(start, end)
        {
        }
    }

    public class DragDropState
    {
        public IOccurrence Appointment { get; set; }

        public IEnumerable<Slot> DestinationSlots { get; set; }
    }

    public class DefaultDragDropBehavior
    {
        /// <summary>
        /// Always null in this stub; Telerik builds the drag state from the dragged data for a drag
        /// that starts outside the schedule view.
        /// </summary>
        protected virtual DragDropState GetDragDropStateForExternalDrag(object payload, IDataObject dragDataObject, IEnumerable destinationAppointmentsSource)
        {
            return null;
        }

        /// <summary>
        /// The body is empty in this stub, so a drop moves no appointment; Telerik moves the
        /// dragged appointment into the destination slots.
        /// </summary>
        public virtual void Drop(DragDropState state)
        {
        }
    }

    public class SchedulerDialog : Control
    {
    }

    public class HighlightItem : Control
    {
    }

    public enum DialogType
    {
    }
}
