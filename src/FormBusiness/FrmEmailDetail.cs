/*
 * Edits one email message on top of FrmXtraBaseCategoryDetail. InitData fills the sender lookup
 * from EmailListLogic and loads the message named by KeyValue, and ValidData checks the required
 * fields. SaveData builds an EmailModel and inserts or updates it depending on ActionMode. A null
 * KeyValue means a new message, so loading reads an empty table and the saved model carries
 * EmailID 0. The sender is stored as the address text itself, not as an account key.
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

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    /// <summary>Entry form of an email message: name, sender address (one of the accounts), subject, body, date.</summary>
    public class FrmEmailDetail : FrmXtraBaseCategoryDetail
    {
        private TextEdit txtEmailName, txtSubject, txtBody;
        private LookUpEdit lookUpFromEmail;
        private DateEdit dtRefDate;

        public FrmEmailDetail()
        {
            InitializeComponent();
        }

        protected override void InitData()
        {
            lookUpFromEmail.Properties.DataSource = new EmailListLogic().getAll();
            // Display and value members are both FromEmail, so EditValue is the address string;
            // SaveData stores it and the load step assigns it back.
            lookUpFromEmail.Properties.DisplayMember = lookUpFromEmail.Properties.ValueMember = "FromEmail";
            // Today is the default date, and a loaded row replaces it.
            dtRefDate.EditValue = DateTime.Today;
            // "Xem Email" of a mailing without a message passes key 0: the form then stays empty.
            foreach (DataRow row in (KeyValue == null ? new DataTable() : new EmailLogic().getByID(int.Parse(KeyValue))).Rows)
            {
                txtEmailName.Text = row["EmailName"].ToString();
                lookUpFromEmail.EditValue = row["FromEmail"];
                txtSubject.Text = row["Subject"].ToString();
                txtBody.Text = row["Body"].ToString();
                // A database null date clears the editor, and SaveData then falls back to today.
                dtRefDate.EditValue = row["RefDate"] is DBNull ? null : row["RefDate"];
            }
        }

        protected override bool ValidData()
        {
            // Picks the first empty field in the order name, sender, subject. For example, a
            // filled name with no sender gives lookUpFromEmail, and null means all three are set.
            // The cast to Control gives the nested conditional one common type.
            Control bad = txtEmailName.Text.Trim() == "" ? txtEmailName : lookUpFromEmail.EditValue == null ? lookUpFromEmail
                : txtSubject.Text.Trim() == "" ? (Control)txtSubject : null;
            if (bad == null) return true;
            // Any control other than the name or subject box can only be the sender lookup, so the
            // last message covers it. Both the message and the offending control are passed to
            // Invalid.
            return Invalid(bad == txtEmailName ? "Bạn chưa nhập tên email" : bad == txtSubject ? "Bạn chưa nhập tiêu đề" : "Bạn chưa chọn địa chỉ gửi", bad);
        }

        protected override string SaveData()
        {
            var logic = new EmailLogic();
            var model = new EmailModel
            {
                EmailID = KeyValue == null ? 0 : int.Parse(KeyValue),
                EmailName = txtEmailName.Text.Trim(),
                FromEmail = lookUpFromEmail.EditValue.ToString(),
                Subject = txtSubject.Text.Trim(),
                Body = txtBody.Text,
                RefDate = Convert.ToDateTime(dtRefDate.EditValue ?? DateTime.Today)
            };
            try
            {
                // Returns OK only when insert or update reports true; a false result falls through
                // to the empty string.
                if (ActionMode == ActionModeEnum.Add ? logic.insert(model) : logic.update(model)) return "OK";
            }
            catch
            {
                // An exception from the logic call is turned into SaveError's result instead of
                // propagating.
                return SaveError();
            }
            return "";
        }

        private T Field<T>(string label, T box, int y, int height = 20) where T : Control
        {
            // Every box starts at x 100 with width 500, and its label sits at x 8, three pixels
            // lower to line up with the text.
            box.Location = new Point(100, y);
            box.Size = new Size(500, height);
            groupboxMain.Controls.Add(new LabelControl { Text = label, Location = new Point(8, y + 3) });
            groupboxMain.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Rows are stacked by hand: the body starts at 99 and is 200 high, so it ends at 299 and
        /// the date goes at 305. The buttons sit below the 335-high group box.
        /// </summary>
        private void InitializeComponent()
        {
            txtEmailName = Field("&Tên email(*)", new TextEdit(), 20);
            lookUpFromEmail = Field("&Người gửi(*)", new LookUpEdit(), 46);
            txtSubject = Field("Tiêu đề(*)", new TextEdit(), 73);
            txtBody = Field("&Nội dung", new TextEdit { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true }, 99, 200);
            dtRefDate = Field("Ngày tạo", new DateEdit(), 305);
            dtRefDate.Width = 150;
            groupboxMain.Size = new Size(610, 335);
            btnSave.Location = new Point(475, 347);
            btnExit.Location = new Point(547, 347);
            ClientSize = new Size(624, 380);
            ComponentName = "Soạn thảo email";
            FormCaption = "Soạn thảo email";
            Reference = "THÊM EMAIL - EmailID ";
            Name = "FrmEmailDetail";
        }
    }
}
