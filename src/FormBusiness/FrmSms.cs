/*
 * Shows SMS records in the shared list grid, with add, delete and edit buttons, and names
 * FrmSmsDetail as the detail form. LoadDataIntoGrid binds the rows from SmsLogic.getSms and
 * registers a layout for each column, hiding the ServiceID and SmsID keys. DeleteGrid reads SmsID
 * from the focused row and removes the record through CommonLogic.deleteTable, passing it the
 * table name and a where clause as one piece of text.
 */
using System;
using CyraTia.Enum;
using System.Data;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.Code;
using PelraTo.Application.WindowsForm.FormBase.FormList;
using PelraTo.Application.WindowsForm.Resources;
using PelraTo.Application.Presenter.Dictionary;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
	public class FrmSms : FrmBaseList
	{
        private System.ComponentModel.IContainer components = null;                
        public FrmSms()
		{
            InitializeComponent();
            // Unlike the service list, no import button is shown.
            barButtonAddNewItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonDeleteItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }
        protected override void DeleteGrid()
        {
            // The key comes from the hidden SmsID column of the focused row, converted through its
            // string form to Int32.
            int smsID = Convert.ToInt32(gridView.GetFocusedRowCellValue("SmsID").ToString());

            CommonLogic logic = new CommonLogic();
            // The argument is the table name followed by the condition; for SmsID 7 the text
            // passed is " Sms where SmsID = 7".
            logic.deleteTable(" Sms where SmsID = "+smsID);
        }

        protected override void LoadDataIntoGrid()
		{
            SmsLogic logic = new SmsLogic();
            // PopulateColumns creates one grid column per field of the bound data before the
            // layouts below are registered.
            grdList.DataSource = logic.getSms();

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
                ColumnWith = 50,
            });
            
            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "SmsName",
                ColumnCaption = "Tên SMS",
                ColumnPosition = 2,
                ColumnVisible = true,
                ColumnWith = 100,
                AllowEdit = false
            });

            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "RefDate",
                ColumnCaption = "Ngày tạo",
                ColumnPosition = 3,
                ColumnVisible = true,
                ColumnWith = 100,
                AllowEdit = false
            });

            // The service name is the visible column for the sending service; ServiceID,
            // registered next, stays in the data but is hidden.
            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "ServiceName",
                ColumnCaption = "Gửi từ",
                ColumnPosition = 4,
                ColumnVisible = true,
                ColumnWith = 100,
                AllowEdit = false
            });
            
            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "ServiceID",
                ColumnCaption = "Gửi từ",
                ColumnPosition = 4,
                ColumnVisible = false,
                ColumnWith = 100,
                AllowEdit = false
            });
            // The content column gets 250, wider than the 100 used for the other visible columns.
            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "SmsContent",
                ColumnCaption = "Nội dung",
                ColumnPosition = 5,
                ColumnVisible = true,
                ColumnWith = 250,
                AllowEdit = false
            });
            // Hidden key column that DeleteGrid reads and TablePrimaryKey names.
            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "SmsID",
                ColumnVisible = false,
                AllowEdit = false
            });
        }
        /// <summary>
        /// Disposes the container only on an explicit dispose, then calls the base form.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEmail));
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
            // FrmSms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            this.EventTime = new System.DateTime(2018, 9, 10, 0, 18, 57, 378);
            this.FormDetail = "FrmSmsDetail";
            this.Name = "FrmSms";
            this.NamespaceForm = "PelraTo.Application.WindowsForm.FormBusiness";
            this.barToolManager.SetPopupContextMenu(this, this.popupMenu);
            this.Reference = "XEM  - ID ";
            this.Size = new System.Drawing.Size(781, 429);
            this.TablePrimaryKey = "SmsID";
            ((System.ComponentModel.ISupportInitialize)(this.ListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageToobarCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
