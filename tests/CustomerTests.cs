/*
 * Exercises the customer-group and customer screens against the database. Each list form is shown,
 * and an empty detail form must refuse to save. A detail dialog is then filled through a handler
 * registered with OnDialog before ShowDetail opens it, and the grid is checked for the new, edited
 * and finally deleted row. Names carry a random suffix from NewName, so rows left by other tests
 * or earlier runs never match. The last two tests call GroupLogic directly to check that groups
 * are filtered by owner and group details by group id.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.Session;
using PelraTo.Application.WindowsForm.FormBusiness;
using Xunit;
using static TestSupport;

public class CustomerTests
{
    /// <summary>
    /// Gives the prefix plus the first 8 hex digits of a new Guid, e.g. "N" + "3f2a9c1b", which is
    /// enough to keep test rows apart in a shared database.
    /// </summary>
    private static string NewName(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

    /// <summary>
    /// Scans the visible rows in order with object.Equals, so the cell must hold an equal string.
    /// Returns -1 when no row matches, which the delete steps assert on.
    /// </summary>
    private static int RowOf(GridView view, string column, string value)
    {
        for (int i = 0; i < view.RowCount; i++)
            if (Equals(view.GetRowCellValue(i, column), value)) return i;
        return -1;
    }

    /// <summary>
    /// GroupLogic.insert hands back no id, so the GroupID is read back by name; Rows[0] throws if
    /// the insert stored nothing, and the lookup relies on the name being unique.
    /// </summary>
    private static long AddGroup(string name, int userId)
    {
        new GroupLogic().insert(new GroupModel { GroupName = name, RefDate = DateTime.Today, UserID = userId });
        return Convert.ToInt64(DbHelper.Query("SELECT GroupID FROM CustomerGroup WHERE GroupName = @N", "@N", name).Rows[0][0]);
    }

    [Fact]
    public void GroupListAddsEditsAndDeletesTheUsersGroups()
    {
        LoginAsAdmin();
        var list = new FrmGroup();
        Show(list);
        var view = Field<GridView>(list, "gridView");
        string name = NewName("N");
        var empty = new FrmGroupDetail();
        Show(empty);
        // Validation must block a save with no name; its message is the only one expected in
        // Messages afterwards.
        Assert.False(empty.Save());
        empty.Dispose();
        // The handler is registered before ShowDetail, which then opens the dialog it fills and
        // saves.
        OnDialog<FrmGroupDetail>(d => { Field<TextEdit>(d, "txtGroupName").Text = name; Field<TextEdit>(d, "txtDescription").Text = "Mô tả"; d.Save(); });
        list.ShowDetail(false);
        // Only the empty form's message is expected, so the filled save must not show any message.
        Assert.Equal(new[] { "Bạn chưa nhập tên nhóm" }, Messages);
        int row = RowOf(view, "GroupName", name);
        Assert.Equal("Mô tả", view.GetRowCellValue(row, "Description"));
        long id = Convert.ToInt64(view.GetRowCellValue(row, "GroupID"));
        // The new group must be stored as owned by the logged-in user.
        Assert.Equal(GlobalVariable.LoginID, Convert.ToInt32(new GroupLogic().getByID(id).Rows[0]["UserID"]));

        // The focused row decides which record ShowDetail(true) opens; the dialog must come
        // prefilled with that group's name.
        view.FocusedRowHandle = row;
        OnDialog<FrmGroupDetail>(d => { Assert.Equal(name, Field<TextEdit>(d, "txtGroupName").Text); Field<TextEdit>(d, "txtDescription").Text = "Đã sửa"; d.Save(); });
        list.ShowDetail(true);
        Assert.Equal("Đã sửa", view.GetRowCellValue(RowOf(view, "GroupName", name), "Description"));

        view.FocusedRowHandle = RowOf(view, "GroupName", name);
        // Answers the delete confirmation in advance, so DeleteFocusedRow proceeds without a
        // visible prompt.
        Answer = DialogResult.Yes;
        list.DeleteFocusedRow();
        Assert.Equal(-1, RowOf(view, "GroupName", name));
        list.FindForm().Close();
    }

    [Fact]
    public void CustomerListAddsEditsAndDeletesCustomersInAChosenGroup()
    {
        LoginAsAdmin();
        string group = NewName("G"), name = NewName("K");
        // The group is created directly so the customer dialog's group lookup can be set to its
        // id.
        long gid = AddGroup(group, GlobalVariable.LoginID);
        var list = new FrmCustomerList();
        Show(list);
        var view = Field<GridView>(list, "gridView");
        var empty = new FrmCustomerDetail();
        Show(empty);
        Assert.False(empty.Save());
        empty.Dispose();
        OnDialog<FrmCustomerDetail>(d =>
        {
            Field<TextEdit>(d, "txtCustomerName").Text = name;
            Field<TextEdit>(d, "txtPhoneNumber").Text = "0901234567";
            Field<LookUpEdit>(d, "cboGroup").EditValue = gid;
            d.Save();
        });
        list.ShowDetail(false);
        Assert.Equal(new[] { "Bạn chưa nhập tên khách hàng" }, Messages);
        int row = RowOf(view, "CustomerName", name);
        // The grid shows the group's name, not its id, so the customer list must resolve GroupID
        // to GroupName.
        Assert.Equal(group, view.GetRowCellValue(row, "GroupName"));
        Assert.Equal("0901234567", view.GetRowCellValue(row, "PhoneNumber"));

        view.FocusedRowHandle = row;
        // Reopening for edit must reload the chosen group into cboGroup before the e-mail is
        // changed.
        OnDialog<FrmCustomerDetail>(d => { Assert.Equal(gid, Convert.ToInt64(Field<LookUpEdit>(d, "cboGroup").EditValue)); Field<TextEdit>(d, "txtEmail").Text = "k@x.vn"; d.Save(); });
        list.ShowDetail(true);
        Assert.Equal("k@x.vn", view.GetRowCellValue(RowOf(view, "CustomerName", name), "Email"));

        view.FocusedRowHandle = RowOf(view, "CustomerName", name);
        Answer = DialogResult.Yes;
        list.DeleteFocusedRow();
        Assert.Equal(-1, RowOf(view, "CustomerName", name));
        list.FindForm().Close();
    }

    [Fact]
    public void GetGroupShowsOnlyTheUsersOwnGroups()
    {
        LoginAsAdmin();
        string mine = NewName("M"), other = NewName("O");
        AddGroup(mine, GlobalVariable.LoginID);
        // Adding 1000 gives an owner id different from the logged-in user, so this group must be
        // filtered out.
        AddGroup(other, GlobalVariable.LoginID + 1000);
        var names = new GroupLogic().getGroup(GlobalVariable.LoginID).Rows.Cast<DataRow>().Select(r => r["GroupName"].ToString()).ToList();
        Assert.Contains(mine, names);
        Assert.DoesNotContain(other, names);
    }

    [Fact]
    public void GetGroupDetailGivesExactlyTheGroupsCustomers()
    {
        LoginAsAdmin();
        long g1 = AddGroup(NewName("A"), GlobalVariable.LoginID), g2 = AddGroup(NewName("B"), GlobalVariable.LoginID);
        var logic = new CustomerLogic();
        foreach (var c in new[] { "x1", "x2" }) logic.insert(new CustomerModel { CustomerName = c, GroupID = g1 });
        logic.insert(new CustomerModel { CustomerName = "y1", GroupID = g2 });
        var rows = new GroupLogic().getGroupDetail(g1).Rows.Cast<DataRow>();
        // The sequence must match exactly: only g1's customers, in the order x1, x2, while y1 in
        // g2 is left out.
        Assert.Equal(new[] { "x1", "x2" }, rows.Select(r => r["CustomerName"].ToString()));
        Assert.All(rows, r => Assert.Equal(g1, Convert.ToInt64(r["GroupID"])));
    }
}
