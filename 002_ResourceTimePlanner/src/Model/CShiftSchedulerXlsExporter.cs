/*
 * Writes a shift schedule into the Excel sheet below the header. Appointments are first regrouped
 * by department and then by timeslot, and each department becomes a block of rows starting at row
 * 5. Column A of a block holds the department name with its capacity, assigned hours and
 * utilization. Each following column matches one timeslot, in the order of the incoming
 * dictionary's keys, with one cell per appointment. Blocks stack downward, each as tall as its
 * busiest timeslot, and once all blocks are written every block and every table column gets a
 * medium border.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Drawing;
using System.Windows;
using Microsoft.Office.Interop.Excel;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// Supplies the abstract appointment step of the base exporter, which writes the header before
    /// this step and saves the workbook after it.
    /// </summary>
    public class CShiftSchedulerXlsExporter : RenvoLinXlsExporterBase
    {
        public CShiftSchedulerXlsExporter(string strDirectoryPath) : base(strDirectoryPath, enSchedulerTypes.Shifts)
        {
        }

        protected override void AddAppointmentsToDocument(Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>> diAppointments)
        {
            Dictionary<DepartmentViewModel, Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>>> diDepartmentAppointments
                = GetStructuredAppointments(diAppointments);

            // Row 5 sits just below the header box, which the base class borders over rows 1 to 4.
            Microsoft.Office.Interop.Excel.Range departmentStartCell = (Microsoft.Office.Interop.Excel.Range)ExcelWorkSheet.Cells[5, 1];

            // Row bookkeeping: iMaxCells is the previous block's height, iStartRowOffset is the
            // block's first row number and iApplyBorderAroundArea is its last row; after the loop
            // that last value marks the bottom of the table.
            int iMaxCells = 0;
            int iStartRowOffset = 0;
            bool bFirst = true;
            int iApplyBorderAroundArea = 0;
            foreach (DepartmentViewModel d in diDepartmentAppointments.Keys)
            {
                // Example: a first block whose busiest timeslot has 3 appointments spans rows 5 to
                // 7, so the next block starts at 5 + 3 = 8, which matches the cell moved down by 3
                // below.
                if (bFirst)
                {
                    iStartRowOffset += iMaxCells + 5;
                }
                else
                {
                    iStartRowOffset += iMaxCells;
                }

                // For the first department iMaxCells is still 0, so the cell stays at A5; after
                // that it moves down by the previous block's height.
                departmentStartCell = departmentStartCell.get_Offset(iMaxCells, 0);

                Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>> diTimeslots
                    = diDepartmentAppointments[d];

                double dTotalMinutesCapacity = 0;
                double dTotalMinutesOccupied = 0;

                // Capacity is the summed length of the department's appointments, and assigned
                // time is the summed length of the tasks attached to them.
                foreach (List<CHumanResourceShiftAppointmentViewModel> l in diTimeslots.Values)
                {
                    dTotalMinutesCapacity += l.Sum(x => x.Duration.TotalMinutes);
                    dTotalMinutesOccupied += l.Sum(x => x.AssociatedTasks.Sum(y => y.Duration.TotalMinutes));
                }

                double dTotalHoursCapacity = dTotalMinutesCapacity / 60;
                // Minutes are split into whole hours and a remainder: 150 minutes give 2.5 h,
                // floored to 2, leaving 30, so the text reads 2h 30m.
                double dDiffHoursCapacity = Math.Floor(dTotalHoursCapacity);
                double dRestMinutesCapacity = dTotalMinutesCapacity - (dDiffHoursCapacity * 60);
                string strCapacity = "Kapazität: " + dDiffHoursCapacity + "h " + dRestMinutesCapacity + "m";

                double dTotalHoursOccupied = dTotalMinutesOccupied / 60;
                double dDiffHoursOccupied = Math.Floor(dTotalHoursOccupied);
                double dRestMinutesOccupied = dTotalMinutesOccupied - (dDiffHoursOccupied * 60);
                string strOccupied = "Zuteilungen: " + dDiffHoursOccupied + "h " + dRestMinutesOccupied + "m";

                double dOccupionRatePercentage = 0;
                // With no capacity the rate stays 0 instead of dividing by zero; otherwise 90
                // assigned of 150 minutes, for example, gives 60.
                if (dTotalMinutesCapacity > 0)
                {
                    dOccupionRatePercentage = (dTotalMinutesOccupied * 100) / dTotalMinutesCapacity;
                }
                dOccupionRatePercentage = Math.Round(dOccupionRatePercentage, 2);
                string strResourceRate = "Auslastung: " + dOccupionRatePercentage + "%";

                // All four lines go into one cell, separated by line breaks.
                departmentStartCell.Value2 = d.Name + "\n" + strCapacity + "\n" + strOccupied + "\n" + strResourceRate;

                // Reset so this block's height is measured from scratch.
                iMaxCells = 0;

                int iTableIndex = 1;
                // Walks every timeslot, not just this department's, so iTableIndex keeps each
                // column aligned with the header; a timeslot with no appointments for this
                // department leaves its column empty.
                foreach (Telerik.Windows.Controls.ScheduleView.TimeSlot t in diAppointments.Keys)
                {
                    Microsoft.Office.Interop.Excel.Range cellRange = departmentStartCell.get_Offset(0, iTableIndex++);
                    if (diTimeslots.ContainsKey(t))
                    {
                        List<CHumanResourceShiftAppointmentViewModel> lAppsTs = diTimeslots[t];

                        // The block is as tall as this department's timeslot with the most
                        // appointments; every department key has at least one appointment, so the
                        // height is at least 1.
                        if (lAppsTs.Count > iMaxCells)
                        {
                            iMaxCells = lAppsTs.Count;
                        }

                        for (int i = 0; i < lAppsTs.Count; i++)
                        {
                            CHumanResourceShiftAppointmentViewModel appVm = lAppsTs[i];

                            string strText = appVm.Subject;
                            cellRange.get_Offset(i, 0).Value2 = strText;
                            cellRange.get_Offset(i, 0).BorderAround(
                                Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
                                Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin,
                                Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic,
                                System.Drawing.ColorTranslator.ToOle(Color.LightGray));

                            // The fill comes from the shift's HTML color, or white when no shift
                            // is set.
                            Color cl = appVm.Shift != null ? ColorTranslator.FromHtml(appVm.Shift.Color) : Color.White;
                            cellRange.get_Offset(i, 0).Interior.Color = ColorTranslator.ToOle(cl);

                            // Column A cells down the block take the department color, so the
                            // shaded band grows to the longest timeslot list seen.
                            Color c2 = ColorTranslator.FromHtml(d.Color);
                            departmentStartCell.get_Offset(i, 0).Interior.Color = ColorTranslator.ToOle(c2);

                            // The width is set to 200 first, then AutoFit resizes column A to its
                            // content.
                            departmentStartCell.get_Offset(i, 0).ColumnWidth = 200;
                            departmentStartCell.get_Offset(i, 0).EntireColumn.AutoFit();
                        }
                    }
                }

                // The block border runs from column A at the block's first row to the column after
                // the last timeslot.
                string line = "A" + iStartRowOffset;
                string strColumnX = GetColumnName(diAppointments.Keys.Count + 1);
                string strEndCell = string.Empty;
                // Both branches give the block's last row as first row plus height minus one: the
                // first block gives 3 + 4 = 7, and a later block starting at 8 with height 2 gives
                // 8 + 2 - 1 = 9.
                if (bFirst)
                {
                    iApplyBorderAroundArea = iMaxCells + 4;
                    bFirst = false;
                }
                else
                {
                    iApplyBorderAroundArea = iStartRowOffset + iMaxCells - 1;
                }
                strEndCell = strColumnX + iApplyBorderAroundArea.ToString();
                Microsoft.Office.Interop.Excel.Range cellRangeArea = ExcelWorkSheet[line, strEndCell];
                cellRangeArea.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
                Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic,
                Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic);
            }

            // Add table helper cells for setting alignment and border styles
            int startingRowForHelpers = iApplyBorderAroundArea;
            // Runs Count + 1 times to cover column A plus one column per timeslot; each column is
            // bordered from row 1 down to the last block's last row and centered.
            for (int i = 0; i <= diAppointments.Keys.Count; i++)
            {
                string strTableX = GetColumnName(i + 1);
                string strTableStart = strTableX + "1";
                string strTableEnd = strTableX + startingRowForHelpers.ToString();

                Microsoft.Office.Interop.Excel.Range cellRangeTable = ExcelWorkSheet[strTableStart, strTableEnd];
                cellRangeTable.EntireColumn.AutoFit();
                cellRangeTable.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                cellRangeTable.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
                Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic,
                Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic);
            }
        }

        /// <summary>
        /// Groups appointments by Department as a dictionary key, then by timeslot. A timeslot
        /// appears under a department only if that department has an appointment there, which is
        /// why the caller checks ContainsKey. Department must not be null, because it is used as a
        /// key.
        /// </summary>
        private Dictionary<DepartmentViewModel, Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>>> GetStructuredAppointments(Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>> diAppointments)
        {
            var diDepartmentAppointments = new Dictionary<DepartmentViewModel, Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>>>();
            foreach (Telerik.Windows.Controls.ScheduleView.TimeSlot t in diAppointments.Keys)
            {
                List<CHumanResourceShiftAppointmentViewModel> lCallAppVms = diAppointments[t];
                foreach (CHumanResourceShiftAppointmentViewModel appVm in lCallAppVms)
                {
                    // The first appointment for a department creates its inner dictionary, a new
                    // timeslot for a known department creates a new list, and any other
                    // appointment is appended to the existing list.
                    if (diDepartmentAppointments.ContainsKey(appVm.Department) == true)
                    {
                        var diTempTimeslots = diDepartmentAppointments[appVm.Department];
                        if (diTempTimeslots.ContainsKey(t) == true)
                        {
                            List<CHumanResourceShiftAppointmentViewModel> lTemp = diTempTimeslots[t];
                            lTemp.Add(appVm);
                        }
                        else
                        {
                            var lTemp = new List<CHumanResourceShiftAppointmentViewModel>();
                            lTemp.Add(appVm);
                            diTempTimeslots.Add(t, lTemp);
                        }
                    }
                    else
                    {
                        var lTemp = new List<CHumanResourceShiftAppointmentViewModel>();
                        lTemp.Add(appVm);

                        var diTemp = new Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>>();
                        diTemp.Add(t, lTemp);

                        diDepartmentAppointments.Add(appVm.Department, diTemp);
                    }
                }
            }
            return diDepartmentAppointments;
        }

    }
}
