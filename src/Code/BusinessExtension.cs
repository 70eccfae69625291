using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using PelraTo.Application.WindowsForm.Code.PropertyGrid;

namespace PelraTo.Application.WindowsForm.Code
{
    public static class BusinessExtension
    {
        /// <summary>
        /// Applies a column layout to the view: hidden entries hide their column, visible ones set
        /// caption, position, width, alignment, display format and whether the cell can be edited.
        /// </summary>
        public static void InitGridLayout(this GridView view, List<XtraColumn> columns)
        {
            foreach (var item in columns)
            {
                var column = view.Columns[item.ColumnName];
                if (column == null) continue;
                if (!item.ColumnVisible)
                {
                    column.Visible = false;
                    continue;
                }
                column.Caption = item.ColumnCaption;
                column.VisibleIndex = item.ColumnPosition;
                column.Width = item.ColumnWith;
                column.AppearanceCell.TextOptions.HAlignment = item.Alignment;
                column.OptionsColumn.AllowEdit = item.AllowEdit;
                column.DisplayFormat.FormatString = item.DisplayFormat;
            }
        }
    }
}
