/*
 * Displays each department's available and planned hours per day over a date range in a Telerik
 * RadChart, with check boxes that show or hide each department's series. RefreshCapacityChart
 * fills the two scope date pickers with defaults and picks which series to show from the radio
 * buttons. It then calls GetDaysChartView, which resets the chart through ConfigureChart, reads
 * the range back from the pickers, loads the statistics from the model and passes them to
 * AddStatistics to build the series. The date pickers hold the range between these steps, and
 * DataLoaded records whether the last load worked, so the Loaded event does not load twice. The
 * check box handlers find series again by their legend labels, so those labels must keep the
 * format set in AddStatistics.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ResourceTimePlanner.Ctrl 
{
    /// <summary>
    /// Interaction logic for CDepartmentTimeCapacityChartUC.xaml
    /// </summary>
    public partial class CDepartmentTimeCapacityChartUC : UserControl
    {
        #region Public Dependency Properties

        /// <summary>
        /// Used as the fallback start of the range only while the start picker is empty;
        /// RefreshCapacityChart drops its time of day before using it.
        /// </summary>
        public DateTime? StartDateCT
        {
            get { return (DateTime?)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        /// <summary>
        /// Used as the end of the range only while the end picker is empty, and then it takes
        /// precedence over the default of start plus one month.
        /// </summary>
        public DateTime? EndDateCT
        {
            get { return (DateTime?)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        /// <summary>
        /// proposal/ actual layer
        /// </summary>
        public enDisplayStates AppDisplayState
        {
            // Passed unchanged to the department calendar model in GetDaysChartView; its default
            // is Proposal, from the registration of AppDisplayStateProperty.
            get { return (enDisplayStates)GetValue(AppDisplayStateProperty); }
            set { SetValue(AppDisplayStateProperty, value); }
        }

        /// <summary>
        /// Set to false by the constructor and to the result of each load by GetDaysChartView and
        /// AddStatistics; UserControl_Loaded only loads data while it is false.
        /// </summary>
        public bool DataLoaded
        {
            get;
            set;
        }

        public bool ShowAvailableHours
        {
            // A null IsChecked counts as unchecked; choosing "all" turns on both this flag and
            // ShowPlannedHours.
            get { 
                if ((this.RadioButtonChartTypeAvailableHours.IsChecked.HasValue && this.RadioButtonChartTypeAvailableHours.IsChecked.Value) ||
                    ( this.RadioButtonChartTypeAll.IsChecked.HasValue && this.RadioButtonChartTypeAll.IsChecked.Value) ){
                    return true;
                } else {
                    return false;
                }
            }
        }

        public bool ShowPlannedHours
        {
            // Mirrors ShowAvailableHours: true when the planned-hours radio button or the "all"
            // radio button is checked.
            get { 
                if ((this.RadioButtonChartTypePlannedHours.IsChecked.HasValue && this.RadioButtonChartTypePlannedHours.IsChecked.Value) ||
                    ( this.RadioButtonChartTypeAll.IsChecked.HasValue && this.RadioButtonChartTypeAll.IsChecked.Value) ){
                    return true;
                } else {
                    return false;
                }
            }
        }
        
        #endregion
        //-----------------------------------------------------------------------
        #region Construction

        public CDepartmentTimeCapacityChartUC()
        {
            // Checking "all" here means both Show flags are true when the first load runs.
            InitializeComponent();

            this.RadChartCapacity.DefaultView.ChartArea.ItemToolTipOpening += new Telerik.Windows.Controls.Charting.ItemToolTipEventHandler(ChartArea_ItemToolTipOpening);
            this.RadioButtonChartTypeAll.IsChecked = true;
            DataLoaded = false;

        }

        #endregion
        //-----------------------------------------------------------------------
        #region Capacity Chart

        /// <summary>
        /// Refresh/ Configure Chart and Get Data
        /// </summary>
        public bool RefreshCapacityChart()
        {
            DateTime? dtStart;
            DateTime? dtEnd;

            // Builds the default range: the date part of StartDateCT, or today, and one month
            // later. Example: a StartDateCT of 15 Mar 14:30 gives a start of 15 Mar 00:00 and an
            // end of 15 Apr 00:00.
            if (StartDateCT.HasValue) {
                dtStart = new DateTime(StartDateCT.Value.Year, StartDateCT.Value.Month, StartDateCT.Value.Day);
                dtEnd = dtStart.Value.AddMonths(1);
            } else {
                dtStart = DateTime.Now.Date;
                dtEnd = dtStart.Value.AddMonths(1);
            }

            if (!dtEnd.HasValue) {
                dtEnd = dtStart.Value.AddMonths(1);
            }

            // assign the default
            if (!this.radDatePickerScopeStart.SelectedValue.HasValue) {
                // The pickers are filled only while they are empty, so a range the user has
                // already picked survives a refresh; both SelectedDate and SelectedValue are set
                // so the two properties agree.
                this.radDatePickerScopeStart.SelectedDate = dtStart;
                this.radDatePickerScopeStart.SelectedValue = dtStart;
            }

            if (!this.radDatePickerScopeEnd.SelectedValue.HasValue) {
                // When the end picker is empty, EndDateCT wins over the computed default.
                dtEnd = this.EndDateCT ?? dtEnd;
                this.radDatePickerScopeEnd.SelectedDate = dtEnd;
                this.radDatePickerScopeEnd.SelectedValue = dtEnd;
            }
            
            // The end date is taken from the end picker, so an end date chosen by the user or set
            // through EndDateCT is kept. Without either, the default is start plus one month.
            // Example: start 31 Jan gives end 28 or 29 Feb, since AddMonths clamps
            // to the last day of the month.
            dtEnd = this.radDatePickerScopeEnd.SelectedValue ?? dtEnd;
            // Writes the chosen end back so the picker and GetDaysChartView, which reads
            // SelectedValue, use the same date.
            this.radDatePickerScopeEnd.SelectedDate = dtEnd;
            this.radDatePickerScopeEnd.SelectedValue = dtEnd;

            // Get data
            if(this.ShowAvailableHours || this.ShowPlannedHours) {
                // If none of the three radio buttons is checked, both flags are false, so both
                // series kinds are drawn rather than an empty chart. Worked hours are always
                // passed as false from here.
                this.DataLoaded = GetDaysChartView(this.ShowAvailableHours, this.ShowPlannedHours, false);            
            } else {
                this.DataLoaded = GetDaysChartView(true, true, false);            
            }

            // Mirrors the value GetDaysChartView has just stored, true only if the statistics were
            // loaded and added without an exception.
            return this.DataLoaded;
        }

        /// <summary>
        /// create new chart
        /// </summary>
        public bool ConfigureChart()
        {
            // Resets the chart to an empty state with its titles, legend header and axis setup.
            // Returns false and traces the exception if any step throws.
            try {
                // reset chart
                this.RadChartCapacity.SeriesMappings.Clear();
                this.RadChartCapacity.ItemsSource = null;
                // Forces a full garbage collection after the old items source and mappings have
                // been dropped.
                System.GC.Collect();

                // configure chart
                this.RadChartCapacity.DefaultView.ChartArea.NoDataString = Properties.Resources.DepStatChartNoDataSeries;
                this.RadChartCapacity.DefaultView.ChartTitle.Content     = Properties.Resources.DepStatTimeChartHeader;
                this.RadChartCapacity.DefaultView.ChartLegend.Header     = Properties.Resources.DepStatChartLedgend;

                // configure x - axis
                this.RadChartCapacity.DefaultView.ChartArea.AxisX.Title = Properties.Resources.DepStatChartTimeXLabel;
                // The x values are OLE Automation dates made with ToOADate in AddStatistics, so
                // the axis has to treat them as dates for the "dd-MMM" labels to work.
                this.RadChartCapacity.DefaultView.ChartArea.AxisX.IsDateTime = true;
                this.RadChartCapacity.DefaultView.ChartArea.AxisX.Step = 5;
                this.RadChartCapacity.DefaultView.ChartArea.AxisX.LabelStep = 2;
                this.RadChartCapacity.DefaultView.ChartArea.AxisX.DefaultLabelFormat = "dd-MMM";
                this.RadChartCapacity.DefaultView.ChartArea.ItemToolTipOpening += new Telerik.Windows.Controls.Charting.ItemToolTipEventHandler(ChartArea_ItemToolTipOpening);

                // configure y - axis
                this.RadChartCapacity.DefaultView.ChartArea.AxisY.Title = Properties.Resources.DepStatChartHoursLabel;
                this.RadChartCapacity.DefaultView.ChartArea.AxisY.DefaultLabelFormat = "#VAL";
                
                // clear
                this.RadChartCapacity.DefaultView.ChartArea.DataSeries.Clear();

                return true;
            } catch (Exception ex) {
                System.Diagnostics.Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Get capacity statistics
        /// </summary>
        /// <param name="bShowAvailableHours"></param>
        /// <param name="bShowPlannedHours"></param>
        /// <param name="bShowWorkedHours"></param>
        protected bool GetDaysChartView(bool bShowAvailableHours, bool bShowPlannedHours, bool bShowWorkedHours)
        {
            // The range is taken, in order, from the picker value, then from the StartDateCT or
            // EndDateCT property, then from the first day of the current month and the first day
            // of the next month. Example: on 20 May with all of them empty, the range is 1 May to
            // 1 Jun. When called through RefreshCapacityChart, both pickers already hold values,
            // so the fallbacks are not reached.
            try {
                this.ConfigureChart();

                DateTime dboStartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                DateTime dboEndDate   = dboStartDate.AddMonths(1);

                if (this.radDatePickerScopeStart.SelectedValue.HasValue) {
                    dboStartDate = this.radDatePickerScopeStart.SelectedValue.Value;
                } else if (this.StartDateCT.HasValue) {
                    dboStartDate = this.StartDateCT.Value;
                }

                // assign the default
                this.radDatePickerScopeStart.SelectedValue = dboStartDate;

                if (radDatePickerScopeEnd.SelectedValue.HasValue) {
                    dboEndDate = this.radDatePickerScopeEnd.SelectedValue.Value;
                } else if (this.EndDateCT.HasValue) {
                    dboEndDate = this.EndDateCT.Value;
                }

                // assign the default
                this.radDatePickerScopeEnd.SelectedValue = dboEndDate;

                // get data
                try {
                    // The model receives the resolved range and the display state; the dictionary
                    // it returns maps each department to its list of daily statistics, and
                    // AddStatistics consumes it.
                    ResourceTimePlanner.Model.CDepartmenCalendarCollection diModel = new Model.CDepartmenCalendarCollection(dboStartDate, dboEndDate, this.AppDisplayState, true, false);
                    System.Collections.Generic.Dictionary<ResourceTimePlanner.Model.DepartmentViewModel, System.Collections.Generic.IList<ResourceTimePlanner.Model.CDepartmentStatisticsDataModel>> diStats = diModel.GetDepartmentsTimeStatistics(true);
                    
                    // AddStatistics also sets DataLoaded itself; it is assigned again here with
                    // the same value.
                    this.DataLoaded = AddStatistics(bShowAvailableHours, bShowPlannedHours, bShowWorkedHours, diStats);
                    return this.DataLoaded;
                } catch (Exception ex) {
                    // A failure in the model or in AddStatistics is traced and reported as false
                    // rather than thrown to the caller.
                    System.Diagnostics.Trace.TraceError(ex.ToString());
                    this.DataLoaded = false;
                }
            } catch (Exception ex) {
                System.Diagnostics.Trace.TraceError(ex.ToString());
                this.DataLoaded = false;
            }
            
            return this.DataLoaded;
        }

        /// <summary>
        /// Add statistic series to Chart
        /// </summary>
        public bool AddStatistics(bool bShowAvailableHours, bool bShowPlannedHours, bool bShowWorkedHours, System.Collections.Generic.Dictionary<ResourceTimePlanner.Model.DepartmentViewModel, System.Collections.Generic.IList<ResourceTimePlanner.Model.CDepartmentStatisticsDataModel>> diStats)
        {
            // Collects each department that ends up with at least one series on the chart, in
            // dictionary order and without duplicates; it becomes the items source of the
            // department check box list.
            System.Collections.Generic.LinkedList<ResourceTimePlanner.Model.DepartmentViewModel> liDepartment = new System.Collections.Generic.LinkedList<Model.DepartmentViewModel>();
            
            try {
                double dAvailabilityHours;
                double dPlannedHours;
                double dWorkedHours;

                // Each department gets its own three series and its own totals, which are reset
                // for every key.
                foreach (ResourceTimePlanner.Model.DepartmentViewModel dbDep in diStats.Keys) {
                    dAvailabilityHours = 0;
                    dPlannedHours      = 0;
                    dWorkedHours       = 0;

                    System.Collections.Generic.IList<ResourceTimePlanner.Model.CDepartmentStatisticsDataModel> liStats = diStats[dbDep];
                    Telerik.Windows.Controls.Charting.DataSeries splineAvailableHoursY1series = new Telerik.Windows.Controls.Charting.DataSeries();
                    Telerik.Windows.Controls.Charting.DataSeries splineSetHoursY1series = new Telerik.Windows.Controls.Charting.DataSeries();
                    Telerik.Windows.Controls.Charting.DataSeries splineSetHoursY2series = new Telerik.Windows.Controls.Charting.DataSeries();
                    
                    // These legend labels are rebuilt from the check box content in
                    // CheckBoxDepartment_Checked and CheckBoxDepartment_Unchecked: the resource
                    // text, a newline, then the department name. A change to the format here must
                    // be made there too, or the check boxes stop finding the series.
                    splineAvailableHoursY1series.LegendLabel = Properties.Resources.DepStatChartAvailability +"\n" + dbDep.Name;
                    splineSetHoursY1series.LegendLabel = Properties.Resources.DepStatChartPlanned +"\n" + dbDep.Name;
                    // The third series is labelled with the bare department name, which is the
                    // third label form the check box handlers match.
                    splineSetHoursY2series.LegendLabel  = dbDep.Name;

                    Telerik.Windows.Controls.Charting.LineSeriesDefinition lineSeriesDefinitionAvailabiltyHours = new Telerik.Windows.Controls.Charting.LineSeriesDefinition();
                    lineSeriesDefinitionAvailabiltyHours.ShowPointMarks = true;
                    lineSeriesDefinitionAvailabiltyHours.ShowItemLabels = false;
                    lineSeriesDefinitionAvailabiltyHours.ShowItemToolTips = true;
                    lineSeriesDefinitionAvailabiltyHours.InteractivitySettings.SelectionMode = Telerik.Windows.Controls.Charting.ChartSelectionMode.None;
                    lineSeriesDefinitionAvailabiltyHours.InteractivitySettings.HoverScope = Telerik.Windows.Controls.Charting.InteractivityScope.Series;
                    lineSeriesDefinitionAvailabiltyHours.InteractivitySettings.SelectionScope = Telerik.Windows.Controls.Charting.InteractivityScope.Series;

                    Telerik.Windows.Controls.Charting.BarSeriesDefinition barSeriesDefinitionSetHoursHours = new Telerik.Windows.Controls.Charting.BarSeriesDefinition();
                    barSeriesDefinitionSetHoursHours.ShowItemLabels = false;
                    barSeriesDefinitionSetHoursHours.ShowItemToolTips = true;
                    barSeriesDefinitionSetHoursHours.InteractivitySettings.HoverScope = Telerik.Windows.Controls.Charting.InteractivityScope.Series;
                    barSeriesDefinitionSetHoursHours.InteractivitySettings.SelectionScope = Telerik.Windows.Controls.Charting.InteractivityScope.Series;

                    Telerik.Windows.Controls.Charting.SplineSeriesDefinition lineSeriesDefinitionWorkedHours = new Telerik.Windows.Controls.Charting.SplineSeriesDefinition();
                    lineSeriesDefinitionWorkedHours.ShowPointMarks = true;
                    lineSeriesDefinitionWorkedHours.ShowItemLabels = false;
                    lineSeriesDefinitionWorkedHours.ShowItemToolTips = true;
                    lineSeriesDefinitionWorkedHours.InteractivitySettings.HoverScope = Telerik.Windows.Controls.Charting.InteractivityScope.Series;
                    lineSeriesDefinitionWorkedHours.InteractivitySettings.SelectionScope = Telerik.Windows.Controls.Charting.InteractivityScope.Series;

                    splineAvailableHoursY1series.Definition = lineSeriesDefinitionAvailabiltyHours;
                    splineSetHoursY1series.Definition = barSeriesDefinitionSetHoursHours;
                    splineSetHoursY2series.Definition = lineSeriesDefinitionWorkedHours;
                    // Remains empty when the department has no statistics; the color steps below
                    // are then skipped.
                    string strWorkLoadColor = string.Empty;

                    foreach (ResourceTimePlanner.Model.CDepartmentStatisticsDataModel depStat in liStats) {
                        Telerik.Windows.Controls.Charting.DataPoint dpAvailableHoursY1series = new Telerik.Windows.Controls.Charting.DataPoint();
                        dpAvailableHoursY1series.YValue = depStat.CapacityTotalHours;
                        // ToOADate turns the day's start into the double that a date-time x axis
                        // expects.
                        dpAvailableHoursY1series.XValue = depStat.Start.ToOADate();
                        dpAvailableHoursY1series.Tooltip = depStat.DepartmentName + "\n" +
                                                            depStat.Start.ToLongDateString() + "\n" +
                                                            Properties.Resources.DepStatChartAvailability + " " +
                                                            depStat.CapacityTotalHours + " " +
                                                            Properties.Resources.DepStatChartHoursShortLabel;

                        Telerik.Windows.Controls.Charting.DataPoint dpSetHoursY1series = new Telerik.Windows.Controls.Charting.DataPoint();
                        dpSetHoursY1series.YValue = depStat.CapacityPlannedHours;
                        dpSetHoursY1series.XValue = depStat.Start.ToOADate();
                        dpSetHoursY1series.Tooltip = depStat.DepartmentName + "\n" +
                                                            depStat.Start.ToLongDateString() + "\n" +
                                                            Properties.Resources.DepStatChartPlanned + " " +
                                                            depStat.CapacityPlannedHours + " " +
                                                            Properties.Resources.DepStatChartHoursShortLabel;

                        Telerik.Windows.Controls.Charting.DataPoint dpSetHoursY2series = new Telerik.Windows.Controls.Charting.DataPoint();
                        dpSetHoursY2series.YValue = depStat.CapacityWorkedHours;
                        dpSetHoursY2series.XValue = depStat.Start.ToOADate();
                        // Unlike the other two tooltips, this one has no date and no resource
                        // prefix.
                        dpSetHoursY2series.Tooltip = depStat.DepartmentName + "\n" +
                                                            depStat.CapacityWorkedHours + " " +
                                                            Properties.Resources.DepStatChartHoursShortLabel;

                        // The sums only decide whether a series is added: a department whose
                        // available or planned hours total zero gets no series of that kind.
                        dAvailabilityHours += depStat.CapacityTotalHours;
                        dPlannedHours      += depStat.CapacityPlannedHours;
                        dWorkedHours       += depStat.CapacityWorkedHours;

                        // The color of the last entry in the list is the one applied to the
                        // department's series.
                        strWorkLoadColor = depStat.DepartmentColor;

                        // add series point
                        splineAvailableHoursY1series.Add(dpAvailableHoursY1series);
                        splineSetHoursY1series.Add(dpSetHoursY1series);
                        splineSetHoursY2series.Add(dpSetHoursY2series);
                    }

                    // Planned hours become a bar series, added only when the total is above zero
                    // and the planned flag is on.
                    if (dPlannedHours > 0) {
                        if(bShowPlannedHours){
                            this.RadChartCapacity.DefaultView.ChartArea.DataSeries.Add(splineSetHoursY1series);
                            // LinkedList.Contains is a linear search; it keeps a department listed
                            // once even when both of its series are added.
                            if (!liDepartment.Contains(dbDep)) {
                                liDepartment.AddLast(dbDep);
                            }

                            if (!string.IsNullOrEmpty(strWorkLoadColor)) {
                                // ColorConverter accepts color names or hex strings such as
                                // "#FF336699". An unparsable string throws, and the outer catch
                                // then stops the loop, leaves the check box list unchanged and
                                // returns false.
                                System.Windows.Media.Color toColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(strWorkLoadColor);
                                // White leaves the series with the chart's default styling; any
                                // other color gets a gradient fill from transparent to the color
                                // at 90 degrees, a solid stroke and cross marks.
                                if (!toColor.Equals(System.Windows.Media.Colors.White)) {
                                    System.Windows.Media.SolidColorBrush colBrush = new System.Windows.Media.SolidColorBrush(toColor);
                                    splineSetHoursY1series.Definition.Appearance.Fill = new System.Windows.Media.LinearGradientBrush(System.Windows.Media.Colors.Transparent, toColor, 90);
                                    splineSetHoursY1series.Definition.Appearance.Stroke = colBrush;
                                    splineSetHoursY1series.Definition.Appearance.PointMark.Shape = Telerik.Windows.Controls.Charting.MarkerShape.Cross;
                                }
                            }

                        }
                    }

                    if(bShowAvailableHours){
                        if (dAvailabilityHours > 0) {
                            // Available hours become a line series, shown only with the available
                            // flag on and a total above zero; it gets a solid fill, a solid stroke
                            // and square point marks in the department color.
                            this.RadChartCapacity.DefaultView.ChartArea.DataSeries.Add(splineAvailableHoursY1series);
                            if (!liDepartment.Contains(dbDep)) {
                                liDepartment.AddLast(dbDep);
                            }

                            if (!string.IsNullOrEmpty(strWorkLoadColor)) {
                                System.Windows.Media.Color toColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(strWorkLoadColor);
                                if (!toColor.Equals(System.Windows.Media.Colors.White)) {
                                    System.Windows.Media.SolidColorBrush colBrush = new System.Windows.Media.SolidColorBrush(toColor);
                                    splineAvailableHoursY1series.Definition.Appearance.Fill = colBrush;
                                    splineAvailableHoursY1series.Definition.Appearance.Stroke = colBrush;
                                    splineAvailableHoursY1series.Definition.Appearance.PointMark.Shape = Telerik.Windows.Controls.Charting.MarkerShape.Square;
                                }
                            }
                        }
                    }
                }
                
                if (liDepartment != null) {
                    // Makes every added series visible, so no series starts collapsed when the
                    // check box list is rebound just after.
                    ShowAllDepartmnts(true);            
                    
                    DepartmentsBox.ItemsSource = liDepartment;
                }

                // Set to true even when the dictionary was empty and no series was added; the
                // chart then shows its no-data text.
                DataLoaded = true;
            } catch (Exception ex) {
                System.Diagnostics.Trace.TraceError(ex.ToString());
                DataLoaded = false;
            }
            
            return DataLoaded;
            
        }

        /// <summary>
        /// find series for department
        /// </summary>
        /// <param name="dbDep"></param>
        /// <param name="strPreHeaderTxt"></param>
        protected Telerik.Windows.Controls.Charting.DataSeries GetSeriesForDepartment(ResourceTimePlanner.Model.tbl_Departments dbDep, string strPreHeaderTxt)
        {
            // Returns the first series whose legend label equals strPreHeaderTxt exactly, or null
            // when none matches.
            foreach (Telerik.Windows.Controls.Charting.DataSeries dbSeries in this.RadChartCapacity.DefaultView.ChartArea.DataSeries) {
                if (dbSeries.LegendLabel.Equals(strPreHeaderTxt)) {
                    return dbSeries;
                }
            }
            return null;
        }

        /// <summary>
        /// mask or unmask all departments
        /// </summary>
        /// <param name="bShow"></param>
        public void ShowAllDepartmnts(bool bShow)
        {
            // Acts on every series currently in the chart area; Collapsed hides a series, and
            // Visible shows it again.
            foreach (Telerik.Windows.Controls.Charting.DataSeries dbSeries in this.RadChartCapacity.DefaultView.ChartArea.DataSeries) {
                if (bShow) {
                    dbSeries.Definition.Visibility = Telerik.Windows.Controls.Charting.SeriesVisibility.Visible;
                } else {
                    dbSeries.Definition.Visibility = Telerik.Windows.Controls.Charting.SeriesVisibility.Collapsed;
                }
            }
        }

        #endregion
        //-----------------------------------------------------------------------
        #region Events

        private void btnZoomRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Runs the whole load again with the current picker dates and radio button choice.
            this.RefreshCapacityChart();
        }
        
        private void radDatePickerScopeStart_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!this.radDatePickerScopeStart.SelectedDate.HasValue) {
                return;
            }
        }
        
        private void radDatePickerScopeEnd_LostFocus(object sender, RoutedEventArgs e)
        {
            bool bCheck = (this.radDatePickerScopeEnd.SelectedDate.HasValue);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded resets the radio choice to "all" each time it fires, but data is loaded only
            // if no earlier load worked.
            this.RadioButtonChartTypeAll.IsChecked = true;
            if (!DataLoaded) {
                this.RefreshCapacityChart();
            }
        }

        private void ChartArea_ItemToolTipOpening(Telerik.Windows.Controls.Charting.ItemToolTip2D tooltip, Telerik.Windows.Controls.Charting.ItemToolTipEventArgs e)
        {
            // Shows the text composed for each data point in AddStatistics rather than the chart's
            // default tooltip.
            tooltip.Content = e.DataPoint.Tooltip;
        }

        private void CheckBoxDepartment_Checked(object sender, RoutedEventArgs e)
        {
            // The event comes through OriginalSource, so only a CheckBox is handled. Its Content
            // string must equal the department Name used in the legend labels for any series to
            // match.
            if (!(e.OriginalSource is CheckBox)) {
                return;
            }

            CheckBox dbCB = e.OriginalSource as CheckBox;
            if (dbCB.Content == null) {
                return;
            }

            string strDep           = dbCB.Content.ToString();
            string strPreAvailHours = Properties.Resources.DepStatChartAvailability + "\n" + strDep;
            string strPreUseHours   = Properties.Resources.DepStatChartPlanned + "\n" + strDep;
            string strWord          = strDep;

            foreach (Telerik.Windows.Controls.Charting.DataSeries dbSeries in this.RadChartCapacity.DefaultView.ChartArea.DataSeries) {
                // Matches all three label forms of one department, so the department's available,
                // planned and bare-name series are shown together.
                if (dbSeries.LegendLabel.Equals(strPreAvailHours) || dbSeries.LegendLabel.Equals(strPreUseHours) || dbSeries.LegendLabel.Equals(strWord)) {
                    dbSeries.Definition.Visibility = Telerik.Windows.Controls.Charting.SeriesVisibility.Visible;
                }
            }
        }

        private void CheckBoxDepartment_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!(e.OriginalSource is CheckBox)) {
                return;
            }

            CheckBox dbCB = e.OriginalSource as CheckBox;
            if (dbCB.Content == null) {
                return;
            }
            
            string strDep           = dbCB.Content.ToString();
            string strPreAvailHours = Properties.Resources.DepStatChartAvailability + "\n" + strDep;
            string strPreUseHours   = Properties.Resources.DepStatChartPlanned + "\n" + strDep;
            string strWord          = strDep;

            foreach (Telerik.Windows.Controls.Charting.DataSeries dbSeries in this.RadChartCapacity.DefaultView.ChartArea.DataSeries) {
                // Same label matching as the Checked handler, but it collapses the department's
                // series instead of showing them.
                if (dbSeries.LegendLabel.Equals(strPreAvailHours) || dbSeries.LegendLabel.Equals(strPreUseHours) || dbSeries.LegendLabel.Equals(strWord)) {
                    dbSeries.Definition.Visibility = Telerik.Windows.Controls.Charting.SeriesVisibility.Collapsed;
                }
            }
        }

        #endregion
        //-----------------------------------------------------------------------
        #region Dependency Methods / Properties

        public static readonly DependencyProperty StartDateProperty     = DependencyProperty.RegisterAttached("StartDateCT", typeof(DateTime?), typeof(CDepartmentTimeCapacityChartUC), new PropertyMetadata(OnStartDateChanged));
        /// <summary>
        /// Registered as attached properties owned by this control; the date properties default to
        /// null, so the date fallbacks apply until they are set.
        /// </summary>
        public static readonly DependencyProperty EndDateProperty       = DependencyProperty.RegisterAttached("EndDateCT", typeof(DateTime?), typeof(CDepartmentTimeCapacityChartUC), new PropertyMetadata(OnEndDateChanged));
        /// <summary>
        /// A default of Proposal means the model gets Proposal unless AppDisplayState is set.
        /// </summary>
        public static readonly DependencyProperty AppDisplayStateProperty= DependencyProperty.RegisterAttached("AppDisplayState", typeof(enDisplayStates), typeof(CDepartmentTimeCapacityChartUC), new PropertyMetadata(enDisplayStates.Proposal, OnAppDisplayStateChanged));

        /// <summary>
        /// The change callbacks do nothing, so a new date or display state only takes effect at the
        /// next RefreshCapacityChart, and a new date only while the matching picker is empty.
        /// </summary>
        private static void OnStartDateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnEndDateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnAppDisplayStateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion
        //-----------------------------------------------------------------------
    }
}
