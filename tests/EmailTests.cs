/*
 * Drives the mailing screens against a local SMTP server. xUnit builds a new instance per test, so
 * each test logs in and starts aiosmtpd on a free port, with a Mailbox handler writing into a
 * fresh temporary maildir. Dispose stops the server and deletes the directory. Setup stores a
 * sender account pointing at that port, a message, a group and one customer per given address, all
 * marked with the instance's random tag so lookups by name find only this test's rows. Sending is
 * checked two ways: by parsing the files the server stored (Received) and by the per-row status
 * kept with the mailing (Stored).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CyraTia.Enum;
using CyraTia.Option;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.WindowsForm.FormBusiness;
using Xunit;
using static TestSupport;

public class EmailTests : IDisposable
{
    /// <summary>
    /// Eight hex digits put into every name and address this test creates, so queries on the shared
    /// database only match its own rows.
    /// </summary>
    private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
    /// <summary>
    /// A new directory per test, so Received never sees mail from another test.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "pelrato-mail-" + Guid.NewGuid().ToString("N"));
    private readonly int port;
    private readonly Process smtp;

    /// <summary>Logs in and starts the mail stand-in (aiosmtpd) on a free port, storing into a maildir.</summary>
    public EmailTests()
    {
        LoginAsAdmin();
        // The server listens only on loopback at the port StartStandIn reports back through port,
        // which Setup stores in the sender account.
        smtp = StartStandIn("-m aiosmtpd -n -l 127.0.0.1:{0} -c aiosmtpd.handlers.Mailbox " + dir, out port);
    }

    public void Dispose()
    {
        // The process is waited for after Kill so it has let go of the maildir before the
        // recursive delete.
        smtp.Kill();
        smtp.WaitForExit();
        Directory.Delete(dir, true);
    }

    /// <summary>The received mails as (recipient, subject, body).</summary>
    private List<(string To, string Subject, string Body)> Received()
    {
        // Delivered mails lie in the maildir's "new" folder, one file each. The headers end at the
        // first blank line, and the body follows it.
        return Directory.GetFiles(Path.Combine(dir, "new")).Select(File.ReadAllText).Select(m =>
        {
            string head = m.Substring(0, m.IndexOf("\n\n")), body = m.Substring(head.Length + 2).Trim();
            // Decodes RFC 2047 encoded words in the subject. For B, the text is Base64. For Q, "_"
            // becomes a space and each =XX becomes one byte, e.g. "=C3=A1" gives bytes 0xC3 0xA1,
            // read as UTF-8 "á".
            string subject = Regex.Replace(Regex.Match(head, "^Subject: (.*)$", RegexOptions.Multiline).Groups[1].Value.Trim(), @"=\?utf-8\?([QB])\?(.*?)\?=",
                w => w.Groups[1].Value == "B" ? Encoding.UTF8.GetString(Convert.FromBase64String(w.Groups[2].Value))
                    : Encoding.UTF8.GetString(Regex.Replace(w.Groups[2].Value.Replace('_', ' '), "=([0-9A-F]{2})", h => ((char)Convert.ToInt32(h.Groups[1].Value, 16)).ToString())
                        .Select(c => (byte)c).ToArray()), RegexOptions.IgnoreCase);
            // A Base64 body is decoded as UTF-8; any other body is kept as stored, trimmed of
            // surrounding blank lines.
            if (head.Contains("Content-Transfer-Encoding: base64")) body = Encoding.UTF8.GetString(Convert.FromBase64String(body));
            // The recipient comes from the X-RcptTo header that aiosmtpd's handler adds, not from
            // the To header the application wrote.
            return (Regex.Match(head, "^X-RcptTo: (.*)$", RegexOptions.Multiline).Groups[1].Value.Trim(), subject, body);
        }).ToList();
    }

    /// <summary>An account on the stand-in, a message from it and a group of customers with these addresses.</summary>
    private (int EmailID, long GroupID) Setup(params string[] addresses)
    {
        // The password is stored encrypted with the same Crypto key as the application, and Port
        // points the account at the test server.
        var crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
        string from = "shop." + tag + "@test.vn";
        new EmailListLogic().insert(new EmailListModel { FromEmail = from, SmtpServer = "127.0.0.1", Port = port, Account = "shop", Password = crypto.Encrypting("pw", crypto.KEY_CRYPTO) });
        new EmailLogic().insert(new EmailModel { EmailName = "Khuyến mãi " + tag, FromEmail = from, Subject = "Giảm giá " + tag, Body = "Chào bạn,\r\nGiảm 20%.", RefDate = DateTime.Today });
        // The group is owned by user 1 and read back by its tagged name through a DataTable
        // filter, because insert returns no id.
        new GroupLogic().insert(new GroupModel { GroupName = "Nhóm " + tag, RefDate = DateTime.Today, UserID = 1 });
        long group = Convert.ToInt64(new GroupLogic().getGroup(1).Select("GroupName = 'Nhóm " + tag + "'")[0]["GroupID"]);
        // Customers are added in the order of addresses, and the tests address grid rows 0, 1, …
        // by that order.
        for (int i = 0; i < addresses.Length; i++)
            new CustomerLogic().insert(new CustomerModel { CustomerName = "Khách " + i, PhoneNumber = "090" + i, Email = addresses[i], GroupID = group });
        // Returns the tagged message's EmailID and the group id, the two values the mailing form's
        // lookups take.
        return (Convert.ToInt32(new EmailLogic().getAll().Select("EmailName = 'Khuyến mãi " + tag + "'")[0]["EmailID"]), group);
    }

    private string Address(string name) { return name + "." + tag + "@khach.vn"; }

    /// <summary>Fills a new mailing as the user does: name, message, "Thêm nhóm", ticks.</summary>
    private static GridView Fill(FrmManagementEmailDetail form, string name, int emailId, long groupId, params int[] ticks)
    {
        // cmdAddCus ("Thêm nhóm") loads the chosen group's customers into the grid. Setting
        // "Barcode" to true ticks a row, and only ticked rows are sent.
        Field<TextEdit>(form, "txtManagementName").Text = name;
        Field<LookUpEdit>(form, "lookUpEditEmail").EditValue = emailId;
        Field<LookUpEdit>(form, "lookUpEditGroup").EditValue = groupId;
        Field<SimpleButton>(form, "cmdAddCus").PerformClick();
        var view = Field<GridView>(form, "grdAccountingView");
        foreach (int i in ticks) view.SetRowCellValue(i, "Barcode", true);
        return view;
    }

    private static void DeleteLast(PelraTo.Application.WindowsForm.FormBase.FormList.FrmBaseList list, GridView view)
    {
        // The newest record is taken to be the last grid row.
        view.FocusedRowHandle = view.RowCount - 1;
        Answer = DialogResult.Yes;
        list.DeleteFocusedRow();
    }

    private static FrmManagementEmailDetail Open(string id)
    {
        // Opens an existing mailing in Edit mode, keyed by its id as a string.
        var form = new FrmManagementEmailDetail { ActionMode = ActionModeVoucherEnum.Edit, KeyValue = id };
        Show(form);
        return form;
    }

    private static IList<ManagementEmailDetailModel> Stored(string name)
    {
        // The tagged name makes [0] this test's mailing; getDetails returns its stored rows.
        var id = new ManagementEmailLogic().getAll().Select("ManagementEmailName = '" + name + "'")[0]["ManagementEmailID"];
        return new ManagementEmailLogic().getDetails(Convert.ToInt32(id));
    }

    private static void Fill(FrmEmailListDetail d, string from, string confirm)
    {
        // The password is always "mk", so passing any other confirm value makes the form's
        // confirmation check fail.
        Field<TextEdit>(d, "txtFromEmail").Text = from;
        Field<TextEdit>(d, "txtSmtpServer").Text = "127.0.0.1";
        Field<TextEdit>(d, "txtPassword").Text = "mk";
        Field<TextEdit>(d, "txtConfirmPass").Text = confirm;
    }

    [Fact]
    public void SenderAccountsListAddsEditsAndDeletesWithEncryptedPassword()
    {
        var list = new FrmEmailList();
        Show(list);
        var view = Field<GridView>(list, "gridView");
        string from = "tk." + tag + "@test.vn";
        var bad = new FrmEmailListDetail { ActionMode = ActionModeEnum.Add };
        Show(bad);
        Fill(bad, from, "sai");
        // The confirmation "sai" differs from "mk", so the save must be refused.
        Assert.False(bad.Save());
        bad.Close();
        OnDialog<FrmEmailListDetail>(d => { Fill(d, from, "mk"); d.Save(); });
        list.ShowDetail(false);
        // Single() also proves the valid save that follows shows no message.
        Assert.Equal("Bạn nhập xác nhận mật khẩu sai", Messages.Single());
        var crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
        DataRow row = new EmailListLogic().getAll().Select("FromEmail = '" + from + "'").Single();
        // This check holds only because Encrypting gives the same output for the same text and
        // key.
        Assert.Equal(crypto.Encrypting("mk", crypto.KEY_CRYPTO), row["Password"]);
        // The list grid must not show the stored ciphertext.
        Assert.False(view.Columns["Password"].Visible);

        view.FocusedRowHandle = view.RowCount - 1;
        string shown = null;
        OnDialog<FrmEmailListDetail>(d =>
        {
            // The edit dialog must show the password decrypted, "mk".
            shown = Field<TextEdit>(d, "txtPassword").Text;
            Field<TextEdit>(d, "txtPort").Text = "587";
            d.Save();
        });
        list.ShowDetail(true);
        Assert.Equal("mk", shown);
        // The boxed cell value must be the integer 587, so the port is stored as a number, not
        // text.
        Assert.Equal(587, view.GetRowCellValue(view.RowCount - 1, "Port"));
        DeleteLast(list, view);
        Assert.Empty(new EmailListLogic().getAll().Select("FromEmail = '" + from + "'"));
    }

    [Fact]
    public void MessagesListAddsAMessageFromAnAccountAndXemEmailShowsIt()
    {
        // No customers are needed, only the account and the message.
        var (emailId, _) = Setup();
        var list = new FrmEmail();
        Show(list);
        OnDialog<FrmEmailDetail>(d =>
        {
            Field<TextEdit>(d, "txtEmailName").Text = "Thư " + tag;
            // The sender lookup is keyed by address, not by account id.
            Field<LookUpEdit>(d, "lookUpFromEmail").EditValue = "shop." + tag + "@test.vn";
            Field<TextEdit>(d, "txtSubject").Text = "Chủ đề";
            Field<TextEdit>(d, "txtBody").Text = "Nội dung";
            d.Save();
        });
        list.ShowDetail(false);
        DataRow row = new EmailLogic().getAll().Select("EmailName = 'Thư " + tag + "'").Single();
        Assert.Equal("shop." + tag + "@test.vn", row["FromEmail"]);
        Assert.Equal("Nội dung", row["Body"]);

        var mailing = new FrmManagementEmailDetail { ActionMode = ActionModeVoucherEnum.Insert };
        Show(mailing);
        Field<LookUpEdit>(mailing, "lookUpEditEmail").EditValue = emailId;
        string shown = null;
        OnDialog<FrmEmailDetail>(d => { shown = Field<TextEdit>(d, "txtSubject").Text; d.Close(); });
        // simpleButton2 ("Xem Email") opens the chosen message in FrmEmailDetail; the handler
        // records its subject and closes it.
        Field<SimpleButton>(mailing, "simpleButton2").PerformClick();
        Assert.Equal("Giảm giá " + tag, shown);
        mailing.Close();
    }

    [Fact]
    public void MailingSendsBothTickedRowsAndReopensWithTheirStatus()
    {
        var (emailId, groupId) = Setup(Address("an"), Address("binh"));
        var list = new FrmManagementEmail();
        Show(list);
        int rows = 0;
        OnDialog<FrmManagementEmailDetail>(d =>
        {
            var grid = Fill(d, "Đợt " + tag, emailId, groupId);
            Field<SimpleButton>(d, "cmdAddCus").PerformClick();
            rows = grid.RowCount;
            grid.SetRowCellValue(0, "Barcode", true);
            grid.SetRowCellValue(1, "Barcode", true);
            d.Save();
        });
        list.ShowDetail(false);
        // Two customers give three rows: pressing Thêm nhóm a second time adds no duplicates, and
        // the grid holds one more row after the customers, which the status read below skips with
        // RowCount - 1.
        Assert.Equal(3, rows);
        // Sorted by recipient because the order of files in a directory says nothing about sending
        // order.
        var mails = Received().OrderBy(m => m.To).ToList();
        Assert.Equal(new[] { Address("an"), Address("binh") }, mails.Select(m => m.To));
        // Subject and body must arrive unchanged, including the CRLF between the body lines.
        Assert.All(mails, m => Assert.Equal(("Giảm giá " + tag, "Chào bạn,\r\nGiảm 20%."), (m.Subject, m.Body)));

        var view = Field<GridView>(list, "gridView");
        view.FocusedRowHandle = view.RowCount - 1;
        Assert.Equal("Đợt " + tag, view.GetFocusedRowCellValue("ManagementEmailName"));
        object[] status = null;
        OnDialog<FrmManagementEmailDetail>(d =>
        {
            var grid = Field<GridView>(d, "grdAccountingView");
            status = Enumerable.Range(0, grid.RowCount - 1).Select(i => grid.GetRowCellValue(i, "Status")).ToArray();
            d.Close();
        });
        list.ShowDetail(true);
        // Reopening a sent mailing must show each ticked row as "Đã gửi".
        Assert.Equal(new object[] { "Đã gửi", "Đã gửi" }, status);
        DeleteLast(list, view);
        Assert.Empty(new ManagementEmailLogic().getAll().Select("ManagementEmailName = 'Đợt " + tag + "'"));
    }

    [Fact]
    public void ChecksRefuseNoNameNoMessageNoRecipient()
    {
        var (emailId, groupId) = Setup(Address("an"));
        var form = new FrmManagementEmailDetail { ActionMode = ActionModeVoucherEnum.Insert };
        Show(form);
        // Each refused save below fixes the previous error, so the three messages appear in the
        // order of the checks.
        Fill(form, "", emailId, groupId);
        Assert.False(form.Save());
        Field<TextEdit>(form, "txtManagementName").Text = "Đợt " + tag;
        Field<LookUpEdit>(form, "lookUpEditEmail").EditValue = null;
        Assert.False(form.Save());
        Field<LookUpEdit>(form, "lookUpEditEmail").EditValue = emailId;
        // Name and message are set, but no row is ticked, so there is no recipient.
        Assert.False(form.Save());
        Assert.Equal(new[] { "Bạn chưa nhập tên Email!", "Bạn chưa chọn Email!", "Bạn phải chọn người nhận!" }, Messages);
        // None of the refused saves may have stored a mailing.
        Assert.Empty(new ManagementEmailLogic().getAll().Select("ManagementEmailName = 'Đợt " + tag + "'"));
        form.Close();
    }

    [Fact]
    public void OnlyTickedRowsAreSentAndAFailedSendStoresLoiWithItsError()
    {
        var (emailId, groupId) = Setup(Address("an"), "sai-dia-chi", Address("cuong"));
        var form = new FrmManagementEmailDetail { ActionMode = ActionModeVoucherEnum.Insert };
        Show(form);
        // Row 2 (cuong) is left unticked, so it is neither sent nor stored; row 1 has a malformed
        // address.
        Fill(form, "Đợt " + tag, emailId, groupId, 0, 1);
        Assert.True(form.Save());
        Assert.Equal(new[] { Address("an") }, Received().Select(m => m.To));
        var rows = Stored("Đợt " + tag);
        // The good address is marked "Đã gửi", and the failed send "Lỗi".
        Assert.Equal(new[] { "Đã gửi", "Lỗi" }, rows.Select(r => r.Status));
        Assert.Equal("", rows[0].ErrorCode);
        // A successful row keeps an empty error, and the failed row keeps the text of its send
        // error.
        Assert.Contains("e-mail address", rows[1].ErrorCode);
    }

    [Fact]
    public void LuuLaiStoresTheCorrectedAddressAndGuiLaiResendsOnlyTickedRows()
    {
        var (emailId, groupId) = Setup(Address("an"), "sai-dia-chi");
        var form = new FrmManagementEmailDetail { ActionMode = ActionModeVoucherEnum.Insert };
        Show(form);
        Fill(form, "Đợt " + tag, emailId, groupId, 0, 1);
        form.Save();
        var saved = Open(Stored("Đợt " + tag)[0].ManagementEmailID.ToString());
        var view = Field<GridView>(saved, "grdAccountingView");
        view.SetRowCellValue(0, "Email", Address("khac"));
        view.SetRowCellValue(1, "Email", Address("binh"));
        // Row 0 was already sent, so its address edit must not be kept; row 1 failed and takes the
        // new address.
        Assert.Equal(Address("an"), view.GetRowCellValue(0, "Email"));
        // simpleButton1 ("Lưu lại") stores the corrected address before the resend.
        Field<SimpleButton>(saved, "simpleButton1").PerformClick();
        view.SetRowCellValue(1, "Barcode", true);
        // cmdReSend ("Gửi lại") sends only ticked rows, so row 0 is not sent a second time.
        Field<SimpleButton>(saved, "cmdReSend").PerformClick();
        Assert.Equal(new[] { "Lưu lại thành công", "Gửi thành công" }, Messages);
        // "an" comes from the first save and "binh" from the resend; the rejected "khac" edit
        // never receives mail.
        Assert.Equal(new[] { Address("an"), Address("binh") }, Received().Select(m => m.To).OrderBy(t => t));
        Assert.Equal(new[] { "Đã gửi", "Đã gửi" }, Stored("Đợt " + tag).Select(r => r.Status));
        saved.Close();
    }
}
