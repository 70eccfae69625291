/*
 * Maintains the ServiceList table of SMS gateways (URL, account and password) through DbHelper.
 * ManagementSmsLogic posts to ServiceURL with ServiceAccount and the decrypted ServicePass.
 * ServicePass must therefore be stored in the form that decryption reverses.
 */
using System.Data;
using PelraTo.Application.Model.BusinessObjects.Dictionary;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>SMS sending services (table ServiceList); ServicePass is stored encrypted.</summary>
    public class ServiceListLogic
    {
        public DataTable getAll()
        {
            // The list returns ServicePass as stored, alongside the other columns, numbered by STT
            // in ServiceID order.
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY ServiceID) AS STT, ServiceID, SenderName, ServiceName, " +
                "ServiceURL, ServiceAccount, ServicePass FROM ServiceList ORDER BY ServiceID");
        }

        public DataTable getByID(int id)
        {
            return DbHelper.Query("SELECT * FROM ServiceList WHERE ServiceID = @ID", "@ID", id);
        }

        public bool insert(ServiceListModel model)
        {
            return DbHelper.Execute("INSERT INTO ServiceList (SenderName, ServiceName, ServiceURL, ServiceAccount, ServicePass) " +
                "VALUES (@SenderName, @ServiceName, @ServiceURL, @ServiceAccount, @ServicePass)", Values(model)) > 0;
        }

        public bool update(ServiceListModel model)
        {
            return DbHelper.Execute("UPDATE ServiceList SET SenderName = @SenderName, ServiceName = @ServiceName, ServiceURL = @ServiceURL, " +
                "ServiceAccount = @ServiceAccount, ServicePass = @ServicePass WHERE ServiceID = @ID", Values(model)) > 0;
        }

        public bool delete(long id)
        {
            // False when no service has this id.
            return DbHelper.Execute("DELETE FROM ServiceList WHERE ServiceID = @ID", "@ID", id) > 0;
        }

        private static object[] Values(ServiceListModel m)
        {
            // Shared by insert and update; @ID is read only by the update's WHERE clause.
            return new object[] { "@ID", m.ServiceID, "@SenderName", m.SenderName, "@ServiceName", m.ServiceName,
                "@ServiceURL", m.ServiceURL, "@ServiceAccount", m.ServiceAccount, "@ServicePass", m.ServicePass };
        }
    }
}
