// Stand-in for DevExpress.XtraGrid.Views.Base (DevExpress WinForms): BaseView and ColumnView, the
// views' rows from the grid's DataSource, their filtering, sorting, focus and in-place editing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        GridControl m_grid;
        public GridControl GridControl
        {
            get { return m_grid; }
            set { if (m_grid == value) return; m_grid = value; PodlaczDane(); }
        }
        public string Name { get; set; } = "";
        protected internal virtual string ViewName { get { return "BaseView"; } }
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;
        internal bool Zaladowany;

        protected internal virtual void OnLoaded() { Zaladowany = true; }
        protected internal virtual void OnGotFocus() { }
        internal void ZglosKlawisz(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal void ZglosMysz(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void Przerysuj() { if (m_grid != null && m_grid.FocusedView == this) m_grid.Invalidate(); }
        internal virtual void PodlaczDane() { }
        internal virtual void Rysuj(Graphics g, Rectangle r) { }
        internal virtual void Mysz(MouseEventArgs e, bool podwojny) { }
        internal virtual void Klawisz(KeyEventArgs e) { }
        internal virtual void Znak(KeyPressEventArgs e) { }
        internal virtual void Przewin(int wierszy) { }
        /// <summary>
        /// Both methods do nothing in this stub, so every change made between them takes effect at
        /// once; DevExpress's BaseView holds its updates back until EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class ColumnViewOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public bool AutoPopulateColumns { get; set; } = true;
        public bool Editable { get; set; } = true;
    }

    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
    }

    /// <summary>A view of columns over the rows of GridControl.DataSource. Row handles are
    /// positions among the filtered, sorted rows; the auto filter row has its own handle.</summary>
    public class ColumnView : BaseView
    {
        internal const int WierszFiltra = -999997;
        IList m_lista;
        PropertyDescriptorCollection m_pola;
        CurrencyManager m_cm;
        List<int> m_wiersze = new List<int>();
        int m_wiersz = -1;
        GridColumn m_kolumna;
        BaseEdit m_edytor;
        GridColumn m_edKolumna;
        int m_edWiersz;
        object m_edStara, m_edObiekt;
        bool m_synchro, m_zatwierdza, m_filtrAktywny = true;
        internal readonly Dictionary<GridColumn, object> m_filtrWiersza = new Dictionary<GridColumn, object>();
        internal readonly HashSet<int> m_zaznaczone = new HashSet<int>();
        /// <summary>Criteria (in the grid's filter language) put beside the column filters.</summary>
        protected string extraFilter;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public BaseEdit ActiveEditor { get { return m_edytor; } }
        public bool ActiveFilterEnabled { get { return m_filtrAktywny; } set { m_filtrAktywny = value; ApplyColumnsFilter(); } }
        public int RowCount { get { return m_wiersze.Count; } }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler RowCountChanged;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        protected internal virtual void OnColumnAdded(GridColumn column) { }
        internal virtual bool PokazFiltr { get { return false; } }
        internal virtual bool WieluZaznaczenie { get { return false; } }
        internal virtual void PrzewinDo(int wiersz) { }
        internal virtual void PoEdycji(Keys klawisz) { }
        internal virtual Rectangle ProstokatKomorki(int wiersz, GridColumn kolumna) { return Rectangle.Empty; }

        internal void DodanoKolumne(GridColumn c)
        {
            if (c.SortOrder != ColumnSortOrder.None) UstawSortowanie(c, c.SortOrder);
            OnColumnAdded(c);
            RefreshData();
        }

        internal void UsunietoKolumne(GridColumn c)
        {
            if (m_kolumna == c) m_kolumna = null;
            if (m_edKolumna == c) ZamknijEdytor();
            m_filtrWiersza.Remove(c);
            var s = SortInfo.FirstOrDefault(i => i.Column == c);
            if (s != null) SortInfo.Remove(s); else RefreshData();
        }

        internal void UstawSortowanie(GridColumn c, ColumnSortOrder kolejnosc)
        {
            var s = SortInfo.FirstOrDefault(i => i.Column == c);
            if (s != null && s.SortOrder == kolejnosc) return;
            if (s != null) SortInfo.Remove(s);
            if (kolejnosc != ColumnSortOrder.None) SortInfo.Add(new GridColumnSortInfo(c, kolejnosc));
        }

        internal int LiczbaWidocznych() { return Columns.Count(c => c.Visible); }

        #region Dane
        internal override void PodlaczDane()
        {
            ZamknijEdytor();
            if (m_lista is IBindingList) ((IBindingList)m_lista).ListChanged -= ListaZmieniona;
            if (m_cm != null) m_cm.PositionChanged -= PozycjaZmieniona;
            object ds = GridControl == null ? null : GridControl.DataSource;
            m_lista = ds == null ? null : ListBindingHelper.GetList(ds) as IList;
            m_pola = m_lista == null ? null : ListBindingHelper.GetListItemProperties(m_lista);
            m_cm = ds is BindingSource ? ((BindingSource)ds).CurrencyManager
                : ds != null && GridControl.BindingContext != null ? GridControl.BindingContext[ds] as CurrencyManager : null;
            if (m_lista is IBindingList) ((IBindingList)m_lista).ListChanged += ListaZmieniona;
            if (m_cm != null) m_cm.PositionChanged += PozycjaZmieniona;
            if (m_pola != null && Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns)
                foreach (PropertyDescriptor p in m_pola)
                    Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = Columns.Count });
            RefreshData();
        }

        void ListaZmieniona(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged) m_pola = ListBindingHelper.GetListItemProperties(m_lista);
            RefreshData();
        }

        void PozycjaZmieniona(object sender, EventArgs e)
        {
            if (m_synchro || m_cm.Position < 0) return;
            int h = m_wiersze.IndexOf(m_cm.Position);
            if (h >= 0 && h != m_wiersz) { m_synchro = true; try { FocusedRowHandle = h; } finally { m_synchro = false; } }
        }

        public void RefreshData()
        {
            object fokus = GetRow(m_wiersz);
            int stara = m_wiersze.Count;
            m_wiersze = BudujWiersze();
            if (m_edytor != null && m_edWiersz != WierszFiltra && GetRow(m_edWiersz) != m_edObiekt) ZamknijEdytor();
            if (m_wiersz != WierszFiltra)
            {
                int h = fokus == null ? -1 : m_wiersze.FindIndex(i => m_lista[i] == fokus);
                if (h < 0) h = Math.Max(m_wiersz, 0);
                if (h == m_wiersz && h >= 0 && h < RowCount) SynchronizujPozycje();
                else UstawWiersz(h);
            }
            if (stara != m_wiersze.Count) RowCountChanged?.Invoke(this, EventArgs.Empty);
            Przerysuj();
        }

        public void ApplyColumnsFilter() { RefreshData(); }
        protected void ApplyColumnsFilterEx() { RefreshData(); }

        List<int> BudujWiersze()
        {
            var w = new List<int>();
            if (m_lista == null) return w;
            var kryteria = new List<string>();
            // The column FilterStrings and extraFilter are joined with AND and only narrow rows
            // that are DataRowView items of a DataTable: for any other kind of list every row
            // passes them, and only the auto filter row values in m_filtrWiersza filter it.
            // DevExpress applies filter criteria to any data source.
            if (m_filtrAktywny) kryteria.AddRange(Columns.Where(c => c.FilterInfo.FilterString != "").Select(c => "(" + c.FilterInfo.FilterString + ")"));
            if (!string.IsNullOrEmpty(extraFilter)) kryteria.Add("(" + extraFilter + ")");
            HashSet<DataRow> pasujace = kryteria.Count == 0 ? null : WybierzWiersze(string.Join(" AND ", kryteria));
            for (int i = 0; i < m_lista.Count; i++)
            {
                object it = m_lista[i];
                if (pasujace != null && it is DataRowView && !pasujace.Contains(((DataRowView)it).Row)) continue;
                if (m_filtrWiersza.Any(f => !PasujeFiltr(f.Key, Wartosc(it, i, f.Key.FieldName, f.Key), f.Value))) continue;
                w.Add(i);
            }
            if (SortInfo.Count == 0) return w;
            var sorty = SortInfo.ToList();
            return w.OrderBy(i => i, Comparer<int>.Create((a, b) =>
            {
                foreach (var s in sorty)
                {
                    int r = Porownaj(Wartosc(m_lista[a], a, s.Column.FieldName, s.Column), Wartosc(m_lista[b], b, s.Column.FieldName, s.Column));
                    if (r != 0) return s.SortOrder == ColumnSortOrder.Descending ? -r : r;
                }
                return 0;
            })).ToList();
        }

        static int Porownaj(object a, object b)
        {
            bool pa = a == null || a is DBNull, pb = b == null || b is DBNull;
            if (pa || pb) return pa == pb ? 0 : pa ? -1 : 1;
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>The rows of a DataTable source that meet the criteria. LIKE works on the text of
        /// any column, as in the grid's filter language; criteria the table cannot read filter nothing.</summary>
        HashSet<DataRow> WybierzWiersze(string kryteria)
        {
            var drv = m_lista.OfType<DataRowView>().FirstOrDefault();
            if (drv == null) return null;
            kryteria = Regex.Replace(kryteria, @"\[([^\]]+)\]\s+like\b", "Convert([$1], 'System.String') LIKE", RegexOptions.IgnoreCase);
            try
            {
                var dv = new DataView(drv.Row.Table, kryteria, "", DataViewRowState.CurrentRows);
                return new HashSet<DataRow>(dv.Cast<DataRowView>().Select(r => r.Row));
            }
            catch (Exception) { return null; }
        }

        /// <summary>A filter row value: Equals compares, the other conditions match it as a LIKE
        /// pattern ('%' any text, '_' one character): Like/Default from the start, Contains anywhere.</summary>
        static bool PasujeFiltr(GridColumn c, object wartosc, object filtr)
        {
            string t = wartosc == null || wartosc is DBNull ? "" : Convert.ToString(wartosc), f = Convert.ToString(filtr);
            if (filtr is bool || c.OptionsFilter.AutoFilterCondition == AutoFilterCondition.Equals)
                return string.Equals(t, f, StringComparison.CurrentCultureIgnoreCase);
            if (c.OptionsFilter.AutoFilterCondition == AutoFilterCondition.Contains) f = "%" + f;
            string wzor = "^" + Regex.Escape(f).Replace("%", ".*").Replace("_", ".") + ".*$";
            return Regex.IsMatch(t, wzor, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        internal void UstawFiltrWiersza(GridColumn c, object v)
        {
            if (v == null || v is DBNull || v as string == "") m_filtrWiersza.Remove(c); else m_filtrWiersza[c] = v;
            RefreshData();
        }

        PropertyDescriptor Pole(string nazwa) { return m_pola == null || string.IsNullOrEmpty(nazwa) ? null : m_pola.Find(nazwa, true); }

        internal Type TypKolumny(GridColumn c)
        {
            var p = Pole(c.FieldName);
            return p == null ? typeof(object) : Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
        }

        object Wartosc(object it, int indeks, string pole, GridColumn c)
        {
            var p = Pole(pole);
            if (p != null) return p.GetValue(it);
            if (c == null) return null;
            var e = new CustomColumnDataEventArgs(c, indeks, it, null, true);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        public object GetRow(int rowHandle) { return m_lista != null && rowHandle >= 0 && rowHandle < m_wiersze.Count && m_wiersze[rowHandle] < m_lista.Count ? m_lista[m_wiersze[rowHandle]] : null; }

        public DataRow GetDataRow(int rowHandle)
        {
            object r = GetRow(rowHandle);
            return r is DataRowView ? ((DataRowView)r).Row : r as DataRow;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var c = Columns[fieldName];
            if (rowHandle == WierszFiltra) return c == null ? null : WartoscFiltra(c);
            object it = GetRow(rowHandle);
            return it == null ? null : Wartosc(it, m_wiersze[rowHandle], fieldName, c);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (rowHandle == WierszFiltra) return WartoscFiltra(column);
            object it = GetRow(rowHandle);
            return it == null || column == null ? null : Wartosc(it, m_wiersze[rowHandle], column.FieldName, column);
        }

        internal virtual object WartoscFiltra(GridColumn c) { object v; return m_filtrWiersza.TryGetValue(c, out v) ? v : null; }
        internal virtual void ZapiszFiltr(GridColumn c, object v) { UstawFiltrWiersza(c, v); }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            var c = Columns[fieldName];
            if (c != null) SetRowCellValue(rowHandle, c, value);
            else if (GetRow(rowHandle) != null && Pole(fieldName) != null) { Pole(fieldName).SetValue(GetRow(rowHandle), Konwertuj(value, Pole(fieldName).PropertyType, GetRow(rowHandle) is DataRowView)); Przerysuj(); }
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (rowHandle == WierszFiltra) { ZapiszFiltr(column, value); return; }
            object it = GetRow(rowHandle);
            if (it == null || column == null) return;
            var p = Pole(column.FieldName);
            if (p != null) p.SetValue(it, Konwertuj(value, p.PropertyType, it is DataRowView));
            else CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, m_wiersze[rowHandle], it, value, false));
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            Przerysuj();
        }

        static object Konwertuj(object v, Type t, bool dbNull)
        {
            var u = Nullable.GetUnderlyingType(t) ?? t;
            if (v == null || v is DBNull || (v as string == "" && u != typeof(string))) return dbNull ? DBNull.Value : null;
            if (u == typeof(object) || u.IsInstanceOfType(v)) return v;
            try { return Convert.ChangeType(v, u, CultureInfo.CurrentCulture); }
            catch (Exception) { return v; }
        }

        /// <summary>The cell's text: a lookup editor's display member, DisplayFormat, then CustomColumnDisplayText.</summary>
        internal string TekstKomorki(int wiersz, GridColumn c)
        {
            object v = GetRowCellValue(wiersz, c);
            string t = v == null || v is DBNull ? "" : Convert.ToString(v);
            var lk = c.ColumnEdit as RepositoryItemLookUpEditBase;
            if (lk != null && lk.DataSource != null && lk.ValueMember != "" && !(v == null || v is DBNull))
                t = TekstZListy(lk.DataSource, lk.ValueMember, lk.DisplayMember, v) ?? t;
            else if (v is IFormattable && c.DisplayFormat.FormatString != "")
                t = c.DisplayFormat.FormatString.Contains("{0") ? string.Format(c.DisplayFormat.FormatString, v) : ((IFormattable)v).ToString(c.DisplayFormat.FormatString, null);
            if (CustomColumnDisplayText == null) return t;
            var e = new CustomColumnDisplayTextEventArgs(c, v, t);
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        internal static string TekstZListy(object zrodlo, string poleWartosci, string poleTekstu, object v)
        {
            var lista = ListBindingHelper.GetList(zrodlo) as IList;
            if (lista == null) return null;
            var pola = ListBindingHelper.GetListItemProperties(lista);
            PropertyDescriptor pw = pola.Find(poleWartosci, true), pt = pola.Find(poleTekstu, true);
            if (pw == null) return null;
            foreach (object it in lista)
            {
                object w = pw.GetValue(it);
                if (Equals(w, v) || Convert.ToString(w) == Convert.ToString(v)) return pt == null ? Convert.ToString(w) : Convert.ToString(pt.GetValue(it));
            }
            return null;
        }
        #endregion

        #region Fokus
        public int FocusedRowHandle
        {
            get { return m_wiersz; }
            set { if (ZatwierdzEdytor() && m_edytor == null) UstawWiersz(value); }
        }

        void UstawWiersz(int h)
        {
            if (h == WierszFiltra) { if (!PokazFiltr) return; }
            else h = Math.Min(h, RowCount - 1) < 0 ? -1 : Math.Min(h, RowCount - 1);
            if (h == m_wiersz) return;
            int poprzedni = m_wiersz;
            m_wiersz = h;
            if (!WieluZaznaczenie) m_zaznaczone.Clear();
            SynchronizujPozycje();
            PrzewinDo(h);
            Przerysuj();
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(poprzedni, h));
        }

        void SynchronizujPozycje()
        {
            if (m_cm == null || m_synchro || m_wiersz < 0 || m_cm.Position == m_wiersze[m_wiersz]) return;
            m_synchro = true;
            try { m_cm.Position = m_wiersze[m_wiersz]; } finally { m_synchro = false; }
        }

        public GridColumn FocusedColumn
        {
            get { return m_kolumna; }
            set
            {
                if (value == m_kolumna || !ZatwierdzEdytor() || m_edytor != null) return;
                var poprzednia = m_kolumna;
                m_kolumna = value;
                Przerysuj();
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(poprzednia, value));
            }
        }
        #endregion

        #region Edycja
        /// <summary>Opens the focused cell's editor: the column's ColumnEdit, else one for its type.</summary>
        public void ShowEditor()
        {
            if (m_edytor != null || m_kolumna == null || GridControl == null) return;
            bool filtr = m_wiersz == WierszFiltra;
            if (!filtr && (m_wiersz < 0 || !OptionsBehavior.Editable || !m_kolumna.OptionsColumn.AllowEdit)) return;
            var ce = new CancelEventArgs();
            ShowingEditor?.Invoke(this, ce);
            if (ce.Cancel) return;
            object v = GetRowCellValue(m_wiersz, m_kolumna);
            // The auto filter row always gets a plain text editor here, with no ColumnEdit and
            // typed as string, whereas DevExpress shows the filter row cell with an editor
            // matching the column, such as a check box for a bool column.
            var ed = UtworzEdytor(filtr ? null : m_kolumna.ColumnEdit, filtr ? typeof(string) : m_kolumna.ColumnType);
            ed.EditValue = v is DBNull ? null : v;
            m_edytor = ed; m_edKolumna = m_kolumna; m_edWiersz = m_wiersz; m_edStara = ed.EditValue; m_edObiekt = GetRow(m_wiersz);
            ed.Bounds = ProstokatKomorki(m_wiersz, m_kolumna);
            ed.EditValueChanged += EdytorZmieniony;
            ed.KeyDown += EdytorKlawisz;
            ed.KeyUp += EdytorPuszczenie;
            ed.Leave += EdytorOpuszczony;
            GridControl.Controls.Add(ed);
            if (GridControl.IsHandleCreated) ed.Focus();
            if (ed is TextEdit) ((TextEdit)ed).SelectAll(); // as in DevExpress: what is typed replaces the old text
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        static BaseEdit UtworzEdytor(RepositoryItem item, Type typ)
        {
            if (item == null) item = typ == typeof(bool) ? (RepositoryItem)new RepositoryItemCheckEdit() : new RepositoryItemTextEdit();
            var ed = item.CreateEditor();
            ed.EnterMoveNextControl = false;
            var be = ed as ButtonEdit;
            if (be != null && item is RepositoryItemButtonEdit && ((RepositoryItemButtonEdit)item).TextEditStyle == TextEditStyles.DisableTextEditor)
                be.ButtonClick += (s, e) => item.RaiseClick(s, e);
            return ed;
        }

        void EdytorZmieniony(object sender, EventArgs e)
        {
            if (sender == m_edytor && m_edWiersz != WierszFiltra)
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(m_edWiersz, m_edKolumna, m_edytor.EditValue));
        }

        void EdytorKlawisz(object sender, KeyEventArgs e)
        {
            if (m_edytor is PopupBaseEdit && ((PopupBaseEdit)m_edytor).IsPopupOpen) return; // the keys work its list
            if (e.KeyCode == Keys.Escape) { e.Handled = true; HideEditor(); }
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.Handled = true;
                if (ZatwierdzEdytor() && GridControl != null) { GridControl.Focus(); PoEdycji(e.KeyCode); }
            }
        }

        void EdytorPuszczenie(object sender, KeyEventArgs e) { if (GridControl != null) GridControl.ZglosPuszczenie(e); }
        void EdytorOpuszczony(object sender, EventArgs e) { if (sender == m_edytor) ZatwierdzEdytor(); }

        /// <summary>Posts the editor's value: ValidatingEditor may refuse it (the editor stays),
        /// else it goes to the cell (or the filter row) and the editor closes.</summary>
        internal bool ZatwierdzEdytor()
        {
            if (m_edytor == null || m_zatwierdza) return true;
            m_zatwierdza = true;
            try
            {
                object v = m_edytor.EditValue;
                int wiersz = m_edWiersz; var kolumna = m_edKolumna;
                bool zmiana = !Equals(v, m_edStara) && !(v as string == "" && m_edStara == null);
                if (wiersz == WierszFiltra) { ZamknijEdytor(); if (zmiana) ZapiszFiltr(kolumna, v); return true; }
                if (zmiana && !kolumna.OptionsColumn.ReadOnly)
                {
                    var e = new BaseContainerValidateEditorEventArgs(v);
                    ValidatingEditor?.Invoke(this, e);
                    // A refused value only turns the editor's background MistyRose and gives it
                    // the focus again, with no message. DevExpress by default shows the validation
                    // error text and asks whether to correct the value.
                    if (!e.Valid)
                    {
                        m_edytor.BackColor = Color.MistyRose;
                        if (m_edytor.IsHandleCreated) m_edytor.Focus();
                        return false;
                    }
                    ZamknijEdytor();
                    SetRowCellValue(wiersz, kolumna, e.Value);
                }
                else ZamknijEdytor();
                return true;
            }
            finally { m_zatwierdza = false; }
        }

        void ZamknijEdytor()
        {
            var ed = m_edytor;
            if (ed == null) return;
            m_edytor = null;
            ed.EditValueChanged -= EdytorZmieniony;
            ed.Leave -= EdytorOpuszczony;
            bool fokus = ed.ContainsFocus;
            if (ed.Parent != null) ed.Parent.Controls.Remove(ed);
            ed.Dispose();
            if (fokus && GridControl != null) GridControl.Focus();
            Przerysuj();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Closes the editor and drops what was typed.</summary>
        public void HideEditor() { ZamknijEdytor(); }

        internal void ZakonczWiersz()
        {
            ZatwierdzEdytor();
            var eo = GetRow(m_wiersz) as IEditableObject;
            if (eo != null) eo.EndEdit();
            Przerysuj();
        }
        #endregion
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText) { Column = column; Value = value; DisplayText = displayText; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGetData; }
        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Row { get; private set; }
        public object Value { get; set; }
        public bool IsGetData { get; private set; }
        public bool IsSetData { get { return !IsGetData; } }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn) { PrevFocusedColumn = prevFocusedColumn; FocusedColumn = focusedColumn; }
        public GridColumn PrevFocusedColumn { get; private set; }
        public GridColumn FocusedColumn { get; private set; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>Drawing of one cell; a handler that draws it itself sets Handled.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics g, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
        { Graphics = g; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(Graphics g, object info) { Graphics = g; Info = info; }
        public Graphics Graphics { get; private set; }
        public object Info { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
}
