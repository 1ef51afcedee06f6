// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Base cell drawing), written for this project from its
// callers; not the vendor's code. GridView.CustomDrawCell is raised from the DataGridView's CellPainting.
using System;
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A cell about to be drawn: a handler that draws it sets Handled.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, Rectangle bounds, Graphics graphics)
        { RowHandle = rowHandle; Column = column; CellValue = cellValue; Bounds = bounds; Graphics = graphics; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public Rectangle Bounds { get; }
        public Graphics Graphics { get; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}
