/*
 * Compares menu items by SortOrder alone for an ascending sort: 3 against 5 gives -1, 5 against 3
 * gives 1, and equal orders give 0.
 */
using System.Collections.Generic;
using Kontrolki.ChartGrid.Components;

namespace Kontrolki.ChartGrid.Comparators
{
    public class ChartGridMenuItemComparer : IComparer<ChartGridMenuItem>
    {
        public int Compare(ChartGridMenuItem x, ChartGridMenuItem y)
        {
            if (x.SortOrder == y.SortOrder)
            {
                return 0;
            }
            if (x.SortOrder > y.SortOrder)
            {
                return 1;
            }

            return -1;
        }
    }
}
