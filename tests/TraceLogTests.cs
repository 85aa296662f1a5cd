/*
 * Registers the program's file trace listener under a unique subfolder of the application data
 * folder, writes one error through Trace, and reads the file back. The finally block unregisters
 * the listener and deletes the folder even when an assertion fails.
 */
extern alias rtp;
using System;
using System.Diagnostics;
using System.IO;
using rtp::ResourceTimePlanner.Logging;
using Xunit;

namespace ResourceTimePlanner.Tests
{
    /// <summary>
    /// The trace log that App.Main sets up: every Trace.TraceError reaches the log file in the
    /// user's application data folder, stamped with the time.
    /// </summary>
    public class TraceLogTests
    {
        [Fact]
        public void TraceErrorsAreWrittenToTheLogFileInTheAppDataFolder()
        {
            string strDir = "rtp-test-" + Guid.NewGuid().ToString("N");
            string strAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // On a fresh profile the application data folder may not exist yet.
            Directory.CreateDirectory(strAppData);
            CTraceLogFileListener listener = CTraceLogFileListener.AddFileTraceListener("test.log", "RTPTestLog", strDir);
            try
            {
                Assert.NotNull(listener);
                Trace.TraceError("disk full");
                // Flushing and closing before reading puts the text on disk and releases the file.
                listener.Flush();
                listener.Close();

                string strFile = Path.Combine(strAppData, strDir, "test.log");
                Assert.Equal(strFile, listener.LogFilePath);
                string strLog = File.ReadAllText(strFile);
                Assert.Contains("disk full", strLog);
                Assert.StartsWith("[", strLog);
            }
            finally
            {
                // The listener is registered with Trace, so it must be removed, or later traces
                // would write to a deleted folder.
                Trace.Listeners.Remove(listener);
                Directory.Delete(Path.Combine(strAppData, strDir), true);
            }
        }
    }
}
