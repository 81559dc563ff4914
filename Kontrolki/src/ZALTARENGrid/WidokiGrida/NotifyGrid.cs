using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Kontrolki.ZALTARENGrid.ArgumentyZdarzen;

namespace Kontrolki.ZALTARENGrid.WidokiGrida
{

	/// <summary>
	/// Grid wywodzący się z Developer Express.
	/// </summary>
	public class NotifyGrid : GridView, INotifyGrid
	{
		// Zmienne prywatne wewnętrzne.
		NotifyGridController _gridController;
		private bool _isLoaded;
		private bool _blockEvents;
		private bool _allowDelete;
		private bool _firstFocusedColumn;
		private bool _ignoreHandlerGridControlEnter;

		// Zdarzenia.
		public event RowCellCustomDrawEventHandler NewCustomDrawCell;
		public event EventHandler<NotifyCancelEventArgs> NewRowNeeded;
		public event EventHandler<NotifyCancelEventArgs> DoubleRowClick;
		public event EventHandler<NotifyCellChangedEventArgs> ValidateCell;
		public event EventHandler<NotifyCellChangedEventArgs> NotifyCellValueChanged;
		public event EventHandler<NotifyChangeConditionalAppereanceEventArgs> ChangeConditionalAppeareance;
		public event EventHandler Load;
		public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
		public event EventHandler<NotifyCellChangedEventArgs> NotifyCellValueChanging;
		public event EventHandler Enter;
		/// <summary>
		/// Event wywolujacy sie po proobie pokazania edytora.
		/// Potrzebne przy edycja w komorce, by dostac sie do kontextowego menu.
		/// </summary>
		public event CancelEventHandler NotifyShowingEditor;


		/// <summary>
		/// Zwraca lub ustawia wartosc okreslajaca czy wyszedles z gridu.
		/// </summary>
		public bool IgnoreHandlerGridControlEnter
		{
			get { return _ignoreHandlerGridControlEnter; }
			set { _ignoreHandlerGridControlEnter = value; }
		}

		/// <summary>
		/// Zwraca aktualny edytor, wywołując przy okazji metodę ShowEditor
		/// </summary>
		PopupBaseEdit CurrentEditor
		{
			// Reading this property shows the editor as a side effect, so it should not be read
			// just to check state.
			get
			{
				ShowEditor();

				// Jeżeli dostęp do aktywnego elementu jest nieważny lub nie jest to popup to zwróć nula, inaczej zwróć element.
				bool zwroc = this.ActiveEditor == null || !(ActiveEditor is PopupBaseEdit);
				// Null is returned when there is no active editor or when it is not a popup
				// editor.
				return zwroc ? null : ActiveEditor as DevExpress.XtraEditors.PopupBaseEdit;
			}
		}

		#region Logika biznesowa:

		/// <summary>
		/// Konstruktor domyslny.
		/// </summary>
		public NotifyGrid()
			: base()
		{
			// Enter moves to the next column, the footer is hidden and the grid's own Tab handling
			// is off, because Tab is handled in the KeyUp handler.
			ConfigureNotifyGrid();
		}

		/// <summary>
		/// Metoda konfigurujaca OptionsView na zadane wartosci.
		/// </summary>
		protected virtual void ConfigureNotifyGrid()
		{
			OptionsNavigation.EnterMoveNextColumn = true;
			OptionsView.ShowFooter = false;
			OptionsNavigation.UseTabKey = false;
		}

		/// <summary>
		/// Metoda odpowiedzialna za dodanie nowego rodzica.
		/// </summary>
		/// <param name="relationName"></param>
		/// <param name="view"></param>
		public void AddDetailView(string relationName, BaseView view)
		{
			// Without a GridControl nothing is registered, and the view passed in is not touched.
			if (GridControl == null) return;
			view.GridControl = this.GridControl;
			// This view is registered under the level name "relation" and the detail view under
			// relationName, both as top-level nodes.
			GridLevelNode node = new GridLevelNode(GridControl.LevelTree, "relation", this);
			GridControl.LevelTree.Nodes.Add(node);
			node = new GridLevelNode(GridControl.LevelTree, relationName, view);
			GridControl.LevelTree.Nodes.Add(node);
		}

		/// <summary>
		/// Metoda odpowiedzialna za dodanie nowego menu itea do powiązanego kontrolera.
		/// </summary>
		/// <param name="caption"></param>
		/// <param name="handlerOnClick"></param>
		/// <returns></returns>
		public MenuItem AddMenuItem(string caption, EventHandler handlerOnClick)
		{
			if (GridControl == null) return null;

			// A context menu is created on first use and stays attached to the grid control.
			var contextMenu = GridControl.ContextMenu ?? (GridControl.ContextMenu = new ContextMenu());
			// Captions are unique: a duplicate returns null and adds nothing.
			return HasMenuItem(caption) == true ? null : contextMenu.MenuItems.Add(caption, handlerOnClick);
		}

		/// <summary>
		/// Metoda odpowiedzialna za dodanie kolumny.
		/// </summary>
		public void AddColumn(GridColumn column)
		{
			if (Columns.Contains(column) == false)
				Columns.Add(column);
		}

		/// <summary>
		/// Filtruje bieżący zestaw danych.
		/// </summary>
		/// <param name="fieldName">Nazwa pola kolumny.</param>
		/// <param name="expression">Wyrażenie filtra do zastosowania.</param>
		public void ApplyFilter(string fieldName, string expression)
		{
			GridColumn col = Columns[fieldName];
			if (col != null)
				col.FilterInfo = new ColumnFilterInfo(expression);
		}

		/// <summary>
		/// Chowa kontrolkę
		/// </summary>
		public void Hide()
		{
			if (GridControl != null)
				GridControl.Visible = false;
		}

		/// <summary>
		/// Otwiera edytor popupowy
		/// </summary>
		/// <param name="fieldName">Nazwa pola</param>
		public void OpenPopUpEditor(string fieldName)
		{
			// Szukaj kolumny.
			GridColumn column = Columns.ColumnByFieldName(fieldName);
			if (column == null) return;

			// Wystaw
			this.FocusedColumn = column;

			// The column is forced editable before the editor is shown, and this setting stays
			// after the popup closes.
			this.FocusedColumn.OptionsColumn.AllowEdit = true;
			this.FocusedColumn.OptionsColumn.ReadOnly = false;

			// Pokaz edytor
			this.ShowEditor();

			// Nie jest otwarty? Otwórz.
			if (CurrentEditor != null && CurrentEditor.IsPopupOpen ==false)
				CurrentEditor.ShowPopup();
		}

		/// <summary>
		/// Metoda odpowiedzialne za usunięcie powiązania z kolumną.
		/// </summary>
		/// <param name="column"></param>
		public void RemoveColumn(GridColumn column)
		{
			if (Columns.Contains(column))
				Columns.Remove(column);
		}

		/// <summary>
		/// Usuwa wszystkie wiązania z kolumnami.
		/// </summary>
		public void RemoveSortedColumns()
		{
			SortInfo.Clear();
		}

		/// <summary>
		/// Metoda odpowiedzialna za ustawianie aktywnej kolumny.
		/// </summary>
		/// <param name="colHandler"></param>
		public void SetColumnFocused(int colHandler)
		{
			// This sets the focused row handle, not a column.
			FocusedRowHandle = colHandler;
		}

		/// <summary>
		/// Metoda przypisująca do kolumn z grida funkcji grupowania tewm samym wszystkim kolumnom.
		/// </summary>
		/// <param name="groupInfos"></param>
		public void SetColumnGouping(GridColumnSortInfo[] groupInfos)
		{
			// All existing sort and group settings are replaced by the array given, which must not
			// be null.
			SortInfo.ClearAndAddRange(groupInfos, groupInfos.Length);
		}

		/// <summary>
		/// Metoda odpowiedzialna za setowanie wiersza
		/// </summary>
		/// <param name="rowHanadler"></param>
		public void SetRowFocused(int rowHanadler)
		{
			FocusedRowHandle = rowHanadler;
		}

		/// <summary>
		/// Metoda odpowiedzialna za uaktualnienie kolumny podsumowań.
		/// </summary>
		public void UpdateSummaryColumns()
		{
			UpdateSummary();
		}

		#endregion

		#region Właściwości statyczne:

		/// <summary>
		/// Właściwość wskazująca na możliwość wejścia w edytor w poszczególnej kolumnie.
		/// </summary>
		public bool AllowEdit
		{
			get { return ((ColumnViewOptionsBehavior)OptionsBehavior).Editable; }
			set { ((ColumnViewOptionsBehavior)OptionsBehavior).Editable = value; }
		}

		/// <summary>
		/// Wlasciwosc okreslajaca czy grid bedzie posiadal panel grupowania.
		/// </summary>
		public bool IsGrouped
		{
			get { return OptionsView.ShowGroupPanel; }
			set { OptionsView.ShowGroupPanel = value; }
		}

		/// <summary>
		/// Zwraca lub ustawia wartość zezwalającą na sortowanie poprzez kliknięcie lewym przyciskiem myszy w odpowiednie
		/// pole w gridzie.
		/// </summary>
		public bool AllowSort
		{
			get { return OptionsCustomization.AllowSort; }
			set { OptionsCustomization.AllowSort = value; }
		}

		/// <summary>
		/// Zwraca lub ustawia wartość zezwalającą na usunięcie wiersza.
		/// </summary>
		public bool AllowDelete
		{
			get { return _allowDelete; }
			set
			{
				_allowDelete = value;
			}
		}

		/// <summary>
		/// Okresla czy widoczny jest wiersz z ilością rekordów.
		/// </summary>
		public bool ShowFooter
		{
			get { return OptionsView.ShowFooter; }
			set { OptionsView.ShowFooter = value; }
		}

		/// <summary>
		/// Właściwosc określająca czy auto generowanie kolumn jest pozwolony.
		/// </summary>
		public bool AutoGenerateColumns
		{
			get { return ((ColumnViewOptionsBehavior)OptionsBehavior).AutoPopulateColumns; }
			set { ((ColumnViewOptionsBehavior)OptionsBehavior).AutoPopulateColumns = value; }
		}

		/// <summary>
		/// Właściwość ustawiająca panel z filtrowaniem - wystarczy okreslic w formularzu odpowiednia wartosc.
		/// </summary>
		public bool ShowFilterRow
		{
			get { return OptionsView.ShowAutoFilterRow; }
			set { OptionsView.ShowAutoFilterRow = value; }
		}

		/// <summary>
		/// Właściwość określająca, czy możliwy jest wybór wielu wierszy.
		/// </summary>
		public bool IsMultiRowSelect
		{
			get { return ((ColumnViewOptionsSelection)OptionsSelection).MultiSelect; }
			set { ((ColumnViewOptionsSelection)OptionsSelection).MultiSelect = value; }
		}

		/// <summary>
		/// Właściwość określająca źródło danych.
		/// </summary>
		public BindingSource NotifyBindingSource
		{
			get { return GridControl != null ? GridControl.DataSource as BindingSource : null; }
			set { if (GridControl != null) GridControl.DataSource = value; }
		}

		/// <summary>
		/// Właściwość określająca ilość kolumn.
		/// </summary>
		public int ColumnCount
		{
			get
			{
				return this.Columns.Count;
			}
		}

		/// <summary>
		/// Właściwosc definiujaca możliwość dodawania wierszy.
		/// </summary>
		public bool AllowAddRows
		{
			get { return ((ColumnViewOptionsBehavior)OptionsBehavior).AllowAddRows != DefaultBoolean.False; }
			// Setting false maps to DefaultBoolean.False; the getter also treats Default as
			// allowed.
			set { ((ColumnViewOptionsBehavior)OptionsBehavior).AllowAddRows = value == true ? DefaultBoolean.True : DefaultBoolean.False; }
		}

		/// <summary>
		/// Właściwosc określająca tytuł.
		/// </summary>
		public string Caption
		{
			get { return ViewCaption; }
			// The caption bar is shown only for a non-empty caption.
			set { OptionsView.ShowViewCaption = string.IsNullOrEmpty(value) == false; ViewCaption = value; }
		}

		/// <summary>
		/// Właściwosc zezwalająca na ukrywanie kolumn i pokazanie jej z panelu w kontrolce.
		/// </summary>
		public bool AllowQuickHideColumns
		{
			get { return OptionsCustomization.AllowQuickHideColumns; }
			set { OptionsCustomization.AllowQuickHideColumns = value; }
		}

		/// <summary>
		/// Zwraca wartość określającą, czy grid został załadowany.
		/// </summary>
		protected Boolean IsLoaded
		{
			get { return _isLoaded; }
		}

		/// <summary>
		/// Wlasciwosc zwracajaca wybrany widok w GridControl.
		/// Pozwala to na zmiane widoku w trakcie dzialania programu.
		/// </summary>
		public BaseView FocusedView
		{
			get
			{
				if (GridControl == null)
					return null;
				return GridControl.FocusedView;
			}
			set
			{
				GridControl.FocusedView = value;
			}
		}

		/// <summary>
		/// Właściwość kontrolera Grida.
		/// </summary>
		public NotifyGridController GridController
		{
			get { return _gridController; }
			set { _gridController = value; }
		}

		bool INotifyGrid.IsLastRow
		{
			get { return IsLastRow; }
		}

		#endregion

		#region Implementacje INotifyGrid:

		void INotifyGrid.ExpandMasterRow(Int32 rowIndex, Int32 relationIndex)
		{
			base.ExpandMasterRow(rowIndex, relationIndex);
		}

		DevExpress.XtraGrid.GridControl INotifyGrid.GridControl
		{
			get
			{
				return base.GridControl;
			}
		}

		event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler INotifyGrid.ValidatingEditor
		{
			add
			{
				base.ValidatingEditor += value;
			}
			remove
			{
				base.ValidatingEditor -= value;
			}
		}

		void INotifyGrid.SetRowCellValue(Int32 rowHandle, String fieldName, Object value)
		{
			base.SetRowCellValue(rowHandle, fieldName, value);
		}

		event DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler INotifyGrid.CellValueChanging
		{
			add
			{
				base.CellValueChanging += value;
			}
			remove
			{
				base.CellValueChanging -= value;
			}
		}

		event DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler INotifyGrid.CustomUnboundColumnData
		{
			add
			{
				base.CustomUnboundColumnData += value;
			}
			remove
			{
				base.CustomUnboundColumnData -= value;
			}
		}

		event DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler INotifyGrid.CustomDrawFooterCell
		{
			add
			{
				base.CustomDrawFooterCell += value;
			}
			remove
			{
				base.CustomDrawFooterCell -= value;
			}
		}

		event DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler INotifyGrid.FocusedRowChanged
		{
			add
			{
				base.FocusedRowChanged += value;
			}
			remove
			{
				base.FocusedRowChanged -= value;
			}
		}

		event DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler INotifyGrid.FocusedColumnChanged
		{
			add
			{
				base.FocusedColumnChanged += value;
			}
			remove
			{
				base.FocusedColumnChanged -= value;
			}
		}

		event DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler INotifyGrid.CustomColumnDisplayText
		{
			add { base.CustomColumnDisplayText += value; }
			remove { base.CustomColumnDisplayText -= value; }
		}

		int INotifyGrid.FocusedRowHandle
		{
			get
			{
				return base.FocusedRowHandle;
			}
			set
			{
				base.FocusedRowHandle = value;
			}
		}

		event EventHandler INotifyGrid.RowCountChanged
		{
			add { base.RowCountChanged += value; }
			remove { base.RowCountChanged -= value; }
		}

		void INotifyGrid.CollapseAllDetails()
		{
			base.CollapseAllDetails();
		}

		#region INotifyGrid Members


		event EventHandler INotifyGrid.ShownEditor
		{
			add { base.ShownEditor += value; }
			remove { base.ShownEditor -= value; }
		}

		event EventHandler INotifyGrid.HiddenEditor
		{
			add { base.HiddenEditor += value; }
			remove { base.HiddenEditor -= value; }
		}

		event MouseEventHandler INotifyGrid.MouseDown
		{
			add { base.MouseDown += value; }
			remove { base.MouseDown -= value; }
		}

		event KeyEventHandler INotifyGrid.KeyDown
		{
			add { base.KeyDown += value; }
			remove { base.KeyDown -= value; }
		}

		#endregion

		#endregion

		#region Metody:

		/// <summary>
		/// Metoda wykonuje catch na grida i obsuguje określone zdarzenie
		/// w celu przesunięcia fokusu do odpowiedniej kolumnie, bez potrzeby wchodzenia w edycje.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Handler_GridControl_KeyUp(Object sender, KeyEventArgs e)
		{
			if (e != null && e.KeyCode == Keys.Tab && FocusedColumn != null)
			{
				GridColumn nextEditableColumn = GetNextEditableColumn(FocusedColumn.VisibleIndex);
				if (nextEditableColumn != null)
				{
					// Kolumna istnieje i należy do fokusu.
					this.FocusedColumn = nextEditableColumn;
				}
				else
				{
					// Sprawdź czy dodać nowy wiersz. Zezwól na umieszczenie nowego wiersza?
					int nextVisibleRowHandle = GetVisibleRowHandle(GetVisibleIndex(FocusedRowHandle) + 1);
					// A negative (invalid) handle means there is no further data row, so the
					// application is asked for a new one instead.
					if (nextVisibleRowHandle >= 0)
					{
						FocusedRowHandle = nextVisibleRowHandle;
					}
					else
					{
						// Notifty z aplikacji: powiedz mi czy masz nowy wiersz.
						var eNRow = new NotifyCancelEventArgs(this.FocusedRowHandle);
						// NewRowNeeded is raised only from the last visible row; when it is not
						// cancelled, focus moves one handle past the current row.
						if (IsLastVisibleRow && NewRowNeeded != null)
						{
							NewRowNeeded.Invoke(sender, eNRow);
							if (!eNRow.Cancel)
							{
								FocusedRowHandle = FocusedRowHandle + 1;
							}
						}
					}
					// Powinna być zwrócona jakaś kolumna (minimum pierwsza).
					nextEditableColumn = GetNextEditableColumn(-1);
					if (nextEditableColumn != null)
					{
						FocusedColumn = nextEditableColumn;
					}
				}
				// Pokaż edytor i zabij zdarzenie KeyUp.
				ShowEditor();
				// Marked handled so the grid's own Tab processing does not move focus a second
				// time.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Metoda przekazuje rysowanie komórki do aplikacji zewnętrznej.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Handler_NotifyGrid_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (NewCustomDrawCell != null)
				NewCustomDrawCell.Invoke(sender, e);
		}

		/// <summary>
		/// Metoda wywoływana na chwilę przed otwarciem odpowiedniego grupowania. Wywołuje zdarzenie
		/// CustomDrawGroupRow zrzucając uprawnienia do rysowania grupy na aplikację zewnętrzną.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Handler_NotifyGrid_CustomDrawGroupRow(object sender,
			RowObjectCustomDrawEventArgs e)
		{
			if (CustomDrawGroupRow != null)
				CustomDrawGroupRow.Invoke(sender, e);
		}

		/// <summary>
		/// Powoduje pokazanie edytora na obecnej kolumnie, bez potrzeby 2-ch
		/// kliknięć: w obecnej i nowej pozycji w gridzie - taka sama funkcjonalnośc jak w Access.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Handler_NotifyGrid_FocusedColumnChanged(object sender,
			FocusedColumnChangedEventArgs e)
		{
			if (e.FocusedColumn == null)
				return;

			// The editor opens at once only for columns that are both focusable and editable, so
			// one click is enough to start editing.
			if (e.FocusedColumn.OptionsColumn.AllowFocus == true &&
				e.FocusedColumn.OptionsColumn.AllowEdit == true)
			{
				this.ShowEditor();
			}

		}

		/// <summary>
		/// Metoda przekazująca zdarzenie pokazywania edytora do aplikacji zewnętrznej.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Handler_NotifyGrid_ShowingEditor(object sender, CancelEventArgs e)
		{
			if (NotifyShowingEditor != null)
			{
				NotifyShowingEditor.Invoke(sender, e);
			}
		}

		/// <summary>
		/// Metoda odpowiedzialna za ustawienie context menu grida na aktualny edytor.
		/// </summary>
		/// <param name="sendern"></param>
		/// <param name="e"></param>
		private void Handler_NotifyGrid_ShownEditor(object sendern, EventArgs e)
		{
			if (ActiveEditor == null)
				return;

			// The editor takes over the grid's context menu, so items added through AddMenuItem
			// still appear while a cell is being edited.
			ActiveEditor.ContextMenu = GridControl.ContextMenu;
		}

		/// <summary>
		/// Metoda odpowiedzialna za obsłużenie zdarzenia wejścia do kontrolki gridu.
		/// Wywołuje zdarzenie Enter i, o ile nie jest to zablokowane, ustawia ostatni wiersz grida.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandlerGridControlEnter(object sender, EventArgs e)
		{
			if (Enter != null)
				Enter.Invoke(sender, e);
	
			// Unless the host sets IgnoreHandlerGridControlEnter, every entry into the grid
			// control moves focus to the last row; with zero rows this sets the handle to -1.
			if(!_ignoreHandlerGridControlEnter)
				FocusedRowHandle = RowCount - 1;
		}

		/// <summary>
		/// Metoda odpowiedzialna za obsłużenie zdarzenia double klik w gridzie. 
		/// Wywołuje zdarzenie DoubleRowClick i zrzuca uprawnienia na aplikację zewnętrzną.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandlerGridControlMouseDoubleClick(object sender, MouseEventArgs e)
		{
			GridHitInfo gridHitInfo = this.CalcHitInfo(e.X, e.Y);
			// Only clicks on a row report DoubleRowClick, and the focused row handle is passed
			// rather than the handle under the mouse.
			if (gridHitInfo.InRow && gridHitInfo.RowHandle != -999997)
				if (DoubleRowClick != null)
					DoubleRowClick.Invoke(sender,
												  new NotifyCancelEventArgs(FocusedRowHandle));
		}

		/// <summary>
		/// Notifty z aplikacji: powiedz mi czy masz nową wartość [klik poza edytorem].
		/// Po obsłużeniu uaktualnia bieżący wiersz, a przy anulowaniu otwiera ponownie edytor kolumny.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandlerNotifyGridCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// Nothing is reported unless a subscriber and a BindingSource data source are both
			// present.
			if (NotifyCellValueChanged == null || NotifyBindingSource == null) return;

			// The handler detaches itself while subscribers run and while the row is updated, so
			// that values they write back into the row do not re-enter this method; it is
			// reattached at the end, but only if nothing throws in between.
			CellValueChanged -= HandlerNotifyGridCellValueChanged;

			NotifyCellChangedEventArgs notifyEvent =
				new NotifyCellChangedEventArgs(e.Column.FieldName,
					this.FocusedRowHandle, NotifyBindingSource.Current);

			NotifyCellValueChanged.Invoke(sender, notifyEvent);
			this.UpdateCurrentRow();

			// On cancel the column's own editor is reopened, but only when the focused column
			// implements INotifyGridColumn.
			if (notifyEvent.Cancel == true)
				OpenColumnEditor();

			CellValueChanged += HandlerNotifyGridCellValueChanged;
		}

		/// <summary>
		/// Notifty z aplikacji: powiedz mi czy masz nową wartość.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandlerNotifyGridCellValueChanging(object sender,
			CellValueChangedEventArgs e)
		{
			if (NotifyCellValueChanging == null || NotifyBindingSource == null) return;

			// The row is taken from the event, but the item is the binding source's current one.
			NotifyCellChangedEventArgs notifyEvent =
				new NotifyCellChangedEventArgs(e.Column.FieldName, e.RowHandle, NotifyBindingSource.Current);

			NotifyCellValueChanging.Invoke(this, notifyEvent);
		}

		/// <summary>
		/// Notifty z aplikacji: powiedz mi czy masz nową wartość.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandlerNotifyGridFocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			if (ValidateCell == null || NotifyBindingSource == null || _blockEvents || e.PrevFocusedColumn == null)
				return;

			// Zwraca nazwę wybranej kolumny.
			NotifyCellChangedEventArgs notifyEvent =
				new NotifyCellChangedEventArgs(e.PrevFocusedColumn.FieldName,
					this.FocusedRowHandle, NotifyBindingSource.Current);

			ValidateCell.Invoke(sender, notifyEvent);

			// Przy anulowaniu wraca do poprzedniej kolumny.
			FocusedColumnChanged -= HandlerNotifyGridFocusedColumnChanged;
			// On cancel the focus returns to the column being left; otherwise it is reassigned to
			// the column that already has focus.
			FocusedColumn = notifyEvent.Cancel ? e.PrevFocusedColumn : this.FocusedColumn;

			if (notifyEvent.Cancel == true)
				OpenColumnEditor();

			FocusedColumnChanged += HandlerNotifyGridFocusedColumnChanged;
		}

		/// <summary>
		/// Notifty z aplikacji: powiedz mi czy masz nową wartość podczas zdarzenia FocusedRowChanged.
		/// Klik poza aktualną komórką.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandlerNotifyGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Negative handles, such as group rows or the new-item row, are skipped, so only moves
			// onto data rows are validated.
			if (ValidateCell == null || _blockEvents || FocusedColumn == null || e.FocusedRowHandle < 0)
				return;

			NotifyCellChangedEventArgs notifyEvent =
				new NotifyCellChangedEventArgs(this.FocusedColumn.FieldName,
					e.PrevFocusedRowHandle, GetRow(e.PrevFocusedRowHandle));

			ValidateCell.Invoke(sender, notifyEvent);

			if (notifyEvent.Cancel)
			{
				// Detached for the same reason as on column change: moving back to the previous
				// row must not trigger validation once more.
				FocusedRowChanged -= HandlerNotifyGridFocusedRowChanged;
				FocusedRowHandle = e.PrevFocusedRowHandle;
				FocusedRowChanged += HandlerNotifyGridFocusedRowChanged;
			}
		}

		/// <summary>
		/// Notifty z aplikacji: powiedz mi czy masz nowy wiersz.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandlerNotifyGridKeyDown(object sender, KeyEventArgs e)
		{
			// Czy aktualny keyData powoduje play?. Poza tym chwilowy block obsługi nowego wiersza, z powodu 
			// przestrzału ;d.
			_blockEvents = IsBlockedValidation(e.KeyData);

			if (NewRowNeeded == null || _blockEvents || FocusedColumn == null)
				return;

			NotifyCancelEventArgs eNRow = new NotifyCancelEventArgs(FocusedRowHandle);

			if ((e.KeyData == Keys.Down || e.KeyData == Keys.Insert))
			{
				if (IsLastVisibleRow)
				{
					NewRowNeeded.Invoke(sender, eNRow);
				}
			}

			// Return adds a row only when the focused column is the last focusable one of the last
			// row.
			if (e.KeyData == Keys.Return &&
				IsLastFocusedColumn(this.FocusedColumn.AbsoluteIndex))
			{
				NewRowNeeded.Invoke(sender, eNRow);
			}

			// A cancelled request marks the key handled, so the grid does not carry out its
			// default move for that key.
			e.Handled = eNRow.Cancel;
		}

		/// <summary>
		/// Metoda odpowiedzialna za zmianę wyglądu wiersza.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandlerNotifyGridRowStyle(object sender, RowStyleEventArgs e)
		{
			if (ChangeConditionalAppeareance == null)
				return;

			NotifyChangeConditionalAppereanceEventArgs notifyEvent =
				new NotifyChangeConditionalAppereanceEventArgs(e.RowHandle);

			// The arguments were just created, so this check never returns.
			if (notifyEvent == null)
				return;

			ChangeConditionalAppeareance.Invoke(sender, notifyEvent);

			// Colours are applied only when a subscriber sets Change; otherwise the default row
			// appearance is kept.
			if (!notifyEvent.Change)
				return;

			e.Appearance.BackColor = notifyEvent.BackColor;
			e.Appearance.BackColor2 = notifyEvent.BackColor2;
		}

		/// <summary>
		/// Metoda sprawdzająca, czy dany klawisz blokuje walidację.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		private static bool IsBlockedValidation(Keys key)
		{
			return (key == Keys.Down || key == Keys.Return || key == Keys.Left ||
				key == Keys.Right || key == Keys.Insert) == false;
		}

		protected override void OnColumnAdded(GridColumn column)
		{
			base.OnColumnAdded(column);
			// Every added column gets a centred header.
			column.AppearanceHeader.Options.UseTextOptions = true;
			column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		}

		protected override void OnGotFocus()
		{
			base.OnGotFocus();
			// The first focusable column is chosen only on the first focus; later focus changes
			// keep the column the user left.
			if (_firstFocusedColumn)
				return;

			// Columns are scanned in collection order, not visible order, and the first with
			// AllowFocus wins.
			foreach (GridColumn col in this.Columns)
				if (col.OptionsColumn.AllowFocus == true)
				{
					FocusedColumn = col;
					break;
				}

			_firstFocusedColumn = true;
		}

		protected override void OnLoaded()
		{
			base.OnLoaded();

			// Handlers are wired only once, whether or not Load has a subscriber.
			if (_isLoaded)
				return;

			// Subscribers must be attached before the grid loads, because the Load event is raised
			// only after the handlers are wired.
			InitializeEventHandlers();

			if (Load != null)
				Load.Invoke(this, new EventArgs());

			// The flag is set last, so a second OnLoaded call does not subscribe the handlers
			// twice.
			_isLoaded = true;
		}

		/// <summary>
		/// Metoda nadpisująca metodę odpowiedzialna za wpisanie wartości filtra.
		/// </summary>
		/// <param name="column"></param>
		/// <param name="value"></param>
		protected override void SetFilterRowValue(GridColumn column, object value)
		{
			// Unless the column filters with Contains or Equals, a non-empty string that does not
			// already start with '%' gets one prefixed; for example "abc" becomes "%abc". Other
			// values (null, DBNull, numbers, ...) and empty strings are passed through unchanged.
			if (value is string &&
				(column.OptionsFilter.AutoFilterCondition != AutoFilterCondition.Contains &&
				column.OptionsFilter.AutoFilterCondition != AutoFilterCondition.Equals &&
				value.ToString().Length > 0 && value.ToString()[0] != '%'))
				value = '%' + value.ToString();

			// To tez musi zostac,bo inaczej nie dziala.
			base.SetFilterRowValue(column, value);
		}

		/// <summary>
		/// Sprawdza, czy kolumna o podanym indeksie jest ostatnią kolumną z fokusem w ostatnim wierszu.
		/// </summary>
		/// <param name="indexColumn"></param>
		/// <returns></returns>
		protected bool IsLastFocusedColumn(int indexColumn)
		{
			// Only the last row counts; on any other row Return is left to the grid.
			if (FocusedRowHandle != RowCount - 1)
				return false;

			// The search uses absolute column indexes, so hidden or non-focusable columns to the
			// right do not stop the column from counting as the last one.
			for (int index = indexColumn + 1; index < Columns.Count; index++)
			{
				if (Columns[index].Visible && Columns[index].OptionsColumn.AllowFocus)
					return false;
			}

			return true;
		}

		/// <summary>
		/// Zwraca następną widoczną kolumnę, która może otrzymać fokus.
		/// </summary>
		/// <param name="currentEditableColumnVisibleIndex"></param>
		/// <returns></returns>
		private GridColumn GetNextEditableColumn(int currentEditableColumnVisibleIndex)
		{
			// The search uses visible indexes; passing -1 returns the first focusable visible
			// column, and null means no such column follows.
			for (int index = currentEditableColumnVisibleIndex + 1; index < VisibleColumns.Count; index++)
			{
				GridColumn column = GetVisibleColumn(index);
				if (column.OptionsColumn.AllowFocus)
					return column;
			}

			return null;
		}

		/// <summary>
		/// Metoda odpowiedzialna za zwrócenie true/false czy istnieje context menu z odpowiednim elementem.
		/// </summary>
		/// <param name="caption"></param>
		/// <returns></returns>
		private bool HasMenuItem(string caption)
		{
			foreach (MenuItem menuItem in GridControl.ContextMenu.MenuItems)
				if (menuItem.Text == caption)
					return true;

			return false;
		}

		/// <summary>
		/// Metoda ustawiająca wszystkie niezbędne eventy w jednym miejscu.
		/// </summary>
		private void InitializeEventHandlers()
		{
			if (GridControl != null)
			{
				this.GridControl.Enter += new EventHandler(HandlerGridControlEnter);
				this.GridControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(HandlerGridControlMouseDoubleClick);
				this.GridControl.KeyUp += new KeyEventHandler(Handler_GridControl_KeyUp);
			}

			this.CellValueChanged += new CellValueChangedEventHandler(HandlerNotifyGridCellValueChanged);
			this.CellValueChanging +=
				new CellValueChangedEventHandler(HandlerNotifyGridCellValueChanging);
			this.FocusedColumnChanged +=
				new FocusedColumnChangedEventHandler(HandlerNotifyGridFocusedColumnChanged);
			this.FocusedRowChanged +=
				new FocusedRowChangedEventHandler(HandlerNotifyGridFocusedRowChanged);
			this.KeyDown += new KeyEventHandler(HandlerNotifyGridKeyDown);
			base.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(Handler_NotifyGrid_CustomDrawGroupRow);
			this.RowStyle += new RowStyleEventHandler(HandlerNotifyGridRowStyle);
			this.CustomDrawCell += new RowCellCustomDrawEventHandler(Handler_NotifyGrid_CustomDrawCell);
			this.ShownEditor += new EventHandler(Handler_NotifyGrid_ShownEditor);
			this.ShowingEditor += new CancelEventHandler(Handler_NotifyGrid_ShowingEditor);
			this.FocusedColumnChanged += new FocusedColumnChangedEventHandler(Handler_NotifyGrid_FocusedColumnChanged);

		}

		/// <summary>
		/// Metoda otwierająca bieżący edytor.
		/// </summary>
		void OpenColumnEditor()
		{
			if (FocusedColumn is INotifyGridColumn)
			{
				var notifyColumn = (INotifyGridColumn)FocusedColumn;
				notifyColumn.OpenEditor();
			}
		}

		#endregion
	}
}
