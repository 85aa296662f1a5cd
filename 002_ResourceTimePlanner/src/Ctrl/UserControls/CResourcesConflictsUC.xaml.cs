/*
 * Lets the user pick a date range for resource conflicts and asks the view model in DataContext to
 * reload for that range. The Start and End dependency properties hold the committed range and push
 * each change into the two date pickers. The pickers' LostFocus handlers check what was typed and
 * either commit it or restore the last committed date. The Refresh command then turns the
 * committed range into whole days and passes it to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ResourceTimePlanner.Model;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Ctrl.UserControls
{
    /// <summary>
    /// Interaction logic for CResourcesConflictsUC.xaml
    /// </summary>
    public partial class CResourcesConflictsUC : UserControl
    {
        public DateTime Start
        {
            get { return (DateTime)GetValue(StartProperty); }
            set { SetValue(StartProperty, value); }
        }

        /// <summary>
        /// The default is evaluated once, when the type's static fields are initialised, so every
        /// instance shares that same start moment rather than its own creation time.
        /// </summary>
        public static readonly DependencyProperty StartProperty = DependencyProperty.Register("Start", typeof(DateTime), typeof(CResourcesConflictsUC), new PropertyMetadata(DateTime.Now, StartChanged));
        private static void StartChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            CResourcesConflictsUC ctrl = (CResourcesConflictsUC)source;
            ctrl.radDatePickerScopeStart.SelectedDate = ctrl.Start;
        }

        public DateTime End
        {
            get { return (DateTime)GetValue(EndProperty); }
            set { SetValue(EndProperty, value); }
        }

        /// <summary>
        /// Like Start, this default is fixed when the type is initialised and lies one month after
        /// that moment.
        /// </summary>
        public static readonly DependencyProperty EndProperty = DependencyProperty.Register("End", typeof(DateTime), typeof(CResourcesConflictsUC), new PropertyMetadata(DateTime.Now.AddMonths(1), EndChanged));
        private static void EndChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            CResourcesConflictsUC ctrl = (CResourcesConflictsUC)source;
            ctrl.radDatePickerScopeEnd.SelectedDate = ctrl.End;
        }

        public bool IsNavigationHeaderVisible
        {
            get { return (bool)GetValue(IsNavigationHeaderVisibleProperty); }
            set { SetValue(IsNavigationHeaderVisibleProperty, value); }
        }

        /// <summary>
        /// Defaults to true; the callback maps false to Collapsed, so a hidden header takes no
        /// layout space.
        /// </summary>
        public static readonly DependencyProperty IsNavigationHeaderVisibleProperty = DependencyProperty.Register("IsNavigationHeaderVisible", typeof(bool), typeof(CResourcesConflictsUC), new PropertyMetadata(true, IsNavigationHeaderVisibleChanged));
        private static void IsNavigationHeaderVisibleChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            CResourcesConflictsUC ctrl = (CResourcesConflictsUC)source;
            bool isVisible= (bool)args.NewValue;
            if (isVisible)
            {
                ctrl.NavigationHeader.Visibility = Visibility.Visible;
            }
            else
            {
                ctrl.NavigationHeader.Visibility = Visibility.Collapsed;
            }

        }

        public CResourcesConflictsUC()
        {
            InitializeComponent();
            // Property-changed callbacks do not run for default values, so the pickers are filled
            // here directly.
            this.radDatePickerScopeStart.SelectedDate = this.Start;
            this.radDatePickerScopeEnd.SelectedDate = this.End;
            CommandBinding refreshCommandBinding = new CommandBinding(NavigationCommands.Refresh, Refresh_Execute);
            CommandBindings.Add(refreshCommandBinding);
        }

        void Refresh_Execute(object sender, ExecutedRoutedEventArgs e)
        {
            this.Refresh();
        }

        private void radDatePickerScopeStart_LostFocus(object sender, RoutedEventArgs e)
        {
            // The typed date is rejected when the picker is empty, shows its error tooltip, or
            // lies after the end date. In that case the picker and its text go back to the
            // committed Start before it is assigned again below.
            if (this.radDatePickerScopeStart.SelectedDate == null || this.radDatePickerScopeStart.TooltipContent.Equals(this.radDatePickerScopeStart.ErrorTooltipContent)
               || this.radDatePickerScopeEnd.SelectedDate < this.radDatePickerScopeStart.SelectedDate.Value)
            {
                this.radDatePickerScopeStart.SelectedDate = this.Start;
                this.radDatePickerScopeStart.DateTimeText = this.radDatePickerScopeStart.SelectedDate.Value.ToShortDateString();
            }
            this.Start = this.radDatePickerScopeStart.SelectedDate.Value;
        }

        private void radDatePickerScopeEnd_LostFocus(object sender, RoutedEventArgs e)
        {
            // Mirrors the start handler: an empty or invalid end, or one earlier than the start
            // date, goes back to the committed End.
            if (this.radDatePickerScopeEnd.SelectedDate == null || this.radDatePickerScopeEnd.TooltipContent.Equals(this.radDatePickerScopeEnd.ErrorTooltipContent)
               || this.radDatePickerScopeEnd.SelectedDate < this.radDatePickerScopeStart.SelectedDate.Value)
            {
                this.radDatePickerScopeEnd.SelectedDate = this.End;
                this.radDatePickerScopeEnd.DateTimeText = this.radDatePickerScopeEnd.SelectedDate.Value.ToShortDateString();
            }
            this.End = this.radDatePickerScopeEnd.SelectedDate.Value;
        }

        private void Refresh()
        {
            // Nothing is reloaded while either picker is empty or showing its error state.
            if (this.radDatePickerScopeStart.TooltipContent.Equals(this.radDatePickerScopeStart.ErrorTooltipContent)
                || this.radDatePickerScopeStart.SelectedDate == null
                || this.radDatePickerScopeEnd.TooltipContent.Equals(this.radDatePickerScopeEnd.ErrorTooltipContent)
                || this.radDatePickerScopeEnd.SelectedDate == null)
                return;
            ACResourcesConflictsContainerVMBase viewModel = GetViewModel();
            // Times are dropped and one day is added to the end, which makes the end exclusive:
            // Start 3 March 14:30 and End 5 March 09:00 become 3 March 00:00 to 6 March 00:00.
            DateTime sTime = new DateTime(this.Start.Year, this.Start.Month, this.Start.Day);
            DateTime eTime = new DateTime(this.End.Year, this.End.Month, this.End.Day).AddDays(1);
            if (viewModel != null)
                viewModel.Refresh(sTime, eTime);
        }

        private ACResourcesConflictsContainerVMBase GetViewModel()
        {
            // A null DataContext skips the refresh; any other DataContext must be an
            // ACResourcesConflictsContainerVMBase, because the direct cast throws otherwise.
            if (this.DataContext == null) return null;
            ACResourcesConflictsContainerVMBase viewModel = (ACResourcesConflictsContainerVMBase)this.DataContext;
            return viewModel;
        }
    }
}
