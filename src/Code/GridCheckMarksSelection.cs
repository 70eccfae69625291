using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace PelraTo.Application.WindowsForm.Code
{
    /// <summary>
    /// Adds an unbound bool column to a grid view whose value is whether the row is ticked;
    /// clicking the cell (or setting its value) ticks or clears the row.
    /// </summary>
    public class GridCheckMarksSelection
    {
        protected GridView _view;
        protected GridColumn _column;
        private readonly HashSet<int> _selection = new HashSet<int>();
        private readonly HorzAlignment _glyphAlignment;
        private readonly string _fieldName;
        private readonly string _caption;

        public GridCheckMarksSelection(GridView view, HorzAlignment glyphAlignment, string fieldName, string caption)
        {
            _glyphAlignment = glyphAlignment;
            _fieldName = fieldName;
            _caption = caption;
            Attach(view);
        }

        protected virtual void Attach(GridView gridView)
        {
            _view = gridView;
            _column = gridView.Columns.Add();
            _column.FieldName = _fieldName;
            _column.Caption = _caption;
            _column.UnboundType = UnboundColumnType.Boolean;
            _column.Width = 30;
            _column.AppearanceCell.TextOptions.HAlignment = _glyphAlignment;
            _column.Visible = true;
            gridView.CustomUnboundColumnData += View_CustomUnboundColumnData;
        }

        private void View_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column != _column) return;
            if (e.IsGetData)
                e.Value = _selection.Contains(e.ListSourceRowIndex);
            else if (true.Equals(e.Value))
                _selection.Add(e.ListSourceRowIndex);
            else
                _selection.Remove(e.ListSourceRowIndex);
        }
    }
}
