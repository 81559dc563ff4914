/*
 * Orders chart grid resources by SortOrder, lowest first, and compares ResourceName only when two
 * resources share the same SortOrder.
 */
using System;
using System.Collections.Generic;
using Kontrolki.ChartGrid.Components;

namespace Kontrolki.ChartGrid.Comparators
{
    public class ChartGridResourceSpaSortingMoveUp : IComparer<ChartGridResource>
    {

        public int Compare(ChartGridResource x, ChartGridResource y)
        {
            int charCompareResult = x.ResourceName.CompareTo(y.ResourceName);
            // Reduces the SortOrder comparison to -1, 0 or 1. For example, 3 against 7 gives -1,
            // so x sorts first whatever the names are.
            int eventCompareResult = x.SortOrder == y.SortOrder ? 0 : -1;
            if (eventCompareResult == -1)
                eventCompareResult = x.SortOrder > y.SortOrder ? 1 : -1;
            
            if (eventCompareResult > 0)
                return 1;
            else if (eventCompareResult < 0)
                return -1;
            else
                return charCompareResult;
        }
    }
}
