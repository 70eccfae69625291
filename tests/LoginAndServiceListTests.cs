/*
 * Drives the login form and the service-list screens through their private controls and handlers,
 * then reads results back from grids, from the database and from Messages. Each test first calls
 * LoginAsAdmin. Where a step opens a dialog, the test hands OnDialog its callback before the call
 * that opens it, so the order of these lines matters. Service names carry a random GUID fragment
 * so each test can find its own rows in a shared database, and repeated runs do not collide.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyraTia.Option;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Session;
using PelraTo.Application.WindowsForm;
using PelraTo.Application.WindowsForm.FormBusiness;
using PelraTo.Application.WindowsForm.FormSystem;
using Xunit;
using static TestSupport;

public class LoginAndServiceListTests
{
    /// <summary>
    /// Sets user name and password on the form's text boxes, then invokes the click handler
    /// directly with a null sender, so no real button press is needed.
    /// </summary>
    private static void LogIn(FrmLogin login, string password)
    {
        Field<TextEdit>(login, "txtUserName").Text = "admin";
        Field<TextEdit>(login, "txtPassword").Text = password;
        Call(login, "btnLogin_Click", null, EventArgs.Empty);
    }

    private static Main OpenMain()
    {
        // More than one Main can be open, with older ones hidden. Taking the last visible one
        // picks the window the latest login produced.
        return System.Windows.Forms.Application.OpenForms.OfType<Main>().Last(m => m.Visible);
    }

    [Fact]
    public void LoginOpensMainWithTheRolesItemsAndLogoutReturnsToLogin()
    {
        LoginAsAdmin();
        // LoginID is cleared so the failed attempt can be shown to leave it at 0, rather than
        // still holding the ID that LoginAsAdmin set.
        GlobalVariable.LoginID = 0;
        var login = new FrmLogin();
        Show(login);
        LogIn(login, "sai");
        // Single also proves that the wrong password produced exactly one message and nothing
        // more.
        Assert.Equal("Tên đăng nhập hoặc mật khẩu không đúng!", Messages.Single());
        Assert.Equal(0, GlobalVariable.LoginID);
        Assert.True(login.Visible);

        LogIn(login, "admin");
        Assert.Equal(1, GlobalVariable.LoginID);
        Assert.False(login.Visible);
        var main = OpenMain();
        var nav = Field<NavBarControl>(main, "navBarControl1");
        Assert.True(Field<NavBarItem>(main, "navBarItemServiceList").Enabled);
        nav.PerformLinkClick(Field<NavBarItem>(main, "navBarItemServiceList"));
        var tabs = Field<XtraTabControl>(main, "xtraTabControl1");
        Assert.Equal("Danh sách dịch vụ", tabs.SelectedTabPage.Text);

        // Logging out opens a fresh login dialog. The callback is queued first and logs in again,
        // which is why a different Main is visible afterwards.
        OnDialog<FrmLogin>(again => LogIn(again, "admin"));
        nav.PerformLinkClick(Field<NavBarItem>(main, "navBarItemLogout"));
        Assert.False(main.Visible);
        Assert.NotSame(main, OpenMain());
        OpenMain().Hide();
    }

    /// <summary>
    /// Linear scan over the grid's rows comparing the SenderName cell. It returns -1 when no row
    /// matches. The static Equals copes with null cells.
    /// </summary>
    private static int RowOf(GridView view, string senderName)
    {
        for (int i = 0; i < view.RowCount; i++)
            if (Equals(view.GetRowCellValue(i, "SenderName"), senderName)) return i;
        return -1;
    }

    /// <summary>
    /// Sets every field the detail form saves. The service name is derived from the sender, and
    /// only the two password fields vary per call.
    /// </summary>
    private static void Fill(FrmServiceListDetail detail, string sender, string password, string confirm)
    {
        detail.SenderName = sender;
        detail.ServiceName = "Dịch vụ " + sender;
        detail.ServiceURL = "http://127.0.0.1:1/sms";
        detail.ServiceAccount = "tk";
        detail.ServicePass = password;
        detail.ConfirmPass = confirm;
    }

    [Fact]
    public void ServiceListAddsEditsAndDeletesTheFocusedRow()
    {
        LoginAsAdmin();
        var list = new FrmServiceList();
        Show(list);
        var view = Field<GridView>(list, "gridView");
        // a is "A" plus 8 hex digits, for example "A1f2e3d4c". b puts a "B" in front of a, giving
        // "BA1f2e3d4c", so the two names are unique and distinct.
        string a = "A" + Guid.NewGuid().ToString("N").Substring(0, 8), b = "B" + a;
        OnDialog<FrmServiceListDetail>(d => { Fill(d, a, "mk", "mk"); d.Save(); });
        list.ShowDetail(false);
        OnDialog<FrmServiceListDetail>(d => { Fill(d, b, "mk", "mk"); d.Save(); });
        list.ShowDetail(false);
        Assert.True(RowOf(view, a) >= 0 && RowOf(view, b) >= 0);
        var crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
        // Comparing with a fresh Encrypting of "mk" shows that the grid holds the encrypted
        // password, not the typed text.
        Assert.Equal(crypto.Encrypting("mk", crypto.KEY_CRYPTO), view.GetRowCellValue(RowOf(view, a), "ServicePass"));

        view.FocusedRowHandle = RowOf(view, a);
        OnDialog<FrmServiceListDetail>(d => { Assert.Equal(a, d.SenderName); d.ServiceName = "Đã sửa"; d.Save(); });
        list.ShowDetail(true);
        Assert.Equal("Đã sửa", view.GetRowCellValue(RowOf(view, a), "ServiceName"));
        // The password was left alone during the edit, and its stored value must still equal one
        // encryption of "mk", not a second encryption of it.
        Assert.Equal(crypto.Encrypting("mk", crypto.KEY_CRYPTO), view.GetRowCellValue(RowOf(view, a), "ServicePass"));

        view.FocusedRowHandle = RowOf(view, b);
        // Answers the delete confirmation with Yes so that DeleteFocusedRow goes ahead.
        Answer = DialogResult.Yes;
        list.DeleteFocusedRow();
        Assert.Equal(-1, RowOf(view, b));
        Assert.True(RowOf(view, a) >= 0);
    }

    [Fact]
    public void AFailedCheckShowsItsMessageAndSavesNothing()
    {
        LoginAsAdmin();
        // Row count before the attempts, to prove afterwards that neither refused save inserted
        // anything.
        int before = new ServiceListLogic().getAll().Rows.Count;
        var detail = new FrmServiceListDetail { ActionMode = CyraTia.Enum.ActionModeEnum.Add };
        Show(detail);
        Fill(detail, "", "mk", "mk");
        Assert.False(detail.Save());
        Fill(detail, "X", "mk", "khac");
        Assert.False(detail.Save());
        // The messages come in the order of the two refused saves: the empty sender first, then
        // the mismatched confirmation.
        Assert.Equal(new[] { "Bạn chưa nhập tên người gửi", "Bạn nhập xác nhận mật khẩu sai" }, Messages);
        Assert.Equal(before, new ServiceListLogic().getAll().Rows.Count);
        detail.Dispose();
    }

    [Fact]
    public void ImportAddsEveryLineWithItsPasswordEncryptedAndABadLineAddsNone()
    {
        LoginAsAdmin();
        var list = new FrmServiceList();
        Show(list);
        var view = Field<GridView>(list, "gridView");
        string a = "I" + Guid.NewGuid().ToString("N").Substring(0, 8), b = "J" + a, file = Path.GetTempFileName();
        // Each line holds sender, service name, URL, account and password. The spaces around " DV
        // 2 " are there to show that import trims fields.
        File.WriteAllLines(file, new[] { a + ",DV,http://127.0.0.1:1/,tk,mk", b + ", DV 2 ,http://127.0.0.1:2/,tk2,mk2" });
        Call(list, "ImportFile", file);
        Assert.Equal("Đã nhập 2 dịch vụ", Messages.Single());
        var crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
        Assert.Equal(crypto.Encrypting("mk", crypto.KEY_CRYPTO), view.GetRowCellValue(RowOf(view, a), "ServicePass"));
        Assert.Equal("DV 2", view.GetRowCellValue(RowOf(view, b), "ServiceName"));

        Messages.Clear();
        int before = new ServiceListLogic().getAll().Rows.Count;
        File.WriteAllLines(file, new[] { "K" + a + ",DV,http://127.0.0.1:1/,tk,mk", "L" + a + ",DV,http://127.0.0.1:1/,tk" });
        Call(list, "ImportFile", file);
        Assert.StartsWith("Dòng 2 ", Messages.Single());
        Assert.Equal(before, new ServiceListLogic().getAll().Rows.Count);
        File.Delete(file);
    }
}
