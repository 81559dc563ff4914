using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Kontrolki;
using Kontrolki.ZALTARENGrid;
using Kontrolki.ZALTARENGrid.WidokiGrida;

namespace KontrolkiPrzyklad
{
    /// <summary>
    /// Kontrolki's grids over tables made here: goods in a NotifyGrid driven by KontrolerTowarow
    /// (a category lookup column, a price that may not go below zero, a delete button column, the
    /// "%" filter row), the same table in a read-only DgDataGrid, and a currency GridLookUpEditLista
    /// that searches inside its texts. Edits, refusals, deletions and choices go to stdout. Auto
    /// sets the price of "Herbata" to 9.99, tries -1 for "Czekolada" (refused), types "ro" into
    /// the currency list, picks the first row found and prints the table.
    /// </summary>
    public class OknoGridow : Form, IOknoPrzykladu
    {
        readonly DataTable m_towary = Tabela("Towary", "ID:int Nazwa KAT_ID:int Cena:decimal",
            "1 Kawa 1 12.50", "2 Herbata 1 8.00", "3 Czekolada 2 6.20", "4 Sok 3 4.90");
        readonly DataTable m_kategorie = Tabela("Kategorie", "KAT_ID:int KAT_Nr KAT_Skrot KAT_Nazwa",
            "1 01 NAP Napoje_gorące", "2 02 SŁO Słodycze", "3 03 ZIM Napoje_zimne");
        readonly DataTable m_waluty = Tabela("Waluty", "WAL_ID:int WAL_Skrot WAL_Nazwa",
            "1 PLN Złoty", "2 EUR Euro", "3 USD Dolar_amerykański", "4 SEK Korona_szwedzka");
        readonly GridControl m_siatka = new GridControl { Dock = DockStyle.Fill };
        readonly NotifyGrid m_widok = new NotifyGrid();
        readonly DgDataGrid m_tabela = new DgDataGrid { Dock = DockStyle.Bottom, Height = 200 };
        readonly GridLookUpEditLista m_waluta = new GridLookUpEditLista { Left = 80, Top = 8, Width = 250, PozwalUsunacWybor = true };

        public OknoGridow()
        {
            Text = "Gridy Kontrolek";
            Size = new Size(760, 560);
            var kontroler = new KontrolerTowarow(new BindingSource(m_towary, null), m_widok, new BindingSource(m_kategorie, null));
            kontroler.RowValueChanging += (s, e) => Console.WriteLine("RowValueChanging: {0}, wiersz {1}", e.SourceColumnName, e.RowHandle);
            kontroler.RowValueChanged += (s, e) => Console.WriteLine("RowValueChanged: {0}, wiersz {1} = {2}", e.SourceColumnName, e.RowHandle,
                e.CurrentRow is DataRowView ? ((DataRowView)e.CurrentRow)[e.SourceColumnName] : null);
            kontroler.RowDeleting += (s, e) => Console.WriteLine("RowDeleting: wiersz {0} ({1})", e.RowHandle, ((DataRowView)e.CurrentRow)["Nazwa"]);
            m_siatka.MainView = m_widok;
            m_tabela.DataSource = m_towary;
            ((GridView)m_tabela.MainView).OptionsBehavior.Editable = false;
            ((GridView)m_tabela.MainView).ViewCaption = "DgDataGrid: tabela Towary";
            ((GridView)m_tabela.MainView).OptionsView.ShowViewCaption = true;

            ProviderDanych.WypelnijDaneWalutami(m_waluta, m_waluty);
            m_waluta.EditValueChanged += (s, e) => Console.WriteLine("Waluta: {0}", m_waluta.Text);
            var gora = new Panel { Dock = DockStyle.Top, Height = 36 };
            gora.Controls.Add(new Label { Text = "Waluta:", Left = 8, Top = 11, Width = 70 });
            gora.Controls.Add(m_waluta);
            Controls.Add(m_siatka);
            Controls.Add(m_tabela);
            Controls.Add(gora);
        }

        /// <summary>A table from "name:type" columns and rows of space-separated values ('_' is a space).</summary>
        static DataTable Tabela(string nazwa, string kolumny, params string[] wiersze)
        {
            var t = new DataTable(nazwa);
            foreach (var k in kolumny.Split(' ').Select(k => k.Split(':')))
                t.Columns.Add(k[0], k.Length == 1 ? typeof(string) : k[1] == "int" ? typeof(int) : typeof(decimal));
            foreach (var w in wiersze)
                t.Rows.Add(w.Split(' ').Select((v, i) => (object)Convert.ChangeType(v.Replace('_', ' '), t.Columns[i].DataType, System.Globalization.CultureInfo.InvariantCulture)).ToArray());
            t.AcceptChanges();
            return t;
        }

        /// <summary>Types a price into the cell's editor and leaves the row, as a user does.</summary>
        void WpiszCene(int wiersz, decimal cena)
        {
            m_widok.FocusedRowHandle = wiersz;
            m_widok.FocusedColumn = m_widok.Columns["Cena"];
            m_widok.ShowEditor();
            m_widok.ActiveEditor.EditValue = cena;
            m_widok.FocusedRowHandle = wiersz == 0 ? 1 : 0;
            if (m_widok.ActiveEditor != null) { Console.WriteLine("Edytor został w wierszu {0}: wartość odrzucona", wiersz); m_widok.HideEditor(); }
        }

        public void Auto()
        {
            WpiszCene(1, 9.99m);
            WpiszCene(2, -1m);
            m_waluta.Focus();
            m_waluta.MaskBox.SelectedText = "ro";
            if (!m_waluta.IsPopupOpen) m_waluta.ShowPopup();
            Application.DoEvents();
            var lista = m_waluta.Properties.View;
            Console.WriteLine("Szukanie \"ro\" w walutach: {0}", string.Join(", ", Enumerable.Range(0, lista.RowCount).Select(h => lista.GetRowCellValue(h, "WAL_Nazwa"))));
            m_waluta.EditValue = lista.GetRowCellValue(0, "WAL_ID");
            m_waluta.ClosePopup();
            foreach (DataRow r in m_towary.Rows)
                Console.WriteLine("Towar {0} {1,-10} kategoria {2} cena {3:0.00} ({4})", r["ID"], r["Nazwa"], r["KAT_ID"], r["Cena"], r.RowState);
            if ((decimal)m_towary.Rows[1]["Cena"] != 9.99m || (decimal)m_towary.Rows[2]["Cena"] != 6.20m || !Equals(m_waluta.EditValue, 2))
                throw new InvalidOperationException("gridy nie przyjęły edycji tak, jak powinny");
        }
    }

    /// <summary>
    /// Drives the goods grid: its columns (the category as a lookup of the category table, which
    /// the row must hold), the price check, a delete column and the filter row.
    /// </summary>
    class KontrolerTowarow : NotifyGridController
    {
        readonly List<GridColumn> m_kolumny;

        public KontrolerTowarow(BindingSource towary, NotifyGrid widok, BindingSource kategorie) : base(towary, widok)
        {
            m_kolumny = new List<GridColumn>
            {
                BudowniczyKolumn.BudujKolumneTekstowa("Nazwa", "Nazwa", 0, false, 200),
                BudowniczyKolumnPopupZALTAREN.BudujKolumneKategorii("Kategoria", "KAT_ID", 1, false, kategorie),
                BudowniczyKolumn.BudujKolumneKwoty("Cena", "Cena", 2, false, 90),
            };
            AllowAddRows = false;
            AllowDelete = true;
            ShowGridFilterRow = true;
        }

        protected override List<GridColumn> GridViewColumns { get { return m_kolumny; } }

        protected override void OnValidateEditor(BaseContainerValidateEditorEventArgs e, GridColumn kolumna)
        {
            decimal cena;
            if (kolumna.FieldName != "Cena" || e.Value == null || decimal.TryParse(Convert.ToString(e.Value), out cena) && cena >= 0) return;
            e.Valid = false;
            e.ErrorText = cena < 0 ? "Cena nie może być ujemna" : "Cena nie jest liczbą";
            Console.WriteLine("Odrzucono: cena {0} ({1})", e.Value, e.ErrorText);
        }
    }
}
