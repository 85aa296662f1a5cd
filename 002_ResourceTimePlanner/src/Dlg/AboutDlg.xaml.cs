/*
 * Shows the about window with this assembly's version and the developer company text, and opens
 * the developer or licence order page from its context menu through App.
 */
using System.Reflection;
using System.Windows;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Dlg
{
    /// <summary>
    /// Interaction logic for AboutDlg.xaml
    /// </summary>
    public partial class AboutDlg : RadWindow
    {
        public AboutDlg()
        {
            InitializeComponent();

            // The version is read from the assembly that contains this dialog.
            txtblVersion.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            txtblCompany.Text = Properties.Resources.ContactDeveloperCompany;
        }

        #region Events

        private void ctxmnVisitHomepage_Click(object sender, RoutedEventArgs e)
        {
            App.VisitDeveloperLink();
        }

        private void ctxmnVisitWebshop_Click(object sender, RoutedEventArgs e)
        {
            App.VisitLicenseOrderLink();
        }

        #endregion
    }
}
