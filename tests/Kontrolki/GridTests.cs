/*
 * Runs the grid controls on a real, shown form and checks the data and events that user actions
 * produce. Each test builds the three-row goods table, binds it to a grid or lookup, and does its
 * steps inside NaFormie so the view is loaded and editors can open. Kontroler supplies the columns
 * and a rule that rejects negative prices, so NotifyGrid edits pass through its RowValueChanging,
 * validation and RowValueChanged. Siatka exposes the protected mouse and key handlers, which lets
 * clicks and key releases be driven without real input. Filter-row tests address the auto-filter
 * row through WierszFiltra.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Kontrolki;
using Kontrolki.ZALTARENGrid;
using Kontrolki.ZALTARENGrid.ArgumentyZdarzen;
using Kontrolki.ZALTARENGrid.WidokiGrida;
using Xunit;

namespace Tests.Kontrolki
{
    public class GridTests
    {
        /// <summary>
        /// Row handle the tests use for the auto-filter row, passed to SetRowCellValue,
        /// GetRowCellValue and FocusedRowHandle to write, read or focus filter cells.
        /// </summary>
        const int WierszFiltra = -999997;

        /// <summary>
        /// A new table on each call keeps one test's edits and deletions out of the others. With no
        /// sort or filter, rows sit at handles 0, 1 and 2 in insertion order: Kawa, Herbata,
        /// Czekolada.
        /// </summary>
        static DataTable Towary()
        {
            var t = new DataTable("Towary");
            t.Columns.Add("ID", typeof(int));
            t.Columns.Add("Nazwa", typeof(string));
            t.Columns.Add("Cena", typeof(decimal));
            t.Rows.Add(1, "Kawa", 12.5m);
            t.Rows.Add(2, "Herbata", 8m);
            t.Rows.Add(3, "Czekolada", 6.2m);
            return t;
        }

        /// <summary>A controller as a caller writes one: its columns, and a price may not go below zero.</summary>
        class Kontroler : NotifyGridController
        {
            /// <summary>
            /// Nazwa is at visible index 0 and Cena at 1. The delete test asserts three visible
            /// columns, so with AllowDelete on the view shows one column beyond these two.
            /// </summary>
            readonly List<GridColumn> m_kolumny = new List<GridColumn>
            {
                BudowniczyKolumn.BudujKolumneTekstowa("Nazwa", "Nazwa", 0, false),
                BudowniczyKolumn.BudujKolumneKwoty("Cena", "Cena", 1, false),
            };
            public Kontroler(BindingSource zrodlo, NotifyGrid widok) : base(zrodlo, widok) { }
            protected override List<GridColumn> GridViewColumns { get { return m_kolumny; } }
            /// <summary>
            /// Only Cena edits are checked, and the test is strictly below zero. For example, -3
            /// sets Valid to false with ErrorText, while 0 passes.
            /// </summary>
            protected override void OnValidateEditor(DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e, GridColumn kolumna)
            {
                if (kolumna.FieldName == "Cena" && Convert.ToDecimal(e.Value) < 0) { e.Valid = false; e.ErrorText = "Cena < 0"; }
            }
        }

        /// <summary>Shows a form with the grid (OnLoaded runs), does the work, closes it.</summary>
        static void NaFormie(Control c, Action akcja)
        {
            // A fixed 500x300 size gives the grid a real client area, which the delete test scans
            // pixel by pixel to find a row.
            using (var f = new Form { Size = new Size(500, 300) })
            {
                c.Dock = DockStyle.Fill;
                f.Controls.Add(c);
                // Showing the form and pumping messages lets handle creation and loading run
                // before the action, so the layout exists and editors can open.
                f.Show();
                Application.DoEvents();
                // Close runs in finally even when an assertion throws; the using block then
                // disposes the form.
                try { akcja(); } finally { f.Close(); }
            }
        }

        [Fact]
        public void NotifyGrid_EdycjaDochodziDoKontroleraIMozeBycOdrzucona()
        {
            var tabela = Towary();
            var grid = new GridControl();
            var widok = new NotifyGrid();
            // The controller receives the BindingSource and the view, and the view is attached to
            // the grid afterwards.
            var kontroler = new Kontroler(new BindingSource(tabela, null), widok);
            var zdarzenia = new List<string>();
            kontroler.RowValueChanging += (s, e) => zdarzenia.Add("changing " + e.SourceColumnName);
            kontroler.RowValueChanged += (s, e) => zdarzenia.Add("changed " + e.SourceColumnName + " " + e.RowHandle);
            grid.MainView = widok;
            NaFormie(grid, () =>
            {
                widok.FocusedRowHandle = 0;
                widok.FocusedColumn = widok.Columns["Cena"];
                // Focusing the Cena cell of row 0 must open an editor, or the next line would have
                // nothing to set.
                Assert.NotNull(widok.ActiveEditor);
                widok.ActiveEditor.EditValue = 15m;
                // Moving to row 1 posts 15 into the table. Changing is raised before the value is
                // stored, and Changed after, with handle 0.
                widok.FocusedRowHandle = 1;
                Assert.Equal(15m, tabela.Rows[0]["Cena"]);
                Assert.Equal(new[] { "changing Cena", "changed Cena 0" }, zdarzenia);

                // Leaving and re-entering Cena on row 1 opens a new editor for the rejected-value
                // case.
                widok.FocusedColumn = widok.Columns["Nazwa"];
                widok.FocusedColumn = widok.Columns["Cena"];
                widok.ActiveEditor.EditValue = -3m;
                // -3 fails OnValidateEditor, so the move to row 2 is refused. Focus stays on 1,
                // the table keeps 8, and only a second Changing is recorded.
                widok.FocusedRowHandle = 2;
                Assert.Equal(1, widok.FocusedRowHandle);
                Assert.Equal(8m, tabela.Rows[1]["Cena"]);
                Assert.Equal("changing Cena", zdarzenia.Last());
                // Closes the editor so the rejected -3 is not posted when the form closes.
                widok.HideEditor();
            });
        }
        /// <summary>Presses the left mouse button on the grid, as a user's click does.</summary>
        class Siatka : GridControl
        {
            /// <summary>
            /// A single left-button press with no wheel delta, at client coordinates p.
            /// </summary>
            public void Kliknij(Point p) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
            /// <summary>
            /// Only KeyUp is raised, with no matching KeyDown, so the view must act on the release.
            /// </summary>
            public void Pusc(Keys k) { OnKeyUp(new KeyEventArgs(k)); }
        }

        [Fact]
        public void NotifyGrid_PrzyciskUsunZglaszaRowDeleting()
        {
            var tabela = Towary();
            var grid = new Siatka();
            var widok = new NotifyGrid();
            var kontroler = new Kontroler(new BindingSource(tabela, null), widok) { AllowDelete = true };
            string usuwany = null;
            kontroler.RowDeleting += (s, e) => usuwany = e.RowHandle + " " + ((DataRowView)e.CurrentRow)["Nazwa"];
            grid.MainView = widok;
            NaFormie(grid, () =>
            {
                Assert.Equal(3, widok.VisibleColumns.Count);
                // x lies 20 px in from the right edge, inside the column beyond Nazwa and Cena
                // that the delete test clicks.
                int x = grid.ClientSize.Width - 20;
                // Scans down from the top for the first pixel row whose hit test lands on handle 1
                // (Herbata); the click goes 2 px lower so it falls inside that row.
                int y = Enumerable.Range(0, grid.ClientSize.Height).First(i => widok.CalcHitInfo(x, i).RowHandle == 1);
                grid.Kliknij(new Point(x, y + 2));
                // RowDeleting reports handle 1 with its DataRowView. The row is then gone from the
                // table, leaving Kawa and Czekolada in their order.
                Assert.Equal("1 Herbata", usuwany);
                Assert.Equal(new[] { "Kawa", "Czekolada" }, tabela.Rows.Cast<DataRow>().Select(r => (string)r["Nazwa"]));
            });
        }

        [Fact]
        public void DataGridLike_WierszFiltraSzukaWSrodkuTekstu()
        {
            var grid = new DataGridLike { DataSource = Towary() };
            var widok = (GridView)grid.MainView;
            // DataGridLike creates its own main view, and it must be a GridViewLike for the
            // contains-style filter below.
            Assert.IsType<GridViewLike>(widok);
            widok.OptionsView.ShowAutoFilterRow = true;
            NaFormie(grid, () =>
            {
                // The typed "ba" is stored as "%ba", so the condition matches text anywhere rather
                // than only at the start. Of the three names only Herbata contains "ba", which
                // leaves one row.
                widok.SetRowCellValue(WierszFiltra, widok.Columns["Nazwa"], "ba");
                Assert.Equal("%ba", widok.GetRowCellValue(WierszFiltra, widok.Columns["Nazwa"]));
                Assert.Equal(1, widok.RowCount);
                Assert.Equal("Herbata", widok.GetRowCellValue(0, "Nazwa"));
                // GetDataRow reaches the underlying DataRow, whose ID for Herbata is 2.
                Assert.Equal(2, widok.GetDataRow(0)["ID"]);
            });
        }

        [Fact]
        public void GridLookUpEditLista_SzukaTekstuWKazdejKolumnie()
        {
            var lista = new GridLookUpEditLista();
            var zrodlo = new BindingSource(Towary(), null);
            // The filter is created only for its effect on lista; no reference to it is kept.
            new CustomRepositoryFilter(lista, new[] { "Nazwa" });
            lista.Properties.DataSource = zrodlo;
            lista.Properties.DisplayMember = "Nazwa";
            lista.Properties.ValueMember = "ID";
            NaFormie(lista, () =>
            {
                // "la" appears only in Czekolada: not in Kawa or Herbata, nor in any ID or price,
                // so the popup keeps one row.
                lista.AutoSearchText = "la";
                lista.ShowPopup();
                Assert.True(lista.IsPopupOpen);
                var widok = lista.Properties.View;
                Assert.Equal(1, widok.RowCount);
                Assert.Equal("Czekolada", widok.GetRowCellValue(0, "Nazwa"));
                lista.ClosePopup();
            });
        }

        [Fact]
        public void NotifyGrid_FokusWychodziZWierszaFiltraKolumnyPopup()
        {
            var kategorie = new DataTable("Kategorie");
            kategorie.Columns.Add("KAT_ID", typeof(int));
            kategorie.Rows.Add(1);
            var grid = new GridControl { DataSource = new BindingSource(Towary(), null) };
            var widok = new NotifyGrid { ShowFilterRow = true };
            grid.MainView = widok;
            var kolumna = BudowniczyKolumnPopupZALTAREN.BudujKolumneKategorii("Kategoria", "KAT_ID", 0, false, new BindingSource(kategorie, null));
            widok.AddColumn(kolumna);
            // This wires by hand what the controller wires: the view's cell validation is
            // cancelled when the category column reports its value as invalid.
            widok.ValidateCell += (s, e) => e.Cancel = e.SourceColumnName == kolumna.FieldName && !kolumna.IsValid(e.RowHandle); // as the controller joins them
            NaFormie(grid, () =>
            {
                // Focus starts on the category cell of the filter row. The move to row 1 must
                // succeed, so that filter cell must not hold focus the way an invalid data cell
                // would.
                widok.FocusedRowHandle = WierszFiltra;
                widok.FocusedColumn = kolumna;
                widok.FocusedRowHandle = 1;
                Assert.Equal(1, widok.FocusedRowHandle);
            });
        }

        [Fact]
        public void NotifyGrid_BezLoadZBindingSourceLubTabeliWalidujeOpuszczanyWiersz()
        {
            // The same steps run with a BindingSource and with the bare DataTable, with no
            // controller in either case.
            foreach (bool bs in new[] { true, false })
            {
                var grid = new GridControl { DataSource = bs ? (object)new BindingSource(Towary(), null) : Towary() };
                var widok = new NotifyGrid();
                grid.MainView = widok;
                var walidacje = new List<string>();
                widok.ValidateCell += (s, e) => walidacje.Add(e.RowHandle + " " + ((DataRowView)e.CurrentRow)["Nazwa"]);
                widok.NotifyCellValueChanging += (s, e) => { };
                NaFormie(grid, () =>
                {
                    widok.FocusedRowHandle = 0;
                    widok.FocusedColumn = widok.Columns["Nazwa"];
                    widok.ActiveEditor.EditValue = "Kakao";
                    // Leaving row 0 validates it with the edited text already readable from its
                    // row, so the handler records "0 Kakao".
                    widok.FocusedRowHandle = 1;
                    Assert.Equal("0 Kakao", walidacje.Last());
                });
            }
        }

        [Fact]
        public void NotifyGrid_WierszFiltraRowneLiczbyITabDoPierwszegoWiersza()
        {
            var grid = new Siatka { DataSource = new BindingSource(Towary(), null) };
            var widok = new NotifyGrid { ShowFilterRow = true };
            grid.MainView = widok;
            NaFormie(grid, () =>
            {
                // With Equals, "Kawa" matches only the exact name, leaving one row.
                widok.Columns["Nazwa"].OptionsFilter.AutoFilterCondition = AutoFilterCondition.Equals;
                widok.SetRowCellValue(WierszFiltra, widok.Columns["Nazwa"], "Kawa");
                Assert.Equal(1, widok.RowCount);
                // The Nazwa filter is cleared first, so filtering Cena by 8 leaves Herbata alone
                // at handle 0.
                widok.SetRowCellValue(WierszFiltra, widok.Columns["Nazwa"], null);
                widok.SetRowCellValue(WierszFiltra, widok.Columns["Cena"], 8m);
                Assert.Equal(8m, widok.GetRowCellValue(WierszFiltra, widok.Columns["Cena"]));
                widok.FocusedRowHandle = WierszFiltra;
                widok.FocusedColumn = widok.Columns["Cena"];
                // Releasing Tab in the filter row's Cena cell moves focus to the first data row,
                // handle 0.
                grid.Pusc(Keys.Tab);
                Assert.Equal(0, widok.FocusedRowHandle);
            });
        }
    }
}
