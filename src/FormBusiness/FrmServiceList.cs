using System;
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
	/// <summary>
	/// List screen for SMS sending services. FormDetail names FrmServiceListDetail as the entry
	/// form, and TablePrimaryKey ties rows to ServiceID.
	/// </summary>
	public class FrmServiceList : FrmBaseList
	{
        private System.ComponentModel.IContainer components = null;                
        public FrmServiceList()
		{
            InitializeComponent();
            // These four toolbar buttons are forced visible after InitializeComponent, whatever
            // visibility they had before.
            barButtonAddNewItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonDeleteItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonImport.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }
        protected override void DeleteGrid()
        {
            // A null cell value throws NullReferenceException here. A DBNull value gives an empty
            // string, which Convert.ToInt64 rejects with FormatException.
            Int64 ID = Convert.ToInt64(gridView.GetFocusedRowCellValue("ServiceID").ToString());

            ServiceListLogic logic = new ServiceListLogic();
            logic.delete(ID);
        }

        protected override void LoadDataIntoGrid()
		{
            ServiceListLogic serviceList = new ServiceListLogic();
            // The cast expects getAll to return a DataTable; any other type throws
            // InvalidCastException.
            grdList.DataSource = (DataTable)serviceList.getAll();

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

            // ServicePass stays in the column set but is hidden from the grid.
            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "ServicePass",
                ColumnCaption = "Mật khẩu",
                ColumnPosition = 6,
                ColumnVisible = false,
                ColumnWith = 100,
                AllowEdit = false
            });

            // ServiceID is hidden but must stay in the data, because DeleteGrid reads it from the
            // focused row.
            ColumnsCollection.Add(new WindowsForm.Code.PropertyGrid.XtraColumn
            {
                ColumnName = "ServiceID",
                ColumnVisible = false,
                AllowEdit = false
            });
        }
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
            this.EventAction = 4;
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
