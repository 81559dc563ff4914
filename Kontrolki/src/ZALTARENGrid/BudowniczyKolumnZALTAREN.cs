/*
 * Builds preset DevExpress grid columns for common fields, so callers supply only the bound field
 * name, a position and sometimes precision or editability. Each builder picks a caption (mostly
 * translated through NapisyKontrolek.Napis on every call), a fixed width and, for numbers, a
 * NumericMask. It then hands everything to the text, numeric or date builder of BudowniczyKolumn
 * and returns that column. Shorter overloads fill in defaults and call the fullest overload of
 * their group, so a default is changed in the short overload alone. Only BudujKolumneJmm changes
 * the column after it is built, by attaching an editor.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;

using Kontrolki.ZALTARENGrid.Enumeratory;
using System.Windows.Forms;

namespace Kontrolki.ZALTARENGrid
{
    public static class BudowniczyKolumnZALTAREN
    {
        
        #region Stałe

        /// <summary>
        /// Public, non-readonly static string; because it can be assigned, a change made anywhere
        /// is seen by every later reader for the rest of the process.
        /// </summary>
        public static string KOLUMNA_NAZWA_PLU = "IDTowaru";
        /// <summary>
        /// Filled once, when the class is first initialized, by a Napis call with the key Nazwa;
        /// BudujKolumneNazwaTowaru reads this stored text, so unlike builders that call Napis each
        /// time it keeps whatever Napis returned at that moment.
        /// </summary>
        public static string KOLUMNA_NAZWA_TOWARU = NapisyKontrolek.Napis("Nazwa");
        /// <summary>
        /// Plain caption with no Napis lookup, read by BudujKolumnePlu; like the two fields above
        /// it can be reassigned, which changes the caption of columns built afterwards.
        /// </summary>
        public static string KOLUMNA_PLU = "PLU";

        #endregion

        #region Cena

        /// <summary>
        /// Shortest Cena overload: read-only, and through the bool overload two decimals, so (pole,
        /// 4) ends as (pole, 4, 2, true).
        /// </summary>
        public static GridColumn BudujKolumneCena(string poleBindowane, int pozycjaWGridzie)
        {
            return BudujKolumneCena(poleBindowane, pozycjaWGridzie, true);
        }

        /// <summary>
        /// Keeps the caller's precision and forces read-only, e.g. (pole, 4, 3) becomes (pole, 4,
        /// 3, true).
        /// </summary>
        public static GridColumn BudujKolumneCena(string poleBindowane, int pozycjaWGridzie, int precyzja)
        {
            return BudujKolumneCena(poleBindowane, pozycjaWGridzie, precyzja, true);
        }
        
        /// <summary>
        /// Fixes precision at 2 and passes the flag through, so (pole, 4, false) becomes (pole, 4,
        /// 2, false) and gives an editable column.
        /// </summary>
        public static GridColumn BudujKolumneCena(string poleBindowane, int pozycjaWGridzie, bool tylkoDoOdczytu) 
        {
            return BudujKolumneCena(poleBindowane, pozycjaWGridzie, 2, tylkoDoOdczytu);
        }

        /// <summary>
        /// Every Cena overload ends here; caption Cena, NumericMask.OnlyPositive and width 90 are
        /// fixed, so only field, position, precision and read-only flag vary. The column from
        /// BudujKolumneNumeryczna is returned unchanged.
        /// </summary>
        public static GridColumn BudujKolumneCena(string poleBindowane, int pozycjaWGridzie, int precyzja, bool tylkoDoOdczytu)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Cena"),
                                                                         poleBindowane,
                                                                         pozycjaWGridzie,
                                                                         tylkoDoOdczytu,
                                                                         NumericMask.OnlyPositive,
                                                                         precyzja,
                                                                         90);

            return kolumna;
        }

        #endregion

        #region ProcentVAT
        /// <summary>
        /// Only one overload, so callers always state precision and the read-only flag; mask and
        /// width 90 match Cena, and only the caption Procent VAT differs.
        /// </summary>
        public static GridColumn BudujKolumneProcentVAT(string poleBindowane, int pozycjaWGridzie,  int precyzja, bool tylkoDoOdczytu)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Procent VAT"),
                                                                         poleBindowane,                                                                         
                                                                         pozycjaWGridzie,
                                                                         tylkoDoOdczytu,
                                                                         NumericMask.OnlyPositive,
                                                                         precyzja,
                                                                         90);

            return kolumna;
        }
        #endregion

        #region Data

        /// <summary>
        /// Read-only by default; forwards to the bool overload, which fixes caption and width.
        /// </summary>
        public static GridColumn BudujKolumneData(string poleBindowane, int pozycjaWGridzie)
        {
            return BudujKolumneData(poleBindowane, pozycjaWGridzie, true);
        }

        /// <summary>
        /// Caption Data is looked up on each call and width is fixed at 80; editability comes from
        /// the caller.
        /// </summary>
        public static GridColumn BudujKolumneData(string poleBindowane, int pozycjaWGridzie, bool tylkoDoOdczytu)
        {
            return BudowniczyKolumn.BudujKolumneDaty(NapisyKontrolek.Napis("Data"),
                                              poleBindowane,
                                              pozycjaWGridzie,
                                              tylkoDoOdczytu,
                                              80);
        }

        /// <summary>
        /// Same date builder and width 80 as BudujKolumneData, but always read-only because true is
        /// passed directly, and captioned Data ważności.
        /// </summary>
        public static GridColumn BudujKolumneDataWaznosci(string poleBindowane, int pozycjaWGridzie)
        {

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneDaty(NapisyKontrolek.Napis("Data ważności"),
                                                                   poleBindowane,
                                                                   pozycjaWGridzie,
                                                                   true,
                                                                   80);

            return kolumna;
        }
        #endregion

        #region Numer

        /// <summary>
        /// Builds a text column rather than a numeric one, so the value goes through
        /// BudujKolumneTekstowa with no NumericMask; read-only, caption Numer, width 60.
        /// </summary>
        public static GridColumn BudujKolumneIdKontrahenta(string poleBindowane, int pozycjaWGridzie)
        {
            
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Numer"),
                                                                       poleBindowane,
                                                                       pozycjaWGridzie,
                                                                       true,
                                                                       60);
            return kolumna;
        }

        #endregion

        #region Ilość

        /// <summary>
        /// Only overload, so precision and editability are required. It uses NumericMask.AnyValue
        /// rather than the OnlyPositive mask of Cena, Wartość and Zawartość; width 90.
        /// </summary>
        public static GridColumn BudujKolumneIlosc(string poleBindowane,
                                                      int pozycjaWGridzie,
                                                      int precyzja,
                                                      bool tylkoDoOdczytu)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Ilość"),
                                                                         poleBindowane, 
                                                                         pozycjaWGridzie,
                                                                         tylkoDoOdczytu,
                                                                         NumericMask.AnyValue,
                                                                         precyzja,
                                                                         90);
            return kolumna;
        }

        #endregion

        #region IloscJMZ

        /// <summary>
        /// Precision is fixed at 6 decimal places whatever the caller wants, with the AnyValue mask
        /// and width 90; e.g. (pole, 5, false) gives an editable six-decimal column at position 5.
        /// </summary>
        public static GridColumn BudujKolumneIloscJMZ(string poleBindowane,
                                                      int pozycjaWGridzie,
                                                      bool tylkoDoOdczytu)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Ilość JMZ"),
                                                                         poleBindowane,
                                                                         pozycjaWGridzie,
                                                                         tylkoDoOdczytu,
                                                                         NumericMask.AnyValue,
                                                                         6,
                                                                         90);
            return kolumna;
        }

        #endregion

        #region Imię

        /// <summary>
        /// Read-only text, width 80; no overload makes it editable.
        /// </summary>
        public static GridColumn BudujKolumneImie(string poleBindowane, int pozycjaWGridzie)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Imię"),
                                                                       poleBindowane,
                                                                       pozycjaWGridzie,
                                                                       true,
                                                                       80);
            return kolumna;
        }

        #endregion

        #region ImięINazwisko

        /// <summary>
        /// Returns the builder's column directly; read-only, width 180, wider than the separate
        /// Imię (80) and Nazwisko (100) columns.
        /// </summary>
        public static GridColumn BudujKolumneImieINazwisko(string poleBindowane, int pozycjaWGridzie)
        {
            return BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Imię i nazwisko"),
                                                         poleBindowane,
                                                         pozycjaWGridzie,
                                                         true,
                                                         180);
        }

        #endregion

        #region MiejscowoscKontrahenta

        /// <summary>
        /// Read-only text, width 110.
        /// </summary>
        public static GridColumn BudujKolumneMiejscowosc(string poleBindowane, int pozycjaWGridzie)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Miejscowość"),
                                                                       poleBindowane,
                                                                       pozycjaWGridzie,
                                                                       true,
                                                                       110);
            return kolumna;
        }

        #endregion

        #region NazwaKontrahenta

        /// <summary>
        /// Uses the same Nazwa caption key as BudujKolumneNazwa but is always read-only and 200
        /// wide instead of 120, so columns from both methods show the same caption.
        /// </summary>
        public static GridColumn BudujKolumneNazwaKontrahenta(string poleBindowane, int pozycjaWGridzie)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"),
                                                                       poleBindowane,
                                                                       pozycjaWGridzie,
                                                                       true,
                                                                       200);
            return kolumna;
        }

        #endregion

        #region Nazwa

        /// <summary>
        /// Read-only default; the bool overload supplies caption and width.
        /// </summary>
        public static GridColumn BudujKolumneNazwa(string poleBindowane, int pozycjaWGridzie)
        {
            return BudujKolumneNazwa(poleBindowane, pozycjaWGridzie, true);
        }

        /// <summary>
        /// bTylkoDoOdczytu goes straight to the text builder; caption Nazwa, width 120.
        /// </summary>
        public static GridColumn BudujKolumneNazwa(string poleBindowane, int pozycjaWGridzie, bool bTylkoDoOdczytu)
        {
            return BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"),
                                                         poleBindowane,
                                                         pozycjaWGridzie,
                                                         bTylkoDoOdczytu,
                                                         120);
        }

        /// <summary>
        /// Takes only the bound field name: position is fixed at 2 and the caption comes from
        /// KOLUMNA_NAZWA_TOWARU, not a fresh Napis call; read-only, width 200. Pairs with
        /// BudujKolumnePlu, which fixes position 1.
        /// </summary>
        public static GridColumn BudujKolumneNazwaTowaru(string artNazwaNazwaKolumny)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(KOLUMNA_NAZWA_TOWARU,
                                                                       artNazwaNazwaKolumny,
                                                                       2,
                                                                       true,
                                                                       200);
            return kolumna;
        }
        #endregion

        #region Nazwisko

        /// <summary>
        /// Read-only text, width 100.
        /// </summary>
        public static GridColumn BudujKolumneNazwisko(string poleBindowane, int pozycjaWGridzie)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwisko"),
                                                                       poleBindowane,
                                                                       pozycjaWGridzie,
                                                                       true,
                                                                       100);
            return kolumna;
        }

        #endregion

        #region NIP

        /// <summary>
        /// Built as text with no numeric mask, read-only, width 85.
        /// </summary>
        public static GridColumn BudujKolumneNIP(string poleBindowane, int pozycjaWGridzie)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("NIP"),
                                                                       poleBindowane,
                                                                       pozycjaWGridzie,
                                                                       true,
                                                                       85);
            return kolumna;
        }

        #endregion

        #region Nr

        /// <summary>
        /// Read-only text, width 40, the smallest width passed anywhere in this class.
        /// </summary>
        public static GridColumn BudujKolumneNr(string poleBindowane, int pozycjaWGridzie)
        {
            return BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nr"),
                                                         poleBindowane,
                                                         pozycjaWGridzie,
                                                         true,
                                                         40);
        }
        #endregion

        #region Opis

        /// <summary>
        /// Read-only form of the description column; shares caption Opis and width 200 with
        /// BudujKolumneOpisEdytowalny.
        /// </summary>
        public static GridColumn BudujKolumneOpis(string poleBindowane, int pozycjaWGridzie)
        {
            return BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Opis"),
                                                         poleBindowane,
                                                         pozycjaWGridzie,
                                                         true,
                                                         200);
        }
       
        /// <summary>
        /// Differs from BudujKolumneOpis only by passing false as the read-only flag.
        /// </summary>
        public static GridColumn BudujKolumneOpisEdytowalny(string poleBindowane, int pozycjaWGridzie)
        {
            return BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Opis"),
                                                         poleBindowane,
                                                         pozycjaWGridzie,
                                                         false,
                                                         200);
        }


        #endregion

        #region PESEL

        /// <summary>
        /// Read-only text, width 110, the same width as Miejscowość.
        /// </summary>
        public static GridColumn BudujKolumnePESEL(string poleBindowane, int pozycjaWGridzie)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("PESEL"),
                                                                       poleBindowane,
                                                                       pozycjaWGridzie,
                                                                       true,
                                                                       110);
            return kolumna;
        }

        #endregion

        #region PLU

        /// <summary>
        /// Takes only the bound field name: position fixed at 1, the untranslated KOLUMNA_PLU
        /// caption, read-only, width 50.
        /// </summary>
        public static GridColumn BudujKolumnePlu(string artIDNazwaKolumny)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(KOLUMNA_PLU,
                                                                       artIDNazwaKolumny,
                                                                       1,
                                                                       true,
                                                                       50);
            return kolumna;
        }

        #endregion

        #region Rabat

        /// <summary>
        /// Caller gives precision and editability; AnyValue mask as for Ilość, but width 60 instead
        /// of 90.
        /// </summary>
        public static GridColumn BudujKolumneRabat(string poleBindowane,                                                      
                                                      int pozycjaWGridzie,
                                                      int precyzja,
                                                      bool tylkoDoOdczytu)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Rabat"),
                                                                         poleBindowane,                                                                         
                                                                         pozycjaWGridzie,
                                                                         tylkoDoOdczytu,
                                                                         NumericMask.AnyValue,
                                                                         precyzja,
                                                                         60);
            return kolumna;
        }

        #endregion

        #region Skrot

        /// <summary>
        /// Read-only default for the overload below.
        /// </summary>
        public static GridColumn BudujKolumneSkrot(string poleBindowane, int pozycjaWGridzie)
        {
            return BudujKolumneSkrot(poleBindowane, pozycjaWGridzie, true);
        }

        /// <summary>
        /// Caption Skrót, width 60; the read-only flag is passed through unchanged.
        /// </summary>
        public static GridColumn BudujKolumneSkrot(string poleBindowane, int pozycjaWGridzie, bool tylkoDoOdczytu)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"),
                                                                       poleBindowane,
                                                                       pozycjaWGridzie,
                                                                       tylkoDoOdczytu,
                                                                       60);
            return kolumna;
        }

        #endregion

        #region Symbol

        /// <summary>
        /// Read-only default for the overload below.
        /// </summary>
        public static GridColumn BudujKolumneSymbol(string poleBindowane, int pozycjaWGridzie)
        {
            return BudujKolumneSymbol(poleBindowane, pozycjaWGridzie, true);
        }

        /// <summary>
        /// Caption Symbol, width 60, flag passed through; the builder's column is returned
        /// directly.
        /// </summary>
        public static GridColumn BudujKolumneSymbol(string poleBindowane, int pozycjaWGridzie, bool tylkoDoOdczytu)
        {
            return BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Symbol"),
                                                        poleBindowane,
                                                        pozycjaWGridzie,
                                                        tylkoDoOdczytu,
                                                        60);
        }
        #endregion
        
        #region Wartość
        /// <summary>
        /// Read-only default that keeps the caller's precision, e.g. (pole, 6, 2) becomes (pole, 6,
        /// 2, true).
        /// </summary>
        public static GridColumn BudujKolumneWartosc(string poleBindowane,
                           int pozycjaWGridzie,
                           int precyzja)
        {
            return BudujKolumneWartosc(poleBindowane,
                                       pozycjaWGridzie,
                                       precyzja,
                                       true);
        }

        /// <summary>
        /// OnlyPositive mask and width 90, as for Cena; only the caption Wartość differs.
        /// </summary>
        public static GridColumn BudujKolumneWartosc(string poleBindowane,
                                                        int pozycjaWGridzie,
                                                        int precyzja,
                                                        bool tylkoDoOdczytu)
        {
            return BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Wartość"),
                                                           poleBindowane,                                                           
                                                           pozycjaWGridzie,
                                                           tylkoDoOdczytu,
                                                           NumericMask.OnlyPositive,
                                                           precyzja,
                                                           90);
        }

        #endregion

        #region Zawartość

        /// <summary>
        /// Read-only default that keeps the caller's precision, e.g. (pole, 3, 4) becomes (pole, 3,
        /// 4, true).
        /// </summary>
        public static GridColumn BudujKolumneZawartosc(string poleBindowane, int pozycjaWGridzie, int precyzja)
        {
            return BudujKolumneZawartosc(poleBindowane, pozycjaWGridzie, precyzja, true);
        }

        /// <summary>
        /// Same OnlyPositive mask and width 90 as Cena and Wartość; caption Zawartość.
        /// </summary>
        public static GridColumn BudujKolumneZawartosc(string poleBindowane, int pozycjaWGridzie, int precyzja, bool tylkoDoOdczytu)
        {
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Zawartość"),
                                                                         poleBindowane,
                                                                         pozycjaWGridzie,
                                                                         tylkoDoOdczytu, 
                                                                         NumericMask.OnlyPositive,
                                                                         precyzja,
                                                                         90);
            return kolumna;
        }

        #endregion

        /// <summary>
        /// Unlike the other builders, caption, field, position and read-only flag all come from the
        /// caller, and the four-argument BudujKolumneTekstowa overload is used, so no width is set
        /// here. The three data-source arguments go unchanged to
        /// BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumJednostekMiar.
        /// </summary>
        public static GridColumn BudujKolumneJmm(string caption,
                                                  string fieldName,
                                                  int position,
                                                  bool isReadOnly,
                                                  BindingSource repositorySource,
                                                  string sourceDisplayMember,
                                                  string sourceValueMember)
        {
            GridColumn column = BudowniczyKolumn.BudujKolumneTekstowa(caption,
                                                                      fieldName,
                                                                      position,
                                                                      isReadOnly);
            
            // Assigned after the text column is built, so this repository item replaces any editor
            // the text builder may have set, and the column edits through it.
            column.ColumnEdit = BudowniczyRepozytoriumZALTAREN.BudujRepozytoriumJednostekMiar(repositorySource,
                                                                                         sourceDisplayMember,
                                                                                         sourceValueMember);
            return column;
        }
    }
}
