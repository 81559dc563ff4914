// Stand-in for DevExpress.XtraGrid.Views.Grid (DevExpress WinForms): GridView, the table view that
// draws its rows, filter row and footer and takes the mouse and keys, with its options.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }
    [Flags] public enum ScrollStyleFlags { None = 0, LiveVertScroll = 1, LiveHorzScroll = 2 }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        /// <summary>
        /// AllowGroup is never read in this stub and no column can be grouped, unlike DevExpress,
        /// where dragging a header onto the group panel groups the rows by that column.
        /// </summary>
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
    }

    public class GridOptionsLayout { public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout(); }

    /// <summary>
    /// None of these menu options is read here, and no column, footer or group panel menu ever
    /// opens; DevExpress shows these menus on a right-click.
    /// </summary>
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        public bool EnterMoveNextColumn { get; set; }
        public bool UseTabKey { get; set; } = true;
    }

    public class GridOptionsSelection : ColumnViewOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowViewCaption { get; set; }
    }

    public class GridViewAppearances { public AppearanceObject OddRow { get; } = new AppearanceObject(); }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class FooterCellCustomDrawEventArgs : EventArgs
    {
        public FooterCellCustomDrawEventArgs(Graphics g, Rectangle bounds, GridColumn column, AppearanceObject appearance)
        { Graphics = g; Bounds = bounds; Column = column; Appearance = appearance; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public string Info { get; set; } = "";
        public bool Handled { get; set; }
    }
    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);

    /// <summary>Rows under a header of the visible columns (stretched to the width), with the
    /// group panel, filter row and footer as its options say.</summary>
    public class GridView : ColumnView
    {
        int m_gora, m_wys = 20, m_naStronie = 1;
        Rectangle m_obszar, m_dane;
        int m_yNaglowka, m_yFiltra;
        readonly Dictionary<int, int> m_rozwiniete = new Dictionary<int, int>();

        public GridView() { }
        public GridView(GridControl grid) : this() { GridControl = grid; }

        protected internal override string ViewName { get { return "GridView"; } }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public int ColumnPanelRowHeight { get; set; } = -1;
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public ScrollStyleFlags ScrollStyle { get; set; }
        public string ViewCaption { get; set; } = "";

        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event RowStyleEventHandler RowStyle;
        /// <summary>Raised for no row here: nothing is grouped.</summary>
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;

        internal override bool PokazFiltr { get { return OptionsView.ShowAutoFilterRow; } }
        internal override bool WieluZaznaczenie { get { return OptionsSelection.MultiSelect; } }

        public ReadOnlyCollection<GridColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => c.AbsoluteIndex).ToList().AsReadOnly(); }
        }

        public GridColumn GetVisibleColumn(int visibleIndex)
        {
            var v = VisibleColumns;
            return visibleIndex >= 0 && visibleIndex < v.Count ? v[visibleIndex] : null;
        }

        public int GetVisibleRowHandle(int rowVisibleIndex) { return rowVisibleIndex >= 0 && rowVisibleIndex < RowCount ? rowVisibleIndex : GridControl.InvalidRowHandle; }
        /// <summary>-1 for a handle that is no visible data row (e.g. the filter row).</summary>
        public int GetVisibleIndex(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount ? rowHandle : -1; }
        public bool IsLastRow { get { return RowCount > 0 && FocusedRowHandle == RowCount - 1; } }
        public bool IsLastVisibleRow { get { return IsLastRow; } }

        public int[] GetSelectedRows()
        {
            var s = new HashSet<int>(m_zaznaczone.Where(h => h < RowCount));
            if (FocusedRowHandle >= 0) s.Add(FocusedRowHandle);
            return s.OrderBy(h => h).ToArray();
        }

        /// <summary>
        /// Only records the relation index for a row that exists. No detail view is created or
        /// drawn, unlike DevExpress, which opens the detail view under the master row.
        /// </summary>
        public void ExpandMasterRow(int rowHandle, int relationIndex) { if (GetRow(rowHandle) != null) m_rozwiniete[rowHandle] = relationIndex; }
        public void CollapseAllDetails() { m_rozwiniete.Clear(); }
        public void UpdateCurrentRow() { ZakonczWiersz(); }
        /// <summary>
        /// Only repaints the grid. No summaries are computed in this stub, so a footer cell shows
        /// just the Info text a CustomDrawFooterCell handler sets; DevExpress shows each column's
        /// summary value there.
        /// </summary>
        public void UpdateSummary() { Przerysuj(); }

        /// <summary>The auto filter row's value of the column, as its cell shows it.</summary>
        protected virtual object GetFilterRowValue(GridColumn column) { return base.WartoscFiltra(column); }
        /// <summary>Filters the rows by the value typed in the column's auto filter row cell.</summary>
        protected virtual void SetFilterRowValue(GridColumn column, object _value) { UstawFiltrWiersza(column, _value); }
        internal override object WartoscFiltra(GridColumn c) { return GetFilterRowValue(c); }
        internal override void ZapiszFiltr(GridColumn c, object v) { SetFilterRowValue(c, v); }

        #region Układ
        void Uklad(Rectangle r)
        {
            m_obszar = r;
            m_wys = Math.Max(18, (GridControl != null ? GridControl.Font.Height : 13) + 6);
            int y = r.Top + (OptionsView.ShowViewCaption ? m_wys + 2 : 0) + (OptionsView.ShowGroupPanel ? m_wys + 10 : 0);
            m_yNaglowka = y;
            y += ColumnPanelRowHeight > 0 ? ColumnPanelRowHeight : m_wys + 2;
            m_yFiltra = y;
            if (OptionsView.ShowAutoFilterRow) y += m_wys;
            int dol = r.Bottom - (OptionsView.ShowFooter ? m_wys + 4 : 0);
            m_dane = new Rectangle(r.Left, y, r.Width, Math.Max(0, dol - y));
            m_naStronie = Math.Max(1, m_dane.Height / m_wys);
            m_gora = Math.Max(0, Math.Min(m_gora, RowCount - m_naStronie));
        }

        /// <summary>Columns share the width by their Width; those with a MaxWidth keep their Width.</summary>
        List<KeyValuePair<GridColumn, Rectangle>> Kolumny()
        {
            var k = VisibleColumns;
            var wynik = new List<KeyValuePair<GridColumn, Rectangle>>();
            int stale = k.Where(c => c.MaxWidth > 0).Sum(c => c.Width), zmienne = k.Where(c => c.MaxWidth <= 0).Sum(c => c.Width);
            double skala = zmienne > 0 ? Math.Max(0, m_obszar.Width - stale) / (double)zmienne : 1;
            int x = m_obszar.Left;
            foreach (var c in k)
            {
                int w = c.MaxWidth > 0 ? c.Width : (int)(c.Width * skala);
                if (c == k[k.Count - 1] && c.MaxWidth <= 0) w = Math.Max(w, m_obszar.Right - x);
                wynik.Add(new KeyValuePair<GridColumn, Rectangle>(c, new Rectangle(x, 0, w, 0)));
                x += w;
            }
            return wynik;
        }

        Rectangle Komorka(int wiersz, Rectangle kol)
        {
            int y = wiersz == WierszFiltra ? m_yFiltra : m_dane.Top + (wiersz - m_gora) * m_wys;
            return new Rectangle(kol.X, y, kol.Width, m_wys);
        }

        internal override Rectangle ProstokatKomorki(int wiersz, GridColumn kolumna)
        {
            if (GridControl != null) Uklad(GridControl.Obszar);
            PrzewinDo(wiersz);
            var k = Kolumny().FirstOrDefault(p => p.Key == kolumna);
            return k.Key == null ? Rectangle.Empty : Komorka(wiersz, k.Value);
        }

        internal void UstawGore(int gora) { if (gora != m_gora) { m_gora = gora; Przerysuj(); } }

        internal override void PrzewinDo(int wiersz)
        {
            if (wiersz < 0) return;
            if (wiersz < m_gora) m_gora = wiersz;
            else if (wiersz >= m_gora + m_naStronie) m_gora = wiersz - m_naStronie + 1;
        }

        internal override void Przewin(int wierszy) { m_gora = Math.Max(0, Math.Min(m_gora + wierszy, RowCount - m_naStronie)); Przerysuj(); }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            var hi = new GridHitInfo();
            if (GridControl == null) return hi;
            Uklad(GridControl.Obszar);
            hi.Column = Kolumny().Where(p => pt.X >= p.Value.Left && pt.X < p.Value.Right).Select(p => p.Key).FirstOrDefault();
            if (pt.Y >= m_yNaglowka && pt.Y < m_yFiltra) hi.InColumnPanel = true;
            else if (OptionsView.ShowAutoFilterRow && pt.Y >= m_yFiltra && pt.Y < m_yFiltra + m_wys) { hi.InRow = true; hi.RowHandle = WierszFiltra; }
            else if (m_dane.Contains(pt))
            {
                int h = m_gora + (pt.Y - m_dane.Top) / m_wys;
                if (h < RowCount) { hi.InRow = true; hi.RowHandle = h; }
            }
            return hi;
        }

        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }
        #endregion

        #region Rysowanie
        internal override void Rysuj(Graphics g, Rectangle r)
        {
            Uklad(r);
            var font = GridControl.Font;
            g.Clear(SystemColors.Window);
            int y = r.Top;
            if (OptionsView.ShowViewCaption)
            {
                var cap = new Rectangle(r.Left, y, r.Width, m_wys + 2);
                g.FillRectangle(SystemBrushes.Control, cap);
                TextRenderer.DrawText(g, ViewCaption, new Font(font, FontStyle.Bold), cap, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                y += cap.Height;
            }
            if (OptionsView.ShowGroupPanel)
            {
                var gp = new Rectangle(r.Left, y, r.Width, m_wys + 10);
                g.FillRectangle(SystemBrushes.ControlDark, gp);
                TextRenderer.DrawText(g, "Drag a column header here to group by that column", font, new Rectangle(gp.X + 8, gp.Y, gp.Width, gp.Height), SystemColors.ControlLightLight, TextFormatFlags.VerticalCenter);
            }
            var kolumny = Kolumny();
            int hNag = m_yFiltra - m_yNaglowka;
            foreach (var p in kolumny)
            {
                var c = p.Key; var rc = new Rectangle(p.Value.X, m_yNaglowka, p.Value.Width, hNag);
                using (var b = new LinearGradientBrush(rc, SystemColors.ControlLightLight, SystemColors.Control, LinearGradientMode.Vertical)) g.FillRectangle(b, rc);
                ControlPaint.DrawBorder(g, rc, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                string t = c.Naglowek + (c.SortOrder == ColumnSortOrder.Ascending ? " \u25B2" : c.SortOrder == ColumnSortOrder.Descending ? " \u25BC" : "");
                var to = c.AppearanceHeader.TextOptions;
                TextRenderer.DrawText(g, t, font, Rectangle.Inflate(rc, -3, -2), SystemColors.ControlText, Format(to.HAlignment, c.AppearanceHeader.Options.UseTextOptions || to.HAlignment != HorzAlignment.Default ? to.VAlignment : VertAlignment.Center, to.WordWrap == WordWrap.Wrap));
            }
            if (OptionsView.ShowAutoFilterRow)
                foreach (var p in kolumny)
                {
                    var rc = Komorka(WierszFiltra, p.Value);
                    g.FillRectangle(FocusedRowHandle == WierszFiltra && FocusedColumn == p.Key ? Brushes.LightSteelBlue : Brushes.Lavender, rc);
                    ControlPaint.DrawBorder(g, rc, SystemColors.ControlLight, ButtonBorderStyle.Solid);
                    TextRenderer.DrawText(g, Convert.ToString(GetFilterRowValue(p.Key)), font, Rectangle.Inflate(rc, -3, 0), SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            for (int h = m_gora; h < RowCount && h < m_gora + m_naStronie + 1; h++)
            {
                var wyglad = new AppearanceObject();
                // Odd rows take only BackColor and BackColor2 from Appearance.OddRow. The odd-row
                // fore color and font are ignored, while DevExpress applies those as well.
                if (OptionsView.EnableAppearanceOddRow && h % 2 == 1) { wyglad.BackColor = Appearance.OddRow.BackColor; wyglad.BackColor2 = Appearance.OddRow.BackColor2; }
                RowStyle?.Invoke(this, new RowStyleEventArgs(h, wyglad));
                bool fokus = h == FocusedRowHandle, zazn = fokus || m_zaznaczone.Contains(h);
                foreach (var p in kolumny)
                {
                    var rc = Komorka(h, p.Value);
                    if (rc.Top >= m_dane.Bottom) break;
                    var c = p.Key;
                    Color tlo = wyglad.Options.UseBackColor && !wyglad.BackColor.IsEmpty ? wyglad.BackColor : SystemColors.Window;
                    if (zazn) tlo = fokus && c == FocusedColumn && OptionsSelection.EnableAppearanceFocusedCell && FocusRectStyle == DrawFocusRectStyle.CellFocus ? Color.FromArgb(190, 210, 240) : Color.FromArgb(220, 230, 248);
                    if (!zazn && !wyglad.BackColor2.IsEmpty && rc.Width > 0)
                        using (var b = new LinearGradientBrush(rc, tlo, wyglad.BackColor2, wyglad.GradientMode)) g.FillRectangle(b, rc);
                    else using (var b = new SolidBrush(tlo)) g.FillRectangle(b, rc);
                    object v = GetRowCellValue(h, c);
                    var e = new RowCellCustomDrawEventArgs(g, rc, wyglad, h, c, v, TekstKomorki(h, c));
                    CustomDrawCell?.Invoke(this, e);
                    if (!e.Handled) RysujKomorke(g, rc, c, v, e.DisplayText, font);
                    using (var pen = new Pen(SystemColors.ControlLight)) { g.DrawLine(pen, rc.Left, rc.Bottom - 1, rc.Right, rc.Bottom - 1); g.DrawLine(pen, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom); }
                }
            }
            if (OptionsView.ShowFooter)
                foreach (var p in kolumny)
                {
                    var rc = new Rectangle(p.Value.X, r.Bottom - m_wys - 4, p.Value.Width, m_wys + 4);
                    var e = new FooterCellCustomDrawEventArgs(g, rc, p.Key, new AppearanceObject());
                    CustomDrawFooterCell?.Invoke(this, e);
                    if (e.Handled) continue;
                    g.FillRectangle(SystemBrushes.Control, rc);
                    ControlPaint.DrawBorder(g, rc, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                    TextRenderer.DrawText(g, e.Info, font, Rectangle.Inflate(rc, -3, 0), SystemColors.ControlText, Format(e.Appearance.TextOptions.HAlignment, VertAlignment.Center, false));
                }
            GridControl.UstawPasek(RowCount, m_naStronie, m_gora);
        }

        static TextFormatFlags Format(HorzAlignment h, VertAlignment v, bool zawijaj)
        {
            var f = TextFormatFlags.EndEllipsis | (zawijaj ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
            f |= h == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : h == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
            return f | (v == VertAlignment.Top ? TextFormatFlags.Top : v == VertAlignment.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter);
        }

        static void RysujKomorke(Graphics g, Rectangle rc, GridColumn c, object v, string tekst, Font font)
        {
            var przycisk = c.ColumnEdit as RepositoryItemButtonEdit;
            if (v is bool || c.ColumnEdit is RepositoryItemCheckEdit)
            {
                int s = Math.Min(13, rc.Height - 4);
                ControlPaint.DrawCheckBox(g, rc.X + (rc.Width - s) / 2, rc.Y + (rc.Height - s) / 2, s, s, v is bool && (bool)v ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
            }
            else if (przycisk != null && przycisk.TextEditStyle == TextEditStyles.DisableTextEditor)
            {
                var b = Rectangle.Inflate(rc, -2, -2);
                ControlPaint.DrawButton(g, b, ButtonState.Normal);
                TextRenderer.DrawText(g, tekst != "" ? tekst : c.Naglowek, font, b, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            else
            {
                bool liczba = !(c.ColumnEdit is RepositoryItemLookUpEditBase) && (v is decimal || v is double || v is float || v is int || v is long || v is short);
                TextRenderer.DrawText(g, tekst, font, Rectangle.Inflate(rc, -3, 0), SystemColors.WindowText, Format(liczba ? HorzAlignment.Far : HorzAlignment.Near, VertAlignment.Center, false));
            }
        }
        #endregion

        #region Mysz i klawisze
        internal override void Mysz(MouseEventArgs e, bool podwojny)
        {
            if (!podwojny) ZglosMysz(e);
            if (e.Button != MouseButtons.Left) return;
            var hi = CalcHitInfo(e.Location);
            if (hi.InColumnPanel && hi.Column != null && !podwojny)
            {
                if (!OptionsCustomization.AllowSort || hi.Column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
                var kolejnosc = hi.Column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                // Each header click replaces the whole sort with this one column and toggles its
                // direction. Shift and Ctrl are ignored, whereas in DevExpress Shift+click adds a
                // column to a multi-column sort and Ctrl+click clears the column's sorting.
                SortInfo.ClearAndAddRange(new[] { new GridColumnSortInfo(hi.Column, kolejnosc) }, 0);
                return;
            }
            if (!hi.InRow) return;
            bool tenSam = hi.RowHandle == FocusedRowHandle && hi.Column == FocusedColumn;
            if (OptionsSelection.MultiSelect && (Control.ModifierKeys & Keys.Control) != 0 && hi.RowHandle >= 0)
            {
                if (FocusedRowHandle >= 0) m_zaznaczone.Add(FocusedRowHandle);
                if (!m_zaznaczone.Remove(hi.RowHandle)) m_zaznaczone.Add(hi.RowHandle);
            }
            FocusedRowHandle = hi.RowHandle;
            if (hi.Column != null && (hi.Column.OptionsColumn.AllowFocus || hi.RowHandle == WierszFiltra)) FocusedColumn = hi.Column;
            if (FocusedRowHandle != hi.RowHandle || FocusedColumn != hi.Column || hi.Column == null) return;
            var przycisk = hi.Column.ColumnEdit as RepositoryItemButtonEdit;
            bool kolumnaPrzycisku = przycisk != null && przycisk.TextEditStyle == TextEditStyles.DisableTextEditor;
            if (tenSam || podwojny || kolumnaPrzycisku || hi.RowHandle == WierszFiltra) ShowEditor();
            if (kolumnaPrzycisku && !podwojny && ActiveEditor != null) przycisk.RaiseClick(ActiveEditor, EventArgs.Empty);
            Przerysuj();
        }

        internal override void Klawisz(KeyEventArgs e)
        {
            ZglosKlawisz(e);
            if (e.Handled) return;
            int w = FocusedRowHandle;
            switch (e.KeyCode)
            {
                case Keys.Up: FocusedRowHandle = w == 0 && PokazFiltr ? WierszFiltra : w == WierszFiltra ? w : w - 1; break;
                case Keys.Down: FocusedRowHandle = w == WierszFiltra ? 0 : w + 1; break;
                case Keys.PageUp: FocusedRowHandle = Math.Max(0, w - m_naStronie); break;
                case Keys.PageDown: FocusedRowHandle = w + m_naStronie; break;
                case Keys.Left: Kolumna(-1); break;
                case Keys.Right: Kolumna(1); break;
                case Keys.Tab: if (!OptionsNavigation.UseTabKey) return; Kolumna(e.Shift ? -1 : 1); break;
                case Keys.F2: ShowEditor(); break;
                case Keys.Enter: if (ActiveEditor == null) ShowEditor(); break;
                default: return;
            }
            e.Handled = true;
        }

        internal override void PoEdycji(Keys klawisz)
        {
            if (klawisz == Keys.Enter && OptionsNavigation.EnterMoveNextColumn) Kolumna(1);
            else if (klawisz == Keys.Up || klawisz == Keys.Down) Klawisz(new KeyEventArgs(klawisz));
        }

        void Kolumna(int krok)
        {
            var k = VisibleColumns.Where(c => c.OptionsColumn.AllowFocus || FocusedRowHandle == WierszFiltra).ToList();
            int i = k.IndexOf(FocusedColumn) + krok;
            if (i >= 0 && i < k.Count) FocusedColumn = k[i];
        }

        internal override void Znak(KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || ActiveEditor != null) return;
            ShowEditor();
            var te = ActiveEditor as TextEdit;
            if (te == null || te.Properties.ReadOnly) return;
            te.MaskBox.Text = e.KeyChar.ToString(); // the box, not Text: a lookup keeps what was typed too
            te.SelectionStart = 1;
            e.Handled = true;
        }
        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridGroupRowInfo { }

    public class GridHitInfo
    {
        public bool InRow { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        internal GridColumn Column { get; set; }
        internal bool InColumnPanel { get; set; }
    }
}
