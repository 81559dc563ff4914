/*
 * Orders grid columns by ascending VisibleIndex, for example 0, 2, 5; a column at -1 sorts before
 * all of them.
 */
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;

namespace Kontrolki.ZALTARENGrid.Komparatory
{
    /// <summary>
    /// Komparator kolumn na gridzie, porównujący kolumny po ich indeksie
    /// </summary>
    public class GridColumnComparer : IComparer<GridColumn>
    {
        #region IComparer<GridColumn> Members

        /// <summary>
        /// Equal indices give 0, and List.Sort is unstable, so tied columns may end up in any
        /// order.
        /// </summary>
        public int Compare(GridColumn x, GridColumn y)
        {
            if (x.VisibleIndex == y.VisibleIndex)
                return 0;

            if (x.VisibleIndex <= y.VisibleIndex)
                return -1;

            return 1;
        }

        #endregion
    }
}
