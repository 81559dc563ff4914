/*
 * Sets up GridLookUpEditLista editors to pick one record from a bound list. Each public static
 * method does the same work on its own: it binds the editor to a source and names the field shown
 * in the box and the field used as the editor value. It then sizes the popup, builds a new
 * GridViewLista with columns from BudowniczyKolumn and installs it as the popup view. Every method
 * that gets past its argument check switches on typed text, starts-with popup filtering and Space
 * as the close-up key, and all but one also construct a CustomRepositoryFilter with a list of
 * field names. The methods share no state, and each call replaces the editor's view, so the last
 * call made on an editor decides its setup.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;

using Kontrolki.ZALTARENGrid;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;
using Kontrolki.ZALTARENGrid.Enumeratory;
using DevExpress.Utils;

namespace Kontrolki
{
    public class ProviderDanych
    {
        /// <summary>
        /// Binds the editor so that EditValue carries the chosen row's NumerTowaru while the text
        /// box shows its Nazwa. Callers reading or presetting the value must therefore work with
        /// NumerTowaru numbers, not names. If the editor or the BindingSource is null, the method
        /// throws ArgumentException with a message passed through NapisyKontrolek.Napis before it
        /// changes anything on the editor. In that case the editor keeps whatever setup it had.
        /// </summary>
        public static void WypelnijDaneArtykulamiStanowMagazynowych(GridLookUpEditLista lista,
            BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            // Assigning DataSource first and then the two member names means the editor resolves
            // display text and value against rows of this source. Every field named below must
            // exist on those rows.
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "Nazwa";
            lista.Properties.ValueMember = "NumerTowaru";

            // MinSize and Size get the same 550 by 400 value, so the popup opens at its minimum
            // size. It can be enlarged from there but not shrunk below it.
            lista.Properties.PopupFormMinSize = new Size(550, 400);
            lista.Properties.PopupFormSize = new Size(550, 400);

            // A fresh view is built on each call and installed at the View assignment below. Any
            // view the editor had before is replaced rather than extended, so repeated calls do
            // not stack columns.
            GridViewLista gvLista = new GridViewLista();
            // The auto filter row gives the popup grid a per-column filter line above the data.
            // This works in addition to the text typed into the editor's own box.
            gvLista.OptionsView.ShowAutoFilterRow = true;

            // The value field NumerTowaru gets its own column, built with -1 in the argument where
            // the columns that follow pass 0 up to 5 in the order they are added.
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Numer Towaru"),
                "NumerTowaru", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            // NumerDoPrezentacji is a separate column from NumerTowaru, so the number the user
            // reads in the grid need not be the value stored in EditValue.
            c = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Nr artykułu"),
                "NumerDoPrezentacji", 0, true, NumericMask.OnlyPositive, 0, 120);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "Nazwa", 1, true, 160);
            gvLista.Columns.Add(c);
            // Stan, CenaZakupu and Zawartosc pass 3 where the whole-number key columns pass 0. All
            // three use the OnlyPositive mask like the key column.
            c = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Stan JMZ"), "Stan", 2, true, NumericMask.OnlyPositive, 3, 90);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Cena JMZ"), "CenaZakupu", 3, true, NumericMask.OnlyPositive, 3, 90);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("JMZ"), "JMZawartosci", 4, true, 60);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Zawartość"), "Zawartosc", 5, true, NumericMask.OnlyPositive, 3, 90);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            // Only three of the seven columns are handed to the filter: NumerDoPrezentacji, Nazwa
            // and Stan. Neither the key NumerTowaru nor the price is among them.
            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "NumerDoPrezentacji", "Nazwa", "Stan" });
            // The instance is not stored. It is constructed after the view is installed, so its
            // constructor receives an editor that already carries the new GridViewLista and its
            // columns.
            new CustomRepositoryFilter(lista, polaFiltrowane);
            // Standard style lets the user type into the box. With StartsWith filtering, typing
            // "ab" keeps popup rows whose text begins "abc" and drops one reading "cab". Space is
            // then registered as the close-up key.
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }

        /// <summary>
        /// Binds EditValue to the row's ID and displays NazwaTowaru in a 380 by 400 popup with an
        /// auto filter row. A null editor or source throws ArgumentException with a
        /// Napis-translated message. Posilek and Wariant are shown and filterable next to the name,
        /// while ID only gets the -1 column. Two rows with the same NazwaTowaru show identical text
        /// in the box and can only be told apart by ID.
        /// </summary>
        public static void WypelnijDaneArtykulowDokumentu(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "NazwaTowaru";
            lista.Properties.ValueMember = "ID";
            lista.Properties.PopupFormMinSize = new Size(380, 400);
            lista.Properties.PopupFormSize = new Size(380, 400);

            GridViewLista gvLista = new GridViewLista();
            gvLista.OptionsView.ShowAutoFilterRow = true;

            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("ID"),
                "ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa towaru"), "NazwaTowaru", 0, true, 130);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Posiłek"), "Posilek", 1, true, 70);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Wariant"), "Wariant", 2, true, 70);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            // The three filter names match the three visible text columns exactly. The numeric ID
            // is left out of the filter list.
            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "NazwaTowaru", "Posilek", "Wariant" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }
        /// <summary>
        /// Accepts any object as the source rather than a BindingSource and uses VARM_-prefixed
        /// fields, with VARM_ARTID as the value and VARM_Nazwa as the text. Only a null editor or
        /// null source is rejected, with ArgumentException. The key column's header is the raw
        /// field name, not passed through NapisyKontrolek.Napis, unlike the other three headers.
        /// </summary>
        public static void WypelnijDaneArtykulowMagazynowanych(GridLookUpEditLista lista, object dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "VARM_Nazwa";
            lista.Properties.ValueMember = "VARM_ARTID";
            lista.Properties.PopupFormMinSize = new Size(380, 400);
            lista.Properties.PopupFormSize = new Size(380, 400);

            GridViewLista gvLista = new GridViewLista();
            gvLista.OptionsView.ShowAutoFilterRow = true;

            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("VARM_ARTID",
                "VARM_ARTID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            // VARM_Nr is built as a text column even though the key VARM_ARTID is numeric, so
            // starts-with matching on it works on its text form.
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Numer"), "VARM_Nr", 0, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "VARM_Nazwa", 1, true, 120);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Kategoria"), "VARM_NazwaKategorii", 2, true, 90);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "VARM_Nr", "VARM_Nazwa", "VARM_NazwaKategorii" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }

        /// <summary>
        /// Builds the same layout as the VARM_ setup above but over VART_-prefixed fields, and it
        /// requires a BindingSource instead of any object. VART_ARTID becomes EditValue, VART_Nazwa
        /// is shown, and the popup is 380 by 400 with an auto filter row. The filter covers number,
        /// name and category but not the key.
        /// </summary>
        public static void WypelnijDaneArtykulowWszystkich(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "VART_Nazwa";
            lista.Properties.ValueMember = "VART_ARTID";
            lista.Properties.PopupFormMinSize = new Size(380, 400);
            lista.Properties.PopupFormSize = new Size(380, 400);

            GridViewLista gvLista = new GridViewLista();
            gvLista.OptionsView.ShowAutoFilterRow = true;

            // As with VARM_ARTID, the key column header here is the untranslated field name.
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("VART_ARTID",
                "VART_ARTID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Numer"), "VART_Nr", 0, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "VART_Nazwa", 1, true, 120);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Kategoria"), "VART_NazwaKategorii", 2, true, 90);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "VART_Nr", "VART_Nazwa", "VART_NazwaKategorii" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }


        /// <summary>
        /// Uses CEL_Cena as both the shown text and the EditValue, so the selected value is the
        /// price itself rather than a row key. Two rows with equal prices produce the same
        /// EditValue, and the value alone cannot tell them apart. The view has no key column and no
        /// auto filter row, and both columns are text columns even for the price.
        /// </summary>
        public static void WypelnijDaneCenami(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "CEL_Cena";
            lista.Properties.ValueMember = "CEL_Cena";
            // The width comes from the editor's current Width, read once at this call. For an
            // editor 120 wide the popup becomes 200 by 150. Resizing the editor afterwards does
            // not update it unless the method is called again.
            lista.Properties.PopupFormMinSize = new Size(lista.Width + 80, 150);
            lista.Properties.PopupFormSize = new Size(lista.Width + 80, 150);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Zawartość"), "CEL_Zawartosc", 0, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Cena"), "CEL_Cena", 1, true, 50);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] {"CEL_Cena", "CEL_Zawartosc" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }

        /// <summary>
        /// Shows CTL_Nazwa and stores CTL_ID, but only CTL_Nazwa gets a column, so the stored key
        /// is never visible in the popup. The popup width is the editor width plus 80, fixed at
        /// call time, and 150 high. Null arguments throw ArgumentException with a translated
        /// message.
        /// </summary>
        public static void WypelnijDaneRozmiarami(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "CTL_Nazwa";
            lista.Properties.ValueMember = "CTL_ID";
            lista.Properties.PopupFormMinSize = new Size(lista.Width + 80, 150);
            lista.Properties.PopupFormSize = new Size(lista.Width + 80, 150);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Rozmiar"), "CTL_Nazwa", 0, true, 50);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            // A single filter field is passed, matching the single visible column.
            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "CTL_Nazwa"});
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }

        /// <summary>
        /// EditValue is Nr_VAT, while the box shows VAT_Nr_Symbol. Code that presets the value must
        /// use the Nr_VAT value, not the symbol. Both fields appear as 50-wide text columns and
        /// both go to the filter. The popup is sized from the editor's width at call time plus 80,
        /// and 150 high.
        /// </summary>
        public static void WypelnijDaneStawkamiVAT(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "VAT_Nr_Symbol";
            lista.Properties.ValueMember = "Nr_VAT";
            lista.Properties.PopupFormMinSize = new Size(lista.Width + 80, 150);
            lista.Properties.PopupFormSize = new Size(lista.Width + 80, 150);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nr VAT"), "Nr_VAT", 0, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Symbol VAT"), "VAT_Nr_Symbol", 1, true, 50);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "Nr_VAT", "VAT_Nr_Symbol" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }

        /// <summary>
        /// Rejects a null editor or source with ArgumentException, but its message is not passed
        /// through NapisyKontrolek.Napis as most other methods' messages are. The caller's source
        /// is not bound directly. It is wrapped in a new BindingSource that carries a row filter,
        /// and CEN_ID is the value and CEN_Nazwa the shown text.
        /// </summary>
        public static void WypelnijDaneCennikami(GridLookUpEditLista lista, object dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException("Brak podanego argumentu listy bądź żródła danych");
            }

            // The BindingSource filtered on CEN_CzyZablokowany is local to this method. The editor
            // below is bound to this filtered source.
            BindingSource bindingcennik = new BindingSource(dataSource, "");
            // The expression hides rows whose CEN_CzyZablokowany is true. A row with
            // CEN_CzyZablokowany true therefore never appears in the popup and cannot be picked,
            // even though it remains in the caller's source.
            bindingcennik.Filter = "CEN_CzyZablokowany = false";

            // The editor is bound to the filtered wrapper, not to dataSource. Rows added to the
            // caller's source pass through the same filter when the wrapper shows them.
            lista.Properties.DataSource = bindingcennik;
            lista.Properties.DisplayMember = "CEN_Nazwa";
            lista.Properties.ValueMember = "CEN_ID";
            // Fixed 360 by 200, independent of the editor width, unlike the width-based sizing
            // used for the short lists above.
            lista.Properties.PopupFormMinSize = new Size(360, 200);
            lista.Properties.PopupFormSize = new Size(360, 200);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("CEN_ID", "CEN_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "CEN_Skrot", 0, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "CEN_Nazwa", 1, true, 90);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            // The three filter names include CEN_Nr, which has no column in this view, alongside
            // the two visible text columns.
            polaFiltrowane.AddRange(new string[] { "CEN_Nr", "CEN_Skrot", "CEN_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }
        /// <summary>
        /// Binds ZDI_Nazwa as text and ZDI_ID as value over a BindingSource and adds the key column
        /// plus two text columns. It sets neither PopupFormSize nor PopupFormMinSize, so the popup
        /// keeps whatever size the editor already had. A null argument throws ArgumentException
        /// with a translated message.
        /// </summary>
        public static void WypelnijDaneDietami(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "ZDI_Nazwa";
            lista.Properties.ValueMember = "ZDI_ID";

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("ZDI_ID", "ZDI_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "ZDI_Skrot", 0, true, 70);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "ZDI_Nazwa", 1, true, 140);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "ZDI_Skrot", "ZDI_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);
        }

        /// <summary>
        /// Shows NazwaTowaru and stores DSL_ID in a 490 by 400 popup with an auto filter row and
        /// six columns, the key included. Null arguments throw ArgumentException. NumerTowaru is
        /// shown next to the name but is not the stored value, so the same article appearing in
        /// several rows gives distinct DSL_ID values for identical text.
        /// </summary>
        public static void WypelnijDaneDokumentamiSprzedazyDlaDokumentuRozchodu(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }

            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "NazwaTowaru";
            lista.Properties.ValueMember = "DSL_ID";
            lista.Properties.PopupFormMinSize = new Size(490, 400);
            lista.Properties.PopupFormSize = new Size(490, 400);

            GridViewLista gvLista = new GridViewLista();
            gvLista.OptionsView.ShowAutoFilterRow = true;

            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("DSL_ID", "DSL_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Nr artykułu"),
                "NumerTowaru", 0, true, NumericMask.OnlyPositive, 0, 120);
            gvLista.Columns.Add(c);

            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa Towaru"), "NazwaTowaru", 1, true, 160);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Ilość JMZ"),
                "Ilosc", 2, true, NumericMask.OnlyPositive, 3, 90);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Zawartość"), "Zawartosc", 3, true, NumericMask.OnlyPositive, 3, 90);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Cena"), "Cena", 4, true, NumericMask.OnlyPositive, 3, 90);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            // Five names go to the filter, including the numeric Zawartosc, Cena and Ilosc. Typed
            // text is therefore also matched against those fields, not only the name and article
            // number.
            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "NumerTowaru", "NazwaTowaru", "Zawartosc", "Cena", "Ilosc" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }

        /// <summary>
        /// Takes any object as the source and binds FPL_Nazwa as text and FPL_ID as value in a
        /// fixed 400 by 250 popup. The key column comes first with -1, then the short code and the
        /// name. The short code and the name are the only fields passed to the filter.
        /// </summary>
        public static void WypelnijDaneFormamiPlatnosci(GridLookUpEditLista lista, object dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "FPL_Nazwa";
            lista.Properties.ValueMember = "FPL_ID";
            lista.Properties.PopupFormMinSize = new Size(400, 250);
            lista.Properties.PopupFormSize = new Size(400, 250);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("FPL_ID", "FPL_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "FPL_Skrot", 0, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "FPL_Nazwa", 1, true, 150);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "FPL_Skrot", "FPL_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);
        }
        /// <summary>
        /// Same shape as the FPL_ setup with FRB_ fields, plus a fourth column for
        /// FRB_ProcentRabatu. That column is the one numeric column in this file built with
        /// NumericMask.AnyValue instead of OnlyPositive, with 2 where the quantity columns pass 3.
        /// The percentage is also among the filter fields, so typed digits can match it.
        /// </summary>
        public static void WypelnijDaneFormamiRabatowania(GridLookUpEditLista lista, object dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "FRB_Nazwa";
            lista.Properties.ValueMember = "FRB_ID";
            lista.Properties.PopupFormMinSize = new Size(400, 250);
            lista.Properties.PopupFormSize = new Size(400, 250);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("FRB_ID", "FRB_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "FRB_Skrot", 0, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "FRB_Nazwa", 1, true, 150);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Procent rabatu"), "FRB_ProcentRabatu", 2, true, NumericMask.AnyValue, 2,80);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "FRB_Skrot", "FRB_Nazwa", "FRB_ProcentRabatu" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }
        /// <summary>
        /// Shows DOG_Nazwa and stores DOG_ID, but the view has no DOG_ID column at all. DOG_Skrot
        /// takes the -1 slot used by key columns elsewhere. Both text columns use the overload
        /// without a width argument. The popup is fixed at 230 by 320.
        /// </summary>
        public static void WypelnijDaneGrupamiDokumentow(GridLookUpEditLista lista, object dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "DOG_Nazwa";
            lista.Properties.ValueMember = "DOG_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 320);
            lista.Properties.PopupFormSize = new Size(230, 320);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "DOG_Skrot", -1, true);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "DOG_Nazwa", 0, true);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "DOG_Skrot", "DOG_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);
        }
        /// <summary>
        /// The popup width is exactly the editor's Width at call time, and 220 high. An editor 150
        /// wide gets a 150 by 220 popup, and later resizing does not change it. JEM_ID is the value
        /// and JEM_Nazwa the text, and only the name is handed to the filter.
        /// </summary>
        public static void WypelnijDaneJednostkamiMiary(GridLookUpEditLista lista, object dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "JEM_Nazwa";
            lista.Properties.ValueMember = "JEM_ID";
            lista.Properties.PopupFormMinSize = new Size(lista.Width, 220);
            lista.Properties.PopupFormSize = new Size(lista.Width, 220);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("JEM_ID", "JEM_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "JEM_Nazwa", 0, true);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "JEM_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);
        }
        /// <summary>
        /// Binds SSP_Nazwa as text and SSP_ID as value in a fixed 230 by 320 popup showing only the
        /// key and the name. The filter list carries three names, SSP_Nr, SSP_Skrot and SSP_Nazwa,
        /// of which only SSP_Nazwa is a column in this view.
        /// </summary>
        public static void WypelnijDaneKasami(GridLookUpEditLista lista, object dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "SSP_Nazwa";
            lista.Properties.ValueMember = "SSP_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 320);
            lista.Properties.PopupFormSize = new Size(230, 320);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("SSP_ID", "SSP_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "SSP_Nazwa", 0, true);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "SSP_Nr", "SSP_Skrot", "SSP_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);
        }
        /// <summary>
        /// Shows KON_Nazwa and stores KON_ID in a 600 by 500 popup with an auto filter row and
        /// seven columns. KON_Miasto and KON_OpisDoWyszukiwania are built with -1 like the key,
        /// while Skrot, Nazwa, ImieiNazwisko and NIP get 0 to 3. Null arguments throw
        /// ArgumentException with a translated message.
        /// </summary>
        public static void WypelnijDaneKontrahentami(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "KON_Nazwa";
            lista.Properties.ValueMember = "KON_ID";
            lista.Properties.PopupFormMinSize = new Size(600, 500);
            lista.Properties.PopupFormSize = new Size(600, 500);

            GridViewLista gvLista = new GridViewLista();
            gvLista.OptionsView.ShowAutoFilterRow = true;

            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("KON_ID", "KON_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "KON_Skrot", 0, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "KON_Nazwa", 1, true, 120);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Imię i nazwisko"), "KON_ImieiNazwisko", 2, true, 100);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("NIP"), "KON_NIP", 3, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Miasto"), "KON_Miasto", -1, true, 50);
            gvLista.Columns.Add(c);
            // The header text is the field name itself, passed through NapisyKontrolek.Napis like
            // the other headers.
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("KON_OpisDoWyszukiwania"), "KON_OpisDoWyszukiwania", -1, true, 90);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            // KON_Miasto is a column but is not among the five names handed to the filter, so city
            // text does not take part in that filtering.
            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "KON_Skrot", "KON_Nazwa", "KON_ImieiNazwisko", "KON_NIP", "KON_OpisDoWyszukiwania" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);
        }

        /// <summary>
        /// Uses the same KON_ fields, size and auto filter row as the KON_Nazwa setup above but
        /// shows KON_OpisDoWyszukiwania in the box instead of KON_Nazwa, while KON_ID stays the
        /// value. Only KON_Skrot and KON_OpisDoWyszukiwania get 0 and 1, and every other column,
        /// the key included, is built with -1. The filter list holds the same five names as above,
        /// in a different order.
        /// </summary>
        public static void WypelnijDaneKontrahentamiDoDeliverki(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "KON_OpisDoWyszukiwania";
            lista.Properties.ValueMember = "KON_ID";
            lista.Properties.PopupFormMinSize = new Size(600, 500);
            lista.Properties.PopupFormSize = new Size(600, 500);

            GridViewLista gvLista = new GridViewLista();
            gvLista.OptionsView.ShowAutoFilterRow = true;

            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("KON_ID", "KON_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "KON_Skrot", 0, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Imię i nazwisko"), "KON_ImieiNazwisko", -1, true, 100);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "KON_Nazwa", -1, true, 120);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("NIP"), "KON_NIP", -1, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Miasto"), "KON_Miasto", -1, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("KON_OpisDoWyszukiwania"), "KON_OpisDoWyszukiwania", 1, true, 90);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "KON_Skrot", "KON_ImieiNazwisko","KON_Nazwa", "KON_NIP", "KON_OpisDoWyszukiwania" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);
        }

        /// <summary>
        /// Unlike the methods above, a null editor makes this return silently instead of throwing,
        /// and zrodloDanych is not checked. A null source is assigned to the editor as it is, which
        /// leaves the list without data. MAG_ID is the value and MAG_Nazwa the text in a fixed 230
        /// by 320 popup.
        /// </summary>
        public static void WypelnijDaneMagazynami(GridLookUpEditLista lista, object zrodloDanych)
        {
            if (lista == null) return;

            lista.Properties.DataSource = zrodloDanych;
            lista.Properties.DisplayMember = "MAG_Nazwa";
            lista.Properties.ValueMember = "MAG_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 320);
            lista.Properties.PopupFormSize = new Size(230, 320);

            GridViewLista gridView = new GridViewLista();
            GridColumn kolumna =
                BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("ID"), "MAG_ID", -1, true, NumericMask.OnlyPositive, 0);
            gridView.Columns.Add(kolumna);
            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "MAG_Nazwa", 0, true);
            gridView.Columns.Add(kolumna);
            lista.Properties.View = gridView;

            List<string> polaFiltrowane = new List<string>();
            // MAG_Nr and MAG_Skrot are passed to the filter although the view only has the MAG_ID
            // and MAG_Nazwa columns.
            polaFiltrowane.AddRange(new string[] { "MAG_Nr", "MAG_Skrot", "MAG_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);
        }

        /// <summary>
        /// Follows the same silent-return pattern with LOK_ fields: a null editor returns without a
        /// change or exception, and a null zrodloDanych is bound unchanged. The view has the key
        /// column and LOK_Nazwa, while the filter receives LOK_Nr, LOK_Skrot and LOK_Nazwa.
        /// </summary>
        public static void WypelnijDaneLokalami(GridLookUpEditLista lista, object zrodloDanych)
        {
            if (lista == null) return;

            lista.Properties.DataSource = zrodloDanych;
            lista.Properties.DisplayMember = "LOK_Nazwa";
            lista.Properties.ValueMember = "LOK_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 320);
            lista.Properties.PopupFormSize = new Size(230, 320);

            GridViewLista gridView = new GridViewLista();
            GridColumn kolumna =
                BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("ID"), "LOK_ID", -1, true, NumericMask.OnlyPositive, 0);
            gridView.Columns.Add(kolumna);
            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "LOK_Nazwa", 0, true);
            gridView.Columns.Add(kolumna);
            lista.Properties.View = gridView;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "LOK_Nr", "LOK_Skrot", "LOK_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);
        }
        /// <summary>
        /// Binds OMU_Nazwa as text and OMU_ID as value in a small 250 by 125 popup. This is the one
        /// method here that constructs no CustomRepositoryFilter, so narrowing by typed text relies
        /// only on the editor's own StartsWith popup filter set below. Null arguments throw
        /// ArgumentException with a translated message.
        /// </summary>
        public static void WypelnijDaneMocamiUprawnien(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "OMU_Nazwa";
            lista.Properties.ValueMember = "OMU_ID";
            lista.Properties.PopupFormMinSize = new Size(250, 125);
            lista.Properties.PopupFormSize = new Size(250, 125);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("OMU_ID", "OMU_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "OMU_Nazwa", 0, true, 50);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }

        /// <summary>
        /// Uses OPR_Login as both shown text and EditValue, so the selected value is the login
        /// string itself and there is no separate numeric key. Size is assigned before MinSize
        /// here, but both get the same 400 by 300. Login, first name and last name are shown and
        /// all three are filter fields. Null arguments throw ArgumentException.
        /// </summary>
        public static void WypelnijDaneOperatorami(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "OPR_Login";
            lista.Properties.ValueMember = "OPR_Login";
            lista.Properties.PopupFormSize = new Size(400, 300);
            lista.Properties.PopupFormMinSize = new Size(400, 300);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Login"), "OPR_Login", 0, true, 70);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Imię"), "OPR_Imie", 0, true, 130);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwisko"), "OPR_Nazwisko", 1, true, 130);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "OPR_Login", "OPR_Imie", "OPR_Nazwisko" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);
        }

        /// <summary>
        /// Takes a DataTable directly, and its null-argument message is not translated through
        /// Napis. Column widths are not passed to the builder. Each column's Width is set on the
        /// returned column before it is added, so 80, 150 and 90 apply once the columns are in the
        /// view. REN_ID is the value and REN_Nazwa the text.
        /// </summary>
        public static void WypelnijDaneRecepturami(GridLookUpEditLista lista, System.Data.DataTable dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException("Brak podanego argumentu listy bądź żródła danych");
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "REN_Nazwa";
            lista.Properties.ValueMember = "REN_ID";
            lista.Properties.PopupFormMinSize = new Size(320, 230);
            lista.Properties.PopupFormSize = new Size(320, 230);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("REN_ID", "REN_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "REN_Skrot", 0, true);
            c.Width = 80;
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "REN_Nazwa", 1, true);
            c.Width = 150;
            gvLista.Columns.Add(c);
            // REN_CzyDomyslna is built with BudujKolumneZaznaczenie rather than the text or
            // numeric builders, and it is left out of the filter list below.
            c = BudowniczyKolumn.BudujKolumneZaznaczenie(NapisyKontrolek.Napis("Domyślna"), "REN_CzyDomyslna", 2, true);
            c.Width = 90;
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "REN_Skrot", "REN_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }

        /// <summary>
        /// Shows DOR_Skrot rather than DOR_Nazwa in the box and stores DOR_ID. Code that reads the
        /// text gets the short code while the popup offers both code and name. The popup is fixed
        /// at 230 by 150, and null arguments throw ArgumentException.
        /// </summary>
        public static void WypelnijDaneRodzajamiDokumentowKB(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "DOR_Skrot";
            lista.Properties.ValueMember = "DOR_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 150);
            lista.Properties.PopupFormSize = new Size(230, 150);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("DOR_ID", "DOR_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "DOR_Skrot", 0, true, 70);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "DOR_Nazwa", 1, true, 160);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "DOR_Skrot", "DOR_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }
        /// <summary>
        /// Configures the editor exactly as the previous DOR_ method does: same fields, sizes,
        /// columns and filter list. Only the method name differs.
        /// </summary>
        public static void WypelnijDaneRodzajamiDokumentowPowiazanych(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "DOR_Skrot";
            lista.Properties.ValueMember = "DOR_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 150);
            lista.Properties.PopupFormSize = new Size(230, 150);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("DOR_ID", "DOR_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "DOR_Skrot", 0, true, 70);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "DOR_Nazwa", 1, true, 160);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "DOR_Skrot", "DOR_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }
        /// <summary>
        /// Shows WAL_Skrot and stores WAL_ID over any object source. Like the ZDI_ method, it sets
        /// no popup size, so the popup keeps whatever size the editor already had. The Skrot and
        /// Nazwa text columns use the overload without a width argument. Null arguments throw
        /// ArgumentException.
        /// </summary>
        public static void WypelnijDaneWalutami(GridLookUpEditLista lista, object dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }

            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "WAL_Skrot";
            lista.Properties.ValueMember = "WAL_ID";

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("WAL_ID", "WAL_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "WAL_Skrot", 0, true);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "WAL_Nazwa", 1, true);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "WAL_Skrot", "WAL_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);

        }

        /// <summary>
        /// Binds ZGZ_Nazwa as text and ZGZ_ID as value in a fixed 350 by 250 popup with the key,
        /// short code and name columns. The short code and the name go to the filter. Null
        /// arguments throw ArgumentException with a translated message.
        /// </summary>
        public static void WypelnijGrupamiZywieniowymi(GridLookUpEditLista lista, BindingSource dataSource)
        {
            if (lista == null || dataSource == null)
            {
                throw new ArgumentException(NapisyKontrolek.Napis("Brak podanego argumentu listy bądź żródła danych"));
            }
            lista.Properties.DataSource = dataSource;
            lista.Properties.DisplayMember = "ZGZ_Nazwa";
            lista.Properties.ValueMember = "ZGZ_ID";
            lista.Properties.PopupFormMinSize = new Size(350, 250);
            lista.Properties.PopupFormSize = new Size(350, 250);

            GridViewLista gvLista = new GridViewLista();
            GridColumn c = BudowniczyKolumn.BudujKolumneNumeryczna("ZGZ_ID", "ZGZ_ID", -1, true, NumericMask.OnlyPositive, 0);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "ZGZ_Skrot", 0, true, 50);
            gvLista.Columns.Add(c);
            c = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "ZGZ_Nazwa", 1, true, 100);
            gvLista.Columns.Add(c);

            lista.Properties.View = gvLista;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "ZGZ_Skrot", "ZGZ_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);
        }

        /// <summary>
        /// Uses the silent-return pattern again: a null editor ends the call without an exception,
        /// and a null zrodloDanych is bound as is. SSG_ID is the value and SSG_Nazwa the text in a
        /// 230 by 320 popup. The filter gets SSG_Nr and SSG_Skrot as well, which have no columns in
        /// this view.
        /// </summary>
        public static void WypelnijDaneGrupamiStanowiskSprzedazy(GridLookUpEditLista lista, object zrodloDanych)
        {
            if (lista == null) return;

            lista.Properties.DataSource = zrodloDanych;
            lista.Properties.DisplayMember = "SSG_Nazwa";
            lista.Properties.ValueMember = "SSG_ID";
            lista.Properties.PopupFormMinSize = new Size(230, 320);
            lista.Properties.PopupFormSize = new Size(230, 320);

            GridViewLista gridView = new GridViewLista();
            GridColumn kolumna =
                BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("ID"), "SSG_ID", -1, true, NumericMask.OnlyPositive, 0);
            gridView.Columns.Add(kolumna);
            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "SSG_Nazwa", 0, true);
            gridView.Columns.Add(kolumna);
            lista.Properties.View = gridView;

            List<string> polaFiltrowane = new List<string>();
            polaFiltrowane.AddRange(new string[] { "SSG_Nr", "SSG_Skrot", "SSG_Nazwa" });
            new CustomRepositoryFilter(lista, polaFiltrowane);
            lista.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            lista.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            lista.Properties.CloseUpKey = new KeyShortcut(Keys.Space);
        }


    }
}
