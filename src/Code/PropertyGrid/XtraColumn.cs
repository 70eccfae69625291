using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace PelraTo.Application.WindowsForm.Code.PropertyGrid
{
    /// <summary>
    /// Layout of one grid column: the lists fill ColumnsCollection with these and the base forms
    /// apply them to the grid's columns of the same name.
    /// </summary>
    public class XtraColumn
    {
        public string ColumnName { get; set; }
        public string ColumnCaption { get; set; }
        public bool ColumnVisible { get; set; }
        public bool AllowEdit { get; set; }
        public int ColumnPosition { get; set; }
        public int ColumnWith { get; set; }
        public HorzAlignment Alignment { get; set; }
        public UnboundColumnType ColumnType { get; set; }
        public RepositoryItem RepositoryControl { get; set; }
        public string ToolTip { get; set; }
        public string DisplayFormat { get; set; }
        public bool IsSummnary { get; set; }
        public SummaryItemType SummaryType { get; set; }
    }
}
