/*
 * One dialog serves both directions. The restore flag, fixed in the constructor, picks the verb
 * used in captions and messages. It also picks the file dialog type in Browse and whether OK calls
 * BackupLogic.backup or restore. A restore asks for confirmation first, any exception from either
 * call is shown with its message, and the cursor is always reset.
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
    /// Backs the whole database up to a file the user picks; FrmXtraRestoreData is the same
    /// dialog loading such a file back.
    /// </summary>
    public class FrmXtraBackUpData : XtraForm
    {
        /// <summary>
        /// The public constructor always passes false; only a derived form can ask for restore.
        /// </summary>
        private readonly bool restore;
        private readonly string action;
        private TextEdit txtFile;
        private SimpleButton btnBrowse;
        private SimpleButton btnOK;
        private SimpleButton btnExit;

        public FrmXtraBackUpData() : this(false) { }

        protected FrmXtraBackUpData(bool restore)
        {
            this.restore = restore;
            // action must be set before InitializeComponent, because the OK button text and the
            // window title are read from it.
            action = restore ? "Phục hồi" : "Sao lưu";
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // A backup offers a SaveFileDialog whose suggested name holds the current date and
            // time; a restore opens an existing file. The using block disposes either one.
            using (FileDialog dialog = restore ? (FileDialog)new OpenFileDialog()
                : new SaveFileDialog { FileName = "SaoLuu_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".sql" })
            {
                dialog.Filter = "Tệp sao lưu (*.sql)|*.sql|Tất cả (*.*)|*.*";
                // Cancelling leaves any path already typed or chosen unchanged.
                if (dialog.ShowDialog(this) == DialogResult.OK) txtFile.Text = dialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var title = ResourceHelper.GetResourceValueByName("ResDetailContent");
            // The path can also be typed by hand, so only emptiness is checked here.
            if (txtFile.Text.Trim() == "")
            {
                XtraMessageBox.Show("Bạn chưa chọn tệp", title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // For a restore, any answer other than Yes stops here; a backup skips the question.
            if (restore && XtraMessageBox.Show("Dữ liệu hiện tại sẽ được thay bằng dữ liệu trong tệp. Bạn có chắc chắn phục hồi?",
                title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                Cursor = Cursors.WaitCursor;
                if (restore) new BackupLogic().restore(txtFile.Text.Trim());
                else new BackupLogic().backup(txtFile.Text.Trim());
                XtraMessageBox.Show(action + " dữ liệu thành công", title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Neither success nor failure closes the dialog, so the user can choose another
                // file and try again.
                XtraMessageBox.Show(action + " dữ liệu không thành công: " + ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { Cursor = Cursors.Default; }
        }

        private void InitializeComponent()
        {
            txtFile = new TextEdit { Name = "txtFile", Location = new Point(90, 15), Size = new Size(300, 20) };
            btnBrowse = new SimpleButton { Name = "btnBrowse", Text = "...", Location = new Point(395, 14), Size = new Size(30, 22) };
            btnBrowse.Click += btnBrowse_Click;
            btnOK = new SimpleButton { Name = "btnOK", Text = action, Location = new Point(269, 55), Size = new Size(75, 25) };
            btnOK.Click += btnOK_Click;
            btnExit = new SimpleButton { Name = "btnExit", Text = "Thoát", Location = new Point(350, 55), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new LabelControl { Text = "Tệp sao lưu:", Location = new Point(12, 18) }, txtFile, btnBrowse, btnOK, btnExit });
            CancelButton = btnExit;
            ClientSize = new Size(440, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = action + " dữ liệu";
        }
    }
}
