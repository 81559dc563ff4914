using System;
using System.Collections.Generic;
using Kontrolki.ChartGrid.Components;
using DevExpress.XtraScheduler;

namespace Kontrolki.ChartGrid.Comparators
{
	/// <summary>
	/// Metoda sortujaca od gory
	/// </summary>
	public class ChartGridResourceHotelSortingMoveDown : IComparer<ChartGridResource>
	{
		#region Methods

		/// <summary>
		/// Metoda przeciazajaca
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public int Compare(ChartGridResource x, ChartGridResource y)
		{
			// Only the sign of the comparison is kept, and it is inverted, giving a descending
			// name order. For "101" and "102" CompareTo is negative, so 1 is returned and "102"
			// sorts first.
			int ret = x.ResourceName.CompareTo(y.ResourceName);
			return (ret == 0) ? 0 : (ret > 0) ? -1 : 1;
		}

		#endregion Methods
	}
}
