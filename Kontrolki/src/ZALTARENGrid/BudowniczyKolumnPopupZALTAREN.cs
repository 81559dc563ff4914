/*
 * Builds DevExpress grid columns whose cells pick a value from a drop-down list, one public method
 * per kind of lookup. Every column starts from BudujPodstawowaKolumneWyboru, which applies the
 * caption, bound field, position, width and read-only settings, and then gets its cell editor from
 * the matching BudowniczyRepozytoriumZALTAREN method, which receives the caller's BindingSource.
 * Two methods build their own small fixed DataTable and wrap it in a new BindingSource before
 * asking for an editor. Overloads without a flag forward to a version that takes one, passing a
 * fixed value. The only shared piece is one static event handler, subscribed by the variant
 * column.
 */
using System;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using Kontrolki.ZALTARENGrid.ArgumentyZdarzen;

namespace Kontrolki.ZALTARENGrid
{
    /// <summary>
    /// Each builder creates a new column for one lookup kind, sets a caption, bound field,
    /// position, width and read-only flags, and attaches a drop-down editor from
    /// BudowniczyRepozytoriumZALTAREN. Nothing is cached between calls.
    /// </summary>
    public static class BudowniczyKolumnPopupZALTAREN
    {
        #region FObsługaZdarzeńWewnętrznych

        /// <summary>
        /// Subscribed only by BudujKolumneWariant; it sets Cancel to true on every validation
        /// notification raised by that column. What a cancelled validation does to the cell depends
        /// on RepositoryPopupGridColumn, whose code is not in this class. Because the method is
        /// static and holds no state, the same handler instance can be attached to any number of
        /// columns without them affecting each other.
        /// </summary>
        private static void Handler_kolumnaArtykulyCechy_ValidatingCell(object sender, NotifyCancelEventArgs e)
        {
            e.Cancel = true;
        }

        #endregion
        #region FPublicznyManipulatory

        /// <summary>
        /// Passes true as the optional flag. This differs from the other short overloads here
        /// (Bramki, Cechy, Kategorii, Magazynow, Receptur, RecepturyLinijki), which all pass false,
        /// so calling this overload and the six-argument one with false gives different editors.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneArtykuly(string naglowek, string poleBindowane, int pozycja,
                                                                     bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodlo)
        {
            return (BudujKolumneArtykuly(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, zrodlo, true));
        }

        /// <summary>
        /// Base width is 100. CzyOpcjonalna is passed unchanged to BudujRepozytoriumArtykuly, and
        /// zrodlo is handed over as is, so the editor lists whatever rows the caller's
        /// BindingSource currently exposes.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneArtykuly(string naglowek, string poleBindowane, int pozycja,
                                                                     bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodlo, bool CzyOpcjonalna)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumArtykuly(zrodlo,CzyOpcjonalna);
            return kolumna;
        }

        /// <summary>
        /// Returns the base column at width 100 and assigns no ColumnEdit, so nothing here attaches
        /// a drop-down. The zrodlo argument is accepted but not read by this method.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneArtykulyZKategoriami(string naglowek, string poleBindowane,
                                                                     int pozycja,
                                                                     bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodlo)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);

            return kolumna;
        }

        /// <summary>
        /// Same setup as the article column at width 100, but the editor comes from
        /// BudujRepozytoriumArtykulyCechy, and this method has no optional-flag overload.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneArtykulyCechy(string naglowek, string poleBindowane,
                                                               int pozycja,
                                                               bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodlo)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumArtykulyCechy(zrodlo);
            return kolumna;
        }

        /// <summary>
        /// Column at width 100 whose editor comes from BudujRepozytoriumArtykulyKodyKreskoweTypy,
        /// built over the given BindingSource.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneArtykulyKodyKreskoweTypy(string naglowek, string poleBindowane, int pozycja,
                                                                     bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodlo)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumArtykulyKodyKreskoweTypy(zrodlo);
            return kolumna;
        }


        /// <summary>
        /// Column at width 100 whose editor comes from BudujRepozytoriumDokumentNaleznosci. There
        /// is no optional flag here.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneDokumentNaleznosci(string naglowek, string poleBindowane, int pozycja,
                                                                     bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodlo)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumDokumentNaleznosci(zrodlo);
            return kolumna;
        }


        /// <summary>
        /// Unlike the other builders, this one takes the list as a plain object plus the name of
        /// its value member, not a BindingSource. Both are passed through without checks, so their
        /// validity is left to BudujRepozytoriumFormRabatowania.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneFormRabatowania(string naglowek, string poleBindowane,
                                                                            int pozycja,
                                                                            bool czyTylkoDoOdczytu,
                                                                            string valueMemberZrodladanych,
                                                                           object formyRabatowania)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 70);
            // The argument order is reversed compared with this method's own parameters: the data
            // object comes first and the value-member name second.
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumFormRabatowania(formyRabatowania,valueMemberZrodladanych);
            return kolumna;
        }

        /// <summary>
        /// Uses the same repository builder as BudujKolumneNazwaFormyPlatnosci. The only difference
        /// between the two columns is the width: 70 here and 100 there.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneFormPlatnosci(string naglowek, string poleBindowane,
                                                                            int pozycja,
                                                                            bool czyTylkoDoOdczytu,
                                                                            System.Windows.Forms.BindingSource zrodlo)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 70);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumFormPlatnosci(zrodlo);
            return kolumna;
        }



        /// <summary>
        /// Column at width 80. The BindingSource named for diets is handed to
        /// BudujRepozytoriumGrupZywionych unchanged.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneGrupZywionych(string naglowek, string poleBindowane,
                                                                    int pozycja,
                                                                    bool czyTylkoDoOdczytu,
                                                                    System.Windows.Forms.BindingSource zrodloDanychDiet)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 80);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumGrupZywionych(zrodloDanychDiet);
            return kolumna;
        }

        /// <summary>
        /// Forwards to the six-argument overload with opcjonalna set to false.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneBramki(string naglowek, string poleBindowane,
                                                                    int pozycja,
                                                                    bool czyTylkoDoOdczytu,
                                                                    System.Windows.Forms.BindingSource zrodloDanychBramki)
        {
            return (BudujKolumneBramki(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, zrodloDanychBramki, false));

        }

        /// <summary>
        /// Forwards to the six-argument overload with opcjonalna set to false.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneCechy(string naglowek, string poleBindowane,
                                                                    int pozycja,
                                                                    bool czyTylkoDoOdczytu,
                                                                    System.Windows.Forms.BindingSource zrodloDanychCechy)
        {
            return (BudujKolumneCechy(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, zrodloDanychCechy, false));

        }

        /// <summary>
        /// Column at width 80. opcjonalna is passed straight to BudujRepozytoriumCechy, so how a
        /// true value changes the list is decided there.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneCechy(string naglowek, string poleBindowane,
                                                            int pozycja,
                                                            bool czyTylkoDoOdczytu,
                                                            System.Windows.Forms.BindingSource zrodloDanychCechy,
                                                             bool opcjonalna)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 80);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumCechy(zrodloDanychCechy, opcjonalna);
            return kolumna;
        }


        /// <summary>
        /// Full overload used by the five-argument version above. Width is 80, and opcjonalna goes
        /// to BudujRepozytoriumBramki.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneBramki(string naglowek, string poleBindowane,
                                                                    int pozycja,
                                                                    bool czyTylkoDoOdczytu,
                                                                    System.Windows.Forms.BindingSource zrodloDanychBramki,
                                                                    bool opcjonalna)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 80);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumBramki(zrodloDanychBramki, opcjonalna);
            return kolumna;
        }

        /// <summary>
        /// Forwards to the six-argument overload with opcjonalna set to false.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneKategorii(string naglowek, string poleBindowane,
                                                                    int pozycja,
                                                                    bool czyTylkoDoOdczytu,
                                                                    System.Windows.Forms.BindingSource zrodloDanychKategorii)
        {
            return (BudujKolumneKategorii(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, zrodloDanychKategorii,false));

        }


        /// <summary>
        /// Column at width 80. opcjonalna is passed to BudujRepozytoriumKategorii unchanged.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneKategorii(string naglowek, string poleBindowane,
                                                                    int pozycja,
                                                                    bool czyTylkoDoOdczytu,
                                                                    System.Windows.Forms.BindingSource zrodloDanychKategorii,
                                                                     bool opcjonalna)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 80);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumKategorii(zrodloDanychKategorii, opcjonalna);
            return kolumna;
        }

        /// <summary>
        /// Column at width 100 whose editor comes from BudujRepozytoriumKontrahenciLista. There is
        /// no optional flag.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneKontrahenciLista(string naglowek, string poleBindowane, int pozycja,
                                                                     bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodlo)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumKontrahenciLista(zrodlo);
            return kolumna;
        }

        /// <summary>
        /// This method has no shorter overload, so callers must always say whether the column is
        /// optional.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneLokale(string naglowek, string poleBindowane,
                                                       int pozycja,
                                                       bool czyTylkoDoOdczytu,
                                                       System.Windows.Forms.BindingSource zrodlo, bool opcjonalna)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = (BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumLokale(zrodlo, opcjonalna));
            return kolumna;
        }


        /// <summary>
        /// Forwards with bOpcjonalna set to false.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneMagazynow(string naglowek, string poleBindowane,
                                                       int pozycja,
                                                       bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloMagazynow)
        {
            return (BudujKolumneMagazynow(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, zrodloMagazynow, false));

        }

        /// <summary>
        /// Column at width 60. bOpcjonalna goes to BudujRepozytoriumMagazynow.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneMagazynow(string naglowek, string poleBindowane,
                                                        int pozycja,
                                                        bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloMagazynow, bool bOpcjonalna)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 60);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumMagazynow(zrodloMagazynow, bOpcjonalna);
            return kolumna;
        }

        /// <summary>
        /// Apart from the sorting set below, this is the same as the warehouse column: width 60 and
        /// a required bOpcjonalna. The parameter named zrodloMagazynow is simply the source handed
        /// to BudujRepozytoriumStanowiskKomputerowych.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneStanowiskKomputerowych(string naglowek, string poleBindowane,
                                                int pozycja,
                                                bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloMagazynow, bool bOpcjonalna)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 60);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumStanowiskKomputerowych(zrodloMagazynow, bOpcjonalna);
            // Sorting is enabled explicitly and the sort order is set to ascending on the column
            // itself. Once the column is added, the grid orders its rows by this field's values
            // rather than by the order the source supplies.
            kolumna.OptionsColumn.AllowSort = DefaultBoolean.True;
            kolumna.SortOrder = ColumnSortOrder.Ascending;

            return kolumna;
        }


        /// <summary>
        /// Column at width 60 with a required bOpcjonalna. The zrodloMagazynow parameter is passed
        /// as the data source for BudujRepozytoriumCennikow.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneCennikow(string naglowek, string poleBindowane,
                                                int pozycja,
                                                bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloMagazynow, bool bOpcjonalna)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 60);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumCennikow(zrodloMagazynow, bOpcjonalna);
            return kolumna;
        }


        /// <summary>
        /// Column at width 100 whose editor comes from BudujRepozytoriumMocUprawnien.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneMocUprawnien(string naglowek, string poleBindowane, int pozycja,
                                                       bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodlo)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumMocUprawnien(zrodlo);
            return kolumna;
        }

        /// <summary>
        /// Uses the same BudujRepozytoriumFormPlatnosci as BudujKolumneFormPlatnosci, but at width
        /// 100, and it leaves EnforceValidation untouched.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneNazwaFormyPlatnosci(string naglowek, string poleBindowane, int pozycja,
                                                       bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloFormyPlatnosci)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumFormPlatnosci(zrodloFormyPlatnosci);
            return kolumna;
        }


        /// <summary>
        /// The editor comes from the separate BudujRepozytoriumFormPlatnosciDlaSCK, and the column
        /// turns EnforceValidation off.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneNazwaFormyPlatnosciDlaSCK(string naglowek, string poleBindowane, int pozycja,
                                                      bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloFormyPlatnosci)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumFormPlatnosciDlaSCK(zrodloFormyPlatnosci);
            // Set after ColumnEdit is assigned. This is the only difference in column setup from
            // BudujKolumneNazwaFormyPlatnosci, apart from which repository builder is called.
            kolumna.EnforceValidation = false;
            return kolumna;
        }

        /// <summary>
        /// Column at width 100 with an editor from BudujRepozytoriumSCZ. Like the SCK payment
        /// column, it switches EnforceValidation off.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneZaleznoscWartosciKsiegowej(string naglowek, string poleBindowane, int pozycja,
                                                       bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloSCZ)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumSCZ(zrodloSCZ);
            kolumna.EnforceValidation = false;
            return kolumna;
        }

        /// <summary>
        /// Column at width 100 whose editor comes from BudujRepozytoriumTypWartosciKsiegowych.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneTypWartosciKsiegowych(string naglowek, string poleBindowane,
                                                       int pozycja,
                                                       bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloWartosciKsiegowych)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumTypWartosciKsiegowych(zrodloWartosciKsiegowych);
            return kolumna;
        }

        /// <summary>
        /// Needs no data source from the caller. Each call builds a new four-row table, so columns
        /// made by separate calls never share rows.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneOperacjiNierozchodowanych(string naglowek, string poleBindowane,
                                                       int pozycja,
                                                       bool czyTylkoDoOdczytu)
        {
            // The columns are typed: the id is int and the two texts are string. This lets the
            // bound field be matched against integer ids.
            System.Data.DataTable tabela = new System.Data.DataTable("operacjeNierozchodowane");
            tabela.Columns.Add("OperacjaId", typeof(int));
            tabela.Columns.Add("Skrót", typeof(string));
            tabela.Columns.Add("Opis", typeof(string));

            // DataColumn.ReadOnly blocks later changes to existing values, but it does not stop
            // Rows.Add below from filling in new rows. The list therefore stays as built here.
            tabela.Columns[0].ReadOnly = true;
            tabela.Columns[1].ReadOnly = true;
            tabela.Columns[2].ReadOnly = true;
            // The ids are -1, 1, 2 and 3, with no 0. A bound value of 0 therefore matches none of
            // the rows. Only the descriptions go through NapisyKontrolek.Napis; the one-letter
            // codes are fixed.
            tabela.Rows.Add(new object[] { -1, "B", NapisyKontrolek.Napis("Bez zmian") });
            tabela.Rows.Add(new object[] { 1, "R", NapisyKontrolek.Napis("Ponowny rozchód") });
            tabela.Rows.Add(new object[] { 2, "U", NapisyKontrolek.Napis("Usuń") });
            tabela.Rows.Add(new object[] { 3, "Z", NapisyKontrolek.Napis("Zamień towar") });

            // The fresh table is wrapped in its own BindingSource because the repository builder
            // takes a BindingSource, the same as for the caller-supplied lists.
            System.Windows.Forms.BindingSource zrodlo = new System.Windows.Forms.BindingSource();
            zrodlo.DataSource = tabela;

            // This column is 30 wide, the narrowest in this class.
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 30);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumOperacjiNierozchodowanych(zrodlo);
            return kolumna;
        }

        /// <summary>
        /// Column at width 80 whose editor comes from BudujRepozytoriumPosilkow.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumnePosilkow(string naglowek, string poleBindowane, int pozycja,
                                                                     bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloDanychPosilkow)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 80);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumPosilkow(zrodloDanychPosilkow);
            return kolumna;
        }

        /// <summary>
        /// Column at width 100 whose editor comes from BudujRepozytoriumOperatorow.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneOperatorow(string naglowek, string poleBindowane,
                                                                       int pozycja,
                                                                       bool czyTylkoDoOdczytu,
                                                                       System.Windows.Forms.BindingSource zrodloOperatorzy)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumOperatorow(zrodloOperatorzy);
            return kolumna;
        }

        /// <summary>
        /// Forwards with bOpcjonalna set to false.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneReceptur(string naglowek, string poleBindowane,

                                                       int pozycja,

                                                       bool czyTylkoDoOdczytu,
                                                       System.Windows.Forms.BindingSource zrodlo)
        {
            return (BudujKolumneReceptur(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, zrodlo, false));
        }

        /// <summary>
        /// Recipe columns use width 120. bOpcjonalna goes to BudujRepozytoriumReceptur.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneReceptur(string naglowek, string poleBindowane,

                                                       int pozycja,

                                                       bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodlo, bool bOpcjonalna)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 120);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumReceptur(zrodlo, bOpcjonalna);
            return kolumna;
        }

        /// <summary>
        /// The optional flag is always true here, and EnforceValidation is switched off before the
        /// editor is attached. Callers cannot change either setting through this method.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneRecepturWszystkich(string naglowek, string poleBindowane,

                                                       int pozycja,

                                                       bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodlo)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 120);
            kolumna.EnforceValidation = false;
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumRecepturWszystkich(zrodlo, true);
            return kolumna;
        }

        /// <summary>
        /// Forwards with bOpcjonalna set to false.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneRecepturyLinijki(string naglowek, string poleBindowane,

                                                       int pozycja,

                                                       bool czyTylkoDoOdczytu,
                                                       System.Windows.Forms.BindingSource zrodlo)
        {
            return (BudujKolumneRecepturyLinijki(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, zrodlo, false));
        }


        /// <summary>
        /// Unlike the other recipe columns, this one is 100 wide. bOpcjonalna goes to
        /// BudujRepozytoriumRecepturyLinijki.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneRecepturyLinijki(string naglowek, string poleBindowane,

                                                       int pozycja,

                                                       bool czyTylkoDoOdczytu,
                                                       System.Windows.Forms.BindingSource zrodlo, bool bOpcjonalna)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumRecepturyLinijki(zrodlo, bOpcjonalna);
            return kolumna;
        }

        /// <summary>
        /// Column at width 100 whose editor comes from BudujRepozytoriumStanowiska.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneStanowiska(string naglowek, string poleBindowane, int pozycja,
                                                                      bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloStanowiska)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumStanowiska(zrodloStanowiska);
            return kolumna;
        }

        /// <summary>
        /// Both goods columns, for warehouse and for sales, are 70 wide. They differ only in the
        /// repository builder they call.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneTowarowMagazyn(string naglowek, string poleBindowane, int pozycja,
                                                                      bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloDanychTowary)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 70);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumTowarowMagazyn(zrodloDanychTowary);
            return kolumna;
        }

        public static RepositoryPopupGridColumn BudujKolumneTowarowSprzedaz(string naglowek, string poleBindowane, int pozycja,
                                                                      bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloDanychTowary)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 70);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumTowarowSprzedaz(zrodloDanychTowary);
            return kolumna;
        }

        /// <summary>
        /// Builds a RepositoryPopupGridColumn but returns it typed as GridColumn. Callers get only
        /// GridColumn members unless they convert the result back.
        /// </summary>
        public static GridColumn BudujKolumneTowarowWszystkich(string naglowek, string poleBindowane, int pozycja,
                                                                      bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloDanychTowary)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 70);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumTowarowWszystkich(zrodloDanychTowary);
            return kolumna;
        }

        /// <summary>
        /// Street columns use width 200, the widest in this class.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneUlic(string naglowek, string poleBindowane,
                                                      int pozycja,
                                                      bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloDanych)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 200);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumUlic(zrodloDanych);
            return kolumna;
        }

        /// <summary>
        /// Like the unposted-operations column, this one builds its own fixed list. It also
        /// attaches the static handler that cancels validation.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneWariant(string naglowek, string poleBindowane, int pozycja,
                                                                     bool czyTylkoDoOdczytu)
        {
            // No types are given for these columns, so DataTable makes both of them string. The
            // integers 0 to 3 added below are stored as the strings "0" to "3".
            System.Data.DataTable tabela = new System.Data.DataTable();
            tabela.Columns.Add("Wartosc");
            tabela.Columns.Add("Nazwa");

            // The first row, 0 with the text "Wszystkie", comes before the numbered choices 1, 2
            // and 3.
            tabela.Rows.Add(new object[] { 0, "Wszystkie" });
            tabela.Rows.Add(new object[] { 1, "1" });
            tabela.Rows.Add(new object[] { 2, "2" });
            tabela.Rows.Add(new object[] { 3, "3" });

            // An empty DataMember binds the BindingSource to the table itself rather than to a
            // child list.
            System.Windows.Forms.BindingSource zrodlo = new System.Windows.Forms.BindingSource(tabela, string.Empty);

            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            // The handler is subscribed on each new column, before the editor is assigned. Every
            // ValidatingCell raised by this column is then answered with Cancel set to true.
            kolumna.ValidatingCell += new EventHandler<NotifyCancelEventArgs>(Handler_kolumnaArtykulyCechy_ValidatingCell);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumWariant(zrodlo);
            return kolumna;
        }

        /// <summary>
        /// Column at width 100 whose editor comes from BudujRepozytoriumWielkoscPorcji. Like the
        /// all-goods column, it is returned typed as GridColumn.
        /// </summary>
        public static GridColumn BudujKolumneWielkoscPorcji(string naglowek, string poleBindowane, int pozycja,
                                                                      bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodloDanych)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumWielkoscPorcji((zrodloDanych));
            return kolumna;
        }


        /// <summary>
        /// Column at width 100 with a required bOpcjonalna and no shorter overload.
        /// </summary>
        public static RepositoryPopupGridColumn BudujKolumneZestawyGrupyModyfikacji(string naglowek, string poleBindowane,
                                                      int pozycja,
                                                      bool czyTylkoDoOdczytu, System.Windows.Forms.BindingSource zrodlo, bool bOpcjonalna)
        {
            RepositoryPopupGridColumn kolumna = BudujPodstawowaKolumneWyboru(naglowek, poleBindowane, pozycja, czyTylkoDoOdczytu, 100);
            kolumna.ColumnEdit = (BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumZestawyGrupyModyfikacji(zrodlo, bOpcjonalna));
            return kolumna;
        }

        #endregion
        #region FPrywatneMetodyStatyczne

        /// <summary>
        /// This is the shared base for every public builder. It creates a new column on each call
        /// and attaches no editor, so callers must set ColumnEdit themselves.
        /// </summary>
        private static RepositoryPopupGridColumn BudujPodstawowaKolumneWyboru(string naglowek, string poleBindowane, int pozycja, bool czyTylkoDoOdczytu, int width)
        {
            // Inside the initializer, VisibleIndex takes pozycja exactly as given. Only the value
            // -1 hides the column: for example, pozycja 3 gives VisibleIndex 3 and Visible true,
            // while -1 gives VisibleIndex -1 and Visible false. OptionsColumn is filled in on the
            // new column's existing options object rather than replaced. A read-only column
            // (czyTylkoDoOdczytu true) therefore gets both AllowEdit and AllowFocus false, so it
            // can be neither focused nor edited. width comes from the calling builder.
            return new RepositoryPopupGridColumn()
            {
                Caption = naglowek,
                FieldName = poleBindowane,
                VisibleIndex = pozycja,
                Visible = ((pozycja == -1) ? false : true),
                OptionsColumn = { AllowEdit = !czyTylkoDoOdczytu, AllowFocus = !czyTylkoDoOdczytu },
                Width = width
            };
        }

        #endregion
    }
}
