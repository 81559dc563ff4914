using System;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Kontrolki
{
    /// <summary>
    /// GridView whose auto-filter row hides the '%' wildcard from the user while still filtering by
    /// it.
    /// </summary>
    public class GridViewLista : GridView
    {
        /// <summary>
        /// Pobieranie danych z filtra i usunięcie pierwszych znaków % ( zmiana zachowania w wersji dev v7.3)
        /// </summary>
        protected override object GetFilterRowValue(GridColumn column)
        {
            object value = base.GetFilterRowValue(column);
            // Removes every '%', not only the leading one, for all conditions other than Equals.
            if (column.OptionsFilter.AutoFilterCondition != AutoFilterCondition.Equals
                && value is string)
            {
                value = Convert.ToString(value).Replace("%", "");
            };
            return value;
        }

        /// <summary>
        /// Ustawienie danych w filtrze i po dostawienie na początku znaków % ( zmiana zachowania w wersji dev v7.3)
        /// </summary>
        protected override void SetFilterRowValue(GridColumn column, object _value)
        {
            // Prefixes '%' to non-empty, non-Boolean values unless they already start with one.
            // For example, "abc" becomes "%abc". Null, DBNull, empty values and Equals columns
            // pass through unchanged.
            if (_value != DBNull.Value
                && _value != null
                && _value.GetType() != typeof(Boolean)
                && column.OptionsFilter.AutoFilterCondition != AutoFilterCondition.Equals
                && (_value.ToString().Length > 0 && _value.ToString()[0] != '%'))
            {
                _value = "%" + _value;
            }
            base.SetFilterRowValue(column, _value);
        }
    }
}
