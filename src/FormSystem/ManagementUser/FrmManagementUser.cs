/*
 * Shows a grid of user accounts on top of FrmBaseList, with the add, edit and delete toolbar
 * buttons always visible. LoadDataIntoGrid takes the unit code from the session once and fetches a
 * DataTable from UserLogic. It then rebuilds the grid columns from that table and applies
 * captions, widths and positions from a column list keyed by name. Deleting goes through
 * DeleteUsed, which refuses the admin account and otherwise deletes by the row's ID. The form
 * shares unit codes with the rest of the program through the session's GlobalVariable.
 */
namespace PelraTo.Application.WindowsForm.FormSystem.ManagementUser
{
    using System;
    using System.Data;
    using System.ComponentModel;
    using System.Windows.Forms;
    using PelraTo.Application.BusinessLogic;
    using PelraTo.Application.WindowsForm.Code.PropertyGrid;
    using PelraTo.Application.WindowsForm.FormBase.FormList;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid.Columns;


    public class FrmManagementUser : FrmBaseList
    {
        private BarButtonItem barButtonItem1;
        /// <summary>
        /// Set up in InitializeComponent as a centred, 30-pixel-wide STT integer column at visible
        /// index 0.
        /// </summary>
        private GridColumn gridColumn1;
        public string strFind = "";
        /// <summary>
        /// Starts empty. LoadDataIntoGrid fills it from the session only while it is still empty,
        /// so later loads keep the first value.
        /// </summary>
        private string unitCode = "";
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// After designer setup, the add, edit and delete toolbar buttons are set to
        /// BarItemVisibility.Always.
        /// </summary>
        public FrmManagementUser()
        {
            this.InitializeComponent();
            barButtonEditItem.Visibility = BarItemVisibility.Always;
            barButtonDeleteItem.Visibility = BarItemVisibility.Always;
            barButtonAddNewItem.Visibility = BarItemVisibility.Always;
        }

        /// <summary>
        /// Empty override, so nothing happens at this point when the base class calls it.
        /// </summary>
        protected override void SetIndexForUnit()
        {
        }
        /// <summary>
        /// Blocks deletion when the focused row's UserName, trimmed and upper-cased, equals ADMIN;
        /// for example " admin " becomes "ADMIN", shows the error box and returns false. Any other
        /// name deletes the row and returns true.
        /// </summary>
        protected override bool DeleteUsed()
        {
            string _userName = gridView.GetFocusedRowCellValue("UserName").ToString();
            if (_userName.Trim().ToUpper().Equals("ADMIN"))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Bạn không thể xóa được tài khoản quản trị hệ thống!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                // The ID is read as text and then converted, so a value that is not a whole number
                // in Int64 range makes Convert.ToInt64 throw before anything is deleted.
                Int64 _intID = Convert.ToInt64(gridView.GetFocusedRowCellValue("ID").ToString());
                UserLogic userLogic = new UserLogic();
                userLogic.delete(_intID);
                return true;
            }
        }
        protected override void LoadDataIntoGrid()
        {
            // The session unit code is copied only on the first load. It is also published as
            // UnitCodeForAsset so that other parts of the program see the same unit.
            if (string.IsNullOrEmpty(unitCode))
            {
                unitCode = PelraTo.Application.Session.GlobalVariable.UnitCode;
                PelraTo.Application.Session.GlobalVariable.UnitCodeForAsset = unitCode;
            }

            UserLogic userLogic = new UserLogic();

            // PopulateColumns discards the grid's existing columns and creates new ones from the
            // returned table. ChangeCaptionGridViewColumn must therefore run after it, or the
            // columns would show raw field names and default widths.
            grdList.DataSource = userLogic.findByUnitCode();
            gridView.PopulateColumns();
            ChangeCaptionGridViewColumn();
        }

        private void FrmManagementUser_Resize(object sender, EventArgs e)
        {
        }

        private void FrmManagementUser_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Repeats the reload done in LoadDataIntoGrid and adds the STT order column through
        /// SetIndexRow. ForceInitialize then makes the grid build its view immediately. Finally,
        /// the stored unitCode is published to the session.
        /// </summary>
        private void lookUpEditUnit_EditValueChanged(object sender, EventArgs e)
        {
            UserLogic userLogic = new UserLogic();
            DataTable dt = userLogic.findByUnitCode();
            grdList.DataSource = dt;
            gridView.PopulateColumns();
            ChangeCaptionGridViewColumn();
            SetIndexRow();
            grdList.ForceInitialize();
            PelraTo.Application.Session.GlobalVariable.UnitCodeForAsset = unitCode;
        }

        private void lookUpEditUnit_Properties_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Registers display settings for each data column by name, then applies them through
        /// LoadGridLayout. ID, DepartmentID and IsAdmin are marked hidden. The other nine columns
        /// get captions, positions 1 to 9 and fixed widths, which leaves position 0 free for the
        /// STT order column.
        /// </summary>
        private void ChangeCaptionGridViewColumn()
        {
            ColumnsCollection.Add(new XtraColumn { ColumnName = "ID", ColumnVisible = false, AllowEdit = false });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "DepartmentID", ColumnVisible = false, AllowEdit = false });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "UserName", ColumnCaption = "Tên đăng nhập", ColumnPosition = 1, ColumnVisible = true, ColumnWith = 80, AllowEdit = false });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "FullName", ColumnCaption = "Tên đầy đủ", ColumnPosition = 2, ColumnVisible = true, ColumnWith = 100, AllowEdit = false });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "Email", ColumnCaption = "Email", ColumnPosition = 3, ColumnVisible = true, ColumnWith = 100, AllowEdit = false });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "Address", ColumnCaption = "Địa chỉ", ColumnPosition = 4, ColumnVisible = true, ColumnWith = 150, AllowEdit = false });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "PhoneNumber", ColumnCaption = "Điện thoại cố định", ColumnPosition = 5, ColumnVisible = true, ColumnWith = 80, AllowEdit = false });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "MobileNumber",ColumnPosition = 6, ColumnVisible = true, ColumnCaption = "Di động", ColumnWith = 80, AllowEdit = false });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "Name", ColumnVisible = true, ColumnPosition = 7, ColumnWith = 140, AllowEdit = false, ColumnCaption = "Thuộc phòng ban" });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "CreatedAt", ColumnVisible = true, ColumnPosition = 8, ColumnWith = 60, AllowEdit = false, ColumnCaption = "Ngày tạo" });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "UpdatedAt", ColumnVisible = true, ColumnPosition = 9, ColumnWith = 60, AllowEdit = false, ColumnCaption = "Ngày sửa" });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "IsAdmin",ColumnPosition = 10, ColumnVisible = false, ColumnCaption = "Admin", ColumnWith = 40, AllowEdit = false });
            
            LoadGridLayout();
        }

        /// <summary>
        /// Columns are looked up by name, so only columns that exist after PopulateColumns are
        /// touched; entries whose name is not in the data are skipped. Visible entries receive all
        /// their layout settings, and other entries are only hidden. If the same name appears
        /// twice, the later entry's settings are applied last and win.
        /// </summary>
        private void LoadGridLayout()
        {
            if (ColumnsCollection != null)
            {
                foreach (var col in ColumnsCollection)
                {
                    if (gridView.Columns[col.ColumnName] != null)
                    {
                        if (col.ColumnVisible)
                        {
                            gridView.Columns[col.ColumnName].Caption = col.ColumnCaption;
                            gridView.Columns[col.ColumnName].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                            gridView.Columns[col.ColumnName].VisibleIndex = col.ColumnPosition;
                            gridView.Columns[col.ColumnName].Width = col.ColumnWith;
                            gridView.Columns[col.ColumnName].AppearanceCell.TextOptions.HAlignment = col.Alignment;
                            // Copies every property from the entry, including unset ones, so a
                            // visible entry without a tooltip or format overwrites the column's
                            // previous value with the entry's default.
                            gridView.Columns[col.ColumnName].UnboundType = col.ColumnType;
                            gridView.Columns[col.ColumnName].ColumnEdit = col.RepositoryControl;
                            gridView.Columns[col.ColumnName].ToolTip = col.ToolTip;
                            gridView.Columns[col.ColumnName].DisplayFormat.FormatString = col.DisplayFormat;
                        }
                        else
                            gridView.Columns[col.ColumnName].Visible = false;
                    }
                }
            }
        }
        
        /// <summary>
        /// Thêm 1 cột thứ tự vào gridview
        /// </summary>
        public override void SetIndexRow()
        {
            // Adds an unbound integer column STT at the far left. Setting min, max and width all
            // to 50 fixes its width. Its cell values are supplied through
            // gridView_CustomUnboundColumnData, which is attached here.
            GridColumn col = gridView.Columns.Add();
            col.FieldName = "STT";
            col.VisibleIndex = 0;
            col.MaxWidth = 50;
            col.MinWidth = 50;
            col.Width = 50;
            col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col.Visible = true;
            col.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            gridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView_CustomUnboundColumnData);
        }
       
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer-created components are disposed here. Everything else is left to the
            // base class's Dispose.
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmManagementUser));
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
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
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.FieldName = "STT";
            this.gridColumn1.MaxWidth = 30;
            this.gridColumn1.MinWidth = 30;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 30;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Lịch sử";
            this.barButtonItem1.Id = 10;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // FrmManagementUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ComponentName = "Quản lý người dùng";
            this.EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            this.EventTime = new System.DateTime(2018, 8, 23, 18, 12, 41, 135);
            this.FormCaption = "Quản lý người dùng";
            this.FormDetail = "FrmManagementUserDetail";
            this.HelpTopicId = PelraTo.Option.EnumHelpTopic.ManagementUser;
            this.IsDisplayAddNewBarButton = true;
            this.IsDisplayDeleteBarButton = true;
            this.Name = "FrmManagementUser";
            this.NamespaceForm = "PelraTo.Application.WindowsForm.FormSystem.ManagementUser";
            this.barToolManager.SetPopupContextMenu(this, this.popupMenu);
            this.Reference = "XEM QUẢN LÝ NGƯỜI DÙNG - ID ";
            this.Size = new System.Drawing.Size(1006, 560);
            this.TablePrimaryKey = "ID";
            this.Load += new System.EventHandler(this.FrmManagementUser_Load);
            this.Resize += new System.EventHandler(this.FrmManagementUser_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageToobarCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        
    }
}
