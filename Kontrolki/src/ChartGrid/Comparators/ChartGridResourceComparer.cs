using System.Collections.Generic;
using Kontrolki.ChartGrid.Components;

namespace PivotGridCustomPainting.Comparators
{
    /// <summary>
    /// Orders selected cells of one resource by column, then row, so that runs of neighbouring
    /// columns follow each other.
    /// </summary>
    public class ChartGridResourceComparer : IComparer<ChartGridResource>
    {
        public int Compare(ChartGridResource x, ChartGridResource y)
        {
            int c = x.Location.X.CompareTo(y.Location.X);
            return c != 0 ? c : x.Location.Y.CompareTo(y.Location.Y);
        }
    }
}
