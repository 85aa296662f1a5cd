/*
 * Shows one employee's appointments in a Telerik RadScheduleView as a read-only schedule. The
 * constructor binds the day and week view-mode commands to handlers that switch the active view
 * definition and reorder the date and resource grouping. Setting HumanResource pushes the visible
 * range and a wrapped employee into the CEmployeeSchedulerViewModel kept in the control's
 * resources. Visible-range changes instead refresh the CShiftsSchedulerViewModel taken from
 * DataContext and refit the shown hours. Both paths choose the minimum time ruler extent from
 * whether appointments exist, and appointment editing and creation are refused.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using ResourceTimePlanner.Model;


namespace ResourceTimePlanner.Ctrl
{
    /// <summary>
    /// Interaction logic for CEmployeeSchedulerUC.xaml
    /// </summary>
    public partial class CEmployeeSchedulerUC : UserControl
    {
        public CEmployeeSchedulerUC()
        {
            InitializeComponent();

            // The bindings go on the Scheduler itself, where its view-mode commands are raised, so
            // these handlers can regroup after switching views.
            CommandBinding cmdBindSetWeekView = new CommandBinding(RadScheduleViewCommands.SetWeekViewMode, SetWeekViewMode_Execute);
            CommandBinding cmdBindSetDayView = new CommandBinding(RadScheduleViewCommands.SetDayViewMode, SetDayViewMode_Execute);

            this.Scheduler.CommandBindings.Add(cmdBindSetWeekView);
            this.Scheduler.CommandBindings.Add(cmdBindSetDayView);
        }

        #region Properties
        public tbl_HumanResources HumanResource
        {
            get { return (tbl_HumanResources)GetValue(HumanResourceProperty); }
            set { SetValue(HumanResourceProperty, value); }
        } //HumanResource

        public static readonly DependencyProperty HumanResourceProperty =
            DependencyProperty.Register("HumanResource", typeof(tbl_HumanResources), typeof(CEmployeeSchedulerUC), new PropertyMetadata(null, new PropertyChangedCallback(HumanResourcePropertyChanged)));

        //value changed
        private static void HumanResourcePropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            CEmployeeSchedulerUC v = (CEmployeeSchedulerUC)source;
            // Setting the property to null returns here, so the view model keeps the previous
            // employee.
            if (v.HumanResource == null) return;

            CEmployeeSchedulerViewModel viewModel = v.GetViewModel();
            if (viewModel == null) return;

            // The range the Scheduler currently shows is copied in before the new employee is
            // assigned.
            viewModel.DisplayStart = v.Scheduler.VisibleRange.Start;
            viewModel.DisplayEnd = v.Scheduler.VisibleRange.End;

            viewModel.HumanResource = new HumanResourceViewModel(v.HumanResource);
            // Appointments are read after the assignment: any appointment gives an extent of 200,
            // none gives 270.
            if (viewModel.Appointments.Count > 0)
            {
                v.Scheduler.MinTimeRulerExtent = 200;
            }
            else
            {
                v.Scheduler.MinTimeRulerExtent = 270;
            }
        } //HumanResourcePropertyChanged
        #endregion //Properties

        #region Events
        private void Scheduler_VisibleRangeChanged(object sender, EventArgs e)
        {
            CShiftsSchedulerViewModel viewModel = DataContext as CShiftsSchedulerViewModel;
            // VisibleRange can be null before the Scheduler has a view, and the handler then does
            // nothing.
            if (viewModel == null || Scheduler.VisibleRange == null) return;

            // The shifts and department capacities are reloaded for every new range, as the shift
            // scheduler view does, including when the employee has no appointments.
            if (!viewModel.DisplayStart.Equals(Scheduler.VisibleRange.Start) || !viewModel.DisplayEnd.Equals(Scheduler.VisibleRange.End))
            {
                viewModel.Refresh(Scheduler.VisibleRange.Start, Scheduler.VisibleRange.End);
                // The shown hours are refit after the refresh so they follow the newly loaded
                // shift appointments.
                SetDayStartAndEndTime();
            }

            // Unlike the property callback, this reads the appointments of the shift view model in
            // DataContext.
            if (viewModel.Appointments.Count > 0)
            {
                Scheduler.MinTimeRulerExtent = 200;
            }
            else
            {
                Scheduler.MinTimeRulerExtent = 270;
            }
        } //Scheduler_VisibleRangeChanged

        private void ButtonExport_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Scheduler_AppointmentEditing(object sender, AppointmentEditingEventArgs e)
        {
            // Cancel refuses the edit and Handled stops further handlers, which keeps existing
            // appointments unchanged.
            e.Cancel = true;
            e.Handled = true;
        }

        private void Scheduler_AppointmentCreating(object sender, AppointmentCreatingEventArgs e)
        {
            // New appointments are refused the same way.
            e.Cancel = true;
            e.Handled = true;
        }
        #endregion //Events

        #region Helpers
        /// <summary>
        /// Fits the shown hours of the day to the shift appointments of the
        /// CShiftsSchedulerViewModel given as DataContext, as the shift scheduler view does.
        /// </summary>
        public void SetDayStartAndEndTime()
        {
            CShiftsSchedulerViewModel vmShifts = DataContext as CShiftsSchedulerViewModel;
            // Without a CShiftsSchedulerViewModel as DataContext, the shown hours stay as they
            // are.
            if (vmShifts == null)
                return;

            Utils.ACSchedulerUtils.SetDayStartAndEndTime(Scheduler, vmShifts.Appointments);
        }

        private CEmployeeSchedulerViewModel GetViewModel()
        {
            // A missing resource key yields null so the callback can stop, while a resource of
            // another type makes the cast throw.
            if (Resources["EmployeeSchedulerViewModel"] == null) return null;
            CEmployeeSchedulerViewModel viewModel = (CEmployeeSchedulerViewModel)Resources["EmployeeSchedulerViewModel"];
            return viewModel;
        }
        #endregion //Helpers

        #region Commands

        /// <summary>
        /// Executes the SetDayView command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void SetDayViewMode_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            // The command parameter must be a DateTime, or the cast throws.
            DateTime currentDate = (DateTime)e.Parameter;
            this.Scheduler.CurrentDate = currentDate;
            // Index 0 selects the Scheduler's first view definition, which serves as the day view.
            this.Scheduler.ActiveViewDefinitionIndex = 0;

            // GROUPING
            ResourceGroupDescription resGroup = null;
            DateGroupDescription dateGroup = null;
            GroupDescriptionCollection groups = this.Scheduler.GroupDescriptionsSource as GroupDescriptionCollection;
            foreach (GroupDescription group in groups)
            {
                if (group is ResourceGroupDescription)
                {
                    resGroup = group as ResourceGroupDescription;
                }
                if (group is DateGroupDescription)
                {
                    dateGroup = group as DateGroupDescription;
                }
            }
            // The collection is rebuilt with the date grouping outermost and the resource grouping
            // inside it, the reverse of the week order.
            groups.Clear();
            groups.Add(dateGroup);
            groups.Add(resGroup);
        } //SetDayViewMode_Execute

        /// <summary>
        /// Executes the SetWeekView command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void SetWeekViewMode_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            DateTime currentDate = (DateTime)e.Parameter;
            this.Scheduler.CurrentDate = currentDate;
            // Index 1 selects the second view definition, which serves as the week view.
            this.Scheduler.ActiveViewDefinitionIndex = 1;

            // GROUPING
            ResourceGroupDescription resGroup = null;
            DateGroupDescription dateGroup = null;
            GroupDescriptionCollection groups = this.Scheduler.GroupDescriptionsSource as GroupDescriptionCollection;
            foreach (GroupDescription group in groups)
            {
                if (group is ResourceGroupDescription)
                {
                    resGroup = group as ResourceGroupDescription;
                }
                if (group is DateGroupDescription)
                {
                    dateGroup = group as DateGroupDescription;
                }
            }
            groups.Clear();
            // The resource grouping is outermost here, so each resource's week is grouped under
            // it.
            groups.Add(resGroup);
            groups.Add(dateGroup);
        } //SetWeekViewMode_Execute

        #endregion //Commands
    }
}
