/*
 * Edits one sender mail account. InitData loads the row for KeyValue and decrypts its password
 * into both password boxes, and ValidData checks the required fields and the confirmation.
 * SaveData encrypts the password and inserts or updates an EmailListModel according to ActionMode.
 * One Crypto instance with the Rijndael provider and its KEY_CRYPTO works in both directions.
 * Loading and saving must therefore use the same key for a stored password to come back readable.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CyraTia.Enum;
using CyraTia.Option;
using DevExpress.XtraEditors;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.WindowsForm.FormBase.FormDetail;
using PelraTo.Application.WindowsForm.Resources;
using static PelraTo.Application.WindowsForm.FormSystem.FormFields;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    /// <summary>Entry form of a sender mail account; the password is stored encrypted.</summary>
    public class FrmEmailListDetail : FrmXtraBaseCategoryDetail
    {
        private TextEdit txtFromEmail, txtSmtpServer, txtPort, txtAccount, txtPassword, txtConfirmPass;
        /// <summary>
        /// Shared by InitData and SaveData, so Decrypting in the one reverses Encrypting in the
        /// other with the same key.
        /// </summary>
        private readonly Crypto crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);

        public FrmEmailListDetail()
        {
            InitializeComponent();
        }

        protected override void InitData()
        {
            // A new account has no key, so the boxes keep their defaults, including port 25.
            if (KeyValue == null) return;
            DataRow row = new EmailListLogic().getByID(int.Parse(KeyValue)).Rows[0];
            txtFromEmail.Text = row["FromEmail"].ToString();
            txtSmtpServer.Text = row["SmtpServer"].ToString();
            txtPort.Text = row["Port"].ToString();
            txtAccount.Text = row["Account"].ToString();
            // Both boxes get the same decrypted text, so the confirmation check passes unless the
            // user changes one of them.
            txtPassword.Text = txtConfirmPass.Text = crypto.Decrypting(row["Password"].ToString(), crypto.KEY_CRYPTO);
        }

        protected override bool ValidData()
        {
            // Checks run in the order address, SMTP server, port, confirmation, and only the first
            // failure is reported. For example, port "abc" with an empty server reports the
            // server. Account and password may be empty. The port must parse as an int, as
            // SaveData's int.Parse needs. The password comparison is exact and untrimmed.
            string error = txtFromEmail.Text.Trim() == "" ? "Bạn chưa nhập địa chỉ email"
                : txtSmtpServer.Text.Trim() == "" ? "Bạn chưa nhập máy chủ SMTP"
                : !int.TryParse(txtPort.Text.Trim(), out _) ? "Cổng phải là số"
                : txtPassword.Text != txtConfirmPass.Text ? "Bạn nhập xác nhận mật khẩu sai" : null;
            if (error == null) return true;
            // Shows the message with its title from the ResDetailContent resource, then returns
            // false.
            XtraMessageBox.Show(error, ResourceHelper.GetResourceValueByName("ResDetailContent"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }

        protected override string SaveData()
        {
            var logic = new EmailListLogic();
            // The password is encrypted before it goes into the model, so the model never holds
            // the typed text.
            var model = new EmailListModel
            {
                EmailListID = KeyValue == null ? 0 : int.Parse(KeyValue),
                FromEmail = txtFromEmail.Text.Trim(),
                SmtpServer = txtSmtpServer.Text.Trim(),
                Port = int.Parse(txtPort.Text.Trim()),
                Account = txtAccount.Text.Trim(),
                Password = crypto.Encrypting(txtPassword.Text, crypto.KEY_CRYPTO)
            };
            try
            {
                // Returns OK on a true result from insert or update, an empty string on false, and
                // SaveError's result on an exception.
                if (ActionMode == ActionModeEnum.Add ? logic.insert(model) : logic.update(model)) return "OK";
            }
            catch
            {
                return SaveError();
            }
            return "";
        }

        private TextEdit Field(string label, int y, bool password = false)
        {
            var box = new TextEdit { Location = new Point(130, y), Size = new Size(375, 20) };
            // Password boxes mask their input with an asterisk.
            if (password) box.Properties.PasswordChar = '*';
            groupboxMain.Controls.Add(new LabelControl { Text = label, Location = new Point(8, y + 3) });
            groupboxMain.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Fields sit 26 pixels apart from y 20 to 150. txtPort starts at 25, and a new account
        /// keeps that value.
        /// </summary>
        private void InitializeComponent()
        {
            txtFromEmail = Field("&Địa chỉ email(*)", 20);
            txtSmtpServer = Field("&Máy chủ SMTP(*)", 46);
            txtPort = Field("&Cổng(*)", 72);
            txtAccount = Field("&Tài khoản", 98);
            txtPassword = Field("&Mật khẩu", 124, true);
            txtConfirmPass = Field("&Xác nhận mật khẩu", 150, true);
            txtPort.Text = "25";
            groupboxMain.Size = new Size(515, 180);
            btnSave.Location = new Point(379, 192);
            btnExit.Location = new Point(451, 192);
            ClientSize = new Size(529, 224);
            ComponentName = "Danh sách Email";
            FormCaption = "Tài khoản gửi email";
            Reference = "THÊM EMAIL GỬI - EmailListID ";
            Name = "FrmEmailListDetail";
        }
    }
}
