// Stand-in for DevExpress.XtraPivotGrid's fields, event arguments and data engine, and for
// DevExpress.Data.Filtering.CriteriaOperator (DevExpress WinForms): the data source's rows are laid
// out into cells by the visible row and column fields; a cell holds the rows under it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Data;

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter of the form "[Field] == ?" (or = 'text'); an empty text parses to null.</summary>
    public class CriteriaOperator
    {
        string m_pole; object m_wartosc;
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(criteria)) return null;
            var m = Regex.Match(criteria, @"^\s*\[([^\]]+)\]\s*==?\s*(\?|'([^']*)')\s*$");
            if (!m.Success) throw new NotSupportedException("Criteria not understood: " + criteria);
            return new CriteriaOperator { m_pole = m.Groups[1].Value, m_wartosc = m.Groups[2].Value == "?" ? parameters[0] : m.Groups[3].Value };
        }
        internal bool Spelnia(object rekord)
        {
            return Convert.ToString(DevExpress.Data.PivotGrid.PivotUklad.Wartosc(rekord, m_pole)) == Convert.ToString(m_wartosc);
        }
        public override string ToString() { return string.Format("[{0}] = '{1}'", m_pole, m_wartosc); }
    }
}

namespace DevExpress.Data.PivotGrid
{
    /// <summary>The rows of a data source grouped into row keys x column keys (sorted).</summary>
    internal class PivotUklad
    {
        internal class KluczComparer : IEqualityComparer<object[]>
        {
            public bool Equals(object[] a, object[] b) { return a.SequenceEqual(b); }
            public int GetHashCode(object[] a) { return a.Aggregate(17, (h, o) => h * 31 + (o == null ? 0 : o.GetHashCode())); }
        }

        public readonly List<PivotGridField> PolaWierszy, PolaKolumn, PolaDanych;
        public readonly List<object[]> Wiersze = new List<object[]>(), Kolumny = new List<object[]>();
        readonly Dictionary<long, List<object>> m_komorki = new Dictionary<long, List<object>>();
        readonly List<int>[] m_wRekordy;
        public readonly IList Zrodlo;

        public PivotUklad(object zrodlo, string member, IEnumerable<PivotGridField> pola, CriteriaOperator filtr,
            Func<IList, PivotGridField, int, int, int?> sortuj)
        {
            Func<PivotArea, List<PivotGridField>> obszar = a => pola.Where(p => p.Area == a && p.Visible)
                .Select((p, i) => new { p, i }).OrderBy(x => x.p.AreaIndex).ThenBy(x => x.i).Select(x => x.p).ToList();
            PolaWierszy = obszar(PivotArea.RowArea); PolaKolumn = obszar(PivotArea.ColumnArea); PolaDanych = obszar(PivotArea.DataArea);
            Zrodlo = zrodlo == null ? new object[0] : ListBindingHelper.GetList(zrodlo, member ?? "") as IList ?? new object[0];
            var kw = Grupuj(PolaWierszy, Wiersze, filtr, sortuj); var kk = Grupuj(PolaKolumn, Kolumny, filtr, sortuj);
            m_wRekordy = Wiersze.Select(w => new List<int>()).ToArray();
            for (int i = 0; i < Zrodlo.Count; i++)
            {
                object r = Zrodlo[i];
                if (filtr != null && !filtr.Spelnia(r)) continue;
                int w = kw[Klucz(r, PolaWierszy)], k = kk[Klucz(r, PolaKolumn)];
                m_wRekordy[w].Add(i);
                List<object> lista;
                if (!m_komorki.TryGetValue(Id(k, w), out lista)) m_komorki[Id(k, w)] = lista = new List<object>();
                lista.Add(r);
            }
        }

        static long Id(int k, int w) { return ((long)w << 32) | (uint)k; }

        public static object Wartosc(object rekord, string pole)
        {
            var pd = rekord == null ? null : TypeDescriptor.GetProperties(rekord)[pole];
            return pd == null ? null : pd.GetValue(rekord);
        }

        static object[] Klucz(object r, List<PivotGridField> pola) { return pola.Select(p => p.Grupuj(Wartosc(r, p.FieldName))).ToArray(); }

        /// <summary>Fills the sorted distinct keys; returns key -> index.</summary>
        Dictionary<object[], int> Grupuj(List<PivotGridField> pola, List<object[]> klucze, CriteriaOperator filtr, Func<IList, PivotGridField, int, int, int?> sortuj)
        {
            var pierwszy = new Dictionary<object[], int>(new KluczComparer());
            for (int i = 0; i < Zrodlo.Count; i++)
            {
                if (filtr != null && !filtr.Spelnia(Zrodlo[i])) continue;
                var k = Klucz(Zrodlo[i], pola);
                if (!pierwszy.ContainsKey(k)) { pierwszy.Add(k, i); klucze.Add(k); }
            }
            klucze.Sort((a, b) =>
            {
                for (int n = 0; n < pola.Count; n++)
                {
                    int? c = pola[n].SortMode == PivotSortMode.Custom && sortuj != null ? sortuj(Zrodlo, pola[n], pierwszy[a], pierwszy[b]) : null;
                    int r = c ?? Comparer.Default.Compare(a[n], b[n]);
                    if (r != 0) return pola[n].SortOrder == PivotSortOrder.Descending ? -r : r;
                }
                return 0;
            });
            var indeks = new Dictionary<object[], int>(new KluczComparer());
            for (int i = 0; i < klucze.Count; i++) indeks[klucze[i]] = i;
            return indeks;
        }

        public List<object> Komorka(int k, int w)
        {
            List<object> lista;
            return m_komorki.TryGetValue(Id(k, w), out lista) ? lista : new List<object>();
        }

        public List<object> RekordyWiersza(int w) { return w < 0 || w >= Wiersze.Count ? new List<object>() : m_wRekordy[w].Select(i => Zrodlo[i]).ToList(); }

        /// <summary>The sum of the first data field over the cell (true counts 1), as decimal.</summary>
        public object Suma(int k, int w)
        {
            if (PolaDanych.Count == 0) return null;
            decimal s = 0;
            foreach (var r in Komorka(k, w)) { var v = Wartosc(r, PolaDanych[0].FieldName); if (v != null) s += Convert.ToDecimal(v); }
            return s;
        }

        public static string Tekst(PivotGridField p, object v)
        {
            if (v == null) return "";
            var f = p.ValueFormat;
            string wzor = f.FormatType == FormatType.None || string.IsNullOrEmpty(f.FormatString) ? "{0}" : "{0:" + f.FormatString + "}";
            return string.Format(f.Format, wzor, v);
        }
    }
}

namespace DevExpress.XtraPivotGrid
{
    using DevExpress.Data.PivotGrid;

    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
    public enum PivotSortMode { Default, Value, DisplayText, Custom }
    public enum PivotSortOrder { Ascending, Descending }
    public enum PivotGridHitTest { None, Cell, Value }
    public enum PivotGridScrolling { Control, CellsArea }
    public enum PivotGroupInterval { Default, Date, DateDayOfWeek }
    public enum PivotFilterType { Excluded, Included }

    public class PivotGridFieldOptions
    {
        public DefaultBoolean AllowDrag { get; set; }
        public DefaultBoolean AllowExpand { get; set; }
        public DefaultBoolean AllowFilter { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }

    public class PivotGridFieldAppearances
    {
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject Value { get; } = new AppearanceObject();
    }

    public class PivotGridField
    {
        bool m_widoczne = true; int m_indeks;
        internal Action Zmiana;
        public PivotGridField() { }
        public PivotGridField(string fieldName, PivotArea area) { FieldName = fieldName; Area = area; }
        internal PivotArea Area { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public object Tag { get; set; }
        public int Width { get; set; } = 100;
        public int ColumnValueLineCount { get; set; } = 1;
        public bool Visible { get { return m_widoczne; } set { m_widoczne = value; Zmiana?.Invoke(); } }
        public int AreaIndex { get { return m_indeks; } set { m_indeks = value; Zmiana?.Invoke(); } }
        public PivotSortMode SortMode { get; set; }
        public PivotSortOrder SortOrder { get; set; }
        public FormatInfo ValueFormat { get; } = new FormatInfo();
        public PivotGridFieldOptions Options { get; } = new PivotGridFieldOptions();
        public PivotGridFieldAppearances Appearance { get; } = new PivotGridFieldAppearances();
        internal virtual object Grupuj(object v) { return v; }
    }

    public class PivotGridFieldCollection : Collection<PivotGridField>
    {
        readonly Action m_zmiana;
        internal PivotGridFieldCollection(Action zmiana) { m_zmiana = zmiana; }
        public PivotGridField Add(string fieldName, PivotArea area)
        {
            var p = new PivotGridField(fieldName, area);
            Add(p);
            return p;
        }
        public void AddRange(PivotGridField[] fields) { foreach (var p in fields) Add(p); }
        public PivotGridField this[string fieldName] { get { return this.FirstOrDefault(p => p.FieldName == fieldName); } }
        protected override void InsertItem(int index, PivotGridField item)
        {
            item.AreaIndex = this.Count(p => p.Area == item.Area);
            item.Zmiana = m_zmiana;
            base.InsertItem(index, item);
            m_zmiana();
        }
    }

    public class PrefilterBase
    {
        readonly Action m_zmiana; CriteriaOperator m_kryterium;
        internal PrefilterBase(Action zmiana) { m_zmiana = zmiana; }
        public CriteriaOperator Criteria { get { return m_kryterium; } set { m_kryterium = value; m_zmiana(); } }
    }

    public class PivotGridOptionsView
    {
        public bool ShowColumnGrandTotals { get; set; } = true;
        public bool ShowColumnTotals { get; set; } = true;
        public bool ShowRowGrandTotals { get; set; } = true;
        public bool ShowRowTotals { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDataHeaders { get; set; } = true;
        public bool ShowFilterHeaders { get; set; } = true;
        public bool ShowFilterSeparatorBar { get; set; } = true;
        public bool ShowTotalsForSingleValues { get; set; }
        /// <summary>This stand-in draws no totals, so the switches only record the choice.</summary>
        public void HideAllTotals() { ShowColumnGrandTotals = ShowColumnTotals = ShowRowGrandTotals = ShowRowTotals = false; }
    }

    public class PivotGridOptionsBehavior { public PivotGridScrolling HorizontalScrolling { get; set; } }
    public class PivotGridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } }
    public class PivotGridAppearances { public AppearanceObject FieldValue { get; } = new AppearanceObject(); }

    /// <summary>The rows of the data source under a cell or a field value.</summary>
    public class PivotDrillDownDataSource : IDisposable
    {
        readonly List<object> m_rekordy;
        internal PivotDrillDownDataSource(List<object> rekordy) { m_rekordy = rekordy; }
        public int RowCount { get { return m_rekordy.Count; } }
        /// <summary>Null outside the rows.</summary>
        public object GetValue(int rowIndex, string fieldName)
        {
            return rowIndex < 0 || rowIndex >= m_rekordy.Count ? null : PivotUklad.Wartosc(m_rekordy[rowIndex], fieldName);
        }
        public PivotDrillDownDataRow this[int index] { get { return new PivotDrillDownDataRow(this, index); } }
        public void Dispose() { }
    }

    public class PivotDrillDownDataRow
    {
        readonly PivotDrillDownDataSource m_zrodlo; readonly int m_indeks;
        internal PivotDrillDownDataRow(PivotDrillDownDataSource zrodlo, int indeks) { m_zrodlo = zrodlo; m_indeks = indeks; }
        public object this[string fieldName] { get { return m_zrodlo.GetValue(m_indeks, fieldName); } }
    }

    public class PivotCellEventArgs : EventArgs
    {
        readonly PivotUklad m_uklad;
        internal PivotCellEventArgs(PivotUklad uklad, int kolumna, int wiersz) { m_uklad = uklad; ColumnIndex = kolumna; RowIndex = wiersz; }
        public int ColumnIndex { get; private set; }
        public int RowIndex { get; private set; }
        /// <summary>The innermost visible column field.</summary>
        public PivotGridField ColumnField { get { return m_uklad.PolaKolumn.LastOrDefault(); } }
        public object Value { get { return m_uklad.Suma(ColumnIndex, RowIndex); } }
        public PivotDrillDownDataSource CreateDrillDownDataSource() { return new PivotDrillDownDataSource(m_uklad.Komorka(ColumnIndex, RowIndex)); }
    }

    public class PivotCustomDrawCellEventArgs : PivotCellEventArgs
    {
        internal PivotCustomDrawCellEventArgs(PivotUklad u, int k, int w, Graphics g, Rectangle r, bool zaznaczona) : base(u, k, w)
        { GraphicsCache = new GraphicsCache(g); Bounds = r; Selected = zaznaczona; }
        public Rectangle Bounds { get; private set; }
        public Graphics Graphics { get { return GraphicsCache.Graphics; } }
        public GraphicsCache GraphicsCache { get; private set; }
        public bool Selected { get; private set; }
        public bool Handled { get; set; }
    }

    public class PivotCellDisplayTextEventArgs : PivotCellEventArgs
    {
        internal PivotCellDisplayTextEventArgs(PivotUklad u, int k, int w, string tekst) : base(u, k, w) { DisplayText = tekst; }
        public string DisplayText { get; set; }
    }

    public class PivotFieldValueEventArgs : EventArgs
    {
        readonly List<object> m_rekordy;
        internal PivotFieldValueEventArgs(PivotGridField pole, object wartosc, List<object> rekordy) { Field = pole; Value = wartosc; m_rekordy = rekordy; Data = new PivotGridViewInfoData(); }
        public PivotGridField Field { get; private set; }
        public object Value { get; private set; }
        public PivotGridViewInfoData Data { get; private set; }
        public PivotDrillDownDataSource CreateDrillDownDataSource() { return new PivotDrillDownDataSource(m_rekordy); }
    }

    public class PivotFieldDisplayTextEventArgs : PivotFieldValueEventArgs
    {
        internal PivotFieldDisplayTextEventArgs(PivotGridField pole, object wartosc) : base(pole, wartosc, new List<object>())
        { DisplayText = PivotUklad.Tekst(pole, wartosc); }
        public string DisplayText { get; set; }
        public PivotFieldValueEventArgs FieldCellViewInfo { get { return this; } }
    }

    public class PivotGridMenuEventArgs : EventArgs { public bool Allow { get; set; } = true; }

    public class PivotGridCustomFieldSortEventArgs : EventArgs
    {
        readonly IList m_zrodlo;
        internal PivotGridCustomFieldSortEventArgs(IList zrodlo, PivotGridField pole, int r1, int r2) { m_zrodlo = zrodlo; Field = pole; ListSourceRowIndex1 = r1; ListSourceRowIndex2 = r2; }
        public PivotGridField Field { get; private set; }
        public int ListSourceRowIndex1 { get; private set; }
        public int ListSourceRowIndex2 { get; private set; }
        public bool Handled { get; set; }
        public int Result { get; set; }
        public object GetListSourceColumnValue(int rowIndex, string columnName) { return PivotUklad.Wartosc(m_zrodlo[rowIndex], columnName); }
    }

    public delegate void PivotCellEventHandler(object sender, PivotCellEventArgs e);
    public delegate void PivotCustomDrawCellEventHandler(object sender, PivotCustomDrawCellEventArgs e);
    public delegate void PivotGridMenuEventHandler(object sender, PivotGridMenuEventArgs e);
    public delegate void PivotGridCustomFieldSortEventHandler(object sender, PivotGridCustomFieldSortEventArgs e);
    public delegate void PivotCellDisplayTextEventHandler(object sender, PivotCellDisplayTextEventArgs e);
    public delegate void PivotFieldDisplayTextEventHandler(object sender, PivotFieldDisplayTextEventArgs e);

    public class PivotGridHitInfo
    {
        public Point HitPoint { get; internal set; }
        public PivotGridHitTest HitTest { get; internal set; }
        public PivotCellEventArgs CellInfo { get; internal set; }
        public PivotFieldValueEventArgs ValueInfo { get; internal set; }
    }

    public class PivotSelectedCells : IEnumerable<Point>
    {
        internal readonly List<Point> Komorki = new List<Point>();
        public int Count { get { return Komorki.Count; } }
        public bool IsEmpty { get { return Komorki.Count == 0; } }
        public IEnumerator<Point> GetEnumerator() { return Komorki.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class PivotGridMultiSelection { public PivotSelectedCells SelectedCells { get; } = new PivotSelectedCells(); }

    /// <summary>The focused cell and the selected cells (a rectangle, or cells picked with Ctrl).</summary>
    public class PivotGridCells
    {
        readonly Control m_wlasciciel;
        internal PivotGridCells(Control wlasciciel) { m_wlasciciel = wlasciciel; }
        public Point FocusedCell { get; set; }
        public PivotGridMultiSelection MultiSelection { get; } = new PivotGridMultiSelection();
        public Rectangle Selection
        {
            get
            {
                var k = MultiSelection.SelectedCells.Komorki;
                if (k.Count == 0) return Rectangle.Empty;
                return Rectangle.FromLTRB(k.Min(p => p.X), k.Min(p => p.Y), k.Max(p => p.X) + 1, k.Max(p => p.Y) + 1);
            }
            set
            {
                var k = MultiSelection.SelectedCells.Komorki;
                k.Clear();
                for (int y = value.Top; y < value.Bottom; y++) for (int x = value.Left; x < value.Right; x++) k.Add(new Point(x, y));
                m_wlasciciel.Invalidate();
            }
        }
        internal void Przelacz(Point p) { var k = MultiSelection.SelectedCells.Komorki; if (!k.Remove(p)) k.Add(p); m_wlasciciel.Invalidate(); }
    }
}

namespace DevExpress.XtraPivotGrid.ViewInfo
{
    public class BaseViewInfo { }
    public class PivotFieldValueCollapsedButtonViewInfo : BaseViewInfo { }
    /// <summary>This stand-in draws no expand buttons: every point gives a plain BaseViewInfo.</summary>
    public class PivotGridViewInfo { public BaseViewInfo GetViewInfoAtPoint(Point p) { return new BaseViewInfo(); } }
}

namespace DevExpress.XtraPivotGrid.Data
{
    public class PivotGridViewInfoData { public ViewInfo.PivotGridViewInfo ViewInfo { get; } = new ViewInfo.PivotGridViewInfo(); }
}
