/*
 * Lists the sender mail accounts from EmailListLogic in a FrmBaseList grid and opens
 * FrmEmailListDetail to add or edit one. The visible columns are address, SMTP server, port and
 * account, while Password and the EmailListID key are bound but hidden. Delete reads EmailListID
 * from the focused row and removes that account.
 */
using System;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;
using PelraTo.Application.WindowsForm.FormBase.FormList;
using DevExpress.XtraBars;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    /// <summary>List of the sender mail accounts (EmailList); the password stays hidden.</summary>
    public class FrmEmailList : FrmBaseList
    {
        public FrmEmailList()
        {
            InitializeComponent();
            // One chained assignment sets add, edit and delete to Always.
            barButtonAddNewItem.Visibility = barButtonEditItem.Visibility = barButtonDeleteItem.Visibility = BarItemVisibility.Always;
        }

        protected override void DeleteGrid()
        {
            // EmailListID is marked hidden in the grid but is still read from the focused row by
            // field name.
            new EmailListLogic().delete(Convert.ToInt64(gridView.GetFocusedRowCellValue("EmailListID")));
        }

        protected override void LoadDataIntoGrid()
        {
            grdList.DataSource = new EmailListLogic().getAll();
            gridView.PopulateColumns();
            // Password is declared with ColumnVisible false, so its column is marked hidden even
            // though the field is bound.
            ColumnsCollection.AddRange(new[]
            {
                new XtraColumn { ColumnName = "STT", ColumnCaption = "STT", ColumnVisible = true, ColumnPosition = 1, ColumnWith = 50 },
                new XtraColumn { ColumnName = "FromEmail", ColumnCaption = "Địa chỉ email", ColumnVisible = true, ColumnPosition = 2, ColumnWith = 200 },
                new XtraColumn { ColumnName = "SmtpServer", ColumnCaption = "Máy chủ SMTP", ColumnVisible = true, ColumnPosition = 3, ColumnWith = 150 },
                new XtraColumn { ColumnName = "Port", ColumnCaption = "Cổng", ColumnVisible = true, ColumnPosition = 4, ColumnWith = 60 },
                new XtraColumn { ColumnName = "Account", ColumnCaption = "Tài khoản", ColumnVisible = true, ColumnPosition = 5, ColumnWith = 150 },
                new XtraColumn { ColumnName = "Password", ColumnVisible = false },
                new XtraColumn { ColumnName = "EmailListID", ColumnVisible = false }
            });
        }

        private void InitializeComponent()
        {
            ComponentName = "Danh sách Email";
            EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            FormCaption = "Danh sách Email";
            FormDetail = "FrmEmailListDetail";
            NamespaceForm = "PelraTo.Application.WindowsForm.FormBusiness";
            Reference = "XEM DANH SÁCH EMAIL - EmailListID ";
            TablePrimaryKey = "EmailListID";
            Name = "FrmEmailList";
            barToolManager.SetPopupContextMenu(this, popupMenu);
        }
    }
}
