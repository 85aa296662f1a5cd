using System;
using System.Windows;
using System.Windows.Controls;
using ResourceTimePlanner.Exceptions;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Utils;
using RadWrapper;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Ctrl
{
    /// <summary>
    /// Interaction logic for CEmployeesAbsenceScheduler.xaml. Shows the absences (holiday,
    /// training, illness) of the CEmployeesAbsenceSchedulerVM given as DataContext; it holds the
    /// three colours that CAbsenceAppointmentsBrushConverter takes from the scheduler.
    /// </summary>
    public partial class CEmployeesAbsenceScheduler : UserControl
    {
        #region Members

        /// <summary>
        /// Hands the scheduler's new appointments, changes and deletes on to the calendar.
        /// </summary>
        private CSchedulerChangeTracker<CHumanResourceAbsenceAppointmentVieModel> m_changeTracker;

        #endregion

        public CEmployeesAbsenceScheduler()
        {
            InitializeComponent();
            m_changeTracker = new CSchedulerChangeTracker<CHumanResourceAbsenceAppointmentVieModel>(Scheduler,
                (appBeforeEdit, appointment) => SaveToCalendar(appointment, calendar => calendar.ChangeAppointment(appBeforeEdit, appointment)),
                appointment => SaveToCalendar(appointment, calendar => calendar.DeleteAppointment(appointment)),
                appointment => SaveToCalendar(appointment, calendar => calendar.SaveAppointment(appointment)));

            // Dragging an employee from the main window's list onto the scheduler creates a new
            // absence.
            AbsenceSchedulerDragDropBehavior ddBehavior = new AbsenceSchedulerDragDropBehavior();
            ddBehavior.AppointmentDropped += DragDropBehavior_AppointmentDropped;
            Scheduler.DragDropBehavior = ddBehavior;
        }

        #region DependencyProperties

        /// <summary>
        /// Colours as "#AARRGGBB" or "#RRGGBB" strings.
        /// </summary>
        public static readonly DependencyProperty HolidayAppointmentsColorProperty =
            DependencyProperty.Register("HolidayAppointmentsColor", typeof(string), typeof(CEmployeesAbsenceScheduler), new PropertyMetadata("#FFFFFFFF"));

        public string HolidayAppointmentsColor
        {
            get { return (string)GetValue(HolidayAppointmentsColorProperty); }
            set { SetValue(HolidayAppointmentsColorProperty, value); }
        }

        public static readonly DependencyProperty TrainingAppointmentsColorProperty =
            DependencyProperty.Register("TrainingAppointmentsColor", typeof(string), typeof(CEmployeesAbsenceScheduler), new PropertyMetadata("#FFFFFFFF"));

        public string TrainingAppointmentsColor
        {
            get { return (string)GetValue(TrainingAppointmentsColorProperty); }
            set { SetValue(TrainingAppointmentsColorProperty, value); }
        }

        public static readonly DependencyProperty IllnessAppointmentsColorProperty =
            DependencyProperty.Register("IllnessAppointmentsColor", typeof(string), typeof(CEmployeesAbsenceScheduler), new PropertyMetadata("#FFFFFFFF"));

        public string IllnessAppointmentsColor
        {
            get { return (string)GetValue(IllnessAppointmentsColorProperty); }
            set { SetValue(IllnessAppointmentsColorProperty, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fits the shown hours of the day to the loaded absences.
        /// </summary>
        public void SetDayStartAndEndTime()
        {
            CEmployeesAbsenceSchedulerVM vmAbsences = DataContext as CEmployeesAbsenceSchedulerVM;
            if (vmAbsences == null)
                return;

            ACSchedulerUtils.SetDayStartAndEndTime(Scheduler, vmAbsences.Appointments);
        }

        /// <summary>
        /// Hands a new, changed or deleted absence to the calendar of its employee, which writes
        /// it through the context, then loads the shown range again, so the scheduler shows what
        /// is stored (a refused change is undone). A conflict with another appointment is shown.
        /// </summary>
        private void SaveToCalendar(CHumanResourceAbsenceAppointmentVieModel appointment, Func<HumanResourceCalendar, bool> fnSave)
        {
            CEmployeesAbsenceSchedulerVM vmAbsences = DataContext as CEmployeesAbsenceSchedulerVM;
            if (vmAbsences == null || vmAbsences.CalendarCollection == null)
                return;

            try
            {
                fnSave(vmAbsences.CalendarCollection.GetCalendarOfHumanResource(appointment.HumanResource));
            }
            catch (CSchedulerException ex)
            {
                RadMessageBox.Show(Window.GetWindow(this), ex.Message, Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            vmAbsences.Refresh();
            SetDayStartAndEndTime();
        }

        #endregion

        #region Events

        /// <summary>
        /// Paging or switching the view loads the absences of the new range.
        /// </summary>
        private void Scheduler_VisibleRangeChanged(object sender, EventArgs e)
        {
            CEmployeesAbsenceSchedulerVM vmAbsences = DataContext as CEmployeesAbsenceSchedulerVM;
            if (vmAbsences == null || Scheduler.VisibleRange == null)
                return;

            if (vmAbsences.DisplayStart.Equals(Scheduler.VisibleRange.Start) && vmAbsences.DisplayEnd.Equals(Scheduler.VisibleRange.End))
                return;

            vmAbsences.Refresh(Scheduler.VisibleRange.Start, Scheduler.VisibleRange.End);
            SetDayStartAndEndTime();
        }

        /// <summary>
        /// Stores an employee dropped as a new absence.
        /// </summary>
        private void DragDropBehavior_AppointmentDropped(object sender, EventArgs e)
        {
            CHumanResourceAbsenceAppointmentVieModel appointment = (CHumanResourceAbsenceAppointmentVieModel)sender;
            SaveToCalendar(appointment, calendar => calendar.SaveAppointment(appointment));
        }

        #endregion
    }
}
