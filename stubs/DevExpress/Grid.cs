// Stand-in for DevExpress (XtraGrid): GridControl is a DataGridView in virtual mode that shows what its GridView
// reads from the data source (DataTable, BindingSource or list), unbound columns through CustomUnboundColumnData.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        private object dataSource;
        private GridView mainView;

        public GridControl()
        {
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AutoGenerateColumns = false;
            RowHeadersWidth = 24;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CellValueNeeded += (s, e) => e.Value = Format(mainView.GetRowCellValue(e.RowIndex, Column(e.ColumnIndex)), Column(e.ColumnIndex));
            CellValuePushed += (s, e) => mainView.SetRowCellValue(e.RowIndex, Column(e.ColumnIndex), e.Value);
            CurrentCellDirtyStateChanged += (s, e) => { if (CurrentCell is DataGridViewCheckBoxCell) CommitEdit(DataGridViewDataErrorContexts.Commit); };
            // Mono raises no CurrentCellDirtyStateChanged for a checkbox click: commit on the click itself.
            CellContentClick += (s, e) => { if (CurrentCell is DataGridViewCheckBoxCell) CommitEdit(DataGridViewDataErrorContexts.Commit); };
            CurrentCellChanged += (s, e) => { if (CurrentCellAddress.Y >= 0) mainView.focusedRowHandle = CurrentCellAddress.Y; };
            // PopupMenuShowing fires on any right click, and its arguments carry no hit or menu
            // information, unlike DevExpress, which passes both.
            CellMouseClick += (s, e) => { if (e.Button == MouseButtons.Right) mainView.RaisePopupMenuShowing(); };
        }

        private GridColumn Column(int index) { return (GridColumn)Columns[index].Tag; }

        private static object Format(object value, GridColumn column)
        {
            string format = column.DisplayFormat.FormatString;
            return value is IFormattable f && !string.IsNullOrEmpty(format) && !(value is bool) ? f.ToString(format, null) : value;
        }

        public GridView MainView
        {
            get { return mainView; }
            set { mainView = value; value.GridControl = this; }
        }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (List is IBindingList list) list.ListChanged += (s, e) => RefreshDataSource();
                RefreshDataSource();
            }
        }

        /// <summary>The rows of the data source: a DataTable's DataRowViews or the list's items.</summary>
        internal IList List { get { return dataSource is IListSource source ? source.GetList() : dataSource as IList; } }

        public void RefreshDataSource()
        {
            mainView?.LayoutChanged();
        }

        public void ForceInitialize() { RefreshDataSource(); }

        internal void Rebuild(GridView view)
        {
            if (IsCurrentCellInEditMode) EndEdit();
            RowCount = 0;
            Columns.Clear();
            foreach (var column in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                // Only the field type picks the cell editor in this stub. ColumnEdit, MinWidth,
                // MaxWidth, AppearanceCell and SummaryItem are not used here, while DevExpress
                // applies them.
                DataGridViewColumn shown = view.FieldType(column) == typeof(bool)
                    ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                shown.HeaderText = column.Caption;
                shown.Width = Math.Max(column.Width, 20);
                shown.FillWeight = shown.Width; // ColumnAutoWidth keeps the widths' proportions
                shown.ReadOnly = !(view.OptionsBehavior.Editable && column.OptionsColumn.AllowEdit);
                shown.ToolTipText = column.ToolTip;
                shown.Tag = column;
                Columns.Add(shown);
            }
            AutoSizeColumnsMode = view.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (Columns.Count > 0) RowCount = view.RowCount;
            Invalidate();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn { public bool AllowEdit { get; set; } = true; }

    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string DisplayFormat { get; set; }
    }

    public class GridColumn : Component
    {
        internal GridView View;
        private int visibleIndex = -1;
        private string caption;
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get { return caption ?? FieldName; } set { caption = value; Changed(); } }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public string ToolTip { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public GridSummaryItem SummaryItem { get; } = new GridSummaryItem();

        /// <summary>-1 hides the column; a visible one is shown in VisibleIndex order.</summary>
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; Changed(); } }
        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set { if (value != Visible) VisibleIndex = value ? View?.Columns.Count(c => c.Visible) ?? 0 : -1; }
        }
        private void Changed() { View?.LayoutChanged(); }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }
        public int Count { get { return columns.Count; } }
        public GridColumn this[int index] { get { return columns[index]; } }
        /// <summary>The column of that field, or null.</summary>
        public GridColumn this[string fieldName] { get { return columns.FirstOrDefault(c => c.FieldName == fieldName); } }
        public GridColumn Add() { var column = new GridColumn(); Add(column); return column; }
        public void Add(GridColumn column) { column.View = view; columns.Add(column); view.LayoutChanged(); }
        public void AddRange(GridColumn[] range) { foreach (var column in range) Add(column); }
        public void Clear() { columns.Clear(); view.LayoutChanged(); }
        public IEnumerator<GridColumn> GetEnumerator() { return columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return columns.GetEnumerator(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int row, object value, bool isGetData)
        { Column = column; ListSourceRowIndex = row; Value = value; IsGetData = isGetData; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public bool IsGetData { get; }
        public bool IsSetData { get { return !IsGetData; } }
        public object Value { get; set; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Top, Bottom }

    public class GridOptionsView
    {
        /// <summary>
        /// ShowFooter is only stored; this stub draws no footer or summaries, while DevExpress
        /// shows a footer when it is true.
        /// </summary>
        public bool ShowFooter { get; set; }
        public bool ColumnAutoWidth { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class GridOptionsBehavior { public bool Editable { get; set; } = true; }

    public class PopupMenuShowingEventArgs : EventArgs { }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>Reads and writes the rows of its GridControl's data source. With NewItemRowPosition.Bottom the
    /// empty new-item row is counted in RowCount and GetRow gives null for it.</summary>
    public class GridView : Component, ISupportInitialize
    {
        internal int focusedRowHandle;
        private bool updating;

        public GridView() { Columns = new GridColumnCollection(this); }
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public GridColumnCollection Columns { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public object DataSource { get { return GridControl?.DataSource; } }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        private IList List { get { return GridControl?.List; } }
        private int DataRowCount { get { return List?.Count ?? 0; } }
        /// <summary>
        /// Only Bottom adds the new-item row here; Top is ignored, although DevExpress shows a
        /// new-item row at the top as well.
        /// </summary>
        public int RowCount { get { return DataRowCount + (OptionsView.NewItemRowPosition == NewItemRowPosition.Bottom ? 1 : 0); } }

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                focusedRowHandle = value;
                var grid = GridControl;
                if (grid != null && value >= 0 && value < grid.RowCount && grid.ColumnCount > 0)
                    grid.CurrentCell = grid.Rows[value].Cells[0];
            }
        }

        internal void LayoutChanged()
        {
            if (!updating) GridControl?.Rebuild(this);
        }

        internal void RaisePopupMenuShowing() { PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs()); }

        private PropertyDescriptorCollection Fields
        {
            get { return List is ITypedList typed ? typed.GetItemProperties(null) : null; }
        }

        private Type ItemType(object list)
        {
            var generic = list?.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>));
            return generic?.GetGenericArguments()[0];
        }

        private PropertyDescriptorCollection FieldsOf(object list)
        {
            if (list == null || list is BindingSource) return Fields ?? FieldsOf(List);
            if (list is IListSource source) return FieldsOf(source.GetList());
            if (list is ITypedList typed) return typed.GetItemProperties(null);
            var type = ItemType(list);
            return type == null ? PropertyDescriptorCollection.Empty : TypeDescriptor.GetProperties(type);
        }

        private PropertyDescriptor Field(string name)
        {
            var fields = FieldsOf(null);
            return name == null || fields == null ? null : fields.Find(name, false);
        }

        internal Type FieldType(GridColumn column)
        {
            if (IsUnbound(column)) return column.UnboundType == UnboundColumnType.Boolean ? typeof(bool) : typeof(object);
            return Field(column.FieldName)?.PropertyType;
        }

        private bool IsUnbound(GridColumn column)
        {
            return column.UnboundType != UnboundColumnType.Bound && Field(column.FieldName) == null;
        }

        /// <summary>One visible column per field of the list's items, in declaration order.</summary>
        public void PopulateColumns(object list)
        {
            updating = true;
            Columns.Clear();
            int index = 0;
            foreach (PropertyDescriptor field in FieldsOf(list))
                Columns.Add(new GridColumn { FieldName = field.Name, Name = "col" + field.Name, VisibleIndex = index++ });
            updating = false;
            LayoutChanged();
        }

        public void PopulateColumns() { PopulateColumns(null); }

        public object GetRow(int rowHandle)
        {
            // Row handles are plain list indexes in this stub, since it has no sorting, grouping
            // or filtering of its own; in DevExpress, handles follow the view's order.
            return rowHandle >= 0 && rowHandle < DataRowCount ? List[rowHandle] : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            var row = GetRow(rowHandle);
            if (row == null || column == null) return null;
            if (IsUnbound(column))
            {
                var args = new CustomColumnDataEventArgs(column, rowHandle, null, true);
                CustomUnboundColumnData?.Invoke(this, args);
                return args.Value;
            }
            return Field(column.FieldName)?.GetValue(row);
        }

        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, Columns[fieldName]); }

        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var row = GetRow(rowHandle);
            // Writing into the new-item row, for which GetRow gives null, does nothing in this
            // stub; DevExpress adds a new row to the data source.
            if (row == null || column == null) return;
            if (IsUnbound(column))
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, rowHandle, value, false));
            else
            {
                var field = Field(column.FieldName);
                var type = Nullable.GetUnderlyingType(field.PropertyType) ?? field.PropertyType;
                field.SetValue(row, value == null || value is DBNull ? null : type == typeof(object) ? value : Convert.ChangeType(value, type));
            }
            GridControl?.InvalidateRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns[fieldName], value); }

        /// <summary>Removes the focused data row from the data source.</summary>
        public void DeleteSelectedRows()
        {
            // Only the focused row is removed in this stub, even when several rows are selected;
            // DevExpress deletes every selected row.
            if (GetRow(FocusedRowHandle) is DataRowView view) view.Delete();
            else if (GetRow(FocusedRowHandle) != null) List.RemoveAt(FocusedRowHandle);
            LayoutChanged();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
