using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CyraTia.Enum;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Session;
using PelraTo.Application.WindowsForm.Code;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;
using PelraTo.Application.WindowsForm.FormBase.FormDetail;
using PelraTo.Application.WindowsForm.Resources;

namespace PelraTo.Application.WindowsForm.FormBase.FormList
{
    /// <summary>
    /// Base of the list tabs: a toolbar (add, edit, delete, refresh) over a grid. Add and edit open
    /// the form named NamespaceForm + "." + FormDetail with ActionMode and KeyValue (the focused
    /// row's TablePrimaryKey), and the list reloads when it closes.
    /// </summary>
    public class FrmBaseList : XtraUserControl
    {
        protected GridControl grdList;
        protected GridView gridView;
        protected BindingSource ListBindingSource;
        protected DevExpress.Utils.ImageCollection imageToobarCollection;
        protected PopupMenu popupMenu;
        protected BarManager barToolManager;
        protected BarButtonItem barButtonAddNewItem;
        protected BarButtonItem barButtonEditItem;
        protected BarButtonItem barButtonDeleteItem;
        protected BarButtonItem barButtonRefreshItem;
        protected BarButtonItem barButtonImport;
        protected BarButtonItem btnAssetType;
        private ToolStrip toolBar;

        public FrmBaseList()
        {
            InitializeComponent();
        }

        public int EventAction { get; set; }
        public DateTime EventTime { get; set; }
        public int HelpTopicId { get; set; }
        public string ComponentName { get; set; }
        public string FormCaption { get; set; }
        public string FormDetail { get; set; }
        public string NamespaceForm { get; set; }
        public string Reference { get; set; }
        public string TablePrimaryKey { get; set; }
        public bool IsDisplayAddNewBarButton { set { barButtonAddNewItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; } }
        public bool IsDisplayDeleteBarButton { set { barButtonDeleteItem.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; } }

        /// <summary>Column layout that LoadDataIntoGrid fills and LoadData applies to the grid.</summary>
        protected List<XtraColumn> ColumnsCollection { get; } = new List<XtraColumn>();

        /// <summary>The focused row's TablePrimaryKey value as text, or null without a row.</summary>
        protected string PrimaryKeyValue
        {
            get
            {
                if (gridView.GetRow(gridView.FocusedRowHandle) == null) return null;
                return Convert.ToString(gridView.GetFocusedRowCellValue(TablePrimaryKey));
            }
        }

        protected virtual void LoadDataIntoGrid() { }
        protected virtual void SetIndexForUnit() { }
        protected virtual void DeleteGrid() { }
        /// <summary>Runs on the toolbar's "Nhập khẩu"; a list that shows the button imports its rows here.</summary>
        protected virtual void ImportData() { }

        protected virtual bool DeleteUsed()
        {
            DeleteGrid();
            return true;
        }

        /// <summary>Adds the unbound row-number column "STT" when the data has none.</summary>
        public virtual void SetIndexRow()
        {
            if (gridView.Columns["STT"] != null) return;
            GridColumn col = gridView.Columns.Add();
            col.FieldName = "STT";
            col.Width = 50;
            col.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            col.VisibleIndex = 0;
            gridView.CustomUnboundColumnData -= gridView_CustomUnboundColumnData;
            gridView.CustomUnboundColumnData += gridView_CustomUnboundColumnData;
        }

        protected void gridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == "STT" && e.IsGetData) e.Value = e.ListSourceRowIndex + 1;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadData();
            WriteLog(EventAction, Reference);
        }

        /// <summary>Reloads the rows and applies ColumnsCollection to the grid.</summary>
        public void LoadData()
        {
            ColumnsCollection.Clear();
            LoadDataIntoGrid();
            SetIndexRow();
            gridView.InitGridLayout(ColumnsCollection);
        }

        protected void WriteLog(int eventAction, string reference)
        {
            new LogSystemLogic().insert(GlobalVariable.UserName, ComponentName, eventAction, reference);
        }

        /// <summary>Opens the detail form to add (edit false) or to edit the focused row.</summary>
        public void ShowDetail(bool edit)
        {
            string key = PrimaryKeyValue;
            if (FormDetail == null || (edit && key == null)) return;
            var form = (Form)Activator.CreateInstance(GetType().Assembly.GetType(NamespaceForm + "." + FormDetail));
            if (form is FrmXtraBaseCategoryDetail category)
            {
                category.ActionMode = edit ? ActionModeEnum.Edit : ActionModeEnum.Add;
                category.KeyValue = edit ? key : null;
            }
            else if (form is FrmXtraBaseVoucherDetail voucher)
            {
                voucher.ActionMode = edit ? ActionModeVoucherEnum.Edit : ActionModeVoucherEnum.Insert;
                voucher.KeyValue = edit ? key : null;
            }
            using (form) form.ShowDialog(this);
            LoadData();
        }

        /// <summary>Asks first, then deletes the focused row through DeleteUsed and reloads.</summary>
        public void DeleteFocusedRow()
        {
            string key = PrimaryKeyValue;
            if (key == null) return;
            if (XtraMessageBox.Show(ResourceHelper.GetResourceValueByName("ResDeleteContent"), ResourceHelper.GetResourceValueByName("ResDeleteCaption"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            if (DeleteUsed()) WriteLog(PelraTo.Enum.EnumUserAction.Delete, "XÓA " + ComponentName + " - " + TablePrimaryKey + " " + key);
            LoadData();
        }

        private void InitializeComponent()
        {
            grdList = new GridControl();
            gridView = new GridView();
            ListBindingSource = new BindingSource();
            imageToobarCollection = new DevExpress.Utils.ImageCollection();
            popupMenu = new PopupMenu();
            barToolManager = new BarManager();
            barButtonAddNewItem = new BarButtonItem { Caption = "Thêm", Name = "barButtonAddNewItem" };
            barButtonEditItem = new BarButtonItem { Caption = "Sửa", Name = "barButtonEditItem" };
            barButtonDeleteItem = new BarButtonItem { Caption = "Xóa", Name = "barButtonDeleteItem" };
            barButtonRefreshItem = new BarButtonItem { Caption = "Nạp", Name = "barButtonRefreshItem" };
            barButtonImport = new BarButtonItem { Caption = "Nhập khẩu", Name = "barButtonImport", Visibility = BarItemVisibility.Never };
            btnAssetType = new BarButtonItem { Caption = "Loại", Name = "btnAssetType", Visibility = BarItemVisibility.Never };
            toolBar = new ToolStrip();
            foreach (var item in new[] { barButtonAddNewItem, barButtonEditItem, barButtonDeleteItem, barButtonRefreshItem, barButtonImport, btnAssetType })
            {
                toolBar.Items.Add(item.Button);
                popupMenu.AddItem(item);
            }
            barButtonAddNewItem.ItemClick += (s, e) => ShowDetail(false);
            barButtonEditItem.ItemClick += (s, e) => ShowDetail(true);
            barButtonDeleteItem.ItemClick += (s, e) => DeleteFocusedRow();
            barButtonRefreshItem.ItemClick += (s, e) => LoadData();
            barButtonImport.ItemClick += (s, e) => ImportData();
            grdList.MainView = gridView;
            grdList.Dock = DockStyle.Fill;
            grdList.ReadOnly = true;
            grdList.DoubleClick += (s, e) => ShowDetail(true);
            Controls.Add(grdList);
            Controls.Add(toolBar);
            Name = "FrmBaseList";
        }
    }
}
