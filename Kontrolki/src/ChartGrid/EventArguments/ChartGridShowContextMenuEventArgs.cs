using System.ComponentModel;

namespace Kontrolki.ChartGrid.EventArguments
{
    /// <summary>
    /// The cell under a right click, before the context menu opens; Cancel keeps it closed.
    /// </summary>
    public class ChartGridShowContextMenuEventArgs : CancelEventArgs
    {
        public ChartGridShowContextMenuEventArgs(int rowIndex, int columnIndex)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public int RowIndex { get; private set; }
        public int ColumnIndex { get; private set; }
    }
}
