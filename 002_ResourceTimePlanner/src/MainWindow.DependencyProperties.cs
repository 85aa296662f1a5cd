/*
 * Declares the WPF dependency properties that hold MainWindow's display state, login state, user
 * permission and appointment colour settings, so that XAML bindings can observe them. Each
 * property except CurrentUserLogin names a static change callback, defined elsewhere in the
 * partial class, that runs when the value changes.
 */
#region Using Directives
using Itenso.TimePeriod;
using ResourceTimePlanner.Model;
using System.ComponentModel;
using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Visibility = System.Windows.Visibility;
#endregion

namespace ResourceTimePlanner
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region Dependency Properties

        /// <summary>
        /// Registered as attached rather than plain, so the value can also be set on other
        /// dependency objects. The callback does not run for the Proposal default, only when a
        /// different value is set.
        /// </summary>
        public static readonly DependencyProperty AppDisplayStateProperty =
            DependencyProperty.RegisterAttached("AppDisplayState", typeof(enDisplayStates), typeof(MainWindow),
                new PropertyMetadata(enDisplayStates.Proposal, OnAppDisplayStateChanged));

        public static readonly DependencyProperty IsValidLoginProperty =
            DependencyProperty.RegisterAttached("IsValidLogin", typeof(bool), typeof(MainWindow),
                new PropertyMetadata(false, OnIsValidLoginChanged));

        /// <summary>
        /// Has no change callback, so setting it only updates bindings and runs no window logic.
        /// </summary>
        public static readonly DependencyProperty CurrentUserLoginProperty =
            DependencyProperty.RegisterAttached("CurrentUserLogin", typeof(HumanResourceViewModel), typeof(MainWindow),
                new PropertyMetadata(null));

        /// <summary>
        /// Plain registration, so, unlike the three above, this value lives only on MainWindow
        /// instances.
        /// </summary>
        public static readonly DependencyProperty IsImportSystemProperty =
            DependencyProperty.Register("IsImportSystem", typeof(bool), typeof(MainWindow),
                new PropertyMetadata(false, OnIsImportSystemChanged));

        /// <summary>
        /// Starts at None until a permission is assigned, which then runs
        /// CurrentUserPermissionChanged.
        /// </summary>
        public static readonly DependencyProperty CurrentUserPermissionProperty =
            DependencyProperty.Register("CurrentUserPermission", typeof(enPermission), typeof(MainWindow),
                new PropertyMetadata(enPermission.None, CurrentUserPermissionChanged));

        /// <summary>
        /// The default is an ARGB hex string for opaque white, and it is stored as a string, not as
        /// a Brush.
        /// </summary>
        public static readonly DependencyProperty HolidayAppointmentsColorProperty =
            DependencyProperty.Register("HolidayAppointmentsColor", typeof(string), typeof(MainWindow),
                new PropertyMetadata("#FFFFFFFF", HolidayAppointmentsColorChanged));

        public static readonly DependencyProperty TrainingAppointmentsColorProperty =
            DependencyProperty.Register("TrainingAppointmentsColor", typeof(string), typeof(MainWindow),
                new PropertyMetadata("#FFFFFFFF", TrainingAppointmentsColorChanged));

        public static readonly DependencyProperty IllnessAppointmentsColorProperty =
            DependencyProperty.Register("IllnessAppointmentsColor", typeof(string), typeof(MainWindow),
                new PropertyMetadata("#FFFFFFFF", IllnessAppointmentsColorChanged));
        #endregion
    }
}
