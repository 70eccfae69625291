/*
 * Appends entries to LogSystem and reads them back newest first, through DbHelper.
 */
using System.Data;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>Log of user actions (table LogSystem).</summary>
    public class LogSystemLogic
    {
        public void insert(string userName, string componentName, int eventAction, string reference)
        {
            // EventTime comes from the database server clock via NOW(), not from the client, and
            // the affected count is discarded.
            DbHelper.Execute("INSERT INTO LogSystem (UserName, EventTime, ComponentName, EventAction, Reference) " +
                "VALUES (@UserName, NOW(), @ComponentName, @EventAction, @Reference)",
                "@UserName", userName, "@ComponentName", componentName, "@EventAction", eventAction, "@Reference", reference);
        }

        /// <summary>All entries, newest first.</summary>
        public DataTable getAll()
        {
            // LogID DESC orders entries that share one EventTime, so the numbering is stable
            // between reads.
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY EventTime DESC, LogID DESC) AS STT, LogID, UserName, EventTime, " +
                "ComponentName, EventAction, Reference FROM LogSystem ORDER BY EventTime DESC, LogID DESC");
        }
    }
}
