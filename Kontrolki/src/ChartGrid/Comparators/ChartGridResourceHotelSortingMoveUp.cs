/*
 * Orders chart grid resources by ResourceName using its own CompareTo, so sorting with it gives
 * ascending name order.
 */
using System;
using System.Collections.Generic;
using Kontrolki.ChartGrid.Components;

namespace Kontrolki.ChartGrid.Comparators
{
    public class ChartGridResourceHotelSortingMoveUp : IComparer<ChartGridResource>
    {
        #region IComparer Members

        public int Compare(ChartGridResource x, ChartGridResource y)
        {
            // Throws a NullReferenceException when x or y is null.
            return x.ResourceName.CompareTo(y.ResourceName);
        }

        #endregion
    }
}
