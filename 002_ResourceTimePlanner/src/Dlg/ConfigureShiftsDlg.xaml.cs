/*
 * Manages work shifts in a Telerik dialog: a grid of shifts that are not flagged deleted, the
 * weekday rows of the selected shift, and the time scopes of the selected day, stored as minutes
 * since midnight. Selecting a shift loads its days. Selecting a day loads its scopes and rebuilds
 * the hour pickers so a new scope can only start after the latest existing end. Every edit goes
 * through the shared App.DBEntities context and is saved at once, after which the affected lists
 * are rebuilt from the entities. Activating a shift needs every day to have at least one scope,
 * and after that its days and scopes are locked. Editing rights come from
 * CurrentUserLogin.CanAddShifts.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ResourceTimePlanner.Model;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using ResourceTimePlanner.Properties;
using System.Diagnostics;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
using System.Data.Objects;

#endregion

namespace ResourceTimePlanner.Dlg
{
    public partial class ConfigureShiftsDlg : RadWindow
    {
        /// <summary>
        /// Must be assigned by the caller before the user selects a shift or a day, because both
        /// selection handlers read CanAddShifts from it without a null check.
        /// </summary>
        public HumanResourceViewModel CurrentUserLogin { get; set; }

        #region ctor

        /// <summary>
        /// ResetShifts runs after InitializeComponent because it binds lvShifts, which only exists
        /// once the XAML has been loaded.
        /// </summary>
        public ConfigureShiftsDlg()
        {
            InitializeComponent();
            this.ResetShifts();
        }

        #endregion ctor

        /// <summary>
        /// Scope inputs stay disabled until a day is selected. The colour palette is filled from
        /// CColorManager, and ButtonCreateShift_Click fills it again the same way after each new
        /// shift.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.EnableScopeInput(false);
            CColorManager cm = new CColorManager();
            this.CPShiftColor.MainPaletteItemsSource = cm.GetAvailableColors(false);
        }

        #region ConditionalFormat

        /// <summary>
        /// Resets the day, scope and button state for the newly selected shift, then enables
        /// actions only when the user has CanAddShifts. Items that are not tbl_Shifts, such as a
        /// grid placeholder row, are ignored.
        /// </summary>
        private void lvShifts_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            if (this.lvShifts.SelectedItem == null)
                return;

            if (!(this.lvShifts.SelectedItem is tbl_Shifts))
                return;

            tbl_Shifts shift = (tbl_Shifts)this.lvShifts.SelectedItem;
            this.RefreshShiftDays(shift);

            // The scopes list is cleared because any shown scopes belong to a day of the
            // previously selected shift.
            this.EnableScopeInput(false);
            this.lvShiftScopes.DataContext = null;
            this.ButtonDeleteSelectedShift.IsEnabled = false;
            this.ButtonHideSelectedShift.IsEnabled = false;

            // Zeitbereich zum ändern nur aktiven wenn noch nicht freigegeben
            if (CurrentUserLogin.CanAddShifts == true)
            {
                // A shift can only be deleted outright while it is not active. Hiding it is
                // allowed in either state. Apply-to-all stays off until a day is chosen.
                if (shift.SH_IsActive != true)
                    this.ButtonDeleteSelectedShift.IsEnabled = true;
                this.ButtonApplyAllScope.IsEnabled = false;
                this.ButtonHideSelectedShift.IsEnabled = true;
            }
        }

        /// <summary>
        /// Rebinds the grid to a new snapshot of all shifts whose SH_IsDeleted is false, so hidden
        /// shifts disappear and newly saved ones appear. If the query fails, the error is only
        /// traced and the grid keeps its previous list.
        /// </summary>
        protected void ResetShifts()
        {
            try
            {
                // Lade alle Shift in die Control
                this.lvShifts.DataContext = new ObservableCollection<tbl_Shifts>(from s in App.DBEntities.tbl_Shifts
                                                                                 where s.SH_IsDeleted == false
                                                                                 select s);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
            }
        }

        #endregion ConditionalFormat

        #region Shifts

        /// <summary>
        /// Copies the shift's days into a new ObservableCollection. Later changes to the entity
        /// collection do not show until this method is called again.
        /// </summary>
        protected void RefreshShiftDays(tbl_Shifts shift)
        {
            ObservableCollection<tbl_ShiftDays> shiftDayList = new ObservableCollection<tbl_ShiftDays>(shift.tbl_ShiftDays);

            this.lvShiftDays.DataContext = shiftDayList;
        }

        /// <summary>
        /// Same snapshot approach as RefreshShiftDays. AddScopeToDatabase and DeleteScope call it
        /// after each save so the list matches the database.
        /// </summary>
        protected void RefreshShiftScopes(tbl_ShiftDays day)
        {
            ObservableCollection<tbl_ShiftScopes> shiftScopesList = new ObservableCollection<tbl_ShiftScopes>(day.tbl_ShiftScopes);

            this.lvShiftScopes.DataContext = shiftScopesList;
        }

        /// <summary>
        /// Validates first, so AddShift only runs with a name, a non-black colour and at least one
        /// day. On success the palette is reloaded, because the colour choice is the one input
        /// ClearInputs leaves untouched.
        /// </summary>
        private void ButtonCreateShift_Click(object sender, RoutedEventArgs e)
        {
            if (!this.CheckInput()) return;

            bool bAdded = this.AddShift();
            if (!bAdded)
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftAddError, Properties.Resources.Error, MessageBoxButton.OK,
                                     MessageBoxImage.Exclamation);
                return;
            }

            // Reset available shift colors
            CColorManager cm = new CColorManager();
            this.CPShiftColor.MainPaletteItemsSource = cm.GetAvailableColors(false);
        }

        /// <summary>
        /// Builds a shift plus one tbl_ShiftDays row per checked weekday, commits them in a single
        /// SaveChanges, then reloads the grid and clears the form. Returns false, with the
        /// exception traced, if anything throws.
        /// </summary>
        public bool AddShift()
        {
            try
            {
                // Shift anlegen
                tbl_Shifts shift = App.DBEntities.tbl_Shifts.CreateObject();
                shift.SH_Name = this.TextBoxShiftName.Text;
                // Start and end fields of the shift itself are set to zero. The working times are
                // kept per day as tbl_ShiftScopes instead.
                shift.SH_StartTime = 0;
                shift.SH_StartWeekDay = 0;
                shift.SH_EndTime = 0;
                shift.SH_EndWeekDay = 0;
                // Alpha is dropped and each channel becomes two hex digits, e.g. R=255, G=128, B=0
                // gives "#FF8000".
                string hexColor = String.Format("#{0:X2}{1:X2}{2:X2}", this.CPShiftColor.SelectedColor.R, this.CPShiftColor.SelectedColor.G, this.CPShiftColor.SelectedColor.B);
                shift.SH_Color = hexColor;

                App.DBEntities.AddTotbl_Shifts(shift);

                // Tage anlegen abhänging von Checkbox
                if (chkbxMnd.IsChecked.HasValue)
                {
                    // A null IsChecked (indeterminate state) is treated like unchecked, and no day
                    // row is created for it. The same pattern repeats for each weekday.
                    if ((bool)chkbxMnd.IsChecked == true)
                    {
                        // Montag
                        tbl_ShiftDays day = App.DBEntities.tbl_ShiftDays.CreateObject();
                        day.SD_Day = 1;
                        day.tbl_Shifts = shift;

                        App.DBEntities.AddTotbl_ShiftDays(day);
                    }
                }

                if (chkbxThsday.IsChecked.HasValue)
                {
                    if ((bool)chkbxThsday.IsChecked == true)
                    {
                        // Dienstag
                        tbl_ShiftDays day = App.DBEntities.tbl_ShiftDays.CreateObject();
                        day.SD_Day = 2;
                        day.tbl_Shifts = shift;

                        App.DBEntities.AddTotbl_ShiftDays(day);
                    }
                }

                if (chkbxWndsday.IsChecked.HasValue)
                {
                    if ((bool)chkbxWndsday.IsChecked == true)
                    {
                        // Mittwoch
                        tbl_ShiftDays day = App.DBEntities.tbl_ShiftDays.CreateObject();
                        day.SD_Day = 3;
                        day.tbl_Shifts = shift;

                        App.DBEntities.AddTotbl_ShiftDays(day);
                    }
                }

                if (chkbxThrday.IsChecked.HasValue)
                {
                    if ((bool)chkbxThrday.IsChecked == true)
                    {
                        // Donnerstag
                        tbl_ShiftDays day = App.DBEntities.tbl_ShiftDays.CreateObject();
                        day.SD_Day = 4;
                        day.tbl_Shifts = shift;

                        App.DBEntities.AddTotbl_ShiftDays(day);
                    }
                }

                if (chkbxFrday.IsChecked.HasValue)
                {
                    if ((bool)chkbxFrday.IsChecked == true)
                    {
                        // Freitag
                        tbl_ShiftDays day = App.DBEntities.tbl_ShiftDays.CreateObject();
                        day.SD_Day = 5;
                        day.tbl_Shifts = shift;

                        App.DBEntities.AddTotbl_ShiftDays(day);
                    }
                }

                if (chkbxSatDay.IsChecked.HasValue)
                {
                    if ((bool)chkbxSatDay.IsChecked == true)
                    {
                        // Samstag
                        tbl_ShiftDays day = App.DBEntities.tbl_ShiftDays.CreateObject();
                        day.SD_Day = 6;
                        day.tbl_Shifts = shift;

                        App.DBEntities.AddTotbl_ShiftDays(day);
                    }
                }

                if (chkbxSunday.IsChecked.HasValue)
                {
                    if ((bool)chkbxSunday.IsChecked == true)
                    {
                        // Sonntag
                        tbl_ShiftDays day = App.DBEntities.tbl_ShiftDays.CreateObject();
                        // Sunday is stored as 0, not 7, so day numbers run 0 to 6 with Monday as
                        // 1.
                        day.SD_Day = 0;
                        day.tbl_Shifts = shift;

                        App.DBEntities.AddTotbl_ShiftDays(day);
                    }
                }

                // The shift and all its day rows are written together here. If this throws, false
                // is returned and the grid is not reloaded.
                App.DBEntities.SaveChanges();

                // Schicht-Liste anpassen
                this.ResetShifts();

                // Eingabe leeren
                this.ClearInputs();

                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, showing a message and focusing the
        /// offending control where there is one.
        /// </summary>
        public bool CheckInput()
        {
            if (String.IsNullOrEmpty(this.TextBoxShiftName.Text))
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftAddNoName, Properties.Resources.Error, MessageBoxButton.OK,
                                     MessageBoxImage.Exclamation);
                this.TextBoxShiftName.Focus();
                return false;
            }

            var color = this.CPShiftColor.SelectedColor;
            // Black counts as "no colour chosen", so a shift can never be saved with black as its
            // colour.
            if (this.CPShiftColor.SelectedColor == Colors.Black)
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftAddNoColor, Properties.Resources.Error, MessageBoxButton.OK,
                                     MessageBoxImage.Exclamation);
                this.CPShiftColor.Focus();
                return false;
            }
            // Prüfen ob Tage für die Schichten aktiviert wurden
            bool bDayIsSelected = false;
            // Any one checked weekday is enough. A null IsChecked counts as unchecked, as in
            // AddShift.
            if (this.chkbxMnd.IsChecked != null)
                if ((bool) this.chkbxMnd.IsChecked)
                    bDayIsSelected = true;
            if (this.chkbxThsday.IsChecked != null)
                if ((bool)this.chkbxThsday.IsChecked)
                    bDayIsSelected = true;
            if (this.chkbxWndsday.IsChecked != null)
                if ((bool)this.chkbxWndsday.IsChecked)
                    bDayIsSelected = true;
            if (this.chkbxThrday.IsChecked != null)
                if ((bool)this.chkbxThrday.IsChecked)
                    bDayIsSelected = true;
            if (this.chkbxFrday.IsChecked != null)
                if ((bool)this.chkbxFrday.IsChecked)
                    bDayIsSelected = true;
            if (this.chkbxSatDay.IsChecked != null)
                if ((bool)this.chkbxSatDay.IsChecked)
                    bDayIsSelected = true;
            if (this.chkbxSunday.IsChecked != null)
                if ((bool)this.chkbxSunday.IsChecked)
                    bDayIsSelected = true;
            // Wenn nein Meldung ausgeben und zurück zur Eingabe
            if (!bDayIsSelected)
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftAddNoDaySelected, Properties.Resources.Error, MessageBoxButton.OK,
                                     MessageBoxImage.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the name and all weekday boxes. The selected colour is left as it is.
        /// </summary>
        protected void ClearInputs()
        {
            this.TextBoxShiftName.Text = String.Empty;
            this.chkbxMnd.IsChecked = false;
            this.chkbxThsday.IsChecked = false;
            this.chkbxWndsday.IsChecked = false;
            this.chkbxThrday.IsChecked = false;
            this.chkbxFrday.IsChecked = false;
            this.chkbxSatDay.IsChecked = false;
            this.chkbxSunday.IsChecked = false;
        }

        /// <summary>
        /// Loads the selected day's scopes and rebuilds the hour pickers. Editing is then allowed
        /// only for a shift that is not yet active and a user with CanAddShifts.
        /// </summary>
        private void lvShiftDays_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            if (this.lvShiftDays.SelectedItem == null)
                return;

            // A direct cast: any selected item that is not a tbl_ShiftDays would throw here.
            tbl_ShiftDays day = (tbl_ShiftDays)this.lvShiftDays.SelectedItem;

            // Lade die Zeiten
            this.RefreshShiftScopes(day);
            // BuildTimeScopes sets the enabled state from the remaining free hours, but the
            // EnableScopeInput call below replaces that with the result of the permission and
            // activation check.
            this.BuildTimeScopes(day);

            // Zeitbereich zum ändern nur aktiven wenn noch nicht freigegeben
            if (day.tbl_Shifts.SH_IsActive == false && CurrentUserLogin.CanAddShifts == true)
            {
                EnableScopeInput(true);
                this.ButtonApplyAllScope.IsEnabled = true;
            }
            else
            {
                EnableScopeInput(false);
                this.ButtonApplyAllScope.IsEnabled = false;
            }
        }

        /// <summary>
        /// Adds one scope to the selected day. The start must not lie before the latest existing
        /// end of that day. After a successful add, the pickers are moved forward to the next hour.
        /// </summary>
        private void ButtonAddScope_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckScopeInput()) return;

            try
            {
                // Hole die aktuell gewählten Stunden aus der Combo
                TimeSpan selectedStart = ShiftStartTime.SelectedTime.Value;
                TimeSpan selectedEnd = ShiftEndTime.SelectedTime.Value;

                // Konvertiere das Ende ind das Format 0 - 1440
                int iScopeStart = System.Convert.ToInt32(selectedStart.TotalMinutes);
                // Both times become minutes since midnight, e.g. 08:00 gives 480 and 16:00 gives
                // 960, the unit used in SC_Start and SC_End.
                int iScopeEnd = System.Convert.ToInt32(selectedEnd.TotalMinutes);

                // Hole den ausgewählten Tag
                tbl_ShiftDays day = (tbl_ShiftDays)this.lvShiftDays.SelectedItem;

                bool bAdded = false;
                // Prüfe ob für den Tag bereits Scopes für den Tag existieren, wenn keine vorhanden sind 
                // diese nicht prüfen
                if (day.tbl_ShiftScopes.Count == 0)
                {
                    // A day with no scopes has nothing to overlap, so the new scope is stored
                    // directly.
                    bAdded = this.AddScopeToDatabase(iScopeStart, iScopeEnd, day);
                    if (!bAdded)
                    {
                        RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftAddScopeError, Properties.Resources.Error, MessageBoxButton.OK,
                                             MessageBoxImage.Exclamation);
                    }
                    else
                    {
                        // Changed defauklts in inputs to end+1
                        this.ShiftStartTime.SelectedTime = selectedEnd.Add(new TimeSpan(1, 0, 0));
                        // Suggests the next slot one hour after the new end, e.g. an end of 16:00
                        // gives a start of 17:00 and an end of 18:00.
                        this.ShiftEndTime.SelectedTime = this.ShiftStartTime.SelectedTime.Value.Add(new TimeSpan(1, 0, 0));
                    }
                }
                else
                {
                    // Start der aktuellen Zeit muss nach dem Ende der letzten Zeit sein
                    int iOldEnd = day.tbl_ShiftScopes.OrderByDescending(c => c.SC_End).First().SC_End;

                    // Compares against the highest SC_End of the day. With an existing end at 480,
                    // a start of 480 is accepted and a start of 420 is rejected as an overlap.
                    if (iScopeStart < iOldEnd)
                    {
                        RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftAddScopeScopeOverlap, Properties.Resources.Error, MessageBoxButton.OK,
                                             MessageBoxImage.Exclamation);
                        return;
                    }
                    else
                    {
                        // Schicht-Scope in die Datenbank speichern
                        bAdded = this.AddScopeToDatabase(iScopeStart, iScopeEnd, day);
                        if (!bAdded)
                        {
                            RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftAddScopeError, Properties.Resources.Error, MessageBoxButton.OK,
                                                 MessageBoxImage.Exclamation);
                        }
                        else
                        {
                            this.ShiftStartTime.SelectedTime = selectedEnd.Add(new TimeSpan(1, 0, 0));
                            this.ShiftEndTime.SelectedTime = this.ShiftStartTime.SelectedTime.Value.Add(new TimeSpan(1, 0, 0));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are only traced, so a failure outside AddScopeToDatabase shows no
                // message to the user.
                System.Diagnostics.Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Saves a single scope immediately, then reloads the day's scope list and the picker hours
        /// so the next choice starts after this scope. Returns false, with the exception traced, on
        /// any error.
        /// </summary>
        public bool AddScopeToDatabase(int iScopeStart, int iScopeEnd, tbl_ShiftDays day)
        {
            try
            {
                tbl_ShiftScopes scope = App.DBEntities.tbl_ShiftScopes.CreateObject();
                scope.SC_Start = iScopeStart;
                scope.SC_End = iScopeEnd;
                scope.tbl_ShiftDays = day;
                App.DBEntities.AddTotbl_ShiftScopes(scope);
                App.DBEntities.SaveChanges();

                // Aktualisiere die Scopes und lade diese erneut
                this.RefreshShiftScopes(day);
                this.BuildTimeScopes(day);
                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Fills the start picker with whole hours from the hour after the latest scope end up to
        /// 23:00. The end picker gets the same hours minus the first one, so an end always lies at
        /// least one hour after the earliest allowed start. Inputs are enabled only if at least one
        /// end hour remains.
        /// </summary>
        protected void BuildTimeScopes(tbl_ShiftDays day)
        {
            ObservableCollection<TimeSpan> startTimes = new ObservableCollection<TimeSpan>();
            ObservableCollection<TimeSpan> endTimes = new ObservableCollection<TimeSpan>();

            int iStart = 0;
            // Hole das aktuelle Ende
            if (day.tbl_ShiftScopes.Count != 0)
            {
                // Integer division drops the minutes before the hour is advanced. A latest end of
                // 510 (08:30) gives 8, then 9, so starts run 09:00 to 23:00 and ends run 10:00 to
                // 23:00.
                iStart = day.tbl_ShiftScopes.Max(c => c.SC_End) / 60;
                iStart++;
            }

            // Baue die kompletten Zeiteinträge durch wobei die Stunden der vorhanden Zeitschleife nicht eingebaut werden
            bool bHasEntries = false;
            // With no scopes, starts run 00:00 to 23:00 and ends 01:00 to 23:00. If the latest end
            // reaches 23:00 or later, iStart becomes 24 and both lists stay empty.
            for (int i = iStart; i < 24; i++)
            {
                startTimes.Add(new TimeSpan(i, 0, 0));

                // Die ersten Stunden der vorhandenen Zeiten nicht im endtime Control einfügen da sie hier 
                // nicht verwendet werden können
                if (i != iStart)
                {
                    // With iStart at 23 the end list stays empty, so bHasEntries is false even
                    // though one start hour exists.
                    endTimes.Add(new TimeSpan(i, 0, 0));
                    bHasEntries = true;
                }
            }

            // Die Datenquellen neu setzen
            this.ShiftStartTime.ClockItemsSource = startTimes;
            this.ShiftEndTime.ClockItemsSource = endTimes;

            this.EnableScopeInput(bHasEntries);
        }

        /// <summary>
        /// Always disables the scope delete button, whatever bEnable is. It is enabled again only
        /// by lvShiftScopes_SelectionChanged for a shift that is not active.
        /// </summary>
        protected void EnableScopeInput(bool bEnable)
        {
            this.ShiftStartTime.IsEnabled = bEnable;
            this.ShiftEndTime.IsEnabled = bEnable;
            this.ButtonAddScope.IsEnabled = bEnable;
            this.ButtonDeleteScope.IsEnabled = false;
        }

        /// <summary>
        /// Requires both times, a start not later than the end, and a selected day. Equal start and
        /// end pass, giving a zero-length scope.
        /// </summary>
        protected bool CheckScopeInput()
        {
            if (this.ShiftStartTime.SelectedTime == null)
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftAddScopeNoStart, Properties.Resources.Error, MessageBoxButton.OK,
                                     MessageBoxImage.Exclamation);
                this.ShiftStartTime.Focus();
                return false;
            }

            if (this.ShiftEndTime.SelectedTime == null)
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftAddScopeNoEnd, Properties.Resources.Error, MessageBoxButton.OK,
                                     MessageBoxImage.Exclamation);
                this.ShiftEndTime.Focus();
                return false;
            }

            if (this.ShiftStartTime.SelectedTime.Value.TotalMinutes > ShiftEndTime.SelectedTime.Value.TotalMinutes)
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftAddScopeEndBeforeStart, Properties.Resources.Error, MessageBoxButton.OK,
                                     MessageBoxImage.Exclamation);
                this.ShiftEndTime.Focus();
                return false;
            }

            // Checked last, but ButtonAddScope_Click depends on it before casting the selected
            // day.
            if (this.lvShiftDays.SelectedItem == null)
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftAddScopeNoDaySelected, Properties.Resources.Error, MessageBoxButton.OK,
                                     MessageBoxImage.Exclamation);
                this.lvShiftDays.Focus();
                return false;
            }

            return true;
        }

        #endregion Shifts

        /// <summary>
        /// Asks for confirmation, then removes the selected shift from the database for good rather
        /// than only hiding it.
        /// </summary>
        private void DeleteSelectedShift_Click(object sender, RoutedEventArgs e)
        {
            if (this.lvShifts.SelectedItem == null)
                return;

            MessageBoxResult result = RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftDeleteQuestion,
                                     Properties.Resources.Question, MessageBoxButton.YesNo, MessageBoxImage.Question);
            // Check the user answer
            if (result == MessageBoxResult.No)
                return;
            
            // Passing true makes DeleteSelectedShift call DeleteObject instead of setting
            // SH_IsDeleted.
            bool bDeleted = DeleteSelectedShift(true);
            // Wenn ein Fehler beim Löschen auftritt, wird dieser gemeldet
            if (!bDeleted)
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftDeleteError, Properties.Resources.Error, MessageBoxButton.OK,
                                         MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Either removes the selected shift, or only flags it with SH_IsDeleted so ResetShifts
        /// filters it out. In both cases the change is saved and the day and scope lists are
        /// cleared. By default it only flags the shift.
        /// </summary>
        public bool DeleteSelectedShift(bool bDefiniteDelete = false)
        {
            if (this.lvShifts.SelectedItem == null)
                return false;

            try
            {
                tbl_Shifts shift = (tbl_Shifts)this.lvShifts.SelectedItem;

                if (bDefiniteDelete)
                    // Den Eintrag löschen
                    App.DBEntities.DeleteObject(shift);
                else
                    // Eintrag lediglich ausblenden
                    shift.SH_IsDeleted = true;

                App.DBEntities.SaveChanges();

                // The days and scopes shown belonged to the removed shift, so both lists are
                // emptied and the scope inputs locked before the grid reloads.
                this.EnableScopeInput(false);
                this.lvShiftScopes.DataContext = null;
                this.lvShiftDays.DataContext = null;
                this.ResetShifts();

                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Marks the shift active and saves. Active shifts no longer allow scope edits,
        /// apply-to-all or outright deletion through the selection handlers.
        /// </summary>
        public bool ActivateSelectedShift(tbl_Shifts shift)
        {
            try
            {
                shift.SH_IsActive = true;
                App.DBEntities.SaveChanges();

                this.EnableScopeInput(false);
                this.lvShiftScopes.DataContext = null;
                this.lvShiftDays.DataContext = null;
                this.ButtonDeleteSelectedShift.IsEnabled = false;
                this.ResetShifts();

                return true;
            }
            catch (Exception ex)
            {
                // Roll back changes
                try
                {
                    // StoreWins reloads the shift's values from the database, so the unsaved
                    // SH_IsActive change does not linger in the shared context. A failure here is
                    // only traced.
                    App.DBEntities.Refresh(RefreshMode.StoreWins, shift);
                }
                catch (Exception innerEx)
                {
                    System.Diagnostics.Trace.TraceError(innerEx.ToString());
                }
                
                System.Diagnostics.Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// True only when the shift has at least one day and every day has at least one scope.
        /// Example: Monday with two scopes and Tuesday with none gives false.
        /// </summary>
        protected bool IsShiftConfigured(tbl_Shifts shift)
        {
            bool bIsConfigured = false;
            // Wenn Days an einem Shift vorhanden sind
            if (shift.tbl_ShiftDays.Count > 0)
            {
                bool bCheckedConfigured = true;
                // Prüfe ob alle Shift Days mit Scopes gefüllt sind
                foreach (tbl_ShiftDays day in shift.tbl_ShiftDays)
                {
                    // Wenn keine Scopes an einem Shift existieren, diesen nicht aktivieren lassen
                    if (day.tbl_ShiftScopes.Count == 0)
                    {
                        bCheckedConfigured = false;
                        break;
                    }
                }

                bIsConfigured = bCheckedConfigured;
            }

            return bIsConfigured;
        }

        /// <summary>
        /// True when the day has at least one scope, the same per-day rule IsShiftConfigured
        /// applies in its loop.
        /// </summary>
        protected bool IsDayConfigured(tbl_ShiftDays day)
        {
            bool bIsConfigured = false;
            if (day.tbl_ShiftScopes.Count > 0)
            {
                bIsConfigured = true;
            }

            return bIsConfigured;
        }

        /// <summary>
        /// The confirmation comes first. The configuration check runs only after the user has
        /// answered yes.
        /// </summary>
        private void ActivateShift_Click(object sender, RoutedEventArgs e)
        {
            if (this.lvShifts.SelectedItem == null)
                return;

            MessageBoxResult result = RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftActivsateQuestion,
                                      Properties.Resources.Question, MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Check the user answer
            if (result == MessageBoxResult.No)
                return;

            tbl_Shifts shift = (tbl_Shifts)this.lvShifts.SelectedItem;

            // Prüfe ob alle Einstellungen am Shift abgeschlossen sind
            if (!this.IsShiftConfigured(shift))
            {
                // Activation is refused while any day lacks a scope or the shift has no days.
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftActivateNotConfigured, Properties.Resources.Information, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            bool bActivated = ActivateSelectedShift(shift);

            if (!bActivated)
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftActivateError, Properties.Resources.Error, MessageBoxButton.OK,
                                         MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes the selected scope, and on success enables the add button
        /// again.
        /// </summary>
        private void ButtonDeleteScope_Click(object sender, RoutedEventArgs e)
        {
            if (this.lvShiftScopes.SelectedItem == null)
                return;

            // Frage ob gelöscht werden soll
            MessageBoxResult result = RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftScopeDelete,
                                      Properties.Resources.Question, MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Check the user answer
            if (result == MessageBoxResult.No)
                return;

            tbl_ShiftScopes scope = (tbl_ShiftScopes)this.lvShiftScopes.SelectedItem;
            
            // Lösche den Schicht-Scope
            bool bDeleted = this.DeleteScope(scope);

            // Meldung bei Fehler
            if (!bDeleted)
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftScopeDeleteError, Properties.Resources.Error, MessageBoxButton.OK,
                                         MessageBoxImage.Exclamation);
                return;
            }
            else
            {
                // DeleteScope has already rebuilt the pickers and set the input state, and this
                // turns the add button on regardless of that result.
                this.ButtonAddScope.IsEnabled = true;
            }

        }

        /// <summary>
        /// The delete button follows the owning shift's state: enabled while the shift is not
        /// active, disabled once it is.
        /// </summary>
        private void lvShiftScopes_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            if (this.lvShiftScopes.SelectedItem == null)
                return;

            tbl_ShiftScopes scope = (tbl_ShiftScopes)this.lvShiftScopes.SelectedItem;

            // Zeitbereich zum ändern nur aktiven wenn noch nicht freigegeben
            if (scope.tbl_ShiftDays.tbl_Shifts.SH_IsActive == false)
                this.ButtonDeleteScope.IsEnabled = true;
            else
                this.ButtonDeleteScope.IsEnabled = false;
        }

        /// <summary>
        /// Deletes the scope, saves, and rebuilds the day's scope list and picker hours, so an
        /// earlier start becomes possible again. The owning day is read before the delete so it is
        /// at hand for the refresh.
        /// </summary>
        protected bool DeleteScope(tbl_ShiftScopes scope)
        {
            try
            {
                // Hole den Tag an dem der Scope hängt
                tbl_ShiftDays day = scope.tbl_ShiftDays;
                App.DBEntities.DeleteObject(scope);
                App.DBEntities.SaveChanges();

                // Lade die Zeiten
                this.RefreshShiftScopes(day);
                this.BuildTimeScopes(day);

                return true;
            }
            catch (Exception ex)
            {
                // Roll back changes
                try
                {
                    // StoreWins reloads the scope from the database so the pending deletion is
                    // dropped from the shared context. A failure here is only traced.
                    App.DBEntities.Refresh(RefreshMode.StoreWins, scope);
                }
                catch (Exception innerEx)
                {
                    System.Diagnostics.Trace.TraceError(innerEx.ToString());
                }
                
                System.Diagnostics.Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Asks for confirmation, then copies the selected day's scopes to every other day of the
        /// same shift that has none yet.
        /// </summary>
        private void ButtonApplyAllScope_Click(object sender, RoutedEventArgs e)
        {
            if (this.lvShiftDays.SelectedItem == null)
                return;

            MessageBoxResult result = RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftApplyAllScopes,
                                      Properties.Resources.Question, MessageBoxButton.YesNo, MessageBoxImage.Question);
            // Check the user answer
            if (result == MessageBoxResult.No)
                return;

            tbl_ShiftDays day = (tbl_ShiftDays)this.lvShiftDays.SelectedItem;
            
            // Scopes auf die anderen Tage kopieren die noch keine Eintragungen haben
            bool bCopied = this.ApplyScopesToEmptyDays(day);
            if (!bCopied)
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftApplyError, Properties.Resources.Error, MessageBoxButton.OK,
                                         MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Days that already have scopes are left untouched. All copies are saved in one
        /// SaveChanges. Example: Monday with 360 to 840, Tuesday empty and Wednesday with its own
        /// scope gives Tuesday a copy of 360 to 840 and leaves Wednesday as it is. The displayed
        /// lists are not reloaded, since the selected source day's scopes do not change.
        /// </summary>
        protected bool ApplyScopesToEmptyDays(tbl_ShiftDays dayToCopyFrom)
        {
            List<tbl_ShiftScopes> addedScopes = new List<tbl_ShiftScopes>();
            try
            {
                // Lade den Shift
                tbl_Shifts shift = dayToCopyFrom.tbl_Shifts;
                // Suche alle anderen Tage an der Shift die bisher keine Scopes haben
                foreach (tbl_ShiftDays day in shift.tbl_ShiftDays)
                {
                    // Nicht den Tag selbst da sonst Endlosschleife
                    if (day.Equals(dayToCopyFrom))
                        continue;

                    // This check stops existing scopes from being mixed with the copies.
                    if (day.tbl_ShiftScopes.Count > 0)
                        continue;

                    // Alle Scopes des copyDays zum aktuellen Tag kopieren
                    foreach (tbl_ShiftScopes scopeToCopy in dayToCopyFrom.tbl_ShiftScopes)
                    {
                        tbl_ShiftScopes scope = App.DBEntities.tbl_ShiftScopes.CreateObject();
                        scope.SC_Start = scopeToCopy.SC_Start;
                        scope.SC_End = scopeToCopy.SC_End;
                        scope.tbl_ShiftDays = day;

                        App.DBEntities.AddTotbl_ShiftScopes(scope);
                        // Each new scope is tracked so it can be detached from the shared context
                        // if saving fails.
                        addedScopes.Add(scope);
                    }
                }

                App.DBEntities.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                // Roll back changes
                try
                {
                    // Detaching the new scopes keeps them from being saved by a later SaveChanges
                    // elsewhere in the dialog. The shift is then reloaded from the database.
                    foreach (tbl_ShiftScopes addedScope in addedScopes)
                        App.DBEntities.Detach(addedScope);
                    App.DBEntities.Refresh(RefreshMode.StoreWins, dayToCopyFrom.tbl_Shifts);
                }
                catch (Exception innerEx)
                {
                    System.Diagnostics.Trace.TraceError(innerEx.ToString());
                }
                
                System.Diagnostics.Trace.TraceError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Hides the shift by passing false, so it only gets SH_IsDeleted and stays in the
        /// database.
        /// </summary>
        private void HideSelectedShift_Click(object sender, RoutedEventArgs e)
        {
            if (this.lvShifts.SelectedItem == null)
                return;

            MessageBoxResult result = RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftHideQuestion,
                                     Properties.Resources.Question, MessageBoxButton.YesNo, MessageBoxImage.Question);
            // Check the user answer
            if (result == MessageBoxResult.No)
                return;

            bool bDeleted = DeleteSelectedShift(false);
            if (!bDeleted)
            {
                RadWrapper.RadMessageBox.Show(this, Properties.Resources.ShiftHideError, Properties.Resources.Error, MessageBoxButton.OK,
                                         MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// When the shift context menu opens on a grid row, that row becomes selected and current,
        /// so menu commands act on the clicked shift. Opened anywhere else, the menu closes again
        /// at once.
        /// </summary>
        private void cmShifts_Opened(object sender, RoutedEventArgs e)
        {
            RadContextMenu menu = sender as RadContextMenu;

            GridViewRow clickedRow = menu.GetClickedElement<GridViewRow>();
            if (clickedRow != null)
            {
                // Selecting the row also raises lvShifts_SelectionChanged, which loads the clicked
                // shift's days and button states.
                clickedRow.IsSelected = clickedRow.IsCurrent = true;
                GridViewCell clickedCell = menu.GetClickedElement<GridViewCell>();
                if (clickedCell != null)
                {
                    clickedCell.IsCurrent = true;
                }
                // Gives the menu items the clicked shift as their binding source.
                menu.DataContext = clickedRow.DataContext;
            }
            else
            {
                menu.IsOpen = false;
            }
        }

        /// <summary>
        /// Runs after a grid cell edit. The user confirms the rename, and then the change already
        /// applied to the entity is saved. If the user declines, the edit is cancelled and the name
        /// restored.
        /// </summary>
        private void lvShifts_CellEditEnded(object sender, GridViewCellEditEndedEventArgs e)
        {
            // Nothing happens when the value is unchanged or the edit was cancelled, so no
            // question is shown.
            if (e.NewData.Equals(e.OldData))
                return;

            if (e.EditAction.Equals(Telerik.Windows.Controls.GridView.GridViewEditAction.Cancel))
                return;

            string sQuestion = Properties.Resources.ShiftRenameQuestion;
            // The resource text takes the old value as {0} and the new value as {1}.
            sQuestion = String.Format(sQuestion, e.OldData.ToString(), e.NewData.ToString());

            MessageBoxResult result = RadWrapper.RadMessageBox.Show(this, sQuestion, Properties.Resources.Question,
                                      MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Check the user answer
            if (result.Equals(MessageBoxResult.No))
            {
                // The old name is also written back to the entity, since the grid has already
                // pushed the new value into the shared context, and it would otherwise be saved by
                // the next SaveChanges.
                e.Handled = true;
                this.lvShifts.CancelEdit();
                tbl_Shifts editedShift = e.Cell.DataContext as tbl_Shifts;
                if (editedShift != null)
                    editedShift.SH_Name = e.OldData.ToString();
                return;
            }

            try
            {
                // Saves every pending change in the shared context, not only the rename. A failure
                // is traced and not shown to the user.
                App.DBEntities.SaveChanges();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
            }
        }
    }
}
