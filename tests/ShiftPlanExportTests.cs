extern alias rtp;
using System;
using System.Globalization;
using System.Threading;
using rtp::ResourceTimePlanner.Model;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    /// <summary>
    /// The file name the shift plan's export saves to, through the program's
    /// CShiftSchedulerXlsExporter as the export button creates it.
    /// </summary>
    public class ShiftPlanExportTests
    {
        [Fact]
        public void TheEnglishShortDateGivesAFileNameWithoutSlashes()
        {
            CultureInfo ciOld = Thread.CurrentThread.CurrentCulture;
            CultureInfo ciOldUI = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // The English short date is 1/2/2026; its slashes would be folders in the path.
                // The space in the folder's name stays, as that folder exists.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                string strDate = DateTime.Now.ToString("M_d_yyyy");

                CShiftSchedulerXlsExporter xlsExporter = new CShiftSchedulerXlsExporter(@"C:\My Exports");

                Assert.Equal(@"C:\My Exports\Shift_schedule_" + strDate + ".pdf", xlsExporter.ExportPath);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = ciOld;
                Thread.CurrentThread.CurrentUICulture = ciOldUI;
            }
        }
    }
}
