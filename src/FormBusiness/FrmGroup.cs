/*
 * Lists customer groups in a FrmBaseList grid, with add, edit and delete enabled and
 * FrmGroupDetail as the entry form. Rows come from GroupLogic.getGroup called with
 * GlobalVariable.LoginID, so the list depends on who is logged in. Deleting removes the group
 * whose GroupID is in the focused row.
 */
using System;
using DevExpress.Utils;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.Session;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;
using PelraTo.Application.WindowsForm.FormBase.FormList;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    /// <summary>List of the logged-in user's customer groups; detail FrmGroupDetail.</summary>
    public class FrmGroup : FrmBaseList
    {
        public FrmGroup()
        {
            InitializeComponent();
            barButtonAddNewItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonDeleteItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            barButtonEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        }

        protected override void DeleteGrid()
        {
            new GroupLogic().delete(Convert.ToInt64(gridView.GetFocusedRowCellValue("GroupID")));
        }

        protected override void LoadDataIntoGrid()
        {
            // The login ID is read each time the grid loads rather than stored by the form.
            grdList.DataSource = new GroupLogic().getGroup(GlobalVariable.LoginID);
            gridView.PopulateColumns();
            ColumnsCollection.Add(new XtraColumn { ColumnName = "STT", ColumnCaption = "STT", ColumnVisible = true, ColumnPosition = 1, ColumnWith = 50, Alignment = HorzAlignment.Center });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "GroupName", ColumnCaption = "Tên nhóm", ColumnVisible = true, ColumnPosition = 2, ColumnWith = 200 });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "Description", ColumnCaption = "Mô tả", ColumnVisible = true, ColumnPosition = 3, ColumnWith = 300 });
            // The date shows as day/month/four-digit year. GroupID below is bound but hidden so
            // DeleteGrid can read it.
            ColumnsCollection.Add(new XtraColumn { ColumnName = "RefDate", ColumnCaption = "Ngày tạo", ColumnVisible = true, ColumnPosition = 4, ColumnWith = 100, DisplayFormat = "dd/MM/yyyy" });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "GroupID", ColumnVisible = false });
        }

        /// <summary>
        /// TablePrimaryKey names GroupID, the same field DeleteGrid reads.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentName = "Nhóm khách hàng";
            EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            FormCaption = "Nhóm khách hàng";
            FormDetail = "FrmGroupDetail";
            Name = "FrmGroup";
            NamespaceForm = "PelraTo.Application.WindowsForm.FormBusiness";
            Reference = "XEM NHÓM KHÁCH HÀNG - GroupID ";
            Size = new System.Drawing.Size(759, 461);
            TablePrimaryKey = "GroupID";
        }
    }
}
