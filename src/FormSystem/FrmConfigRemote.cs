/*
 * Dialog for the five connection settings. The constructor fills each box from DbHelper.GetSetting
 * with the key at the same index in DbHelper.SettingKeys. Save checks the port and then writes all
 * five through DbHelper.SaveSettings in box order. That order has to agree both with SettingKeys
 * and with SaveSettings' parameters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.Resources;

namespace PelraTo.Application.WindowsForm.FormSystem
{
    /// <summary>
    /// The database server the program connects to. Saved into the program's settings file,
    /// so the next connection and the next start use it.
    /// </summary>
    public class FrmConfigRemote : XtraForm
    {
        // One box per DbHelper.SettingKeys entry, in that order.
        private readonly TextEdit[] txtSettings = new TextEdit[5];
        private SimpleButton btnSave;
        private SimpleButton btnExit;

        public FrmConfigRemote()
        {
            // The boxes are created in InitializeComponent, and the loop below reads them, so
            // InitializeComponent must run first.
            InitializeComponent();
            for (int i = 0; i < txtSettings.Length; i++)
                txtSettings[i].Text = DbHelper.GetSetting(DbHelper.SettingKeys[i]);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var title = ResourceHelper.GetResourceValueByName("ResDetailContent");
            // Box 1 is the port; it must parse as an unsigned integer, so "-5" or "12a" is
            // rejected and nothing is saved.
            if (!uint.TryParse(txtSettings[1].Text.Trim(), out _))
            {
                XtraMessageBox.Show("Cổng phải là một số", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtSettings[1].Focus();
                return;
            }
            // The password in box 4 is passed untrimmed, unlike the others, so leading or trailing
            // spaces are kept.
            DbHelper.SaveSettings(txtSettings[0].Text.Trim(), txtSettings[1].Text.Trim(), txtSettings[2].Text.Trim(),
                txtSettings[3].Text.Trim(), txtSettings[4].Text);
            XtraMessageBox.Show("Đã lưu cấu hình kết nối", title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void InitializeComponent()
        {
            string[] captions = { "Máy chủ:", "Cổng:", "Cơ sở dữ liệu:", "Người dùng:", "Mật khẩu:" };
            for (int i = 0; i < captions.Length; i++)
            {
                Controls.Add(new LabelControl { Text = captions[i], Location = new Point(15, 18 + i * 32) });
                txtSettings[i] = new TextEdit { Name = "txtSetting" + i, Location = new Point(120, 15 + i * 32), Size = new Size(230, 20) };
                Controls.Add(txtSettings[i]);
            }
            txtSettings[4].Properties.PasswordChar = '*';
            btnSave = new SimpleButton { Name = "btnSave", Text = "Lưu", Location = new Point(194, 180), Size = new Size(75, 25) };
            btnSave.Click += btnSave_Click;
            btnExit = new SimpleButton { Name = "btnExit", Text = "Thoát", Location = new Point(275, 180), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { btnSave, btnExit });
            AcceptButton = btnSave;
            CancelButton = btnExit;
            ClientSize = new Size(370, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Cấu hình kết nối";
        }
    }
}
