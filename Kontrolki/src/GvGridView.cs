/*
 * A grid view whose auto-filter row matches text by a leading wildcard. Each value set into the
 * filter row can get a "%" prefix, and the "%" is stripped again when the value is read back.
 * Listeners are told before and after each set, and column headers are centred as columns are
 * added.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using Kontrolki.ZALTARENGrid.ArgumentyZdarzen;

namespace Kontrolki
{
    [System.Drawing.ToolboxBitmapAttribute(typeof(System.Windows.Forms.DataGridView))]
    public class GvGridView : GridView
    {

        private System.EventHandler m_bBeforeSetFilterRowValue;
        public event System.EventHandler BeforeSetFilterRowValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
              m_bBeforeSetFilterRowValue = (System.EventHandler)System.Delegate.Combine(m_bBeforeSetFilterRowValue, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
              m_bBeforeSetFilterRowValue = (System.EventHandler)System.Delegate.Remove(m_bBeforeSetFilterRowValue, value);
            }
        }
        private System.EventHandler m_bAfterSetFilterRowValue;
        public event System.EventHandler AfterSetFilterRowValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
              m_bAfterSetFilterRowValue = (System.EventHandler)System.Delegate.Combine(m_bAfterSetFilterRowValue, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
              m_bAfterSetFilterRowValue = (System.EventHandler)System.Delegate.Remove(m_bAfterSetFilterRowValue, value);
            }
        }


        /// <summary>
        /// Zmiana sposobu filtrowania.
        /// </summary>
        protected override void SetFilterRowValue(DevExpress.XtraGrid.Columns.GridColumn column, object _value)
        {
            // The try/finally raises AfterSetFilterRowValue even when a Before handler or the base
            // call throws.
            try
            {
                if (this.m_bBeforeSetFilterRowValue != null)
                {
                    m_bBeforeSetFilterRowValue(this, System.EventArgs.Empty);
                }
                // A prefix is added only for a value that is non-null and not DBNull, on a
                // non-Boolean column whose condition is not Equals, with text that is non-empty
                // and does not already start with "%". So "abc" becomes "%abc", while "%abc" stays
                // unchanged and prefixes never stack.
                if ((((_value != System.DBNull.Value) && (_value != null)) &&
                    (column.OptionsFilter.AutoFilterCondition !=
                    DevExpress.XtraGrid.Columns.AutoFilterCondition.Equals)) &&
                    (column.ColumnType.ToString() != "System.Boolean") &&
                    (((_value.ToString().Length > 0) && (_value.ToString()[0] != '%'))))
                {
                    _value = "%" + _value;
                }
                base.SetFilterRowValue(column, _value);
            }
            finally
            {
                if (m_bAfterSetFilterRowValue != null)
                {
                    m_bAfterSetFilterRowValue(this, System.EventArgs.Empty);
                }
            }
        }

        protected override object GetFilterRowValue(DevExpress.XtraGrid.Columns.GridColumn column)
        {
            object value = base.GetFilterRowValue(column);

            // Every "%" is removed, not just the leading one. For example, a stored "%50%" reads
            // back as "50".
            if ((column.OptionsFilter.AutoFilterCondition !=
                    DevExpress.XtraGrid.Columns.AutoFilterCondition.Equals) && value is string)
            {
                value = value.ToString().Replace("%", "");
            }

            return value;
        }

        protected override void OnColumnAdded(DevExpress.XtraGrid.Columns.GridColumn column)
        {
            base.OnColumnAdded(column);
            // UseTextOptions must be true for the centred HAlignment on the next line to take
            // effect.
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment =
                DevExpress.Utils.HorzAlignment.Center;
        }
    }
}
