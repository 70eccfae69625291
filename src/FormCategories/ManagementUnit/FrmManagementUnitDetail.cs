/*
 * Detail dialog for one management unit. When KeyValue holds an ID, InitData fills the boxes from
 * the row that getByID returns. ValidData requires a code and a name. SaveData builds a
 * ManagementUnitModel from the trimmed boxes and inserts or updates it according to ActionMode.
 * These are overrides, so the base detail form calls them; it also supplies KeyValue, ActionMode,
 * the group box and the buttons.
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

namespace PelraTo.Application.WindowsForm.FormCategories.ManagementUnit
{
    /// <summary>Adds or edits one management unit.</summary>
    public class FrmManagementUnitDetail : FrmXtraBaseCategoryDetail
    {
        private TextEdit txtCode, txtName, txtAddress, txtPhoneNumber, txtFax, txtDescription;
        private CheckBox chkIsActive;

        public FrmManagementUnitDetail()
        {
            InitializeComponent();
        }

        protected override void InitData()
        {
            // A null KeyValue means a new unit: the boxes stay empty and the check box keeps the
            // checked default set in InitializeComponent.
            if (KeyValue == null) return;
            // KeyValue must parse as an int, and only the first returned row is read.
            DataRow row = new ManagementUnitLogic().getByID(int.Parse(KeyValue)).Rows[0];
            txtCode.Text = row["Code"].ToString();
            txtName.Text = row["Name"].ToString();
            txtAddress.Text = row["Address"].ToString();
            txtPhoneNumber.Text = row["PhoneNumber"].ToString();
            txtFax.Text = row["Fax"].ToString();
            txtDescription.Text = row["Description"].ToString();
            chkIsActive.Checked = Convert.ToBoolean(row["IsActive"]);
        }

        protected override bool ValidData()
        {
            // Text is trimmed before the test, so a code made only of spaces counts as missing.
            if (txtCode.Text.Trim() == "") return Invalid("Bạn chưa nhập mã đơn vị", txtCode);
            if (txtName.Text.Trim() == "") return Invalid("Bạn chưa nhập tên đơn vị", txtName);
            return true;
        }

        protected override string SaveData()
        {
            // With no key the model gets ID 0.
            var model = new ManagementUnitModel
            {
                ManagementUnitID = KeyValue == null ? 0 : int.Parse(KeyValue),
                Code = txtCode.Text.Trim(),
                Name = txtName.Text.Trim(),
                Address = txtAddress.Text.Trim(),
                PhoneNumber = txtPhoneNumber.Text.Trim(),
                Fax = txtFax.Text.Trim(),
                Description = txtDescription.Text.Trim(),
                IsActive = chkIsActive.Checked
            };
            var logic = new ManagementUnitLogic();
            // Returns "OK" when insert or update reports true, an empty string when it reports
            // false, and SaveError's value if either throws.
            try { return (ActionMode == ActionModeEnum.Add ? logic.insert(model) : logic.update(model)) ? "OK" : ""; }
            catch { return SaveError(); }
        }

        private void InitializeComponent()
        {
            txtCode = AddText(groupboxMain, "txtCode", "&Mã đơn vị (*)", 0);
            txtName = AddText(groupboxMain, "txtName", "&Tên đơn vị (*)", 1);
            txtAddress = AddText(groupboxMain, "txtAddress", "Địa chỉ", 2);
            txtPhoneNumber = AddText(groupboxMain, "txtPhoneNumber", "Điện thoại", 3);
            txtFax = AddText(groupboxMain, "txtFax", "Fax", 4);
            txtDescription = AddText(groupboxMain, "txtDescription", "Mô tả", 5);
            chkIsActive = Add(groupboxMain, "Được sử dụng", 6, new CheckBox { Name = "chkIsActive", Checked = true });
            groupboxMain.Size = new Size(465, 205);
            btnSave.Location = new Point(340, 220);
            btnExit.Location = new Point(410, 220);
            ClientSize = new Size(480, 255);
            ComponentName = "Danh mục đơn vị";
            FormCaption = "Đơn vị";
            Name = "FrmManagementUnitDetail";
            Reference = "CẬP NHẬT ĐƠN VỊ - ID ";
        }
    }
}
