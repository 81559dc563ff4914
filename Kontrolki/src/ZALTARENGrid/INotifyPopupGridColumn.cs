/*
 * Popup column hooks: a cancelable open, and a close that reports the field, the new value and the
 * old value.
 */
using System.ComponentModel;

namespace Kontrolki.ZALTARENGrid
{
    public interface INotifyPopupGridColumn
    {
        void NotifyPopUpOpen(CancelEventArgs arg);

        void NotifyPopUpClosed(string fieldName, object newValue, object oldValue);
    }
}
