using System;
using System.Data;
using System.Diagnostics;
using ResourceTimePlanner.Model;

namespace ResourceTimePlanner.Logging
{
    /// <summary>
    /// Writes the users' actions to the user log table (tbl_UserLog), shown in the settings dialog.
    /// </summary>
    public static class CUserActionDbLogger
    {
        /// <summary>
        /// Writes one log row with the current time, the action type, the acting user (none when
        /// null) and the message, and saves it through the application's context. A failure is
        /// traced and the row is taken out of the context again, so it does not block later saves.
        /// </summary>
        /// <returns>True when the row was saved</returns>
        public static bool LogActionStat(enLogTypes enType, HumanResourceViewModel vmUser, string strMessage)
        {
            tbl_UserLog dbLog = null;
            try
            {
                dbLog = App.DBEntities.tbl_UserLog.CreateObject();
                dbLog.UL_Date = DateTime.Now;
                dbLog.UL_InternalType = (int)enType;
                dbLog.UL_LogMessage = strMessage ?? String.Empty;
                if (vmUser != null && vmUser.Entity != null)
                    dbLog.UL_FK_HR_ID = vmUser.Entity.HR_ID;

                App.DBEntities.AddTotbl_UserLog(dbLog);
                App.DBEntities.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                try
                {
                    if (dbLog != null && dbLog.EntityState == EntityState.Added)
                        App.DBEntities.Detach(dbLog);
                }
                catch (Exception exDetach)
                {
                    Trace.TraceError(exDetach.ToString());
                }
                return false;
            }
        }
    }
}
