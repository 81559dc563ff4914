/*
 * Builds DevExpress grid lookup editor repository items, together with the grid views shown in
 * their drop-down lists, with one pair of methods per kind of record. Each BudujRepozytorium
 * method asks BudowniczyRepozytorium.BudujRepozytoriumPodstawowe for a base item from a name
 * string, a display field, a value field and sometimes an optional flag. It then attaches a view
 * from the matching BudujWidok method, assigns the caller's data source and sets the popup size.
 * Each BudujWidok method starts from BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium and
 * adds columns made by BudowniczyKolumn or BudowniczyKolumnZALTAREN, with captions from
 * NapisyKontrolek.Napis. The class keeps no fields, so nothing is carried between calls; two
 * static handlers replace the text of a zero content cell and reset a lookup editor from its
 * second button.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using Kontrolki.ZALTARENGrid.Enumeratory;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;
using System.Data;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Kontrolki.ZALTARENGrid
{
    /// <summary>
    /// Klasa tworzy gotowe repozytoria dla kontrolek (Lookuy-Edity etc.)
    /// </summary>
    public static class BudowniczyRepozytoriumZALTAREN
    {
        /// <summary>
        /// Metoda obsługuje handlera Kliku-Skasowania w kontrolce GridLookupEdit z prawym przyciskiem ()
        /// </summary>
        /// <param name="sender">Kontrolka, która wywołuje to zdarzenie</param>
        /// <param name="e">Agrumenty wyszczególniające zdarzenie</param>
        public static void HandlerRepositoryDeleteItemButtonClick(Object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the editor button at index 1, the second entry in the Buttons collection,
            // triggers the reset. A press on any other button, including index 0, leaves the
            // editor unchanged. The index is a position in the collection, so inserting a button
            // ahead of this one changes which button clears the value.
            if (e.Button.Index == 1)
            {
                // The sender is the control that raised ButtonClick. A plain DevExpress lookup
                // editor or any other type yields null here, and the handler then returns without
                // touching any value.
                GridLookUpEditLista kontrolka = sender as GridLookUpEditLista;

                if (kontrolka == null)
                {
                    return;
                }

                // Assigns a boxed int 0, not null, as the new edit value, so code that reads
                // EditValue afterwards receives 0 and has to treat that as the cleared state.
                kontrolka.EditValue = 0;
            }
        }

        /// <summary>
        /// Obsługa zdarzenia wyświetlenia
        /// </summary>
        /// <param name="sender">Obiekt wywołujący zdarzenie</param>
        /// <param name="e">Argumenty, którzy przekazywane są do zdarzenia</param>
        private static void HandlerViewCustomColumnDisplayText(Object sender, CustomColumnDisplayTextEventArgs e)
        {
            // The handler is subscribed only in BudujRepozytoriumZawartosc, to the view returned
            // by BudujWidokRepozytoriumZawartosci, which is a GridViewLista, so the cast succeeds
            // there. Any other sender makes it return and keeps the default text.
            GridViewLista widok = sender as GridViewLista;

            if (widok == null)
            {
                return;
            }

            // The column returned for "Zawartosc" is compared by reference with the column being
            // drawn, so only cells of that column are affected. The Cena column built beside it
            // keeps its normal text.
            if (widok.Columns["Zawartosc"] == e.Column)
            {
                // Equals(0M) matches only a boxed decimal zero. A boxed int 0 or double 0.0
                // compares unequal because their Equals overloads reject other types, so a source
                // storing the content as int or double never gets the substitute text. Decimal
                // 0.000M does match, since decimal equality ignores scale; 1.5M or a null value
                // keep the formatted number.
                if (e.Value != null && e.Value.Equals(0M))
                {
                    // Only the shown text changes: e.Value and the data row still hold the decimal
                    // zero.
                    e.DisplayText = "Domyślna";
                }
            }
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z typami artykułów
        /// </summary>
        /// <param name="zrodloCech">Źródło typów artykułu</param>
        /// <param name="CzyOpcjonalna">Czy jest opcjonalna</param>
        /// <returns>Repozytorium z cechami artykułu</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumArtykuly(BindingSource zrodloCech, bool CzyOpcjonalna)
        {
            // Display field VART_Nazwa and value field VART_ARTID, so the edit value is the
            // VART_ARTID of the chosen row while VART_Nazwa is shown. CzyOpcjonalna goes straight
            // to the base builder and is not used again here. Every builder in this class follows
            // the same order: base item, then View, then DataSource, then popup size.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repozytoriumArtykuly", "VART_Nazwa", "VART_ARTID", CzyOpcjonalna);
            // BudujWidokRepozytoriumArtykuly lists VART_Nr, VART_Skrot and VART_Nazwa. The value
            // field VART_ARTID has no column, so the user picks by number, short name or name.
            repozytorium.View = BudujWidokRepozytoriumArtykuly();
            repozytorium.DataSource = zrodloCech;
            // Sets only the minimum popup size, 400 by 300. The user can enlarge the popup but not
            // shrink it below this.
            repozytorium.PopupFormMinSize = new Size(400, 300);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z cechami artykułu
        /// </summary>
        /// <param name="zrodloCech">Źródło cech artykułu</param>
        /// <returns>Repozytorium z cechami artykułu</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumArtykulyCechy(BindingSource zrodloCech)
        {
            // Uses the three-argument form of the base builder, so no optional flag is passed,
            // unlike BudujRepozytoriumArtykuly. The edit value is ARC_ID and the shown text is
            // ARC_Nazwa.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repozytoriumArtykulyCechy", "ARC_Nazwa", "ARC_ID");
            // Besides number, short name and name, the attached view shows the ARC_CzyKalkulowac
            // check column, so the popup shows that flag for each row while only ARC_ID is stored.
            repozytorium.View = BudujWidokRepozytoriumArtykulyCechy();
            repozytorium.DataSource = zrodloCech;
            repozytorium.PopupFormMinSize = new Size(250, 150);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z typami kodów kreskowych
        /// </summary>
        /// <param name="zrodloTypowKodowKreskowych">Źródło typów kodów kreskowych</param>
        /// <returns>Repozytorium z typami kodów kreskowych</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumArtykulyKodyKreskoweTypy(
                                                                        BindingSource zrodloTypowKodowKreskowych)
        {
            // Edit value AKT_ID, display text AKT_Nazwa. The view lists only AKT_Skrot and
            // AKT_Nazwa, so the ID is never a visible column.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryTypowKodowKreskowych", "AKT_Nazwa", "AKT_ID");
            repozytorium.View = BudujWidokRepozytoriumTypowKodowKreskowych();
            repozytorium.DataSource = zrodloTypowKodowKreskowych;
            repozytorium.PopupFormMinSize = new Size(250, 150);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytoiorum do kontrolki dedykowanej do wyszukiwania dokumentów należności
        /// </summary>
        /// <param name="zrodlo">Źródło dokumentów należności</param>
        /// <returns>Zbudowane repozytorium dla kontrolki</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumDokumentNaleznosci(BindingSource zrodlo)
        {
            // Numer is both the display and the value field, so the edit value is the document
            // number itself and not a row key. Two rows sharing a Numer produce the same edit
            // value.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryDokumenty", "Numer", "Numer");
            // The popup shows Numer, Dok, KwotaDok and KwotaZaplat. The two amount columns come
            // from BudujKolumneKwoty rather than the text builder.
            repozytorium.View = BudujWidokDokumentNaleznosci();
            repozytorium.DataSource = zrodlo;
            repozytorium.PopupFormMinSize = new Size(400, 200);

            return repozytorium;
        }
        
        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z formami płatności
        /// </summary>
        /// <param name="zrodloFormyPlatnosci">Źrodło form płatności</param>
        /// <returns>Repozytorium z formami płatności</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumFormPlatnosci(BindingSource zrodloFormyPlatnosci)
        {
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryFormyPlatnosci", "FPL_Nazwa", "FPL_ID");
            repozytorium.View = BudujWidokFormyPlatnosci();
            // ValueMember and DisplayMember are assigned again here, to the same FPL_ID and
            // FPL_Nazwa already passed to the base builder. The later assignment wins, so this
            // pair holds whatever the base builder did with its arguments.
            repozytorium.ValueMember = "FPL_ID";
            repozytorium.DisplayMember = "FPL_Nazwa";
            repozytorium.DataSource = zrodloFormyPlatnosci;
            // Minimum popup of 200 by 100 for a view whose three columns are given widths 50, 50
            // and 120.
            repozytorium.PopupFormMinSize = new Size(200, 100);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z formami płatności
        /// </summary>
        /// <param name="zrodloFormyPlatnosci">Źródło form płatności</param>
        /// <returns>Repozytorium z formami płatności</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumFormPlatnosciDlaSCK(BindingSource zrodloFormyPlatnosci)
        {
            // Builds the same configuration as BudujRepozytoriumFormPlatnosci: same name string,
            // view method, member fields and popup size. A change meant for both methods has to be
            // made in both.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryFormyPlatnosci", "FPL_Nazwa", "FPL_ID");
            repozytorium.View = BudujWidokFormyPlatnosci();
            repozytorium.ValueMember = "FPL_ID";
            repozytorium.DisplayMember = "FPL_Nazwa";
            repozytorium.DataSource = zrodloFormyPlatnosci;
            repozytorium.PopupFormMinSize = new Size(200, 100);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z metodami prezentacji slów kluczowych na wydruku
        /// </summary>
        /// <param name="zrodloSCZ">Źródło metod prezentacji slów kluczowych</param>
        /// <returns>Repozytorium z metodami prezentacji slów kluczowych</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumSCZ(BindingSource zrodloSCZ)
        {
            // Both fields have generic names, OpisPola for the display and ID for the value, so
            // any source with those two columns fits. BudujRepozytoriumTypWartosciKsiegowych uses
            // the same pair with an equivalent view.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositorySCZ", "OpisPola", "ID");
            repozytorium.View = BudujWidokSCZ();
            repozytorium.ValueMember = "ID";
            repozytorium.DisplayMember = "OpisPola";
            repozytorium.DataSource = zrodloSCZ;
            repozytorium.PopupFormMinSize = new Size(200, 100);

            return repozytorium;
        }

        /// <summary>
        /// Builds a lookup item named repositoryTypWartosciKsiegowych over a source with ID and
        /// OpisPola columns. The edit value is ID and the shown text is OpisPola; the members are
        /// set twice, as in the SCZ builder, and the minimum popup is 200 by 100.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumTypWartosciKsiegowych(BindingSource zrodloTypWartosciKsiegowych)
        {
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryTypWartosciKsiegowych", "OpisPola", "ID");
            repozytorium.View = BudujWidokTypWartosciKsiegowych();
            repozytorium.ValueMember = "ID";
            repozytorium.DisplayMember = "OpisPola";
            repozytorium.DataSource = zrodloTypWartosciKsiegowych;
            repozytorium.PopupFormMinSize = new Size(200, 100);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z formami rabatowania
        /// </summary>
        /// <param name="zrodloDanychTowary">Źródło danych</param>
        /// <param name="valueMemberZrodladanych">Pole reprezentujące wartość</param>
        /// <returns>Zbudowane repozytorium</returns>
        public static RepositoryItem BudujRepozytoriumFormRabatowania(Object zrodloDanychTowary, 
                                                                                string valueMemberZrodladanych)
        {
            // The display field is fixed to FRB_Nazwa while the value field comes from the caller,
            // and true is always passed as the optional flag. The source parameter is typed Object
            // rather than BindingSource, so a DataTable, a list or a BindingSource can be passed
            // directly.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryFormyRabatowania", "FRB_Nazwa",
                                                                                                    valueMemberZrodladanych, true);
            repozytorium.View = BudujWidokFormRabatowania();
            repozytorium.DataSource = zrodloDanychTowary;
            repozytorium.PopupFormMinSize = new Size(400, 300);

            // The declared return type is the base RepositoryItem, so a caller that needs View or
            // DataSource again must cast back to the lookup type.
            return repozytorium;
        }

    /// <summary>
        /// Metoda buduje repozytorium do kontrolki z grupami żywionych
        /// </summary>
        /// <param name="zrodloGrupZywionych">Źrodło grup żywionych</param>
        /// <returns>Repozytorium z grupami żywionych</returns>
        public static RepositoryItem BudujRepozytoriumGrupZywionych(BindingSource zrodloGrupZywionych)
        {                                
            // Edit value ZGZ_ID, display ZGZ_Nazwa. The attached view holds a ZGZ_ID column built
            // with -1 as its position argument, plus ZGZ_Skrot and ZGZ_Nazwa.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryDiety", "ZGZ_Nazwa", "ZGZ_ID");
            repozytorium.View = BudujWidokGrupZywionych();
            repozytorium.DataSource = zrodloGrupZywionych;
            repozytorium.PopupFormMinSize = new Size(400, 300);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z jednostkami miary magazynowych
        /// </summary>
        /// <param name="source">Źródło</param>
        /// <param name="displayName">Nazwa pola reprezentujące wyświetlaną wartość</param>
        /// <param name="valueMember">Nazwa pola reprezentujący wartość</param>
        /// <returns>Repozytorium z jednostkami miar magazynowych</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumJednostekMiar(Object source, string displayName, 
                                                                    string valueMember)
        {
            // The display and value fields come from the caller. They go to the base builder and
            // are then assigned again, so the later assignments decide. The view's columns are
            // fixed to JEM_ID, JEM_Nazwa and JEM_Opis whatever names are given. No popup size is
            // set here, so whatever the base builder or DevExpress gives applies.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryJednostkiMiary", displayName, valueMember);
            repozytorium.View = BudujWidokJednostekMiarMagazynowych();
            repozytorium.ValueMember = valueMember;
            repozytorium.DisplayMember = displayName;
            repozytorium.DataSource = source;

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z kategoriami
        /// </summary>
        /// <param name="zrodloKategorii">Źródło kategorii</param>
        /// <param name="opcjonalna">Czy jest opcjonalna</param>
        /// <returns>Repozytorium z kategoriami</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumKategorii(BindingSource zrodloKategorii, bool opcjonalna)
        {
            // opcjonalna passes unchanged to the base builder. Edit value KAT_ID, display
            // KAT_Nazwa; the popup, at least 500 by 300, lists number, short name, name and the
            // Kat. nadrzędna and Grupa columns.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryKategorie", "KAT_Nazwa", "KAT_ID", opcjonalna);
            repozytorium.View = BudujWidokRepozytoriumKategorii();
            repozytorium.DataSource = zrodloKategorii;
            repozytorium.PopupFormMinSize = new Size(500, 300);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z bramkami
        /// </summary>
        /// <param name="zrodloBramki">Źródło bramek</param>
        /// <param name="opcjonalna">Czy jest opcjonalna</param>
        /// <returns>Repozytorium z bramkami</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumBramki(BindingSource zrodloBramki, bool opcjonalna)
        {
            // Edit value BRA_ID, display BRA_Nazwa. The view shows only BRA_Nr and BRA_Nazwa, with
            // the same 500 by 300 minimum popup as the category lookup.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryBramka", "BRA_Nazwa", "BRA_ID", opcjonalna);
            repozytorium.View = BudujWidokRepozytoriumBramki();
            repozytorium.DataSource = zrodloBramki;
            repozytorium.PopupFormMinSize = new Size(500, 300);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z cechami
        /// </summary>
        /// <param name="zrodloCechy">Źródło cech</param>
        /// <param name="opcjonalna">Czy jest opcjonalna</param>
        /// <returns>Repozytorium z cechami</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumCechy(BindingSource zrodloCechy, bool opcjonalna)
        {
            RepositoryItemGridLookUpEditLista repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryCechy", "KOC_Nazwa",
                                                                          "KOC_ID", opcjonalna);
            // The view has just the KOC_Nazwa column, yet the popup minimum stays at 500 by 300.
            // The edit value is KOC_ID.
            repozytorium.View = BudujWidokRepozytoriumCechy();
            repozytorium.DataSource = zrodloCechy;
            repozytorium.PopupFormMinSize = new Size(500, 300);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z kontrahentami
        /// </summary>
        /// <param name="zrodloKontrahenciLista">Źródło kontrahentów z tabeli List</param>
        /// <returns>Repozytorium z kontrahentami</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumKontrahenciLista(BindingSource zrodloKontrahenciLista)
        {
            // No optional flag is passed. The editor shows KON_Skrot, while the popup lists
            // KON_Skrot, KON_Nazwa, KON_ImieINazwisko, KON_NIP and KON_Miasto. At 600 by 300 it
            // has the largest minimum popup width in this class.
            RepositoryItemGridLookUpEditLista repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryKontrahenciLista", "KON_Skrot",
                                                                            "KON_ID");
            repozytorium.View = BudujWidokRepozytoriumKontrahenciLista();
            repozytorium.DataSource = zrodloKontrahenciLista;
            repozytorium.PopupFormMinSize = new Size(600, 300);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z lokalami
        /// </summary>
        /// <param name="zrodloLokale">Źródło lokali</param>
        /// <param name="opcjonalna">Czy jest opcjonalna</param>
        /// <returns>Repozytorium z lokalami</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumLokale(BindingSource zrodloLokale, bool opcjonalna)
        {
            // Edit value LOK_ID. The display field is the short name LOK_Skrot, which is also the
            // first column of the view, followed by LOK_Nazwa.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repozytoriumLokale", "LOK_Skrot", "LOK_ID", opcjonalna);
            repozytorium.View = BudujWidokRepozytoriumLokale();
            repozytorium.DataSource = zrodloLokale;
            repozytorium.PopupFormMinSize = new Size(400, 200);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium dla kontrolki z magazynami
        /// </summary>
        /// <param name="zrodloMagazynow">Źrodło danych dla repozytorium</param>
        /// <param name="bOpcjonalna">Czy repozytorium jest opcjonalne</param>
        /// <returns>Repozytorium z magazynami</returns>
        public static RepositoryItemGridLookUpEdit BudujRepozytoriumMagazynow(
                            BindingSource zrodloMagazynow, bool bOpcjonalna)
        {
            // The base builder's result is held and returned as the DevExpress
            // RepositoryItemGridLookUpEdit type, which it is assignable to. Callers therefore see
            // only the DevExpress members unless they cast.
            RepositoryItemGridLookUpEdit repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryMagazyny", "MAG_Nazwa",
                                                                           "MAG_ID", bOpcjonalna);

            // The popup lists MAG_Nr, MAG_Skrot and MAG_Nazwa. The value field MAG_ID has no
            // column.
            repozytorium.View = BudujWidokRepozytoriumMagazynow();
            repozytorium.DataSource = zrodloMagazynow;
            repozytorium.PopupFormMinSize = new Size(420, 220);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium dla kontrolki ze stanowiskami komputerowymi
        /// </summary>
        /// <param name="zrodloMagazynow">Źrodło danych dla repozytorium</param>
        /// <param name="bOpcjonalna">Czy repozytorium jest opcjonalne</param>
        /// <returns>Repozytorium ze stanowiskami komputerowymi</returns>
        public static RepositoryItemGridLookUpEdit BudujRepozytoriumStanowiskKomputerowych(BindingSource zrodloMagazynow, bool bOpcjonalna)
        {
            // Edit value STA_ID, display STA_Nazwa. The popup shows only STA_Nazwa, with the same
            // 420 by 220 minimum as BudujRepozytoriumMagazynow.
            RepositoryItemGridLookUpEdit repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryMagazyny", "STA_Nazwa",
                                                                           "STA_ID", bOpcjonalna);

            repozytorium.View = BudujWidokRepozytoriumStanowiskKomputerowych();
            repozytorium.DataSource = zrodloMagazynow;
            repozytorium.PopupFormMinSize = new Size(420, 220);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium dla kontrolki z cennikami
        /// </summary>
        /// <param name="zrodloMagazynow">Źrodło danych dla repozytorium</param>
        /// <param name="bOpcjonalna">Czy repozytorium jest opcjonalne</param>
        /// <returns>Repozytorium z cennikami</returns>
        public static RepositoryItemGridLookUpEdit BudujRepozytoriumCennikow(BindingSource zrodloMagazynow, bool bOpcjonalna)
        {
            // Same shape as BudujRepozytoriumMagazynow but with CEN_ fields: edit value CEN_ID,
            // display CEN_Nazwa, and popup columns CEN_Nr, CEN_Skrot and CEN_Nazwa.
            RepositoryItemGridLookUpEdit repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryCenniki", "CEN_Nazwa",
                                                                           "CEN_ID", bOpcjonalna);

            repozytorium.View = BudujWidokRepozytoriumCennikow();
            repozytorium.DataSource = zrodloMagazynow;
            repozytorium.PopupFormMinSize = new Size(420, 220);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium dla kontrolki z danymi dotyczącymi mocy uprawnień
        /// </summary>
        /// <param name="zrodlo">Źrodło danych dla repozytorium</param>
        /// <returns>Repozytorium z mocami uprawnień</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumMocUprawnien(BindingSource zrodlo)
        {
            // Uses the three-argument base call, with edit value OMU_ID and display OMU_Nazwa. No
            // PopupFormMinSize is set, so the popup size is left to the base builder and to
            // DevExpress.
            RepositoryItemGridLookUpEditLista repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryMocUprawnien", "OMU_Nazwa",
                                                                       "OMU_ID");

            repozytorium.View = BudujWidokRepozytoriumMocUprawnien();
            repozytorium.DataSource = zrodlo;

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium dla operacji nierozchodowanych
        /// </summary>
        /// <param name="zrodloNierozchodowanych">Źródło operacji nierozchodowanych</param>
        /// <returns>Repozytorium operacji nierozchodowanych</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumOperacjiNierozchodowanych(
                                                                                BindingSource zrodloNierozchodowanych)
        {
            // Edit value OperacjaId, display Nazwa. The view adds an OperacjaId column with -1 as
            // its position argument and a 160-wide Nazwa column.
            RepositoryItemGridLookUpEditLista repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryOperacje", "Nazwa", "OperacjaId");
            repozytorium.View = BudujWidokRepozytoriumOperacjiNierozchodowanych();
            repozytorium.DataSource = zrodloNierozchodowanych;
            repozytorium.PopupFormMinSize = new Size(400, 300);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z danymi posiłków
        /// </summary>
        /// <param name="zrodloDanychPosilkow">Źródło danych posiłków</param>
        /// <returns>Repozytorium do kontrolki z danymi posiłków</returns>
        public static RepositoryItem BudujRepozytoriumPosilkow(BindingSource zrodloDanychPosilkow)
        {
            // Edit value POS_ID, display POS_Nazwa, minimum popup 350 by 200. The view comes from
            // BudujWidokuRepozytoriumPosilkow; note the extra u in its name.
            RepositoryItemGridLookUpEditLista repozytorium 
                    = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryPosilkow", "POS_Nazwa", "POS_ID");
            repozytorium.View = BudujWidokuRepozytoriumPosilkow();
            repozytorium.DataSource = zrodloDanychPosilkow;
            repozytorium.PopupFormMinSize = new Size(350, 200);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki Operatorów
        /// </summary>
        /// <param name="operatorSource">Źródło danych operatorów</param>
        /// <returns>Repozytoriumk ontrolki z operatorami</returns>
        public static RepositoryItem BudujRepozytoriumOperatorow(BindingSource operatorSource)
        {
            // The result is held as RepositoryItemGridLookUpEdit and returned as RepositoryItem.
            // The closed editor shows only OPR_Nazwisko, while the popup lists OPR_ID, OPR_Imie
            // and OPR_Nazwisko. Two operators with the same surname therefore look alike in the
            // editor and can be told apart only in the popup.
            RepositoryItemGridLookUpEdit repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryPracownicy", "OPR_Nazwisko", "OPR_ID");
            repozytorium.View = BudujWidokRepozytoriumPracownicy();
            repozytorium.DataSource = operatorSource;
            repozytorium.PopupFormMinSize = new Size(300, 150);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium kontrolki z danymi receptur
        /// </summary>
        /// <param name="zrodlo">Źródło danych</param>
        /// <param name="bOpcjonalna">Czy repozytorium powinno być opcjonalne</param>
        /// <returns>Repozytorium danych receptur</returns>
        public static RepositoryItemGridLookUpEdit BudujRepozytoriumReceptur(BindingSource zrodlo, bool bOpcjonalna)
        {
            // Edit value REN_ID, display REN_Nazwa. BudujRepozytoriumRecepturWszystkich uses the
            // same name string, fields and popup size and differs only in its view. This one shows
            // REN_Skrot, REN_Nazwa, REN_Opis and the REN_CzyDomyslna check column; the other shows
            // only REN_Nazwa.
            RepositoryItemGridLookUpEdit repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryReceptury", "REN_Nazwa",
                                                                           "REN_ID", bOpcjonalna);

            repozytorium.View = BudujWidokRepozytoriumReceptur();
            repozytorium.DataSource = zrodlo;
            repozytorium.PopupFormMinSize = new Size(420, 220);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium danych receptur wszystkich
        /// </summary>
        /// <param name="zrodlo">Źródło danych</param>
        /// <param name="bOpcjonalna">Czy opcjonalna</param>
        /// <returns>Repozytorium danych receptur wszytkich</returns>
        public static RepositoryItemGridLookUpEdit BudujRepozytoriumRecepturWszystkich(BindingSource zrodlo, bool bOpcjonalna)
        {
            RepositoryItemGridLookUpEdit repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryReceptury", "REN_Nazwa",
                                                                           "REN_ID", bOpcjonalna);

            // The popup keeps the 420 by 220 minimum even though its view has the single REN_Nazwa
            // column.
            repozytorium.View = BudujWidokRepozytoriumRecepturWszystkich();
            repozytorium.DataSource = zrodlo;
            repozytorium.PopupFormMinSize = new Size(420, 220);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium linijek receptur
        /// </summary>
        /// <param name="zrodlo">źródło linijek receptur</param>
        /// <param name="bOpcjonalna">Czy opcjonalne</param>
        /// <returns>Repozytorium linijek receptur</returns>
        public static RepositoryItem BudujRepozytoriumRecepturyLinijki(BindingSource zrodlo, bool bOpcjonalna)
        {
            // The display field Kod is not among the view's columns (ART_Nr, ART_Skrot, ART_Nazwa,
            // JEM_Nazwa, REL_IloscJMZ), so the closed editor shows a field the popup does not
            // list. The edit value is REL_ID and the minimum popup is 500 by 400.
            RepositoryItemGridLookUpEdit repozytorium = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryRecepturyLinijki", "Kod", "REL_ID", bOpcjonalna);
            repozytorium.View = BudujWidokRepozytoriumRecepturyLinijki();
            repozytorium.DataSource = zrodlo;
            repozytorium.PopupFormMinSize = new Size(500, 400);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium dla kontrolki ze stanowiskami z tabeli List
        /// </summary>
        /// <param name="zrodloStanowiska">Źródło danych stanowisk</param>
        /// <returns>Repozytorium dla kontrolki ze stanowiskami pracy</returns>
        public static RepositoryItem BudujRepozytoriumStanowiska(BindingSource zrodloStanowiska)
        {
            // Edit value IDStanowiskaPracy, display Nazwa, set in the base call and again
            // explicitly below. At 50, the popup minimum height is the smallest in this class.
            RepositoryItemGridLookUpEdit repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryStanowiska", "Nazwa",
                                                                            "IDStanowiskaPracy");
            repozytorium.View = BudujWidokRepozytoriumStanowiska();
            repozytorium.ValueMember = "IDStanowiskaPracy";
            repozytorium.DisplayMember = "Nazwa";
            repozytorium.DataSource = zrodloStanowiska;
            repozytorium.PopupFormMinSize = new Size(200, 50);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z towarami magazynowymi
        /// </summary>
        /// <param name="zrodloDanychTowarow">Źródło danych</param>
        /// <returns>Repozytorium dla kontrolki towarów magazynowych</returns>
        public static RepositoryItem BudujRepozytoriumTowarowMagazyn(BindingSource zrodloDanychTowarow)
        {
            // BudujRepozytoriumTowarowMagazyn, BudujRepozytoriumTowarowSprzedaz and
            // BudujRepozytoriumTowarowWszystkich share the name string repositoryTowar and
            // BudujWidokRepozytoriumTowarow. They differ only in the column prefix: VARM_, ART_ or
            // VART_. Here VARM_ARTID is the edit value and VARM_Nazwa the text.
            RepositoryItemGridLookUpEditLista repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryTowar", "VARM_Nazwa", "VARM_ARTID");
            // Passes the ID, number, name and category field names in that order, which is the
            // parameter order of BudujWidokRepozytoriumTowarow. Swapping two of them would put a
            // caption over the wrong field.
            repozytorium.View = BudujWidokRepozytoriumTowarow("VARM_ARTID", "VARM_Nr", "VARM_Nazwa", "VARM_NazwaKategorii");
            repozytorium.DataSource = zrodloDanychTowarow;
            // The 450 by 450 minimum is shared by all the goods lookups that use
            // BudujWidokRepozytoriumTowarow.
            repozytorium.PopupFormMinSize = new Size(450, 450);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z towarami do sprzedaży
        /// </summary>
        /// <param name="zrodloDanychTowarow">Źródło danych</param>
        /// <returns>Repozytorium dla kontrolki z towarami do sprzedaży</returns>
        public static RepositoryItem BudujRepozytoriumTowarowSprzedaz(BindingSource zrodloDanychTowarow)
        {
            // Same as the warehouse variant but with ART_ fields: edit value ART_ID and shown text
            // ART_Nazwa.
            RepositoryItemGridLookUpEditLista repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryTowar", "ART_Nazwa", 
                                                                                "ART_ID");
            repozytorium.View = BudujWidokRepozytoriumTowarow("ART_ID", "ART_Nr", "ART_Nazwa", "ART_NazwaKategorii");
            repozytorium.DataSource = zrodloDanychTowarow;
            repozytorium.PopupFormMinSize = new Size(450, 450);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z towarami magazynu magazynowego
        /// </summary>
        /// <param name="zrodloTowarow">Źródło danych</param>
        /// <returns>Repozytorium dla kontrolki towarów stanu magazynowego</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumTowarowStanuMagazynowego(BindingSource zrodloTowarow)
        {
            // Edit value NumerTowaru, display Nazwa. The view built below hides its NumerTowaru
            // column and shows NumerDoPrezentacji, so the stored value and the visible number are
            // different fields.
            RepositoryItemGridLookUpEditLista repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryTowar", "Nazwa",
                                                                           "NumerTowaru");
            // The flag starts false and turns true only through the check below. It selects both
            // the date columns and the wider popup.
            bool czySaTerminyWazna = false;

            // The is test runs first, so the cast in the second operand never sees another type.
            // The flag becomes true only when the BindingSource's DataSource is itself a DataTable
            // with a DataDostawy column; a DataSet with a DataMember, a DataView or a list gives
            // false. A null zrodloTowarow throws here before anything is attached. Only
            // DataDostawy is tested, although the flag adds both the DataWaznosci and the
            // DataDostawy columns.
            if (zrodloTowarow.DataSource is DataTable
                && ((DataTable)zrodloTowarow.DataSource).Columns.Contains("DataDostawy"))
            {
                czySaTerminyWazna = true;
            }

            repozytorium.View = BudujWidokRepozytoriumTowarowMagazynu(czySaTerminyWazna);
            repozytorium.DataSource = zrodloTowarow;
            // With dates the minimum popup width rises from 450 to 590, for the two extra date
            // columns of width 90 each.
            repozytorium.PopupFormMinSize = czySaTerminyWazna ? new Size(590, 450) : new Size(450, 450);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z wszystkimi towarami
        /// </summary>
        /// <param name="zrodloDanychTowary">Źródło danych</param>
        /// <returns>Repozytorium dla kontrolki towarów wszytskich</returns>
        public static RepositoryItem BudujRepozytoriumTowarowWszystkich(BindingSource zrodloDanychTowary)
        {
            // Uses the same VART_ fields as BudujRepozytoriumArtykuly, but with the goods view
            // (hidden VART_ARTID, Nr artykułu, name, category) instead of number, short name and
            // name, and without the optional flag.
            RepositoryItemGridLookUpEditLista repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryTowar", "VART_Nazwa",
                                                                           "VART_ARTID");
            repozytorium.View = BudujWidokRepozytoriumTowarow("VART_ARTID", "VART_Nr", "VART_Nazwa", "VART_NazwaKategorii");
            repozytorium.DataSource = zrodloDanychTowary;
            repozytorium.PopupFormMinSize = new Size(450, 450);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z ulicami
        /// </summary>
        /// <param name="zrodlo">Źródło ulic</param>
        /// <returns>Repozytorium z ulicami</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumUlic(BindingSource zrodlo)
        {
            // Edit value ULI_ID. The closed editor shows ULI_NazwaPelna, while the popup lists
            // MIA_Nazwa, OBS_Nazwa, ULI_Nazwa and ULI_Uwagi, so the shown text comes from a field
            // the popup does not list.
            RepositoryItemGridLookUpEditLista repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryUlice", "ULI_NazwaPelna", "ULI_ID");
            repozytorium.View = BudujWidokRepozytoriumUlic();
            repozytorium.DataSource = zrodlo;
            repozytorium.PopupFormMinSize = new Size(500, 450);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z vatem
        /// </summary>
        /// <param name="zrodloVatu">Źródło vatu</param>
        /// <returns>Repozytorium z vatem</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumVat(BindingSource zrodloVatu)
        {
            // VAT_Symbol is both the display and the value field, so the edit value is the symbol
            // string and not VAT_ID, even though the popup shows VAT_ID. Rows that share a symbol
            // give the same edit value.
            RepositoryItemGridLookUpEditLista repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryVat", "VAT_Symbol",
                                                                           "VAT_Symbol");
            repozytorium.View = BudujWidokRepozytoriumVatu();
            repozytorium.DataSource = zrodloVatu;
            repozytorium.PopupFormMinSize = new Size(250, 150);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z wariantami towarów
        /// </summary>
        /// <param name="zrodlo">Źródło danych</param>
        /// <returns>Repozytorium do kontrolki z wariantami towarów</returns>
        public static RepositoryItem BudujRepozytoriumWariant(BindingSource zrodlo)
        {
            RepositoryItemGridLookUpEditLista repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryWariant", "Nazwa", "Wartosc");
            // Edit value Wartosc, display Nazwa. The view shows only Nazwa, under the caption
            // Warianty.
            repozytorium.View = BudujWidokRepozytoriumWariant();
            repozytorium.DataSource = zrodlo;
            // Minimum and initial popup size are both 180 by 130. The popup therefore opens at
            // that size and cannot be made smaller.
            repozytorium.PopupFormMinSize = new Size(180, 130);
            repozytorium.PopupFormSize = new Size(180, 130);

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z wielkościami porcji
        /// </summary>
        /// <param name="zrodloDanych">Źródło wielkości porcji</param>
        /// <returns>Repozytorium do kontrolki z wielkościami porcji</returns>
        public static RepositoryItem BudujRepozytoriumWielkoscPorcji(BindingSource zrodloDanych)
        {
            // Edit value WPR_Zawartosc, display WPR_Nazwa. The view lists WPR_ID and WPR_Nazwa, so
            // the stored value is a field the popup does not show.
            RepositoryItemGridLookUpEditLista repozytorium = 
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryWielkoscPorcji", "WPR_Nazwa", 
                                                                                        "WPR_Zawartosc");
            repozytorium.View = BudujWidokuRepozytoriumWielkoscPorcji();
            repozytorium.DataSource = zrodloDanych;
            // As in the variant lookup, the minimum and initial popup sizes match, here at 250 by
            // 175.
            repozytorium.PopupFormMinSize = new Size(250, 175);
            repozytorium.PopupFormSize = new Size(250, 175);

            return repozytorium;
        }
        
        /// <summary>
        /// Metoda buduje repozytorium do kontrolki zawartości
        /// </summary>
        /// <param name="precyzjaZawartosci">Precyzja ilości</param>
        /// <param name="precyzjaCeny">Precyzja ceny</param>
        /// <returns>Repozytorium do kontrolki zawartości</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumZawartosc(int precyzjaZawartosci, int precyzjaCeny)
        {
            // No data source is attached here: the caller must assign DataSource to the returned
            // item before the popup has rows. Zawartosc is both the display and the value field,
            // so the edit value is the content number itself.
            RepositoryItemGridLookUpEditLista repozytorium = 
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryZawartosc", "Zawartosc", "Zawartosc");
            // precyzjaZawartosci and precyzjaCeny go only to the two column builders of the view,
            // one each; the repository item gets no precision setting of its own.
            repozytorium.View = BudujWidokRepozytoriumZawartosci(precyzjaZawartosci, precyzjaCeny);
            repozytorium.PopupFormMinSize = new Size(250, 150);
            // Subscribes the static display-text handler to this item's popup view, so a Zawartosc
            // cell holding decimal zero shows the text Domyślna. Each call adds one subscription,
            // to the view it has just built.
            repozytorium.View.CustomColumnDisplayText += HandlerViewCustomColumnDisplayText;


            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z checkEdit'em
        /// </summary>
        /// <returns>Repozytorium z checkEdit'em</returns>
        public static RepositoryItem BudujRepozytoriumZaznaczenia()
        {
            // Returns a new check editor with default settings on each call. No data source or
            // view is involved, unlike the lookup builders in this class.
            RepositoryItemCheckEdit repozytorium = new RepositoryItemCheckEdit();

            return repozytorium;
        }

        /// <summary>
        /// Metoda buduje repozytorium do kontrolki z zestawami
        /// </summary>
        /// <param name="zrodloCech">Źródło zestawów</param>
        /// <param name="bOpcjonalna">Czy opcjonalna</param>
        /// <returns>Repozytorium z zestawami</returns>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumZestawyGrupyModyfikacji(BindingSource zrodloCech, bool bOpcjonalna)
        {
            // Edit value ZGM_ID, display ZGM_Nazwa, optional flag from bOpcjonalna. Its 300 by 400
            // minimum popup is the only one in this class that is taller than wide.
            RepositoryItemGridLookUpEditLista repozytorium =
                    BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repozytoriumZestawyGrupyModyfikacji",
                                                                   "ZGM_Nazwa", "ZGM_ID", bOpcjonalna);
            // The view lists name, category, and the ZGM_MinIloscDoWybrania and
            // ZGM_MaxIloscDoWybrania counts as positive-only numeric columns.
            repozytorium.View = BudujWidokRepozytoriumZestawyGrupyModyfikacji();
            repozytorium.DataSource = zrodloCech;
            repozytorium.PopupFormMinSize = new Size(300, 400);

            return repozytorium;
        }

        #region Metody BudujWidok

        /// <summary>
        /// Metoda buduje widok repozytorium z formami płatności
        /// </summary>
        /// <returns>Widok repozytorium z formam płatności</returns>
        public static GridViewLista BudujWidokFormyPlatnosci()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // Columns are added in the order ID, Nr, Nazwa, with position arguments -1, 0 and 1.
            // FPL_Nazwa, the display field of the items that use this view, gets the widest width,
            // 120.
            GridColumn kolumnaFplId = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("ID"), "FPL_ID", -1, true, 50);
            widok.Columns.Add(kolumnaFplId);

            GridColumn kolumnaFplNr = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Numer"), "FPL_Nr", 0, true, 50);
            widok.Columns.Add(kolumnaFplNr);

            GridColumn kolumnaFplNazwa = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Nazwa"), "FPL_Nazwa", 1, true, 120);
            widok.Columns.Add(kolumnaFplNazwa);

            return widok;
        }
        
        /// <summary>
        /// Metoda buduje widok repozytorium z metodami prezentacji slów kluczowych
        /// </summary>
        /// <returns>Widok repozytorium z metodami prezentacji slów kluczowych</returns>
        public static GridViewLista BudujWidokSCZ()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // Only ID and OpisPola are added, with position arguments -1 and 1; no column gets
            // position 0.
            GridColumn kolumnIdSCZ = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("ID"), "ID", -1, true, 50);
            widok.Columns.Add(kolumnIdSCZ);

            GridColumn kolumnOpisSCZ = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Nazwa"), "OpisPola", 1, true, 120);
            widok.Columns.Add(kolumnOpisSCZ);

            return widok;
        }

        /// <summary>
        /// Builds the same two-column layout as BudujWidokSCZ: ID with caption ID, and OpisPola
        /// with caption Nazwa. It is used by BudujRepozytoriumTypWartosciKsiegowych.
        /// </summary>
        public static GridViewLista BudujWidokTypWartosciKsiegowych()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            GridColumn kolumnId = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("ID"), "ID", -1, true, 50);
            widok.Columns.Add(kolumnId);

            GridColumn kolumnOpis = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Nazwa"), "OpisPola", 1, true, 120);
            widok.Columns.Add(kolumnOpis);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z kartami rabatowymi
        /// </summary>
        /// <returns>Widok repozytorium z kartami rabatowymi</returns>
        public static GridViewLista BudujWidokKartyRabatowej()
        {
            // The base view is built with true. The first three columns come from dedicated
            // BudowniczyKolumnZALTAREN builders for Imie, Nazwisko and DataWaznosci at positions 1
            // to 3. The last two come from the generic text builder without a width argument.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            GridColumn kolumnaImie = BudowniczyKolumnZALTAREN.BudujKolumneImie("Imie", 1);
            widok.Columns.Add(kolumnaImie);

            GridColumn kolumnaNazwisko = BudowniczyKolumnZALTAREN.BudujKolumneNazwisko("Nazwisko", 2);
            widok.Columns.Add(kolumnaNazwisko);

            GridColumn kolumnaDataWaznosci = BudowniczyKolumnZALTAREN.BudujKolumneDataWaznosci("DataWaznosci", 3);
            widok.Columns.Add(kolumnaDataWaznosci);

            GridColumn kolumnaZapisNaKarcie = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Zapis na karcie"), "ZapisNaKarcie", 4, true);
            widok.Columns.Add(kolumnaZapisNaKarcie);

            GridColumn kolumnaOpis = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Opis"), "OpisPelny", 5, true);
            widok.Columns.Add(kolumnaOpis);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium dla kont bankowych
        /// </summary>
        /// <returns>Widok repozytorium dla kont bankowych</returns>
        public static GridViewLista BudujWidokKontaBankowe()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // One variable is reused for all four columns. Each column is added to the view before
            // the variable is rebound, so all four stay in the view; every call here passes 0 as
            // the position argument.
            GridColumn kolumnaNazwisko = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Numer konta"), "NumerKonta", 0, true, 70);
            widok.Columns.Add(kolumnaNazwisko);

            kolumnaNazwisko = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Opis"), "Opis", 0, true, 80);
            widok.Columns.Add(kolumnaNazwisko);

            kolumnaNazwisko = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Waluta"), "WalutaNazwa", 0, true, 60);
            widok.Columns.Add(kolumnaNazwisko);

            kolumnaNazwisko = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Czy domyślne"), "CzyDomyslne", 0, true, 50);
            widok.Columns.Add(kolumnaNazwisko);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium dla kasy
        /// </summary>
        /// <returns>Widok repozytorium dla kasy</returns>
        public static GridViewLista BudujWidokRepozytoriumKasy()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // Two columns: IDKasy, captioned Nr kasy and 40 wide at position 1, and Nazwa, 100
            // wide at position 2.
            GridColumn kolumnaIDKasy = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Nr kasy"), "IDKasy", 1, true, 40);
            widok.Columns.Add(kolumnaIDKasy);

            GridColumn kolumnaNazwa = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Nazwa"), "Nazwa", 2, true, 100);
            widok.Columns.Add(kolumnaNazwa);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium magazynów
        /// </summary>
        /// <returns>Widok repozytorium magazynów</returns>
        public static GridViewLista BudujWidokRepozytoriumMagazynow()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // All columns are added in one AddRange call at positions 0 to 2: MAG_Nr, MAG_Skrot
            // and MAG_Nazwa. The value field MAG_ID used by BudujRepozytoriumMagazynow is not
            // among them.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneNr("MAG_Nr", 0),
                BudowniczyKolumnZALTAREN.BudujKolumneSkrot("MAG_Skrot", 1),
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("MAG_Nazwa", 2)
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium stanowisk komputerowych
        /// </summary>
        /// <returns>Widok repozytorium stanowisk komputerowych</returns>
        public static GridViewLista BudujWidokRepozytoriumStanowiskKomputerowych()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // A single STA_Nazwa column at position 0, so the popup shows nothing but the name.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("STA_Nazwa", 0)
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium cenników
        /// </summary>
        /// <returns>Widok repozytorium cenników</returns>
        public static GridViewLista BudujWidokRepozytoriumCennikow()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // CEN_Nr, CEN_Skrot and CEN_Nazwa at positions 0 to 2, the same layout as the
            // warehouse view.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneNr("CEN_Nr", 0),
                BudowniczyKolumnZALTAREN.BudujKolumneSkrot("CEN_Skrot", 1),
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("CEN_Nazwa", 2),
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium linijek receptur
        /// </summary>
        /// <returns>Widok repozytorium linijek receptur</returns>
        public static GridViewLista BudujWidokRepozytoriumRecepturTowarow()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // REL_ARTID and ART_Nazwa come from builders that take no position argument.
            // REL_IloscJMZ is a positive-only numeric column at position 2, and JEM_Nazwa a text
            // column at position 3.
            GridColumn kolumnaPlu = BudowniczyKolumnZALTAREN.BudujKolumnePlu("REL_ARTID");
            widok.Columns.Add(kolumnaPlu);

            GridColumn kolumnaNazwaTowaru = BudowniczyKolumnZALTAREN.BudujKolumneNazwaTowaru("ART_Nazwa");
            widok.Columns.Add(kolumnaNazwaTowaru);

            GridColumn kolumnaIloscJMZ = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Ilość JMZ"), "REL_IloscJMZ", 
                                                                        2, true, NumericMask.OnlyPositive, 3);
            widok.Columns.Add(kolumnaIloscJMZ);

            GridColumn kolumnaJMZ = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("JMZ"), "JEM_Nazwa",
                                                                                                        3, true);
            widok.Columns.Add(kolumnaJMZ);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium towarów dla tabeli Magazyny
        /// </summary>
        /// <param name="CzySaDaty">Czy dodać kolumny z datą ważności i datą dostawy</param>
        /// <returns>Widok repozytorium towarów</returns>
        public static GridViewLista BudujWidokRepozytoriumTowarowMagazynu(bool CzySaDaty)
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // NumerTowaru, the value field of BudujRepozytoriumTowarowStanuMagazynowego, is added
            // but hidden by Visible false and VisibleIndex -1. Its width of 50 only shows if a
            // user unhides it. Each Width set after a builder call in this method replaces the
            // width the builder gave.
            GridColumn kolumnaPlu = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("PLU"),
                                                "NumerTowaru", 0, true, NumericMask.OnlyPositive, 0);
            kolumnaPlu.VisibleIndex = -1;
            kolumnaPlu.Visible = false;
            kolumnaPlu.Width = 50;

            widok.Columns.Add(kolumnaPlu);

            // The variable is reused for NumerDoPrezentacji only after the hidden column has been
            // added, so both columns stay in the view.
            kolumnaPlu = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Nr artykułu"),
                                                "NumerDoPrezentacji", 0, true, NumericMask.OnlyPositive, 0);
            kolumnaPlu.Width = 100;
            widok.Columns.Add(kolumnaPlu);

            GridColumn kolumnaNazwaTowaru = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"),
                                                                     "Nazwa", 1, true);
            kolumnaNazwaTowaru.Width = 210;
            widok.Columns.Add(kolumnaNazwaTowaru);

            // Stan is a positive-only numeric column with 3 as its final builder argument, like
            // Zawartosc below. CenaZakupu uses the amount builder.
            GridColumn kolumnaIloscJMZ = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Stan JMZ"), "Stan",
                                                                      2, 
                                                                      true, NumericMask.OnlyPositive, 3);
            kolumnaIloscJMZ.Width = 85;
            widok.Columns.Add(kolumnaIloscJMZ);


            GridColumn kolumnCena = BudowniczyKolumn.BudujKolumneKwoty(NapisyKontrolek.Napis("Cena JMM"), "CenaZakupu", 3, true);
            kolumnCena.Width = 85;
            widok.Columns.Add(kolumnCena);

            GridColumn kolumnaJMZ = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("JMZ"), "JMZawartosci", 4, true);
            kolumnaJMZ.Width = 50;
            widok.Columns.Add(kolumnaJMZ);

            GridColumn kolumnaZawartosc = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Zawartość"),
                                                                "Zawartosc", 5, true, NumericMask.OnlyPositive, 3);
            kolumnaZawartosc.Width = 80;
            widok.Columns.Add(kolumnaZawartosc);

            kolumnaJMZ = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("JMM"), "JMMagazynowa", 6,true);
            kolumnaJMZ.Width = 50;

            // NumerPartii gets -1 as its position argument, like the ID columns elsewhere, and is
            // 130 wide.
            kolumnaJMZ = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Numer partii"), "NumerPartii", -1, true);
            kolumnaJMZ.Width = 130;
            widok.Columns.Add(kolumnaJMZ);

            // Entered only when BudujRepozytoriumTowarowStanuMagazynowego found a DataDostawy
            // column. It adds DataWaznosci and DataDostawy as 90-wide date columns at positions 8
            // and 9.
            if (CzySaDaty)
            {
                kolumnaJMZ = BudowniczyKolumn.BudujKolumneDaty(
                                        NapisyKontrolek.Napis("Data ważn."), "DataWaznosci", 8, true);
                kolumnaJMZ.Width = 90;
                widok.Columns.Add(kolumnaJMZ);

                kolumnaJMZ = BudowniczyKolumn.BudujKolumneDaty(
                                        NapisyKontrolek.Napis("Data dost."), "DataDostawy", 9, true);
                kolumnaJMZ.Width = 90;
                widok.Columns.Add(kolumnaJMZ);

            }

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok dla repozytorium z dokumentami należności
        /// </summary>
        /// <returns>Widok dla repozytorium z dokumentami należności</returns>
        private static GridViewLista BudujWidokDokumentNaleznosci()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // Numer and Dok are 40-wide text columns; KwotaDok and KwotaZaplat below are 60-wide
            // amount columns.
            GridColumn kolumnNumer = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Numer"), "Numer", 0, true, 40);
            widok.Columns.Add(kolumnNumer);

            GridColumn kolumnDok = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Typ"), "Dok", 1, true, 40);
            widok.Columns.Add(kolumnDok);

            GridColumn kolumnKwotaDok = BudowniczyKolumn.BudujKolumneKwoty(NapisyKontrolek.Napis("Wartość"), "KwotaDok", 1, true, 60);
            widok.Columns.Add(kolumnKwotaDok);

            GridColumn kolumnKwotaZaplat = BudowniczyKolumn.BudujKolumneKwoty(NapisyKontrolek.Napis("Zapłacono"), "KwotaZaplat", 1, true, 60);
            widok.Columns.Add(kolumnKwotaZaplat);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium form rabatowania
        /// </summary>
        /// <returns>Widok repozytorium form rabatowania</returns>
        private static DevExpress.XtraGrid.Views.Grid.GridView BudujWidokFormRabatowania()
        {
            // Declared as the DevExpress GridView although it builds a GridViewLista; the
            // repository's View property accepts it either way. The view has FRB_Skrot and
            // FRB_Nazwa columns, and the value field chosen by the caller of
            // BudujRepozytoriumFormRabatowania gets no column here.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            GridColumn kolumnaSkrot = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Skrót"), "FRB_Skrot", 0, true, 50);
            widok.Columns.Add(kolumnaSkrot);

            GridColumn kolumnaNazwa = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Nazwa"), "FRB_Nazwa", 1, true, 120);
            widok.Columns.Add(kolumnaNazwa);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium grup żywionych
        /// </summary>
        /// <returns>Widok repozytorium grup żywionych</returns>
        private static GridViewLista BudujWidokGrupZywionych()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // ZGZ_ID gets position -1. ZGZ_Skrot is resized to 80 after it is built, and ZGZ_Nazwa
            // keeps the builder's width.
            GridColumn kolumnaID = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("ID"), "ZGZ_ID", -1, true);
            widok.Columns.Add(kolumnaID);

            GridColumn kolumnaSkret = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Skrót"), "ZGZ_Skrot", 0, true);
            kolumnaSkret.Width = 80;
            widok.Columns.Add(kolumnaSkret);

            GridColumn kolumnaNazwa = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Nazwa"), "ZGZ_Nazwa", 1, true);
            widok.Columns.Add(kolumnaNazwa);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium jednostek miar magazynowych
        /// </summary>
        /// <returns>Widok repozytorium jednostek miar magazynowych</returns>
        private static GridViewLista BudujWidokJednostekMiarMagazynowych()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // Fixed JEM_ID, JEM_Nazwa and JEM_Opis columns, 50, 70 and 200 wide. The field names
            // passed to BudujRepozytoriumJednostekMiar do not change them.
            GridColumn kolumnaID = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("ID"), "JEM_ID", -1, true, 50);
            widok.Columns.Add(kolumnaID);

            GridColumn kolumnaNazwa = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Nazwa"), "JEM_Nazwa", 1, true, 70);
            widok.Columns.Add(kolumnaNazwa);

            GridColumn kolumnaOpis = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Opis"), "JEM_Opis", 2, true, 200);
            widok.Columns.Add(kolumnaOpis);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z artykułami
        /// </summary>
        /// <returns>Widok repozytorium z artykułami</returns>
        private static GridViewLista BudujWidokRepozytoriumArtykuly()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // VART_Nr, VART_Skrot and VART_Nazwa at positions 0 to 2. The value field VART_ARTID
            // has no column.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneNr("VART_Nr", 0),
                BudowniczyKolumnZALTAREN.BudujKolumneSkrot("VART_Skrot", 1),
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("VART_Nazwa", 2),
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z cechami artykułu
        /// </summary>
        /// <returns>Widok repozytorium z cechami artykułu</returns>
        private static GridViewLista BudujWidokRepozytoriumArtykulyCechy()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // Adds a check column for ARC_CzyKalkulowac, with the caption Czy kalkulować ?, after
            // the number, short name and name columns.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneNr("ARC_Nr", 0),
                BudowniczyKolumnZALTAREN.BudujKolumneSkrot("ARC_Skrot", 1),
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("ARC_Nazwa", 2),
                BudowniczyKolumn.BudujKolumneZaznaczenie(
                                    NapisyKontrolek.Napis("Czy kalkulować ?"), 
                                    "ARC_CzyKalkulowac", 3, true)
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z kategoriami
        /// </summary>
        /// <returns>Widok repozytorium z kategoriami</returns>
        private static GridViewLista BudujWidokRepozytoriumKategorii()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // The last two columns are bound to KAT_KATIDNadrzednej_Skrot and KAT_KGRID_Skrot,
            // both text columns 120 wide at positions 3 and 4.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneNr("KAT_Nr", 0),
                BudowniczyKolumnZALTAREN.BudujKolumneSkrot("KAT_Skrot", 1),
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("KAT_Nazwa", 2),
                BudowniczyKolumn.BudujKolumneTekstowa(
                                     NapisyKontrolek.Napis("Kat. nadrzędna"),
                                    "KAT_KATIDNadrzednej_Skrot", 3, true, 120),
                BudowniczyKolumn.BudujKolumneTekstowa(
                                     NapisyKontrolek.Napis("Grupa"),
                                     "KAT_KGRID_Skrot", 4, true, 120)
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z bramkami
        /// </summary>
        /// <returns>Widok repozytorium z bramkami</returns>
        private static GridViewLista BudujWidokRepozytoriumBramki()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // Only BRA_Nr and BRA_Nazwa, at positions 0 and 1.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneNr("BRA_Nr", 0),
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("BRA_Nazwa", 1),
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z cechami
        /// </summary>
        /// <returns>Widok repozytorium z cechami</returns>
        private static GridViewLista BudujWidokRepozytoriumCechy()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            // A single KOC_Nazwa column at position 1.
            widok.Columns.AddRange(new GridColumn[]
            {
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("KOC_Nazwa", 1),
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z kontrahentami
        /// </summary>
        /// <returns>Widok repozytorium z kontrahentami</returns>
        private static GridViewLista BudujWidokRepozytoriumKontrahenciLista()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // Five columns from BudowniczyKolumnZALTAREN at positions 0 to 4. KON_Skrot comes
            // first, matching the display field of BudujRepozytoriumKontrahenciLista.
            widok.Columns.AddRange(new GridColumn[]
            {
                BudowniczyKolumnZALTAREN.BudujKolumneSkrot("KON_Skrot", 0),
                BudowniczyKolumnZALTAREN.BudujKolumneNazwaKontrahenta("KON_Nazwa", 1),
                BudowniczyKolumnZALTAREN.BudujKolumneImieINazwisko("KON_ImieINazwisko", 2),
                BudowniczyKolumnZALTAREN.BudujKolumneNIP("KON_NIP", 3),
                BudowniczyKolumnZALTAREN.BudujKolumneMiejscowosc("KON_Miasto", 4),
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z lokalami
        /// </summary>
        /// <returns>Widok repozytorium z lokalami</returns>
        private static GridViewLista BudujWidokRepozytoriumLokale()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // LOK_Skrot and LOK_Nazwa at positions 0 and 1.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneSkrot("LOK_Skrot", 0),
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("LOK_Nazwa", 1)
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium dla mocy uprawnień
        /// </summary>
        /// <returns>Widok repozytorium dla mocy uprawnień</returns>
        private static GridViewLista BudujWidokRepozytoriumMocUprawnien()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // A single OMU_Nazwa column at position 0.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("OMU_Nazwa", 0)
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytoirum dla operacji nierozchodowanych
        /// </summary>
        /// <returns>Widok operacji nierozchodowanych</returns>
        private static GridViewLista BudujWidokRepozytoriumOperacjiNierozchodowanych()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // Columns are added directly without local variables: OperacjaId at -1 and 40 wide,
            // then Nazwa at 1 and 160 wide.
            widok.Columns.Add(BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "OperacjaId", -1, true, 40));
            widok.Columns.Add(BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "Nazwa", 1, true, 160));

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z pracownikami
        /// </summary>
        /// <returns>Widok repozytorium z pracownikami</returns>
        private static GridViewLista BudujWidokRepozytoriumPracownicy()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // OPR_ID gets position -1 and width 50, followed by OPR_Imie and OPR_Nazwisko at
            // positions 1 and 2, 120 wide each.
            GridColumn kolumnaIDOperatora = BudowniczyKolumn.BudujKolumneTekstowa(
                                            NapisyKontrolek.Napis("ID"), "OPR_ID", -1, true, 50);
            widok.Columns.Add(kolumnaIDOperatora);

            GridColumn kolumnaImieOperatora = BudowniczyKolumn.BudujKolumneTekstowa(
                                            NapisyKontrolek.Napis("Imię"), "OPR_Imie", 1, true, 120);
            widok.Columns.Add(kolumnaImieOperatora);

            GridColumn kolumnaNazwiskoOperatora = BudowniczyKolumn.BudujKolumneTekstowa(
                                            NapisyKontrolek.Napis("Nazwisko"), "OPR_Nazwisko", 2, true, 120);
            widok.Columns.Add(kolumnaNazwiskoOperatora);


            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z danyminanymi receptur
        /// </summary>
        /// <returns>Widok repozytorium z danymi receptur</returns>
        private static GridViewLista BudujWidokRepozytoriumReceptur()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // REN_Skrot, REN_Nazwa, REN_Opis and the REN_CzyDomyslna check column, captioned
            // Domyślna, at positions 0 to 3.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneSkrot("REN_Skrot", 0),
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("REN_Nazwa", 1),
                BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Opis"), "REN_Opis", 2, true),
                BudowniczyKolumn.BudujKolumneZaznaczenie(NapisyKontrolek.Napis("Domyślna"), "REN_CzyDomyslna", 3, true)
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z danymi receptur wszystkich
        /// </summary>
        /// <returns>Widok repozytorium z danymi receptur wszytkich</returns>
        private static GridViewLista BudujWidokRepozytoriumRecepturWszystkich()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // Only REN_Nazwa at position 0, the single column that separates this view from
            // BudujWidokRepozytoriumReceptur.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("REN_Nazwa", 0)
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z linijkami receptur
        /// </summary>
        /// <returns>Widok repozytorium z linijkami receptur</returns>
        private static GridViewLista BudujWidokRepozytoriumRecepturyLinijki()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // Five columns: ART_Nr, ART_Skrot, ART_Nazwa, JEM_Nazwa, and REL_IloscJMZ from
            // BudujKolumneIloscJMZ with true as its last argument.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneNr("ART_Nr", 0),
                BudowniczyKolumnZALTAREN.BudujKolumneSkrot("ART_Skrot", 1),
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("ART_Nazwa", 2),
                BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("JMZ"), "JEM_Nazwa", 3, true),
                BudowniczyKolumnZALTAREN.BudujKolumneIloscJMZ("REL_IloscJMZ", 4, true)                
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium ze stanowiskami z tabeli List
        /// </summary>
        /// <returns>Widok repozytorium ze stanowiskami</returns>
        private static GridViewLista BudujWidokRepozytoriumStanowiska()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // IDStanowiskaPracy gets position 0 here, not the -1 the ID columns receive in other
            // views.
            GridColumn kolumnaIDStanowiska = BudowniczyKolumn.BudujKolumneTekstowa(
                                            NapisyKontrolek.Napis("ID"), "IDStanowiskaPracy", 0, true, 50);
            widok.Columns.Add(kolumnaIDStanowiska);

            GridColumn kolumnaNazwa = BudowniczyKolumn.BudujKolumneTekstowa(
                                            NapisyKontrolek.Napis("Nazwa"), "Nazwa", 1, true, 120);
            widok.Columns.Add(kolumnaNazwa);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z towarami podstawowymi
        /// </summary>
        /// <param name="artIDNazwaKolumny">Nazwa kolumny z ID towaru</param>
        /// <param name="artNumerNazwaKolumny">Nazwa kolumny z numerem artykułu</param>
        /// <param name="artNazwaNazwaKolumny">Nazwa kolumny z nazwa towaru</param>
        /// <param name="artNazwaKolumnyKategoria">Nazwa kolumny z nazwa kategorii</param>
        /// <returns>Widok repozytorium towarów podstawowych</returns>
        private static GridViewLista BudujWidokRepozytoriumTowarow(string artIDNazwaKolumny, string artNumerNazwaKolumny, 
                                                                    string artNazwaNazwaKolumny, string artNazwaKolumnyKategoria)
        {
            // Shared by three goods lookups. The four field names come from the caller, so the
            // captions stay the same whatever field prefix is used.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // The ID column from BudujKolumnePlu stays in the collection but is hidden. Setting
            // Visible false and VisibleIndex -1 after the builder call overrides whatever the
            // builder chose.
            GridColumn kolumnaPlu = BudowniczyKolumnZALTAREN.BudujKolumnePlu(artIDNazwaKolumny);
            kolumnaPlu.Visible = false;
            kolumnaPlu.VisibleIndex = -1;
            widok.Columns.Add(kolumnaPlu);

            // The number column is explicitly made visible at index 0 and 80 wide after the
            // builder call, so it comes first in the popup whatever the builder set.
            GridColumn kolumnaNumerArtykulu = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Nr artykułu"),
                                                artNumerNazwaKolumny, 0, true, NumericMask.OnlyPositive, 0);
            kolumnaNumerArtykulu.Visible = true;
            kolumnaNumerArtykulu.VisibleIndex = 0;
            kolumnaNumerArtykulu.Width = 80;
            widok.Columns.Add(kolumnaNumerArtykulu);


            GridColumn kolumnaNazwaTowaru = BudowniczyKolumnZALTAREN.BudujKolumneNazwaTowaru(artNazwaNazwaKolumny);
            widok.Columns.Add(kolumnaNazwaTowaru);

            // The category column is captioned Nazwa kategorii, given position 2 and resized to
            // 120 after it is built.
            GridColumn kolumnaNazwaKategorii = BudowniczyKolumn.BudujKolumneTekstowa(
                                                NapisyKontrolek.Napis("Nazwa kategorii"),
                                                artNazwaKolumnyKategoria, 2, true);
            kolumnaNazwaKategorii.Width = 120;
            widok.Columns.Add(kolumnaNazwaKategorii);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z typami kodów kreskowych
        /// </summary>
        /// <returns>Widok repozytorium z typami kodów kreskowych</returns>
        private static GridViewLista BudujWidokRepozytoriumTypowKodowKreskowych()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // AKT_Skrot and AKT_Nazwa at positions 0 and 1.
            widok.Columns.AddRange(new GridColumn[] 
            { 
                BudowniczyKolumnZALTAREN.BudujKolumneSkrot("AKT_Skrot", 0),
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("AKT_Nazwa", 1),
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z ulicami
        /// </summary>
        /// <returns>Widok repozytorium z ulicami</returns>
        private static GridViewLista BudujWidokRepozytoriumUlic()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);
            // Four text columns, MIA_Nazwa, OBS_Nazwa, ULI_Nazwa and ULI_Uwagi, at positions 0 to
            // 3 with widths 120, 80, 120 and 120.
            widok.Columns.AddRange(new GridColumn[]
            {
                BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Miejscowość"), "MIA_Nazwa", 0, true, 120),
                BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Obszar"), "OBS_Nazwa", 1, true, 80),
                BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Ulica"), "ULI_Nazwa", 2, true, 120),
                BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Uwagi"), "ULI_Uwagi", 3, true, 120)
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z Vatem
        /// </summary>
        /// <returns>Widok repozytorium z Vatem</returns>
        private static GridViewLista BudujWidokRepozytoriumVatu()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // VAT_ID and VAT_Procent are positive-only numeric columns with final arguments 0 and
            // 2. VAT_Symbol below is a text column and VAT_CzyZwolniona a check column captioned
            // Zwolniona.
            GridColumn kolumnaId = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("ID"), "VAT_ID", 0,
                                                                           true, NumericMask.OnlyPositive, 0);
            widok.Columns.Add(kolumnaId);

            GridColumn kolumnaProcent = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Procent"), "VAT_Procent", 1,
                                                                                true, NumericMask.OnlyPositive, 2);
            widok.Columns.Add(kolumnaProcent);

            GridColumn kolumnaNazwa = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Symbol"), "VAT_Symbol", 1, true);
            widok.Columns.Add(kolumnaNazwa);

            GridColumn kolumnaCzyZwolniona = BudowniczyKolumn.BudujKolumneZaznaczenie(NapisyKontrolek.Napis("Zwolniona"),
                                                                            "VAT_CzyZwolniona", 1, true);
            widok.Columns.Add(kolumnaCzyZwolniona);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium dla kontrolki z wariantami
        /// </summary>
        /// <returns>Widok repozytorium dla kontrolki z wariantami</returns>
        private static GridView BudujWidokRepozytoriumWariant()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // Declared as GridView. It has one Nazwa column, captioned Warianty, at position 0.
            GridColumn kolumnaSymbol = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Warianty"),
                                                                            "Nazwa", 0, true);
            widok.Columns.Add(kolumnaSymbol);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium dla kontrolki z zawartościami
        /// </summary>
        /// <param name="precyzjaZawartosci">Precyzja ilości</param>
        /// <param name="precyzjaCeny">Precyzja ceny</param>
        /// <returns>Widok repozytorium dla kontrolki z zawartościami</returns>
        private static GridViewLista BudujWidokRepozytoriumZawartosci(int precyzjaZawartosci, int precyzjaCeny)
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // Each column builder gets its own precision argument. The handler finds this column
            // through widok.Columns["Zawartosc"], so the string here and the one in
            // HandlerViewCustomColumnDisplayText have to stay in step for the Domyślna text to
            // appear.
            GridColumn kolumnaZawartosci = BudowniczyKolumnZALTAREN.BudujKolumneZawartosc("Zawartosc", 1, precyzjaZawartosci);
            GridColumn kolumnaCeny = BudowniczyKolumnZALTAREN.BudujKolumneCena("Cena", 2, precyzjaCeny);

            widok.Columns.Add(kolumnaZawartosci);
            widok.Columns.Add(kolumnaCeny);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium z zestawami
        /// </summary>
        /// <returns>Widok repozytorium z zestawami</returns>
        private static GridViewLista BudujWidokRepozytoriumZestawyGrupyModyfikacji()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // ZGM_Nazwa and ZGM_NazwaKategorii, then the minimum and maximum counts as
            // positive-only numeric columns with 0 as their final argument.
            widok.Columns.AddRange(new GridColumn[]
            {
                BudowniczyKolumnZALTAREN.BudujKolumneNazwa("ZGM_Nazwa", 0),
                BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Kategoria"), "ZGM_NazwaKategorii", 1, true),
                BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Min. ilość"), "ZGM_MinIloscDoWybrania", 2,
                                                                        true, NumericMask.OnlyPositive, 0),
                BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Maks. ilość"), "ZGM_MaxIloscDoWybrania", 3,
                                                                        true, NumericMask.OnlyPositive, 0)
            });

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium posiłków
        /// </summary>
        /// <returns>Widok repozytorium posiłków</returns>
        private static GridViewLista BudujWidokuRepozytoriumPosilkow()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // POS_ID gets position -1. POS_Skrot is built with 100 as its last argument and then
            // given Width 80, and the later assignment wins. POS_Nazwa is 200 wide.
            GridColumn kolumnaId = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("ID"), "POS_ID", -1, true);
            widok.Columns.Add(kolumnaId);

            GridColumn kolumnaSymbol = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Symbol"), "POS_Skrot", 0, true, 100);
            kolumnaSymbol.Width = 80;
            widok.Columns.Add(kolumnaSymbol);

            GridColumn kolumnaNazwa = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Posiłek"), "POS_Nazwa", 1, true, 200);
            widok.Columns.Add(kolumnaNazwa);

            return widok;
        }

        /// <summary>
        /// Metoda buduje widok repozytorium wielkości porcji
        /// </summary>
        /// <returns>Widok repozytorium wielkości porcji</returns>
        private static GridView BudujWidokuRepozytoriumWielkoscPorcji()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            // Declared as GridView. It has WPR_ID at -1 and WPR_Nazwa 200 wide; the WPR_Zawartosc
            // value field used by BudujRepozytoriumWielkoscPorcji has no column.
            GridColumn kolumnaId = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("ID"), "WPR_ID", -1, true);
            widok.Columns.Add(kolumnaId);

            GridColumn kolumnaNazwa = BudowniczyKolumn.BudujKolumneTekstowa(
                                        NapisyKontrolek.Napis("Wielkość porcji"), "WPR_Nazwa", 1, true, 200);
            widok.Columns.Add(kolumnaNazwa);

            return widok;
        }

        #endregion
    }
}
