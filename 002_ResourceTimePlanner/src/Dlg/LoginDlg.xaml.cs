using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Logging;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Dlg
{
    /// <summary>
    /// Interaction logic for LoginDlg.xaml
    /// </summary>
    public partial class LoginDlg : RadWindow
    {
        #region Properties

        /// <summary>
        /// The user whose password was accepted; null until a login succeeds.
        /// </summary>
        public HumanResourceViewModel LoginUser { get; private set; }

        #endregion

        public LoginDlg()
        {
            InitializeComponent();
            TextBoxLoginUser.Focus();
        }

        #region Events

        /// <summary>
        /// Looks the user up by name and checks the password against the stored checksum. A failed
        /// attempt keeps the dialog open for another try.
        /// </summary>
        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string strUser = TextBoxLoginUser.Text;
                tbl_HumanResources dbUser = App.DBEntities.tbl_HumanResources.FirstOrDefault(hr => hr.HR_Name == strUser);
                HumanResourceViewModel vmUser = (dbUser != null) ? new HumanResourceViewModel(dbUser) : null;

                if (vmUser == null || !vmUser.CheckPass(PasswordBoxLogin.Password))
                {
                    CUserActionDbLogger.LogActionStat(enLogTypes.TypeLoginInvalid, vmUser, strUser);

                    txtblLoginInvalid.Visibility = Visibility.Visible;
                    PasswordBoxLogin.Clear();
                    PasswordBoxLogin.Focus();
                    return;
                }

                CUserActionDbLogger.LogActionStat(enLogTypes.TypeLogin, vmUser, strUser);

                LoginUser = vmUser;
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        #endregion
    }
}
