/*
 * Hosts a read-only Telerik schedule view of a department's shifts. Assigning the Department
 * property copies the scheduler's visible range and a wrapped department into the view model kept
 * in the control's resources. Each navigation instead reloads the CShiftsSchedulerViewModel found
 * in DataContext for the new range and refits the shown hours of the day. Creating and editing
 * appointments are cancelled. The day and week view commands are rebound so that switching view
 * also reorders the date and resource grouping.
 */
using System;
using System.Data.Objects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;
using ResourceTimePlanner.Model;
using System.ComponentModel;

namespace ResourceTimePlanner.Ctrl
{
    public partial class CDepartmentSchedulerUC : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// Setting this property runs DepartmentChanged, which is where the view model receives the
        /// department; setting it to null is ignored there.
        /// </summary>
        public static readonly DependencyProperty DepartmentProperty =
            DependencyProperty.Register(
            "Department",
            typeof(tbl_Departments),
            typeof(CDepartmentSchedulerUC),
            new PropertyMetadata(null, DepartmentChanged));

        public tbl_Departments Department
        {
            get { return (tbl_Departments)GetValue(DepartmentProperty); }
            set { SetValue(DepartmentProperty, value); }
        }

        #endregion

        #region C'tor

        /// <summary>
        /// Does nothing when the department is cleared or when no view model is found under the
        /// resource key.
        /// </summary>
        private static void DepartmentChanged(DependencyObject source,
            DependencyPropertyChangedEventArgs args)
        {
            CDepartmentSchedulerUC uc = ((CDepartmentSchedulerUC)source);

            if (uc.Department == null) return;

            CDepartmentSchedulerViewModel vm = uc.GetViewModel();
                       
            if (vm == null) return;

            // Init! Set the current visisble range to preselect the
            // displayed shifts.
            vm.DisplayStart = uc.Scheduler.VisibleRange.Start;
            vm.DisplayEnd = uc.Scheduler.VisibleRange.End;

            // The visible range is copied first, so the view model already holds it when the
            // department view model is handed over.
            vm.Department =
                new DepartmentViewModel(uc.Department);            

            // A view without appointments gets the larger minimum time ruler extent, 270 instead
            // of 200.
            if (vm.Appointments.Count > 0)
                uc.Scheduler.MinTimeRulerExtent = 200;
            else
                uc.Scheduler.MinTimeRulerExtent = 270;
        }

        /// <summary>
        /// Routes the scheduler's day and week view commands to the handlers below, which rearrange
        /// the grouping as well as switching the view.
        /// </summary>
        public CDepartmentSchedulerUC()
        {
            InitializeComponent();

            CommandBinding cbWeek =
                new CommandBinding(RadScheduleViewCommands.SetWeekViewMode,
                    SetWeekViewMode_Execute);
            CommandBinding cbDay =
                new CommandBinding(RadScheduleViewCommands.SetDayViewMode,
                    SetDayViewMode_Execute);

            Scheduler.CommandBindings.Add(cbWeek);
            Scheduler.CommandBindings.Add(cbDay);
        }

        #endregion

        #region Helper functions

        /// <summary>
        /// Fits the shown hours of the day to the shift appointments of the
        /// CShiftsSchedulerViewModel given as DataContext, as the shift scheduler view does.
        /// </summary>
        public void SetDayStartAndEndTime()
        {
            // Has no effect unless DataContext is a CShiftsSchedulerViewModel.
            CShiftsSchedulerViewModel vmShifts = DataContext as CShiftsSchedulerViewModel;
            if (vmShifts == null)
                return;

            Utils.ACSchedulerUtils.SetDayStartAndEndTime(Scheduler, vmShifts.Appointments);
        }

        /// <summary>
        /// Reads the view model declared in the control's resources, returning null when there is
        /// no entry under that key; callers treat null as nothing to do.
        /// </summary>
        private CDepartmentSchedulerViewModel GetViewModel()
        {
            if (Resources["DepartmentSchedulerViewModel"] == null)
                return null;

            CDepartmentSchedulerViewModel vmScheduler =
                (CDepartmentSchedulerViewModel)Resources["DepartmentSchedulerViewModel"];

            return vmScheduler;
        }

        #endregion

        #region Event handler

        /// <summary>
        /// Works on the CShiftsSchedulerViewModel in DataContext, not on the resource view model
        /// that DepartmentChanged uses.
        /// </summary>
        private void Scheduler_VisibleRangeChanged(object sender, EventArgs e)
        {
            CShiftsSchedulerViewModel vmScheduler = DataContext as CShiftsSchedulerViewModel;
            if (vmScheduler == null || Scheduler.VisibleRange == null) return;

            // Reloads the shifts and capacities of the department for the new visible range after
            // each navigation or view switch, as the shift scheduler view does.
            if (!vmScheduler.DisplayStart.Equals(Scheduler.VisibleRange.Start) || !vmScheduler.DisplayEnd.Equals(Scheduler.VisibleRange.End))
            {
                // The reload happens only when either end of the range differs, so an event with
                // an unchanged range causes no refresh. The hours are refitted afterwards because
                // that step reads the reloaded appointments.
                vmScheduler.Refresh(Scheduler.VisibleRange.Start, Scheduler.VisibleRange.End);
                SetDayStartAndEndTime();
            }

            if (vmScheduler.Appointments.Count > 0)
                Scheduler.MinTimeRulerExtent = 200;
            else
                Scheduler.MinTimeRulerExtent = 270;
        }
        /// <summary>
        /// Cancelling and marking the event handled keeps users from drawing new appointments in
        /// this view.
        /// </summary>
        private void Scheduler_AppointmentCreating(object sender, AppointmentCreatingEventArgs e)
        {
            // Cancel appointment creation
            e.Cancel = true;
            e.Handled = true;
        }
        /// <summary>
        /// Editing is blocked the same way, so existing shifts cannot be changed from this control.
        /// </summary>
        private void Scheduler_AppointmentEditing(object sender, AppointmentEditingEventArgs e)
        {
            // Cancel appointment editing
            e.Cancel = true;
            e.Handled = true;
        }        
        #endregion        

        #region Export&Print

        private void ButtonExport_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Executed whenver a SetDayViewMode is called
        /// </summary>
        private void SetDayViewMode_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            // The command parameter must be a DateTime or the cast throws; the scheduler moves to
            // that date and selects view definition 0.
            DateTime date = (DateTime)e.Parameter;
            Scheduler.CurrentDate = date;
            Scheduler.ActiveViewDefinitionIndex = 0;

            ResourceGroupDescription resourceGroupDescription = null;
            DateGroupDescription dateGroupDescription = null;
            GroupDescriptionCollection groups = Scheduler.GroupDescriptionsSource as GroupDescriptionCollection;

            // Picks out the existing resource and date group descriptions; if there are several of
            // one kind, the last one wins.
            foreach (Telerik.Windows.Controls.GroupDescription gd in groups)
            {
                if (gd is ResourceGroupDescription)
                {
                    resourceGroupDescription = gd as ResourceGroupDescription;
                }
                if (gd is DateGroupDescription)
                {
                    dateGroupDescription = gd as DateGroupDescription;
                }
            }

            // Re-adds the date grouping first and the resource grouping second; any other group
            // descriptions in the collection are dropped.
            groups.Clear();
            groups.Add(dateGroupDescription);
            groups.Add(resourceGroupDescription);
        }

        /// <summary>
        /// Executed whenver a SetWeekViewMode is called
        /// </summary>
        private void SetWeekViewMode_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            // Same steps as the day handler, but selects view definition 1.
            DateTime date = (DateTime)e.Parameter;
            Scheduler.CurrentDate = date;
            Scheduler.ActiveViewDefinitionIndex = 1;

            ResourceGroupDescription resourceGroupDescription = null;
            DateGroupDescription dateGroupDescription = null;
            GroupDescriptionCollection groups = Scheduler.GroupDescriptionsSource as GroupDescriptionCollection;

            foreach (Telerik.Windows.Controls.GroupDescription gd in groups)
            {
                if (gd is ResourceGroupDescription)
                {
                    resourceGroupDescription = gd as ResourceGroupDescription;
                }
                if (gd is DateGroupDescription)
                {
                    dateGroupDescription = gd as DateGroupDescription;
                }
            }

            // The order here is reversed: resource grouping first, then date.
            groups.Clear();
            groups.Add(resourceGroupDescription);
            groups.Add(dateGroupDescription);
        }
    }
}
