/*
 * Shows resources as rows and time slots as columns in a DevExpress pivot grid, where each cell is
 * one ChartGridResource item from a flat list that callers can book, move, resize and cancel with
 * the mouse. Initialize fills that list from IChartGridDataSource through ChartGridIntervalHelper
 * and binds it, and OnLoaded then builds the context menu, event handlers and pivot fields. A left
 * click keeps a clone of the clicked booked cell. Dragging enters editing mode, each mouse move
 * re-marks the tentative range on the list items, and mouse up raises ChartGridResourceDateChanged
 * or restores the original cells. Selected free cells are grouped into contiguous runs per
 * resource and passed to BeforeBookResources, BookResources and AfterBookResources. Cell drawing
 * is fully custom, and a separate XtraReport builds the print preview from the same data and
 * prefilter.
 */
namespace Kontrolki.ChartGrid.Components
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.IO;
  using System.Text;
  using System.Windows.Forms;
  using DevExpress.Data.Filtering;
  using DevExpress.Data.PivotGrid;
  using DevExpress.Utils;
  using DevExpress.Utils.Drawing;
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraPivotGrid;
  using DevExpress.XtraPivotGrid.Data;
  using DevExpress.XtraPivotGrid.ViewInfo;
  using DevExpress.XtraReports.UI;
  using DevExpress.XtraReports.UI.PivotGrid;
  using DevExpress.XtraScheduler;
  using Kontrolki.ChartGrid.Comparators;
  using Kontrolki.ChartGrid.CustomFieldFormatter;
  using Kontrolki.ChartGrid.EventArguments;
  using Kontrolki.ChartGrid.Enums;
  using Kontrolki.ChartGrid.Views;
  using PivotGridCustomPainting.Comparators;
    
  /// <summary>
  /// Kontrola wykresu zasobów
  /// </summary>
  public class ChartGrid : PivotGridControl, IChartGrid
  {
    /// <summary>
    /// id lokalu
    /// </summary>
    int _lokid;

    /// <summary>
    /// Właściwość id lokalu
    /// </summary>
    public int LOKID
    {
      // Passed as the last argument to ChartGridDataSource.GetChartResources in Initialize, so it
      // has to be set before Initialize for the wanted data to be loaded.
      get
      {
        return _lokid;
      }
      set
      {
        _lokid = value;
      }
    }

    /// <summary>
    /// Komunikat w oknie kontekstowym UI z kordynatami
    /// </summary>
    private Kontrolki.ChartGrid.Views.CoordinatesChartGrid _coordinatesChartGrid;
    /// <summary>
    /// przechowuje dane wybranego zasobu w trybie edycyjnym przez użytkownika
    /// </summary>
    private ChartGridResource _editingResource = null;
    /// <summary>
    /// id poprzedniego zasobu
    /// </summary>
    private int _lastResourceId = 0;
    /// <summary>
    /// Bierzący okres wskazywany przez mysz
    /// </summary>
    private DateTime _currentPeriod = DateTime.MinValue;
    /// <summary>
    /// Początkowa pozycja kursora
    /// </summary>
    private Point _beginMouseLocation;
    /// <summary>
    /// Id zasobu nad którym obecnie znajduje się kursor
    /// </summary>
    private int _currentResourceId;
    /// <summary>
    /// Określa czy użytkownik wcisnął klawisz Shift
    /// </summary>
    private bool _isShiftPressed;
    /// <summary>
    /// Określa czy inicjalizacja obsługi pozioniej skrolki została już zrobiona
    /// </summary>
    private bool _isScrollBarInitialized = false;
    /// <summary>
    /// Zdarzenie wywoływane gdy użytkownik kilnie na zasobie
    /// </summary>
    public event EventHandler<DataRowAreaClickedEventArgs> DataRowAreaClick;
    /// <summary>
    /// Zdarzenie wywoływane gdy użytkownik wciśnie prawy przycisk myszy
    /// </summary>
    public event EventHandler<ChartGridShowContextMenuEventArgs> ChartGridShowContextMenu;
    /// <summary>
    /// Zdarzenie wywoływane gdy użytkownik zatrzyma kursor myszy nad zasobem
    /// </summary>
    public event EventHandler<ReservationToolTipInfoEventArgs> ShowReservationTooltip;
    /// <summary>
    /// Zdarzenie wywoływane w momencie początku przesunięcia poziomej skrolki
    /// </summary>
    public event EventHandler<ChartGridScrollBarChanged> ScrollBarValueChanged;
    /// <summary>
    /// Zdarzenie wywoływane w momencie zmiany daty zasobu do edycji
    /// </summary>
    public event EventHandler<ChartGridResourceDateChangedEventArgs> ChartGridResourceDateChanged;
    /// <summary>
    /// Określa czy możliwość edycji została wyłączona a podgląd został wyłączony
    /// </summary>
    private bool _isReadOnly;
    /// <summary>
    /// Określa czy użytkownik edytuje zasób
    /// </summary>
    private bool _isEditingMode;
    /// <summary>
    /// Pobranie lub wystawienie flagi czy użytkownik jest w trybie edycji zasobu
    /// </summary>
    public bool IsEditingMode
    {
      get
      {
        return _isEditingMode;
      }
      // Only leaving editing mode has side effects; entering it keeps the clone, editing mode and
      // start date that the mouse click and move handlers have already prepared.
      private set
      {
        _isEditingMode = value;
        if (_isEditingMode)
        {
          return;
        }

        // Setting false drops the held clone, the drag mode, the Shift flag and every remembered
        // edit date and resource id, so the next drag starts from a clean state and the fallback
        // range in SetChartGridResourceToDraw is empty again.
        _editingResource = null;
        _chartGridEditingMode = ChartGridEditingMode.None;
        _isShiftPressed = false;

        _startEditDate = DateTime.MinValue;
        _lastStartEditDate = DateTime.MinValue;
        _lastEndEditDate = DateTime.MinValue;
        _lastResourceId = 0;
      }
    }

    /// <summary>
    /// Flaga czy możliwość edycji jest dostępna
    /// </summary>
    public bool IsReadOnly
    {
      get
      {
        return _isReadOnly;
      }
      // When true, HandlerMakeBookingClick does nothing, free selected cells get no selection
      // gradient, and every drawn cell clears the cell selection, so a selection never survives a
      // repaint.
      set
      {
        _isReadOnly = value;
      }
    }

    /// <summary>
    /// Czcionka do rysowania znaków
    /// </summary>
    private readonly Font _displayTextFont;
    /// <summary>
    /// Format stringa na czcionke
    /// </summary>
    private readonly StringFormat _displayFontFormat;
    /// <summary>
    /// Aktualny zakres roboczy wykresu grupowego
    /// </summary>
    public HourMode ChartGridHourMode { get; set; }
    /// <summary>
    /// Początek roboczy godzin wykresu grupowego
    /// </summary>
    private int _beginHour;
    /// <summary>
    /// Zakończenie roboczy godzin wykresu grupowego
    /// </summary>
    private int _endHour;
    /// <summary>
    /// Wskazuje czy ma się pojawić kontekstowe menu zasobu
    /// </summary>
    private bool _useDefaultContextMenu = true;
    /// <summary>
    /// Kontekstowe menu zasobu
    /// </summary>
    private ContextMenu _contextMenu;
    /// <summary>
    /// Zdarzenie wywoływane przed dodaniem nowej rezerwacji do wykresu grupowego
    /// </summary>
    public event EventHandler<ResourceBookingInfoEventArgs> BeforeBookResources;
    /// <summary>
    /// Zdarzenie wywoływane przy dodaniu nowej rezerwacji do wykresu grupowegu
    /// </summary>
    public event EventHandler<ResourceBookingInfoEventArgs> BookResources;
    /// <summary>
    /// Zdarzenie wywoływane w momencie edycji rezerwacji
    /// </summary>
    public event EventHandler<ResourceBookingChangingEventArgs> BookingResourceChanging;
    /// <summary>
    /// Zdarzenie wywoływane po dodaniu nowej rezerwacji do wykresu grupowego
    /// </summary>
    public event EventHandler<ResourceBookingInfoEventArgs> AfterBookResources;
    /// <summary>
    /// Zdarzenie wywoływane po usunięciu zasobu z kratki wykresu grupowego
    /// </summary>
    public event EventHandler<ResourceBookingInfoEventArgs> DeleteBookedResources;
    /// <summary>
    /// Aktualna metoda rezerwacji w trybie edycyjnym
    /// </summary>
    private ChartGridEditingMode _chartGridEditingMode = ChartGridEditingMode.None; 
    /// <summary>
    /// Tytuł pozycji menu dla rezerwacji 
    /// </summary>
    public string BookingMenuItemCaption
    {
      set
      {
        // The menu items exist only after InitializeContextMenu has run in OnLoaded with
        // UseDefaultContextMenu true; a value set before that is silently dropped.
        if (_bookingMenuItem != null)
        {
          _bookingMenuItem.Text = value;
        }
      }
    }
    /// <summary>
    /// Widoczność pozycji menu dla rezerwacji 
    /// </summary>
    public bool BookingMenuItemVisible
    {
      set
      {
        // Same rule as the caption: without the default menu item built in OnLoaded the assignment
        // is ignored.
        if (_bookingMenuItem != null)
        {
          _bookingMenuItem.Visible = value;
        }
      }
    }
    /// <summary>
    /// Określa czy ma być użyte domyślne menu kontekstowe
    /// </summary>
    public bool UseDefaultContextMenu
    {
      get
      {
        return _useDefaultContextMenu;
      }
      // Read only by InitializeContextMenu during OnLoaded, so it has to be set before the control
      // loads; changing it later neither builds nor removes the menu.
      set
      {
        _useDefaultContextMenu = value;
      }
    }
    /// <summary>
    /// Tytuł pozycji menu dla anulowania rezerwacji 
    /// </summary>
    public string DeleteMenuItemCaption
    {
      set
      {
        // Ignored until the default delete item has been created in OnLoaded.
        if (_deleteBooking != null)
        {
          _deleteBooking.Text = value;
        }
      }
    }
    /// <summary>
    /// Nazwa nagłówka kolumny grup zasobów
    /// </summary>
    public string ResourceGroupColumnCaption
    {
      set
      {
        // The field is created by InitializeChartGridColumns in OnLoaded, so a caption set earlier
        // is dropped, and InitializeChartGridColumns itself sets a mode-dependent caption at load
        // time.
        if (_fieldResourceGroup == null)
        {
          return;
        }

        // BeginUpdate and EndUpdate wrap the change so that the pivot lays itself out once, after
        // the caption is set.
        BeginUpdate();
        _fieldResourceGroup.Caption = value;
        EndUpdate();
      }
    }
    /// <summary>
    /// Nazwa nagłówka kolumny zasobu
    /// </summary>
    public string ResourceColumnCaption
    {
      set
      {
        // Same rule as the group caption: no effect before OnLoaded has created the resource
        // field.
        if (_fieldResource == null)
        {
          return;
        }

        BeginUpdate();
        _fieldResource.Caption = value;
        EndUpdate();
      }
    }
    /// <summary>
    /// Źródło danych Grafiku Gości
    /// </summary>
    public IChartGridDataSource ChartGridDataSource
    {
      get
      {
        return _chartGridResourceProvider;
      }
      // Besides Initialize, cell drawing calls IsOpen on this provider, and AppearanceSettings
      // reads its colors from it, so it should be set before the grid paints any data.
      set
      {
        _chartGridResourceProvider = value;
      }
    }

    /// <summary>
    /// Aktualne źródło danych Grafiku
    /// </summary>
    private IChartGridDataSource _chartGridResourceProvider;

    /// <summary>
    /// Właściwość przechowująca wszystkie pozycje menu kontekstowego
    /// </summary>
    public IList<ChartGridMenuItem> ChartGridContextMenuItems
    {
      // The live backing list is returned. Items added before OnLoaded are sorted together with
      // the two default items and copied into the context menu. Items added later are not copied,
      // and with UseDefaultContextMenu false no menu is built at all.
      get
      {
        return _chartGridContextMenuItems;
      }
    }

    /// <summary>
    /// Pozycja menu umożliwiająca dokonanie rezerwacji
    /// </summary>
    private ChartGridMenuItem _bookingMenuItem;

    /// <summary>
    /// Pozycja menu umożliwiająca anulowanie rezerwacji
    /// </summary>
    private ChartGridMenuItem _deleteBooking;

    /// <summary>
    /// Flaga informujaca czy zakres czasu wykresu jest podany w minutach
    /// </summary>
    private bool HasIntervalInMinutes
    {
      get
      {
        // A non-zero ChartInterval switches the grid to minute mode, in which an Interval column
        // is added and each cell covers ChartInterval minutes.
        return ChartInterval != 0;
      } 
    }
    /// <summary>
    /// Początek roboczy wykresu grupowego
    /// </summary>
    public int BeginHour
    {
      get
      {
        return _beginHour;
      }
      // Passed to ChartGridIntervalHelper.InsertIntervals and used by GetSpaCellIndex when a
      // minute-mode booking runs past midnight.
      set
      {
        _beginHour = value;
      }
    }
    /// <summary>
    /// Zakończenie roboczy wykresu grupowego
    /// </summary>
    public int EndHour
    {
      get
      {
        return _endHour;
      }
      // Like BeginHour, passed to InsertIntervals and used by GetSpaCellIndex to count the cells
      // left in the first day of a multi-day booking.
      set
      {
        _endHour = value;
      }
    }

    /// <summary>
    /// Zakres czasu na wykresie grupowym
    /// </summary>
    public int ChartInterval
    {
      get
      {
        return _interval;
      }
      // Read by InitializeChartGridColumns and by the coordinates window created in OnLoaded, so
      // it should be set before the control loads. Zero selects day mode, where each day has two
      // cells with Hour 0 and Hour 1. Any other value is the width of one cell in minutes.
      set
      {
        _interval = value;
      }
    }

    /// <summary>
    /// Aktywny zakres czasu na wykresie gości
    /// </summary>
    private int _interval;

    /// <summary>
    /// Zmienna przechowuje maksymalną ilość dni
    /// </summary>
    private int _maxDays = 5;

    /// <summary>
    /// Maksymalna ilość dni na wykresie
    /// </summary>
    public int MaxDays
    {
      get
      {
        return _maxDays;
      }
      // Passed to InsertIntervals in Initialize; a change takes effect on the next Initialize
      // call.
      set
      {
        _maxDays = value;
      }
    }

    /// <summary>
    /// Tekst pytania podczas usuwania zasobu
    /// </summary>
    public string DeleteResourceQuestion
    {
      get
      {
        return _deleteResourceQuestion;
      }
      // Shown together with DeleteResourceTitle in the Yes/No box of HandlerDeleteBookingClick.
      set
      {
        _deleteResourceQuestion = value;
      }
    }
    /// <summary>
    /// Tekst pytania podczas usuwania zasobu
    /// </summary>
    private string _deleteResourceQuestion = NapisyKontrolek.Napis("Czy na pewno chcesz usunąć zaznaczone zasoby?");
    /// <summary>
    /// Tytuł pytania podczas usuwania zasobu
    /// </summary>
    public string DeleteResourceTitle
    {
      get
      {
        return _deleteResourceTitle;
      }
      set
      {
        _deleteResourceTitle = value;
      }
    }

    /// <summary>
    /// Tytuł pytania podczas usuwania zasobu
    /// </summary>
    private string _deleteResourceTitle = NapisyKontrolek.Napis("Usuwanie zasobów");

    /// <summary>
    /// Zmienna przechowywująca informację czy sortowanie ma być niestandardowe
    /// </summary>
    private bool _useCustomSortOrder;

    /// <summary>
    /// Informuje czy sortowanie ma być niestandardowe
    /// </summary>
    public bool UseCustomSortOrder
    {
      get
      {
        return _useCustomSortOrder;
      }
      // Checked by HandlerChartGridCustomFieldSort, and it only changes the order of the
      // ResourceGroupName field.
      set
      {
        _useCustomSortOrder = value;
      }
    }

    /// <summary>
    /// Wczytanie zasobów wykresu z źródła danych dla wskazanego okresu
    /// </summary>
    /// <param name="beginDate">data początkowa</param>
    /// <param name="endDate">data końcowa</param>
    /// <param name="visibleType">rodzaj widocznych zasobów</param>
    /// <param name="czyPokazywacZakonczone">czy pokazywać zakończone rezerwacje</param>
    public void Initialize(DateTime beginDate, DateTime endDate, ChartGridVisibleType visibleType, bool czyPokazywacZakonczone)
    {
      // Without a data source nothing is loaded, and the scroll bar handler is not attached
      // either.
      if (ChartGridDataSource == null)
      {
        return;
      }

      // The helper is created on the first call and reused on later ones.
      if (_chartGridIntervalHelper == null)
      {
        _chartGridIntervalHelper = new ChartGridIntervalHelper();
      }

      // The same list instance is cleared and refilled, so that once it is bound as DataSource the
      // grid keeps pointing at it and later calls only need RefreshData.
      _chartGridResources.Clear();
      // The raw resources for the period are passed through InsertIntervals, which receives
      // MaxDays, ChartInterval, BeginHour and EndHour; its result becomes the cells of the grid.
      _chartGridResources.AddRange(_chartGridIntervalHelper.InsertIntervals(ChartGridDataSource.GetChartResources(beginDate, endDate, visibleType, czyPokazywacZakonczone, LOKID), this.MaxDays, ChartInterval, BeginHour, EndHour));
      // The first call binds the list, and every later call only refreshes the already bound data.
      if (DataSource == null)
      {
        DataSource = _chartGridResources;
      }
      else
      {
        RefreshData();
      }

      // The flag keeps the ValueChanged subscription to one; without it every Initialize would add
      // another handler and raise ScrollBarValueChanged several times per scroll.
      if (_isScrollBarInitialized)
      {
        return;
      }

      // The position is set before the handler is attached, so this initial change does not raise
      // ScrollBarValueChanged.
      HScrollValue = 1;
      this.HScrollBar.ValueChanged += new EventHandler(this.HandlerHorizontalScrollBarValueChanged);
      _isScrollBarInitialized = true;
    }

    /// <summary>
    /// Właściwość ustawiająca i pobierająć pozycję poziomej skrolki
    /// </summary>
    public int HScrollValue
    {
      get
      {
        return this.HScrollBar.Value;
      }
      set
      {
        // After Initialize, setting the value raises the scroll handler, which may raise
        // ScrollBarValueChanged when the new value is at either end.
        this.HScrollBar.Value = value;
      }
    }

    private void HandlerHorizontalScrollBarValueChanged(object sender, EventArgs e)
    {
      bool hScrollMin = IsHScrollMin();
      bool hScrollMax = IsHScrollMax();

      // The event is raised only when the thumb reaches the left or the right end and someone
      // subscribes; scrolling in between is ignored.
      if (ScrollBarValueChanged == null || (!hScrollMax && !hScrollMin))
      {
        return;
      }

      // The handler is detached while subscribers run so that they can move the scroll bar, for
      // example after loading more periods, without re-entering this method. It is attached again
      // afterwards.
      HScrollBar.ValueChanged -= new EventHandler(this.HandlerHorizontalScrollBarValueChanged);
      // The arguments carry whether the left end was reached and the current Maximum.
      ScrollBarValueChanged(this, new ChartGridScrollBarChanged(hScrollMin, HScrollBar.Maximum));
      HScrollBar.ValueChanged += new EventHandler(this.HandlerHorizontalScrollBarValueChanged);
    }

    /// <summary>
    /// Zmienna określa czy skrolka pozioma znajduje się z prawej strony
    /// </summary>
    private bool IsHScrollMax()
    {
      // The thumb is at the right end when Value plus LargeChange reaches Maximum plus one. For
      // example, Maximum 99, LargeChange 20 and Value 80 give 100 == 100.
      return ((this.HScrollBar.Maximum + 1) == (this.HScrollBar.LargeChange + this.HScrollBar.Value));
    }

    /// <summary>
    /// Zmienna określa czy skrolka pozioma znajduje się z lewej strony
    /// </summary>
    private bool IsHScrollMin()
    {
      return this.HScrollBar.Value == 0;
    }

    public ChartGrid()
    {
      // Only view options, alignment, the cell font and the string format are set here. The menu,
      // the handlers and the fields wait for OnLoaded, because they depend on properties that
      // callers set after construction.
      SetGridOptionsView();
      ChartGridHourMode = HourMode.None;
      Appearance.FieldValue.TextOptions.HAlignment = HorzAlignment.Center;

      OptionsBehavior.HorizontalScrolling = PivotGridScrolling.CellsArea;
      this.OptionsSelection.EnableAppearanceFocusedCell = true;
      // Font and format are used by DrawBookingSign for booking text; GetStringPart changes
      // _displayFontFormat.Alignment before each piece of text is drawn.
      this._displayTextFont = new Font("Courier New", 8f, FontStyle.Bold);
      this._displayFontFormat = new StringFormat();
      this._displayFontFormat.Alignment = StringAlignment.Center;
    }

    /// <summary>
    /// Inicjalizacja menu, zdarzeń i kolumn po załadowaniu kontrolki
    /// </summary>
    protected override void OnLoaded()
    {
      base.OnLoaded();
      // In the designer the grid stays without fields, menu and handlers.
      if (DesignMode)
      {
        return;
      }

      InitializeContextMenu();
      InitializeEventHandlers();
      // Columns are created before SetColumnAppearance because that method walks the Fields
      // collection and locks each field.
      InitializeChartGridColumns();
      SetColumnAppearance();

      // The coordinates window exists only while a debugger is attached; otherwise every
      // SetCoordinates call returns at once.
      if (!Debugger.IsAttached)
      {
        return;
      }

      _coordinatesChartGrid = new Kontrolki.ChartGrid.Views.CoordinatesChartGrid(ChartInterval);
      _coordinatesChartGrid.TopMost = true;
    }

    /// <summary>
    /// Inicjalizacja kontekstowego menu
    /// </summary>
    private void InitializeContextMenu()
    {
      // With the default menu switched off, no ContextMenu is built, so MouseUp never shows one,
      // even if callers added items.
      if (!UseDefaultContextMenu)
      {
        return;
      }

      _bookingMenuItem = new ChartGridMenuItem("Rezerwuj", new EventHandler(this.HandlerMakeBookingClick), -1, false);
      _deleteBooking = new ChartGridMenuItem("Anuluj", new EventHandler(this.HandlerDeleteBookingClick), 10, true);
      ChartGridContextMenuItems.Add(_bookingMenuItem);
      ChartGridContextMenuItems.Add(_deleteBooking);

      // The list is sorted with ChartGridMenuItemComparer before copying, so the default items and
      // the items added by callers appear in the order that the comparer gives.
      _chartGridContextMenuItems.Sort(new ChartGridMenuItemComparer());
      _contextMenu = new ContextMenu();
      foreach (ChartGridMenuItem menuItem in ChartGridContextMenuItems)
      {
        _contextMenu.MenuItems.Add(menuItem);
      }
    }
    /// <summary>
    /// Inicjalizacja obsługi zdarzeń
    /// </summary>
    private void InitializeEventHandlers()
    {
      // The handlers are attached once, from OnLoaded; editing, booking, custom sorting and
      // drawing all depend on this subscription.
      this.MouseUp += new MouseEventHandler(this.HandlerChartGridMouseUp);
      this.MouseDown += new MouseEventHandler(this.HandlerChartGridMouseDown);
      this.MouseMove += new MouseEventHandler(this.HandlerChartGridMouseMove);
      this.MouseClick += new MouseEventHandler(this.HandlerChartGridMouseClick);
      this.CellDoubleClick += new PivotCellEventHandler(this.HandlerChartGridCellDoubleClick);
      this.KeyUp += new KeyEventHandler(this.HandlerChartGridKeyUp);
      this.KeyDown += new KeyEventHandler(this.HandlerChartGridKeyDown);
      this.CustomDrawCell += new PivotCustomDrawCellEventHandler(this.HandlerChartGridCustomDrawCell);
      this.ShowMenu += new PivotGridMenuEventHandler(this.HandlerShowMenu);
      this.CustomFieldSort += new PivotGridCustomFieldSortEventHandler(this.HandlerChartGridCustomFieldSort);
    }

    /// <summary>
    /// Zdarzenie na wciśnięcie klawisza klawiatury
    /// </summary>
    private void HandlerChartGridKeyDown(object sender, KeyEventArgs e)
    {
      // The flag becomes true only when the key pressed is Shift; pressing any other key clears
      // it. GetCurrentCursor uses it to choose resizing instead of moving.
      _isShiftPressed = (e.KeyCode == Keys.ShiftKey);
    }

    /// <summary>
    /// Nadanie odpowiedziego kursora myszy w trakcie edycji
    /// </summary>
    /// <param name="diagramGridResource">zasób wskazany kursorem</param>
    /// <returns>kursor myszy</returns>
    private Cursor GetCurrentCursor(ChartGridResource diagramGridResource)
    {
      // Free cells, and positions outside data cells, keep the default cursor and leave the
      // editing mode as it is.
      if (diagramGridResource == null || !diagramGridResource.IsBooked)
      {
        return Cursors.Default;
      }

      // While a clone is held, a different booking under the mouse is not editable, so no resize
      // or move cursor is shown.
      if (_editingResource != null && _editingResource.BookingDetailId != diagramGridResource.BookingDetailId)
      {
        return Cursors.Default;
      }

      // This call also decides the drag behavior: MouseMove calls it before a drag starts, so the
      // mode in force when editing begins comes from here.
      _chartGridEditingMode = ChartGridEditingMode.Moving;
      if (_isShiftPressed && diagramGridResource.IsFirstBookedPeriod)
      {
        _chartGridEditingMode = ChartGridEditingMode.DrawOutLeft;
      }

      // This check runs after the left-edge check, so on a one-cell booking, which is both first
      // and last, Shift selects DrawOutRight.
      if (_isShiftPressed && diagramGridResource.IsLastBookedPeriod)
      {
        _chartGridEditingMode = ChartGridEditingMode.DrawOutRight;
      }

      if (_chartGridEditingMode != ChartGridEditingMode.Moving)
      {
        return Cursors.VSplit;
      }

      return Cursors.SizeAll;
    }

    private void HandlerChartGridKeyUp(object sender, KeyEventArgs e)
    {
      // Releasing Ctrl books the current selection through the same path as the menu item; the
      // sender is the control itself, so with no selected cells nothing is booked.
      _isShiftPressed = false;
      if (e.KeyValue == (int)Keys.ControlKey)
      {
        this.HandlerMakeBookingClick(this, e); 
      }
    }

    /// <summary>
    /// Zdarzenie na wywołanie domyślnego menu
    /// </summary>
    private void HandlerShowMenu(object sender, PivotGridMenuEventArgs e)
    {
      // Every built-in pivot menu is suppressed; the booking menu is shown from
      // HandlerChartGridMouseUp instead.
      e.Allow = false;
    }

    /// <summary>
    /// Zdarzenie na dwukrotne kliknięcie myszą ma kratce reprezentującej rezerwację
    /// </summary>
    private void HandlerChartGridCellDoubleClick(object sender, PivotCellEventArgs e)
    {
      // A double click during a drag is ignored, so the edit in progress is not interrupted.
      if (IsEditingMode)
      {
        return;
      }

      IsEditingMode = false;
      using (PivotDrillDownDataSource pivotDataSource = e.CreateDrillDownDataSource())
      {
        // The reservation id comes from the first drill-down row of the clicked cell; zero marks a
        // free cell.
        long reservationId = (long)pivotDataSource.GetValue(0, "ReservationId");
        ChartGridResource muliSelectedListItem = GetChartGridResource(pivotDataSource, 0);
        // Free cells, and the case with no subscriber, raise nothing.
        if (reservationId == 0 || BookingResourceChanging == null)
        {
          return;
        }

        // The first argument is true in day mode (ChartInterval 0), as in every other event built
        // by this control.
        ResourceBookingChangingEventArgs args = new ResourceBookingChangingEventArgs(ChartInterval == 0, reservationId);
        args.ChartGridResource = muliSelectedListItem;
        // Refreshes the diagnostic window without a mouse position, which shows as (-1, -1).
        SetCoordinates(null);
        this.BookingResourceChanging(this, args);
      }
    }

    /// <summary>
    /// Zdarzenie na zmianę sortowania
    /// </summary>
    private void HandlerChartGridCustomFieldSort(object sender, PivotGridCustomFieldSortEventArgs e)
    {
      // All other fields, and this one with the flag off, keep the pivot's default ordering.
      if (!UseCustomSortOrder || e.Field.FieldName != "ResourceGroupName")
      {
        return;
      }

      e.Handled = true;
      // SortOrder is read as a byte from the list rows of both group values. For example, 2
      // against 5 gives -1, so the group with 2 comes first.
      byte first = (byte)e.GetListSourceColumnValue(e.ListSourceRowIndex1, "SortOrder");
      byte second = (byte)e.GetListSourceColumnValue(e.ListSourceRowIndex2, "SortOrder");

      if (first > second)
      {
        e.Result = 1;
      }
      else if (first < second)
      {
        e.Result = -1;
      }
      else
      {
        e.Result = 0;
      }
    }

    /// <summary>
    /// Zdarzenie na poruszanie kursorem myszy
    /// </summary>
    private void HandlerChartGridMouseMove(object sender, MouseEventArgs e)
    {
      // Everything below, including drag editing, cursor tracking and the row and column
      // highlight, runs only when ShowReservationTooltip has a subscriber.
      if (this.ShowReservationTooltip == null)
      {
        return;
      }

      // A drag starts when the left button is held while a clicked booking clone exists. The start
      // date is the period found by the previous move event, and the mouse position is kept for
      // the hit test in MouseUp.
      if (!IsEditingMode && e.Button == MouseButtons.Left && _editingResource != null)
      {
        IsEditingMode = true;
        _startEditDate = _currentPeriod;
        _beginMouseLocation = e.Location;
      }

      Cursor cursor = Cursors.Default;
      PivotGridHitInfo hitInfo = this.CalcHitInfo(e.Location);

      if (hitInfo == null || hitInfo.HitTest != PivotGridHitTest.Cell || hitInfo.CellInfo == null)
      {
        // Outside data cells the hover trackers are reset, which removes the highlight that cell
        // drawing paints for the hovered row and column.
        _currentResourceId = -1;
        _currentPeriod = DateTime.MinValue;
      }
      else
      {
        ChartGridResource reservation = GetChartGridResource(hitInfo);

        // The cursor, and with it the editing mode, is computed only while a booking clone is
        // held.
        if (_editingResource != null)
        {
          cursor = GetCurrentCursor(reservation);
        }

        using (PivotDrillDownDataSource pivotDataSource = this.CreateDrillDownDataSource(hitInfo.CellInfo.ColumnIndex, hitInfo.CellInfo.RowIndex))
        {
          object period = pivotDataSource[0]["Period"];
          object resourceId = pivotDataSource[0]["ResourceId"];
          object hour = pivotDataSource[0]["Hour"];
          object interval = pivotDataSource[0]["Interval"];

          // A cell without a data row has no period or resource, so the method leaves early
          // without changing the cursor or repainting.
          if (period == DBNull.Value || resourceId == DBNull.Value || hour == null)
          {
            return;
          }

          int diagramPivotHour = (int)hour;
          // In day mode there is no Interval value, so the minute part of the period is zero.
          int diagramPivotInterval = interval == DBNull.Value || interval == null ? 0 : (int)interval;

          DateTime diagramPivotDate = (DateTime)period;
          // The hovered slot becomes a full date and time; for example, Period D, Hour 14 and
          // Interval 30 give D at 14:30.
          _currentPeriod = new DateTime(diagramPivotDate.Year, diagramPivotDate.Month, diagramPivotDate.Day, diagramPivotHour, diagramPivotInterval, 0);
          _currentResourceId = (int)resourceId;
        }
      }

      // On every move during a drag the previously marked cells are cleared and the new tentative
      // range is marked again.
      if (IsEditingMode)
      {
        DeselectCells();
        cursor = _chartGridEditingMode == ChartGridEditingMode.Moving ? Cursors.SizeAll : Cursors.VSplit;

        ChartGridResource editGridResourceResource = _editingResource;
        ClearDrawSelection(editGridResourceResource);

        // Resizing keeps the booking on its own resource row, while moving follows the row under
        // the mouse.
        int resourceId = _chartGridEditingMode == ChartGridEditingMode.DrawOutLeft || _chartGridEditingMode == ChartGridEditingMode.DrawOutRight ? _editingResource.ResourceId : _currentResourceId;
        SetChartGridResourceToDraw(editGridResourceResource, _currentPeriod, _startEditDate, resourceId);
      }

      if (cursor != null)
      {
        Cursor = cursor;
      }

      // The repaint on every move keeps the hover highlight and the tentative range in step with
      // the mouse.
      SetCoordinates(e);
      Invalidate();
    }

    /// <summary>
    /// Zdarzenie na wciśnięcie przycisku myszy
    /// </summary>
    private void HandlerChartGridMouseDown(object sender, MouseEventArgs e)
    {
      PivotGridHitInfo hitInfo = this.CalcHitInfo(e.Location);
      if (hitInfo == null || hitInfo.CellInfo == null || e.Button != MouseButtons.Left)
      {
        // For clicks on header values, the event is marked handled so the pivot skips its own
        // processing, except on the expand/collapse button, which keeps working.
        if (hitInfo != null && hitInfo.CellInfo == null && hitInfo.ValueInfo != null)
        {
          BaseViewInfo viewInfo = hitInfo.ValueInfo.Data.ViewInfo.GetViewInfoAtPoint(e.Location);
          if (!(viewInfo is PivotFieldValueCollapsedButtonViewInfo))
          {
            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
          }
        }

        return;
      }

      if (hitInfo.HitTest != PivotGridHitTest.Cell)
      {
        return;
      }

      ChartGridResource resource = GetChartGridResource(hitInfo);
      // Pressing on a free cell while a clone is held leaves editing, and the setter drops the
      // clone.
      if (_editingResource != null && resource == null)
      {
        IsEditingMode = false;
      }

      // Outside a drag the pressed cell becomes the focused cell; during a drag the focus stays
      // where it was.
      if (!IsEditingMode)
      {
        this.Cells.FocusedCell = new Point(hitInfo.CellInfo.ColumnIndex, hitInfo.CellInfo.RowIndex);
      }

      SetCoordinates(e);
    }

    /// <summary>
    /// Zdarzenie na zwolnienie przycisku myszy, kończy edycję lub tworzy rezerwację
    /// </summary>
    private void HandlerChartGridMouseUp(object sender, MouseEventArgs e)
    {
      if (IsEditingMode)
      {
        // The hit test at the drag start decides whether an event can be built at all.
        PivotGridHitInfo beginHitInfo = this.CalcHitInfo(_beginMouseLocation);
        PivotGridHitInfo endHitInfo = this.CalcHitInfo(e.Location);
        // A drag that started outside a cell raises nothing and restores nothing, but still
        // refreshes the data and leaves editing below.
        if (beginHitInfo.CellInfo != null)
        {
          List<ChartGridResource> groupResources = GetChartGridGroupResources(_editingResource);
          ChartGridResourceDateChangedEventArgs args = new ChartGridResourceDateChangedEventArgs(_chartGridEditingMode, _editingResource, _lastResourceId, _lastStartEditDate, _lastEndEditDate, ChartInterval == 0, groupResources, beginHitInfo, endHitInfo);
          // The change is cancelled when the drop is outside the cells, when HasChanges reports
          // nothing, or when there is no subscriber; a subscriber may also set Cancel.
          args.Cancel = endHitInfo.CellInfo == null || !args.HasChanges() || ChartGridResourceDateChanged == null;
          if (!args.Cancel)
          {
            ChartGridResourceDateChanged(this, args);
          }

          if (args.Cancel)
          {
            // Restoring first clears both the tentative and the original marks of this booking
            // detail, then marks the original range again from the clone.
            ClearDrawSelection(_editingResource);
            IEnumerable<ChartGridResource> resources = GetChartGridResourcesBetweenPeriod(_editingResource.BookedFrom, _editingResource.BookedTo, _editingResource.ResourceId);
            foreach (ChartGridResource resource in resources)
            {
              resource.BookedFrom = _editingResource.BookedFrom;
              resource.BookedTo = _editingResource.BookedTo;
              // First and last flags are recomputed by comparing each cell's BookingDate with the
              // clone's range ends.
              resource.IsFirstBookedPeriod = resource.BookingDate == _editingResource.BookedFrom;
              resource.IsLastBookedPeriod = resource.BookingDate == _editingResource.BookedTo;
              resource.IsBooked = true;
              resource.IsModifying = false;
              resource.ReservationId = _editingResource.ReservationId;
              resource.BookingDetailId = _editingResource.BookingDetailId;
              resource.Description = _editingResource.Description;
            }
          }
        }

        // The refresh comes before leaving editing, because the setter clears the clone that the
        // code above still uses.
        RefreshData();
        IsEditingMode = false;
        DeselectCells();
      }
      else
      {
        PivotGridHitInfo hitInfo = this.CalcHitInfo(e.Location);
        if (hitInfo.HitTest != PivotGridHitTest.Cell)
        {
          // A click outside the data cells clears both the list items' IsSelected flags and the
          // pivot cell selection.
          UnselectAllResources();
          DeselectCells();
        }
        else
        {
          bool hasSelectedCells = this.Cells.MultiSelection.SelectedCells.Count != 0;
          if (ChartGridContextMenuItems.Count == 0 || e.Button != MouseButtons.Right)
          {
            // With Ctrl held nothing is booked here, because releasing Ctrl books through
            // HandlerChartGridKeyUp. Otherwise an existing selection, or Shift, triggers booking.
            if (Control.ModifierKeys != Keys.Control && hitInfo.HitTest == PivotGridHitTest.Cell && (hasSelectedCells || Control.ModifierKeys == Keys.Shift))
            {
              Point cellPoint = new Point(hitInfo.CellInfo.ColumnIndex, hitInfo.CellInfo.RowIndex);
              if (hasSelectedCells)
              {
                // With a multi-selection, HandlerMakeBookingClick uses the selected cells and
                // ignores the point passed as sender.
                HandlerMakeBookingClick(cellPoint, e);
              }
              else
              {
                // A Shift click on a single cell books it only when it is free.
                ChartGridResource bookingInfo = GetBookingInfoByCellPoint(cellPoint);
                if (!bookingInfo.IsBooked)
                {
                  HandlerMakeBookingClick(cellPoint, e);
                }
              }
            }
          }
          else if (hitInfo.CellInfo != null)
          {
            if (_bookingMenuItem != null)
            {
              // The booking item is enabled only when cells are selected, and items marked
              // OnlyForReservation only when a booked cell clone is held.
              _bookingMenuItem.Enabled = hasSelectedCells;
            }
            bool isReservationSelected = _editingResource != null;
            foreach (ChartGridMenuItem menuItem in _chartGridContextMenuItems)
            {
              if (menuItem.OnlyForReservation)
              {
                menuItem.Enabled = isReservationSelected;
              }
            }

            ChartGridShowContextMenuEventArgs args = new ChartGridShowContextMenuEventArgs(hitInfo.CellInfo.RowIndex, hitInfo.CellInfo.ColumnIndex);
            if (ChartGridShowContextMenu != null)
            {
              // Subscribers can set Cancel to keep the menu from being shown.
              ChartGridShowContextMenu(sender, args);
            }

            if (!args.Cancel && _contextMenu != null)
            {
              // The menu opens at the hit point of the released mouse.
              _contextMenu.Show(this, hitInfo.HitPoint);
            }
          }
        }
      }

      SetCoordinates(e);
    }

    /// <summary>
    /// Pobranie wszystkich szczegółów rezerwacji, do której należy edytowany zasób
    /// </summary>
    /// <param name="editingItem">edytowany zasób</param>
    /// <returns>lista zasobów rezerwacji, po jednym na szczegół rezerwacji</returns>
    private List<ChartGridResource> GetChartGridGroupResources(ChartGridResource editingItem)
    {
      // Scans the bound list for cells with the clone's ReservationId and keeps the first cell of
      // each BookingDetailId. The result is empty when the data source is not a List of resources.
      List<ChartGridResource> list = this.DataSource as List<ChartGridResource>;
      List<ChartGridResource> resources = new List<ChartGridResource>();
      if (list == null)
      {
        return resources;
      }

      IList<long> bookingDetails = new List<long>();
      foreach (ChartGridResource resource in list)
      {
        if (resource.ReservationId == editingItem.ReservationId && !bookingDetails.Contains(resource.BookingDetailId))
        {
          resources.Add(resource);
          bookingDetails.Add(resource.BookingDetailId);
        }
      }

      // The clone is added when no cell with its booking detail was found, so the edited detail is
      // always part of the group.
      if (!bookingDetails.Contains(editingItem.BookingDetailId))
      {
        resources.Add(editingItem);
      }

      return resources;
    }

    /// <summary>
    /// Odznaczenie wszystkich zasobów wykresu
    /// </summary>
    private void UnselectAllResources()
    {
      // Only IsSelected is cleared; booking flags are left untouched.
      IEnumerable<ChartGridResource> list = this.DataSource as IEnumerable<ChartGridResource>;
      if (list == null)
      {
        return;
      }

      foreach (ChartGridResource resource in list)
      {
        if (resource.IsSelected)
        {
          resource.IsSelected = false;
        }
      }
    }

    /// <summary>
    /// Wyczyszczenie zaznaczenia mapy rezerwacji gości
    /// </summary>
    /// <param name="editingResource">edytowany zasób</param>
    private void ClearDrawSelection(ChartGridResource editingResource)
    {
      // Every cell marked as modifying, and every cell of the same booking detail, loses its
      // booking and edge flags. This wipes both the tentative and the original cells, which is why
      // the cancel path in MouseUp marks the original range again. IsModifying is left as is.
      IEnumerable<ChartGridResource> multiselected = GetChartGridResourceModifying(editingResource.BookingDetailId);
      foreach (ChartGridResource item in multiselected)
      {
         item.IsBooked = false;
         item.IsSelected = false;
         item.IsFirstBookedPeriod = false;
         item.IsLastBookedPeriod = false;
      }
    }

    /// <summary>
    /// Prługa wszystkich zaznaczonych pól zasobów w czasie edycji
    /// </summary>
    /// <param name="reservationDetailId">id rezerwacji gości</param>
    /// <returns>lista edytowanych pól</returns>
    private IEnumerable<ChartGridResource> GetChartGridResourceModifying(long reservationDetailId)
    {
      // The data source must implement IList of resources, otherwise the result is empty.
      IList<ChartGridResource> dataSource = DataSource as IList<ChartGridResource>;
      IList<ChartGridResource> list = new List<ChartGridResource>();

      if (dataSource == null)
      {
        return list;
      }

      foreach (ChartGridResource resource in dataSource)
      {
        // A detail id of 0 matches no detail, so then only cells already marked as modifying are
        // returned.
        if (resource.IsModifying || (reservationDetailId != 0 && reservationDetailId == resource.BookingDetailId))
        {
          list.Add(resource);
        }
      }

      return list;
    }

    /// <summary>
    /// Sprawdza czy wskazany zasób i daty są dostępne
    /// </summary>
    /// <param name="resourceId">Id zasobu</param>
    /// <param name="dateFrom">data od</param>
    /// <param name="dateTo">data do</param>
    /// <param name="reservationId">id rezerwacji</param>
    /// <returns>Czy zasób jest wolny</returns>
    public bool IsResourceAvailble(int resourceId, DateTime dateFrom, DateTime dateTo, long reservationId)
    {
      // Takes the booked cells of the resource in the range, one per booking detail. For example,
      // a cell of reservation 7 while reservationId is 9 makes the result false; cells of
      // reservation 9, or with id 0, are accepted.
      IEnumerable<ChartGridResource> resources = GetChartGridResources(dateFrom, dateTo, resourceId);
      foreach (ChartGridResource resource in resources)
      {
        if (resource.ReservationId != 0 && resource.ReservationId != reservationId)
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Sprawdza czy możliwe jest rysowanie na wskazanej pozycji
    /// </summary>
    /// <param name="resourceId">Id zasobu</param>
    /// <param name="dateFrom">data od</param>
    /// <param name="dateTo">data do</param>
    /// <param name="reservationDetailId">id szczegółów rezerwacji</param>
    /// <returns>Czy rysowanie jest możliwe</returns>
    private bool IsResourceCanBeDraw(int resourceId, DateTime dateFrom, DateTime dateTo, long reservationDetailId)
    {
      // Drawing is allowed when every booked cell in the range belongs to the given booking
      // detail, or when the range has no booked cell.
      IEnumerable<ChartGridResource> resources = GetChartGridResources(dateFrom, dateTo, resourceId);
      foreach (ChartGridResource resource in resources)
      {
        if (resource.BookingDetailId != reservationDetailId)
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Metoda sprawdza i ustawia rezerwację do rysowania
    /// </summary>
    /// <param name="editGridResource">źródło rysownaia</param>
    /// <param name="currentDiagramDate">obecna data</param>
    /// <param name="startDate">data startowa</param>
    /// <param name="resourceId">id zasobu</param>
    private void SetChartGridResourceToDraw(ChartGridResource editGridResource, DateTime currentDiagramDate, DateTime startDate, int resourceId)
    {
      IList<ChartGridResource> dataSource = DataSource as IList<ChartGridResource>;
      // Nothing is drawn before a hovered period is known.
      if (dataSource == null || currentDiagramDate == DateTime.MinValue)
      {
        return;
      }

      // The range is always shifted from the clone's original bounds and not from the previous
      // move, so repeated moves do not add up.
      DateTime dateFrom = editGridResource.BookedFrom;
      DateTime dateTo = editGridResource.BookedTo;
      if (currentDiagramDate != startDate)
      {
        // In day mode diffDay is a whole-day difference; in minute mode it holds the minute
        // difference and diffHour the hour difference. For example, a start at 10:15 and the mouse
        // at 11:45 give 30 and 1, so the range shifts by 1 h 30.
        int diffDay = ChartInterval == 0 ? (currentDiagramDate - startDate).Days : (currentDiagramDate.Minute - startDate.Minute);
        int diffHour = currentDiagramDate.Hour - startDate.Hour;
        // DrawOutRight keeps the start and DrawOutLeft keeps the end, while Moving shifts both
        // ends.
        if (_chartGridEditingMode != ChartGridEditingMode.DrawOutRight)
        {
          dateFrom = ChartInterval != 0 ? dateFrom.AddMinutes(diffDay).AddHours(diffHour) : dateFrom.AddDays(diffDay);
        }

        if (_chartGridEditingMode != ChartGridEditingMode.DrawOutLeft)
        {
          dateTo = ChartInterval == 0 ? dateTo.AddDays(diffDay) : dateTo.AddMinutes(diffDay).AddHours(diffHour);
        }

        this.SetCoordinates(diffDay, diffHour, diffDay);
      }

      // isResourAvaliable is true when the new range cannot be used, here because another booking
      // detail has a cell in it.
      bool isResourAvaliable = !IsResourceCanBeDraw(resourceId, dateFrom, dateTo, editGridResource.BookingDetailId);

      DateTime nowDate = DateTime.Now;
      // Moving a booking that starts after today so that it begins before today is refused.
      if (dateFrom.Date < nowDate.Date && nowDate.Date < editGridResource.BookedFrom)
      {
        isResourAvaliable = true;
      }

      // A resize that would put the start after the end is refused.
      if (dateFrom > dateTo)
      {
        isResourAvaliable = true;
      }

      // A refused position redraws the last accepted range instead. Before any range has been
      // accepted these values are MinValue, so nothing is marked.
      if (isResourAvaliable)
      {
        dateFrom = _lastStartEditDate;
        dateTo = _lastEndEditDate;
        resourceId = _lastResourceId;
      }

      // In day mode the loop alternates Hour 0 and Hour 1 and moves to the next day after Hour 1
      // (D 0, D 1, D+1 0). In minute mode it adds ChartInterval minutes, for example 10:00, 10:15
      // and 10:30 for 15.
      for (DateTime i = dateFrom; i <= dateTo; i = i.AddDays(i.Hour == 1 && ChartInterval == 0 ? 1 : 0).AddHours(ChartInterval == 0 ? (i.Hour == 1 ? -1 : 1) : 0).AddMinutes(ChartInterval == 0 ? 0 : ChartInterval))
      {
        ChartGridResource item = GetChartGridResource(resourceId, i);
        // Slots without a cell, such as hours outside the loaded range, are skipped.
        if (item == null)
        {
          continue;
        }
        item.IsFirstBookedPeriod = item.IsEqual(dateFrom);
        item.IsLastBookedPeriod = item.IsEqual(dateTo);
        item.IsModifying = true;
        item.IsBooked = true;
      }

      if (isResourAvaliable)
      {
        return;
      }

      // The accepted range and row are kept as the fallback for refused moves and are passed to
      // ChartGridResourceDateChangedEventArgs in MouseUp.
      _lastStartEditDate = dateFrom;
      _lastEndEditDate = dateTo;
      _lastResourceId = resourceId;
    }

    /// <summary>
    /// Pobranie zakresu zasobów
    /// </summary>
    /// <param name="dateFrom">data od</param>
    /// <param name="dateTo">data do</param>
    /// <param name="resourceId">id zasobu</param>
    /// <returns>zarezerwowane zasoby, po jednym na szczegół rezerwacji</returns>
    private System.Collections.Generic.IEnumerable<ChartGridResource> GetChartGridResources(DateTime dateFrom, DateTime dateTo, int resourceId)
    {
      // Both ends are inclusive on BookingDate, only booked cells of the resource count, and only
      // the first cell of each booking detail is kept.
      List<ChartGridResource> list = this.DataSource as List<ChartGridResource>;
      List<ChartGridResource> resources = new List<ChartGridResource>();
      IList<long> bookingDetails = new List<long>();
      if (list == null)
      {
        return resources;
      }

      foreach (ChartGridResource diagramPivotItem in list)
      {
        if (!bookingDetails.Contains(diagramPivotItem.BookingDetailId) && diagramPivotItem.ResourceId == resourceId && diagramPivotItem.BookingDate >= dateFrom && diagramPivotItem.BookingDate <= dateTo && diagramPivotItem.IsBooked)
        {
          resources.Add(diagramPivotItem);
          bookingDetails.Add(diagramPivotItem.BookingDetailId);
        }
      }

      return resources;
    }

    /// <summary>
    /// Pobranie zakresu zasobów w wskazanym okresie
    /// </summary>
    /// <param name="dateFrom">data od</param>
    /// <param name="dateTo">data do</param>
    /// <param name="resourceId">id zasobu</param>
    /// <returns>zasoby w okresie</returns>
    private System.Collections.Generic.IEnumerable<ChartGridResource> GetChartGridResourcesBetweenPeriod(DateTime dateFrom, DateTime dateTo, int resourceId)
    {
      // Unlike GetChartGridResources, every cell of the resource in the range is returned, booked
      // or not, with duplicates kept.
      List<ChartGridResource> list = this.DataSource as List<ChartGridResource>;
      List<ChartGridResource> resources = new List<ChartGridResource>();
      if (list == null)
      {
        return resources;
      }

      foreach (ChartGridResource diagramPivotItem in list)
      {
        if (diagramPivotItem.ResourceId == resourceId && diagramPivotItem.BookingDate >= dateFrom && diagramPivotItem.BookingDate <= dateTo)
        {
          resources.Add(diagramPivotItem);
        }
      }

      return resources;
    }

    /// <summary>
    /// Metoda która odpowiada za finalizację rezerwacji
    /// </summary>
    /// <param name="bookingInfo">Obecny element listy rezerwacji</param>
    /// <param name="koncowy">Ostatni element listy rezerwacji</param>
    private void FinalizeBooking(ChartGridResource bookingInfo, ChartGridResource koncowy)
    {
      // The run ends at the start of its last cell. In minute mode one interval is added so the
      // end covers that cell; for example, a last cell at 10:45 with interval 15 gives 11:00. In
      // day mode the end stays at the last cell's start.
      bookingInfo.BookedTo = koncowy.BookedFrom;
      if (ChartInterval != 0)
      {
        bookingInfo.BookedTo = bookingInfo.BookedTo.AddMinutes(ChartInterval);
      }
    }

    private void InitializeChartGridColumns()
    {
      // A ChartInterval of zero means day mode, with room-oriented captions, a status column and
      // no Interval column.
      bool isNotChartGridOpenMode = ChartInterval == 0;
      // The area indices swap the two row fields: in day mode the resource name comes first and
      // the group second, in minute mode the group comes first.
      int intervalFieldArea = isNotChartGridOpenMode ? 1 : 0;
      int editResourceFieldArea = isNotChartGridOpenMode ? 0 : 1;

      this._fieldResourceGroup = this.Fields.Add("ResourceGroupName", PivotArea.RowArea);
      this._fieldResourceGroup.Caption = isNotChartGridOpenMode ? NapisyKontrolek.Napis("Standardy") : NapisyKontrolek.Napis("Grupa zasobów");
      this._fieldResourceGroup.AreaIndex = intervalFieldArea;
      // Custom sort mode makes the pivot call HandlerChartGridCustomFieldSort for this field.
      this._fieldResourceGroup.SortMode = PivotSortMode.Custom;
      this._fieldResourceGroup.Width = isNotChartGridOpenMode ? 75 : 100;
      this._fieldResourceGroup.Options.AllowExpand = isNotChartGridOpenMode ? DefaultBoolean.False : DefaultBoolean.True;

      this._fieldResource = this.Fields.Add("ResourceName", PivotArea.RowArea);
      this._fieldResource.Caption = isNotChartGridOpenMode ? NapisyKontrolek.Napis("Pokoje") : NapisyKontrolek.Napis("Zasoby");
      this._fieldResource.AreaIndex = editResourceFieldArea;
      this._fieldResource.Width = isNotChartGridOpenMode ? 100 : 150;
      this._fieldResource.Options.AllowExpand = isNotChartGridOpenMode ? DefaultBoolean.False : DefaultBoolean.True;

      PivotGridField field = this.Fields.Add("SortOrder", PivotArea.RowArea);
      field.Visible = false;

      if (isNotChartGridOpenMode)
      {
        // The narrow status column exists only in day mode.
        field = this.Fields.Add("RoomStatus", PivotArea.RowArea);
        field.Caption = NapisyKontrolek.Napis("S");
        field.Visible = true;
        field.Width = 20;
      }

      field = this.Fields.Add("ResourceId", PivotArea.RowArea);
      field.Caption = string.Empty;
      field.Visible = false;

      // The Tag of a column field is read back by GetBookingInfoByCellPoint as the SelectionPlace
      // of a booking cell.
      field = this.Fields.Add("Period", PivotArea.ColumnArea);
      field.Caption = NapisyKontrolek.Napis("Dni");
      field.Tag = SelectionResourcePlace.Day;
      field.Width = ChartInterval != 0 ? 100 : 50;
      field.ValueFormat.FormatType = FormatType.DateTime;
      field.ValueFormat.FormatString = "d";
      field.Options.AllowExpand = ChartInterval == 0 ? DefaultBoolean.False : DefaultBoolean.True;
      // With an hour mode set, the day header uses PeriodFormatter on two lines without wrapping.
      if (ChartGridHourMode != HourMode.None)
      {
        field.ValueFormat.FormatType = FormatType.Custom;
        field.ValueFormat.Format = new PeriodFormatter();
        field.Appearance.Value.TextOptions.WordWrap = WordWrap.NoWrap;
        field.Appearance.Value.TextOptions.HAlignment = HorzAlignment.Center;
        field.ColumnValueLineCount = 2;
      }

      field = this.Fields.Add("Hour", PivotArea.ColumnArea);
      field.Caption = NapisyKontrolek.Napis("Godziny");
      field.Tag = SelectionResourcePlace.Hour;
      field.Width = ChartInterval != 0 ? 25 : 30;
      field.SortOrder = PivotSortOrder.Ascending;
      field.Options.AllowExpand = DefaultBoolean.False;
      // The hour header uses the formatter built for the current hour mode.
      if (ChartGridHourMode != HourMode.None)
      {
        field.ValueFormat.FormatType = FormatType.Custom;
        field.ValueFormat.Format = FormatterBuilder.BuildFormatter(ChartGridHourMode);
      }

      field = this.Fields.Add("ReservationId", PivotArea.ColumnArea);
      field.Visible = false;

      field = this.Fields.Add("BookingDetailId", PivotArea.ColumnArea);
      field.Visible = false;

      // The Interval column is added only in minute mode, so the cells there are split by minutes
      // under each hour.
      if (HasIntervalInMinutes)
      {
        field = this.Fields.Add("Interval", PivotArea.ColumnArea);
        field.Caption = NapisyKontrolek.Napis("Przedział czasowy");
        field.Tag = SelectionResourcePlace.Interval;
        field.SortOrder = PivotSortOrder.Ascending;
        field.Width = 25;

        // The default width of 25 can be replaced by an integer on the first line of minuty.txt in
        // the current directory; a missing file or an unparsable line keeps 25.
        string path = "minuty.txt";
        if (File.Exists(path))
        {
          using (StreamReader reader = new StreamReader(path))
          {
            int fileItemWidth = 0;
            if (int.TryParse(reader.ReadLine(), out fileItemWidth))
            {
              field.Width = fileItemWidth;
            }
          }
        }

        field.Options.AllowExpand = DefaultBoolean.False;
      }

      // Summary fields.
      this.Fields.Add("IsBooked", PivotArea.DataArea);

      // The first and last flags are data fields but hidden, so only IsBooked forms the visible
      // cell value.
      field = this.Fields.Add("IsFirstBookedPeriod", PivotArea.DataArea);
      field.Visible = false;
      field = this.Fields.Add("IsLastBookedPeriod", PivotArea.DataArea);
      field.Visible = false;
    }

    /// <summary>
    /// Zmienna przechowuje wszystkie zasługi grupy wykresu gości
    /// </summary>
    private readonly List<ChartGridResource> _chartGridResources = new List<ChartGridResource>();

      /// <summary>
    /// Zmienna refernecja do fielda przechowującego informację o aktualnym pokoju gościa
    /// </summary>
    private PivotGridField _fieldResource;

    /// <summary>
    /// Zmienna refernecja do fielda przechowującego informację o aktualnym grupie zasobu
    /// </summary>
    private PivotGridField _fieldResourceGroup;

    /// <summary>
    /// Metoda do odznaczania zaznaczonych kart w pivot grid
    /// </summary>
    public void DeselectCells()
    {
      // An empty rectangle clears the whole cell selection.
      this.Cells.Selection = new Rectangle();
    }

    /// <summary>
    /// Metoda obsługująca zdarzenie rysowania pojedynczej karty wykresu gości
    /// </summary>
    /// <param name="sender">kontrolka</param>
    /// <param name="e">Parametr określający dane tj. typ, wartość, pozycję</param>
    private void HandlerChartGridCustomDrawCell(object sender, PivotCustomDrawCellEventArgs e)
    {
      // Each cell is drawn in layers, where later layers paint over earlier ones: weekend, hover
      // highlight, closed hatching, booking shape, selection and separator.
      using (PivotDrillDownDataSource pivotDataSource = e.CreateDrillDownDataSource())
      {
        int sourceIter = pivotDataSource.RowCount > 0 ? 0 : pivotDataSource.RowCount;

        // When no list item matches, the method returns before Handled is set, so the pivot draws
        // the cell in its own way.
        ChartGridResource chartGridResource = GetChartGridResource(pivotDataSource, sourceIter);
        if (chartGridResource == null)
        {
          return;
        }

        // The cell's date and time are rebuilt so they can be compared with the hovered period.
        DateTime pivotDateTime = new DateTime(chartGridResource.Period.Year, chartGridResource.Period.Month, chartGridResource.Period.Day, chartGridResource.Hour, chartGridResource.Interval, 0);
        ChartGridAppearance appearance = this.GetAppearance(chartGridResource);

        // Weekend shading is used only in day mode.
        if (ChartInterval == 0 && (chartGridResource.Period.DayOfWeek == DayOfWeek.Saturday || chartGridResource.Period.DayOfWeek == DayOfWeek.Sunday))
        {
          e.Graphics.FillRectangle(new SolidBrush(AppearanceSettings.WeekendDaysColor), e.Bounds);
        }

        // The hovered resource's whole row and the hovered slot's whole column are highlighted.
        if (chartGridResource.ResourceId == _currentResourceId || pivotDateTime == _currentPeriod)
        {
          e.Graphics.FillRectangle(new SolidBrush(AppearanceSettings.CursorColor), e.Bounds);
        }

        // Free cells that the provider reports as not open get a diagonal hatch.
        if (!chartGridResource.IsBooked && !_chartGridResourceProvider.IsOpen(chartGridResource))
        {
          e.GraphicsCache.FillRectangle(new HatchBrush(HatchStyle.BackwardDiagonal, AppearanceSettings.ResourceGridForeColor, AppearanceSettings.ResourceGridBackColor), e.Bounds);
        }

        if (chartGridResource.IsBooked)
        {
          this.DrawBookingSign(e.GraphicsCache, e.Bounds, chartGridResource, appearance);
        }

        // The selection gradient appears only on free cells, and only when the grid is editable
        // and no drag is running.
        if (!IsReadOnly && !IsEditingMode && !chartGridResource.IsBooked && e.Selected)
        {
          e.GraphicsCache.FillRectangle(new LinearGradientBrush(e.Bounds, AppearanceSettings.SelectionFirstColor, AppearanceSettings.SelectionSecondColor, LinearGradientMode.Vertical), e.Bounds);
        }

        bool isDrawSeparatorAllowed = this.IsDrawSeparatorAllowed(e.ColumnIndex, chartGridResource.Interval);     
        if (isDrawSeparatorAllowed)
        {
          e.Graphics.DrawLine(new Pen(AppearanceSettings.VerticatSpearatorColor), e.Bounds.Left, e.Bounds.Top, e.Bounds.Left, e.Bounds.Bottom);
        }

        // In read-only mode the selection is cleared during every paint.
        if (IsReadOnly)
        {
          DeselectCells();
        }

        e.Handled = true;
      }
    }

    /// <summary>
    /// Zabrania na wyświetlenie kursora myszy
    /// </summary>
    protected override void UpdateCursor()
    {
    }

    /// <summary>
    /// Pozyskanie flagi czy znacznik ma być rysowany
    /// </summary>
    /// <param name="columnIndex">indeks kolumny która jest renderowana</param>
    /// <param name="selectedInterval">Interval w minuty</param>
    /// <returns>Flaga czy znacznik ma być rysowany</returns>
    private bool IsDrawSeparatorAllowed(int columnIndex, int selectedInterval)
    {
      // In minute mode the separator marks the first cell of each hour, where Interval is 0.
      if (ChartInterval != 0 && selectedInterval == 0)
      {
        return true;
      }

      // In day mode each day has two cells, so even column indices (0, 2, 4) are the first half of
      // a day and get the separator.
      return ChartInterval == 0 && (columnIndex % 2) == 0;
    }

    /// <summary>
    /// Pozyskanie wybranego obiektu zasobu gościa
    /// </summary>
    /// <param name="pivotDataSource">Aktywny zakres danych wykresu gościa</param>
    /// <param name="rowIndex">Indeks kolumny</param>
    /// <returns>zasób wykresu gości</returns>
    private ChartGridResource GetChartGridResource(PivotDrillDownDataSource pivotDataSource, int rowIndex)
    {
      // Any of the four key values missing from the row means the cell has no item.
      if (pivotDataSource == null || pivotDataSource.GetValue(rowIndex, "ResourceId") == null || pivotDataSource.GetValue(rowIndex, "Period") == null || pivotDataSource.GetValue(rowIndex, "Interval") == null || pivotDataSource.GetValue(rowIndex, "Hour") == null)
      {
        return null;
      }

      int resourceId = (int)pivotDataSource.GetValue(rowIndex, "ResourceId");
      int interval = (int)pivotDataSource.GetValue(rowIndex, "Interval");
      DateTime period = (DateTime)pivotDataSource.GetValue(rowIndex, "Period");
      int hour = (int)pivotDataSource.GetValue(rowIndex, "Hour");

      // The bound source is accepted only as a list of resources; the cast on the next line then
      // needs it to be a List.
      if (!(this.DataSource is IList<ChartGridResource>))
      {
        return null;
      }

      List<ChartGridResource> resources = (List<ChartGridResource>)this.DataSource;

      // Loops over a copy of the list and returns the first item matching resource, period, hour
      // and interval.
      foreach (ChartGridResource source in resources.ToArray())
      {
        if (source != null && source.ResourceId == resourceId && source.Interval == interval && source.Period == period && source.Hour == hour)
        {
          return source;
        }
      }

      return null;
    }

    /// <summary>
    /// Pozyskanie listy obiektu zasobu gościa
    /// </summary>
    /// <param name="resourceId">Id zasobu</param>
    /// <param name="bookingDate">Informacja o okresie czasu</param>
    /// <returns>Lista obiektu zasobu gościa</returns>
    private ChartGridResource GetChartGridResource(int resourceId, DateTime bookingDate)
    {
      IEnumerable<ChartGridResource> list = this.DataSource as IEnumerable<ChartGridResource>;

      if (list == null)
      {
        return null;
      }

      foreach (ChartGridResource source in list)
      {
        if (source.ResourceId == resourceId)
        {
          // The slot is split as date for Period, hour for Hour and minute for Interval; for
          // example, 14:30 matches Hour 14 and Interval 30, and in day mode the hour is 0 or 1.
          if (source.Period == bookingDate.Date.Date && source.Hour == bookingDate.Hour && source.Interval == bookingDate.Minute)
          {
            return source;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Metoda pozyskuje zasób gościa na którą mysz wskazuje w tablicy wykresu gości
    /// </summary>
    /// <param name="hitInfo">element pivota, który jest dostępny z checkboxem w pojedynczej komórce lub elemencie filtrowania</param>
    /// <returns>Źródło danych zasobu gościa na którą kliknął użytkownik</returns>
    private ChartGridResource GetChartGridResource(PivotGridHitInfo hitInfo)
    {
      // Callers check that CellInfo is present before calling this method.
      int columnId = hitInfo.CellInfo.ColumnIndex;
      int rowindex = hitInfo.CellInfo.RowIndex;

      using (PivotDrillDownDataSource pivotDataSource = this.CreateDrillDownDataSource(columnId, rowindex))
      {
        ChartGridResource resource = GetChartGridResource(pivotDataSource, 0);
        // Free cells give null, so callers treat only booked cells as editable.
        if (resource == null || !resource.IsBooked)
        {
          return null;
        }

        // This changes the shared list item itself, not a copy.
        resource.SelectionPlace = SelectionResourcePlace.Interval;
        return resource;
      }
    }

    /// <summary>
    /// Pozyskanie informacji na temat rezerwacji opartej o wskazany punkt pivota
    /// </summary>
    /// <param name="cellPoint">Komórka pivota, oparta o dwu wymiarową powierzchnię</param>
    /// <returns>Informacja na temat rezerwacji</returns>
    private ChartGridResource GetBookingInfoByCellPoint(Point cellPoint)
    {
      // Any failure, including a slot without an item where the Clone call has no object, gives an
      // empty ChartGridResource instead of an exception.
      try
      {
        using (PivotDrillDownDataSource pivotDataSource = this.CreateDrillDownDataSource(cellPoint.X, cellPoint.Y))
        {
          int resourceId = (int)pivotDataSource.GetValue(0, "ResourceId");
          DateTime bookingDate = GetBookingDate(pivotDataSource);

          // A clone is used so that setting BookedFrom, Location and SelectionPlace does not
          // change the grid's list item.
          var resource = (ChartGridResource)GetChartGridResource(resourceId, bookingDate).Clone();

          resource.BookedFrom = bookingDate;
          resource.Location = cellPoint;
          resource.SelectionPlace = (SelectionResourcePlace)this.GetCellInfo(cellPoint).ColumnField.Tag;

          // An unset end becomes MaxValue; FinalizeBooking later replaces it for cells that start
          // a run.
          if (resource.BookedTo == DateTime.MinValue)
          {
            resource.BookedTo = DateTime.MaxValue;
          }

          return resource;
        }
      }
      catch (Exception)
      {
        return new ChartGridResource();
      }
    }

    /// <summary>
    /// Zdarzenie kontekstowe wywoływane po kliknięciu na przycisk menu main
    /// </summary>
    private void HandlerMakeBookingClick(object sender, EventArgs e)
    {
      // Read-only mode blocks booking from every entry point: menu, Ctrl release and mouse up.
      if (IsReadOnly)
      {
        return;
      }

      List<ChartGridResource> bookingInfoFinal = new List<ChartGridResource>();
      IDictionary<int, List<ChartGridResource>> dictionary = new Dictionary<int, List<ChartGridResource>> { };

      // Selected cells are grouped by resource so that each row forms its own runs; failed lookups
      // return empty resources and end up together under their default id.
      if (!this.Cells.MultiSelection.SelectedCells.IsEmpty)
      {
        foreach (Point cellPoint in this.Cells.MultiSelection.SelectedCells)
        {
          ChartGridResource bookingInfo = this.GetBookingInfoByCellPoint(cellPoint);

          if (!dictionary.ContainsKey(bookingInfo.ResourceId))
          {
            dictionary.Add(bookingInfo.ResourceId, new List<ChartGridResource> { });
          }

          dictionary[bookingInfo.ResourceId].Add(bookingInfo);
        }
      }
      else if (sender is Point)
      {
        Point cellPoint = (Point)sender;
        ChartGridResource bookingInfo = this.GetBookingInfoByCellPoint(cellPoint);

        dictionary.Add(bookingInfo.ResourceId, new List<ChartGridResource> { });
        dictionary[bookingInfo.ResourceId].Add(bookingInfo);
      }

      if (dictionary.Count == 0)
      {
        return;
      }

      foreach (var key in dictionary.Keys)
      {
        List<ChartGridResource> bookingInfos = dictionary[key];

        // After sorting, a run starts at the first free cell and continues while the next cell is
        // free and exactly one column to the right; otherwise the run closes. For example, free
        // cells at columns 3, 4, 5 and 7 give runs 3 to 5 and 7 to 7.
        bookingInfos.Sort(new ChartGridResourceComparer());

        ChartGridResource sourceChartGridResource = null;

        bool firstStep = true;

        for (int i = 0; i < bookingInfos.Count; i++)
        {
          if (firstStep)
          {
            if (bookingInfos[i].IsBooked)
            {
              // Booked cells are skipped until a free cell starts a new run.
              continue;
            }
            else
            {
              sourceChartGridResource = bookingInfos[i];
              firstStep = false;
            }
          }

          if (i != bookingInfos.Count - 1)
          {
            Point temp = bookingInfos[i].Location;
            if (temp.X == bookingInfos[i + 1].Location.X - 1 && !bookingInfos[i + 1].IsBooked)
            {
              continue;
            }
          }

          firstStep = true;
          // The run's first cell is given the end of the current cell and becomes one booking in
          // the result.
          FinalizeBooking(sourceChartGridResource, bookingInfos[i]);
          bookingInfoFinal.Add(sourceChartGridResource);
        }
      }


      ResourceBookingInfoEventArgs eventArgs = new ResourceBookingInfoEventArgs(ChartInterval == 0, bookingInfoFinal);

      if (this.BeforeBookResources != null)
      {
        this.BeforeBookResources(this, eventArgs);
      }

      // BeforeBookResources subscribers can cancel; otherwise BookResources and AfterBookResources
      // receive the same arguments and the same list.
      if (eventArgs.Cancel)
      {
        return;
      }

      if (this.BookResources != null)
      {
        this.BookResources(this, eventArgs);
      }

      if (this.AfterBookResources != null)
      {
        this.AfterBookResources(this, eventArgs);
      }

      // The grid is repainted because the subscribers may have changed the list items.
      this.Invalidate();
    }

    /// <summary>
    /// Zdarzenie wywoływana przy kliknięciu myszą na kartę zasobu
    /// </summary>
    private void HandlerChartGridMouseClick(object sender, MouseEventArgs e)
    {
      PivotGridHitInfo hitInfo = this.CalcHitInfo(e.Location);
      if (hitInfo == null)
      {
        return;
      }

      if (hitInfo.HitTest == PivotGridHitTest.Cell)
      {
        // A right click on a booked cell asks subscribers for a tooltip; the last argument is true
        // when an hour mode is set.
        if (e.Button == MouseButtons.Right && ShowReservationTooltip != null)
        {
          var resource = GetChartGridResource(hitInfo);
          if (resource != null)
          {
            ShowReservationTooltip(sender, new ReservationToolTipInfoEventArgs(resource, hitInfo.HitPoint, !(this.ChartGridHourMode == HourMode.None)));
          }
        }

        if (!IsEditingMode && e.Button == MouseButtons.Left)
        {
          ChartGridResource clickedResource = this.GetChartGridResource(hitInfo);
          // A left click outside a drag keeps a clone of the clicked booked cell, or null for a
          // free cell. MouseMove starts a drag from it, and the clone keeps the original range
          // while the list items are re-marked.
          _editingResource = clickedResource != null ? (ChartGridResource)clickedResource.Clone() : null;
        }
      }

      SetCoordinates(e);

      // Only clicks on row header values go on to raise DataRowAreaClick.
      if (hitInfo.HitTest != PivotGridHitTest.Value || DataRowAreaClick == null)
      {
        return;
      }

      object resourceId, resourceName;
      using (PivotDrillDownDataSource source = hitInfo.ValueInfo.CreateDrillDownDataSource())
      {
        resourceId = source.GetValue(0, "ResourceId");
        resourceName = source.GetValue(0, "ResourceName");
      }

      if (resourceId != null && resourceId != DBNull.Value && resourceName != null && resourceName != DBNull.Value)
      {
        // The resource id and name are taken from the first list row behind the clicked header
        // value.
        DataRowAreaClick(sender, new DataRowAreaClickedEventArgs((int)resourceId, (string)resourceName));
      }
    }

    /// <summary>
    /// Inicjalizacja właściwości wyglądu wykresu grupowego 
    /// </summary>
    private void SetGridOptionsView()
    {
      // Totals, grand totals and field headers are hidden so that only resource rows and time
      // columns remain.
      this.OptionsView.HideAllTotals();
      this.OptionsView.ShowFilterHeaders = false;
      this.OptionsView.ShowFilterSeparatorBar = false;
      this.OptionsView.ShowDataHeaders = false;
      this.OptionsView.ShowColumnHeaders = false;
      this.OptionsView.ShowColumnGrandTotals = false;
      this.OptionsView.ShowColumnTotals = false;
      this.OptionsView.ShowRowGrandTotals = false;
      this.OptionsView.ShowRowTotals = false;
    }

    /// <summary>
    /// Metoda aktualizuje zasoby karty zasobu zaznaczonego gościa
    /// </summary>
    /// <param name="chartGridResource">Źródło danych zasobu gościa, które znajduje się w pivocie</param>
    /// <returns>Kolory karty, które będą nadpisane</returns>
    private ChartGridAppearance GetAppearance(ChartGridResource chartGridResource)
    {
      Color backColor, foreColor;

      // The CzyAwaria flag overrides every other color.
      if (chartGridResource.CzyAwaria)
      {
         backColor = AppearanceSettings.KolorAwarii;
         foreColor = AppearanceSettings.KolorAwarii;
      }
      else
      {
        // The base color depends on group versus single booking and on whether a confirmation type
        // is set.
        bool isWithConfirm = chartGridResource.ConfirmType != ConfirmType.NoConfirm;

        if (chartGridResource.IsGroup)
        {
          backColor = AppearanceSettings.GroupReservationWithoutConfirmBackColor;
          foreColor = AppearanceSettings.GroupReservationWithoutConfirmForeColor;

          if (isWithConfirm)
          {
            backColor = AppearanceSettings.GroupReservationWithConfirmBackColor;
            foreColor = AppearanceSettings.GroupReservationWithConfirmForeColor;
          }
        }
        else
        {
          backColor = AppearanceSettings.SingleReservationWithoutConfirmBackColor;
          foreColor = AppearanceSettings.SingleReservationWithoutConfirmForeColor;

          if (isWithConfirm)
          {
            backColor = AppearanceSettings.SingleReservationWithConfirmBackColor;
            foreColor = AppearanceSettings.SingleReservationWithConfirmForeColor;
          }
        }

        // Check-in, modifying and archive colors then override in this order, so archive wins; for
        // example, a checked-in booking being dragged shows the editing colors.
        if (chartGridResource.IsCheckIn)
        {
          backColor = AppearanceSettings.CheckInBackColor;
          foreColor = AppearanceSettings.CheckInForeColor;
        }

        if (chartGridResource.IsModifying)
        {
          backColor = AppearanceSettings.EditResourceBackColor;
          foreColor = AppearanceSettings.EditResourceForeColor;
        }

        if (chartGridResource.IsArchive)
        {
          backColor = AppearanceSettings.ArchiveReservationBackColor;
          foreColor = AppearanceSettings.ArchiveReservationForeColor;
        }
      }

      return new ChartGridAppearance(backColor, foreColor);
    }

    /// <summary>
    /// Rysowanie znaku rezerwacji
    /// </summary>
    /// <param name="graphicsCache">guchy dostęp do moduła grupy danych</param>
    /// <param name="bounds">Szerokość i wysokość wykresu grupowego</param>
    /// <param name="gridResource">Źródło danych zasobu gościa, które jest wyświetlane na ekranie</param>
    /// <param name="appearance">Właściwości porywane z obiektu <see cref="ChartGridResource"/> określająca wygląd przedstawienia rezerwacji</param>
    private void DrawBookingSign(GraphicsCache graphicsCache, Rectangle bounds, ChartGridResource gridResource, ChartGridAppearance appearance)
    {
      List<Point> points = new List<Point>(3);

      SolidBrush backColorBrush = new SolidBrush(appearance.BackColor);
      SolidBrush foreColorBrush = new SolidBrush(appearance.ForeColor);

      // A one-cell booking is drawn as a diamond touching the middle of each side.
      if (gridResource.IsFirstBookedPeriod && gridResource.IsLastBookedPeriod)
      {
        points.Clear();

        points.Add(new Point(bounds.Left, bounds.Y + (bounds.Size.Height / 2)));
        points.Add(new Point(bounds.Right - (bounds.Size.Width / 2), bounds.Top));
        points.Add(new Point(bounds.Right, bounds.Y + (bounds.Size.Height / 2)));
        points.Add(new Point(bounds.Right - (bounds.Size.Width / 2), bounds.Bottom - 1));

        graphicsCache.Graphics.FillPolygon(backColorBrush, points.ToArray());
        return;
      }

      if (gridResource.IsFirstBookedPeriod)
      {
        // The first cell is a triangle pointing left. For non-room resources it is filled plainly.
        if (!gridResource.IsRoom)
        {
          points.Clear();

          points.Add(new Point(bounds.Left, bounds.Y + (bounds.Size.Height / 2) - 1));
          points.Add(new Point(bounds.Right, bounds.Top));
          points.Add(new Point(bounds.Right, bounds.Bottom - 2));

          graphicsCache.Graphics.FillPolygon(backColorBrush, points.ToArray());
          return;
        }

        points.Clear();

        points.Add(new Point(bounds.Left, bounds.Y + (bounds.Size.Height / 2) - 1));
        points.Add(new Point(bounds.Right, bounds.Top));
        points.Add(new Point(bounds.Right, bounds.Bottom - 2));

        int status = gridResource.GuestCommingStatus;
        // For rooms the arrival status selects a hatch, except during a drag or when the status is
        // LeftResource, which get a plain fill.
        bool isHatchStyled = !IsEditingMode && status != (int)GuestComingLeavingStatus.LeftResource;
        if (isHatchStyled)
        {
          // ComeResource gives horizontal lines and any other status vertical lines; the leaving
          // cell uses the opposite mapping.
          HatchStyle hatchStyle = status == (int)GuestComingLeavingStatus.ComeResource ? HatchStyle.DarkHorizontal : HatchStyle.DarkVertical;
          graphicsCache.Graphics.FillPolygon(new HatchBrush(hatchStyle, appearance.ForeColor, appearance.BackColor), points.ToArray());

        }
        else
        {
          graphicsCache.Graphics.FillPolygon(backColorBrush, points.ToArray());
        }

      }
      else if (gridResource.IsLastBookedPeriod)
      {
        // The last cell is a triangle pointing right, with the same room and status rules as the
        // first cell.
        if (!gridResource.IsRoom)
        {
          points.Clear();
          points.Add(new Point(bounds.Right, bounds.Y + (bounds.Size.Height / 2)));
          points.Add(new Point(bounds.Left, bounds.Bottom - 2));
          points.Add(new Point(bounds.Left, bounds.Top));
          graphicsCache.Graphics.FillPolygon(backColorBrush, points.ToArray());
          return;
        }

        points.Clear();
        points.Add(new Point(bounds.Right, bounds.Y + (bounds.Size.Height / 2)));
        points.Add(new Point(bounds.Left, bounds.Bottom - 2));
        points.Add(new Point(bounds.Left, bounds.Top));

        int status = gridResource.GuestLeavingStatus;
        bool isHatchStyled = !IsEditingMode && status != (int)GuestComingLeavingStatus.LeftResource;
        if (isHatchStyled)
        {
          HatchStyle hatchStyle = status == (int)GuestComingLeavingStatus.ComeResource ? HatchStyle.DarkVertical : HatchStyle.DarkHorizontal;
          graphicsCache.Graphics.FillPolygon(new HatchBrush(hatchStyle, appearance.ForeColor, appearance.BackColor), points.ToArray());
        }
        else
        {
          graphicsCache.Graphics.FillPolygon(backColorBrush, points.ToArray());
        }
      }
      else
      {
        Rectangle rect = new Rectangle(bounds.Left, bounds.Top + 1, bounds.Size.Width, bounds.Size.Height);
        // Middle cells get a band inset 4 pixels from the top and 10 pixels shorter than the cell;
        // only these cells carry text.
        graphicsCache.Graphics.FillRectangle(backColorBrush, bounds.Left, bounds.Top+4, bounds.Size.Width, bounds.Size.Height-10);
        if (string.IsNullOrEmpty(gridResource.GetDisplayText()))
        {
          return;
        }

        bool isSpaResource = ChartInterval != 0;

        // The booking text is cut into the piece that belongs to this cell, so the name flows
        // across the consecutive middle cells.
        string textToDisplay = GetStringPart(gridResource, rect, isSpaResource);
        graphicsCache.DrawString(textToDisplay, this._displayTextFont, foreColorBrush, rect, this._displayFontFormat);
      }
    }

    /// <summary>
    /// Pozyskanie id komórki dla zasobów SPA
    /// </summary>
    /// <param name="resource">Zasób ze źródła danych</param>
    /// <returns>Indeks zasobu bazodanowego</returns>
    private int GetSpaCellIndex(ChartGridResource resource)
    {
      // Returns the ordinal of a minute-mode cell within its booking, counted from the first cell.
      // For example, with interval 15 and BookedFrom 10:15, 10:45 gives 30/15 = 2 and 11:30 gives
      // 30/15 + 1*4 - 15/15 = 5.
      int divider = 60 / ChartInterval;
      int minute = resource.BookingDate.Minute - resource.BookedFrom.Minute;
      int hour = resource.BookingDate.Hour - resource.BookedFrom.Hour;
      int differenceDays = resource.BookingDate.Day - resource.BookedFrom.Day;

      int difference = -1;

      if (hour == 0)
      {
        difference = minute / ChartInterval;
      }

      if (differenceDays == 0 && hour != 0)
      {
        int helper = hour * divider;
        difference = resource.BookingDate.Minute / ChartInterval + helper - (resource.BookedFrom.Minute / ChartInterval);
      }

      // When the booking crosses midnight, the cells from the start to EndHour on the first day
      // are counted, plus the cells from BeginHour on the later day; a day difference overrides
      // the same-hour case above.
      if (differenceDays != 0)
      {
        int firstPartHours = (EndHour - resource.BookedFrom.Hour) * 60 / ChartInterval;
        int secondPartHours = (resource.BookedFrom.Minute / ChartInterval) + firstPartHours;

        if (BeginHour == resource.BookingDate.Hour)
        {
          difference = (resource.BookingDate.Minute / ChartInterval) + secondPartHours;
        }
        else
        {
          firstPartHours = resource.BookingDate.Hour - BeginHour;
          difference = ((resource.BookingDate.Minute / ChartInterval)) + (firstPartHours * divider) + secondPartHours;
        }
      }

      return difference;
    }

    /// <summary>
    /// Pozyskanie okrojonej wartości tekstu z końcową
    /// </summary>
    /// <param name="resource">Zasób</param>
    /// <param name="textBounds">Powierzchnia tekstu</param>
    /// <param name="isSpaResource">Informacja czy wybrany zasób nie ma zakresu czasu równego 0</param>
    /// <returns>Okrojony tekst do prezentacji</returns>
    private string GetStringPart(ChartGridResource resource, Rectangle textBounds, bool isSpaResource)
    {
      DateTime bookedFrom = resource.BookedFrom;
      DateTime bookingDate = resource.BookingDate;

      // In day mode the ordinal is twice the day difference plus the cell's hour. For example, a
      // start on D at hour 0 gives 3 for D+1 hour 1; a start at hour 1 subtracts one, so D+1 hour
      // 0 gives 1.
      TimeSpan beginDate = bookedFrom.Hour == 0 ? bookingDate - bookedFrom : bookingDate.Date - bookedFrom.Date;
      int bookingHours = bookedFrom.Hour != 1 ? (beginDate.Days * 2) + bookingDate.Hour : (beginDate.Days * 2) - 1 + bookingDate.Hour;

      if (isSpaResource)
      {
        bookingHours = this.GetSpaCellIndex(resource);
      }

      // The first cell is a triangle without text, so the text piece index is the ordinal minus
      // one.
      bookingHours = bookingHours - 1;

      int iterator = 0;
      float measureSize = 0f;
      string displayText = resource.GetDisplayText();
      StringBuilder sb = new StringBuilder();

      // divResult estimates how many cells the text needs: integer width over cell width, plus one
      // when the ratio reaches 2. For example, 130 pixels over 50 gives 2, then 3 because 2.6 >=
      // 2.
      float textWidth = System.Windows.Forms.TextRenderer.MeasureText(displayText, this._displayTextFont).Width;
      var divResult = (int)textWidth / textBounds.Width;
      var modResult = textWidth / textBounds.Width;

      divResult = divResult + (modResult >= 2f ? 1 : 0);

      // Cells beyond the estimated number show no text.
      if (bookingHours > divResult)
      {
        return string.Empty;
      }

      for (int i = 0; i < displayText.Length; i++)
      {
        char ch = displayText[i];

        sb.Append(ch.ToString());
        // After each character one third of the measured width of the current piece is added; when
        // the sum passes the cell width, the piece ends without that character.
        measureSize += System.Windows.Forms.TextRenderer.MeasureText(sb.ToString(), this._displayTextFont).Width / 3f;

        if (measureSize > textBounds.Width)
        {
          sb.Remove(sb.Length - 1, 1);

          if (iterator == bookingHours)
          {
            // The alignment is set on the shared format just before the caller draws with it: Far
            // when the piece starts with an uppercase letter, Center otherwise, and Near when a
            // later piece was cut at an uppercase letter.
            this._displayFontFormat.Alignment = char.IsUpper(sb[0]) ? StringAlignment.Far : StringAlignment.Center;
            if (iterator != 0 && char.IsUpper(ch))
            {
              this._displayFontFormat.Alignment = StringAlignment.Near;
            }

            return sb.ToString();
          }

          iterator++;
          measureSize = 0f;
          sb.Remove(0, sb.Length);

          // The character that overflowed starts the next piece, unless it was the last character
          // of the text.
          if (i + 1 != displayText.Length)
          {
            sb.Append(ch.ToString());
          }
        }
      }

      this._displayFontFormat.Alignment = StringAlignment.Near;
      // When the text runs out before the wanted piece, what is left is returned left-aligned; if
      // nothing is left and this is the last estimated cell, the final character is shown alone.
      var last = divResult - 1 == bookingHours && sb.Length == 0 ? displayText[displayText.Length - 1].ToString() : string.Empty;
      if (!string.IsNullOrEmpty(last))
      {
        return last;
      }

      return sb.ToString();
    }
    
    /// <summary>
    /// Funkcja czyści edytowane pole pomocniczej kontrolki koordynatów
    /// </summary>
    /// <param name="diffDay">różnica dni</param>
    /// <param name="diffHour">różnica godzin</param>
    /// <param name="diffMinute">różnica minut</param>
    private void SetCoordinates(int diffDay, int diffHour, int diffMinute)
    {
      if (_coordinatesChartGrid == null)
      {
        return;
      }

      // The general fields are refreshed first, then the differences are written; the minute slot
      // receives diffDay, which holds minutes in minute mode.
      SetCoordinates(null);

      _coordinatesChartGrid.DiffDays = diffDay.ToString();
      _coordinatesChartGrid.DiffHours = diffHour.ToString();
      _coordinatesChartGrid.DiffMinutes = diffMinute.ToString();
    }

    /// <summary>
    /// Funkcja uzupełnia kontrolki
    /// </summary>
    /// <param name="e">parametry myszy</param>
    private void SetCoordinates(MouseEventArgs e)
    {
      if (_coordinatesChartGrid == null)
      {
        return;
      }

      // Outside editing this also resets _startEditDate, so calling it changes edit state and not
      // only the display.
      _startEditDate = IsEditingMode ? _startEditDate : DateTime.MinValue;
      _coordinatesChartGrid.IsEditingMode = IsEditingMode;
      _coordinatesChartGrid.SelectedItemCount = _editingResource == null ? 0 : 1;
      // Without mouse arguments the position shows as (-1, -1).
      _coordinatesChartGrid.MouseLocation = e != null ? e.Location : new Point(-1, -1);
      _coordinatesChartGrid.SelectedCellCount = this.Cells.MultiSelection.SelectedCells.Count;
      _coordinatesChartGrid.OrginResource = _editingResource;
      _coordinatesChartGrid.StartDate = _startEditDate;
      _coordinatesChartGrid.ScrollBarValue = this.HScrollBar.Value;
      _coordinatesChartGrid.CurrentDate = _currentPeriod;
      _coordinatesChartGrid.IsShiftPressed = _isShiftPressed;
      _coordinatesChartGrid.EditingMode = _chartGridEditingMode;
      _coordinatesChartGrid.IsResizingAllowed = false;
    }

    /// <summary>
    /// Początkowa data odczytu
    /// </summary>
    private DateTime _startEditDate = DateTime.MinValue;

    /// <summary>
    /// Data ostatniej rozpoczętej rezerwacji
    /// </summary>
    private DateTime _lastStartEditDate = DateTime.MinValue;

    /// <summary>
    /// Data ostatnio zakończonej rezerwacji
    /// </summary>
    private DateTime _lastEndEditDate = DateTime.MinValue;

    /// <summary>
    /// lista przechowująca wszystkie pozycje menu
    /// </summary>
    private readonly List<ChartGridMenuItem> _chartGridContextMenuItems = new List<ChartGridMenuItem>();

    /// <summary>
    /// Funkcja anuluje rezerwację z komórki i restartuje wykres grupowy
    /// </summary>
    /// <param name="resourceId">id zasobu</param>
    /// <param name="bookedFrom">Data od</param>
    /// <param name="bookedTo">Data do</param>
    private void DeleteResource(int resourceId, DateTime bookedFrom, DateTime bookedTo)
    {
      TimeSpan diff = bookedTo - bookedFrom;
      DateTime nextEditinfDate = bookedFrom;

      // The range is walked in ChartInterval steps, or 60 minutes in day mode, and count is the
      // number of steps. For example, 10:00 to 11:00 with interval 15 gives 4, so 5 slots are
      // cleared.
      int step = this.ChartInterval == 0 ? 60 : this.ChartInterval;
      int minuteDiff = step == 60 ? 0 : diff.Minutes / step;

      int count = (diff.Days * 24 * 60 / step + diff.Hours * 60 / step + minuteDiff);

      for (int i = 0; i <= count; i++)
      {
        ChartGridResource diagramPivotItem = GetChartGridResource(resourceId, nextEditinfDate);

        nextEditinfDate = nextEditinfDate.AddMinutes(step);
        // Slots without a cell, such as day-mode hours above 1, are skipped; only selection and
        // booking flags are cleared.
        if (diagramPivotItem != null)
        {
          diagramPivotItem.IsSelected = false;
          diagramPivotItem.IsBooked = false;
        }
      }
    }

    /// <summary>
    /// Zdarzenie wywoływane po kliknięciu w menu kontekstowe w celu usunięcia zasobu
    /// </summary>
    /// <param name="sender">kontrolka klikana</param>
    /// <param name="e">menu kontekstowe</param>
    private void HandlerDeleteBookingClick(object sender, EventArgs e)
    {
      // Nothing happens unless the user answers Yes.
      if (MessageBox.Show(DeleteResourceQuestion, DeleteResourceTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        return;
      }

      IList<ChartGridResource> list = new List<ChartGridResource>();
      // Only the held booking clone is offered for deletion, and with no clone the list is empty.
      if (this._editingResource != null)
      {
        list.Add(_editingResource);
      }

      ResourceBookingInfoEventArgs eventArgs = new ResourceBookingInfoEventArgs(ChartInterval == 0, list);
      if (DeleteBookedResources != null)
      {
        DeleteBookedResources(sender, eventArgs);
      }

      foreach (ChartGridResource resource in eventArgs.BookingInfoCollection)
      {
        // Subscribers mark items they keep with CancelBooking; all other items are cleared locally
        // over the clone's BookedFrom to BookedTo range.
        if (resource.CancelBooking)
        {
          continue;
        }
        DeleteResource(resource.ResourceId, resource.BookedFrom, resource.BookedTo);
      }
      Invalidate();
    }

    /// <summary>
    /// Metoda odpowiada za odtworzenie wydruku za pomocą obiektu XtraReport
    /// </summary>
    public void ShowCustomPrintPreview()
    {
      // A separate landscape report is built with its own pivot bound to the same data and
      // prefilter; its fields are defined here and do not copy the on-screen field settings.
      XtraReport reportExt = new XtraReport();
      reportExt.Landscape = true;
      reportExt.Margins = new System.Drawing.Printing.Margins(35, 35, 35, 35);
      DetailBand detailBand = new DetailBand();
      reportExt.Bands.Add(detailBand);

      XRPivotGrid pivotGridControl = new XRPivotGrid();
      pivotGridControl.PrintCell += new EventHandler<CustomExportCellEventArgs>(this.HandlerPivotGridPrintCell);
      pivotGridControl.CustomCellDisplayText += new PivotCellDisplayTextEventHandler(this.HandlerPivotGridCustomCellDisplayText);
      pivotGridControl.FieldValueDisplayText += new PivotFieldDisplayTextEventHandler(this.HandlerPivotGridFieldValueDisplayText);
      pivotGridControl.OptionsView.HideAllTotals();
      pivotGridControl.OptionsView.ShowFilterHeaders = false;
      pivotGridControl.OptionsView.ShowFilterSeparatorBar = false;
      pivotGridControl.OptionsView.ShowDataHeaders = false;
      pivotGridControl.OptionsView.ShowTotalsForSingleValues = false;
      pivotGridControl.OptionsPrint.PageSettings.Landscape = true;
      pivotGridControl.OptionsPrint.PrintFilterHeaders = DefaultBoolean.False;
      pivotGridControl.OptionsPrint.PrintUnusedFilterFields = false;
      pivotGridControl.OptionsPrint.PrintHeadersOnEveryPage = true;

      detailBand.Controls.Add(pivotGridControl);

      pivotGridControl.DataSource = this.DataSource;
      pivotGridControl.DataMember = this.DataMember;

      List<PivotGridField> fields = new List<PivotGridField>();
      // The group column is printed only when it is visible on screen.
      if (this._fieldResourceGroup.Visible)
      {
        XRPivotGridField field = new XRPivotGridField("ResourceGroupName", PivotArea.RowArea);
        field.Width = 110;
        field.Caption = _fieldResourceGroup.Caption;
        fields.Add(field);
      }

      XRPivotGridField field1 = new XRPivotGridField("ResourceName", PivotArea.RowArea);
      field1.Width = 110;
      field1.Caption = this._fieldResource.Caption;
      fields.Add(field1);

      XRPivotGridField field2 = new XRPivotGridField("Period", PivotArea.ColumnArea);
      field2.Caption = NapisyKontrolek.Napis("Dni");
      field2.Appearance.Cell.TextOptions.HAlignment = HorzAlignment.Center;
      field2.GroupInterval = PivotGroupInterval.Date;
      fields.Add(field2);

      XRPivotGridField field3 = new XRPivotGridField("Hour", PivotArea.ColumnArea);
      field3.Caption = NapisyKontrolek.Napis("Godziny");
      field3.Appearance.Cell.TextOptions.HAlignment = HorzAlignment.Center;
      if (ChartGridHourMode != HourMode.None)
      {
        field3.Width = 24;
      }

      fields.Add(field3);

      // The Interval column is printed only without an hour mode, whatever ChartInterval is.
      if (ChartGridHourMode == HourMode.None)
      {
        XRPivotGridField field4 = new XRPivotGridField("Interval", PivotArea.ColumnArea);
        field4.Width = 20;
        field4.Caption = NapisyKontrolek.Napis("Przedział czasowy");
        field4.Appearance.Cell.TextOptions.HAlignment = HorzAlignment.Center;
        fields.Add(field4);
      }

      XRPivotGridField field5 = new XRPivotGridField("IsBooked", PivotArea.DataArea);
      fields.Add(field5);

      pivotGridControl.Fields.AddRange(fields.ToArray());

      // Copying the prefilter makes the printout show the same filtered rows as the screen.
      pivotGridControl.Prefilter.Criteria = this.Prefilter.Criteria;
      reportExt.ShowPreview();
    }

    /// <summary>
    /// Zdarzenie wywoływane wewnętrzenie przed wydrukiem zawartości tabeli
    /// </summary>
    private void HandlerPivotGridFieldValueDisplayText(object sender, PivotFieldDisplayTextEventArgs e)
    {
      if (e.Value is DateTime)
      {
        // Date header values print as year-month-day, or month-day with an hour mode.
        e.DisplayText = string.Format(ChartGridHourMode == HourMode.None ? "{0:yyyy-MM-dd}" : "{0:MM-dd}", e.Value);
      }

      if (ChartGridHourMode == HourMode.None || e.FieldCellViewInfo.Field.FieldName != "Hour")
      {
        return;
      }

      if (e.Value == null)
      {
        return;
      }

      int time;
      // With an hour mode, hour 0 prints as AM and every other hour as PM; a value that does not
      // parse counts as 0.
      int.TryParse(e.Value.ToString(), out time);

      string textValue = time == 0 ? NapisyKontrolek.Napis("AM") : NapisyKontrolek.Napis("PM");
      e.DisplayText = textValue;
    }

    /// <summary>
    /// Zdarzenie wywoływane przed wydrukiem komórki kratki pivota
    /// </summary>
    private void HandlerPivotGridCustomCellDisplayText(object sender, PivotCellDisplayTextEventArgs e)
    {
      // Cell text is blanked, so bookings in the printout appear only through cell color.
      e.DisplayText = string.Empty;
    }

    /// <summary>
    /// Metoda wywoływana przed drukiem komórki kratki pivota
    /// </summary>
    private void HandlerPivotGridPrintCell(object sender, CustomExportCellEventArgs e)
    {
      if (!(e.Value is decimal))
      {
        return;
      }

      decimal fieldValue = (decimal)e.Value;

      // Only a summary value of exactly 1 gets the gray background.
      if (fieldValue == 1m)
      {
        e.Brick.BackColor = Color.SlateGray;
      }

      e.Appearance.Options.UseBackColor = false;
    }

    /// <summary>
    /// Właściwości ustawienia kolumny
    /// </summary>
    private void SetColumnAppearance()
    {
      foreach (PivotGridField field in Fields)
      {
        // Every field is locked against dragging, filtering and user sorting; the group order
        // still comes from HandlerChartGridCustomFieldSort.
        field.Options.AllowDrag = DefaultBoolean.False;
        field.Options.AllowFilter = DefaultBoolean.False;
        field.Options.AllowSort = DefaultBoolean.False;
      }
    }

    /// <summary>
    /// Metoda dokonywuje duplikację rezerwacji gości
    /// </summary>
    /// <param name="reservationList">Oryginalna lista rezerwacji gości</param>
    /// <param name="duplicateDates">Lista sformatowanych dat na dni</param>
    public void DuplicateReservation(IList<ChartGridResource> reservationList, List<DateTime> duplicateDates)
    {
      // Empty inputs return before any event is raised.
      if (reservationList.Count == 0 || duplicateDates.Count == 0)
      {
        return;
      }

      List<ChartGridResource> newReservations = new List<ChartGridResource>();

      foreach (ChartGridResource reservation in reservationList)
      {
        foreach (DateTime date in duplicateDates)
        {
          try
          {
            // Each reservation is copied to each date with its own start and end times; for
            // example, 10:00 to 11:30 and two dates give two copies.
            DateTime dateFrom = new DateTime(date.Year, date.Month, date.Day, reservation.BookedFrom.Hour, reservation.BookedFrom.Minute, 0);
            DateTime dateTo = new DateTime(date.Year, date.Month, date.Day, reservation.BookedTo.Hour, reservation.BookedTo.Minute, 0);

            ChartGridResource hotelResource = reservation.Clone() as ChartGridResource;
            if (hotelResource == null)
            {
              continue;
            }

            // Ids are reset to zero so subscribers receive the copies as new bookings.
            hotelResource.ReservationId = 0;
            hotelResource.BookingDetailId = 0;
            hotelResource.OperatorId = 0;
            hotelResource.InterventionId = 0;

            hotelResource.BookedFrom = dateFrom;
            hotelResource.BookedTo = dateTo;

            newReservations.Add(hotelResource);
          }
          catch (Exception ex)
          {
            // A failing copy, such as an invalid time, is reported in a message box and skipped,
            // and the remaining dates continue.
            MessageBox.Show(ex.Message);
          }
        }
      }

      ResourceBookingInfoEventArgs eventArgs = new ResourceBookingInfoEventArgs(ChartInterval == 0, newReservations);

      // Only BookResources is raised for copies; BeforeBookResources and AfterBookResources are
      // not.
      if (this.BookResources != null && !eventArgs.Cancel)
      {
        this.BookResources(this, eventArgs);
      }

      this.Invalidate();
    }

    /// <summary>
    /// Zdarzenie wywoływane do przefiltrowania wykresu
    /// </summary>
    /// <param name="fieldName">Nazwa pola</param>
    /// <param name="filterValue">Wartość filtrowania</param>
    /// <param name="filterType">Typ filtrowania</param>
    public void SetFieldFilter(string fieldName, string filterValue, PivotFilterType filterType)
    {
      BeginUpdate();

      // The lookup only checks that the field exists; the criteria use the field name itself.
      PivotGridField field = this.Fields[fieldName];
      if (field == null)
      {
        // EndUpdate is called on the early exit as well, so update calls stay balanced.
        EndUpdate();
        return;
      }

      // The value is passed as a parameter of a one-field equality, and the whole prefilter is
      // replaced, so only one field filter is active at a time.
      this.Prefilter.Criteria = CriteriaOperator.Parse(string.Format("[{0}] == ?", fieldName), filterValue);
      EndUpdate();
    }

    /// <summary>
    /// Metoda do zresetowania filtra w pivot gridzie
    /// </summary>
    public void ClearFiltering()
    {
      this.BeginUpdate();
      // Replaces the prefilter with criteria parsed from an empty string, inside one update batch.
      this.Prefilter.Criteria = CriteriaOperator.Parse(string.Empty);
      this.EndUpdate();
    }

    /// <summary>
    /// Obsługa dostępu do struktury danych zasobów wykresu grupowego
    /// </summary>
    /// <returns>Właściwości kolorów dla zasobu wykresu gości</returns>
    public ChartGridAppearanceSettings AppearanceSettings
    {
      get
      {
        // Colors are read from the data source on every access, so drawing needs
        // ChartGridDataSource to be set.
        return this.ChartGridDataSource.ApperanceSettings;
      }
    }

    /// <summary>
    /// Metoda zwraca datę rezerwacji na podstawie poszczególnych zmiennych
    /// </summary>
    /// <param name="pivotDataSource">Obiekt zakresu danycn wykresu gości</param>
    /// <returns>Data rezerwacji na powierzchni wykresu</returns>
    private static DateTime GetBookingDate(PivotDrillDownDataSource pivotDataSource)
    {
      // The slot is rebuilt from the first drill-down row; for example, Hour 9 and Interval 45
      // give 9:45 on the period's day.
      int interval = (int)pivotDataSource.GetValue(0, "Interval");
      int hour = (int)pivotDataSource.GetValue(0, "Hour");
      DateTime period = (DateTime)pivotDataSource.GetValue(0, "Period");

      return new DateTime(period.Year, period.Month, period.Day, hour, interval, 0);
    }

    /// <summary>
    /// Pomocnik wstawiający przedziały czasowe do zasobów wykresu
    /// </summary>
    private ChartGridIntervalHelper _chartGridIntervalHelper;
  }
}
