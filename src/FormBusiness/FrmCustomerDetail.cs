/*
 * Edits one customer record. InitData fills the group lookup with the groups of the logged-in user
 * (GlobalVariable.LoginID), then loads the stored row when KeyValue is set. ValidData requires a
 * name and a group. SaveData builds a CustomerModel from the fields and inserts or updates it
 * depending on ActionMode.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CyraTia.Enum;
using DevExpress.XtraEditors;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.Session;
using PelraTo.Application.WindowsForm.FormBase.FormDetail;
using static PelraTo.Application.WindowsForm.FormSystem.FormFields;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    /// <summary>Add/edit form of one customer, in one of the logged-in user's groups.</summary>
    public class FrmCustomerDetail : FrmXtraBaseCategoryDetail
    {
        private TextEdit txtCustomerName;
        private TextEdit txtPhoneNumber;
        private TextEdit txtEmail;
        private LookUpEdit cboGroup;

        public FrmCustomerDetail()
        {
            InitializeComponent();
        }

        protected override void InitData()
        {
            // The data source, DisplayMember and ValueMember are set before any row is loaded, so
            // the GroupID assigned below selects a matching group.
            cboGroup.Properties.DataSource = new GroupLogic().getGroup(GlobalVariable.LoginID);
            cboGroup.Properties.DisplayMember = "GroupName";
            cboGroup.Properties.ValueMember = "GroupID";
            // A null KeyValue means a new customer, and the fields stay blank; otherwise KeyValue
            // must parse as an int or int.Parse throws.
            if (KeyValue == null) return;
            // Rows[0] expects the id to exist; an empty table throws here.
            DataRow row = new CustomerLogic().getByID(int.Parse(KeyValue)).Rows[0];
            txtCustomerName.Text = row["CustomerName"].ToString();
            txtPhoneNumber.Text = row["PhoneNumber"].ToString();
            txtEmail.Text = row["Email"].ToString();
            cboGroup.EditValue = row["GroupID"];
        }

        protected override bool ValidData()
        {
            if (txtCustomerName.Text.Trim() == "") return Invalid("Bạn chưa nhập tên khách hàng", txtCustomerName);
            // Phone and email are optional and their format is not checked.
            if (cboGroup.EditValue == null) return Invalid("Bạn chưa chọn nhóm", cboGroup);
            return true;
        }

        protected override string SaveData()
        {
            // A new customer gets CustomerID 0; GroupID is widened to long with Convert.ToInt64.
            var model = new CustomerModel
            {
                CustomerID = KeyValue == null ? 0 : int.Parse(KeyValue),
                CustomerName = txtCustomerName.Text.Trim(),
                PhoneNumber = txtPhoneNumber.Text.Trim(),
                Email = txtEmail.Text.Trim(),
                GroupID = Convert.ToInt64(cboGroup.EditValue)
            };
            try
            {
                var logic = new CustomerLogic();
                // Gives "OK" only on success. A false result from insert or update falls through
                // to the empty string with no message, while an exception shows SaveError, which
                // also gives "".
                if (ActionMode == ActionModeEnum.Add ? logic.insert(model) : logic.update(model)) return "OK";
            }
            catch
            {
                return SaveError();
            }
            return "";
        }

        private void InitializeComponent()
        {
            txtCustomerName = new TextEdit { Name = "txtCustomerName", Location = new Point(125, 20), Size = new Size(275, 20) };
            txtPhoneNumber = new TextEdit { Name = "txtPhoneNumber", Location = new Point(125, 46), Size = new Size(275, 20) };
            txtEmail = new TextEdit { Name = "txtEmail", Location = new Point(125, 72), Size = new Size(275, 20) };
            cboGroup = new LookUpEdit { Name = "cboGroup", Location = new Point(125, 98), Size = new Size(275, 21) };
            groupboxMain.Controls.AddRange(new Control[] {
                new LabelControl { Text = "&Tên khách hàng(*)", Location = new Point(8, 23) }, txtCustomerName,
                new LabelControl { Text = "Số &điện thoại", Location = new Point(8, 49) }, txtPhoneNumber,
                new LabelControl { Text = "&Email", Location = new Point(8, 75) }, txtEmail,
                new LabelControl { Text = "&Nhóm(*)", Location = new Point(8, 101) }, cboGroup });
            groupboxMain.Size = new Size(410, 132);
            btnSave.Location = new Point(287, 145);
            btnExit.Location = new Point(355, 145);
            ClientSize = new Size(424, 177);
            ComponentName = "Khách hàng";
            FormCaption = "Khách hàng";
            Name = "FrmCustomerDetail";
            Reference = "KHÁCH HÀNG - CustomerID ";
        }
    }
}
