/*
 * Stores an email mailing with its recipient rows, sends each recipient one SMTP message, and
 * writes the outcome onto that row. insert saves the mailing, copies each recipient in with Status
 * "Chưa gửi", then calls send for the whole mailing. update_status calls send again for chosen
 * rows; update_email only corrects addresses, so a later resend uses them. send gathers everything
 * per row in one query and catches failures row by row, so one bad row never stops the rest.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using CyraTia.Option;
using PelraTo.Application.Model.BusinessObjects.Dictionary;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>
    /// Mailings (ManagementEmail) and their recipient rows (ManagementEmailDetail). Each row is sent by
    /// SMTP from the EmailList account of the message's sender address; its Status becomes "Đã gửi",
    /// or "Lỗi" with the error in ErrorCode.
    /// </summary>
    public class ManagementEmailLogic
    {
        public DataTable getAll()
        {
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY m.ManagementEmailID) AS STT, m.ManagementEmailID, " +
                "m.ManagementEmailName, m.RefDate, e.EmailName, u.UserName FROM ManagementEmail m LEFT JOIN Email e ON e.EmailID = m.EmailID " +
                "LEFT JOIN Users u ON u.ID = m.UserID ORDER BY m.ManagementEmailID");
        }

        public DataTable getByID(int id)
        {
            return DbHelper.Query("SELECT * FROM ManagementEmail WHERE ManagementEmailID = @ID", "@ID", id);
        }

        /// <summary>The stored rows of mailing <paramref name="id"/>, numbered from 1.</summary>
        public IList<ManagementEmailDetailModel> getDetails(int id)
        {
            // Each row is mapped by CommonLogic.toModel, and STT restarts at 1 for every mailing.
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY ManagementEmailDetailID) AS STT, d.* FROM ManagementEmailDetail d " +
                "WHERE ManagementEmailID = @ID ORDER BY ManagementEmailDetailID", "@ID", id)
                .Rows.Cast<DataRow>().Select(CommonLogic.toModel<ManagementEmailDetailModel>).ToList();
        }

        public DataTable getEmailDetailByID(long detailId)
        {
            return DbHelper.Query("SELECT * FROM ManagementEmailDetail WHERE ManagementEmailDetailID = @ID", "@ID", detailId);
        }

        /// <summary>Stores the mailing and its rows, sends them, and gives the new id.</summary>
        public string insert(ManagementEmailModel model)
        {
            // DbHelper.Insert is used because the new ManagementEmailID is needed both for the
            // detail rows and for send.
            long id = DbHelper.Insert("INSERT INTO ManagementEmail (ManagementEmailName, RefDate, EmailID, UserID, OptionID) " +
                "VALUES (@Name, @RefDate, @EmailID, @UserID, @OptionID)", "@Name", model.ManagementEmailName, "@RefDate", model.RefDate,
                "@EmailID", model.EmailID, "@UserID", model.UserID, "@OptionID", model.OptionID);
            // The subquery copies GroupName from CustomerGroup at insert time, so the row keeps
            // that name even if the group later changes. An unknown GroupID stores NULL.
            foreach (var d in model.Details)
                DbHelper.Execute("INSERT INTO ManagementEmailDetail (ManagementEmailID, CustomerName, PhoneNumber, Email, GroupID, GroupName, " +
                    "Status) VALUES (@ID, @CustomerName, @PhoneNumber, @Email, @GroupID, " +
                    "(SELECT GroupName FROM CustomerGroup WHERE GroupID = @GroupID), @Status)", "@ID", id, "@CustomerName", d.CustomerName,
                    "@PhoneNumber", d.PhoneNumber, "@Email", d.Email, "@GroupID", d.GroupID, "@Status", "Chưa gửi");
            // Sending happens inside insert, so this returns only after every recipient was tried.
            // Outcomes live on the rows, and the boolean from send is discarded here.
            send("d.ManagementEmailID = @ID", "@ID", id);
            return id.ToString();
        }

        public bool update(ManagementEmailModel model)
        {
            return DbHelper.Execute("UPDATE ManagementEmail SET ManagementEmailName = @Name, RefDate = @RefDate, EmailID = @EmailID " +
                "WHERE ManagementEmailID = @ID", "@Name", model.ManagementEmailName, "@RefDate", model.RefDate, "@EmailID", model.EmailID,
                "@ID", model.ManagementEmailID) > 0;
        }

        /// <summary>Sends the rows of the quoted id list "'5','9'" again; true when all went.</summary>
        public bool update_status(string ids)
        {
            // One args array supplies both the parameter names that CommonLogic.idNames places in
            // the IN list and the values DbHelper binds, keeping the two aligned.
            object[] args = CommonLogic.idParams(ids);
            return send("d.ManagementEmailDetailID IN (" + CommonLogic.idNames(args) + ")", args);
        }

        /// <summary>Stores the corrected Email of each row.</summary>
        public bool update_email(IList<ManagementEmailDetailModel> details)
        {
            foreach (var d in details)
                DbHelper.Execute("UPDATE ManagementEmailDetail SET Email = @Email WHERE ManagementEmailDetailID = @ID",
                    "@Email", d.Email, "@ID", d.ManagementEmailDetailID);
            // Always true, even when an id matches no row.
            return true;
        }

        public bool delete(long id)
        {
            // The LEFT JOIN lets a mailing without recipients still be deleted; the count includes
            // its detail rows.
            return DbHelper.Execute("DELETE m, d FROM ManagementEmail m LEFT JOIN ManagementEmailDetail d " +
                "ON d.ManagementEmailID = m.ManagementEmailID WHERE m.ManagementEmailID = @ID", "@ID", id) > 0;
        }

        /// <summary>Sends the detail rows <paramref name="where"/> selects and records each outcome.</summary>
        private bool send(string where, params object[] args)
        {
            bool allSent = true;
            var crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
            // Each row uses the lowest EmailListID whose FromEmail equals the message's sender, so
            // duplicate accounts for one address resolve to the first. With no match the SMTP
            // columns are DBNull, the Port conversion throws, and the row is recorded as failed.
            foreach (DataRow r in DbHelper.Query("SELECT d.ManagementEmailDetailID, d.CustomerName, d.Email, m.OptionID, e.FromEmail, " +
                "e.Subject, e.Body, l.SmtpServer, l.Port, l.Account, l.Password FROM ManagementEmailDetail d " +
                "JOIN ManagementEmail m ON m.ManagementEmailID = d.ManagementEmailID JOIN Email e ON e.EmailID = m.EmailID " +
                "LEFT JOIN EmailList l ON l.EmailListID = (SELECT MIN(EmailListID) FROM EmailList WHERE FromEmail = e.FromEmail) " +
                "WHERE " + where, args).Rows)
            {
                string error = null;
                try
                {
                    // An OptionID of 1 prefixes the body with a line of fixed text, the customer's
                    // name and a comma; any other value sends the body as stored. A DBNull
                    // OptionID throws and marks the row as failed.
                    var mail = new MailMessage(r["FromEmail"].ToString(), r["Email"].ToString())
                    {
                        Subject = r["Subject"].ToString(),
                        Body = (Convert.ToInt32(r["OptionID"]) == 1 ? "Kính gửi " + r["CustomerName"] + ",\n" : "") + r["Body"],
                        SubjectEncoding = Encoding.UTF8,
                        BodyEncoding = Encoding.UTF8
                    };
                    new SmtpClient(r["SmtpServer"].ToString(), Convert.ToInt32(r["Port"]))
                    {
                        // The stored password passes through crypto.Decrypting with KEY_CRYPTO
                        // before it becomes the credential.
                        Credentials = new NetworkCredential(r["Account"].ToString(), crypto.Decrypting(r["Password"].ToString(), crypto.KEY_CRYPTO))
                    }.Send(mail);
                }
                catch (Exception ex)
                {
                    // GetBaseException gives the innermost error's message rather than that of an
                    // outer wrapper.
                    error = ex.GetBaseException().Message;
                }
                allSent &= error == null;
                DbHelper.Execute("UPDATE ManagementEmailDetail SET Status = @Status, ErrorCode = @ErrorCode WHERE ManagementEmailDetailID = @ID",
                    "@Status", error == null ? "Đã gửi" : "Lỗi", "@ErrorCode", error ?? "", "@ID", r["ManagementEmailDetailID"]);
            }
            // True only when no selected row failed; an empty selection also gives true.
            return allSent;
        }
    }
}
