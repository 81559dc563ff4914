/*
 * A WinForms MenuItem that also stores a sort order and an only-for-reservation flag for callers;
 * nothing here reads them.
 */
using System;
using System.Windows.Forms;

namespace Kontrolki.ChartGrid.Components
{
	public class ChartGridMenuItem: MenuItem
	{
		#region Fields

		private int _sortOrder;
		private bool _onlyForReservation;

		#endregion //Fields

		#region Constructors

		/// <summary>
		/// Leaves SortOrder at 0 and OnlyForReservation false.
		/// </summary>
		public ChartGridMenuItem(string caption, EventHandler clickHandler) : base(caption, clickHandler)
		{
		}

		public ChartGridMenuItem(string caption, EventHandler clickHandler, int sortOrder, bool onlyForReservation) : base(caption, clickHandler)
		{
			_sortOrder = sortOrder;
			_onlyForReservation = onlyForReservation;
		}

		#endregion //Constructors

		#region Properties

		public int SortOrder
		{
			get { return _sortOrder; }
			set { _sortOrder = value; }
		}

		public bool OnlyForReservation
		{
			get { return _onlyForReservation; }
			set { _onlyForReservation = value; }
		}

		#endregion //Properties
	}
}
