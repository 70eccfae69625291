/*
 * Read-only list of logged actions. LoadDataIntoGrid reads every entry from LogSystemLogic.getAll,
 * adds a computed ActionName column that turns EventAction into text, binds the table and
 * describes the columns. The add, edit and delete buttons are hidden, so the base list can only
 * show data.
 */
using System.Data;
using DevExpress.XtraBars;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;
using PelraTo.Application.WindowsForm.FormBase.FormList;

namespace PelraTo.Application.WindowsForm.FormSystem
{
    /// <summary>History of the logged user actions, newest first; read only.</summary>
    public class FrmManagementLogSystem : FrmBaseList
    {
        public FrmManagementLogSystem()
        {
            InitializeComponent();
            // With all three buttons set to Never, the form has no path to the add, edit or delete
            // actions.
            barButtonAddNewItem.Visibility = BarItemVisibility.Never;
            barButtonEditItem.Visibility = BarItemVisibility.Never;
            barButtonDeleteItem.Visibility = BarItemVisibility.Never;
        }

        protected override void LoadDataIntoGrid()
        {
            // The added column is a DataTable expression evaluated for each row. EventAction 2
            // gives 'Sửa', and any value other than 1, 2 or 3, not just 4, falls through to 'Xem'.
            DataTable table = new LogSystemLogic().getAll();
            // EventAction 1..4 (PelraTo.Enum.EnumUserAction) shown as text.
            table.Columns.Add("ActionName", typeof(string),
                "IIF(EventAction = 1, 'Thêm', IIF(EventAction = 2, 'Sửa', IIF(EventAction = 3, 'Xóa', 'Xem')))");
            // The table is bound only after the computed column exists, so PopulateColumns also
            // sees ActionName.
            grdList.DataSource = table;
            gridView.PopulateColumns();
            AddColumn("STT", "STT", 0, 50);
            AddColumn("UserName", "Người dùng", 1, 100);
            AddColumn("EventTime", "Thời gian", 2, 130);
            AddColumn("ComponentName", "Màn hình", 3, 180);
            AddColumn("ActionName", "Hành động", 4, 80);
            AddColumn("Reference", "Nội dung", 5, 350);
            // LogID stays hidden as the key named by TablePrimaryKey; raw EventAction is hidden
            // because ActionName shows it.
            AddColumn("LogID", null, 0, 0);
            AddColumn("EventAction", null, 0, 0);
        }

        /// <summary>A null caption hides the column.</summary>
        private void AddColumn(string name, string caption, int position, int width)
        {
            // Only EventTime gets a display format: day/month/four-digit year, then 24-hour time
            // with seconds.
            ColumnsCollection.Add(new XtraColumn { ColumnName = name, ColumnCaption = caption, ColumnPosition = position, ColumnWith = width,
                ColumnVisible = caption != null, DisplayFormat = name == "EventTime" ? "dd/MM/yyyy HH:mm:ss" : null });
        }

        private void InitializeComponent()
        {
            ComponentName = "Nhật ký hệ thống";
            EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            FormCaption = "Nhật ký hệ thống";
            Name = "FrmManagementLogSystem";
            Reference = "XEM NHẬT KÝ HỆ THỐNG";
            TablePrimaryKey = "LogID";
            Size = new System.Drawing.Size(900, 500);
        }
    }
}
