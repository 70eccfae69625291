/*
 * Password dialog. It first checks the new password against its confirmation. It then encrypts the
 * old and new passwords with the same Rijndael Crypto and key and passes both to
 * UserLogic.changePassword for GlobalVariable.LoginID. A false result is shown as a wrong old
 * password, and success closes the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CyraTia.Option;
using DevExpress.XtraEditors;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Session;
using PelraTo.Application.WindowsForm.Resources;
using static PelraTo.Application.WindowsForm.FormSystem.FormFields;

namespace PelraTo.Application.WindowsForm.FormSystem
{
    /// <summary>Changes the logged-in user's password when the old one is right.</summary>
    public class FrmChangePassword : XtraForm
    {
        private TextEdit txtOldPassword, txtNewPassword, txtConfirmPassword;
        private SimpleButton btnSave, btnExit;

        public FrmChangePassword()
        {
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The encryption matches what FrmLogin applies before checkLogin, so the values sent
            // are in the same form as the login check uses.
            var crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
            // Only the new password is tested for emptiness, and the confirmation must match it
            // exactly, untrimmed.
            if (txtNewPassword.Text == "") { Invalid("Bạn chưa nhập mật khẩu mới", txtNewPassword); return; }
            if (txtNewPassword.Text != txtConfirmPassword.Text) { Invalid("Bạn nhập xác nhận mật khẩu sai", txtConfirmPassword); return; }
            if (!new UserLogic().changePassword(GlobalVariable.LoginID, crypto.Encrypting(txtOldPassword.Text, crypto.KEY_CRYPTO),
                    crypto.Encrypting(txtNewPassword.Text, crypto.KEY_CRYPTO)))
            {
                Invalid("Mật khẩu cũ không đúng", txtOldPassword);
                return;
            }
            XtraMessageBox.Show("Đổi mật khẩu thành công", ResourceHelper.GetResourceValueByName("ResDetailContent"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Setting DialogResult.OK lets a caller that used ShowDialog tell a completed change
            // from a cancelled one.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            txtOldPassword = AddText(this, "txtOldPassword", "Mật khẩu cũ", 0, '*');
            txtNewPassword = AddText(this, "txtNewPassword", "Mật khẩu mới", 1, '*');
            txtConfirmPassword = AddText(this, "txtConfirmPassword", "Xác nhận mật khẩu", 2, '*');
            btnSave = new SimpleButton { Name = "btnSave", Text = "Đồng ý", Location = new Point(310, 105), Size = new Size(70, 25) };
            btnExit = new SimpleButton { Name = "btnExit", Text = "Thoát", Location = new Point(385, 105), Size = new Size(65, 25) };
            btnSave.Click += btnSave_Click;
            btnExit.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { btnSave, btnExit });
            AcceptButton = btnSave;
            CancelButton = btnExit;
            ClientSize = new Size(465, 145);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmChangePassword";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Đổi mật khẩu";
        }
    }
}
