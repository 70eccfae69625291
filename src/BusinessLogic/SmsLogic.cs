using System.Data;
using PelraTo.Application.Model.BusinessObjects.Dictionary;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>SMS messages (table Sms), each sent through a service of ServiceList.</summary>
    public class SmsLogic
    {
        public DataTable getSms()
        {
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY s.SmsID) AS STT, s.SmsID, s.SmsName, s.RefDate, s.ServiceID, " +
                "l.ServiceName, s.SmsContent FROM Sms s LEFT JOIN ServiceList l ON l.ServiceID = s.ServiceID ORDER BY s.SmsID");
        }

        public DataTable getByID(int id)
        {
            return DbHelper.Query("SELECT * FROM Sms WHERE SmsID = @ID", "@ID", id);
        }

        public bool insert(SmsModel model)
        {
            return DbHelper.Execute("INSERT INTO Sms (SmsName, RefDate, ServiceID, SmsContent) " +
                "VALUES (@SmsName, @RefDate, @ServiceID, @SmsContent)", Values(model)) > 0;
        }

        public bool update(SmsModel model)
        {
            return DbHelper.Execute("UPDATE Sms SET SmsName = @SmsName, RefDate = @RefDate, ServiceID = @ServiceID, " +
                "SmsContent = @SmsContent WHERE SmsID = @ID", Values(model)) > 0;
        }

        private static object[] Values(SmsModel m)
        {
            return new object[] { "@ID", m.SmsID, "@SmsName", m.SmsName, "@RefDate", m.RefDate, "@ServiceID", m.ServiceID,
                "@SmsContent", m.SmsContent };
        }
    }
}
