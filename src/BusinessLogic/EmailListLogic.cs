/*
 * Maintains the EmailList table of SMTP sender accounts through DbHelper. Password goes to and
 * from the database exactly as the model or row holds it. ManagementEmailLogic decrypts it when
 * sending, so the stored value must be in the form that decryption reverses.
 */
using System.Data;
using PelraTo.Application.Model.BusinessObjects.Dictionary;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>Sender mail accounts (table EmailList); Password is stored encrypted, as given.</summary>
    public class EmailListLogic
    {
        public DataTable getAll()
        {
            // The list includes Password as stored, numbered by STT in EmailListID order.
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY EmailListID) AS STT, EmailListID, FromEmail, SmtpServer, Port, " +
                "Account, Password FROM EmailList ORDER BY EmailListID");
        }

        public DataTable getByID(int id)
        {
            return DbHelper.Query("SELECT * FROM EmailList WHERE EmailListID = @ID", "@ID", id);
        }

        public bool insert(EmailListModel model)
        {
            return DbHelper.Execute("INSERT INTO EmailList (FromEmail, SmtpServer, Port, Account, Password) " +
                "VALUES (@FromEmail, @SmtpServer, @Port, @Account, @Password)", Values(model)) > 0;
        }

        public bool update(EmailListModel model)
        {
            return DbHelper.Execute("UPDATE EmailList SET FromEmail = @FromEmail, SmtpServer = @SmtpServer, Port = @Port, " +
                "Account = @Account, Password = @Password WHERE EmailListID = @ID", Values(model)) > 0;
        }

        public bool delete(long id)
        {
            // False when no account has this id.
            return DbHelper.Execute("DELETE FROM EmailList WHERE EmailListID = @ID", "@ID", id) > 0;
        }

        private static object[] Values(EmailListModel m)
        {
            return new object[] { "@ID", m.EmailListID, "@FromEmail", m.FromEmail, "@SmtpServer", m.SmtpServer, "@Port", m.Port,
                "@Account", m.Account, "@Password", m.Password };
        }
    }
}
