/*
 * Lists mailings from ManagementEmailLogic in a FrmBaseList grid, with add, edit and delete
 * enabled and FrmManagementEmailDetail as the entry form. Each row shows its name, date, message
 * name and user name, with the ManagementEmailID key hidden. Delete takes that key from the
 * focused row.
 */
using System;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;
using PelraTo.Application.WindowsForm.FormBase.FormList;
using DevExpress.XtraBars;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    /// <summary>List of the mailings (name, date, message, who); the detail sends them.</summary>
    public class FrmManagementEmail : FrmBaseList
    {
        public FrmManagementEmail()
        {
            InitializeComponent();
            // One chained assignment sets add, edit and delete to Always.
            barButtonAddNewItem.Visibility = barButtonEditItem.Visibility = barButtonDeleteItem.Visibility = BarItemVisibility.Always;
        }

        protected override void DeleteGrid()
        {
            // Only the ManagementEmailID of the focused row is passed to delete.
            new ManagementEmailLogic().delete(Convert.ToInt64(gridView.GetFocusedRowCellValue("ManagementEmailID")));
        }

        protected override void LoadDataIntoGrid()
        {
            grdList.DataSource = new ManagementEmailLogic().getAll();
            gridView.PopulateColumns();
            // EmailName and UserName come as columns of the rows getAll returns. The date shows as
            // day/month/four-digit year.
            ColumnsCollection.AddRange(new[]
            {
                new XtraColumn { ColumnName = "STT", ColumnCaption = "STT", ColumnVisible = true, ColumnPosition = 1, ColumnWith = 50 },
                new XtraColumn { ColumnName = "ManagementEmailName", ColumnCaption = "Tên", ColumnVisible = true, ColumnPosition = 2, ColumnWith = 250 },
                new XtraColumn { ColumnName = "RefDate", ColumnCaption = "Ngày lập", ColumnVisible = true, ColumnPosition = 3, ColumnWith = 90, DisplayFormat = "dd/MM/yyyy" },
                new XtraColumn { ColumnName = "EmailName", ColumnCaption = "Email", ColumnVisible = true, ColumnPosition = 4, ColumnWith = 200 },
                new XtraColumn { ColumnName = "UserName", ColumnCaption = "Người lập", ColumnVisible = true, ColumnPosition = 5, ColumnWith = 120 },
                new XtraColumn { ColumnName = "ManagementEmailID", ColumnVisible = false }
            });
        }

        private void InitializeComponent()
        {
            ComponentName = "Quản lý gửi email";
            EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            FormCaption = "Quản lý gửi email";
            FormDetail = "FrmManagementEmailDetail";
            NamespaceForm = "PelraTo.Application.WindowsForm.FormBusiness";
            Reference = "XEM DANH SÁCH GỬI EMAIL - ManagementEmailID ";
            TablePrimaryKey = "ManagementEmailID";
            Name = "FrmManagementEmail";
            barToolManager.SetPopupContextMenu(this, popupMenu);
        }
    }
}
