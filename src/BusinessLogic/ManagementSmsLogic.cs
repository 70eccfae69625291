/*
 * Stores an SMS campaign with its recipient rows, posts each recipient's message to the gateway of
 * the chosen Sms, and writes the outcome onto that row. insert saves the campaign, copies the
 * recipients in with Status "Chưa gửi", then calls send for all of them. update_status resends
 * chosen rows; update_sms only corrects phone numbers for a later resend. send catches failures
 * per row, so one bad number never stops the rest.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using CyraTia.Option;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.WindowsForm.Code;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>
    /// SMS campaigns (ManagementSms) and their recipient rows (ManagementSmsDetail). Each row is posted to
    /// the ServiceList service of the chosen Sms; its Status becomes "Đã gửi", or "Lỗi" with the
    /// gateway's error text in ErrorCode.
    /// </summary>
    public class ManagementSmsLogic
    {
        public DataTable getAll()
        {
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY m.ManagementSmsID) AS STT, m.ManagementSmsID, m.ManagementSmsName, " +
                "m.RefDate, s.SmsName, u.UserName FROM ManagementSms m LEFT JOIN Sms s ON s.SmsID = m.SmsID " +
                "LEFT JOIN Users u ON u.ID = m.UserID ORDER BY m.ManagementSmsID");
        }

        public DataTable getByID(int id)
        {
            return DbHelper.Query("SELECT * FROM ManagementSms WHERE ManagementSmsID = @ID", "@ID", id);
        }

        /// <summary>The stored rows of campaign <paramref name="id"/>, numbered from 1.</summary>
        public IList<ManagementSmsDetailModel> getDetails(int id)
        {
            // Each row is mapped by CommonLogic.toModel, and STT restarts at 1 for every campaign.
            return DbHelper.Query("SELECT ROW_NUMBER() OVER (ORDER BY ManagementSmsDetailID) AS STT, d.* FROM ManagementSmsDetail d " +
                "WHERE ManagementSmsID = @ID ORDER BY ManagementSmsDetailID", "@ID", id)
                .Rows.Cast<DataRow>().Select(CommonLogic.toModel<ManagementSmsDetailModel>).ToList();
        }

        public DataTable getSmsDetailByID(long detailId)
        {
            return DbHelper.Query("SELECT * FROM ManagementSmsDetail WHERE ManagementSmsDetailID = @ID", "@ID", detailId);
        }

        /// <summary>Stores the campaign and its rows, sends them, and gives the new id.</summary>
        public string insert(ManagementSmsModel model)
        {
            // DbHelper.Insert gives the new ManagementSmsID, which the detail rows and send both
            // need.
            long id = DbHelper.Insert("INSERT INTO ManagementSms (ManagementSmsName, RefDate, SmsID, UserID) " +
                "VALUES (@Name, @RefDate, @SmsID, @UserID)", "@Name", model.ManagementSmsName, "@RefDate", model.RefDate,
                "@SmsID", model.SmsID, "@UserID", model.UserID);
            // The subquery fixes GroupName at insert time, so later group changes do not alter it;
            // an unknown GroupID stores NULL.
            foreach (var d in model.Details)
                DbHelper.Execute("INSERT INTO ManagementSmsDetail (ManagementSmsID, CustomerName, PhoneNumber, Email, GroupID, GroupName, " +
                    "Status) VALUES (@ID, @CustomerName, @PhoneNumber, @Email, @GroupID, " +
                    "(SELECT GroupName FROM CustomerGroup WHERE GroupID = @GroupID), @Status)", "@ID", id, "@CustomerName", d.CustomerName,
                    "@PhoneNumber", d.PhoneNumber, "@Email", d.Email, "@GroupID", d.GroupID, "@Status", "Chưa gửi");
            // Posting happens inside insert; the result of send is discarded, and the outcome
            // stays on each row's Status and ErrorCode.
            send("d.ManagementSmsID = @ID", "@ID", id);
            return id.ToString();
        }

        public bool update(ManagementSmsModel model)
        {
            return DbHelper.Execute("UPDATE ManagementSms SET ManagementSmsName = @Name, RefDate = @RefDate, SmsID = @SmsID " +
                "WHERE ManagementSmsID = @ID", "@Name", model.ManagementSmsName, "@RefDate", model.RefDate, "@SmsID", model.SmsID,
                "@ID", model.ManagementSmsID) > 0;
        }

        /// <summary>Sends the rows of the quoted id list "'5','9'" again; true when all went.</summary>
        public bool update_status(string ids)
        {
            // The same args array provides the IN-list names through CommonLogic.idNames and the
            // bound values, keeping them aligned.
            object[] args = CommonLogic.idParams(ids);
            return send("d.ManagementSmsDetailID IN (" + CommonLogic.idNames(args) + ")", args);
        }

        /// <summary>Stores the corrected PhoneNumber of each row.</summary>
        public bool update_sms(List<ManagementSmsDetailModel> details)
        {
            foreach (var d in details)
                DbHelper.Execute("UPDATE ManagementSmsDetail SET PhoneNumber = @PhoneNumber WHERE ManagementSmsDetailID = @ID",
                    "@PhoneNumber", d.PhoneNumber, "@ID", d.ManagementSmsDetailID);
            // Always true, even when an id matches no row.
            return true;
        }

        public bool delete(long id)
        {
            return DbHelper.Execute("DELETE m, d FROM ManagementSms m LEFT JOIN ManagementSmsDetail d " +
                "ON d.ManagementSmsID = m.ManagementSmsID WHERE m.ManagementSmsID = @ID", "@ID", id) > 0;
        }

        /// <summary>Posts the detail rows <paramref name="where"/> selects and records each outcome.</summary>
        private bool send(string where, params object[] args)
        {
            bool allSent = true;
            var crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
            // The message text comes from the campaign's Sms row, and the gateway from its
            // ServiceID. With no ServiceList match, LEFT JOIN leaves the service columns DBNull,
            // which ToString turns into empty text.
            foreach (DataRow r in DbHelper.Query("SELECT d.ManagementSmsDetailID, d.PhoneNumber, s.SmsContent, l.ServiceURL, " +
                "l.ServiceAccount, l.ServicePass FROM ManagementSmsDetail d JOIN ManagementSms m ON m.ManagementSmsID = d.ManagementSmsID " +
                "JOIN Sms s ON s.SmsID = m.SmsID LEFT JOIN ServiceList l ON l.ServiceID = s.ServiceID WHERE " + where, args).Rows)
            {
                string error = null;
                try
                {
                    // UploadValues posts the four fields as a form-encoded body. The phone is
                    // first normalised by CommonFunction.standardizeMobileNumber, and the password
                    // decrypted with KEY_CRYPTO. Any response without an error status counts as
                    // sent, whatever its body says.
                    using (var client = new WebClient())
                        client.UploadValues(r["ServiceURL"].ToString(), new NameValueCollection
                        {
                            { "account", r["ServiceAccount"].ToString() },
                            { "password", crypto.Decrypting(r["ServicePass"].ToString(), crypto.KEY_CRYPTO) },
                            { "phone", CommonFunction.standardizeMobileNumber(r["PhoneNumber"].ToString()) },
                            { "message", r["SmsContent"].ToString() }
                        });
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    // A WebException that carries a response, such as an HTTP error status, stores
                    // that response body as the error. The filter lets failures without a response
                    // fall through to the next catch.
                    error = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                }
                catch (Exception ex)
                {
                    error = ex.GetBaseException().Message;
                }
                allSent &= error == null;
                // Every selected row is updated, success or not; success clears ErrorCode to an
                // empty string.
                DbHelper.Execute("UPDATE ManagementSmsDetail SET Status = @Status, ErrorCode = @ErrorCode WHERE ManagementSmsDetailID = @ID",
                    "@Status", error == null ? "Đã gửi" : "Lỗi", "@ErrorCode", error ?? "", "@ID", r["ManagementSmsDetailID"]);
            }
            // True only when no selected row failed; an empty selection also gives true.
            return allSent;
        }
    }
}
