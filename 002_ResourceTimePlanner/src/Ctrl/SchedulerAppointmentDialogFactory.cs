/*
 * Supplies the window in which the schedule view shows its appointment dialogs. Every dialog type
 * gets the same non-resizable window, with a SchedulerDialog as its content and the requesting
 * schedule view attached. The window also takes that view's Telerik theme.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.ScheduleView;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls.Input;
using Telerik.Windows.Data;

namespace ResourceTimePlanner.Ctrl
{
    public class SchedulerAppointmentDialogFactory : ISchedulerDialogHostFactory
    {
        #region ISchedulerDialogHostFactory Members
        ISchedulerDialogHost ISchedulerDialogHostFactory.CreateNew(ScheduleViewBase scheduleView, DialogType dialogType)
        {
            // The dialogType argument is not examined. The window can't be resized, and because
            // CanClose is false the user can't simply close it.
            SchedulerWindow window = new SchedulerWindow()
            {
                ResizeMode = System.Windows.ResizeMode.NoResize,
                CanClose = false,
                Content = new SchedulerDialog(),
                ScheduleView = scheduleView
            };

            // Copies the theme of the schedule view onto the new window, which is not part of the
            // view's visual tree.
            Telerik.Windows.Controls.StyleManager.SetThemeFromParent(window, scheduleView);
            return window;
        }
        #endregion
    }
}
