/*
 * Covers the unit, department, user, role, change-password and history screens. New records get
 * random names from NewName. Refused checks validation on a detail form shown on its own, while
 * OnDialog callbacks drive the detail that a list opens. AddUser writes a user straight through
 * UserLogic and reads its ID back. The role test ties the screens together: the permissions ticked
 * on a role decide which nav items a user of that role gets after logging in.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CyraTia.Option;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.Session;
using PelraTo.Application.WindowsForm;
using PelraTo.Application.WindowsForm.FormBase.FormDetail;
using PelraTo.Application.WindowsForm.FormCategories.Department;
using PelraTo.Application.WindowsForm.FormCategories.ManagementUnit;
using PelraTo.Application.WindowsForm.FormSystem;
using PelraTo.Application.WindowsForm.FormSystem.ManagementRole;
using PelraTo.Application.WindowsForm.FormSystem.ManagementUser;
using Xunit;
using static TestSupport;

public class OrganisationTests
{
    private static readonly Crypto crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
    /// <summary>
    /// Gives the stored form of a password, so tests can compare grid cells with it or pass it to
    /// checkLogin.
    /// </summary>
    private static string Enc(string text) { return crypto.Encrypting(text, crypto.KEY_CRYPTO); }
    /// <summary>
    /// Returns the prefix plus the first 8 hex digits of a new GUID, for example "U" + "3fa2b1c0".
    /// </summary>
    private static string NewName(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

    /// <summary>
    /// Convert.ToString turns non-string cells into text, and null into an empty string, before
    /// comparing. It returns -1 when no row matches.
    /// </summary>
    private static int RowOf(GridView view, string column, string value)
    {
        for (int i = 0; i < view.RowCount; i++)
            if (Equals(Convert.ToString(view.GetRowCellValue(i, column)), value)) return i;
        return -1;
    }

    /// <summary>
    /// Takes control names and texts in pairs: an even index holds the TextEdit field name, and the
    /// next index holds its text.
    /// </summary>
    private static void Set(Form form, params string[] fieldsAndTexts)
    {
        for (int i = 0; i < fieldsAndTexts.Length; i += 2) Field<TextEdit>(form, fieldsAndTexts[i]).Text = fieldsAndTexts[i + 1];
    }

    /// <summary>Saving a new detail filled so gives false and shows that message (outside a modal, where boxes get answered).</summary>
    private static void Refused(FrmXtraBaseCategoryDetail detail, string message, Action<Form> fill)
    {
        detail.ActionMode = CyraTia.Enum.ActionModeEnum.Add;
        Show(detail);
        fill(detail);
        Assert.False(detail.Save());
        // Only the newest message is checked, since Messages may already hold entries from earlier
        // steps of the calling test.
        Assert.Equal(message, Messages.Last());
        detail.Dispose();
    }

    /// <summary>A user of department 1 with that role and password; gives its ID.</summary>
    private static int AddUser(string userName, int roleId, string password)
    {
        new UserLogic().insert(new UserModel { UserName = userName, FullName = userName, DepartmentID = 1, RoleID = roleId, Password = Enc(password) });
        // The new ID is read back by user name, which is unique because callers pass NewName
        // values.
        return Convert.ToInt32(DbHelper.Query("SELECT ID FROM Users WHERE UserName = @U", "@U", userName).Rows[0][0]);
    }

    [Fact]
    public void UnitListAddsEditsAndDeletesUnits()
    {
        LoginAsAdmin();
        var list = new FrmManagementUnits();
        Show(list);
        var view = Field<GridView>(list, "gridView");
        string code = NewName("U");
        // A unit with a name but no code is refused.
        Refused(new FrmManagementUnitDetail(), "Bạn chưa nhập mã đơn vị", d => Set(d, "txtName", "X"));
        OnDialog<FrmManagementUnitDetail>(d => { Set(d, "txtCode", code, "txtName", "Đơn vị thử", "txtFax", "123"); d.Save(); });
        list.ShowDetail(false);
        int row = RowOf(view, "Code", code);
        Assert.Equal("123", view.GetRowCellValue(row, "Fax"));
        // A newly added unit comes back active even though the test never ticked it.
        Assert.Equal(true, view.GetRowCellValue(row, "IsActive"));

        view.FocusedRowHandle = row;
        // The reopened detail shows the saved name. Unticking IsActive is the only change made.
        OnDialog<FrmManagementUnitDetail>(d => { Assert.Equal("Đơn vị thử", Field<TextEdit>(d, "txtName").Text); Field<CheckBox>(d, "chkIsActive").Checked = false; d.Save(); });
        list.ShowDetail(true);
        Assert.Equal(false, view.GetRowCellValue(RowOf(view, "Code", code), "IsActive"));

        view.FocusedRowHandle = RowOf(view, "Code", code);
        Answer = DialogResult.Yes;
        list.DeleteFocusedRow();
        Assert.Equal(-1, RowOf(view, "Code", code));
        // FindForm returns the form hosting the list, and closing that form closes the list too.
        list.FindForm().Close();
    }

    [Fact]
    public void DepartmentDetailSavesTheUnitChosenInTheLookUp()
    {
        LoginAsAdmin();
        string unit = NewName("U"), code = NewName("P");
        new ManagementUnitLogic().insert(new ManagementUnitModel { Code = unit, Name = "Đơn vị " + unit, IsActive = true });
        // The unit's generated key is looked up by its unique code, so the department lookup can
        // be set to it.
        var unitId = DbHelper.Query("SELECT ManagementUnitID FROM ManagementUnit WHERE Code = @C", "@C", unit).Rows[0][0];
        var list = new FrmDepartments();
        Show(list);
        var view = Field<GridView>(list, "gridView");
        // Code and name alone are refused, because no unit was chosen.
        Refused(new FrmDepartmentDetail(), "Bạn chưa chọn đơn vị", d => Set(d, "txtCode", code, "txtName", "Phòng thử"));
        OnDialog<FrmDepartmentDetail>(d =>
        {
            Set(d, "txtCode", code, "txtName", "Phòng thử", "txtPhoneNumberSecond", "0909");
            Field<LookUpEdit>(d, "lookUpUnit").EditValue = unitId;
            d.Save();
        });
        list.ShowDetail(false);
        int row = RowOf(view, "Code", code);
        // The grid shows the chosen unit's name, which proves the lookup value was saved.
        Assert.Equal("Đơn vị " + unit, view.GetRowCellValue(row, "Management_Name"));
        Assert.Equal("0909", view.GetRowCellValue(row, "PhoneNumberSecond"));

        view.FocusedRowHandle = row;
        // The reopened detail must show the saved unit. It is then switched to unit 1.
        OnDialog<FrmDepartmentDetail>(d => { Assert.Equal(Convert.ToString(unitId), Convert.ToString(Field<LookUpEdit>(d, "lookUpUnit").EditValue)); Field<LookUpEdit>(d, "lookUpUnit").EditValue = 1; d.Save(); });
        list.ShowDetail(true);
        // After the switch, the UnitName column shows "DV01", which is unit 1's value.
        Assert.Equal("DV01", view.GetRowCellValue(RowOf(view, "Code", code), "UnitName"));
        list.FindForm().Close();
    }

    [Fact]
    public void UserListAddsAUserWithAnEncryptedPasswordAndRefusesToDeleteAdmin()
    {
        LoginAsAdmin();
        var list = new FrmManagementUser();
        Show(list);
        var view = Field<GridView>(list, "gridView");
        string name = NewName("u");
        // User name, full name and passwords are filled, but the two passwords differ, so the save
        // is refused.
        Refused(new FrmManagementUserDetail(), "Bạn nhập xác nhận mật khẩu sai",
            d => Set(d, "txtUserName", name, "txtFullName", "X", "txtPassword", "mk1", "txtConfirmPassword", "mk2"));
        OnDialog<FrmManagementUserDetail>(d =>
        {
            Set(d, "txtUserName", name, "txtFullName", "Người thử", "txtPassword", "mk1", "txtConfirmPassword", "mk1", "txtEmail", "a@b.vn");
            Field<LookUpEdit>(d, "lookUpDepartment").EditValue = 1;
            Field<LookUpEdit>(d, "lookUpRole").EditValue = 1;
            d.Save();
        });
        list.ShowDetail(false);
        Assert.Equal("a@b.vn", view.GetRowCellValue(RowOf(view, "UserName", name), "Email"));
        // checkLogin finds the user only with the encrypted form of "mk1", which shows the
        // password was stored encrypted.
        Assert.Equal(1, new UserLogic().checkLogin(name, Enc("mk1")).Rows.Count);

        // Editing with an empty password keeps the stored one.
        view.FocusedRowHandle = RowOf(view, "UserName", name);
        OnDialog<FrmManagementUserDetail>(d => { Assert.Equal("Người thử", Field<TextEdit>(d, "txtFullName").Text); Set(d, "txtFullName", "Đã sửa"); d.Save(); });
        list.ShowDetail(true);
        Assert.Equal("Đã sửa", view.GetRowCellValue(RowOf(view, "UserName", name), "FullName"));
        // The old password still logs in after the edit, since the password field was left empty.
        Assert.Equal(1, new UserLogic().checkLogin(name, Enc("mk1")).Rows.Count);

        Answer = DialogResult.Yes;
        Messages.Clear();
        view.FocusedRowHandle = RowOf(view, "UserName", "admin");
        list.DeleteFocusedRow();
        // Even with the confirmation answered Yes, deleting admin is refused with this message and
        // the row stays.
        Assert.Equal("Bạn không thể xóa được tài khoản quản trị hệ thống!", Messages.Last());
        Assert.True(RowOf(view, "UserName", "admin") >= 0);
        view.FocusedRowHandle = RowOf(view, "UserName", name);
        list.DeleteFocusedRow();
        Assert.Equal(-1, RowOf(view, "UserName", name));
        list.FindForm().Close();
    }

    [Fact]
    public void ARolesPermissionsDecideTheNavItemsItsUserGets()
    {
        LoginAsAdmin();
        var list = new FrmManagementRole();
        Show(list);
        var view = Field<GridView>(list, "gridView");
        string role = NewName("R");
        OnDialog<FrmManagementRoleDetail>(d =>
        {
            Set(d, "txtRoleName", role, "txtDescription", "Chỉ đơn vị và người dùng");
            var items = Field<CheckedListBox>(d, "chkPermissions");
            // The permission list offers 16 entries. Items are ticked by finding their label text
            // with IndexOf.
            Assert.Equal(16, items.Items.Count);
            items.SetItemChecked(items.Items.IndexOf("Danh mục đơn vị"), true);
            items.SetItemChecked(items.Items.IndexOf("Quản lý người dùng"), true);
            d.Save();
        });
        list.ShowDetail(false);
        int roleId = Convert.ToInt32(view.GetRowCellValue(RowOf(view, "RoleName", role), "RoleID"));
        // Permissions are stored as nav item names in the Type column. Sorting makes the
        // comparison independent of row order.
        Assert.Equal(new[] { "navBarItemUnit", "navBarItemUser" },
            new RoleLogic().getPermission(roleId).Rows.Cast<DataRow>().Select(r => r["Type"].ToString()).OrderBy(t => t));

        // Logging in as a user of that role enables only those nav items.
        string user = NewName("u");
        AddUser(user, roleId, "pw");
        var login = new FrmLogin();
        Show(login);
        Set(login, "txtUserName", user, "txtPassword", "pw");
        Call(login, "btnLogin_Click", null, EventArgs.Empty);
        // The newest visible Main is the one this login just opened.
        var main = System.Windows.Forms.Application.OpenForms.OfType<Main>().Last(m => m.Visible);
        Assert.True(Field<NavBarItem>(main, "navBarItemUnit").Enabled);
        Assert.True(Field<NavBarItem>(main, "navBarItemUser").Enabled);
        Assert.False(Field<NavBarItem>(main, "navBarItemRole").Enabled);
        Assert.False(Field<NavBarItem>(main, "navBarItemSMS").Enabled);
        // Hidden so that later calls looking for the last visible Main do not pick this window.
        main.Hide();

        // Editing the role shows its ticked items.
        LoginAsAdmin();
        view.FocusedRowHandle = RowOf(view, "RoleName", role);
        // Exactly the two ticked permissions come back checked. The dialog is closed without
        // saving.
        OnDialog<FrmManagementRoleDetail>(d => { Assert.Equal(2, Field<CheckedListBox>(d, "chkPermissions").CheckedItems.Count); d.Close(); });
        list.ShowDetail(true);
        list.FindForm().Close();
    }

    [Fact]
    public void ChangePasswordNeedsTheRightOldPasswordAndAMatchingConfirmation()
    {
        LoginAsAdmin();
        string user = NewName("u");
        // Points LoginID at the new user, so the password change applies to that user and not to
        // admin.
        GlobalVariable.LoginID = AddUser(user, 1, "cu");
        var form = new FrmChangePassword();
        Show(form);
        Set(form, "txtOldPassword", "sai", "txtNewPassword", "moi", "txtConfirmPassword", "moi");
        Call(form, "btnSave_Click", null, EventArgs.Empty);
        // Only the old password and the confirmation are changed here; the new password keeps
        // "moi".
        Set(form, "txtOldPassword", "cu", "txtConfirmPassword", "khac");
        Call(form, "btnSave_Click", null, EventArgs.Empty);
        Assert.Equal(new[] { "Mật khẩu cũ không đúng", "Bạn nhập xác nhận mật khẩu sai" }, Messages);
        // Both failed saves left the stored password as "cu", and the form stayed open.
        Assert.Equal(1, new UserLogic().checkLogin(user, Enc("cu")).Rows.Count);
        Assert.True(form.Visible);

        Set(form, "txtConfirmPassword", "moi");
        // With all three fields right, the save shows its success message, closes the form, and
        // stores "moi" encrypted.
        Call(form, "btnSave_Click", null, EventArgs.Empty);
        Assert.Equal("Đổi mật khẩu thành công", Messages.Last());
        Assert.False(form.Visible);
        Assert.Equal(1, new UserLogic().checkLogin(user, Enc("moi")).Rows.Count);
    }

    [Fact]
    public void HistoryListsTheLoggedActionsNewestFirstAsText()
    {
        LoginAsAdmin();
        string screen = NewName("Màn hình ");
        // Writes a Delete entry for a uniquely named screen, so it can be recognised as the newest
        // row.
        new LogSystemLogic().insert("admin", screen, PelraTo.Enum.EnumUserAction.Delete, "XÓA THỬ");
        var list = new FrmManagementLogSystem();
        Show(list);
        var view = Field<GridView>(list, "gridView");
        Assert.Equal(screen, view.GetRowCellValue(0, "ComponentName"));
        // Row 0 is the newest entry. The action enum is shown as text, and the raw EventAction
        // column is hidden.
        Assert.Equal("Xóa", view.GetRowCellValue(0, "ActionName"));
        Assert.Equal("admin", view.GetRowCellValue(0, "UserName"));
        Assert.False(view.Columns["EventAction"].Visible);
        // Reloading itself logs a view of the history screen, and that entry becomes the new row
        // 0.
        list.LoadData();
        Assert.Equal("Nhật ký hệ thống", view.GetRowCellValue(0, "ComponentName"));
        Assert.Equal("Xem", view.GetRowCellValue(0, "ActionName"));
        list.FindForm().Close();

        // Opened from the nav bar after the unit list, the history gets a tab of its own.
        var main = new Main();
        Show(main);
        var nav = Field<NavBarControl>(main, "navBarControl1");
        nav.PerformLinkClick(Field<NavBarItem>(main, "navBarItemUnit"));
        nav.PerformLinkClick(Field<NavBarItem>(main, "navBarItemHistory"));
        // After the unit list has been opened, the selected tab holds a FrmManagementLogSystem as
        // its first control.
        Assert.IsType<FrmManagementLogSystem>(Field<DevExpress.XtraTab.XtraTabControl>(main, "xtraTabControl1").SelectedTabPage.Controls[0]);
        main.Hide();
    }
}
