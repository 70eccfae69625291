/*
 * A GridCheckMarksSelection that passes its constructor arguments through unchanged and, once
 * attached to a grid view, moves its check-mark column to the leftmost position.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using PelraTo.Application.WindowsForm.Code;

namespace PelraTo.Application.WindowsForm.FormBusiness
{
    public class GridChecMarks : GridCheckMarksSelection
    {
        public GridChecMarks(GridView view, HorzAlignment GlyphAlignment, string fieldName, string caption)
            : base(view,GlyphAlignment,fieldName, caption)
        {
        }

        protected override void Attach(GridView gridView)
        {
            base.Attach(gridView);
          
            // Runs after base.Attach, so it acts on the column as the base class leaves it.
            _column.VisibleIndex = 0;
        }

    }
}
