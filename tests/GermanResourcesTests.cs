extern alias rtp;
using System.Globalization;
using System.Threading;
using rtp::ResourceTimePlanner.Properties;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    /// <summary>
    /// The language switch: with the thread's UI culture set to de-DE (as the German menu item and
    /// App.SetAppCulture do) the program's Resources and UIResources read the German satellite.
    /// </summary>
    public class GermanResourcesTests
    {
        [Fact]
        public void GermanCultureReadsGermanTextsThatKeepTheirPlaceholders()
        {
            CultureInfo ciOld = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("de-DE");
                Assert.Equal("Fehler", Resources.Error);
                Assert.Equal("Einstellungen", UIResources.MainWindow_MenuItemSettings);

                string strRename = string.Format(Resources.ShiftRenameQuestion, "Early", "Late");
                Assert.Contains("Schicht Early", strRename);
                Assert.Contains("in Late", strRename);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = ciOld;
            }
        }
    }
}
