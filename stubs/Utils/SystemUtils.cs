// Working replacement for the maker's utility library (Utils): system helpers, written from this
// program's callers. Not the maker's code.
using System;
using System.Data.SqlTypes;
using System.IO;

namespace Utils
{
    public static class SystemUtils
    {
        /// <summary>
        /// The program's folder in the user's application data, e.g.
        /// C:\Users\name\AppData\Roaming\ResourceTimePlanner. The folder is not created.
        /// </summary>
        public static string GetUserDataPath(string strAppName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), strAppName);
        }

        /// <summary>
        /// True when a SQL Server datetime column can hold the date (both range ends included).
        /// </summary>
        public static bool IsValidSqlDate(DateTime daDate)
        {
            return daDate >= (DateTime)SqlDateTime.MinValue && daDate <= (DateTime)SqlDateTime.MaxValue;
        }
    }
}
