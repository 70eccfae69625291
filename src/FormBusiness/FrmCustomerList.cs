/*
 * Shows customer records in a FrmBaseList grid and lets the user add, edit or delete them.
 * LoadDataIntoGrid binds the rows from CustomerLogic.getAll and generates grid columns from them.
 * It then adds one XtraColumn entry per field, giving the caption, position, width and visibility.
 * DeleteGrid reads the focused row's CustomerID and deletes that record. InitializeComponent sets
 * the strings that name this list, its detail form FrmCustomerDetail and its key column.
 */
using System;
using DevExpress.Utils;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;
using PelraTo.Application.WindowsForm.FormBase.FormList;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    /// <summary>List of the customers in the logged-in user's groups; detail FrmCustomerDetail.</summary>
    public class FrmCustomerList : FrmBaseList
    {
        public FrmCustomerList()
        {
            InitializeComponent();
            // All three toolbar buttons are set after InitializeComponent, so add, delete and edit
            // are always offered on this list.
            barButtonAddNewItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonDeleteItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }

        protected override void DeleteGrid()
        {
            // The key comes from the CustomerID field of the focused row, read by field name from
            // the bound data and converted to a 64-bit integer.
            new CustomerLogic().delete(Convert.ToInt64(gridView.GetFocusedRowCellValue("CustomerID")));
        }

        protected override void LoadDataIntoGrid()
        {
            grdList.DataSource = new CustomerLogic().getAll();
            // Grid columns are first generated from the bound fields; the entries below then
            // describe those same fields by name.
            gridView.PopulateColumns();
            ColumnsCollection.Add(new XtraColumn { ColumnName = "STT", ColumnCaption = "STT", ColumnVisible = true, ColumnPosition = 1, ColumnWith = 50, Alignment = HorzAlignment.Center });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "CustomerName", ColumnCaption = "Tên khách hàng", ColumnVisible = true, ColumnPosition = 2, ColumnWith = 200 });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "PhoneNumber", ColumnCaption = "Số điện thoại", ColumnVisible = true, ColumnPosition = 3, ColumnWith = 120 });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "Email", ColumnCaption = "Email", ColumnVisible = true, ColumnPosition = 4, ColumnWith = 200 });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "GroupName", ColumnCaption = "Nhóm", ColumnVisible = true, ColumnPosition = 5, ColumnWith = 150 });
            // CustomerID and GroupID are bound but marked hidden, and DeleteGrid reads CustomerID
            // by field name.
            ColumnsCollection.Add(new XtraColumn { ColumnName = "CustomerID", ColumnVisible = false });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "GroupID", ColumnVisible = false });
        }

        private void InitializeComponent()
        {
            ComponentName = "Danh sách khách hàng";
            EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            FormCaption = "Danh sách khách hàng";
            FormDetail = "FrmCustomerDetail";
            Name = "FrmCustomerList";
            NamespaceForm = "PelraTo.Application.WindowsForm.FormBusiness";
            Reference = "XEM DANH SÁCH KHÁCH HÀNG - CustomerID ";
            Size = new System.Drawing.Size(759, 461);
            TablePrimaryKey = "CustomerID";
        }
    }
}
