using System;

namespace Kontrolki.ZALTARENGrid.ArgumentyZdarzen
{
    /// <summary>
    /// Row change notice: the grid row handle and the bound item (the binding source's current
    /// one); a handler sets Cancel to refuse the change.
    /// </summary>
    public class NotifyRowChangedEventArgs : EventArgs
    {
        private int _rowHandle = -1;
        private object _currentRow;

        public NotifyRowChangedEventArgs(int rowHandle, object currentRow)
        {
            _rowHandle = rowHandle;
            _currentRow = currentRow;
        }

        public NotifyRowChangedEventArgs()
        {
        }

        public int RowHandle { get { return _rowHandle; } }
        public object CurrentRow { get { return _currentRow; } }
        public bool Cancel { get; set; }
    }
}
