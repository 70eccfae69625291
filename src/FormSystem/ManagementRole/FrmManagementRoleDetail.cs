/*
 * Role edit dialog. NavItems pairs each permission name with a caption, and the checked list shows
 * those captions in NavItems order, so a box's index is also its row in NavItems. InitData ticks
 * the boxes whose names come back from RoleLogic.getPermission for the role. SaveData turns the
 * ticked indices back into names for RoleModel.Permissions and inserts or updates according to
 * ActionMode.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CyraTia.Enum;
using DevExpress.XtraEditors;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.WindowsForm.FormBase.FormDetail;
using static PelraTo.Application.WindowsForm.FormSystem.FormFields;

namespace PelraTo.Application.WindowsForm.FormSystem.ManagementRole
{
    /// <summary>Adds or edits one role and the nav items of Main it permits.</summary>
    public class FrmManagementRoleDetail : FrmXtraBaseCategoryDetail
    {
        /// <summary>Nav item names of Main.SetPermission and their captions, in the list's order.</summary>
        private static readonly string[,] NavItems =
        {
            { "navBarItemUnit", "Danh mục đơn vị" }, { "navBarItemDepartment", "Danh mục phòng ban" },
            { "navBarItemUser", "Quản lý người dùng" }, { "navBarItemRole", "Quản lý vai trò" },
            { "navBarItemCustommer", "Nhóm khách hàng" }, { "navBarItemListCus", "Danh sách khách hàng" },
            { "navBarItemEmailList", "Danh sách Email" }, { "navBarItemCreateEmail", "Soạn thảo email" },
            { "navBarItemEmail", "Quản lý gửi email" }, { "navBarItemServiceList", "Danh sách dịch vụ" },
            { "navBarItemCreateSMS", "Soạn thảo SMS" }, { "navBarItemSMS", "Quản lý gửi SMS" },
            { "navBarItemHistory", "Nhật ký hệ thống" }, { "navBarItemBackupData", "Sao lưu dữ liệu" },
            { "navBarItemRestoreData", "Phục hồi dữ liệu" }, { "navBarItemConfig", "Cấu hình kết nối" }
        };

        private TextEdit txtRoleName, txtDescription;
        /// <summary>
        /// Box i always stands for NavItems row i; adding a row to NavItems adds a box with no
        /// other change.
        /// </summary>
        private CheckedListBox chkPermissions;

        public FrmManagementRoleDetail()
        {
            InitializeComponent();
        }

        protected override void InitData()
        {
            // For a new role nothing is loaded and every box starts unticked.
            if (KeyValue == null) return;
            var logic = new RoleLogic();
            DataRow row = logic.getByID(int.Parse(KeyValue)).Rows[0];
            txtRoleName.Text = row["RoleName"].ToString();
            txtDescription.Text = row["Description"].ToString();
            // Each stored Type is compared with every name. For example, "navBarItemSMS" is row 11
            // and ticks the twelfth box, and a Type missing from NavItems ticks nothing.
            foreach (DataRow permission in logic.getPermission(int.Parse(KeyValue)).Rows)
                for (int i = 0; i < NavItems.GetLength(0); i++)
                    if (NavItems[i, 0] == permission["Type"].ToString()) chkPermissions.SetItemChecked(i, true);
        }

        protected override bool ValidData()
        {
            // When the trimmed name is not empty, the || short-circuits and Invalid is never
            // called.
            return txtRoleName.Text.Trim() != "" || Invalid("Bạn chưa nhập tên vai trò", txtRoleName);
        }

        protected override string SaveData()
        {
            var model = new RoleModel
            {
                RoleID = KeyValue == null ? 0 : int.Parse(KeyValue),
                RoleName = txtRoleName.Text.Trim(),
                Description = txtDescription.Text.Trim(),
                Permissions = chkPermissions.CheckedIndices.Cast<int>().Select(i => NavItems[i, 0]).ToList()
            };
            var logic = new RoleLogic();
            // Here insert returns a number, taken as success when above zero, while update returns
            // a bool directly.
            try { return (ActionMode == ActionModeEnum.Add ? logic.insert(model) > 0 : logic.update(model)) ? "OK" : ""; }
            catch { return SaveError(); }
        }

        private void InitializeComponent()
        {
            txtRoleName = AddText(groupboxMain, "txtRoleName", "&Tên vai trò (*)", 0);
            txtDescription = AddText(groupboxMain, "txtDescription", "Mô tả", 1);
            chkPermissions = Add(groupboxMain, "Quyền sử dụng", 2, new CheckedListBox { Name = "chkPermissions", CheckOnClick = true, Height = 232 });
            for (int i = 0; i < NavItems.GetLength(0); i++) chkPermissions.Items.Add(NavItems[i, 1]);
            groupboxMain.Size = new Size(465, 318);
            btnSave.Location = new Point(340, 333);
            btnExit.Location = new Point(410, 333);
            ClientSize = new Size(480, 368);
            ComponentName = "Quản lý vai trò";
            FormCaption = "Vai trò";
            Name = "FrmManagementRoleDetail";
            Reference = "CẬP NHẬT VAI TRÒ - ID ";
        }
    }
}
