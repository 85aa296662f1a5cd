/*
 * Starts the program and holds its shared state. Main sets the culture, opens the trace log,
 * builds the main window, protects config sections, checks the licence and then runs the WPF
 * message loop. One static entity context, DBEntities, serves the rest of the program and is
 * replaced through ResetContext. TestDbConnection and InstallDatabase build their own short-lived
 * contexts with a short connect timeout instead. InstallDatabase recreates the schema and seeds an
 * admin user, an admin group, their mapping and default colour settings, while smaller helpers
 * apply the Telerik theme, update the status bar and open web links.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.IO;
using ResourceTimePlanner.Utils;
using LicenseXmlHandler;
using ResourceTimePlanner.Model;
using System.Windows.Markup;
using Telerik.Windows.Controls;
using Utils;

namespace ResourceTimePlanner
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {

        #region Fields

        /// <summary>
        /// Shared entity context used by static helpers such as IsImportSystem; null until
        /// ResetContext succeeds, and replaced as a whole each time ResetContext runs.
        /// </summary>
        public static NorlaRixResourceTimePlannerEntities DBEntities = null;
        /// <summary>
        /// Set in Main before Run and passed to Run, so it is the same window as
        /// Application.Current.MainWindow.
        /// </summary>
        public static MainWindow MainWindowRef = null;
        /// <summary>
        /// Created in Main and flushed and closed in Main's finally block, after Run returns or
        /// fails.
        /// </summary>
        public static Logging.CTraceLogFileListener s_TraceListener = null;
        /// <summary>
        /// ValidateLicense sets its FileName before each Validate call.
        /// </summary>
        public static License s_AppLicense = new License();
        public static Boolean s_bAppInvalidLicense = false;
        /// <summary>
        /// Two-letter language of the current thread's culture, filled in by SetAppCulture; e.g.
        /// culture "de-DE" gives "de".
        /// </summary>
        public static String s_ApplicationLanguage = String.Empty;

        #endregion //Fields

        #region Properties

        /// <summary>
        /// Holds the first command-line argument when one is given; Main ignores any further
        /// arguments.
        /// </summary>
        public string StartupLoadingFile { get; set; }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Reading returns Telerik's global application theme. Setting it stores the global theme,
        /// then binds StyleManager.ThemeProperty two-way to this property on every logical child of
        /// the main window and on every FrameworkElement below each child, so later theme changes
        /// reach controls that already exist.
        /// </summary>
        public Telerik.Windows.Controls.Theme ApplicationTheme
        {
            get { return Telerik.Windows.Controls.StyleManager.ApplicationTheme; }
            set
            {
                Telerik.Windows.Controls.StyleManager.ApplicationTheme = value;
                // One binding object is shared by all targets and points back at this property on
                // the App instance.
                Binding binding = new Binding("ApplicationTheme");
                binding.Source = this;
                binding.Mode = BindingMode.TwoWay;

                // MainWindow must already be set; Main assigns it before Run, so calls made during
                // Run find the window.
                var children = LogicalTreeHelper.GetChildren(this.MainWindow as FrameworkElement);

                foreach (var child in children)
                {
                    var element = child as FrameworkElement;

                    if (element != null)
                    {
                        // Collects the element's FrameworkElement descendants; the child itself is
                        // bound separately below.
                        var innerChildren = element.ChildrenOfType<FrameworkElement>();

                        if (innerChildren != null
                            && innerChildren.Count() > 0)
                        {
                            var stackTabs = innerChildren.ToList();
                            stackTabs.ForEach(
                                (ch) =>
                                {
                                    ch.SetBinding(Telerik.Windows.Controls.StyleManager.ThemeProperty, binding);
                                });
                        }

                        element.SetBinding(Telerik.Windows.Controls.StyleManager.ThemeProperty, binding);
                    }
                }
            }
        }

        /// <summary>
        /// Starts a new process from the application's assembly before shutting this one down, so
        /// both run briefly side by side; the current process's arguments are not passed on.
        /// </summary>
        public void RestartApplication()
        {
            System.Diagnostics.Process.Start(Application.ResourceAssembly.Location);
            Application.Current.Shutdown();
        }

        void Application_Exit(object sender, ExitEventArgs e)
        {
            Shutdown();
        }

        /// <summary>
        /// Applies the theme named in settings, opens the shared entity context and shows the
        /// splash image. A failure in any step is only traced, and the steps after it in the block
        /// are skipped.
        /// </summary>
        void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                ApplicationTheme = ResourceTimePlanner.Utils.ACResourceUtils.GetThemeForName(ResourceTimePlanner.Properties.Settings.Default.CurrentTheme);

                ResetContext();

                SplashScreen spScr = new SplashScreen(
                    new Uri("/img/Splash Scrren Template.png", UriKind.Relative).ToString());
                // The splash closes itself once the application has loaded and stays topmost until
                // then.
                spScr.Show(true, true);
            }
            catch (Exception x)
            {
                Trace.TraceError(x.ToString());
            }
        }

        /// <summary>
        /// Reads the connection string named NorlaRixResourceTimePlannerEntities from the config
        /// file. If that entry is missing, the lookup throws outside the try block of the overload
        /// below, so the caller sees the exception.
        /// </summary>
        public static void ResetContext()
        {
            ResetContext(System.Configuration.ConfigurationManager.ConnectionStrings["NorlaRixResourceTimePlannerEntities"].ConnectionString);
        }

        /// <summary>
        /// Replaces DBEntities with a new context for the given entity connection string and
        /// applies the lazy-loading setting. If the constructor throws, the old context stays in
        /// DBEntities and the error is only traced.
        /// </summary>
        public static void ResetContext(string strDataSourceString)
        {
            try
            {
                DBEntities = new NorlaRixResourceTimePlannerEntities(strDataSourceString);
                DBEntities.ContextOptions.LazyLoadingEnabled = ResourceTimePlanner.Properties.Settings.Default.LazyLoadingEnabled;
            }
            catch (Exception x)
            {
                Trace.TraceError(x.ToString());
            }
        }

        /// <summary>
        /// Convenience overload that discards the error text and the existence flag and uses the
        /// default 5-second timeout.
        /// </summary>
        public static Boolean TestDbConnection(String strConString)
        {
            String strErr;
            Boolean bDbExists = false;
            Boolean bRet = false;
            bRet = TestDbConnection(strConString, out strErr, out bDbExists);

            return bRet;
        }

        /// <summary>
        /// Returns true only when the database exists and a query against tbl_Project succeeds. A
        /// missing database gives false, with strErrMsg null and bDbExists false. Any exception
        /// gives false, with strErrMsg set to its message. DBEntities is left untouched.
        /// </summary>
        public static Boolean TestDbConnection(String strConString, out String strErrMsg, out Boolean bDbExists, Int32 iTimeOut = 5)
        {
            Boolean bRet = false;
            strErrMsg = null;
            bDbExists = false;
            try
            {
                // The entity connection string wraps a SQL Server provider string. The provider
                // part is unpacked, its ConnectTimeout is set to iTimeOut seconds (default 5) and
                // it is packed back, so a server that cannot be reached fails quickly.
                var entityCon = new System.Data.EntityClient.EntityConnectionStringBuilder(strConString);
                var sqlCon = new System.Data.SqlClient.SqlConnectionStringBuilder(entityCon.ProviderConnectionString);
                sqlCon.ConnectTimeout = iTimeOut;
                entityCon.ProviderConnectionString = sqlCon.ConnectionString;

                NorlaRixResourceTimePlannerEntities dbEntities =
                    new NorlaRixResourceTimePlannerEntities(entityCon.ConnectionString);
                if (dbEntities.DatabaseExists())
                {
                    bDbExists = true;
                    // Count and First run real queries, so a database that exists but has no
                    // matching tbl_Project table throws here, and the test reports false.
                    if (dbEntities.tbl_Project.Count() > 0)
                    {
                        var prj = dbEntities.tbl_Project.First();
                    }
                    bRet = true;
                }
            }
            catch (Exception x)
            {
                Trace.TraceError(x.ToString());
                strErrMsg = x.Message;
                return false;
            }

            return bRet;
        }

        /// <summary>
        /// Convenience overload that discards the error text and the existence flag and uses the
        /// default timeout.
        /// </summary>
        public static Boolean InstallDatabase(String strConString, CDefaultAppData data)
        {
            String strErr;
            Boolean bDbExists = false;
            Boolean bRet = false;
            bRet = InstallDatabase(strConString, data, out strErr, out bDbExists);

            return bRet;
        }

        /// <summary>
        /// Creates a fresh database and seeds it through InstallDefaultData. An existing database
        /// at the same connection is first deleted with all its data, and bDbExists then reports
        /// true, meaning it existed before the call. The result is the seeding result; an exception
        /// gives false with strErrMsg set.
        /// </summary>
        public static Boolean InstallDatabase(String strConString, CDefaultAppData data, out String strErrMsg, out Boolean bDbExists, Int32 iTimeOut = 5)
        {
            Boolean bRet = false;
            strErrMsg = null;
            bDbExists = false;
            try
            {
                var entityCon = new System.Data.EntityClient.EntityConnectionStringBuilder(strConString);
                var sqlCon = new System.Data.SqlClient.SqlConnectionStringBuilder(entityCon.ProviderConnectionString);
                sqlCon.ConnectTimeout = iTimeOut;
                entityCon.ProviderConnectionString = sqlCon.ConnectionString;

                NorlaRixResourceTimePlannerEntities dbEntities =
                    new NorlaRixResourceTimePlannerEntities(entityCon.ConnectionString);
                if (dbEntities.DatabaseExists())
                {
                    // Deleting before creating leaves an empty schema that matches the current
                    // model, which the First lookups in InstallDefaultData rely on.
                    dbEntities.DeleteDatabase();
                    dbEntities.CreateDatabase();
                    bRet = InstallDefaultData(dbEntities, data);
                    bDbExists = true;
                }
                else
                {
                    dbEntities.CreateDatabase();
                    bRet = InstallDefaultData(dbEntities, data);
                }
            }
            catch (Exception x)
            {
                Trace.TraceError(x.ToString());
                strErrMsg = x.Message;
                return false;
            }

            return bRet;
        }

        /// <summary>
        /// Seeds one admin user, one admin group, the mapping between them and one settings row,
        /// saving in three steps. Any exception is traced and gives false, but rows saved by an
        /// earlier SaveChanges call stay in the database.
        /// </summary>
        public static Boolean InstallDefaultData(NorlaRixResourceTimePlannerEntities dbEntities, CDefaultAppData data)
        {
            try
            {
                tbl_HumanResources defaultAdmin = dbEntities.CreateObject<tbl_HumanResources>();
                defaultAdmin.HR_Name = data.DefaultAdminName;
                // The shortcut is the first two characters of the name. A name shorter than two
                // characters throws here, before anything is saved, and the method returns false.
                defaultAdmin.HR_ShortCut = defaultAdmin.HR_Name.Substring(0, 2);
                defaultAdmin.HR_Number = String.Empty;
                var crrPassToken = data.DefaultAdminPwd;
                // Only the PasswordSum value derived by CPassCrypt is stored in HR_Password; the
                // token itself is not assigned to the entity.
                var pwdSum = new CPassCrypt(crrPassToken);
                defaultAdmin.HR_Password = pwdSum.PasswordSum;
                defaultAdmin.HR_Color = "#000000";
                dbEntities.AddTotbl_HumanResources(defaultAdmin);

                tbl_UserGroups defaultAdminGroup = dbEntities.CreateObject<tbl_UserGroups>();
                defaultAdminGroup.UG_Name = data.DefaultAdminGroupName;
                defaultAdminGroup.UG_PermissionState = 1;
                defaultAdminGroup.UG_CanAddShifts = true;
                defaultAdminGroup.UG_CanAddDepartments = true;
                defaultAdminGroup.UG_CanAddMachines = true;
                defaultAdminGroup.UG_CanAddHumangRes = true;
                defaultAdminGroup.UG_CanSetFinished = true;
                defaultAdminGroup.UG_CanAssignRes = true;
                defaultAdminGroup.UG_CanAddArticles = true;
                defaultAdminGroup.UG_CanChangeSettings = true;
                defaultAdminGroup.UG_CanChangeSettings = true;
                defaultAdminGroup.UG_IsProjectLeader = true;
                dbEntities.AddTotbl_UserGroups(defaultAdminGroup);
                // This save must come before the mapping is built, because the First queries below
                // read from the database and would not see unsaved rows.
                dbEntities.SaveChanges();

                tbl_UserMapping relationAdminComposition = dbEntities.CreateObject<tbl_UserMapping>();
                // On a freshly created database, the first rows are the admin and the group just
                // saved. On a database that already holds rows, First may return other records.
                relationAdminComposition.tbl_HumanResources = dbEntities.tbl_HumanResources.First();
                relationAdminComposition.tbl_UserGroups = dbEntities.tbl_UserGroups.First();
                dbEntities.AddTotbl_UserMapping(relationAdminComposition);
                dbEntities.SaveChanges();

                tbl_AppSettings appSettings = dbEntities.CreateObject<tbl_AppSettings>();
                appSettings.AS_HolidayAppointmentsColor = data.DefaultHolidayAppointmentsColor;
                appSettings.AS_IllnessAppointmentColor = data.DefaultIllnessAppointmentColor;
                appSettings.AS_TraningAppointmentColor = data.DefaultTraningAppointmentColor;
                appSettings.AS_RestColor = data.DefaultRestColor;
                dbEntities.AddTotbl_AppSettings(appSettings);
                dbEntities.SaveChanges();

                return true;
            }
            catch (Exception x)
            {
                Trace.TraceError(x.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds the config path by appending ".config" to the executing assembly's path, e.g.
        /// "Planner.exe" gives "Planner.exe.config". It then passes four named sections to
        /// AppConfigUtils.ProtectConfig.
        /// </summary>
        public static void ProtectConfiguration()
        {
            string strCurrentAssembly =
                System.Reflection.Assembly.GetExecutingAssembly().Location;
            string strConfigPath = strCurrentAssembly + ".config";
            AppConfigUtils.ProtectConfig(strConfigPath, "userSettings");
            AppConfigUtils.ProtectConfig(strConfigPath, "applicationSettings");
            AppConfigUtils.ProtectConfig(strConfigPath, "configSections");
            AppConfigUtils.ProtectConfig(strConfigPath, "connectionStrings");
        }

        /// <summary>
        /// Mirror of ProtectConfiguration: same path rule and the same four sections, passed to
        /// UnprotectConfig.
        /// </summary>
        public static void UnprotectConfiguration()
        {
            string strCurrentAssembly =
                System.Reflection.Assembly.GetExecutingAssembly().Location;
            string strConfigPath = strCurrentAssembly + ".config";
            AppConfigUtils.UnprotectConfig(strConfigPath, "userSettings");
            AppConfigUtils.UnprotectConfig(strConfigPath, "applicationSettings");
            AppConfigUtils.UnprotectConfig(strConfigPath, "configSections");
            AppConfigUtils.UnprotectConfig(strConfigPath, "connectionStrings");
        }

        /// <summary>
        /// Returns true when any project or any human resource carries an import reference; the
        /// human-resource query runs only if no project has one. It uses the shared DBEntities, so
        /// ResetContext must have run. If DBEntities is null or a query fails, the error is traced
        /// and false is returned.
        /// </summary>
        public static bool IsImportSystem()
        {
            bool bRet = false;
            try
            {
                if (App.DBEntities.tbl_Project.Any(p => p.P_FK_Import_ID != null))
                {
                    bRet = true;
                }
                else if (App.DBEntities.tbl_HumanResources.Any(hr => hr.HR_FK_Import_ID != null))
                {
                    bRet = true;
                }
                return bRet;
            }
            catch (Exception x)
            {
                Trace.TraceError(x.ToString());
                return false;
            }
        }

        public static string GetUserDataPath()
        {
            return SystemUtils.GetUserDataPath("ResourceTimePlanner");
        }

        /// <summary>
        /// Builds the licence file path from settings, validates it through s_AppLicense and
        /// returns the result. When validation fails, it also tries to open a page for ordering a
        /// licence.
        /// </summary>
        public static Boolean ValidateLicense()
        {
            string sLicenseFilePath = string.Empty;
            // A configured folder is joined with the file name, e.g. folder "D:\Lic" and file
            // "rtp.lic" give "D:\Lic\rtp.lic". With no folder set, the directory of the executing
            // assembly is used instead.
            if (!string.IsNullOrEmpty(ResourceTimePlanner.Properties.Settings.Default.RTPLicenseFilePath))
                sLicenseFilePath = ResourceTimePlanner.Properties.Settings.Default.RTPLicenseFilePath + Path.DirectorySeparatorChar + ResourceTimePlanner.Properties.Settings.Default.RTPLicenseFile;
            else
                sLicenseFilePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + ResourceTimePlanner.Properties.Settings.Default.RTPLicenseFile;

            s_AppLicense.FileName = sLicenseFilePath;

            if (!s_AppLicense.Validate())
            {
                s_bAppInvalidLicense = false;

                try
                {
                    // The order link from resources wins. The licence's own URL is used only when
                    // the resource link is empty and that URL is an absolute http or https
                    // address. If neither yields a usable target, Process.Start throws and the
                    // catch below only traces it.
                    string licenseOrderUrl = ResourceTimePlanner.Properties.Resources.LicenseOrderLink;
                    if (string.IsNullOrEmpty(licenseOrderUrl)
                        && IsWebUrl(s_AppLicense.LicenseRestrictedAddUrl))
                    {
                        licenseOrderUrl = s_AppLicense.LicenseRestrictedAddUrl;
                    }
                    System.Diagnostics.Process.Start(licenseOrderUrl);
                }
                catch (Exception x)
                {
                    System.Diagnostics.Trace.TraceError(x.ToString());
                }
                // Main ignores this result; the main window checks the licence again when it
                // loads (EnsureValidLicense) and closes without a valid one.
                return false;
            }
            s_bAppInvalidLicense = true;

            return true;
        }

        /// <summary>
        /// True only for a non-empty absolute URI with the http or https scheme; an ftp address or
        /// a relative path gives false.
        /// </summary>
        private static bool IsWebUrl(string strUrl)
        {
            Uri uri;
            return !string.IsNullOrEmpty(strUrl)
                && Uri.TryCreate(strUrl, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Custom entry point that creates and configures the App by hand, in a set order. The
        /// culture is set before InitializeComponent and the window are created, so resources load
        /// under it. Configuration sections are protected and the licence is checked before Run
        /// starts the message loop.
        /// </summary>
        [System.STAThreadAttribute()]
        private static void Main(string[] args)
        {
            try
            {
                ResourceTimePlanner.App app = new ResourceTimePlanner.App();
                App.SetAppCulture();

                App.s_TraceListener = ResourceTimePlanner.Logging.CTraceLogFileListener.AddFileTraceListener(ResourceTimePlanner.Properties.Settings.Default.RTPLogFileName, ResourceTimePlanner.Properties.Settings.Default.RTPLogName, ResourceTimePlanner.Properties.Settings.Default.RTPAppDataDirectory);

                app.InitializeComponent();
                App.MainWindowRef = new ResourceTimePlanner.MainWindow();
                // The one main window of the program: App.xaml has no StartupUri, Run shows this
                // window, and closing it ends the program.
                app.MainWindow = ResourceTimePlanner.App.MainWindowRef;
                // Only args[0] is kept.
                if (args.Count() > 0)
                    app.StartupLoadingFile = args[0];

                // protect configuration file sections
                ProtectConfiguration();

                ResourceTimePlanner.App.ValidateLicense();

                app.Run(App.MainWindowRef);
            }
            catch (Exception x)
            {
                // An InvalidOperationException whose message equals the
                // TelerikDockStackPanelException resource text ends the program without being
                // traced; every other exception is traced. The finally block runs in both cases.
                bool bIsStackTabLayoutException = false;

                if (x is InvalidOperationException)
                {
                    if (x.Message.Equals(ResourceTimePlanner.Properties.Resources.TelerikDockStackPanelException))
                        bIsStackTabLayoutException = true;
                }

                if (bIsStackTabLayoutException)
                    return;

                Trace.TraceError(x.ToString());
            }
            finally
            {
                // The listener is null if Main failed before it was created.
                if (ResourceTimePlanner.App.s_TraceListener != null)
                {
                    ResourceTimePlanner.App.s_TraceListener.Flush();
                    ResourceTimePlanner.App.s_TraceListener.Close();
                }
            }
        }

        /// <summary>
        /// Shows a message in the main window's status bar. It treats the last item as the text
        /// item and the one before it as the progress item. Fewer than two items, a main window of
        /// another type, or a last item that is not a StatusBarItem each give false and change
        /// nothing.
        /// </summary>
        public static Boolean UpdateMainStatus(String strMessage)
        {
            if (Application.Current.MainWindow == null)
                return false;

            var mwFormRef = Application.Current.MainWindow as MainWindow;
            if (mwFormRef == null)
                return false;

            if (mwFormRef.statBarBottom.Items.Count == 0
                || mwFormRef.statBarBottom.Items.Count == 1)
                return false;

            var progState = mwFormRef.statBarBottom.Items[(mwFormRef.statBarBottom.Items.Count - 1)] as StatusBarItem;
            var progBar = mwFormRef.statBarBottom.Items[(mwFormRef.statBarBottom.Items.Count - 2)] as StatusBarItem;

            if (progState != null)
            {
                // The progress item is made visible only when it is a StatusBarItem that is not
                // yet visible.
                if (progBar != null && progBar.Visibility != Visibility.Visible)
                {
                    progBar.Visibility = Visibility.Visible;
                }

                progState.Visibility = Visibility.Visible;
                progState.Content = strMessage;

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Sets both the culture and the UI culture of the calling thread only, falling back to the
        /// UICulture setting when no name is given, and records the two-letter language. When it
        /// returns, it returns true; an unknown culture name makes CreateSpecificCulture throw
        /// instead.
        /// </summary>
        public static Boolean SetAppCulture(String strCulture=null)
        {
            if (String.IsNullOrEmpty(strCulture))
                strCulture = ResourceTimePlanner.Properties.Settings.Default.UICulture;
            var cul =
                System.Globalization.CultureInfo.CreateSpecificCulture(strCulture);
            if (cul != null)
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = cul;
                System.Threading.Thread.CurrentThread.CurrentUICulture = cul;
            }
            
            s_ApplicationLanguage = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
            return true;
        }

        /// <summary>
        /// Opens the licence order link from resources; a failure to start it is ignored without
        /// tracing.
        /// </summary>
        public static void VisitLicenseOrderLink()
        {
            try
            {
                System.Diagnostics.Process.Start(ResourceTimePlanner.Properties.Resources.LicenseOrderLink);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the developer contact URL from resources; a failure to start it is ignored without
        /// tracing.
        /// </summary>
        public static void VisitDeveloperLink()
        {
            try
            {
                System.Diagnostics.Process.Start(ResourceTimePlanner.Properties.Resources.ContactDeveloperUrl);
            }
            catch (Exception)
            {
            }
        }

        #endregion //Methods
    }
}
