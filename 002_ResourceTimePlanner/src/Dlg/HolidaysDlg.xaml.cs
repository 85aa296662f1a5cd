/*
 * Manages holidays in a dialog: the user picks days on a calendar, names them and saves them as
 * one holiday row, views or deletes holidays that touch the selected days, and cuts existing time
 * entries around future holidays. All database work goes through the shared App.DBEntities
 * context. RefreshHolidays loads one year of holidays from the calendar's display date into the
 * static Holidays collection, which the add and selection handlers test against, so it is reloaded
 * after each add, delete, refresh or display date change. Selecting days drives EnableControls,
 * which switches the dialog between adding and removing. The apply handler queries the chosen
 * tables, then deletes, trims or splits each entry that overlaps a holiday, and saves once.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Objects;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using ResourceTimePlanner.Dlg;
using Itenso.TimePeriod;
using ResourceTimePlanner.Model;
using ResourceTimePlanner.Properties;
using Microsoft.Win32;

namespace ResourceTimePlanner.Dlg
{
    public partial class HolidaysDlg
    {    
        /// <summary>
        /// Holidays loaded for the current display window. It is static, so every instance of the
        /// dialog shares it, and RefreshHolidays replaces it as a whole rather than editing it.
        /// </summary>
        public static ObservableCollection<HolidaysViewModel> Holidays { get; set; }

        #region " Constructor "
        /// <summary>
        /// Limits the calendar to the range from the configured start setting up to a hundred years
        /// later, and opens it in the UI culture of the current thread.
        /// </summary>
        public HolidaysDlg()
        {
            InitializeComponent();

            holidaysCalendar.DisplayDateStart = Properties.Settings.Default.HolidaysCalendarStart;
            // If the start setting falls in year Y, the last date shown is 31 December of year
            // Y+100, whatever day of the year the start has.
            holidaysCalendar.DisplayDateEnd = new DateTime(Properties.Settings.Default.HolidaysCalendarStart.AddYears(100).Year, 12, 31);
            // Opens on the first of January of the current year rather than on today's month.
            holidaysCalendar.DisplayDate = new DateTime(DateTime.Now.Year,1,1);
            holidaysCalendar.Culture = Thread.CurrentThread.CurrentUICulture;
        }
        #endregion

        #region " Events "

        /// <summary>
        /// Saves the selected days as one holiday after checking that a name is given, that at
        /// least one day is picked, that no loaded holiday touches the span, and that the user
        /// confirms. Selected days that are not adjacent are stored as the single span from the
        /// earliest to the latest day.
        /// </summary>
        private void ButtonAddHolidays_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(TextBoxHolidaysName.Text))
            {
                RadWrapper.RadMessageBox.Show(this,
                                              ResourceTimePlanner.Properties.Resources.HolidaysNoDescriptionError,
                                              ResourceTimePlanner.Properties.Resources.Error,
                                              MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // Refuses an empty selection, because Min and Max below need at least one date.
            if (holidaysCalendar.SelectedDates != null && holidaysCalendar.SelectedDates.Count <= 0)
            {
                RadWrapper.RadMessageBox.Show(this,
                                              ResourceTimePlanner.Properties.Resources.HolidaysNoDatesSelectedError,
                                              ResourceTimePlanner.Properties.Resources.Error,
                                              MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            //if conflict
            for (DateTime date = holidaysCalendar.SelectedDates.Min().Date; date <= holidaysCalendar.SelectedDates.Max().Date; date = date.AddDays(1))
            {
                foreach (HolidaysViewModel holidayviewmodel in Holidays)
                {
                    // Each day from the earliest to the latest selected date, the span the new
                    // holiday will cover, is tested as the half-open range [00:00, next day 00:00).
                    // Only holidays loaded by RefreshHolidays, a one-year window from the display
                    // date, are checked, so holidays outside that window are not seen as
                    // conflicts.
                    if (holidayviewmodel.IntersectsWith(new TimeRange(date.Date, date.Date.AddDays(1))))
                    {
                        RadWrapper.RadMessageBox.Show(this,
                                                      ResourceTimePlanner.Properties.Resources.HolidaysConflict,
                                                      ResourceTimePlanner.Properties.Resources.Error,
                                                      MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                }
            }

            // Answering No leaves everything unchanged, including the selection and the typed
            // name.
            if (RadWrapper.RadMessageBox.Show(this,
                                              ResourceTimePlanner.Properties.Resources.HolidaysSaveQuestion,
                                              ResourceTimePlanner.Properties.Resources.Question,
                                              MessageBoxButton.YesNo, MessageBoxImage.Question).
                Equals(MessageBoxResult.No))
                return;

            // Declared outside the try so the catch can detach a row that was added but not saved.
            tbl_Holidays entity = null;
            try
            {
            //create entity and save
                var entities = App.DBEntities;
                entity = entities.tbl_Holidays.CreateObject();
                entity.HD_Name = TextBoxHolidaysName.Text;
                entity.HD_Start = holidaysCalendar.SelectedDates.Min().Date;
                // The end is the midnight after the last selected day, so the stored range is
                // half-open. Selecting days 3 to 5 of a month gives a start of day 3 00:00 and an
                // end of day 6 00:00, which matches the one-day ranges the conflict check uses.
                entity.HD_End = holidaysCalendar.SelectedDates.Max().Date.AddDays(1);
                entities.tbl_Holidays.AddObject(entity);
                entities.SaveChanges();

            // Empties the list so it no longer shows holidays of the old selection, then reloads
            // Holidays so the new row takes part in later conflict checks.
            ListBoxHolidays.ItemsSource = new ObservableCollection<HolidaysViewModel>();
            holidaysCalendar.SelectedDates.Clear();
            RefreshHolidays();
            }

            catch (Exception ex)
            {
        	    Trace.TraceError(ex.ToString());
                // A row still in the Added state would stay tracked by the shared context and be
                // inserted by the next SaveChanges from anywhere, so it is detached before the
                // error is shown.
                if (entity != null && entity.EntityState == System.Data.EntityState.Added)
                    App.DBEntities.Detach(entity);
                RadWrapper.RadMessageBox.Show(this, ex.Message, ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Shows the loaded holidays that touch any selected day and decides which controls can be
        /// used: adding only when no holiday is touched, removing only when one or more are, and
        /// neither when any selected day is before today. Errors are only traced.
        /// </summary>
        private void freeDaysCalendar_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
            if (holidaysCalendar.SelectedDates == null || holidaysCalendar.SelectedDates.Count <= 0)
                return;

            //get holidays for the selected dates
            ObservableCollection<HolidaysViewModel> holidaysselection = new ObservableCollection<HolidaysViewModel>();
            // Each selected day is tested as the range from midnight to the next midnight. A
            // holiday that touches several selected days is listed once, thanks to the Contains
            // check.
            foreach (DateTime date in holidaysCalendar.SelectedDates)
            {
                foreach (HolidaysViewModel holidayviewmodel in Holidays)
                {
                    if (holidayviewmodel.IntersectsWith(new TimeRange(date, date.AddDays(1))))
                    {
                        if (!holidaysselection.Contains(holidayviewmodel))
                            holidaysselection.Add(holidayviewmodel);
                    }
                }
            }
            ListBoxHolidays.ItemsSource = holidaysselection;

            bool bEnableAddControls = false;
            if (holidaysselection.Count <= 0)
                bEnableAddControls = true;

            //check for past dates
            DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            foreach (DateTime date in holidaysCalendar.SelectedDates)
            {
                if (date.CompareTo(today) < 0)
                {
                    EnableControls(false, false);
                    return;
                }
            }

            // EnableControls also clears the name box, so the name has to be typed after the days
            // are chosen.
            EnableControls(bEnableAddControls, !bEnableAddControls);

            }

            catch (Exception ex)
            {
        	    Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Removal is possible only while a listed holiday is selected.
        /// </summary>
        private void ListBoxHolidays_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ListBoxHolidays.SelectedItem == null)
            {
                ButtonRemoveHolidays.IsEnabled = false;
                return;
            }

            ButtonRemoveHolidays.IsEnabled = true;
        }

        /// <summary>
        /// Deletes the selected holiday's row after confirmation and reloads. An error is traced
        /// but not shown to the user, and in that case the dialog is not reloaded.
        /// </summary>
        private void ButtonRemoveHolidays_Click(object sender, RoutedEventArgs e)
        {
            if (ListBoxHolidays.SelectedItem == null)
                    return;

            //verify
            MessageBoxResult result = RadWrapper.RadMessageBox.Show(this,
                                                                     ResourceTimePlanner.Properties.Resources.HolidaysDeleteQuestion,
                                                                     ResourceTimePlanner.Properties.Resources.Question,
                                                                     MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result.Equals(MessageBoxResult.No))
                return;

            HolidaysViewModel selectedholiday = (HolidaysViewModel)ListBoxHolidays.SelectedItem;

            try
            {
                var entities = App.DBEntities;

            // Entity is the row the view model was loaded from. Deleting it through the shared
            // context marks it for removal, and SaveChanges sends the delete.
            entities.tbl_Holidays.DeleteObject(selectedholiday.Entity);
            entities.SaveChanges();

            ListBoxHolidays.ItemsSource = new ObservableCollection<HolidaysViewModel>();
            holidaysCalendar.SelectedDates.Clear();
            RefreshHolidays();
            }

            catch (Exception ex)
            {
        	    Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Each change of the shown month moves the one-year window that RefreshHolidays loads, so
        /// conflict checks follow the calendar.
        /// </summary>
        private void freeDaysCalendar_DisplayDateChanged(object sender, Telerik.Windows.Controls.Calendar.CalendarDateChangedEventArgs e)
        {
            RefreshHolidays();
        }

        private void ButtonRefresh_Click(object sender, RoutedEventArgs e)
        {
            RefreshHolidays();
        }

        /// <summary>
        /// Removes holiday time from existing entries in the tables chosen in
        /// ApplyHolidaysToCalendarsDlg, from today up to the latest stored holiday end. Nothing
        /// happens if that dialog is cancelled. Any exception is traced and shown, and since
        /// SaveChanges is the last step, nothing is saved after a failure before it.
        /// </summary>
        private void ButtonApplyToShifts_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            ApplyHolidaysToCalendarsDlg objDlg = new ApplyHolidaysToCalendarsDlg() {Owner = this};
            objDlg.ShowDialog();
            if (objDlg.DialogResult.Value.Equals(false))
                return;

            var entities = App.DBEntities;
            // Latest end of any stored holiday, not only of those in the calendar window. It
            // bounds both the holidays applied and the rows queried.
            DateTime maxholidayend = entities.tbl_Holidays.Max(x => x.HD_End);
            // Midnight today, so holidays and entries that lie wholly in the past are left alone.
            DateTime startdate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);

            var holidayviewmodels = HolidaysViewModel.GetHolidaysTimePeriods(startdate, maxholidayend);
            
            IQueryable<tbl_ShiftAssignments> shiftsapplied = null;
            IQueryable<tbl_Overtimes> overtimesapplied = null;
            IQueryable<tbl_EmployeeAbsences> absencesapplied = null;
            IQueryable<tbl_MachineMaintenances> maintenancesapplied = null;

            // Fills @startdate and @enddate in the clauses built by
            // GenerateWhereClauseForApplying. The same array is passed to every query.
            ObjectParameter[] spParas = new ObjectParameter[]
                    {
                        new ObjectParameter("startdate", startdate),
                        new ObjectParameter("enddate", maxholidayend)
                    };

            // Shifts and overtimes share one option. Each enabled table gets its own Entity SQL
            // filter on its start and end columns, while a table left unchecked keeps a null query
            // and is skipped below.
            if (objDlg.ApplyToShifts)
            {
                shiftsapplied = entities.tbl_ShiftAssignments.Where(GenerateWhereClauseForApplying("SHA_Start", "SHA_End", holidayviewmodels), spParas);
                overtimesapplied = entities.tbl_Overtimes.Where(GenerateWhereClauseForApplying("OT_Start", "OT_End", holidayviewmodels), spParas);
            }

            if (objDlg.ApplyToAbsences)
            {
                absencesapplied = entities.tbl_EmployeeAbsences.Where(GenerateWhereClauseForApplying("EA_Start", "EA_End", holidayviewmodels), spParas);
            }

            if (objDlg.ApplyToMaintenances)
            {
                maintenancesapplied = entities.tbl_MachineMaintenances.Where(GenerateWhereClauseForApplying("MMT_Start", "MMT_End", holidayviewmodels), spParas);
            }

        
            // delete in and edit new timespans with holidays
            // shifts
            if (shiftsapplied != null && shiftsapplied.Count() > 0)
            {
                // For each entry and each holiday, at most one of four cases applies: the entry
                // lies fully inside the holiday and is deleted; it overlaps the holiday's start
                // and its end is cut back; it overlaps the holiday's end and its start is moved
                // forward; or it spans the whole holiday and is split in two. An entry that does
                // not overlap matches none of these cases and is left unchanged. The holidays come
                // in the order of their start, so the part an entry keeps meets the later ones.
                foreach (tbl_ShiftAssignments shift in shiftsapplied)
                {
                    // Worked example with a holiday from day 10 00:00 to day 11 00:00. A shift
                    // from day 9 22:00 to day 10 06:00 is cut to end at day 10 00:00. One from day
                    // 10 22:00 to day 11 06:00 is moved to start at day 11 00:00. One from day 9
                    // 22:00 to day 11 06:00 becomes day 9 22:00 to day 10 00:00 plus day 11 00:00
                    // to day 11 06:00. One ending exactly at day 10 00:00 matches no case and is
                    // untouched.
                    foreach (HolidaysViewModel holiday in holidayviewmodels)
                    {
                        if (shift.SHA_Start >= holiday.Start && shift.SHA_End <= holiday.End)
                        {
                            // The row is only marked for deletion here; the final SaveChanges
                            // removes it.
                            entities.tbl_ShiftAssignments.DeleteObject(shift);
                        }

                        else if (shift.SHA_Start <= holiday.Start && shift.SHA_End <= holiday.End && shift.SHA_End > holiday.Start)
                        {
                            // Covers an entry that starts before or with the holiday and ends
                            // inside it, so only the part before the holiday remains.
                            shift.SHA_End = holiday.Start;
                        }

                        else if (shift.SHA_Start >= holiday.Start && shift.SHA_End >= holiday.End && shift.SHA_Start < holiday.End)
                        {
                            // Covers an entry that starts inside the holiday and ends at or after
                            // its end, so only the part after the holiday remains.
                            shift.SHA_Start = holiday.End;
                        }

                        else if (shift.SHA_Start < holiday.Start && shift.SHA_End > holiday.End)
                        {
                            // The new part before the holiday keeps the same foreign keys as the
                            // original shift. The original keeps the part after the holiday, leaving
                            // the gap from holiday start to holiday end, and meets the later
                            // holidays as that part.
                            var shiftpre = entities.tbl_ShiftAssignments.CreateObject();
                            shiftpre.SHA_Start = shift.SHA_Start;
                            shiftpre.SHA_End = holiday.Start;
                            shiftpre.SHA_FK_D_ID = shift.SHA_FK_D_ID;
                            shiftpre.SHA_FK_HR_ID = shift.SHA_FK_HR_ID;
                            shiftpre.SHA_FK_SH_ID = shift.SHA_FK_SH_ID;

                            shift.SHA_Start = holiday.End;
                            entities.tbl_ShiftAssignments.AddObject(shiftpre);
                        }
                    }
                }
            }

            //overtimes
            if (overtimesapplied != null && overtimesapplied.Count() > 0)
            {
                // The same four cases as for shifts, applied to OT_Start and OT_End.
                foreach (tbl_Overtimes overtime in overtimesapplied)
                {
                    foreach (HolidaysViewModel holiday in holidayviewmodels)
                    {
                        if (overtime.OT_Start >= holiday.Start && overtime.OT_End <= holiday.End)
                        {
                            entities.tbl_Overtimes.DeleteObject(overtime);
                        }

                        else if (overtime.OT_Start <= holiday.Start && overtime.OT_End <= holiday.End && overtime.OT_End > holiday.Start)
                        {
                            overtime.OT_End = holiday.Start;
                        }

                        else if (overtime.OT_Start >= holiday.Start && overtime.OT_End >= holiday.End && overtime.OT_Start < holiday.End)
                        {
                            overtime.OT_Start = holiday.End;
                        }

                        else if (overtime.OT_Start < holiday.Start && overtime.OT_End > holiday.End)
                        {
                            // The part before the holiday keeps both foreign keys of the original
                            // overtime, and the original keeps the part after the holiday.
                            var overtimepre = entities.tbl_Overtimes.CreateObject();
                            overtimepre.OT_Start = overtime.OT_Start;
                            overtimepre.OT_End = holiday.Start;
                            overtimepre.OT_FK_D_ID = overtime.OT_FK_D_ID;
                            overtimepre.OT_FK_HR_ID = overtime.OT_FK_HR_ID;

                            overtime.OT_Start = holiday.End;
                            entities.tbl_Overtimes.AddObject(overtimepre);
                        }
                    }
                }
            }

            //absences
            if (absencesapplied != null && absencesapplied.Count() > 0)
            {
                // Same four cases, applied to EA_Start and EA_End. The part before the holiday
                // keeps the employee, type and description of the original.
                foreach (tbl_EmployeeAbsences absence in absencesapplied)
                {
                    foreach (HolidaysViewModel holiday in holidayviewmodels)
                    {
                        if (absence.EA_Start >= holiday.Start && absence.EA_End <= holiday.End)
                        {
                            entities.tbl_EmployeeAbsences.DeleteObject(absence);
                        }

                        else if (absence.EA_Start <= holiday.Start && absence.EA_End <= holiday.End && absence.EA_End > holiday.Start)
                        {
                            absence.EA_End = holiday.Start;
                        }

                        else if (absence.EA_Start >= holiday.Start && absence.EA_End >= holiday.End && absence.EA_Start < holiday.End)
                        {
                            absence.EA_Start = holiday.End;
                        }

                        else if (absence.EA_Start < holiday.Start && absence.EA_End > holiday.End)
                        {
                            var absencepre = entities.tbl_EmployeeAbsences.CreateObject();
                            absencepre.EA_Start = absence.EA_Start;
                            absencepre.EA_End = holiday.Start;
                            absencepre.EA_FK_HR_ID = absence.EA_FK_HR_ID;
                            absencepre.EA_Type = absence.EA_Type;
                            absencepre.EA_Description = absence.EA_Description;

                            absence.EA_Start = holiday.End;
                            entities.tbl_EmployeeAbsences.AddObject(absencepre);
                        }
                    }
                }
            }

            //maintenances
            if (maintenancesapplied != null && maintenancesapplied.Count() > 0)
            {
                // The same four cases for machine maintenances, applied to MMT_Start and MMT_End.
                foreach (tbl_MachineMaintenances maintenance in maintenancesapplied)
                {
                    foreach (HolidaysViewModel holiday in holidayviewmodels)
                    {
                        if (maintenance.MMT_Start >= holiday.Start && maintenance.MMT_End <= holiday.End)
                        {
                            entities.tbl_MachineMaintenances.DeleteObject(maintenance);
                        }

                        else if (maintenance.MMT_Start <= holiday.Start && maintenance.MMT_End <= holiday.End && maintenance.MMT_End > holiday.Start)
                        {
                            maintenance.MMT_End = holiday.Start;
                        }

                        else if (maintenance.MMT_Start >= holiday.Start && maintenance.MMT_End >= holiday.End && maintenance.MMT_Start < holiday.End)
                        {
                            maintenance.MMT_Start = holiday.End;
                        }

                        else if (maintenance.MMT_Start < holiday.Start && maintenance.MMT_End > holiday.End)
                        {
                            // The part before the holiday keeps MMT_FK_MR_ID and the description,
                            // and the original keeps the part after the holiday.
                            var maintenancepre = entities.tbl_MachineMaintenances.CreateObject();
                            maintenancepre.MMT_Start = maintenance.MMT_Start;
                            maintenancepre.MMT_End = holiday.Start;
                            maintenancepre.MMT_FK_MR_ID = maintenance.MMT_FK_MR_ID;
                            maintenancepre.MMT_Description = maintenance.MMT_Description;

                            maintenance.MMT_Start = holiday.End;
                            entities.tbl_MachineMaintenances.AddObject(maintenancepre);
                        }
                    }
                }
            }

            // One SaveChanges call persists every delete, trim and split made across all four
            // tables.
            entities.SaveChanges();
            }

            catch (Exception ex)
            {
        	    Trace.TraceError(ex.ToString());
                RadWrapper.RadMessageBox.Show(this, ex.Message, ResourceTimePlanner.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
        #endregion

        #region " Private "
        /// <summary>
        /// Reloads the year starting at the calendar's display date into Holidays and makes the
        /// calendar redraw its days. Both control groups stay disabled until days are selected
        /// again.
        /// </summary>
        private void RefreshHolidays()
        {
            DateTime startperiod = holidaysCalendar.DisplayDate;
            DateTime endperiod = startperiod.AddYears(1);

            Holidays = HolidaysViewModel.GetHolidays(startperiod, endperiod);
            // Setting the selector to null first makes the assignment below a real change, so the
            // calendar re-templates its days with the newly loaded holidays. Assigning the same
            // instance again would not be a change.
            holidaysCalendar.DayTemplateSelector = null;
            holidaysCalendar.DayTemplateSelector =
                    (DataTemplateSelector) holidaysGrid.FindResource("HolidayTemplateSelector");

            EnableControls(false, false);
        }

        /// <summary>
        /// Turns the add controls (button and name box) and the remove controls (button and list)
        /// on or off separately, and always empties the name box.
        /// </summary>
        private void EnableControls(bool bEnableAddControls, bool bEnableRemoveControls)
        {
            ButtonAddHolidays.IsEnabled = bEnableAddControls;
            TextBoxHolidaysName.IsEnabled = bEnableAddControls;
            TextBoxHolidaysName.Text = string.Empty;
            ButtonRemoveHolidays.IsEnabled = bEnableRemoveControls;
            ListBoxHolidays.IsEnabled = bEnableRemoveControls;
        }

        private string GenerateWhereClauseForApplying
                (string strStartFieldName, string strEndFieldName, ITimePeriodCollection liHolidays)
        {
            string strWhereClause = string.Empty;

            for (int iHoliday = 0; iHoliday < liHolidays.Count; iHoliday++)
            {
                var holiday = liHolidays[iHoliday];

                // Every term but the last gets a trailing OR, so the clause does not end with a
                // dangling operator.
                if (iHoliday < liHolidays.Count - 1)
                {
                    strWhereClause += "it." + strStartFieldName +
                                      " < @enddate " +
                                      "AND it." + strEndFieldName +
                                      " > @startdate " +
                                      "OR ";
                }

                else
                {
                    strWhereClause += "it." + strStartFieldName +
                                      " < @enddate " +
                                      "AND it." + strEndFieldName +
                                      " > @startdate";
                }
            }

            return strWhereClause;
        }
        #endregion

    }
}
