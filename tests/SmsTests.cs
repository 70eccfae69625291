/*
 * Tests SMS messages and campaigns against a gateway process started for each test instance. The
 * constructor logs in and starts the gateway with account "acc" and password "pw"; the gateway
 * writes each accepted message to a temp file. Dispose stops the process and deletes that file.
 * Setup inserts a service, a message, a group and customers, all named with the instance's tag.
 * The password given to Setup decides whether the gateway accepts the service's login. Fill drives
 * the campaign form the way a user does, and Sent and Column read back the results.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CyraTia.Enum;
using CyraTia.Option;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.WindowsForm.FormBusiness;
using Xunit;
using static TestSupport;

public class SmsTests : IDisposable
{
    /// <summary>
    /// An 8-hex-digit suffix shared by every name this instance inserts, so DataTable.Select
    /// filters find only its own rows.
    /// </summary>
    private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
    private readonly string sent = Path.GetTempFileName();
    private readonly int port;
    private readonly Process gateway;

    /// <summary>Logs in and starts the SMS gateway stand-in on a free port (account "acc", password "pw").</summary>
    public SmsTests()
    {
        LoginAsAdmin();
        // The doubled braces leave a literal {0} in the command text, in the place where the port
        // goes. The port actually used comes back through out.
        gateway = StartStandIn($"\"{Root}/stubs/sms-gateway/gateway.py\" --port {{0}} --account acc --password pw --out {sent}", out port);
    }

    public void Dispose()
    {
        gateway.Kill();
        // Waits for the process to end before deleting the file it writes to.
        gateway.WaitForExit();
        File.Delete(sent);
    }

    /// <summary>What the gateway recorded, "number\ttext" a line.</summary>
    private string[] Sent() { return File.ReadAllLines(sent); }

    /// <summary>A service on the gateway with this password, a message on it and a group with these numbers.</summary>
    private (int SmsID, long GroupID, int ServiceID) Setup(string password, params string[] numbers)
    {
        var crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
        // The URL points at this instance's gateway port. The password is stored encrypted, the
        // same way the screens store it.
        new ServiceListLogic().insert(new ServiceListModel { SenderName = "Shop", ServiceName = "DV " + tag, ServiceURL = $"http://127.0.0.1:{port}/",
            ServiceAccount = "acc", ServicePass = crypto.Encrypting(password, crypto.KEY_CRYPTO) });
        // The new service's ID is found by its tag-bearing name, because insert does not return
        // it. The tag is hex, so it cannot break the quoted filter.
        int service = Convert.ToInt32(new ServiceListLogic().getAll().Select("ServiceName = 'DV " + tag + "'")[0]["ServiceID"]);
        new SmsLogic().insert(new SmsModel { SmsName = "KM " + tag, ServiceID = service, SmsContent = "Giảm 20% " + tag, RefDate = DateTime.Today });
        new GroupLogic().insert(new GroupModel { GroupName = "Nhóm " + tag, RefDate = DateTime.Today, UserID = 1 });
        // The group belongs to user 1 and is found among user 1's groups by its name.
        long group = Convert.ToInt64(new GroupLogic().getGroup(1).Select("GroupName = 'Nhóm " + tag + "'")[0]["GroupID"]);
        for (int i = 0; i < numbers.Length; i++)
            new CustomerLogic().insert(new CustomerModel { CustomerName = "Khách " + i, PhoneNumber = numbers[i], Email = "k" + i + "@x.vn", GroupID = group });
        return (Convert.ToInt32(new SmsLogic().getSms().Select("SmsName = 'KM " + tag + "'")[0]["SmsID"]), group, service);
    }

    /// <summary>Fills a new campaign as the user does: name, date, message, "Thêm nhóm", ticks.</summary>
    private static GridView Fill(FrmManagementSmsDetail form, string name, int smsId, long groupId, params int[] ticks)
    {
        Field<TextEdit>(form, "txtManagementName").Text = name;
        Field<DateEdit>(form, "createDate").EditValue = DateTime.Today;
        Field<LookUpEdit>(form, "lookUpEditSms").EditValue = smsId;
        Field<LookUpEdit>(form, "lookUpEditGroup").EditValue = groupId;
        // Clicking "cmdAddCus" loads the chosen group's customers into the grid. Setting "Barcode"
        // to true then ticks a row for sending.
        Field<SimpleButton>(form, "cmdAddCus").PerformClick();
        var view = Field<GridView>(form, "grdAccountingView");
        foreach (int i in ticks) view.SetRowCellValue(i, "Barcode", true);
        return view;
    }

    private static string[] Column(GridView view, string field)
    {
        // RowCount - 1 leaves out the grid's last row. The campaign test's two customers give a
        // RowCount of 3, so rows 0 and 1 are read.
        return Enumerable.Range(0, view.RowCount - 1).Select(i => Convert.ToString(view.GetRowCellValue(i, field))).ToArray();
    }

    [Fact]
    public void MessagesListAddsEditsAndDeletesAMessageAndXemSmsShowsIt()
    {
        // The service password "pw" matches the gateway's, although this test sends nothing.
        var (_, _, service) = Setup("pw");
        var list = new FrmSms();
        Show(list);
        OnDialog<FrmSmsDetail>(d =>
        {
            Field<LookUpEdit>(d, "lookUpService").EditValue = service;
            Field<TextEdit>(d, "txtSmsContent").Text = "Nội dung";
            // Saving without a name is refused. Its message is checked after the dialog has
            // closed.
            Assert.False(d.Save());
            Field<TextEdit>(d, "txtSmsName").Text = "Tin " + tag;
            d.Save();
        });
        list.ShowDetail(false);
        Assert.Equal("Bạn chưa nhập tên SMS", Messages.Single());
        var view = Field<GridView>(list, "gridView");
        // The newest message is taken to be the grid's last row.
        view.FocusedRowHandle = view.RowCount - 1;
        Assert.Equal(("Tin " + tag, "DV " + tag), (view.GetFocusedRowCellValue("SmsName"), view.GetFocusedRowCellValue("ServiceName")));
        OnDialog<FrmSmsDetail>(d => { Field<TextEdit>(d, "txtSmsContent").Text = "Đã sửa"; d.Save(); });
        list.ShowDetail(true);
        view.FocusedRowHandle = view.RowCount - 1;
        int id = Convert.ToInt32(view.GetFocusedRowCellValue("SmsID"));
        Assert.Equal("Đã sửa", new SmsLogic().getByID(id).Rows[0]["SmsContent"]);

        var campaign = new FrmManagementSmsDetail { ActionMode = ActionModeVoucherEnum.Insert };
        Show(campaign);
        Field<LookUpEdit>(campaign, "lookUpEditSms").EditValue = id;
        string shown = null;
        OnDialog<FrmSmsDetail>(d => { shown = Field<TextEdit>(d, "txtSmsContent").Text; d.Close(); });
        // "simpleButton2" opens the selected message in a FrmSmsDetail, and the callback records
        // the content it shows.
        Field<SimpleButton>(campaign, "simpleButton2").PerformClick();
        Assert.Equal("Đã sửa", shown);
        campaign.Close();
        Answer = System.Windows.Forms.DialogResult.Yes;
        list.DeleteFocusedRow();
        Assert.Empty(new SmsLogic().getByID(id).Rows);
    }

    [Fact]
    public void CampaignSendsTickedRowsWithStandardisedNumbersAndReopensWithTheirStatus()
    {
        // One number is in international form with spaces, the other has dashes. Both must be sent
        // in their standardised form.
        var (smsId, groupId, _) = Setup("pw", "+84 912 345 678", "0987-654-321");
        var list = new FrmManagementSms();
        Show(list);
        OnDialog<FrmManagementSmsDetail>(d =>
        {
            // Two customers give three grid rows. Both customer rows are ticked, and saving sends
            // them.
            Assert.Equal(3, Fill(d, "Đợt " + tag, smsId, groupId, 0, 1).RowCount);
            Assert.True(d.Save());
        });
        list.ShowDetail(false);
        // The "+84 " prefix becomes 0, and spaces and dashes are dropped. Sorting makes the check
        // independent of send order.
        Assert.Equal(new[] { "0912345678\tGiảm 20% " + tag, "0987654321\tGiảm 20% " + tag }, Sent().OrderBy(s => s));

        var view = Field<GridView>(list, "gridView");
        view.FocusedRowHandle = view.RowCount - 1;
        Assert.Equal(("Đợt " + tag, "KM " + tag, "admin"), (view.GetFocusedRowCellValue("ManagementSmsName"), view.GetFocusedRowCellValue("SmsName"), view.GetFocusedRowCellValue("UserName")));
        OnDialog<FrmManagementSmsDetail>(d =>
        {
            // Reopening the campaign shows both recipients' stored status.
            Assert.Equal(new[] { "Đã gửi", "Đã gửi" }, Column(Field<GridView>(d, "grdAccountingView"), "Status"));
            d.Close();
        });
        list.ShowDetail(true);
        view.FocusedRowHandle = view.RowCount - 1;
        Answer = System.Windows.Forms.DialogResult.Yes;
        list.DeleteFocusedRow();
        Assert.Empty(new ManagementSmsLogic().getAll().Select("ManagementSmsName = 'Đợt " + tag + "'"));
    }

    [Fact]
    public void ChecksRefuseNoNameNoMessageNoRecipient()
    {
        var (smsId, groupId, _) = Setup("pw", "0901");
        var form = new FrmManagementSmsDetail { ActionMode = ActionModeVoucherEnum.Insert };
        Show(form);
        Fill(form, "", smsId, groupId);
        Assert.False(form.Save());
        Field<TextEdit>(form, "txtManagementName").Text = "Đợt " + tag;
        Field<LookUpEdit>(form, "lookUpEditSms").EditValue = null;
        Assert.False(form.Save());
        Field<LookUpEdit>(form, "lookUpEditSms").EditValue = smsId;
        Assert.False(form.Save());
        // The three refusals come in order: an empty name, then no message chosen, then no rows
        // ticked.
        Assert.Equal(new[] { "Bạn chưa nhập tên SMS!", "Bạn chưa chọn SMS!", "Bạn phải chọn người nhận!" }, Messages);
        Assert.Empty(new ManagementSmsLogic().getAll().Select("ManagementSmsName = 'Đợt " + tag + "'"));
        form.Close();
    }

    [Fact]
    public void RefusedLoginStoresLoiThenLuuLaiAndGuiLaiResendOnlyTickedRows()
    {
        // The service password "sai" does not match the gateway's "pw", so every send is refused.
        var (smsId, groupId, service) = Setup("sai", "0901 111 111", "0902", "0903");
        var form = new FrmManagementSmsDetail { ActionMode = ActionModeVoucherEnum.Insert };
        Show(form);
        Fill(form, "Đợt " + tag, smsId, groupId, 0, 1, 2);
        // The save still succeeds and stores a per-row error status, although nothing reached the
        // gateway.
        Assert.True(form.Save());
        Assert.Empty(Sent());
        var id = new ManagementSmsLogic().getAll().Select("ManagementSmsName = 'Đợt " + tag + "'")[0]["ManagementSmsID"].ToString();
        var saved = new FrmManagementSmsDetail { ActionMode = ActionModeVoucherEnum.Edit, KeyValue = id };
        Show(saved);
        var view = Field<GridView>(saved, "grdAccountingView");
        Assert.Equal(new[] { "Lỗi", "Lỗi", "Lỗi" }, Column(view, "Status"));
        Assert.Equal(Enumerable.Repeat("Sai tài khoản hoặc mật khẩu", 3), Column(view, "ErrorCode"));

        var crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
        // The stored service password is corrected so that the resend can succeed.
        DbHelper.Execute("UPDATE ServiceList SET ServicePass = @P WHERE ServiceID = @ID", "@P", crypto.Encrypting("pw", crypto.KEY_CRYPTO), "@ID", service);
        view.SetRowCellValue(1, "PhoneNumber", "+84 902 222 222");
        // Row 1 gets a new number, and "simpleButton1" saves it before anything is resent.
        Field<SimpleButton>(saved, "simpleButton1").PerformClick();
        view.SetRowCellValue(0, "Barcode", true);
        view.SetRowCellValue(1, "Barcode", true);
        Field<SimpleButton>(saved, "cmdReSend").PerformClick();
        Assert.Equal(new[] { "Lưu lại thành công", "Gửi thành công" }, Messages);
        // Only the two ticked rows are resent, in row order, with the new number standardised. Row
        // 2 keeps its error status.
        Assert.Equal(new[] { "0901111111\tGiảm 20% " + tag, "0902222222\tGiảm 20% " + tag }, Sent());
        Assert.Equal(new[] { "Đã gửi", "Đã gửi", "Lỗi" }, new ManagementSmsLogic().getDetails(int.Parse(id)).Select(d => d.Status));
        saved.Close();
    }
}
