/*
 * Lays out a user entry form and fills, checks and saves it through three overrides of
 * FrmXtraBaseCategoryDetail. InitData loads the department and role lists. When KeyValue holds an
 * ID, InitData also copies that user's row into the fields, keeping the stored password aside
 * instead of showing it. ValidData stops at the first failed rule and hands its message and
 * control to Invalid. SaveData builds a UserModel, encrypting a typed password or reusing the kept
 * one, then inserts or updates it according to ActionMode.
 */
using System;
using System.Data;
using System.Drawing;
using CyraTia.Enum;
using CyraTia.Option;
using DevExpress.XtraEditors;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.WindowsForm.FormBase.FormDetail;
using static PelraTo.Application.WindowsForm.FormSystem.FormFields;

namespace PelraTo.Application.WindowsForm.FormSystem.ManagementUser
{
    /// <summary>Adds or edits one user; an empty password when editing keeps the stored one.</summary>
    public class FrmManagementUserDetail : FrmXtraBaseCategoryDetail
    {
        private TextEdit txtUserName, txtFullName, txtPassword, txtConfirmPassword, txtEmail, txtAddress, txtPhoneNumber, txtMobileNumber;
        private LookUpEdit lookUpDepartment, lookUpRole;
        /// <summary>
        /// Encrypted password from the loaded row; it stays null when no user was loaded.
        /// </summary>
        private string _storedPassword;

        public FrmManagementUserDetail()
        {
            InitializeComponent();
        }

        protected override void InitData()
        {
            lookUpDepartment.Properties.DataSource = new DepartmentLogic().getDepartment();
            lookUpRole.Properties.DataSource = new RoleLogic().getAll();
            // A null KeyValue means a new user, so the lists are filled but the fields stay empty.
            // Otherwise KeyValue must parse as an int and match a row, or int.Parse or Rows[0]
            // throws.
            if (KeyValue == null) return;
            DataRow row = new UserLogic().getByID(int.Parse(KeyValue)).Rows[0];
            txtUserName.Text = row["UserName"].ToString();
            txtFullName.Text = row["FullName"].ToString();
            _storedPassword = row["Password"].ToString();
            txtEmail.Text = row["Email"].ToString();
            txtAddress.Text = row["Address"].ToString();
            txtPhoneNumber.Text = row["PhoneNumber"].ToString();
            txtMobileNumber.Text = row["MobileNumber"].ToString();
            lookUpDepartment.EditValue = row["DepartmentID"];
            lookUpRole.EditValue = row["RoleID"];
        }

        protected override bool ValidData()
        {
            if (txtUserName.Text.Trim() == "") return Invalid("Bạn chưa nhập tên đăng nhập", txtUserName);
            if (txtFullName.Text.Trim() == "") return Invalid("Bạn chưa nhập tên đầy đủ", txtFullName);
            if (ActionMode == ActionModeEnum.Add && txtPassword.Text == "") return Invalid("Bạn chưa nhập mật khẩu", txtPassword);
            // When editing, leaving both fields empty passes here, so SaveData keeps the stored
            // password. A password typed in only one of the two fields fails.
            if (txtPassword.Text != txtConfirmPassword.Text) return Invalid("Bạn nhập xác nhận mật khẩu sai", txtConfirmPassword);
            if (lookUpDepartment.EditValue == null) return Invalid("Bạn chưa chọn phòng ban", lookUpDepartment);
            if (lookUpRole.EditValue == null) return Invalid("Bạn chưa chọn vai trò", lookUpRole);
            return true;
        }

        protected override string SaveData()
        {
            var crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
            var model = new UserModel
            {
                ID = KeyValue == null ? 0 : int.Parse(KeyValue),
                DepartmentID = Convert.ToInt32(lookUpDepartment.EditValue),
                RoleID = Convert.ToInt32(lookUpRole.EditValue),
                UserName = txtUserName.Text.Trim(),
                Password = txtPassword.Text == "" ? _storedPassword : crypto.Encrypting(txtPassword.Text, crypto.KEY_CRYPTO),
                FullName = txtFullName.Text.Trim(),
                Email = txtEmail.Text.Trim(),
                Address = txtAddress.Text.Trim(),
                PhoneNumber = txtPhoneNumber.Text.Trim(),
                MobileNumber = txtMobileNumber.Text.Trim()
            };
            var logic = new UserLogic();
            // Returns "OK" when insert or update reports true, and an empty string when it reports
            // false. If either one throws, it returns whatever SaveError gives.
            try { return (ActionMode == ActionModeEnum.Add ? logic.insert(model) : logic.update(model)) ? "OK" : ""; }
            catch { return SaveError(); }
        }

        private void InitializeComponent()
        {
            txtUserName = AddText(groupboxMain, "txtUserName", "&Tên đăng nhập (*)", 0);
            txtFullName = AddText(groupboxMain, "txtFullName", "Tên đầy đủ (*)", 1);
            txtPassword = AddText(groupboxMain, "txtPassword", "&Mật khẩu", 2, '*');
            txtConfirmPassword = AddText(groupboxMain, "txtConfirmPassword", "&Xác nhận mật khẩu", 3, '*');
            txtEmail = AddText(groupboxMain, "txtEmail", "Email", 4);
            txtAddress = AddText(groupboxMain, "txtAddress", "Địa chỉ", 5);
            txtPhoneNumber = AddText(groupboxMain, "txtPhoneNumber", "Điện thoại cố định", 6);
            txtMobileNumber = AddText(groupboxMain, "txtMobileNumber", "Di động", 7);
            lookUpDepartment = Add(groupboxMain, "Thuộc phòng ban (*)", 8, new LookUpEdit { Name = "lookUpDepartment", Properties = { DisplayMember = "Name", ValueMember = "DepartmentID" } });
            lookUpRole = Add(groupboxMain, "Vai trò (*)", 9, new LookUpEdit { Name = "lookUpRole", Properties = { DisplayMember = "RoleName", ValueMember = "RoleID" } });
            groupboxMain.Size = new Size(465, 283);
            btnSave.Location = new Point(340, 298);
            btnExit.Location = new Point(410, 298);
            ClientSize = new Size(480, 333);
            ComponentName = "Quản lý người dùng";
            FormCaption = "Người dùng";
            Name = "FrmManagementUserDetail";
            Reference = "CẬP NHẬT NGƯỜI DÙNG - ID ";
        }
    }
}
