/*
 * Grid view that puts a percent sign in front of auto-filter-row values on columns whose filter
 * condition is not Equals.
 */
using System;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;

namespace Kontrolki
{
    public class GridViewLike : GridView
    {
        public GridViewLike() : this(null)
        {
        }

        public GridViewLike(GridControl grid) : base(grid)
        {
        }

        protected override string ViewName
        {
            get 
            {
                const string INIT_GRID_VIEW_NAME = "GridViewLike";
                return INIT_GRID_VIEW_NAME;
            }
        }

        /// <summary>
        /// Only non-empty, non-bool values not already starting with % are changed: on a non-Equals
        /// column, abc becomes %abc and the number 5 becomes the string %5.
        /// </summary>
        protected override void SetFilterRowValue(GridColumn column, object _value)
        {
			if (_value != System.DBNull.Value && _value != null && _value.GetType() != typeof(bool))
			{
                if (column.OptionsFilter.AutoFilterCondition != AutoFilterCondition.Equals
                    && _value.ToString().Length > 0
                    && _value.ToString()[0] != '%') {
                    _value = "%" + _value.ToString();
                }
            }
			base.SetFilterRowValue(column, _value);
        }
    }
}
