/*
 * Adds or edits a customer group. InitData defaults the date to today and loads name, description
 * and date for KeyValue. ValidData requires a name and a date. SaveData builds a GroupModel and
 * inserts or updates it according to ActionMode. Each saved group gets GlobalVariable.LoginID as
 * its UserID, the same ID that FrmGroup passes to getGroup.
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
    /// <summary>Add/edit form of one customer group of the logged-in user.</summary>
    public class FrmGroupDetail : FrmXtraBaseCategoryDetail
    {
        private TextEdit txtGroupName;
        private TextEdit txtDescription;
        private DateEdit dtRefDate;

        public FrmGroupDetail()
        {
            InitializeComponent();
        }

        protected override void InitData()
        {
            dtRefDate.EditValue = DateTime.Today;
            if (KeyValue == null) return;
            DataRow row = new GroupLogic().getByID(long.Parse(KeyValue)).Rows[0];
            txtGroupName.Text = row["GroupName"].ToString();
            txtDescription.Text = row["Description"].ToString();
            // A database null date keeps the today default instead of clearing the editor.
            if (row["RefDate"] != DBNull.Value) dtRefDate.EditValue = row["RefDate"];
        }

        protected override bool ValidData()
        {
            if (txtGroupName.Text.Trim() == "") return Invalid("Bạn chưa nhập tên nhóm", txtGroupName);
            // The user can clear the date editor, so the date is checked even though InitData
            // always sets it.
            if (dtRefDate.EditValue == null) return Invalid("Bạn chưa chọn ngày", dtRefDate);
            return true;
        }

        protected override string SaveData()
        {
            // Editing also rewrites UserID with the current login.
            var model = new GroupModel
            {
                GroupID = KeyValue == null ? 0 : long.Parse(KeyValue),
                GroupName = txtGroupName.Text.Trim(),
                Description = txtDescription.Text.Trim(),
                RefDate = Convert.ToDateTime(dtRefDate.EditValue),
                UserID = GlobalVariable.LoginID
            };
            try
            {
                var logic = new GroupLogic();
                // Returns OK on success and an empty string on a false result; exceptions go
                // through SaveError.
                if (ActionMode == ActionModeEnum.Add ? logic.insert(model) : logic.update(model)) return "OK";
            }
            catch
            {
                return SaveError();
            }
            return "";
        }

        /// <summary>
        /// Controls are created here at fixed positions 26 pixels apart, and each label is added
        /// just before its editor.
        /// </summary>
        private void InitializeComponent()
        {
            txtGroupName = new TextEdit { Name = "txtGroupName", Location = new Point(100, 20), Size = new Size(300, 20) };
            txtDescription = new TextEdit { Name = "txtDescription", Location = new Point(100, 46), Size = new Size(300, 20) };
            dtRefDate = new DateEdit { Name = "dtRefDate", Location = new Point(100, 72), Size = new Size(130, 20) };
            groupboxMain.Controls.AddRange(new Control[] {
                new LabelControl { Text = "&Tên nhóm(*)", Location = new Point(8, 23) }, txtGroupName,
                new LabelControl { Text = "&Mô tả", Location = new Point(8, 49) }, txtDescription,
                new LabelControl { Text = "&Ngày", Location = new Point(8, 75) }, dtRefDate });
            groupboxMain.Size = new Size(410, 105);
            btnSave.Location = new Point(287, 118);
            btnExit.Location = new Point(355, 118);
            ClientSize = new Size(424, 150);
            ComponentName = "Nhóm khách hàng";
            FormCaption = "Nhóm khách hàng";
            Name = "FrmGroupDetail";
            Reference = "NHÓM KHÁCH HÀNG - GroupID ";
        }
    }
}
