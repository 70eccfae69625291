/*
 * Role list window. LoadDataIntoGrid binds RoleLogic.getAll and describes three visible columns
 * plus a hidden RoleID. RoleID is the column TablePrimaryKey names, so the base list can read the
 * selected row's key, which DeleteGrid uses for deletion.
 */
using System;
using DevExpress.XtraBars;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;
using PelraTo.Application.WindowsForm.FormBase.FormList;

namespace PelraTo.Application.WindowsForm.FormSystem.ManagementRole
{
    /// <summary>Role list; detail FrmManagementRoleDetail sets the nav items a role permits.</summary>
    public class FrmManagementRole : FrmBaseList
    {
        public FrmManagementRole()
        {
            InitializeComponent();
            barButtonAddNewItem.Visibility = BarItemVisibility.Always;
            barButtonEditItem.Visibility = BarItemVisibility.Always;
            barButtonDeleteItem.Visibility = BarItemVisibility.Always;
        }

        protected override void LoadDataIntoGrid()
        {
            grdList.DataSource = new RoleLogic().getAll();
            gridView.PopulateColumns();
            ColumnsCollection.Add(new XtraColumn { ColumnName = "STT", ColumnCaption = "STT", ColumnPosition = 0, ColumnWith = 40, ColumnVisible = true });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "RoleName", ColumnCaption = "Tên vai trò", ColumnPosition = 1, ColumnWith = 200, ColumnVisible = true });
            ColumnsCollection.Add(new XtraColumn { ColumnName = "Description", ColumnCaption = "Mô tả", ColumnPosition = 2, ColumnWith = 300, ColumnVisible = true });
            // The key column gets no caption or width because it is never shown.
            ColumnsCollection.Add(new XtraColumn { ColumnName = "RoleID", ColumnVisible = false });
        }

        protected override void DeleteGrid()
        {
            // The key is converted to long here, while the detail form parses it as int.
            new RoleLogic().delete(Convert.ToInt64(PrimaryKeyValue));
        }

        /// <summary>
        /// FormDetail and NamespaceForm are strings naming the detail class and its namespace, and
        /// they must match FrmManagementRoleDetail's real name and location.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentName = "Quản lý vai trò";
            EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            FormCaption = "Quản lý vai trò";
            FormDetail = "FrmManagementRoleDetail";
            Name = "FrmManagementRole";
            NamespaceForm = "PelraTo.Application.WindowsForm.FormSystem.ManagementRole";
            Reference = "XEM QUẢN LÝ VAI TRÒ - ID ";
            TablePrimaryKey = "RoleID";
            Size = new System.Drawing.Size(900, 500);
        }
    }
}
