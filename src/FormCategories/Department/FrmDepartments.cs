/*
 * Lists departments in a grid on a DevExpress-based list form and lets the user add, edit and
 * delete them. The constructor builds the designer controls and then a DepartmentsPresenter bound
 * to this form as its view. When the base list form asks for data, LoadDataIntoGrid hands over to
 * the presenter. The Departments setter binds a DataTable read from DepartmentLogic to the grid,
 * not the list it is given, and then registers column layouts. Deletion goes straight to
 * DepartmentLogic using the selected row's primary key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using PelraTo.Application.Model.BusinessObjects.Dictionary;
using PelraTo.Application.Presenter.Dictionary.Department;
using PelraTo.Application.View.Dictionary;
using PelraTo.Application.WindowsForm.FormBase.FormList;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;

namespace PelraTo.Application.WindowsForm.FormCategories.Department
{
    public  class FrmDepartments : FrmBaseList, IDepartmentsView
    {
        private readonly DepartmentsPresenter _departmentsPresenter;

        public FrmDepartments()
        {
            InitializeComponent();
            // Created after InitializeComponent so the presenter receives a form whose controls
            // already exist.
            _departmentsPresenter = new DepartmentsPresenter(this);

            
            // Hides the asset-type button and forces the add, delete and edit buttons to show for
            // this list.
            btnAssetType.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            barButtonAddNewItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonDeleteItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }


        /// <summary>
        /// Override the base list form calls to fill the grid; it hands the work to the presenter.
        /// </summary>
        protected override void LoadDataIntoGrid()
        {
            _departmentsPresenter.Display();
        }

        


        /// <summary>
        /// Converts PrimaryKeyValue to a long and deletes that department; a null key converts to
        /// 0, and a non-numeric string throws. Returns true after any call that does not throw.
        /// </summary>
        protected override bool DeleteUsed()
        {
            DepartmentLogic _depart = new DepartmentLogic();
            _depart.delete(Convert.ToInt64(PrimaryKeyValue));
            return true;
        }



        public IList<DepartmentModel> Departments
        {
            set {
                DepartmentLogic _depart = new DepartmentLogic();
                DataTable dt = _depart.getDepartment();
                // PopulateColumns builds one grid column for each column of the bound DataTable
                // before the layout entries below are added.
                grdList.DataSource = dt;
                gridView.PopulateColumns();
                 
                // Each ColumnName here is matched against the DataTable's column names.
                ColumnsCollection.Add(new XtraColumn() { ColumnName = "Management_Name", ColumnCaption = "Thuộc đơn vị", ColumnPosition = 1, ColumnVisible = true, ColumnWith = 60, AllowEdit = false });
                ColumnsCollection.Add(new XtraColumn() { ColumnName = "UnitName", ColumnVisible = true, ColumnPosition = 2, ColumnWith = 50, AllowEdit = false, ColumnCaption = "Thuộc đơn vị" });
                // IsSummnary on Code goes with ShowFooter being switched on below.
                ColumnsCollection.Add(new XtraColumn() { ColumnName = "Code", ColumnCaption = "Mã phòng/ban", ColumnPosition = 3, ColumnVisible = true, ColumnWith = 50, AllowEdit = false, IsSummnary=true});
                ColumnsCollection.Add(new XtraColumn() { ColumnName = "Name",  ColumnCaption = "Tên phòng ban", ColumnPosition = 4, ColumnVisible = true, ColumnWith = 100, AllowEdit = false });
                ColumnsCollection.Add(new XtraColumn() { ColumnName = "ManagementUnitID", ColumnCaption = "Thuộc đơn vị", ColumnPosition = 5, ColumnVisible = false, ColumnWith = 60, AllowEdit = false });

                ColumnsCollection.Add(new XtraColumn() { ColumnName = "Address", ColumnCaption = "Địa chỉ", ColumnPosition = 6, ColumnVisible = true, ColumnWith = 100, AllowEdit = false });
                ColumnsCollection.Add(new XtraColumn() { ColumnName = "PhoneNumber", ColumnCaption = "Số điện thoại", ColumnPosition = 7, ColumnVisible = true, ColumnWith = 40, AllowEdit = false });
                ColumnsCollection.Add(new XtraColumn() { ColumnName = "PhoneNumberSecond", ColumnCaption = "Số điện thoại 2", ColumnPosition = 8, ColumnVisible = true, ColumnWith = 40, AllowEdit = false });
                ColumnsCollection.Add(new XtraColumn() { ColumnName = "Fax", ColumnCaption = "Fax", ColumnPosition = 9, ColumnVisible = true, ColumnWith = 40, AllowEdit = false });
                ColumnsCollection.Add(new XtraColumn() { ColumnName = "Description", ColumnVisible = true, ColumnPosition = 10, ColumnWith = 100, AllowEdit = false, ColumnCaption = "Mô tả" });
                ColumnsCollection.Add(new XtraColumn() { ColumnName = "IsActive", ColumnCaption = "Được sử dụng", ColumnVisible = false, ColumnPosition = 11, ColumnWith = 30, AllowEdit = false });
                // Kept hidden; its name matches TablePrimaryKey set in InitializeComponent.
                ColumnsCollection.Add(new XtraColumn() { ColumnName = "DepartmentID",  ColumnVisible = false,  AllowEdit = false });

                gridView.OptionsView.ShowFooter = true;
                 
            }
        }

        /// <summary>
        /// Standard designer dispose: releases the components container only when disposing managed
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        #region Designer
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonFindItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;

        /// <summary>
        /// Sets the toolbar images and the base list form's settings, including FormDetail and
        /// TablePrimaryKey, which the row actions use.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDepartments));
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonFindItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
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
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Lịch sử";
            this.barButtonItem1.Id = 10;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonFindItem
            // 
            this.barButtonFindItem.Caption = "Tìm";
            this.barButtonFindItem.Id = 15;
            this.barButtonFindItem.ImageIndex = 3;
            this.barButtonFindItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.barButtonFindItem.Name = "barButtonFindItem";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Tìm";
            this.barButtonItem4.Id = 12;
            this.barButtonItem4.ImageIndex = 3;
            this.barButtonItem4.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // FrmDepartments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ComponentName = "Danh mục phòng ban";
            this.EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            this.EventTime = new System.DateTime(2018, 6, 1, 11, 32, 46, 957);
            this.FormCaption = "Danh mục phòng ban";
            this.FormDetail = "FrmDepartmentDetail";
            this.HelpTopicId = 2;
            this.IsDisplayAddNewBarButton = true;
            this.IsDisplayDeleteBarButton = true;
            this.Name = "FrmDepartments";
            this.NamespaceForm = "PelraTo.Application.WindowsForm.FormCategories.Department";
            this.barToolManager.SetPopupContextMenu(this, popupMenu);
            this.Reference = "XEM DANH MỤC PHÒNG BAN - ID ";
            this.TablePrimaryKey = "DepartmentID";
            ((System.ComponentModel.ISupportInitialize)(this.ListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageToobarCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
