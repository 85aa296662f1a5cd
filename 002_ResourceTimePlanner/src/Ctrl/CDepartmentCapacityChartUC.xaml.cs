/*
 * Shows department capacity as a Telerik RadChart in one of two modes, chosen by DisplayMode when
 * RefreshCapacityChart runs. Planned mode binds a statistics collection to three declarative
 * series mappings (total, planned and worked hours per department code). Mapping mode builds data
 * series by hand: one availability bar series plus one forecast series per department. Both paths
 * take the period from the date pickers, then from StartDate/EndDate, and otherwise use one year
 * either side of now. Each path binds the result to the department list, stores it in the chart's
 * Tag and sets DataLoaded. The Loaded event fills the pickers and loads data if nothing is loaded
 * yet, and the checkbox handlers add or remove chart filter descriptors to hide departments.
 */
namespace ResourceTimePlanner.Ctrl
{
    using ResourceTimePlanner.Model;
    using ResourceTimePlanner.Properties;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using Telerik.Windows.Controls.Charting;
    using Telerik.Windows.Controls.Navigation;
    using Telerik.Windows.Data;

    /// <summary>
    /// Interaktionslogik für CDepartmentCapacityChartUC.xaml
    /// </summary>
    public partial class CDepartmentCapacityChartUC : UserControl
    {
         
        #region DataDependency region

        /// <summary>
        /// Changing StartDate starts no reload. The value is read by the next refresh when the
        /// start picker is empty, and it fills that picker in UserControl_Loaded.
        /// </summary>
        public static readonly DependencyProperty StartDateProperty = DependencyProperty.RegisterAttached("StartDate", typeof(DateTime?), typeof(CDepartmentCapacityChartUC), new PropertyMetadata(OnStartDateChanged));
        public DateTime? StartDate
        {
            get { return (DateTime?)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        static void OnStartDateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Read the same way as StartDate: it is the fallback for an empty end picker and fills
        /// that picker when the control loads.
        /// </summary>
        public static readonly DependencyProperty EndDateProperty = DependencyProperty.RegisterAttached("EndDate", typeof(DateTime?), typeof(CDepartmentCapacityChartUC), new PropertyMetadata(OnEndDateChanged));
        public DateTime? EndDate
        {
            get { return (DateTime?)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        static void OnEndDateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion DataDependency region

        #region DisplayMode DependencyProperty region

        /// <summary>
        /// Selects the refresh path. ModeCapacityPlanned uses bound series mappings, and every
        /// other value takes the hand-built mapping chart.
        /// </summary>
        public enum enDisplayMode
        { ModeCapacityPlanned = 0, ModeCapacityMapping = 1 }

        /// <summary>
        /// Only RefreshCapacityChart and the uncheck handler read this. Setting it does not rebuild
        /// the chart until the next refresh.
        /// </summary>
        public static readonly DependencyProperty DisplayModeProperty = DependencyProperty.RegisterAttached("DisplayMode", typeof(enDisplayMode?), typeof(CDepartmentCapacityChartUC), new PropertyMetadata(OnDisplayModeChanged));
        public enDisplayMode DisplayMode
        {
            get { return (enDisplayMode)GetValue(DisplayModeProperty); }
            set { SetValue(DisplayModeProperty, value); }
        }

        static void OnDisplayModeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion DisplayMode DependencyProperty region

        #region AppDisplayState DependencyProperty region

        /// <summary>
        /// Defaults to enDisplayStates.Proposal and is passed unchanged to the data loaders of both
        /// modes.
        /// </summary>
        public static readonly DependencyProperty AppDisplayStateProperty = DependencyProperty.RegisterAttached("AppDisplayState", typeof(enDisplayStates), typeof(CDepartmentCapacityChartUC), new PropertyMetadata(enDisplayStates.Proposal, OnAppDisplayStateChanged));
        public enDisplayStates AppDisplayState
        {
            get { return (enDisplayStates)GetValue(AppDisplayStateProperty); }
            set { SetValue(AppDisplayStateProperty, value); }
        }

        static void OnAppDisplayStateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Set true only after an AddStatistics overload succeeds. The planned path resets it to
        /// false on failure, while a failure in the forecast AddStatistics leaves it as it was.
        /// UserControl_Loaded checks it to skip loading when a caller already refreshed.
        /// </summary>
        public bool DataLoaded { get; set; }

        public CDepartmentCapacityChartUC()
        {
            this.InitializeComponent();

            this.DataLoaded = false;
            // Planned mode is the default until a caller sets another mode.
            this.DisplayMode = enDisplayMode.ModeCapacityPlanned;
        }

        /// <summary>
        /// Any mode other than ModeCapacityPlanned falls through to the mapping chart.
        /// </summary>
        public bool RefreshCapacityChart()
        {
            if (DisplayMode.Equals(enDisplayMode.ModeCapacityPlanned))
            {
                return RefreshChartPlanned();
            }
            return RefreshChartMapping();
        }

        #region Load chart for planned human resource statistics

        /// <summary>
        /// Configures the chart before loading, so the series mappings exist when AddStatistics
        /// assigns the ItemsSource. The return value of ConfigurePlannedChart is ignored, and data
        /// is loaded even if configuration failed.
        /// </summary>
        protected bool RefreshChartPlanned()
        {
            try
            {
                ConfigurePlannedChart();

                //get period from dates
                DateTime dtFrom = DateTime.Now.AddYears(-1);
                // Fallback window: with the current time T, the period runs from T minus one year
                // to T plus one year.
                DateTime dtTo = DateTime.Now.AddYears(1);

                // Each end is chosen on its own: picker first, then the property, then the
                // fallback. For example, an empty start picker with StartDate set and a filled end
                // picker gives StartDate up to the picker's date. No check orders the two ends.
                if (radDatePickerScopeStart.SelectedValue.HasValue)
                {
                    dtFrom = radDatePickerScopeStart.SelectedValue.Value;
                }
                else if (this.StartDate.HasValue)
                {
                    dtFrom = this.StartDate.Value;
                }
                if (radDatePickerScopeEnd.SelectedValue.HasValue)
                {
                    dtTo = radDatePickerScopeEnd.SelectedValue.Value;
                }
                else if (this.EndDate.HasValue)
                {
                    dtTo = this.EndDate.Value;
                }

                // Builds the calendar collection for the period and display state and asks it for
                // per-department statistics. The result's element type selects the planned
                // AddStatistics overload.
                CDepartmenCalendarCollection liCals = new CDepartmenCalendarCollection(dtFrom, dtTo, this.AppDisplayState, true, false);
                ObservableCollection<CDepartmentStatisticsDataModel> liDeps = liCals.GetDepartmentsStatistics(true);

                return AddStatistics(liDeps);
            }
            catch (Exception ex)
            {
                // Any exception is only traced. DataLoaded goes false, so the next Loaded event
                // tries again.
                Trace.TraceError(ex.ToString());
                this.DataLoaded = false;
                return false;
            }
        }

        /// <summary>
        /// Configure a chart to present the statistics
        /// </summary>
        /// <returns></returns>
        public bool ConfigurePlannedChart()
        {
            try
            {
                // Clears old mappings and detaches the data first; otherwise a second refresh
                // would append three more mappings to the existing ones.
                this.RadChartCapacity.SeriesMappings.Clear();
                RadChartCapacity.ItemsSource = null;
                GC.Collect();
                // Mapping mode hides this filter box, so it is shown again here.
                this.grbxChartFilters.Visibility = Visibility.Visible;

                this.RadChartCapacity.DefaultView.ChartArea.NoDataString = Properties.Resources.DepStatChartNoDataSeries;

                //Create 3DBar series definition
                Bar3DSeriesDefinition defintion = new Bar3DSeriesDefinition();
                //add style for staff representation
                defintion.ItemStyle = (Style)FindResource("custom3DStyle");
                // FindResource throws if the style key is missing. The catch below then returns
                // false.
                RadChartCapacity.DefaultSeriesDefinition = defintion;

                //set chart title
                this.RadChartCapacity.DefaultView.ChartTitle.Content = Properties.Resources.DepStatChartHeader;
                this.RadChartCapacity.DefaultView.ChartLegend.Header = Properties.Resources.DepStatChartLedgend;
                this.RadChartCapacity.DefaultView.ChartArea.AxisX.Title = Properties.Resources.DepStatChartDepartmentsLabel;
                // "#XCAT" shows the category text under each bar, and "#VAL" shows the plain axis
                // value.
                this.RadChartCapacity.DefaultView.ChartArea.AxisX.DefaultLabelFormat = "#XCAT";
                this.RadChartCapacity.DefaultView.ChartArea.AxisY.Title = Properties.Resources.DepStatChartHoursLabel;
                this.RadChartCapacity.DefaultView.ChartArea.AxisY.DefaultLabelFormat = "#VAL";

                //series mapping - Availability
                SeriesMapping AvailabilityMapping = new SeriesMapping();
                // Each mapping sets its own bar definition instead of the 3D default assigned
                // above.
                AvailabilityMapping.SeriesDefinition = new BarSeriesDefinition();
                // "#Y" prints the bar's value followed by the short hours label, e.g. 120 and then
                // that label.
                AvailabilityMapping.SeriesDefinition.ItemLabelFormat = "#Y " + Properties.Resources.DepStatChartHoursShortLabel;

                ItemMapping itemMapping3 = new ItemMapping();
                itemMapping3.DataPointMember = DataPointMember.YValue;
                // Field names are resolved on each item of the bound collection, so they have to
                // match property names of the statistics model.
                itemMapping3.FieldName = "CapacityTotalHours";

                AvailabilityMapping.ItemMappings.Add(itemMapping3);

                itemMapping3 = new ItemMapping();
                itemMapping3.DataPointMember = DataPointMember.LegendLabel;
                // Legend label and x category both use DepartmentCode. The three series therefore
                // share one category per department and stand side by side there.
                itemMapping3.FieldName = "DepartmentCode";

                AvailabilityMapping.ItemMappings.Add(itemMapping3);

                itemMapping3 = new ItemMapping();
                itemMapping3.DataPointMember = DataPointMember.XCategory;
                itemMapping3.FieldName = "DepartmentCode";

                AvailabilityMapping.ItemMappings.Add(itemMapping3);

                AvailabilityMapping.LegendLabel = Properties.Resources.DepStatChartAvailability;

                // Mappings are added as availability, planned, worked, and this order is the bar
                // order inside each category.
                this.RadChartCapacity.SeriesMappings.Add(AvailabilityMapping);

                //series mapping - Planned
                SeriesMapping PlannedMapping = new SeriesMapping();
                PlannedMapping.SeriesDefinition = new BarSeriesDefinition();
                PlannedMapping.SeriesDefinition.ItemLabelFormat = "#Y " + Properties.Resources.DepStatChartHoursShortLabel;

                itemMapping3 = new ItemMapping();
                itemMapping3.DataPointMember = DataPointMember.YValue;
                // Planned hours come from CapacityPlannedHours of the same items.
                itemMapping3.FieldName = "CapacityPlannedHours";

                PlannedMapping.ItemMappings.Add(itemMapping3);

                itemMapping3 = new ItemMapping();
                itemMapping3.DataPointMember = DataPointMember.LegendLabel;
                itemMapping3.FieldName = "DepartmentCode";

                PlannedMapping.ItemMappings.Add(itemMapping3);

                itemMapping3 = new ItemMapping();
                itemMapping3.DataPointMember = DataPointMember.XCategory;
                itemMapping3.FieldName = "DepartmentCode";

                PlannedMapping.ItemMappings.Add(itemMapping3);

                PlannedMapping.LegendLabel = Properties.Resources.DepStatChartPlanned;

                this.RadChartCapacity.SeriesMappings.Add(PlannedMapping);

                //series mapping - Worked
                SeriesMapping WorkedMapping = new SeriesMapping();
                WorkedMapping.SeriesDefinition = new BarSeriesDefinition();
                WorkedMapping.SeriesDefinition.ItemLabelFormat = "#Y " + Properties.Resources.DepStatChartHoursShortLabel;

                itemMapping3 = new ItemMapping();
                itemMapping3.DataPointMember = DataPointMember.YValue;
                // Worked hours come from CapacityWorkedHours.
                itemMapping3.FieldName = "CapacityWorkedHours";

                WorkedMapping.ItemMappings.Add(itemMapping3);

                itemMapping3 = new ItemMapping();
                itemMapping3.DataPointMember = DataPointMember.LegendLabel;
                itemMapping3.FieldName = "DepartmentCode";

                WorkedMapping.ItemMappings.Add(itemMapping3);

                itemMapping3 = new ItemMapping();
                itemMapping3.DataPointMember = DataPointMember.XCategory;
                itemMapping3.FieldName ="DepartmentCode";

                WorkedMapping.ItemMappings.Add(itemMapping3);

                WorkedMapping.LegendLabel = Properties.Resources.DepStatWorkedHours;

                this.RadChartCapacity.SeriesMappings.Add(WorkedMapping);

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                this.DataLoaded = false;
                return false;
            }
        }

        /// <summary>
        /// Add statistics to planned chart
        /// </summary>
        /// <param name="liStats">liat of department statistics</param>
        /// <returns>true id sucessfull</returns>
        public bool AddStatistics(ObservableCollection<CDepartmentStatisticsDataModel> liStats)
        {
            try
            {
                // A null collection leaves the chart as ConfigurePlannedChart cleared it and
                // reports failure.
                if (liStats == null)
                {
                    this.DataLoaded = false;
                    return false;
                }
                // The same collection feeds the chart, the department list and the Tag. In mapping
                // mode the uncheck handler reads the Tag back, but only as a forecast collection.
                RadChartCapacity.ItemsSource = liStats;
                DepartmentsBox.ItemsSource = liStats;
                RadChartCapacity.Tag = liStats;
                this.DataLoaded = true;
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                this.DataLoaded = false;
                return false;
            }
        }

        #endregion Load chart for planned human resource statistics

        #region Load chart for department capacity mapping

        protected bool RefreshChartMapping()
        {
            try
            {
                // Clears the mappings, items and series from a previous refresh. Its return value
                // is ignored.
                ConfigureMappingChart();

                //get period from dates
                DateTime dtFrom = DateTime.Now.AddYears(-1);
                DateTime dtTo = DateTime.Now.AddYears(1);

                if (radDatePickerScopeStart.SelectedValue.HasValue)
                {
                    dtFrom = radDatePickerScopeStart.SelectedValue.Value;
                }
                else if (this.StartDate.HasValue)
                {
                    dtFrom = this.StartDate.Value;
                }
                if (radDatePickerScopeEnd.SelectedValue.HasValue)
                {
                    dtTo = radDatePickerScopeEnd.SelectedValue.Value;
                }
                else if (this.EndDate.HasValue)
                {
                    dtTo = this.EndDate.Value;
                }

                // The forecast loader gets the same period and display state. Its element type
                // selects the forecast AddStatistics overload.
                ObservableCollection<DepartmentStatisticsForecastDataModel> liDeps = DepartmentStatisticsForecastDataModel.GetDepartmentsStatisticsForecast(dtFrom, dtTo, AppDisplayState);

                return AddStatistics(liDeps);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                this.DataLoaded = false;
                return false;
            }
        }

        /// <summary>
        /// Configure a chart to present the mapping statistics
        /// </summary>
        /// <returns></returns>
        public bool ConfigureMappingChart()
        {
            try
            {
                // The mapping mode hides the department filter box. The planned configuration
                // shows it again when the mode is switched back later.
                this.grbxChartFilters.Visibility = Visibility.Hidden;
                // Titles and axis formats match the planned chart, so both modes look the same
                // apart from their series.
                this.RadChartCapacity.DefaultView.ChartArea.NoDataString = Properties.Resources.DepStatChartNoDataSeries;

                //set chart title
                this.RadChartCapacity.DefaultView.ChartTitle.Content = Properties.Resources.DepStatChartHeader;
                this.RadChartCapacity.DefaultView.ChartLegend.Header = Properties.Resources.DepStatChartLedgend;
                this.RadChartCapacity.DefaultView.ChartArea.AxisX.Title = Properties.Resources.DepStatChartDepartmentsLabel;
                this.RadChartCapacity.DefaultView.ChartArea.AxisX.DefaultLabelFormat = "#XCAT";
                this.RadChartCapacity.DefaultView.ChartArea.AxisY.Title = Properties.Resources.DepStatChartHoursLabel;
                this.RadChartCapacity.DefaultView.ChartArea.AxisY.DefaultLabelFormat = "#VAL";

                // All three clears are needed: mappings and ItemsSource can remain from planned
                // mode, and DataSeries can remain from an earlier mapping refresh.
                this.RadChartCapacity.SeriesMappings.Clear();
                RadChartCapacity.ItemsSource = null;
                this.RadChartCapacity.DefaultView.ChartArea.DataSeries.Clear(); 

                return true;
            }
            catch (Exception )
            {
                // Exceptions here are swallowed without tracing, and DataLoaded is not touched.
                return false;
            }
        }

        /// <summary>
        /// Add capacity forecast to mapping chart
        /// </summary>
        /// <param name="liDeps">list of departments with capacity forecasts</param>
        /// <returns>true if successfull</returns>
        public bool AddStatistics(ObservableCollection<DepartmentStatisticsForecastDataModel> liDeps)
        {
            try
            {
                // Builds one availability bar series holding one point per shown department, plus
                // one forecast series per department. Nothing is added to the chart until the loop
                // has finished.
                DataSeries serCapacity = new DataSeries();

                BarSeriesDefinition barD = new BarSeriesDefinition();
                barD.ShowItemLabels = true;
                barD.ShowItemToolTips = true;
                // Selection and hover are turned off, and the series stays out of the legend.
                barD.InteractivitySettings.SelectionMode = ChartSelectionMode.None;
                barD.InteractivitySettings.HoverScope = InteractivityScope.None;
                barD.InteractivitySettings.SelectionScope = InteractivityScope.Item;
                barD.LegendDisplayMode = LegendDisplayMode.None;
                // Points with value zero get no label.
                barD.LabelSettings.ShowZeroValueLabels = false;

                serCapacity.Definition = barD;
                serCapacity.LegendLabel = Properties.Resources.DepStatChartAvailability;
                
                List<DataSeries> liSerForecast = new List<DataSeries>();
                
                // xCat counts only the departments that are shown. For example, A shown, B
                // skipped, C shown puts A at 0 and C at 1, so the positions stay contiguous.
                int xCat = 0;
                foreach (DepartmentStatisticsForecastDataModel dep in liDeps)
                {
                    // A department is skipped only when it has no forecast entries and zero total
                    // hours. One with forecasts but zero total still gets a zero-height
                    // availability bar with no label.
                    if (dep.CapacityPlannedForecastHours.Count == 0 && dep.CapacityTotalHours == 0)
                    {
                        continue;
                    }

                    // The tooltip gives name and hours, and the label gives the hours. The
                    // category is the department code, as in planned mode.
                    DataPoint dpThis = new DataPoint(xCat, dep.CapacityTotalHours);
                    dpThis.Tooltip = dep.DepartmentName + " " + dep.CapacityTotalHours + " " + Properties.Resources.DepStatChartHoursShortLabel;
                    dpThis.LegendLabel = Properties.Resources.DepStatChartAvailability + " " + dep.DepartmentCode;
                    dpThis.Label = dep.CapacityTotalHours + " " + Properties.Resources.DepStatChartHoursShortLabel;
                    dpThis.XCategory = dep.DepartmentCode;
                    serCapacity.Add(dpThis);

                    // The forecast series for this department has points only at this department's
                    // xCat.
                    DataSeries serForecast = new DataSeries();

                    StackedBarSeriesDefinition sbsd = new StackedBarSeriesDefinition();
                    sbsd.ShowItemLabels = false;
                    sbsd.ShowItemToolTips = true;
                    sbsd.InteractivitySettings.SelectionMode = ChartSelectionMode.None;
                    sbsd.InteractivitySettings.HoverScope = InteractivityScope.None;
                    sbsd.InteractivitySettings.SelectionScope = InteractivityScope.Series;
                    sbsd.LegendDisplayMode = LegendDisplayMode.None;
                    sbsd.LabelSettings.ShowZeroValueLabels = false;

                    serForecast.Definition = sbsd;
                    serForecast.LegendLabel = Properties.Resources.DepStatForecast + " " + dep.DepartmentCode;

                    // The points carry running totals. Forecasts {P1: 10, P2: 0, P3: 5} give
                    // points with Y 10 and 15; P2 is dropped.
                    double cumulatedHoursForecast = 0;
                    List<DataPoint> forecastPointsForDepartment = new List<DataPoint>();

                    foreach (KeyValuePair<string,float> kvRow in dep.CapacityPlannedForecastHours)
                    {
                        // Only entries exactly equal to zero are dropped. Negative values still
                        // change the running total.
                        if (kvRow.Value.Equals(0))
                        {
                            continue;
                        }
                        cumulatedHoursForecast += kvRow.Value;
                        DataPoint forecastPoint = new DataPoint(xCat, cumulatedHoursForecast);
                        forecastPoint.XCategory = dep.DepartmentCode;
                        // The tooltip shows the single entry's own value, not the running total.
                        forecastPoint.Tooltip = kvRow.Key + " " + kvRow.Value.ToString() + Properties.Resources.DepStatChartHoursShortLabel;
                        forecastPoint.Label = string.Empty;
                        forecastPointsForDepartment.Add(forecastPoint);

                    }

                    //add forecast items to serie
                    foreach (var item in forecastPointsForDepartment.OrderByDescending(dp => dp.YValue))
                    {
                        // Added in descending order of running total. In the example the point at
                        // 15 comes before the point at 10.
                        serForecast.Add(item);
                    }

                    // With every entry zero, the series stays empty and gets no total label.
                    if (serForecast.Count > 0)
                    {
                        // After the descending order, the last point is the smallest running total
                        // (10 in the example). It carries the department's full total, here 15
                        // followed by the hours label.
                        serForecast.Last().Label = cumulatedHoursForecast.ToString() + " " + Properties.Resources.DepStatChartHoursShortLabel;
                    }

                    // ColorConverter throws on a string it cannot parse. The catch then returns
                    // false, and the chart keeps no new series because series are added only after
                    // the loop.
                    if (!string.IsNullOrEmpty(dep.DepartmentColor))
                    {
                        Color dfrom = (Color)ColorConverter.ConvertFromString(dep.DepartmentColor);

                        // White leaves the series with its default appearance.
                        if (!dfrom.Equals(Colors.White))
                        {
                            SolidColorBrush sBrush = new SolidColorBrush(dfrom);
                            // The fill is a 90-degree gradient from transparent to the department
                            // colour, and the outline is the solid colour.
                            serForecast.Definition.Appearance.Fill = new LinearGradientBrush(Colors.Transparent, dfrom, 90);
                            serForecast.Definition.Appearance.Stroke = sBrush;
                        }
                    }
                    // The series is kept even when it is empty, so forecast series stay one-to-one
                    // with the shown departments.
                    liSerForecast.Add(serForecast);
                    xCat++;
                }
             
                // The availability series goes in first, then the forecast series in department
                // order.
                this.RadChartCapacity.DefaultView.ChartArea.DataSeries.Add(serCapacity);
                foreach (DataSeries serFore in liSerForecast)
                {
                    this.RadChartCapacity.DefaultView.ChartArea.DataSeries.Add(serFore);
                }

                // The Tag keeps the forecast collection for the uncheck handler's mapping branch.
                DepartmentsBox.ItemsSource = liDeps;
                RadChartCapacity.Tag = liDeps;
                this.DataLoaded = true;

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        #endregion Load chart for department capacity mapping
        /// <summary>
        /// After all elements are loaded, fill chart with data if not already loaded. (Done if user himself does not initialise loading)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Pickers are filled from the properties only when empty, so dates the user picked
            // survive later loads. A null property leaves the picker empty, and the refresh falls
            // back to the one-year window.
            if (radDatePickerScopeStart.SelectedValue == null)
            {
                radDatePickerScopeStart.SelectedDate = this.StartDate;
                radDatePickerScopeStart.SelectedValue = this.StartDate;
            }

            if (radDatePickerScopeEnd.SelectedValue == null)
            {
                radDatePickerScopeEnd.SelectedDate = this.EndDate;
                radDatePickerScopeEnd.SelectedValue = this.EndDate;
            }

            // Loaded can fire each time the control enters the tree. Data is loaded only while no
            // load has succeeded.
            if (!this.DataLoaded)
            {
                this.RefreshCapacityChart();
            }
        }

        private void radDatePickerScopeStart_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!radDatePickerScopeStart.SelectedDate.HasValue)
            {
                return;
            }
        }

        private void radDatePickerScopeEnd_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!radDatePickerScopeEnd.SelectedDate.HasValue)
            {
                return;
            }
        }
        /// <summary>
        /// Clears the extensions of the chart area
        /// </summary>
        /// <param name="sender"></param> <param name="e"></param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Chart area extensions are removed on unload. DataLoaded is left unchanged, so a
            // later Loaded event does not reload the data.
            this.RadChartCapacity.DefaultView.ChartArea.Extensions.Clear();
        }

        /// <summary>
        /// Refresh data for capacity representation in chart known the current filters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZoomRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Refreshes with the current pickers and DisplayMode. FilterDescriptors are not
            // cleared by either configure method, so hidden departments stay hidden.
            this.RefreshCapacityChart();
        }

        /// <summary>
        /// Add Department to chart filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxDepartment_Checked(object sender, RoutedEventArgs e)
        {
            // Events whose original source is not a CheckBox are ignored.
            if (!(e.OriginalSource is CheckBox))
            {
                return;
            }
            CheckBox currentCheckBox = e.OriginalSource as CheckBox;

            // Matches are gathered first and removed afterwards, because removing from
            // FilterDescriptors while enumerating it would break the enumeration.
            Queue<ChartFilterDescriptor> liToRemove = new Queue<ChartFilterDescriptor>();
            
            if (currentCheckBox.Content == null)
            {
                return;
            }
            foreach (ChartFilterDescriptor cd in this.RadChartCapacity.FilterDescriptors)
            {
                // Removes every descriptor whose value equals the checkbox content, in either
                // mode, including duplicates left by repeated unchecks.
                if (cd.Value.Equals(currentCheckBox.Content))
                {
                    liToRemove.Enqueue(cd);
                }
            }
            foreach (ChartFilterDescriptor cd in liToRemove)
            {
                this.RadChartCapacity.FilterDescriptors.Remove(cd);
            }
        }

        /// <summary>
        /// Remove department from chart filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxDepartment_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!(e.OriginalSource is CheckBox))
            {
                return;
            }
            CheckBox currentCheckBox = e.OriginalSource as CheckBox;

            if (currentCheckBox.Content == null)
            {
                return;
            }
            // The text form is used only to look up the department in mapping mode.
            string strDep = currentCheckBox.Content.ToString();
            if (DisplayMode.Equals(enDisplayMode.ModeCapacityPlanned))
            {
                // Hides items whose DepartmentName equals the checkbox content. Each uncheck adds
                // another descriptor, and checking the box again removes them all.
                this.RadChartCapacity.FilterDescriptors.Add(
                    new ChartFilterDescriptor("DepartmentName", typeof(string), FilterOperator.IsNotEqualTo, currentCheckBox.Content));
            }
            else
            {
                // Continues only when the Tag holds the forecast collection stored by the mapping
                // path; otherwise nothing is filtered.
                ObservableCollection<DepartmentStatisticsForecastDataModel> liOld = this.RadChartCapacity.Tag as ObservableCollection<DepartmentStatisticsForecastDataModel>;
                if (liOld==null)
                {
                    return;
                }
                IEnumerable<DepartmentStatisticsForecastDataModel> liOldSub = liOld.Where(d => d.DepartmentName.Equals(strDep));
                // A name not found in the stored list adds no filter.
                if (liOldSub.Count() == 0)
                {
                    return;
                }

                // The descriptor compares the x category, which the forecast path fills from
                // DepartmentCode, with the checkbox content.
                this.RadChartCapacity.FilterDescriptors.Add(
                    new ChartFilterDescriptor("#XCAT", typeof(string), FilterOperator.IsNotEqualTo, currentCheckBox.Content));
            }
        }
    }
}
