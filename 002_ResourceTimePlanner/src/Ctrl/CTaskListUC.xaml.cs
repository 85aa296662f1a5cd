using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ResourceTimePlanner.Model;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Ctrl
{
    /// <summary>
    /// Interaction logic for CTaskListUC.xaml. Lists the TaskViewModel collection given as
    /// DataContext; the owner loads the list for TaskListStartDate to TaskListEndDate.
    /// </summary>
    public partial class CTaskListUC : UserControl
    {
        public CTaskListUC()
        {
            InitializeComponent();

            // Set per instance, so every list starts at the day it was created.
            TaskListStartDate = DateTime.Today;
            TaskListEndDate = DateTime.Today.AddMonths(1);
        }

        #region DependencyProperties

        public static readonly DependencyProperty TaskListStartDateProperty =
            DependencyProperty.Register("TaskListStartDate", typeof(DateTime), typeof(CTaskListUC), new PropertyMetadata(DateTime.MinValue));

        public DateTime TaskListStartDate
        {
            get { return (DateTime)GetValue(TaskListStartDateProperty); }
            set { SetValue(TaskListStartDateProperty, value); }
        }

        public static readonly DependencyProperty TaskListEndDateProperty =
            DependencyProperty.Register("TaskListEndDate", typeof(DateTime), typeof(CTaskListUC), new PropertyMetadata(DateTime.MinValue));

        public DateTime TaskListEndDate
        {
            get { return (DateTime)GetValue(TaskListEndDateProperty); }
            set { SetValue(TaskListEndDateProperty, value); }
        }

        /// <summary>
        /// Shows the button that makes a hidden task visible again (the hidden tasks list).
        /// </summary>
        public static readonly DependencyProperty ShowActivationProperty =
            DependencyProperty.Register("ShowActivation", typeof(bool), typeof(CTaskListUC), new PropertyMetadata(false));

        public bool ShowActivation
        {
            get { return (bool)GetValue(ShowActivationProperty); }
            set { SetValue(ShowActivationProperty, value); }
        }

        #endregion

        #region Routed Events

        /// <summary>
        /// Raised after a task was made visible again through its button.
        /// </summary>
        public static readonly RoutedEvent ButtonActivationClickEvent =
            EventManager.RegisterRoutedEvent("ButtonActivationClick",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CTaskListUC));

        public event RoutedEventHandler ButtonActivationClick
        {
            add { AddHandler(ButtonActivationClickEvent, value); }
            remove { RemoveHandler(ButtonActivationClickEvent, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reloads the listed task with this id from the database.
        /// </summary>
        public void RefreshTask(long lTaskId)
        {
            IEnumerable<TaskViewModel> liTasks = DataContext as IEnumerable<TaskViewModel>;
            if (liTasks == null)
                return;

            foreach (TaskViewModel vmTask in liTasks.Where(t => t.T_ID == lTaskId))
            {
                vmTask.Refresh();
            }
        }

        /// <summary>
        /// Makes the task visible (saved at once) and takes it off this list.
        /// </summary>
        private void btnActivateTask_Click(object sender, RoutedEventArgs e)
        {
            RadButton btn = sender as RadButton;
            if (btn == null || !(btn.Tag is TaskViewModel))
                return;

            TaskViewModel vmTask = (TaskViewModel)btn.Tag;
            TaskViewGanttViewModel vmGantt = vmTask.ToGanttViewModel(false);
            if (vmGantt == null || !vmGantt.SetVisibility(true))
                return;

            ObservableCollection<TaskViewModel> liTasks = DataContext as ObservableCollection<TaskViewModel>;
            if (liTasks != null)
            {
                liTasks.Remove(vmTask);
            }

            this.RaiseEvent(new RoutedEventArgs(ButtonActivationClickEvent));
        }

        #endregion
    }
}
