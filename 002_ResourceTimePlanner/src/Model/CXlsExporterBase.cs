/*
 * Produces a PDF through Excel COM interop. InitExcelDocument starts a hidden Excel instance, adds
 * a new workbook and takes its first worksheet for derived exporters to fill. SaveDocument then
 * applies fixed page setup and exports the workbook as PDF to ExportPath. SaveDocument calls Quit
 * in every outcome, so each export needs a fresh InitExcelDocument. InitExcelDocument calls Quit
 * only when an exception is thrown.
 */
using System;
using System.Diagnostics;

using Itenso.TimePeriod;
using Microsoft.Office.Interop.Excel;
using ResourceTimePlanner.Properties;
namespace ResourceTimePlanner.Model
{
    public class CXlsExporterBase
    {
        protected Application ExcelApplication { get; set; }
        protected Workbook ExcelWorkBook { get; set; }
        protected Worksheet ExcelWorkSheet { get; set; }

        public String ExportPath { get; set; }
        public String HeaderText { get; set; }

        protected enExcelExportReturnCodes InitExcelDocument()
        {
            try
            {
                //init the excel
                ExcelApplication = new Application();
                if (ExcelApplication == null)
                {
                    return enExcelExportReturnCodes.InitializationError;
                }

                ExcelApplication.Visible = false;
                ExcelWorkBook = ExcelApplication.Workbooks.Add(Type.Missing);
                ExcelWorkSheet = (Worksheet)ExcelWorkBook.Worksheets[1];
                if (ExcelWorkSheet == null)
                {
                    return enExcelExportReturnCodes.InitializationError;
                }

                return enExcelExportReturnCodes.Success;
            }
            catch (Exception)
            {
                // Objects may be only partly set at this point. Quit traces its own exceptions, so
                // this path still returns InitializationError.
                Quit();
                return enExcelExportReturnCodes.InitializationError;
            }
        }

        protected enExcelExportReturnCodes SaveDocument()
        {
            try
            {
                //PAGE SETUP for better pdf export
                DoPageSetupForPDFExport();

                string FilePath = ExportPath;
                XlFixedFormatType Format = XlFixedFormatType.xlTypePDF;
                XlFixedFormatQuality Quality = XlFixedFormatQuality.xlQualityStandard;
                bool IncludeDocProps = true;
                bool IgnorePrintAreas = true;
                bool OpenAfterPublish = false;

                // Type.Missing for the page range exports all pages. With IgnorePrintAreas true,
                // any print areas set on the sheet are not applied.
                ExcelWorkBook.ExportAsFixedFormat(Format, FilePath,
                    Quality, IncludeDocProps, IgnorePrintAreas, Type.Missing, Type.Missing, OpenAfterPublish, Type.Missing);

                return enExcelExportReturnCodes.Success;
            }
            catch (Exception)
            {
                return enExcelExportReturnCodes.SaveError;
            }
            finally
            {
                // Runs after success and after failure, so the Excel objects are closed and
                // released and cannot be reused for a second save.
                Quit();
            }
        }

        private void DoPageSetupForPDFExport()
        {
            ExcelWorkSheet.PageSetup.Orientation = XlPageOrientation.xlLandscape;
            // The logo is read from the img folder under the application's base directory, and the
            // "&G" code places that picture in the right header.
            ExcelWorkSheet.PageSetup.RightHeaderPicture.Filename = AppDomain.CurrentDomain.BaseDirectory +  "img\\company_logo.jpg";
            ExcelWorkSheet.PageSetup.RightHeader = "&G";
            // In Excel header codes, &B toggles bold and &14 sets a 14-point font for the text in
            // between.
            ExcelWorkSheet.PageSetup.LeftHeader = @"&B&14" + HeaderText + @"&14&B";
            ExcelWorkSheet.PageSetup.PrintHeadings = false;

            ExcelWorkSheet.PageSetup.LeftFooter = @"&B" + Resources.ContactDeveloperCompany + @"&B";
            // &P expands to the current page number, &N to the total page count, and &D in the
            // centre footer to the print date.
            ExcelWorkSheet.PageSetup.RightFooter = Resources.PdfPage + " &P " + Resources.PdfPageOf + " &N";
            ExcelWorkSheet.PageSetup.CenterFooter = "&D";
            // Rows 1–4 and column A repeat on every printed page.
            ExcelWorkSheet.PageSetup.PrintTitleRows = "$1:$4";
            ExcelWorkSheet.PageSetup.PrintTitleColumns = "$A:$A";
            ExcelWorkSheet.PageSetup.CenterHorizontally = false;
            ExcelWorkSheet.PageSetup.TopMargin = -80;
            ExcelWorkSheet.PageSetup.Zoom = 100;
            ExcelWorkSheet.PageSetup.PrintGridlines = false;
        }

        /// <summary>
        /// Releases the COM wrapper of one object and forces a garbage collection. Release failures
        /// are swallowed.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception)
            {
                obj = null;
            }
            finally
            {
                GC.Collect();
            }
        }
        protected void Quit()
        {
            try
            {
                // The workbook is closed without saving before Excel quits. If the workbook is
                // null, the exception is traced and the releases below are skipped.
                ExcelWorkBook.Close(false, Type.Missing, Type.Missing);
                ExcelApplication.Quit();
                releaseObject(ExcelApplication);
                releaseObject(ExcelWorkBook);
                releaseObject(ExcelWorkSheet);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }
    }
}
