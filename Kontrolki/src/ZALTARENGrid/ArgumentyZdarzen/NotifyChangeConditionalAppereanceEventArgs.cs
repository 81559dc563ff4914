/*
 * Mutable event arguments for one grid row. The constructor stores the row handle, Change starts
 * false and both colours start as the default Color value. A handler can read or overwrite every
 * property.
 */
using System;
using System.Drawing;

namespace Kontrolki.ZALTARENGrid.ArgumentyZdarzen
{
    public class NotifyChangeConditionalAppereanceEventArgs : EventArgs
    {
        /// <summary>
        /// Stays false unless a handler sets Change.
        /// </summary>
        private bool _changeAppeareance = false;
        private Color _backColor;
        private Color _backColor2;
        private int _rowHandle;

        public int RowHandle
        {
            get { return _rowHandle; }
            set { _rowHandle = value; }
        }

        public bool Change
        {
            get { return _changeAppeareance; }
            set { _changeAppeareance = value; }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        public Color BackColor2
        {
            get { return _backColor2; }
            set { _backColor2 = value; }
        }

        public NotifyChangeConditionalAppereanceEventArgs(int rowHandle)
        {
            _rowHandle = rowHandle;
        }
    }
}
