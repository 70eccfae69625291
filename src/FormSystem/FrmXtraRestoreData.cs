using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.Resources;

namespace PelraTo.Application.WindowsForm.FormSystem
{
    /// <summary>Loads a backup file made by FrmXtraBackUpData back into the database.</summary>
    public class FrmXtraRestoreData : XtraForm
    {
        private TextEdit txtFile;
        private SimpleButton btnBrowse;
        private SimpleButton btnRestore;
        private SimpleButton btnExit;

        public FrmXtraRestoreData()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Tệp sao lưu (*.sql)|*.sql|Tất cả (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) txtFile.Text = dialog.FileName;
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            var title = ResourceHelper.GetResourceValueByName("ResDetailContent");
            if (txtFile.Text.Trim() == "")
            {
                XtraMessageBox.Show("Bạn chưa chọn tệp phục hồi", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (XtraMessageBox.Show("Dữ liệu hiện tại sẽ được thay bằng dữ liệu trong tệp. Bạn có chắc chắn phục hồi?", title,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                Cursor = Cursors.WaitCursor;
                new BackupLogic().restore(txtFile.Text.Trim());
                XtraMessageBox.Show("Phục hồi dữ liệu thành công", title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Phục hồi dữ liệu không thành công: " + ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { Cursor = Cursors.Default; }
        }

        private void InitializeComponent()
        {
            txtFile = new TextEdit { Name = "txtFile", Location = new Point(90, 15), Size = new Size(300, 20) };
            btnBrowse = new SimpleButton { Name = "btnBrowse", Text = "...", Location = new Point(395, 14), Size = new Size(30, 22) };
            btnBrowse.Click += btnBrowse_Click;
            btnRestore = new SimpleButton { Name = "btnRestore", Text = "Phục hồi", Location = new Point(269, 55), Size = new Size(75, 25) };
            btnRestore.Click += btnRestore_Click;
            btnExit = new SimpleButton { Name = "btnExit", Text = "Thoát", Location = new Point(350, 55), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new LabelControl { Text = "Tệp phục hồi:", Location = new Point(12, 18) }, txtFile, btnBrowse, btnRestore, btnExit });
            CancelButton = btnExit;
            ClientSize = new Size(440, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Phục hồi dữ liệu";
        }
    }
}
