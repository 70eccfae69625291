/*
 * Login window. A non-empty name and password go to UserLogic.checkLogin, with the password
 * encrypted by Rijndael Crypto first. The first matching row fills GlobalVariable, and the
 * permission list comes from getPermission with that row's RoleID. Main then opens and this form
 * closes or hides, and the loggedIn flag tells the FormClosed handler whether a login happened.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CyraTia.Option;
using DevExpress.XtraEditors;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Session;
using PelraTo.Application.WindowsForm.Resources;

namespace PelraTo.Application.WindowsForm.FormSystem
{
    /// <summary>
    /// Login: a stored user name and password fill GlobalVariable (LoginID, UnitCode, Permission
    /// from the user's role) and open the main window. Closing it without logging in ends the
    /// program.
    /// </summary>
    public class FrmLogin : XtraForm
    {
        private TextEdit txtUserName;
        private TextEdit txtPassword;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private SimpleButton btnLogin;
        private SimpleButton btnExit;
        /// <summary>
        /// Set only after a successful login and read when the form closes.
        /// </summary>
        private bool loggedIn;

        public FrmLogin()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            var caption = ResourceHelper.GetResourceValueByName("ResDetailContent");
            // The name is trimmed before the test but the password is not, so spaces in a password
            // are significant.
            if (string.IsNullOrEmpty(txtUserName.Text.Trim()) || string.IsNullOrEmpty(txtPassword.Text))
            {
                XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResLoginEmpty"), caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
            var userLogic = new UserLogic();
            DataTable user = userLogic.checkLogin(txtUserName.Text.Trim(), crypto.Encrypting(txtPassword.Text, crypto.KEY_CRYPTO));
            // No row means the name or password did not match; nothing in GlobalVariable is
            // changed.
            if (user.Rows.Count == 0)
            {
                XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResLoginError"), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPassword.Focus();
                return;
            }
            // If several rows match, only the first one is used.
            GlobalVariable.LoginID = Convert.ToInt32(user.Rows[0]["ID"]);
            GlobalVariable.UserName = user.Rows[0]["UserName"].ToString();
            GlobalVariable.UnitCode = user.Rows[0]["UnitCode"].ToString();
            GlobalVariable.Permission = userLogic.getPermission(Convert.ToInt32(user.Rows[0]["RoleID"]));
            // This must be set before Close below, otherwise FormClosed would treat the close as a
            // cancelled login.
            loggedIn = true;
            new Main().Show();
            // When shown as a dialog the form closes; otherwise it is only hidden and stays alive
            // behind Main.
            if (Modal) Close();
            else Hide();
        }

        private void FrmLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!loggedIn) System.Windows.Forms.Application.Exit();
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl { Location = new Point(20, 23), Text = "Tên đăng nhập" };
            this.labelControl2 = new LabelControl { Location = new Point(20, 53), Text = "Mật khẩu" };
            this.txtUserName = new TextEdit { Location = new Point(120, 20), Size = new Size(200, 20), Name = "txtUserName" };
            this.txtPassword = new TextEdit { Location = new Point(120, 50), Size = new Size(200, 20), Name = "txtPassword" };
            this.txtPassword.Properties.PasswordChar = '*';
            this.btnLogin = new SimpleButton { Location = new Point(150, 85), Size = new Size(85, 25), Text = "Đăng nhập", Name = "btnLogin" };
            this.btnExit = new SimpleButton { Location = new Point(240, 85), Size = new Size(80, 25), Text = "Thoát", Name = "btnExit" };
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.btnExit.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] { labelControl1, txtUserName, labelControl2, txtPassword, btnLogin, btnExit });
            this.AcceptButton = btnLogin;
            this.ClientSize = new Size(345, 125);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Đăng nhập hệ thống";
            this.FormClosed += new FormClosedEventHandler(this.FrmLogin_FormClosed);
        }
    }
}
