/*
 * Adds or edits a department. InitData fills the unit lookup from ManagementUnitLogic and loads
 * the department for KeyValue. ValidData requires code, name and unit. SaveData builds a
 * DepartmentModel and inserts or updates it according to ActionMode. A null KeyValue means a new
 * department with DepartmentID 0. The unit lookup shows Name and stores ManagementUnitID, which
 * SaveData converts to an int.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CyraTia.Enum;
using DevExpress.XtraEditors;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.WindowsForm.FormBase.FormDetail;
using static PelraTo.Application.WindowsForm.FormSystem.FormFields;

namespace PelraTo.Application.WindowsForm.FormCategories.Department
{
    /// <summary>Adds or edits one department of a management unit.</summary>
    public class FrmDepartmentDetail : FrmXtraBaseCategoryDetail
    {
        private TextEdit txtCode, txtName, txtAddress, txtPhoneNumber, txtPhoneNumberSecond, txtFax, txtDescription;
        private LookUpEdit lookUpUnit;
        /// <summary>
        /// A plain Windows Forms CheckBox rather than a DevExpress editor; its Checked state is
        /// saved as IsActive.
        /// </summary>
        private CheckBox chkIsActive;

        public FrmDepartmentDetail()
        {
            InitializeComponent();
        }

        protected override void InitData()
        {
            // The unit list is loaded before the early return, so a new department can pick a unit
            // too.
            lookUpUnit.Properties.DataSource = new ManagementUnitLogic().getAll();
            if (KeyValue == null) return;
            // Takes the first row of the result for the given key.
            DataRow row = new DepartmentLogic().getByID(int.Parse(KeyValue)).Rows[0];
            txtCode.Text = row["Code"].ToString();
            txtName.Text = row["Name"].ToString();
            lookUpUnit.EditValue = row["ManagementUnitID"];
            txtAddress.Text = row["Address"].ToString();
            txtPhoneNumber.Text = row["PhoneNumber"].ToString();
            txtPhoneNumberSecond.Text = row["PhoneNumberSecond"].ToString();
            txtFax.Text = row["Fax"].ToString();
            txtDescription.Text = row["Description"].ToString();
            // Convert.ToBoolean reads the stored flag, while a new department keeps the checked
            // default set in InitializeComponent.
            chkIsActive.Checked = Convert.ToBoolean(row["IsActive"]);
        }

        protected override bool ValidData()
        {
            // Checked in the order code, name, unit; the first empty one is reported with its
            // control. Address, phones, fax and description are optional.
            if (txtCode.Text.Trim() == "") return Invalid("Bạn chưa nhập mã phòng ban", txtCode);
            if (txtName.Text.Trim() == "") return Invalid("Bạn chưa nhập tên phòng ban", txtName);
            if (lookUpUnit.EditValue == null) return Invalid("Bạn chưa chọn đơn vị", lookUpUnit);
            return true;
        }

        protected override string SaveData()
        {
            // Every text field is trimmed, and empty optional fields are saved as empty strings.
            var model = new DepartmentModel
            {
                DepartmentID = KeyValue == null ? 0 : int.Parse(KeyValue),
                ManagementUnitID = Convert.ToInt32(lookUpUnit.EditValue),
                Code = txtCode.Text.Trim(),
                Name = txtName.Text.Trim(),
                Address = txtAddress.Text.Trim(),
                PhoneNumber = txtPhoneNumber.Text.Trim(),
                PhoneNumberSecond = txtPhoneNumberSecond.Text.Trim(),
                Fax = txtFax.Text.Trim(),
                Description = txtDescription.Text.Trim(),
                IsActive = chkIsActive.Checked
            };
            var logic = new DepartmentLogic();
            // Returns OK when insert or update returns true, an empty string on false, and
            // SaveError's result on an exception.
            try { return (ActionMode == ActionModeEnum.Add ? logic.insert(model) : logic.update(model)) ? "OK" : ""; }
            catch { return SaveError(); }
        }

        /// <summary>
        /// Rows 0 to 8 are passed to the FormFields helpers in display order. chkIsActive starts
        /// checked, so a new department is active unless the user unticks it.
        /// </summary>
        private void InitializeComponent()
        {
            txtCode = AddText(groupboxMain, "txtCode", "&Mã phòng ban (*)", 0);
            txtName = AddText(groupboxMain, "txtName", "&Tên phòng ban (*)", 1);
            lookUpUnit = Add(groupboxMain, "Thuộc đơn vị (*)", 2, new LookUpEdit { Name = "lookUpUnit", Properties = { DisplayMember = "Name", ValueMember = "ManagementUnitID" } });
            txtAddress = AddText(groupboxMain, "txtAddress", "Địa chỉ", 3);
            txtPhoneNumber = AddText(groupboxMain, "txtPhoneNumber", "Điện thoại", 4);
            txtPhoneNumberSecond = AddText(groupboxMain, "txtPhoneNumberSecond", "Điện thoại 2", 5);
            txtFax = AddText(groupboxMain, "txtFax", "Fax", 6);
            txtDescription = AddText(groupboxMain, "txtDescription", "Mô tả", 7);
            chkIsActive = Add(groupboxMain, "Được sử dụng", 8, new CheckBox { Name = "chkIsActive", Checked = true });
            groupboxMain.Size = new Size(465, 257);
            btnSave.Location = new Point(340, 272);
            btnExit.Location = new Point(410, 272);
            ClientSize = new Size(480, 307);
            ComponentName = "Danh mục phòng ban";
            FormCaption = "Phòng ban";
            Name = "FrmDepartmentDetail";
            Reference = "CẬP NHẬT PHÒNG BAN - ID ";
        }
    }
}
