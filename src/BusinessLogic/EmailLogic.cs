/*
 * Maintains the Email table of messages (name, sender address, subject and body) through DbHelper.
 * ManagementEmailLogic joins a mailing to one of these rows and to the EmailList account whose
 * FromEmail matches. FromEmail here therefore decides which SMTP account sends.
 */
using System.Data;
using PelraTo.Application.Model.BusinessObjects.Dictionary;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>Email messages (table Email): sender address, subject and body.</summary>
    public class EmailLogic
    {
        public DataTable getAll()
        {
            // STT numbers the rows from 1 in EmailID order on each read.
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY EmailID) AS STT, EmailID, EmailName, FromEmail, Subject, Body, " +
                "RefDate FROM Email ORDER BY EmailID");
        }

        public DataTable getByID(int id)
        {
            return DbHelper.Query("SELECT * FROM Email WHERE EmailID = @ID", "@ID", id);
        }

        public bool insert(EmailModel model)
        {
            return DbHelper.Execute("INSERT INTO Email (EmailName, FromEmail, Subject, Body, RefDate) " +
                "VALUES (@EmailName, @FromEmail, @Subject, @Body, @RefDate)", Values(model)) > 0;
        }

        public bool update(EmailModel model)
        {
            return DbHelper.Execute("UPDATE Email SET EmailName = @EmailName, FromEmail = @FromEmail, Subject = @Subject, Body = @Body, " +
                "RefDate = @RefDate WHERE EmailID = @ID", Values(model)) > 0;
        }

        public bool delete(long id)
        {
            return DbHelper.Execute("DELETE FROM Email WHERE EmailID = @ID", "@ID", id) > 0;
        }

        private static object[] Values(EmailModel m)
        {
            // Shared by insert and update; only update uses @ID.
            return new object[] { "@ID", m.EmailID, "@EmailName", m.EmailName, "@FromEmail", m.FromEmail, "@Subject", m.Subject,
                "@Body", m.Body, "@RefDate", m.RefDate };
        }
    }
}
