using System;
using System.Windows;
using System.Windows.Controls;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Utils;

namespace ResourceTimePlanner.Ctrl
{
    /// <summary>
    /// Interaction logic for CEmployeesAbsenceScheduler.xaml. Shows the absences (holiday,
    /// training, illness) of the CEmployeesAbsenceSchedulerVM given as DataContext; the three
    /// colours are read by CAbsenceAppointmentsBrushConverter.
    /// </summary>
    public partial class CEmployeesAbsenceScheduler : UserControl
    {
        public CEmployeesAbsenceScheduler()
        {
            InitializeComponent();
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

        #endregion
    }
}
