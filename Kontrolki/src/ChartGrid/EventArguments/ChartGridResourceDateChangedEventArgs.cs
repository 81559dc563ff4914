using System;
using System.Collections.Generic;
using Kontrolki.ChartGrid.Components;
using Kontrolki.ChartGrid.Enums;
using DevExpress.XtraPivotGrid;

namespace Kontrolki.ChartGrid.EventArguments
{
	/// <summary>
	/// Klasa z danymi potrzebnymi dla zdarzenia "Zmiana dat"
	/// </summary>
	public class ChartGridResourceDateChangedEventArgs : EventArgs
	{
		private bool _cancel = false;
		private readonly ChartGridEditingMode _chartGridEditingMode;
		private readonly ChartGridResource _editingResource;
		private readonly List<ChartGridResource> _groupItems;
		private readonly DateTime _newBeginDate;
		private readonly DateTime _newEndDate;
		private readonly int _newResourceId;
		private readonly bool _isHotelReservation;
		private readonly PivotGridHitInfo _beginMouseLocation;
		private readonly PivotGridHitInfo _lastMouseLocation;

		/// <summary>
		/// Tworzy klase zawierajaca dane potrzebne dla zdarzenia edytowania z parametrami reorganizacji przesuwania bwlk w gore lub w dol
		/// </summary>
		/// <param name="chartGridEditingMode"></param>
		/// <param name="editingResource"></param>
		/// <param name="newResourceId"></param>
		/// <param name="newBeginDate"></param>
		/// <param name="newEndDate"></param>
		/// <param name="isHotelReservation"></param>
		/// <param name="groupItems"></param>
		/// <param name="beginMouseLocation"></param>
		/// <param name="lastMouseLocation"></param>
		public ChartGridResourceDateChangedEventArgs(ChartGridEditingMode chartGridEditingMode, ChartGridResource editingResource, int newResourceId, DateTime newBeginDate, DateTime newEndDate, bool isHotelReservation, List<ChartGridResource> groupItems,PivotGridHitInfo beginMouseLocation, PivotGridHitInfo lastMouseLocation)
		{
			_chartGridEditingMode = chartGridEditingMode;
			_editingResource = editingResource;
			_isHotelReservation = isHotelReservation;
			_newResourceId = newResourceId;
			_newBeginDate = newBeginDate;
			_newEndDate = newEndDate;
			_beginMouseLocation = beginMouseLocation;
			_lastMouseLocation = lastMouseLocation;

			// A null group list becomes an empty one, so GroupItems is never null and the Count
			// test below needs no null check.
			_groupItems = groupItems ?? new List<ChartGridResource>();

			// Without a target cell under the mouse, the mode stays exactly as passed in, with no
			// up/down refinement.
			if (_lastMouseLocation.CellInfo == null)
				return;

			// Only a Moving edit of a non-empty group that changed row is refined. This expects
			// the begin location to carry a cell as well. A start row greater than the end row
			// means the drag went towards the top, e.g. row 5 to row 2 gives MovingUp, and row 2
			// to row 5 gives MovingDown.
			if (_chartGridEditingMode == ChartGridEditingMode.Moving &&
					GroupItems.Count != 0 && _beginMouseLocation.CellInfo.RowIndex != _lastMouseLocation.CellInfo.RowIndex)
				_chartGridEditingMode = _beginMouseLocation.CellInfo.RowIndex > _lastMouseLocation.CellInfo.RowIndex ?
					ChartGridEditingMode.MovingUp : ChartGridEditingMode.MovingDown;
			else
				_chartGridEditingMode = chartGridEditingMode;
		}

		/// <summary>
		/// Sprawdza czy wystapily jakies zmiany w datach
		/// </summary>
		/// <returns></returns>
		public Boolean HasDateChanges()
		{
			// Expects a non-null editing resource. HasChanges below checks that before calling
			// this.
			return (NewBeginDate != _editingResource.BookedFrom || NewEndDate != _editingResource.BookedTo);
		}

		/// <summary>
		/// Sprawdza czy wystapily jakies zmiany w defaultowo podanym edytowanym elememncie 
		/// </summary>
		/// <returns></returns>
		public Boolean HasChanges()
		{
			// With no edited element there is nothing to compare against, so this reports no
			// changes.
			if (_editingResource == null)
				return false;

			// A change of row (resource) alone counts as a change even when both dates stay the
			// same.
			return (NewResourceId != _editingResource.ResourceId || HasDateChanges());
		}

		/// <summary>
		/// Pobiera elementy tworzace grupe, w tym element domyslnie edytowany
		/// </summary>
		public  List<ChartGridResource> GroupItems
		{
			get { return _groupItems; }
		}

		/// <summary>
		/// Pobiera identyfikator rezerwacji
		/// </summary>
		public Int64 ReservationId
		{
			get
			{
				// 0 is returned when there is no edited element.
				if (_editingResource == null)
					return 0;

				return _editingResource.ReservationId;
			}
		}

		/// <summary>
		/// Pobiera informacje czy element edytowany jest do obsługi hotelowej (zakwaterowania)
		/// </summary>
		public bool IsHotelReservation
		{
			get { return _isHotelReservation; }
		}

		/// <summary>
		/// Pobiera lub ustawia identyfikator nowej liniii zasobu (pokoju) obsługujacego zasób
		/// </summary>
		public int NewResourceId
		{
			get { return _newResourceId; }
		}

		/// <summary>
		/// Pobiera lub ustawia date przyjazdu/wjazdu dla zasobu (zakwaterowania)
		/// </summary>
		public DateTime NewBeginDate
		{
			get { return _newBeginDate; }
		}

		/// <summary>
		/// Pobiera lub ustawia date odjazdu/wyjazdu dla zasobu (zakwaterowania)
		/// </summary>
		public DateTime NewEndDate
		{
			get { return _newEndDate; }
		}

		/// <summary>
		/// Pobiera informacje o edytowanym elemencie
		/// </summary>
		public ChartGridResource EditingResource
		{
			get { return _editingResource; }
		}

		/// <summary>
		/// Pobiera tryb w jakim zachodziły zmiany w Zasobach
		/// </summary> 
		public ChartGridEditingMode EditingMode
		{
			get { return _chartGridEditingMode; }
		}

		///<summary>
		///Pobiera lub ustawia informację o tym czy wycofać zmianę...
		///</summary> 
		public bool Cancel
		{
			// Starts false. Handlers set it to true to ask for the edit to be rolled back.
			get { return _cancel; }
			set { _cancel = value; }
		}
	}
}
