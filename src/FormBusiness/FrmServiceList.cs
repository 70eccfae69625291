/*
 * Shows the stored services in the shared list grid and adds delete and CSV import to it by
 * overriding hooks of FrmBaseList. LoadDataIntoGrid binds the rows from ServiceListLogic.getAll
 * and registers a layout for each column. DeleteGrid removes the focused row by its ServiceID.
 * ImportData lets the user pick a file; ImportFile parses every line before it inserts anything,
 * then reloads the grid. The designer settings name FrmServiceListDetail as the detail form and
 * ServiceID as the table key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CyraTia.Option;
using CyraTia.Enum;
using DevExpress.Utils;
using System.Data;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.View.Dictionary;
using PelraTo.Application.WindowsForm.Code;
using PelraTo.Application.WindowsForm.FormBase.FormList;
using PelraTo.Application.WindowsForm.Resources;
using PelraTo.Application.Presenter.Dictionary;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
	public class FrmServiceList : FrmBaseList
	{
        private System.ComponentModel.IContainer components = null;                
        public FrmServiceList()
		{
            InitializeComponent();
            // Makes the add, delete, edit and import toolbar buttons visible; the delete and
            // import actions are the DeleteGrid and ImportData overrides below.
            barButtonAddNewItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonDeleteItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonImport.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }
        protected override void DeleteGrid()
        {
            // The key comes from the ServiceID column of the focused row, which stays in the bound
            // data even though its layout is registered as hidden; the value is converted through
            // its string form to Int64.
            Int64 ID = Convert.ToInt64(gridView.GetFocusedRowCellValue("ServiceID").ToString());

            ServiceListLogic logic = new ServiceListLogic();
            logic.delete(ID);
        }

        protected override void ImportData()
        {
            // The first filter entry limits the list to .csv files and the second shows all files;
            // the using block disposes the dialog however it is closed.
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Tệp CSV (*.csv)|*.csv|Tất cả (*.*)|*.*" })
            {
                // Cancelling the dialog leaves the stored services and the grid untouched.
                if (dialog.ShowDialog(this) == DialogResult.OK) ImportFile(dialog.FileName);
            }
        }

        /// <summary>
        /// Stores one service a line (sender name, service name, URL, account, password, separated
        /// by commas), the password encrypted as FrmServiceListDetail stores it. A line with another
        /// number of fields stores none of them.
        /// </summary>
        private void ImportFile(string fileName)
        {
            // Uses the same Rijndael provider and KEY_CRYPTO as the ServicePass getter of the
            // detail form, so an imported password is stored in the same encrypted form as one
            // typed into that form.
            Crypto crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
            List<ServiceListModel> services = new List<ServiceListModel>();
            // Reads the whole file into memory as UTF-8 before parsing.
            string[] lines = File.ReadAllLines(fileName, System.Text.Encoding.UTF8);
            for (int i = 0; i < lines.Length; i++)
            {
                // Blank and whitespace-only lines are skipped and are not errors, but i still
                // advances past them, so the line number in the error message matches the line in
                // the file.
                if (lines[i].Trim() == "") continue;
                string[] fields = lines[i].Split(',');
                if (fields.Length != 5)
                {
                    // Returning here discards the services collected from earlier lines, because
                    // nothing is inserted until the loop has finished.
                    XtraMessageBox.Show("Dòng " + (i + 1) + " không đúng 5 trường: tên người gửi, tên dịch vụ, địa chỉ URL, tài khoản, mật khẩu. Không dịch vụ nào được nhập.",
                        ResourceHelper.GetResourceValueByName("ResDetailContent"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Each field is trimmed, and the password is trimmed before it is encrypted, the
                // same way the detail form trims its password box.
                services.Add(new ServiceListModel
                {
                    SenderName = fields[0].Trim(),
                    ServiceName = fields[1].Trim(),
                    ServiceURL = fields[2].Trim(),
                    ServiceAccount = fields[3].Trim(),
                    ServicePass = crypto.Encrypting(fields[4].Trim(), crypto.KEY_CRYPTO)
                });
            }
            // Services are inserted one at a time in file order, and the count shown afterwards is
            // services.Count, the number of parsed lines, whatever each insert returns.
            ServiceListLogic logic = new ServiceListLogic();
            foreach (ServiceListModel service in services) logic.insert(service);
            // Reloads the grid through the base form so the new rows show up.
            LoadData();
            XtraMessageBox.Show("Đã nhập " + services.Count + " dịch vụ", ResourceHelper.GetResourceValueByName("ResDetailContent"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected override void LoadDataIntoGrid()
		{
            ServiceListLogic serviceList = new ServiceListLogic();
            // PopulateColumns creates one grid column per field of the bound data before the
            // layouts below are registered.
            grdList.DataSource = serviceList.getAll();

            //----
            gridView.PopulateColumns();
            //----
            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "STT",
                ColumnCaption = "STT",
                ColumnVisible = true,
                AllowEdit = false,
                ColumnPosition = 1,
                Alignment = HorzAlignment.Center
            });
            
            // Each layout matches a grid column by ColumnName; ColumnPosition sets the
            // left-to-right order after the row-number column STT.
            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "SenderName",
                ColumnCaption = "Tên người gửi",
                ColumnPosition = 2,
                ColumnVisible = true,
                ColumnWith = 100,
                AllowEdit = false
            });

            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "ServiceName",
                ColumnCaption = "Tên dịch vụ",
                ColumnPosition = 3,
                ColumnVisible = true,
                ColumnWith = 100,
                AllowEdit = false
            });

            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "ServiceURL",
                ColumnCaption = "Địa chỉ",
                ColumnPosition = 4,
                ColumnVisible = true,
                ColumnWith = 100,
                AllowEdit = false
            });

            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "ServiceAccount",
                ColumnCaption = "Tài khoản",
                ColumnPosition = 5,
                ColumnVisible = true,
                ColumnWith = 100,
                AllowEdit = false
            });

            // The password column keeps the encrypted value in the row data but is hidden from
            // view.
            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "ServicePass",
                ColumnCaption = "Mật khẩu",
                ColumnPosition = 6,
                ColumnVisible = false,
                ColumnWith = 100,
                AllowEdit = false
            });

            // Hidden key column with no caption; DeleteGrid reads the row key from it, and
            // TablePrimaryKey names it as well.
            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "ServiceID",
                ColumnVisible = false,
                AllowEdit = false
            });
        }
        /// <summary>
        /// Disposes the container only on an explicit dispose, then lets the base form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmServiceList));
            ((System.ComponentModel.ISupportInitialize)(this.ListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageToobarCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // imageToobarCollection
            // 
            this.imageToobarCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageToobarCollection.ImageStream")));
            this.imageToobarCollection.Images.SetKeyName(0, "list-add.png");
            this.imageToobarCollection.Images.SetKeyName(1, "list-delete.png");
            this.imageToobarCollection.Images.SetKeyName(2, "list-edit.png");
            this.imageToobarCollection.Images.SetKeyName(3, "list-search.png");
            this.imageToobarCollection.Images.SetKeyName(4, "document-update.png");
            this.imageToobarCollection.Images.SetKeyName(5, "help2.png");
            this.imageToobarCollection.Images.SetKeyName(6, "print.png");
            this.imageToobarCollection.Images.SetKeyName(7, "document_refresh.png");
            // 
            // FrmServiceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ComponentName = "Danh sách dịch vụ";
            this.EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            this.EventTime = new System.DateTime(2018, 9, 6, 15, 42, 56, 712);
            this.FormCaption = "Danh sách dịch vụ";
            this.FormDetail = "FrmServiceListDetail";
            this.HelpTopicId = 2;
            this.Name = "FrmServiceList";
            this.NamespaceForm = "PelraTo.Application.WindowsForm.FormBusiness";
            this.barToolManager.SetPopupContextMenu(this, this.popupMenu);
            this.Reference = "XEM DANH SÁCH DỊCH VỤ - ServiceID ";
            this.Size = new System.Drawing.Size(759, 461);
            this.TablePrimaryKey = "ServiceID";
            ((System.ComponentModel.ISupportInitialize)(this.ListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageToobarCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
