/*
 * Shows a window with a busy indicator that runs as soon as the window loads, and centres the
 * window over a RadWindow whenever RadOwner is assigned. Assigning RadOwner stores the owner and
 * at once repositions the dialog from the owner's current bounds, so the owner should already be
 * placed when it is assigned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Windows.Threading;
using ResourceTimePlanner.Dlg;
using ResourceTimePlanner.Properties;

namespace ResourceTimePlanner.Dlg
{
    /// <summary>
    /// Interaktionslogik für WaitProgressDlg.xaml
    /// </summary>
    public partial class WaitProgressDlg : Window
    {
        protected RadWindow m_RadOwner = null;
        public RadWindow RadOwner
        {
            get
            {
                return (RadWindow)m_RadOwner;
            }
            set
            {
                // Repositioning happens only here, at assignment; later moves of the owner are not
                // followed.
                m_RadOwner = value;

                SetRadOwner(m_RadOwner);

            }
        }

        #region DialogBorderDisabled

        public static readonly DependencyProperty IsDialogBorderDisabledProperty = DependencyProperty.RegisterAttached(
            "IsDialogBorderDisabled", typeof(bool), typeof(WaitProgressDlg), new PropertyMetadata(true, DialogBorderDisabledChanged));
        public bool IsDialogBorderDisabled
        {
            get { return (bool)GetValue(IsDialogBorderDisabledProperty); }
            set { SetValue(IsDialogBorderDisabledProperty, value); }
        }
        static void DialogBorderDisabledChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion

        public WaitProgressDlg()
        {
            InitializeComponent();
            this.IsDialogBorderDisabled = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            radBusyIndicator.BusyContent = Properties.Resources.WaitingTitle;
            // A zero delay shows the busy content as soon as IsBusy is set.
            radBusyIndicator.DisplayAfter = new TimeSpan(0, 0, 0);
            radBusyIndicator.IsBusy = true;
        }

        /// <summary>
        /// Centres the dialog on radOwner using the dialog's own Width and Height, so both need
        /// numeric values when this runs; a null radOwner throws at the first property read.
        /// Example: owner Left 100 and Width 800 with dialog Width 300 give Left 100 + (800 − 300)
        /// / 2 = 350.
        /// </summary>
        public void SetRadOwner(RadWindow radOwner)
        {
            double ownerLeft = radOwner.Left;
            double ownerWidth = radOwner.Width;
            double ownerTop = radOwner.Top;
            double ownerHeight = radOwner.Height;

            // Manual placement is needed so the Left and Top set below are kept rather than
            // replaced by automatic placement.
            this.WindowStartupLocation = WindowStartupLocation.Manual;
            this.Left = ownerLeft + (ownerWidth - this.Width) / 2;
            this.Top = ownerTop + (ownerHeight - this.Height) / 2;

        }
    }
}
