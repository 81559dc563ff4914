using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Kontrolki.ZALTARENGrid.ArgumentyZdarzen;
using Kontrolki.ZALTARENGrid.Komparatory;


namespace Kontrolki.ZALTARENGrid
{
    /// <summary>
    /// Kontroler wskazujący na INotifyGrid. Powinien implementować logikę operacji nad widokiem, oraz nad źródłem danych.
    /// </summary>
    public abstract class NotifyGridController
    {
        /// <summary>
        /// Kolumny wyświetlane w widoku
        /// </summary>
        private List<GridColumn> _gridViewColumns;
        private IDictionary<string, INotifyGridColumn> _columnValidators;
        private readonly BindingSource _dataSource;
        /// <summary>
        /// Widok
        /// </summary>
        private readonly INotifyGrid _gridView;
        private bool _chooseOnlyOne;
        private bool _allowCellValidating;
        private bool _ignoreHandlerGridControlEnter;

        #region Event Definitions

        /// <summary>
        /// Zdarzenie wywoływane przed usunięciem wybranego wiersza
        /// </summary>
        public event EventHandler<NotifyRowChangedEventArgs> RowDeleting;


        /// <summary>
        /// Zdarzenie wywoływane po usunięciu wybranego wiersza
        /// </summary>
        public event EventHandler RowDeleted;

        /// <summary>
        /// Zdarzenie wywoływane przy wyświetlaniu się menu kontekstowego
        /// </summary>
        public event EventHandler CreateContextMenu;

        /// <summary>
        /// Zdarzenie wywoływane po zmianie wartości komórki
        /// </summary>
        public event EventHandler<NotifyCellChangedEventArgs> RowValueChanged;

        /// <summary>
        /// Zdarzenie wywoływane przed zmianą wartości komórki
        /// </summary>
        public event EventHandler<NotifyCellChangedEventArgs> RowValueChanging;

        /// <summary>
        /// Zdarzenie wywoływane przed dodaniem wiersza
        /// </summary>
        public event EventHandler RowAdding;

        /// <summary>
        /// Zdarzenie wywoływane po dodaniu wiersza
        /// </summary>
        public event EventHandler<EventArgs<System.Data.DataRow>> RowAdded;

        /// <summary>
        /// Zdarzenie wywoływane, gdy grid uzyska fokus
        /// </summary>
        public event EventHandler GridEnter;
        #endregion

        #region Properties

        /// <summary>
        /// Kolumny, które mają zostać dodane do widoku
        /// </summary>
        protected abstract List<GridColumn> GridViewColumns { get; }

        /// <summary>
        /// Określa pole używane do określania czyz aznaczone są wszystkie pozycje (dla gridów z checkboksami)
        /// </summary>
        protected virtual string ColumnNameChoosed
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Sprawdza czy w źródle danych znajdują się puste wiersze
        /// </summary>
        public virtual bool ContainsEmptyLinesOrNoRows
        {
            get
            {
                DataTable dataTable = null;

                // The table is either the source itself or the DataMember table of a DataSet
                // source.
                if (_dataSource.DataSource is DataTable)
                {
                    dataTable = _dataSource.DataSource as DataTable;
                }
                else if (_dataSource.DataSource is DataSet && !string.IsNullOrEmpty(_dataSource.DataMember))
                {
                    dataTable = (_dataSource.DataSource as DataSet).Tables[_dataSource.DataMember];
                }

                // True when the table has no rows or any row matches EmptyLineFilter.
                return (dataTable == null ? _dataSource.Count == 0 : dataTable.Rows.Count == 0) || ContainsEmptyLines;
            }
        }

        /// <summary>
        /// Kryteria wyszukiania wierszy pustych, które mogą zpojawić się w gridzie przy dodawaniu nowych linii
        /// </summary>
        protected virtual string EmptyLineFilter
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Czy ma być walidowana linia przed usunięciem
        /// </summary>
        protected virtual bool ValidateRowBeforeDelete
        {
            get { return true; }
        }

        /// <summary>
        /// Opcja pozwalająca na walidację wartości w edytorze komórki
        /// </summary>
        protected bool AllowCellValidating
        {
            get { return _allowCellValidating; }
            set
            {
                // This handler is separate from HandlerGridViewValidatingEditor, which is always
                // attached. Turning the option on adds ValidateEditorValue as a second check on
                // the same event.
                if (!value)
                {
                    _gridView.ValidatingEditor -= GridViewValidatingEditor;
                }
                else
                {
                    _gridView.ValidatingEditor += GridViewValidatingEditor;
                }

                _allowCellValidating = value;
            }
        }


        /// <summary>
        /// Pobiera czy czy wyswietlane jest quickhide columns
        /// </summary>
        protected bool AllowQuickHideColumns
        {
            get { return _gridView.AllowQuickHideColumns; }
            set { _gridView.AllowQuickHideColumns = value; }
        }

        /// <summary>
        /// Pobiera wartość wskazującą na wiersz w siatce aktualnie ma fokusie.
        /// </summary>
        /// <value>The focused row handle.</value>
        protected int FocusedRowHandle
        {
            get { return _gridView.FocusedRowHandle; }
            set { _gridView.FocusedRowHandle = value; }
        }

        /// <summary>
        /// Sprawdza czy wszystkie wiersze aktualnie oznaczone są jako zaznaczone
        /// </summary>
        protected bool ContainsSelectedValue
        {
            get
            {
                if (string.IsNullOrEmpty(ColumnNameChoosed))
                {
                    throw new Exception("Należy podać nazwę wybranej kolumny");
                }

                // Returns true as soon as one row is checked in the choice column, and false for
                // an empty grid. Null or DBNull cells count as false through GetCellValue.
                for (int i = 0; i < RowCount; i++)
                {
                    if (GetCellValue<bool>(ColumnNameChoosed, i))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has sort.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has sort; otherwise, <c>false</c>.
        /// </value>
        protected bool AllowSort
        {
            get { return _gridView.AllowSort; }
            set { _gridView.AllowSort = value; }
        }

        /// <summary>
        /// Zezwala na grupowanie wierszy
        /// </summary>
        /// <value>The allow grouping.</value>
        protected bool AllowGrouping
        {
            get { return _gridView.IsGrouped; }
            set { _gridView.IsGrouped = value; }
        }


        /// <summary>
        /// Gets or sets the first focused column.
        /// </summary>
        /// <value>The first focused column.</value>
        protected string FirstFocusedColumn
        {
            get
            {
                if (_gridView.FocusedColumn != null)
                {
                    return _gridView.FocusedColumn.FieldName;
                }

                return null;
            }
            set
            {
                var gridColumn = GetColumnByFieldName(value);
                if (gridColumn == null)
                {
                    return;
                }

                _gridView.FocusedColumn = gridColumn;
            }
        }


        #region Nowawe Ustawienia
        /// <summary>
        /// Czy ma być zezwolone na zaznaczenie wielu wierszy
        /// </summary>
        protected bool IsGridMultiSelect
        {
            get { return _gridView.IsMultiRowSelect; }
            set { _gridView.IsMultiRowSelect = value; }
        }

        /// <summary>
        /// Czy ma być wyświetlona belka z filtrami dla kolumn
        /// </summary>
        protected bool ShowGridFilterRow
        {
            get { return _gridView.ShowFilterRow; }
            set { _gridView.ShowFilterRow = value; }
        }

        /// <summary>
        /// Czy ma być wyświetlona belka z podsumowaniem dla kolumn
        /// </summary>
        protected bool ShowGridFooter
        {
            get { return _gridView.ShowFooter; }
            set { _gridView.ShowFooter = value; }
        }
        #endregion

        /// <summary>
        /// Pobiera obiekt binding odpowiadający za budowanie relacji między gridem mastera a jego szczegółami.
        /// </summary>
        /// <value>The data source.</value>
        protected BindingSource DataSource
        {
            get { return _dataSource; }
        }

        /// <summary>
        /// Sprawdza czy focus ustawgiony jest na ostatkań zaznaczonej pozycji
        /// </summary>
        public bool IsLastRow
        {
            get { return _gridView.IsLastRow; }
        }

        /// <summary>
        /// Widok grida
        /// </summary>
        public INotifyGrid View
        {
            get { return _gridView; }
        }

        /// <summary>
        /// Opis grida
        /// </summary>
        public string Description
        {
            get { return _gridView.Caption; }
            set { _gridView.Caption = value; }
        }

        /// <summary>
        /// Informuje czy grid z wartością typu <b></b> w kolumnie może mieć zaznaczony tylko jeden element
        /// </summary>
        public bool ChooseOnlyOne
        {
            get { return _chooseOnlyOne; }
            set { _chooseOnlyOne = value; }
        }

        /// <summary>
        /// Sprawdza czy w źródle znajdują się tzw. puste wiersze.
        /// </summary>
        public bool ContainsEmptyLines
        {
            get
            {
                // Without an EmptyLineFilter, no row is ever treated as empty.
                if (_dataSource == null || string.IsNullOrEmpty(EmptyLineFilter))
                {
                    return false;
                }

                DataTable gridDataTable = null;

                if (_dataSource.DataSource is DataTable)
                {
                    gridDataTable = _dataSource.DataSource as DataTable;
                }
                else if (_dataSource.DataSource is DataSet && !string.IsNullOrEmpty(_dataSource.DataMember))
                {
                    gridDataTable = (_dataSource.DataSource as DataSet).Tables[_dataSource.DataMember];
                }

                if (gridDataTable == null)
                {
                    return false;
                }

                // Only the underlying table is searched. Rows hidden by the view filter still
                // count.
                var emptyRows = gridDataTable.Select(EmptyLineFilter);
                if (emptyRows == null || emptyRows.Length == 0)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Pobiera inicjuje widok 
        /// </summary>
        public BaseView FocusedView
        {
            get { return _gridView.FocusedView; }
            set { _gridView.FocusedView = value; }
        }

        /// <summary>
        /// Obsługuje automatyczne tworzenie kolumn w widoku grid.
        /// </summary>
        public bool AutoGenerateColumns
        {
            get { return _gridView.AutoGenerateColumns; }
            set { _gridView.AutoGenerateColumns = value; }
        }

        /// <summary>
        /// Pozwala na usuwanie wierszy.
        /// </summary>
        public bool AllowDelete
        {
            get { return _gridView.AllowDelete; }
            set
            {
                // The view flag is set before the column change, because AddDeleteColumn checks
                // AllowDelete again.
                _gridView.AllowDelete = value;

                if (value)
                {
                    AddDeleteColumn();
                }
                else
                {
                    RemoveDeleteColumn();
                }
            }
        }

        /// <summary>
        /// Pozwala na edytowanie wierszy.
        /// </summary>
        public bool AllowEdit
        {
            get { return _gridView.AllowEdit; }
            set
            {
                _gridView.AllowEdit = value;

                // Dodajemy nowy, pusty wiersz, jeżeli zdefiniujemy takie zachowanie
                // Uwaga! Kolejność wywołań metod: 
                // a) AllowEdit
                // b) AllowAddRows
                // c) dataSource.
                // Wiersz zostanie dodany tylko jeżeli zostaną wywołane wszystkie te metody, a takżę
                // jeżeli grid nie zawiera żadnego wiersza.
                if (_gridView.AllowEdit)
                {
                    // Adds a blank row only on an empty source with row adding allowed. For
                    // example, with zero rows and AllowAddRows true, setting AllowEdit to true
                    // adds one row. With one or more rows, nothing is added.
                    if (value && _dataSource != null && _dataSource.Count == 0 && AllowAddRows)
                    {
                        AddNewRow();
                    }
                }
            }
        }

        /// <summary>
        /// Pozwala na dodawanie wierszy.
        /// </summary>
        public bool AllowAddRows
        {
            get { return _gridView.AllowAddRows; }
            set { _gridView.AllowAddRows = value; }
        }

        /// <summary>
        /// Filtr nałożony na widok
        /// </summary>
        public string Filter
        {
            get
            {
                if (NotifyDataSource == null)
                {
                    return string.Empty;
                }
                return NotifyDataSource.Filter;
            }
            set
            {
                if (NotifyDataSource == null)
                {
                    return;
                }

                // After the filter changes, SetRowPosition lets a derived class restore the row
                // position. The base implementation does nothing.
                NotifyDataSource.Filter = value;

                // Wynika z jakiegoś błędu...
                SetRowPosition();
            }
        }

        /// <summary>
        /// Źródło danych, które pobía widok.
        /// </summary>
        public BindingSource NotifyDataSource
        {
            get { return _gridView.NotifyBindingSource; }
        }

        /// <summary>
        /// Określa liczbę wierszy, które znajdują się w successor. (Uwaga - nie w widoku)
        /// </summary>
        public int RowCount
        {
            get { return _gridView.RowCount; }
        }

        /// <summary>
        /// Zwraca liczbe wierszy bez uwzględnienia pustych wierszy
        /// </summary>
        public int NonEmptyRowCount
        {
            get
            {
                if (_dataSource == null || string.IsNullOrEmpty(EmptyLineFilter))
                {
                    return RowCount;
                }

                DataTable gridDataTable = GetGridDataTable();

                if (gridDataTable == null)
                {
                    return RowCount;
                }

                System.Data.DataRow[] emptyRows = gridDataTable.Select(EmptyLineFilter);
                // Subtracts the table's empty-row count from the view's row count. For example, 10
                // view rows and 2 matching empty rows give 8. The two counts come from different
                // places, so a view filter can make them disagree.
                return RowCount - (emptyRows == null ? 0 : emptyRows.Length);
            }
        }


        /// <summary>
        /// Pobiera lub ustawia wartość kontrolującą czy kontroler ma reagować na zmianę focusu na kontrolkę DXErrorProvider
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [ignore handler grid control enter]; otherwise, <c>false</c>.
        /// </value>
        public bool IgnoreHandlerGridControlEnter
        {
            get
            {
                return _ignoreHandlerGridControlEnter;
            }
            set
            {
                _ignoreHandlerGridControlEnter = value;
                // The flag is also pushed to the view so both sides agree. The field keeps the
                // value either way.
                if (_gridView != null)
                {
                    _gridView.IgnoreHandlerGridControlEnter = _ignoreHandlerGridControlEnter;
                }
            }
        }

        #endregion

        #region Constructors

        protected NotifyGridController(System.Windows.Forms.BindingSource dataSource, INotifyGrid gridView)
            : this(gridView)
        {
            // This runs after the chained constructor, so the caller's source replaces the default
            // one. Any handlers attached in InitializeEventHandlers still see the replaced source,
            // because they read the field when they fire.
            _dataSource = dataSource;
            // The Load event now has two handlers. HandlerGridViewLoad was attached first, so
            // columns and binding are set up before OnGridViewLoaded runs.
            gridView.Load += Handler_gridView_Load;
        }

        protected NotifyGridController(INotifyGrid gridView)
        {
            // Assigns the view and rejects null in one step, so nothing below runs against a
            // missing view.
            if ((_gridView = gridView) == null)
            {
                throw new ArgumentNullException("Komponent prezentacji widoku nie może być null");
            }

            // The chained constructor always starts with its own empty BindingSource. The
            // two-argument constructor then replaces it with the caller's source after this body
            // has run.
            _dataSource = new BindingSource();
            _gridView = gridView;
            _columnValidators = new Dictionary<string, INotifyGridColumn>();
            // Handlers are wired before AutoGenerateColumns and AllowQuickHideColumns are set, so
            // any view events those setters raise already reach the controller.
            InitializeEventHandlers();
            AutoGenerateColumns = false;
            AllowQuickHideColumns = false;
        }

        #endregion

        #region Handlers
        private readonly string ColumnDelete = NapisyKontrolek.Napis("Usuń");

        /// <summary>
        /// Inicjuje zdarzenia na gridzie i źródle danych.
        /// </summary>
        private void InitializeEventHandlers()
        {
            _gridView.Load += HandlerGridViewLoad;

            _gridView.NotifyCellValueChanged += HandlerGridViewNotifyCellValueChanged;
            _gridView.NotifyCellValueChanging += HandlerGridViewNotifyCellValueChanging;
            _gridView.ValidateCell += HandlerGridViewValidateCell;
            _gridView.ValidatingEditor += HandlerGridViewValidatingEditor;
            _gridView.NewRowNeeded += HandlerGridViewNewRowNeeded;
            _gridView.FocusedRowChanged += HandlerGridViewFocusedRowChanged;
            _gridView.CustomDrawFooterCell += HandlerGridViewCustomDrawFooterCell;
            _gridView.CellValueChanging += HandlerGridViewCellValueChanging;
            _gridView.CustomDrawGroupRow += HandlerGridViewCustomDrawGroupRow;
            _gridView.ShownEditor += HandlerGridViewShownEditor;
            _gridView.NotifyShowingEditor += Handler_gridView_ShowingEditor;
            _gridView.HiddenEditor += HandlerGridViewHiddenEditor;
            _gridView.NewCustomDrawCell += HandlerGridViewCustomDrawCell;
            _gridView.Enter += HandlerGridViewEnter;
            _gridView.MouseDown += HandlerGridViewMouseDown;
            _gridView.KeyDown += Handler_gridView_KeyDown;
            _gridView.RowCountChanged += HandlerGridViewRowCountChanged;
        }

        #region widok

        private void Handler_gridView_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void Handler_gridView_Load(object sender, EventArgs e)
        {
            OnGridViewLoaded();
        }


        /// <summary>
        /// Handles the ShowingEditor event of the Handler_gridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void Handler_gridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            OnShowingEditor(sender, e);
        }

        private void HandlerGridViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            OnCellValueChanging(e);

            // Whenever the choice column changes, every other row is cleared. This runs while the
            // value is still changing, before the new value is committed.
            if (ChooseOnlyOne)
            {
                // With ChooseOnlyOne set, ColumnNameChoosed must be overridden. Otherwise any cell
                // change throws, whichever column was edited.
                if (string.IsNullOrEmpty(ColumnNameChoosed))
                {
                    throw new Exception("Brak podanej nazwy kolumny, która przechowuje informacje o zaznaczaniu (ColumnNameChoosed)");
                }

                if (e.Column.FieldName.Equals(ColumnNameChoosed))
                {
                    ClearSelection();
                }
            }
        }

        private void HandlerGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            OnCustomDrawCell(e);
        }

        private void HandlerGridViewCustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            e.Appearance.TextOptions.HAlignment = GetFooterAlignment(e.Column.FieldName);
        }

        private void HandlerGridViewCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo ggri = e.Info as GridGroupRowInfo;

            if (ggri == null)
            {
                return;
            }

            CustomDrawGroupRow(ggri);
        }

        private void HandlerGridViewEnter(object sender, EventArgs e)
        {
            if (GridEnter != null)
            {
                GridEnter(sender, e);
            }
        }

        /// <summary>
        /// Handles the FocusedRowChanged event of the _WidokGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandlerGridViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Negative handles, such as the new-item row or group rows, and a source with
            // suspended binding do not trigger UpdateOnRowChanged.
            if (e.FocusedRowHandle >= 0 && NotifyDataSource != null && NotifyDataSource.IsBindingSuspended == false)
            {
                UpdateOnRowChanged(e.FocusedRowHandle, e.PrevFocusedRowHandle);
            }
        }

        private void HandlerGridViewHiddenEditor(object sender, EventArgs e)
        {
            OnGridViewHiddenEditor();
        }

        /// <summary>
        /// Inicjuje zdarzenie ładowania widoku. Ładuje odpowiednio kolumny i źródło danych.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandlerGridViewLoad(object sender, EventArgs e)
        {
            // Columns are built before the binding source is assigned, so the view binds to a
            // source whose columns already exist.
            InitalizeGridView();

            OnGridViewInitialized();

            _gridView.NotifyBindingSource = _dataSource;

            OnNotifyDataSourceSet();

            OnContextMenuCreating();

            if (CreateContextMenu != null)
            {
                CreateContextMenu(this, e);
            }

            // Jeżeli wiersze są edytowalne i można dodawać wiersze, to dodajemy wiersz pusty
            if (!AllowEdit)
            {
                return;
            }

            if (AllowAddRows)
            {
                AddNewRow();
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the HandlerGridViewMouseDown control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void HandlerGridViewMouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(sender, e);
        }

        /// <summary>
        /// Handles the NewRowNeeded event of the HandlerGridViewNewRowNeeded control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Kontrolki.NotifyCancelEventArgs"/> instance containing the event data.</param>
        private void HandlerGridViewNewRowNeeded(object sender, NotifyCancelEventArgs e)
        {
            mOnHandlerGridViewNewRowNeeded(sender, e);
        }

        /// <summary>
        /// Handles the NotifyCellValueChanged event of the HandlerGridViewNotifyCellValueChanged control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Kontrolki.NotifyCellChangedEventArgs"/> instance containing the event data.</param>
        private void HandlerGridViewNotifyCellValueChanged(object sender, NotifyCellChangedEventArgs e)
        {
            // The assignment inside the condition stores the validation result in e.Cancel. An
            // invalid cell stops the event here: the notify columns are not updated, the edit is
            // not ended and RowValueChanged is not raised.
            if (e.Cancel = !IsCellValueValid(e.SourceColumnName, e.RowHandle))
            {
                return;
            }

            // Dependent columns are updated before EndEdit commits the row, so the commit includes
            // their new values.
            UpdateNotifyColumns(e.SourceColumnName, e.CurrentRow);
            _dataSource.EndEdit();

            if (RowValueChanged != null)
            {
                RowValueChanged(this, e);
            }
        }

        /// <summary>
        /// Handles the NotifyCellValueChanging event of the HandlerGridViewNotifyCellValueChanging control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Kontrolki.NotifyCellChangedEventArgs"/> instance containing the event data.</param>
        private void HandlerGridViewNotifyCellValueChanging(object sender, NotifyCellChangedEventArgs e)
        {
            if (RowValueChanging != null)
            {
                RowValueChanging(this, e);
            }
        }

        private void HandlerGridViewRowCountChanged(object sender, EventArgs e)
        {
            UpdateRowCountChanged();
        }

        /// <summary>
        /// Handles the ShownEditor event of the HandlerGridViewShownEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandlerGridViewShownEditor(object sender, EventArgs e)
        {
            OnGridViewShownEditor();
        }

        /// <summary>
        /// Handles the ValidateCell event of the HandlerGridViewValidateCell control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Kontrolki.NotifyCellChangedEventArgs"/> instance containing the event data.</param>
        private void HandlerGridViewValidateCell(object sender, NotifyCellChangedEventArgs e)
        {
            // In a read-only grid, cell validation never cancels.
            if (AllowEdit)
            {
                e.Cancel = !IsCellValueValid(e.SourceColumnName, e.RowHandle);
            }
        }

        /// <summary>
        /// Handles the ValidatingEditor event of the HandlerGridViewValidatingEditor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs"/> instance containing the event data.</param>
        private void HandlerGridViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            OnValidateEditor(e, _gridView.FocusedColumn);
        }

        #endregion

        #region Data


        /// <summary>
        /// Inicjuje zezwolenie usunięcia rekordu
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="arg">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HandlerRemoveRowEventHandler(object sender, EventArgs arg)
        {
            mOnHandlerRemoveRowEventHandler(sender, arg);
        }

        #endregion

        #endregion

        #region Methods

        #region Virtual
        /// <summary>
        /// Dodaje nowy, pusty wiersz do źródła danych, które je pobiera. Zwraca DataRow dodany do kolekcji.
        /// </summary>
        /// <returns></returns>
        public virtual DataRow AddNewRow()
        {
            return null;
        }



        /// <summary>
        /// Wywołuje custom draw na wierszu grupującym.
        /// </summary>
        /// <param name="info">The <see cref="DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo"/> instance containing the event data.</param>
        protected virtual void CustomDrawGroupRow(GridGroupRowInfo info)
        {
        }

        /// <summary>
        /// Usuwa puste linie
        /// </summary>
        public virtual void DeleteEmptyLines()
        {
            // The parameterless overload always accepts changes after removing rows.
            DeleteEmptyLines(true);
        }

        /// <summary>
        /// Pobiera oraz ustawia domyślne ustawienia wyrównania kolumn podsumowania.
        /// </summary>
        /// <param name="fieldName">The column FieldName.</param>
        /// <returns></returns>
        protected virtual HorzAlignment GetFooterAlignment(string fieldName)
        {
            return HorzAlignment.Far;
        }

        protected virtual void mOnHandlerGridViewNewRowNeeded(object sender, NotifyCancelEventArgs e)
        {
            foreach (var columnValid in _columnValidators.Values)
            {
                // One failing column validator is enough to cancel the new row. The remaining
                // validators are skipped.
                if (columnValid.IsValid(e.RowHandle)) continue;

                e.Cancel = true;
                break;
            }

            // A row is added only when validation passed and the grid allows both editing and
            // adding rows.
            if (e.Cancel || AllowEdit == false || !AllowAddRows)
            {
                return;
            }

            if (RowAdding != null)
            {
                RowAdding(this, EventArgs.Empty);
            }

            DataRow newRow = AddNewRow();

            if (RowAdded != null)
            {
                RowAdded(this, new EventArgs<DataRow>(newRow));
            }

            // Uwaga: Zmienia wybraną wartość kontrolki [SW-1900]
            if (newRow != null && RowValueChanged != null)
            {
                RowValueChanged(this, NotifyCellChangedEventArgs.Empty);
            }
        }

        protected virtual void mOnHandlerRemoveRowEventHandler(object sender, EventArgs arg)
        {
            if (ValidateRowBeforeDelete)
            {
                // Unlike the new-row path, every validator runs here, even after the first
                // failure. Any invalid column blocks the delete.
                bool isRowValid = true;

                foreach (var columnValid in _columnValidators.Values)
                {
                    if (!columnValid.IsValid(_gridView.FocusedRowHandle)) isRowValid = false;
                }

                if (!isRowValid)
                {
                    return;
                }
            }

            DeleteRow();

            // After the last row is deleted, a blank row is added again so an editable grid never
            // stays empty.
            if (NotifyDataSource.Count == 0 && AllowAddRows)
            {
                AddNewRow();
            }
        }

        protected virtual void mSetEditable(bool isEditable)
        {
            // AllowAddRows is set before AllowEdit because the AllowEdit setter adds a blank row
            // only when AllowAddRows is already true. AllowDelete goes last so the delete column
            // is added or removed with the final edit state.
            AllowAddRows = isEditable;
            AllowEdit = isEditable;
            AllowDelete = isEditable;
        }

        /// <summary>
        /// Called on OnCellValueChanging.
        /// </summary>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnCellValueChanging(CellValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Called when context menu is being created.
        /// </summary>
        protected virtual void OnContextMenuCreating()
        {
        }

        protected virtual void OnCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
        }

        protected virtual bool OnDeleteCurrentRow()
        {
            // EndEdit follows RemoveCurrent so the removal is committed to the underlying list at
            // once.
            _dataSource.RemoveCurrent();
            _dataSource.EndEdit();
            return true;
        }

        protected virtual void OnGridColumnAdded(GridColumn column)
        {
        }

        protected virtual void OnGridColumnAdding(GridColumn column)
        {
        }

        protected virtual void OnGridViewHiddenEditor()
        {
        }

        protected virtual void OnGridViewInitialized()
        {
        }

        protected virtual void OnGridViewLoaded()
        {
        }

        protected virtual void OnGridViewShownEditor()
        {
        }

        protected virtual void OnKeyDown(KeyEventArgs e)
        {
        }

        protected virtual void OnMouseDown(object sender, MouseEventArgs e)
        {
        }

        protected virtual void OnNotifyDataSourceSet()
        {
        }


        protected virtual void OnRowDeleted()
        {
        }

        protected virtual void OnRowDeleting(NotifyRowChangedEventArgs e)
        {
        }

        /// <summary>
        /// Called when [showing editor].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        protected virtual void OnShowingEditor(object sender, CancelEventArgs e)
        {
        }

        protected virtual void OnValidateEditor(BaseContainerValidateEditorEventArgs e, GridColumn focusedColumn)
        {
        }

        public virtual void SetRowPosition()
        {
        }

        public virtual void UpdateNotifyColumns(string sourceColumn, object currentRow)
        {
        }

        /// <summary>
        /// Updates on row changed.
        /// </summary>
        /// <param name="rowHandle">The row handle.</param>
        /// <param name="previousRowHandle">The previous row handle.</param>
        protected virtual void UpdateOnRowChanged(int rowHandle, int previousRowHandle)
        {
        }


        /// <summary>
        /// Update on row count changed.
        /// </summary>
        protected virtual void UpdateRowCountChanged()
        {
        }

        /// <summary>
        /// Waliduje widok
        /// </summary>
        /// <returns>
        /// Zwraca true jeżeli widok przeszedł walidację, w przeciwnym przypadku false
        /// </returns>
        public virtual bool Validate()
        {
            return true;
        }

        protected virtual void ValidateEditorValue(BaseContainerValidateEditorEventArgs e, GridColumn validateColumn)
        {
        }
        #endregion

        #region Public

        /// <summary>
        /// Adds the detail view.
        /// </summary>
        /// <param name="relationName">Name of the relation.</param>
        /// <param name="view">The view.</param>
        public void AddDetailView(string relationName, BaseView view)
        {
            _gridView.AddDetailView(relationName, view);
        }

        /// <summary>
        /// Collapses all details.
        /// </summary>
        public void CollapsAllDetails()
        {
            _gridView.CollapseAllDetails();
        }

        /// <summary>
        /// Usuwa puste linie
        /// </summary>
        /// <param name="bAcceptChanges">if set to <c>true</c> [b accept changes]</param>
        public void DeleteEmptyLines(bool bAcceptChanges)
        {
            if (_dataSource == null || string.IsNullOrEmpty(EmptyLineFilter))
            {
                return;
            }

            DataTable gridDataTable = GetGridDataTable();

            if (gridDataTable == null)
            {
                return;
            }

            // An empty EmptyLineFilter returns early above, because an empty filter would make
            // Select match every row.
            System.Data.DataRow[] emptyRows = gridDataTable.Select(EmptyLineFilter);

            if (emptyRows == null || emptyRows.Length == 0)
            {
                return;
            }

            // Select returns a separate array, so removing rows while looping over it does not
            // disturb the loop. Rows already marked deleted are skipped.
            foreach (System.Data.DataRow r in emptyRows)
            {
                if (r == null || r.RowState == System.Data.DataRowState.Deleted)
                {
                    continue;
                }

                try
                {
                    // Rows.Remove takes the row out of the table entirely instead of marking it
                    // deleted, so no deletion is left to send back to a database.
                    gridDataTable.Rows.Remove(r);
                }
                catch
                {
                    // Dodajemy operację remove w bloku try by uniknąć wyjątku "RowNotInTable"
                    // Wystąpuje, gdy po usunięciu pustych wierszy odświeżane jest Grid i dodawany jest
                    // nowy, pusty wiersz
                }
            }

            // AcceptChanges commits every pending change in the table, not only these removals.
            // Pass false to keep the other row states.
            if (bAcceptChanges)
            {
                gridDataTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Expands the master row.
        /// </summary>
        /// <param name="rowHandle">The row handle.</param>
        /// <param name="relationIndex">Index of the relation.</param>
        public void ExpandMasterRow(int rowHandle, int relationIndex)
        {
            _gridView.ExpandMasterRow(rowHandle, relationIndex);
        }

        /// <summary>
        /// Pobiera dataset zawarty w gridzie
        /// </summary>
        /// <returns></returns>
        [Obsolete("This methos id obsolete, use GetTableSource<T>")]
        public DataTable GetGridDataTable()
        {
            // Tries a DataTable source first. Only if that fails and DataMember is set is the
            // source read as a DataSet. Any other source gives null.
            DataTable dataTable = _dataSource.DataSource as DataTable;
            if (dataTable != null)
            {
                return dataTable;
            }

            if (!string.IsNullOrEmpty(_dataSource.DataMember))
            {
                DataSet dataSet = _dataSource.DataSource as DataSet;
                if (dataSet != null)
                {
                    return dataSet.Tables[_dataSource.DataMember];
                }
            }

            return null;
        }


        /// <summary>
        /// Pobiera table źródłową
        /// </summary>
        /// <typeparam name="T">Typ kolekcji</typeparam>
        /// <returns></returns>
        public T GetSourceTable<T>() where T : DataTable
        {
            if (_dataSource == null)
            {
                throw new ArgumentException("There is no DataSource in controller");
            }

            // Without a DataMember, the source itself is cast to T. A source of another type gives
            // null.
            if (string.IsNullOrEmpty(_dataSource.DataMember))
            {
                return _dataSource.DataSource as T;
            }

            // With a DataMember, the source is cast to DataSet. Any other source type throws
            // InvalidCastException.
            return ((DataSet)_dataSource.DataSource).Tables[_dataSource.DataMember] as T;
        }

        /// <summary>
        /// Pobiera table źródłową
        /// </summary>
        /// <typeparam name="T">Typ kolekcji</typeparam>
        /// <returns></returns>
        public T GetSourceTable<T>(string tableName) where T : DataTable
        {
            if (_dataSource == null)
            {
                throw new ArgumentException("There is no DataSource in controller");
            }

            // The DataSet table is picked by the given name, ignoring DataMember.
            return ((DataSet)_dataSource.DataSource).Tables[tableName] as T;
        }
        /// <summary>
        /// Hides the editor.
        /// </summary>
        public void HideEditor()
        {
            _gridView.HideEditor();
        }

        /// <summary>
        /// Metoda pozwalająca na wyłączenie możliwości edytowania gridu.
        /// </summary>
        /// <param name="isEditable"></param>
        public void SetEditable(bool isEditable)
        {
            mSetEditable(isEditable);
        }

        /// <summary>
        /// Sets the focus on first row.
        /// </summary>
        public void SetFocusOnFirstRow()
        {
            // Focuses handle 0, the first row in the current view order, not necessarily the first
            // row of the source.
            _gridView.SetRowFocused(0);
        }

        #endregion

        #region Protected

        protected MenuItem AddContextMenuItem(string caption, EventHandler handlerOnClick)
        {
            return _gridView.AddMenuItem(caption, handlerOnClick);
        }



        /// <summary>
        /// Metoda czyszcząca selekcję zaznacenia wartości grida, gdy dozwolone jest zaznaczenie tylko jednego wiersza
        /// </summary>
        protected void ClearSelection()
        {
            if (!ChooseOnlyOne)
            {
                return;
            }

            // Every row except the focused one is set to false. For example, with 4 rows and row 2
            // focused, rows 0, 1 and 3 are cleared and row 2 keeps the user's value.
            for (int iter = 0; iter < RowCount; ++iter)
            {
                if (iter.Equals(FocusedRowHandle))
                {
                    continue;
                }

                SetRowCellValue(ColumnNameChoosed, iter, false);
            }
        }

        /// <summary>
        /// Pobiera wartość w komórce grida warstwowego
        /// </summary>
        /// <typeparam name="T">Typ do konwersji</typeparam>
        /// <param name="fieldName">Nazwa kolumny</param>
        /// <param name="rowHandle">Numer indeksu linii</param>
        /// <returns></returns>
        protected T GetCellValue<T>(string fieldName, int rowHandle)
        {
            GridColumn gridColumn = GetColumnByFieldName(fieldName);

            if (gridColumn == null)
            {
                return default(T);
            }

            // Values are read from the focused view, which for master-detail grids may be a detail
            // view, not the main one.
            var view = FocusedView as GridView;
            if (view == null)
            {
                return default(T);
            }

            // A negative handle means "use the focused row". For example, -1 reads from
            // view.FocusedRowHandle.
            int _rowHandle = rowHandle < 0 ? view.FocusedRowHandle : rowHandle;

            object cellValue = view.GetRowCellValue(_rowHandle, fieldName);

            // Null and DBNull both map to default(T). For example, an empty bool cell reads as
            // false.
            if (cellValue == null || cellValue == DBNull.Value)
            {
                return default(T);

            }
            // A direct cast with no conversion. A stored type that differs from T, such as decimal
            // read as double, throws InvalidCastException.
            return (T)cellValue;
        }

        /// <summary>
        /// Pobiera obiekt kolumny na podstawie wartości <paramref name="fieldName"/>
        /// </summary>
        /// <param name="fieldName">Nazwa kolumny</param>
        /// <returns></returns>
        protected GridColumn GetColumnByFieldName(string fieldName)
        {
            // Columns are known only after the view has loaded. Before that, every lookup returns
            // null.
            if (_gridViewColumns == null)
            {
                return null;
            }

            foreach (GridColumn item in _gridViewColumns)
            {
                if (item.FieldName == fieldName)
                {
                    return item;
                }
            }

            // When no column matches this field name exactly, the lookup falls back to the column
            // with the second field name.
            if (fieldName == "DSL_CenaBonowaniaBrutto")
            {
                foreach (GridColumn item in _gridViewColumns)
                {
                    if (item.FieldName == "DSL_CenaBonowaniaNetto")
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Pobiera wiersz odpowiadający danej pozycji w gridzie
        /// </summary>
        /// <param name="rowHandle"></param>
        /// <returns></returns>
        protected DataRow GetDataRow(int rowHandle)
        {
            return _gridView.GetDataRow(rowHandle);
        }

        /// <summary>
        /// Pobiera kolumnę usunięcia
        /// </summary>
        /// <returns></returns>
        protected GridColumn GetDeleteColumn()
        {
            if (_gridViewColumns == null || _gridViewColumns.Count == 0)
            {
                return null;
            }

            GridColumn deleteColumn = null;

            // The delete column is found by its caption, not its field name. Any other column
            // carrying the same caption would be taken for it.
            foreach (GridColumn column in _gridViewColumns)
            {
                if (column.Caption != ColumnDelete)
                {
                    continue;
                }

                deleteColumn = column;
                break;
            }

            return deleteColumn;
        }

        /// <summary>
        /// Pobiera nazwę kolumny wyświetlanej za kolumną przekazaną w parametrze
        /// </summary>
        /// <param name="sourceColumn"></param>
        /// <returns></returns>
        protected GridColumn GetNextColumn(string sourceColumn)
        {
            // Sorts the shared column list in place. Later index-based code and the order in the
            // list itself see the sorted order.
            _gridViewColumns.Sort(new GridColumnComparer());

            for (int i = 0; i < _gridViewColumns.Count; i++)
            {
                if (_gridViewColumns[i].FieldName == sourceColumn)
                {
                    // A next column counts only when its VisibleIndex is above 0. A hidden column
                    // (-1) or a column at position 0 yields null.
                    if (i + 1 < _gridViewColumns.Count && _gridViewColumns[i + 1].VisibleIndex > 0)
                    {
                        return _gridViewColumns[i + 1];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Otwiera popup edytora wartości komórki
        /// </summary>
        /// <param name="fieldName"></param>
        protected void OpenPopUpEditor(string fieldName)
        {
            _gridView.OpenPopUpEditor(fieldName);
        }

        /// <summary>
        /// Odświeża dane w widoku.
        /// </summary>
        protected void RefreshData()
        {
            _gridView.RefreshData();
        }

        /// <summary>
        /// Removes the sorted columns.
        /// </summary>
        protected void RemoveSortedColumns()
        {
            _gridView.RemoveSortedColumns();
        }
        /// <summary>
        /// Ustawia atrybut określający czy dana kolumna jest edytowalna
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="isEditable">if set to <c>true</c> [is editable].</param>
        protected void SetColumnEditable(GridColumn column, bool isEditable)
        {
            if (column == null)
            {
                return;
            }

            // All three options switch together, so a non-editable column can neither be edited
            // nor focused.
            column.OptionsColumn.AllowEdit = isEditable;
            column.OptionsColumn.ReadOnly = !isEditable;
            column.OptionsColumn.AllowFocus = isEditable;
        }

        /// <summary>
        /// Ustawia atrybut określający czy dana kolumna jest edytowalna
        /// </summary>
        /// <param name="fieldName">The field</param>
        /// <param name="isEditable">if set to <c>true</c> [is editable].</param>
        protected void SetColumnEditable(string fieldName, bool isEditable)
        {
            GridColumn column = GetColumnByFieldName(fieldName);

            if (column != null)
            {
                SetColumnEditable(column, isEditable);
            }
        }

        /// <summary>
        /// Sets the column visibility.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="isVisible">if set to <c>true</c> [is visible].</param>
        protected void SetColumnVisibility(string fieldName, bool isVisible)
        {
            GridColumn gridColumn = GetColumnByFieldName(fieldName);

            if (gridColumn != null)
            {
                SetColumnVisibility(gridColumn, isVisible);
            }
        }

        protected void SetColumnVisibility(GridColumn column, bool isVisible)
        {
            // Hiding sets VisibleIndex to -1. Showing keeps the current index and sets Visible
            // last.
            column.VisibleIndex = isVisible ? column.VisibleIndex : -1;
            column.Visible = isVisible;
        }

        /// <summary>
        /// Ustawia wartość komórki w gridzie
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="rowHandle"></param>
        /// <param name="value"></param>
        protected void SetRowCellValue(string fieldName, int rowHandle, object value)
        {
            _gridView.SetRowCellValue(rowHandle, fieldName, value);
        }

        /// <summary>
        /// Updates the summary columns.
        /// </summary>
        protected void UpdateSummaryColumns()
        {
            _gridView.UpdateSummaryColumns();
        }


        #endregion

        #region private
        private void AddDeleteColumn()
        {
            // The column is added only when deleting is allowed, the column list is not empty, and
            // no column with the delete caption exists yet. Repeated calls therefore add at most
            // one delete column.
            if (!AllowDelete || !CanAddDeleteColumn())
            {
                return;
            }

            // The delete column is placed at the current column count, so it comes after the
            // columns already in the view.
            GridColumn deletColumn = BudowniczyKolumn.BudujKolumnePrzycisku(ColumnDelete, _gridView.ColumnCount, HandlerRemoveRowEventHandler, 50, false);
            {
                // Focus is allowed on the delete column so its button can receive clicks even when
                // other columns are read-only.
                deletColumn.OptionsColumn.AllowFocus = true;
            }

            // The column goes into both the controller list and the view. RemoveDeleteColumn
            // removes it from both, and lookups by caption depend on it being in the list.
            _gridViewColumns.Add(deletColumn);
            _gridView.AddColumn(deletColumn);
        }

        /// <summary>
        /// Metoda sprawdzająca czy można dodać kolumnę usuwania
        /// </summary>
        /// <returns></returns>
        private bool CanAddDeleteColumn()
        {
            if (_gridViewColumns == null || _gridViewColumns.Count == 0)
            {
                return false;
            }

            foreach (GridColumn column in _gridViewColumns)
            {
                if (column.Caption == ColumnDelete)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Usuwa bieżący wiersz ze źródła danych z uwzględnieniem delegatów
        /// </summary>
        private void DeleteRow()
        {
            // The focused handle and current item are captured before removal. The same arguments
            // go to RowDeleting and RowDeleted, so RowDeleted still refers to the row that is
            // gone.
            var eventArgs = new NotifyRowChangedEventArgs(_gridView.FocusedRowHandle, _gridView.NotifyBindingSource.Current);
            OnRowDeleting(eventArgs);

            if (RowDeleting != null)
            {
                RowDeleting(this, eventArgs);
            }

            // OnRowDeleted is called whatever OnDeleteCurrentRow returns. The public RowDeleted
            // event is raised only on success.
            bool success = OnDeleteCurrentRow();
            OnRowDeleted();

            if (success && RowDeleted != null)
            {
                RowDeleted(this, eventArgs);
            }
        }

        private void GridViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            ValidateEditorValue(e, _gridView.FocusedColumn);
        }

        private void InitalizeGridView()
        {
            // Deleting is only possible in an editable grid, so AllowDelete forces AllowEdit on
            // before the columns are built.
            if (!AllowEdit && AllowDelete)
            {
                AllowEdit = true;
            }

            // Validators are rebuilt on every load. Dictionary.Add throws if two INotifyGridColumn
            // columns share a FieldName.
            _columnValidators = new Dictionary<string, INotifyGridColumn>();
            _gridViewColumns = GridViewColumns;

            // With no columns, the view is hidden and the method ends early, so no delete column
            // is added.
            if (_gridViewColumns.Count == 0)
            {
                _gridView.Hide();
                return;
            }

            foreach (GridColumn column in _gridViewColumns)
            {
                if (column is INotifyGridColumn)
                {
                    _columnValidators.Add(column.FieldName, (INotifyGridColumn)column);
                }

                // Each column gets a hook before and after it is added to the view. The delete
                // column is added afterwards and gets neither hook.
                OnGridColumnAdding(column);
                _gridView.AddColumn(column);
                OnGridColumnAdded(column);
            }

            AddDeleteColumn();
        }

        private bool IsCellValueValid(string sourceColumn, int rowHandle)
        {
            // A column without a registered validator always counts as valid.
            return !_columnValidators.ContainsKey(sourceColumn) || _columnValidators[sourceColumn].IsValid(rowHandle);
        }

        /// <summary>
        /// Usuwa dodatkową kolumnę z usuwaniem
        /// </summary>
        private void RemoveDeleteColumn()
        {
            GridColumn deleteColumn = GetDeleteColumn();

            if (deleteColumn == null)
            {
                return;
            }

            _gridViewColumns.Remove(deleteColumn);
            _gridView.RemoveColumn(deleteColumn);
        }


        #endregion

        #endregion
    }
}
