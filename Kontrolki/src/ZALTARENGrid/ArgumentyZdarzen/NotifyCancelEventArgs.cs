/*
 * Cancelable event data with three uses: cancel an edit with or without a return to the previous
 * cell, or name a row handle. The row-handle constructor leaves Cancel false, and RowHandle stays
 * 0 for the other two.
 */
using System.ComponentModel;

namespace Kontrolki.ZALTARENGrid.ArgumentyZdarzen
{
    public class NotifyCancelEventArgs:CancelEventArgs
    {
        private bool powrotDoPoprzedniejKomorki;

        public NotifyCancelEventArgs(bool cancelCurrentEdit, bool wrocDoPoprzedniejKomorki)
            :base(cancelCurrentEdit)
        {
            this.powrotDoPoprzedniejKomorki = wrocDoPoprzedniejKomorki;
        }

        public NotifyCancelEventArgs(bool cancelCurrentEdit)
            :base(cancelCurrentEdit)
        { this.powrotDoPoprzedniejKomorki = false; }

        public NotifyCancelEventArgs(int rowHandle) { RowHandle = rowHandle; }

        public int RowHandle { get; private set; }

        public bool WrocDoPoprzedniejKomorki { get { return powrotDoPoprzedniejKomorki; } set { powrotDoPoprzedniejKomorki = value; } }
    }
}
