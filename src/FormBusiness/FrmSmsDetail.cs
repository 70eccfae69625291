/*
 * Adds or edits an SMS message. InitData fills the service lookup from ServiceListLogic and loads
 * the row for KeyValue. ValidData requires name, service and content, in that order. SaveData
 * builds an SmsModel and inserts or updates it according to ActionMode. A null KeyValue means a
 * new message with SmsID 0. The lookup shows ServiceName but stores ServiceID, so the model gets
 * the service key converted to an int.
 */
using System;
using System.Data;
using System.Drawing;
using CyraTia.Enum;
using DevExpress.XtraEditors;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.WindowsForm.FormBase.FormDetail;
using static PelraTo.Application.WindowsForm.FormSystem.FormFields;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    /// <summary>Adds or edits an SMS message: name, the service it goes through, content and date.</summary>
    public class FrmSmsDetail : FrmXtraBaseCategoryDetail
    {
        private TextEdit txtSmsName, txtSmsContent;
        private LookUpEdit lookUpService;
        private DateEdit dtRefDate;

        public FrmSmsDetail()
        {
            InitializeComponent();
        }

        protected override void InitData()
        {
            // The lookup gets its rows first, and the loaded ServiceID is assigned after that.
            lookUpService.Properties.DataSource = new ServiceListLogic().getAll();
            dtRefDate.EditValue = DateTime.Today;
            // A new message keeps today's date and empty fields.
            if (KeyValue == null) return;
            // "Xem SMS" of a campaign with no message chosen opens key 0: the fields stay empty.
            foreach (DataRow row in new SmsLogic().getByID(int.Parse(KeyValue)).Rows)
            {
                txtSmsName.Text = row["SmsName"].ToString();
                lookUpService.EditValue = row["ServiceID"];
                txtSmsContent.Text = row["SmsContent"].ToString();
                // A database null date clears the editor, and SaveData then uses today.
                dtRefDate.EditValue = row["RefDate"] == DBNull.Value ? null : row["RefDate"];
            }
        }

        protected override bool ValidData()
        {
            // Only the first failing check is reported, with its control passed to Invalid; the
            // date is optional.
            if (txtSmsName.Text.Trim() == "") return Invalid("Bạn chưa nhập tên SMS", txtSmsName);
            if (lookUpService.EditValue == null) return Invalid("Bạn chưa chọn dịch vụ", lookUpService);
            if (txtSmsContent.Text.Trim() == "") return Invalid("Bạn chưa nhập nội dung", txtSmsContent);
            return true;
        }

        protected override string SaveData()
        {
            // Name and content are trimmed on save, so leading and trailing spaces or line breaks
            // are dropped.
            var model = new SmsModel
            {
                SmsID = KeyValue == null ? 0 : int.Parse(KeyValue),
                SmsName = txtSmsName.Text.Trim(),
                ServiceID = Convert.ToInt32(lookUpService.EditValue),
                SmsContent = txtSmsContent.Text.Trim(),
                RefDate = Convert.ToDateTime(dtRefDate.EditValue ?? DateTime.Today)
            };
            var logic = new SmsLogic();
            // Returns OK when insert or update returns true, an empty string when it returns
            // false, and SaveError's result on an exception.
            try { return (ActionMode == ActionModeEnum.Add ? logic.insert(model) : logic.update(model)) ? "OK" : ""; }
            catch { return SaveError(); }
        }

        /// <summary>
        /// AddText and Add take row indexes 0 to 3. The content box made at row 3 is then turned
        /// into a 110-pixel-high multiline editor that accepts Enter.
        /// </summary>
        private void InitializeComponent()
        {
            txtSmsName = AddText(groupboxMain, "txtSmsName", "&Tên SMS (*)", 0);
            lookUpService = Add(groupboxMain, "Dịch vụ gửi (*)", 1, new LookUpEdit { Name = "lookUpService", Properties = { DisplayMember = "ServiceName", ValueMember = "ServiceID" } });
            dtRefDate = Add(groupboxMain, "Ngày tạo", 2, new DateEdit { Name = "dtRefDate" });
            txtSmsContent = AddText(groupboxMain, "txtSmsContent", "Nội dung (*)", 3);
            txtSmsContent.Multiline = true;
            txtSmsContent.AcceptsReturn = true;
            txtSmsContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtSmsContent.Height = 110;
            groupboxMain.Size = new Size(465, 215);
            btnSave.Location = new Point(340, 230);
            btnExit.Location = new Point(410, 230);
            ClientSize = new Size(480, 265);
            ComponentName = "Soạn thảo SMS";
            FormCaption = "SMS";
            Name = "FrmSmsDetail";
            Reference = "CẬP NHẬT SMS - ID ";
        }
    }
}
