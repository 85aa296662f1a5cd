using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ResourceTimePlanner.Model;

namespace ResourceTimePlanner.Ctrl
{
    /// <summary>
    /// Interaction logic for CProjectsSummaryUC.xaml. One Gantt row per project
    /// (ProjectSummaryGanttViewModel) for the shown timeline page, filtered by project type and
    /// project responsible.
    /// </summary>
    public partial class CProjectsSummaryUC : UserControl
    {
        public CProjectsSummaryUC()
        {
            InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// Shows the given project rows, or, without rows, queries the projects of the shown
        /// timeline page. Display state, login and import flag are the main window's.
        /// </summary>
        public void RefreshView(ObservableCollection<ProjectSummaryGanttViewModel> oliProjects = null)
        {
            MainWindow wndMain = Window.GetWindow(this) as MainWindow;
            if (wndMain == null)
                return;

            bool bCalculatedOnly = checkBoxShowCalculatedOnly.IsChecked.GetValueOrDefault();

            CGanttChartAsynchDataQuery gqSummary = new CGanttChartAsynchDataQuery(ganttChartTaskListView, wndMain.AppDisplayState);
            gqSummary.FilterStart = ganttChartTaskListView.TimelinePageStart;
            gqSummary.FilterEnd = ganttChartTaskListView.TimelinePageFinish;
            gqSummary.CurrentLogin = wndMain.CurrentUserLogin;
            gqSummary.IsImportSystem = wndMain.IsImportSystem;
            gqSummary.ShowProjectLeadersInSummary = Properties.Settings.Default.ShowProjectLeadersInSummaryGantt;

            if (oliProjects == null)
            {
                oliProjects = gqSummary.GetProjectSummaryModels(bCalculatedOnly);
            }

            gqSummary.RefreshProjectOverview(FilterProjects(oliProjects), bCalculatedOnly);
        }

        /// <summary>
        /// A changed project may move into or out of the shown page, so the whole summary is
        /// queried again.
        /// </summary>
        public void RefreshProject(long lProjectId)
        {
            RefreshView();
        }

        /// <summary>
        /// Keeps the projects that match the selected project type and responsible; no selection
        /// or the dummy "all" entry lets every project through.
        /// </summary>
        private ObservableCollection<ProjectSummaryGanttViewModel> FilterProjects(ObservableCollection<ProjectSummaryGanttViewModel> oliProjects)
        {
            ProjectFiltersViewModel vmFilter = cbxProjectFilters.SelectedItem as ProjectFiltersViewModel;
            HumanResourceViewModel vmResponsible = cbxProjectResponsibleHr.SelectedItem as HumanResourceViewModel;

            return new ObservableCollection<ProjectSummaryGanttViewModel>(oliProjects.Where(p =>
                (vmFilter == null || vmFilter.IsDummyRecord || p.Entity.P_ProjectType_ID == vmFilter.Entity.PTF_ID)
                && (vmResponsible == null || vmResponsible.IsDummyRecord || p.Entity.P_FK_ResponsibleHR_ID == vmResponsible.Entity.HR_ID)));
        }

        #endregion

        #region Events

        private void cbxProjectFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshView();
        }

        private void checkBoxShowCalculatedOnly_Click(object sender, RoutedEventArgs e)
        {
            RefreshView();
        }

        #endregion
    }
}
