/*
 * Lists SMS campaigns from ManagementSmsLogic in a FrmBaseList grid, with add, edit and delete
 * enabled and FrmManagementSmsDetail as the entry form. Columns are declared through AddColumn,
 * where a null caption marks a column hidden. Delete uses the base form's PrimaryKeyValue rather
 * than reading a grid cell.
 */
using System;
using DevExpress.XtraBars;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;
using PelraTo.Application.WindowsForm.FormBase.FormList;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    /// <summary>SMS campaigns (name, date, message, who); detail FrmManagementSmsDetail sends a new one.</summary>
    public class FrmManagementSms : FrmBaseList
    {
        public FrmManagementSms()
        {
            InitializeComponent();
            barButtonAddNewItem.Visibility = BarItemVisibility.Always;
            barButtonEditItem.Visibility = BarItemVisibility.Always;
            barButtonDeleteItem.Visibility = BarItemVisibility.Always;
        }

        protected override void DeleteGrid()
        {
            // PrimaryKeyValue comes from the base form; it is converted to a 64-bit integer before
            // delete.
            new ManagementSmsLogic().delete(Convert.ToInt64(PrimaryKeyValue));
        }

        protected override void LoadDataIntoGrid()
        {
            grdList.DataSource = new ManagementSmsLogic().getAll();
            gridView.PopulateColumns();
            // Positions here count from 0, and RefDate gets no display format.
            AddColumn("STT", "STT", 0, 40);
            AddColumn("ManagementSmsName", "Tên đợt gửi", 1, 200);
            AddColumn("RefDate", "Ngày gửi", 2, 100);
            AddColumn("SmsName", "Tin nhắn", 3, 200);
            AddColumn("UserName", "Người gửi", 4, 100);
            // The null caption hides the key column, so its position and width of 0 are never
            // shown.
            AddColumn("ManagementSmsID", null, 0, 0);
        }

        /// <summary>A null caption hides the column.</summary>
        private void AddColumn(string name, string caption, int position, int width)
        {
            // An empty caption string still counts as visible; only null hides the column.
            ColumnsCollection.Add(new XtraColumn { ColumnName = name, ColumnCaption = caption, ColumnPosition = position, ColumnWith = width, ColumnVisible = caption != null });
        }

        private void InitializeComponent()
        {
            ComponentName = "Quản lý gửi SMS";
            EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            FormCaption = "Quản lý gửi SMS";
            FormDetail = "FrmManagementSmsDetail";
            Name = "FrmManagementSms";
            NamespaceForm = "PelraTo.Application.WindowsForm.FormBusiness";
            Reference = "XEM QUẢN LÝ GỬI SMS - ID ";
            TablePrimaryKey = "ManagementSmsID";
            Size = new System.Drawing.Size(900, 500);
        }
    }
}
