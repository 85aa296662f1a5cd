/*
 * Writes trace output to a file, prefixing each Write call with the local time in brackets. A
 * factory places the file under the user's roaming application data folder and registers the
 * listener with the global Trace.Listeners collection.
 */
using System;
using System.Diagnostics;
using System.IO;


namespace ResourceTimePlanner.Logging
{
    public class CTraceLogFileListener : TextWriterTraceListener
    {
        public string LogFilePath
        {
            get { return m_strLogFilePath; }
        }

        public string LogName
        {
            get { return m_strLogName; }
        }



        public CTraceLogFileListener(string strFileName, string strTraceName)
            : base(strFileName)
        {
            // The listener's Name is set to the trace name so it can be found in Trace.Listeners
            // by name; ToString shows it together with the file path.
            this.Name = strTraceName;
            m_strLogFilePath = strFileName;
            m_strLogName = strTraceName;
        }

        public override void Write(string message)
        {
            string output = string.Empty;
            System.Action action = () =>
                {
                    output += string.Format("[{0}] ", DateTime.Now.ToString());
                    output += message;
                };
            action();
            base.Write(output);
        }
        
        public override void WriteLine(string message)
        {
            // Routed through Write so the line gets one timestamp prefix, e.g. "[<local time>]
            // text" followed by the newline.
            Write(message + Environment.NewLine);
        }
      
        public override string ToString()
        {
            return LogName + "(" + LogFilePath + ")";
        }

        /// <summary>
        /// Adds a file trace listener.
        /// </summary>
        /// <param name="strFileName">Name of the STR file.</param>
        /// <param name="strLogName">Name of the STR log.</param>
        /// <param name="strAppDataPath">The STR app data path.</param>
        /// <returns>CTraceLogFileListener.</returns>
        public static CTraceLogFileListener AddFileTraceListener(string strFileName,string strLogName, string strAppDataPath="")
        {
            try
            {
                String appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (!Directory.Exists(appDataDir))
                    return null;

                // With the default empty strAppDataPath, Path.Combine returns the application data
                // folder unchanged, so the log file sits directly in it.
                appDataDir = Path.Combine(appDataDir, strAppDataPath);
                if (!Directory.Exists(appDataDir))
                    Directory.CreateDirectory(appDataDir);

                String strLogFileName = Path.Combine(appDataDir, strFileName);
                CTraceLogFileListener logFileListener = new CTraceLogFileListener(strLogFileName, strLogName);
                Trace.Listeners.Add(logFileListener);
                return logFileListener;
            }
            catch (Exception ex)
            {
                // Failures are reported through Trace itself, reaching any listeners already
                // registered, and the caller receives null.
                Trace.TraceError(ex.ToString());
            }
            return null;
        }
        private string m_strLogFilePath;
        private string m_strLogName;
    }
}
