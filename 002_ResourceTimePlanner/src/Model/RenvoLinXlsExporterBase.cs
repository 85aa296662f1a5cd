/*
 * Base for exporters that write scheduler appointments, keyed by timeslot, to an Excel workbook.
 * The constructor derives a title from the scheduler type and builds the export path from it.
 * Export then runs a fixed sequence: open the document, write the header, let the subclass write
 * the appointments, and save. The header fills rows 1 and 2 and is boxed through row 4, so
 * subclasses place their data from row 5 on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ResourceTimePlanner.Properties;
using System.Drawing;

namespace ResourceTimePlanner.Model
{
    public abstract class RenvoLinXlsExporterBase : CXlsExporterBase
    {
        /// <summary>
        /// Title used both as the header text and in the file name.
        /// </summary>
        public string SchedulerTypeName { get; set; }

        /// <summary>
        /// Scheduler types other than the three checked leave the name null; a non-empty addition
        /// is appended after a space.
        /// </summary>
        public RenvoLinXlsExporterBase(string strDirectoryPath, enSchedulerTypes schedulerType, string strSchedulerTypeNameAddition = "")
        {
            if (schedulerType.Equals(enSchedulerTypes.Shifts))
            {
                SchedulerTypeName = Resources.ShiftSchedule;
            }
            else if (schedulerType.Equals(enSchedulerTypes.Departments))
            {
                SchedulerTypeName = Resources.DepartmentSchedule;
            }
            else if (schedulerType.Equals(enSchedulerTypes.Employees))
            {
                SchedulerTypeName = Resources.EmployeesSchedule;
            }

            if (!string.IsNullOrEmpty(strSchedulerTypeNameAddition))
            {
                SchedulerTypeName = SchedulerTypeName + " " + strSchedulerTypeNameAddition;
            }

            // Must run after SchedulerTypeName is set, because the file name is built from it.
            ExportPath = GenerateExportPath(strDirectoryPath);
            HeaderText = SchedulerTypeName;
        }

        public enExcelExportReturnCodes Export(Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>> diAppointments)
        {
            // Only InitializationError stops the export here; any other code lets it continue.
            if (InitExcelDocument().Equals(enExcelExportReturnCodes.InitializationError))
            {
                return enExcelExportReturnCodes.InitializationError;
            }


            // An exception in the header, appointment or save step closes Excel through Quit and
            // is also reported as InitializationError.
            try
            {
                // add fixed header data to document
                AddHeaderToDocument(diAppointments);

                // add appointments to document
                AddAppointmentsToDocument(diAppointments);

                // save and quit
                return SaveDocument();

            }
            catch (Exception)
            {
                Quit();
                return enExcelExportReturnCodes.InitializationError;
            }
        }

        protected abstract void AddAppointmentsToDocument(Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>> diAppointments);

        /// <summary>
        /// Labels go in the first column, and each timeslot's weekday name and short date go in
        /// rows 1 and 2 of the next columns. The positions are offsets from the active cell, while
        /// the border range is fixed to start at A1.
        /// </summary>
        protected void AddHeaderToDocument(Dictionary<Telerik.Windows.Controls.ScheduleView.TimeSlot, List<CHumanResourceShiftAppointmentViewModel>> diAppointments)
        {
            Microsoft.Office.Interop.Excel.Range firstHeaderCell = ExcelApplication.ActiveCell;

            firstHeaderCell.Font.Bold = true;
            firstHeaderCell.get_Offset(1, 0).Font.Bold = true;

            firstHeaderCell.Value2 = "Tag";
            firstHeaderCell.get_Offset(1, 0).Value2 = "Datum";
            for (int i = 0; i < diAppointments.Keys.Count; i++)
            {
                // Key order sets the column order, and AddAppointmentsToDocument follows the same
                // order by enumerating the same keys.
                Telerik.Windows.Controls.ScheduleView.TimeSlot t = diAppointments.Keys.ElementAt(i);

                // Day name and date use the current culture's formats.
                firstHeaderCell.get_Offset(0, i + 1).Value2 = t.Start.ToString("dddd");
                firstHeaderCell.get_Offset(1, i + 1).Value2 = t.Start.ToShortDateString();

                firstHeaderCell.get_Offset(0, i + 1).ColumnWidth = 200;
                firstHeaderCell.get_Offset(0, i + 1).EntireColumn.AutoFit();
                firstHeaderCell.get_Offset(0, i + 1).HorizontalAlignment =
                    Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
            }

            // The last header column follows the timeslots. Example: 7 timeslots give 'H', so the
            // border covers A1:H4.
            string strEndCell = GetColumnName(diAppointments.Keys.Count + 1) + "4";

            Microsoft.Office.Interop.Excel.Range firstHeaderCellArea = ExcelWorkSheet["A1", strEndCell];
            firstHeaderCellArea.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
                Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic,
                Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic);
        }

        /// <summary>
        /// Excel's name of the column with this 1-based number: 1 gives "A", 26 "Z", 27 "AA".
        /// </summary>
        protected static string GetColumnName(int iColumn)
        {
            string strColumn = string.Empty;
            while (iColumn > 0)
            {
                // Decrementing first makes each digit run 0 to 25 with no zero column. For 28: it
                // becomes 27, 27 % 26 = 1 gives 'B', 27 / 26 = 1 then gives 'A', so 28 is "AB".
                iColumn--;
                strColumn = (char)('A' + iColumn % 26) + strColumn;
                iColumn /= 26;
            }
            return strColumn;
        }

        /// <summary>
        /// Dots and slashes in the short date and spaces in the file name become underscores. The
        /// directory is kept as given.
        /// </summary>
        protected string GenerateExportPath(string strDirectoryPath)
        {
            // Uses today's date in the current culture's short format.
            string strShortDate = DateTime.Now.ToShortDateString();
            strShortDate = strShortDate.Replace(".", "_").Replace("/", "_");

            string strFileName = SchedulerTypeName + "_" + strShortDate + ".pdf";
            string strFullPath = strDirectoryPath + "\\" + strFileName.Replace(" ", "_");
            return strFullPath;
        }
    }
}
