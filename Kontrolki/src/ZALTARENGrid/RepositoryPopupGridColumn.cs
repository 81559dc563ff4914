/*
 * A grid column with a popup editor that checks its cells and answers the grid's popup notices.
 * IsValid first passes a missing view and negative handles. When EnforceValidation is on, it then
 * requires the value to be in the lookup repository's list, and finally lets ValidatingCell
 * subscribers cancel. OpenEditor focuses the column and opens the popup. NotifyPopUpOpen refuses
 * to open on non-editable or read-only columns, and NotifyPopUpClosed writes a changed value into
 * the focused row.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Kontrolki.ZALTARENGrid.ArgumentyZdarzen;

namespace Kontrolki.ZALTARENGrid
{
    /// <summary>
    /// Kolumna wyboru z listy (edytor popup). Komórka jest poprawna, gdy wartość jest jedną z
    /// wartości listy repozytorium (pusta tylko, gdy repozytorium pozwala na null) i żaden
    /// subskrybent ValidatingCell jej nie odrzuci. Ujemne uchwyty (wiersz filtra, grupy, nowy
    /// wiersz) pomija, jak NotifyGrid przy zmianie wiersza.
    /// </summary>
    public class RepositoryPopupGridColumn : GridColumn, INotifyGridColumn, INotifyPopupGridColumn
    {
        /// <summary>
        /// When false, the list check is skipped and only ValidatingCell subscribers decide.
        /// </summary>
        private bool _enforceValidation = true;

        public event EventHandler<NotifyCancelEventArgs> ValidatingCell;

        public bool EnforceValidation
        {
            get { return _enforceValidation; }
            set { _enforceValidation = value; }
        }

        public bool IsValid(int rowHandle)
        {
            if (View == null || rowHandle < 0)
                return true;

            // The list check runs before the event, so a value missing from the list returns false
            // without raising ValidatingCell.
            if (_enforceValidation && !CzyWartoscZListy(View.GetRowCellValue(rowHandle, this)))
                return false;

            NotifyCancelEventArgs e = new NotifyCancelEventArgs(rowHandle);
            if (ValidatingCell != null)
                ValidatingCell(this, e);
            // All subscribers share one args object, so the result is whatever Cancel holds after
            // the last of them has run.
            return !e.Cancel;
        }

        public void OpenEditor()
        {
            if (View == null)
                return;

            View.FocusedColumn = this;
            // ShowEditor creates the in-place editor. The cast keeps non-popup editors from being
            // opened, and an already open popup is not shown again.
            View.ShowEditor();
            PopupBaseEdit edytor = View.ActiveEditor as PopupBaseEdit;
            if (edytor != null && !edytor.IsPopupOpen)
                edytor.ShowPopup();
        }

        public object GetValue()
        {
            return View == null ? null : View.GetRowCellValue(View.FocusedRowHandle, this);
        }

        public void NotifyPopUpOpen(CancelEventArgs arg)
        {
            // Setting Cancel stops the popup from opening on a column the user may not edit.
            arg.Cancel = !OptionsColumn.AllowEdit || OptionsColumn.ReadOnly;
        }

        public void NotifyPopUpClosed(string fieldName, object newValue, object oldValue)
        {
            // Reselecting the same value writes nothing; otherwise the value goes into the focused
            // row under the field name the editor reports.
            if (View != null && !Equals(newValue, oldValue))
                View.SetRowCellValue(View.FocusedRowHandle, fieldName, newValue);
        }

        private bool CzyWartoscZListy(object wartosc)
        {
            RepositoryItemLookUpEditBase repozytorium = ColumnEdit as RepositoryItemLookUpEditBase;
            // Null and DBNull pass only when there is no lookup repository or it sets
            // AllowNullInput to True; DefaultBoolean.Default counts as not allowed.
            if (wartosc == null || wartosc == DBNull.Value)
                return repozytorium == null || repozytorium.AllowNullInput == DefaultBoolean.True;
            // Without a repository, data source or value member there is nothing to compare
            // against, so any non-empty value passes.
            if (repozytorium == null || repozytorium.DataSource == null || string.IsNullOrEmpty(repozytorium.ValueMember))
                return true;

            IList lista = ListBindingHelper.GetList(repozytorium.DataSource) as IList;
            // ListBindingHelper resolves the data source to its list. The value member is found
            // ignoring case, and a source that is not an IList or has no such property lets the
            // value pass.
            PropertyDescriptor pole = lista == null ? null : ListBindingHelper.GetListItemProperties(lista).Find(repozytorium.ValueMember, true);
            if (pole == null)
                return true;
            foreach (object element in lista)
                if (Equals(pole.GetValue(element), wartosc) || Convert.ToString(pole.GetValue(element)) == Convert.ToString(wartosc))
                    return true;
            return false;
        }
    }
}
