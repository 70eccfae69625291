/*
 * Lists stored email messages in a FrmBaseList grid, with add, edit and delete enabled and
 * FrmEmailDetail as the entry form. Rows come from EmailLogic.getAll. The columns show name,
 * sender, subject and date, and keep Body and the EmailID key hidden. Deleting removes the message
 * whose EmailID is in the focused row.
 */
using System;
using PelraTo.Application.BusinessLogic;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;
using PelraTo.Application.WindowsForm.FormBase.FormList;
using DevExpress.XtraBars;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    /// <summary>List of the email messages (name, sender address, subject, body).</summary>
    public class FrmEmail : FrmBaseList
    {
        public FrmEmail()
        {
            InitializeComponent();
            // One chained assignment sets all three toolbar buttons to Always.
            barButtonAddNewItem.Visibility = barButtonEditItem.Visibility = barButtonDeleteItem.Visibility = BarItemVisibility.Always;
        }

        protected override void DeleteGrid()
        {
            // EmailID is hidden in the grid but still read from the focused row by field name.
            new EmailLogic().delete(Convert.ToInt64(gridView.GetFocusedRowCellValue("EmailID")));
        }

        protected override void LoadDataIntoGrid()
        {
            grdList.DataSource = new EmailLogic().getAll();
            gridView.PopulateColumns();
            // The visible columns take positions 1 to 5. RefDate uses the day/month/year pattern,
            // so the fifth of March shows as 05/03 followed by the four-digit year.
            ColumnsCollection.AddRange(new[]
            {
                new XtraColumn { ColumnName = "STT", ColumnCaption = "STT", ColumnVisible = true, ColumnPosition = 1, ColumnWith = 50 },
                new XtraColumn { ColumnName = "EmailName", ColumnCaption = "Tên email", ColumnVisible = true, ColumnPosition = 2, ColumnWith = 200 },
                new XtraColumn { ColumnName = "FromEmail", ColumnCaption = "Người gửi", ColumnVisible = true, ColumnPosition = 3, ColumnWith = 180 },
                new XtraColumn { ColumnName = "Subject", ColumnCaption = "Tiêu đề", ColumnVisible = true, ColumnPosition = 4, ColumnWith = 250 },
                new XtraColumn { ColumnName = "RefDate", ColumnCaption = "Ngày tạo", ColumnVisible = true, ColumnPosition = 5, ColumnWith = 90, DisplayFormat = "dd/MM/yyyy" },
                new XtraColumn { ColumnName = "Body", ColumnVisible = false },
                new XtraColumn { ColumnName = "EmailID", ColumnVisible = false }
            });
        }

        private void InitializeComponent()
        {
            ComponentName = "Soạn thảo email";
            EventAction = PelraTo.Enum.EnumUserAction.ViewForm;
            FormCaption = "Soạn thảo email";
            FormDetail = "FrmEmailDetail";
            NamespaceForm = "PelraTo.Application.WindowsForm.FormBusiness";
            Reference = "XEM DANH SÁCH NỘI DUNG EMAIL - EmailID ";
            TablePrimaryKey = "EmailID";
            Name = "FrmEmail";
            barToolManager.SetPopupContextMenu(this, popupMenu);
        }
    }
}
