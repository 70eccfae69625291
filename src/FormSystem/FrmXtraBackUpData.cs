using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.Resources;

namespace PelraTo.Application.WindowsForm.FormSystem
{
    /// <summary>Backs the whole database up to a file the user picks.</summary>
    public class FrmXtraBackUpData : XtraForm
    {
        private TextEdit txtFile;
        private SimpleButton btnBrowse;
        private SimpleButton btnBackup;
        private SimpleButton btnExit;

        public FrmXtraBackUpData()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Tệp sao lưu (*.sql)|*.sql|Tất cả (*.*)|*.*",
                FileName = "SaoLuu_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".sql" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) txtFile.Text = dialog.FileName;
            }
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            var title = ResourceHelper.GetResourceValueByName("ResDetailContent");
            if (txtFile.Text.Trim() == "")
            {
                XtraMessageBox.Show("Bạn chưa chọn tệp sao lưu", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            try
            {
                Cursor = Cursors.WaitCursor;
                new BackupLogic().backup(txtFile.Text.Trim());
                XtraMessageBox.Show("Sao lưu dữ liệu thành công", title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Sao lưu dữ liệu không thành công: " + ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { Cursor = Cursors.Default; }
        }

        private void InitializeComponent()
        {
            txtFile = new TextEdit { Name = "txtFile", Location = new Point(90, 15), Size = new Size(300, 20) };
            btnBrowse = new SimpleButton { Name = "btnBrowse", Text = "...", Location = new Point(395, 14), Size = new Size(30, 22) };
            btnBrowse.Click += btnBrowse_Click;
            btnBackup = new SimpleButton { Name = "btnBackup", Text = "Sao lưu", Location = new Point(269, 55), Size = new Size(75, 25) };
            btnBackup.Click += btnBackup_Click;
            btnExit = new SimpleButton { Name = "btnExit", Text = "Thoát", Location = new Point(350, 55), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new LabelControl { Text = "Tệp sao lưu:", Location = new Point(12, 18) }, txtFile, btnBrowse, btnBackup, btnExit });
            CancelButton = btnExit;
            ClientSize = new Size(440, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sao lưu dữ liệu";
        }
    }
}
