using System;
using System.Collections.Generic;

using System.Data.SqlClient;
using System.Data;


using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Przechowywanie pobranych danych z SQLa na czas działania programu - żeby nie odpytywać bazę za każdym razem i odciążyć ją od zbędnych operacji
    /// </summary>
    public static class Bufor
    {
        public static string[] CechyDoListyDokumentow = null;
        #region Dane niezmienne
        /// <summary>
        /// Keyed by string, so Wyczysc leaves its contents in place.
        /// </summary>
        public static SortedList<string, DataSet> m_listDaneNiezmienne = new System.Collections.Generic.SortedList<string, DataSet>();
        #endregion
        #region Dane pobierane pojedynczo

        //Najstarszy odczyt dowolnego obrazka
        public static DateTime DataOdczytuNajstarszegoObrazka = DateTime.MinValue;
        //Kolejki JEM
        public static DateTime DataOdczytuZawartosciJEM = DateTime.MinValue;

        //DataSety i wszelkiego rodzaju listy pojedynczych danych
        public static DataSet dsSTA_ListaStanowiskPOSwSSG = null;
        public static DateTime dtSTA_ListaStanowiskPOSwSSG = DateTime.MinValue;
        public static DataSet RodzajePobytu = null;
        public static DateTime DataOdczytuRodzajePobytu = DateTime.MinValue;
        public static DataSet RodzajePobytuPomieszczenia = null;
        public static DateTime DataOdczytuRodzajePobytuPomieszczenia = DateTime.MinValue;
        public static DataSet PowodyAnulacjiRezerwacji = null;
        public static DateTime DataOdczytuPowodyAnulacjiRezerwacji = DateTime.MinValue;
        public static DataSet Lokale = null;
        public static DateTime DataOdczytuLokale = DateTime.MinValue;
        public static DataSet DefinicjePowiazan = null;
        public static DateTime DataOdczytuDefinicjiPowiazan = DateTime.MinValue;
        public static DataSet TowaryWszystkie = null;
        public static DateTime DataOdczytuTowaryWszystkie = DateTime.MinValue;
        public static DataSet ObiektyGrafikaTypowe = null;
        public static DateTime DataOdczytuObiektyGrafikaTypowe = DateTime.MinValue;
        public static DataSet StolikiSkrocone = null;
        public static DateTime DataOdczytuStolikowSkrocone = DateTime.MinValue;
        public static DataSet Stoliki = null;
        public static DateTime DataOdczytuStolikow = DateTime.MinValue;
        public static DataSet SchematySali = null;
        public static DateTime DataOdczytuSchematowSali = DateTime.MinValue;
        public static DataSet Magazyny = null;
        public static DateTime DataOdczytuMagazynow = DateTime.MinValue;
        public static DataSet Trasy = null;
        public static DateTime DataOdczytuTras = DateTime.MinValue;
        public static DataSet PunktySprzedazy = null;
        public static DateTime DataOdczytuPunktowSprzedazy = DateTime.MinValue;
        public static DataSet TowaryMagazynowe = null;
        public static DateTime DataOdczytuTowarowMagazynowych = DateTime.MinValue;
        public static DataSet TowaryPrzypisaneDoStanowiska = null;
        public static DateTime DataOdczytuTowarowPrzypisanychDoStanowiska = DateTime.MinValue;
        public static DataSet TowarySprzedawane = null;
        public static DateTime DataOdczytuTowarowSprzedawanych = DateTime.MinValue;
        public static DataSet TowaryWLokalach = null;
        public static DateTime DataOdczytuTowarowWLokalach = DateTime.MinValue;
        public static DataSet KAT_Kategorie_ListaSkrocona = null;
        public static DateTime KAT_Kategorie_ListaSkrocona_DataOdczytu = DateTime.MinValue;
        public static DataSet KAT_KategorieWszystkie_fnKAT_Lista = null;
        public static DateTime KAT_KategorieWszystkie_fnKAT_Lista_DataOdczytu = DateTime.MinValue;
        public static DataSet OPZ_Lista = null;
        public static DateTime OPZ_Lista_DataOdczytu = DateTime.MinValue;
        public static DataSet GrupyZywionych = null;
        public static DateTime DataOdczytuGrupZywionych = DateTime.MinValue;
        public static DataSet GrupyKontrahentow = null;
        public static DateTime DataOdczytuGrupKontrahentow = DateTime.MinValue;
        public static DataSet TypyKontrahentow = null;
        public static DateTime DataOdczytuTypowKontrahentow = DateTime.MinValue;
        public static DataSet ListaKontrahentowSkrocona = null;
        public static DateTime DataOdczytuListaKontrahentowSkrocona = DateTime.MinValue;

        //Dla okna sprzedaży - z uwagi na dość skomplikowany odczyt danego atrybutu umożliwiliśmy grupy atrybutów
        public static DataSet SzczegoloweAtrybutyDoSprzedazy = null;
        public static DateTime DataOdczytuSzczegolowychAtrybutowDoSprzedazy = DateTime.MinValue;

        public static DataSet ListaPrzyciskowKategorii = null;
        public static DateTime DataOdczytuListyPrzyciskowKategorii = DateTime.MinValue;
        public static DateTime SXA_ListaArtykulowZKategoriiGarmazerki_DataOdczytu = DateTime.MinValue;
        public static DataSet ListaRaportowDevEx = null;
        public static DateTime DataOdczytuListyRaportowDevEx = DateTime.MinValue;
        public static DataSet RozmiaryPizzy = null;
        public static DateTime DataOdczytuRozmiarowPizzy = DateTime.MinValue;

        //Obrazki oraz JEM
        public static  SortedList<int, DataSet> listObrazkiPobrane = new SortedList<int, DataSet>();
        /// <summary>
        /// Not a SortedList&lt;int, DataSet&gt;, so Wyczysc does not empty it.
        /// </summary>
        public static SortedList<string, decimal[]> ZawartosciJEM = new SortedList<string, decimal[]>();
        public static SortedList<int, List<string>> LIstaTowarowZZawartosciami = new SortedList<int,List<string>>();
        //Parametry
        public static int GrupaStanowiskSprzedazy = -1;
        public static int GrupaStanowiskSprzedazySchematy = -1;

        //Tabele odczytywane po 24.07.2009
        public static DataSet ARR_ArtykulyRodzaje_Lista = null;
        public static DateTime ARR_ArtykulyRodzaje_Lista_DataOdczytu = DateTime.MinValue;

        //Tabele odczytywane po 13.07.2009
        public static DataSet KRM_KierunkiRozchodowMagazynowych_Lista = null;
        public static DateTime KRM_KierunkiRozchodowMagazynowych_Lista_DataOdczytu = DateTime.MinValue;
        public static DataSet ATC_ArtykulyTypCeny_Lista = null;
        public static DateTime ATC_ArtykulyTypCeny_Lista_DataOdczytu = DateTime.MinValue;
        public static DataSet ARC_ArtykulyCechy_Lista = null;
        public static DateTime ARC_ArtykulyCechy_Lista_DataOdczytu = DateTime.MinValue;
        public static DataSet AKT_ArtykulyKodyKreskoweTypy_Lista = null;
        public static DateTime AKT_ArtykulyKodyKreskoweTypy_Lista_DataOdczytu = DateTime.MinValue;
        public static DataSet ART_Artykuly_Lista = null;
        public static DateTime ART_Artykuly_Lista_DataOdczytu = DateTime.MinValue;

        //Tabele odczytywane po 15.07.2009
        public static DataSet ULI_Ulice_Lista = null;
        public static DateTime ULI_Ulice_Lista_DataOdczytu = DateTime.MinValue;
        public static DataSet ULI_Ulice_ListaSzczegolowa = null;
        public static DateTime ULI_Ulice_ListaSzczegolowa_DataOdczytu = DateTime.MinValue;
        public static DataSet OBS_Obszary_Lista = null;
        public static DateTime OBS_Obszary_Lista_DataOdczytu = DateTime.MinValue;
        public static DataSet MIA_Miasta_Lista = null;
        public static DateTime MIA_Miasta_Lista_DataOdczytu = DateTime.MinValue;
        public static DataSet OPR_Dostarczyciele_Lista = null;
        public static DateTime OPR_Dostarczyciele_Lista_DataOdczytu = DateTime.MinValue;
        public static DataSet ZDI_Diety = null;
        public static DateTime ZDI_Diety_DataOdczytu = DateTime.MinValue;
        public static DataSet ARZ_ArtykulyKodyZewnetrzne = null;
        public static DateTime ARZ_ArtykulyKodyZewnetrzne_DataOdczytu = DateTime.MinValue;
        public static DataSet POS_Posilki = null;
        public static DateTime POS_Posilki_DataOdczytu = DateTime.MinValue;

        //12.05.2010
        public static DataSet KOG_Kontrahenci_Dla_Operatora = null;
        public static DateTime KOG_Kontrahenci_Dla_Operatora_DataOdczytu = DateTime.MinValue;

        //15.05.2010 - listy dla Wydajności
        public static DataSet KON_Kontrahenci_Skrocona_ListaZZablokowanymi = null;
        public static DateTime KON_Kontrahenci_Skrocona_ListaZZablokowanymi_DataOdczytu = DateTime.MinValue;
        public static DataSet KON_Kontrahenci_ListaDostawcow = null;
        public static DateTime KON_Kontrahenci_ListaDostawcow_DataOdczytu = DateTime.MinValue;
        public static DataSet KON_Kontrahenci_Dla_Operatora = null;
        public static DateTime KON_Kontrahenci_Dla_Operatora_DataOdczytu = DateTime.MinValue;

        //dla kratki prezentacji
        public static DataSet fnPRZ_PrzyciskiLista = null;
        public static DateTime fnPRZ_PrzyciskiLista_DataOdczytu = DateTime.MinValue;
        public static DataSet fnEKR_EkranyLista = null;
        public static DateTime fnEKR_EkranyLista_DataOdczytu = DateTime.MinValue;

        //Dla Modyfikatorow - dla Program09.05.2013
        public static DataSet ZGM_ZestawyGrupyModyfikacji = null;
        public static DateTime ZGM_ZestawyGrupyModyfikacji_DataOdczytu = DateTime.MinValue;
        public static DataSet ZGN_ZestawyGrupyModyfikacjiNominaly = null;
        public static DateTime ZGN_ZestawyGrupyModyfikacjiNominaly_DataOdczytu = DateTime.MinValue;

        //Artykuły przypisanew do stanowisk sprzedaży
        public static DataSet ART_ArtykulySprzedawanePrzypisaneDoStanowiska = null;
        public static DateTime ART_ArtykulySprzedawanePrzypisaneDoStanowiska_DataOdczytu = DateTime.MinValue;

        //Grupa tabel dostępnych od Program v.24.48.299.856 z tabelami o nazwach przyjaznych
        public static DataSet TNP_TabeleNazwyPrzyjazne = null;
        public static DateTime TNP_TabeleNazwyPrzyjazne_DataOdczytu = DateTime.MinValue;

        #region Od 06.02.2020 tabele do funkcji multipack
        public static DataSet dsWOP_WagiOpakowania = null;
        public static DateTime dtWOP_WagiOpakowania = DateTime.MinValue;
        #endregion
        #endregion
        #region Operacje na danych pobranych
        /// <summary>
        /// Pobiera rekord z bufora i zwraca pojedynczy DataRow
        /// </summary>
        /// <param name="KATID">ID kategorii</param>
        /// <returns>Dane kategorii w rekordzie</returns>
        public static DataRow PobierzKategoriePoId(int KATID)
        {
            // The SqlKomendy call comes first, so the lookup reads whatever it leaves in
            // KAT_KategorieWszystkie_fnKAT_Lista.
            SqlKomendy.KAT_Kategorie_Lista_Wszystkie(new SqlPolaczenie());
            return PobierzRekord(KATID, "KAT_ID", KAT_KategorieWszystkie_fnKAT_Lista);
        }
        /// <summary>
        /// Pobiera rekord z bufora i zwraca pojedynczy DataRow
        /// </summary>
        /// <param name="towaruId">ID towaru</param>
        /// <returns>Dane towaru w rekordzie</returns>
        public static DataRow PobierzArtykulPoId(int towaruId)
        {
            return PobierzArtykulPoId(towaruId, new SqlPolaczenie());
        }
        /// <summary>
        /// Pobiera rekord z bufora i zwraca pojedynczy DataRow
        /// </summary>
        /// <param name="towaruId">ID towaru</param>
        /// <returns>Dane towaru w rekordzie</returns>
        public static DataRow PobierzArtykulPoId(int towaruId, SqlPolaczenie P)
        {
            // The caller's connection is used for the read that precedes the lookup in
            // TowaryWszystkie.
            SqlKomendy.ArtykulyListaWszystkich(P);
            // Matches on VART_ARTID, the article ID. PobierzArtykulPoNumerze searches the same set
            // by VART_NR instead.
            return PobierzRekord(towaruId, "VART_ARTID", TowaryWszystkie);
        }

        /// <summary>
        /// Pobiera artykuł z Buforu wg numeru artykułu
        /// Zwraca null gdy nie znajdzie artykułu lub wystapi jakis blad
        /// </summary>
        /// <param name="ARTNR">Numer artykułu do pobrania</param>
        /// <returns>Artykuł o numerze ARTNR z Bufora, lub null gdy nie znajdzie takiego artykułu lub wystapi jakis blad</returns>
        public static DataRow PobierzArtykulPoNumerze(int ARTNR)
        {
            SqlKomendy.ArtykulyListaWszystkich(new SqlPolaczenie());
            return PobierzRekord(ARTNR, "VART_NR", TowaryWszystkie);
        }

        /// <summary>
        /// Returns MAG_ID of the first row in table order, or 0 when the buffer is missing or has
        /// no rows. It never triggers a read.
        /// </summary>
        public static int PobierzIDPierwszegoMagazynu()
        {
            if (Magazyny == null || Magazyny.Tables.Count == 0 || Magazyny.Tables[0].Rows.Count == 0)
                return 0;

            // Int2Int converts the cell, which may be DBNull, to an int.
            DataRow drToReturn = Magazyny.Tables[0].Rows[0];
            return WalkaZNullami.Int2Int(drToReturn["MAG_ID"]);
        }

        /// <summary>
        /// Zwraca ID pierwszego posiłku z bufora
        /// </summary>
        /// <returns></returns>
        public static byte PobierzIDPierwszegoPosilku()
        {
            // Reload is tried when the set is null or holds no rows, so a set emptied by Wyczysc
            // is refetched here.
            if (POS_Posilki == null || POS_Posilki.Tables.Count == 0 || POS_Posilki.Tables[0].Rows.Count == 0)
            {
                SqlKomendy.PobierzPosilki(new SqlPolaczenie());
                if (POS_Posilki == null)
                    return 0;
            }
            if (POS_Posilki.Tables.Count == 0)
                return 0;
            byte idToReturn = 0;
            byte nrPrzypisany = byte.MaxValue;
            // Picks the meal with the lowest POS_Nr, and ties keep the earlier row. Rows with
            // POS_Nr 3 and 1 give the ID of the row numbered 1. A row numbered 255 can never win
            // because the test is strict. If there are no rows, the result stays 0. DBNull or
            // values above 255 make Convert.ToByte throw.
            foreach (DataRow dr in POS_Posilki.Tables[0].Rows)
            {
                if (Convert.ToByte(dr["POS_Nr"]) < nrPrzypisany)
                {
                    idToReturn = Convert.ToByte(dr["POS_ID"]);
                    nrPrzypisany = Convert.ToByte(dr["POS_Nr"]);
                }
            }
            return idToReturn;
        }

        public static int PobierzIDPierwszegoMagazynuNalezacegoDoLokalu()
        {
            if (Magazyny == null || Magazyny.Tables.Count == 0 || Magazyny.Tables[0].Rows.Count == 0)
                return 0;

            // Filters to warehouses that belong to a venue and sorts them by MAG_ID. The result is
            // the lowest such ID, not the first row in table order.
            DataRow[] aResults = Magazyny.Tables[0].Select("MAG_CzyNalezyDoLokalu = true", "MAG_ID");

            if (aResults.Length == 0)
                return 0;

            return WalkaZNullami.Int2Int(aResults[0]["MAG_ID"]);
        }

        /// <summary>
        /// Pobiera rekord z bufora i zwraca pojedynczy DataRow
        /// </summary>
        /// <param name="dietyId">ID diety</param>
        /// <returns>Dane diety w rekordzie</returns>
        public static DataRow PobierzDietePoId(short dietyId)
        {
            // The read runs first, and the lookup then searches ZDI_Diety by ZDI_ID. Gives null
            // when nothing matches.
            SqlKomendy.PobierzDiety(new SqlPolaczenie());
            return PobierzRekord(dietyId, "ZDI_ID", ZDI_Diety);
        }
        /// <summary>
        /// Pobiera rekord z bufora i zwraca pojedynczy DataRow
        /// </summary>
        /// <param name="posilkuId">ID posiłku</param>
        /// <returns>Dane posiłku w rekordzie</returns>
        public static DataRow PobierzPosilekPoId(byte posilkuId)
        {
            SqlKomendy.PobierzPosilki(new SqlPolaczenie());
            return PobierzRekord(posilkuId, "POS_ID", POS_Posilki);
        }

        /// <summary>
        /// Zwraca ID kasy, u której zaczyna się posortowana lista kas
        /// </summary>
        /// <returns></returns>
        public static int PobierzIdPierwszejKasy()
        {
            if (PunktySprzedazy == null || PunktySprzedazy.Tables.Count == 0 || PunktySprzedazy.Tables[0].Rows.Count == 0)
                return 0;

            DataRow drToReturn = PunktySprzedazy.Tables[0].Rows[0];
            return WalkaZNullami.Int2Int(drToReturn["SSP_ID"]);
        }

        /// <summary>
        /// Zwraca ID lokalu, u którego zaczyna się posortowana lista lokali
        /// </summary>
        /// <returns></returns>
        public static int PobierzIdPierwszegoLokalu()
        {
            if (Lokale == null || Lokale.Tables.Count == 0 || Lokale.Tables[0].Rows.Count == 0)
                return 0;

            DataRow drToReturn = Lokale.Tables[0].Rows[0];
            return WalkaZNullami.Int2Int(drToReturn["LOK_ID"]);
        }

        /// <summary>
        /// Zwraca wiersz z rekordem grupy żywieniowej
        /// </summary>
        /// <param name="zgzId">ID grupy żywieniowej</param>
        /// <returns>Wiersz z rekordem grupy żywieniowej</returns>
        public static DataRow PobierzGrupeZywieniowaPoId(int zgzId)
        {
            // The read runs first, and the lookup then searches GrupyZywionych by ZGZ_ID.
            SqlKomendy.ListaGrupZywionych(new SqlPolaczenie());
            return PobierzRekord(zgzId, "ZGZ_ID", GrupyZywionych);
        }

        /// <summary>
        /// Zwraca konkretny wiersz DataRow z danego DataSeta znajdującego się w buforze programu
        /// </summary>`<param name="rekorduId">ID rekordu do znalezienia</param>
        /// <param name="nazwaKolumnyKlucza">Nazwa kolumny/pola do użycia jako klucz</param>
        /// <param name="dsBufor">Bufor, w którym znajdują się dane do analizy</param>
        /// <returns></returns>
        static DataRow PobierzRekord(int rekorduId, string nazwaKolumnyKlucza, DataSet dsBufor)
        {
            if (dsBufor == null || dsBufor.Tables.Count == 0)
                return null;

            DataTable dt = dsBufor.Tables[0];
            // Builds a DataTable.Select filter such as "KAT_ID = 42". Only the first match is
            // returned, so duplicate keys yield whichever row comes first. A null or table-less
            // set, or no match, gives null.
            DataRow[] drDaneRekordu = dt.Select(string.Format("{0} = {1}", nazwaKolumnyKlucza, rekorduId));
            if (drDaneRekordu == null || drDaneRekordu.Length == 0)
                return null;

            return drDaneRekordu[0];
        }

        /// <summary>
        /// Czyści wszelkie dane w DataSetach i DevXDataSources, ustawia znaczniki czasowe na DateTime.Minvalue
        /// </summary>
        public static void Wyczysc()
        {
            // Walks every public field by reflection. DataSets are cleared but kept, so their
            // tables remain with zero rows. DateTime fields go back to MinValue, the "never read"
            // mark. SortedList<int, DataSet> fields are emptied. Every int field becomes -1.
            // Fields of any other type, including the string-keyed lists and string arrays, keep
            // their values.
            foreach (System.Reflection.FieldInfo field in typeof(Bufor).GetFields())
            {
                if (field.FieldType == typeof(System.Data.DataSet))
                {
                    // Passing null as the target is what reading a static field requires.
                    DataSet ds = field.GetValue(null) as DataSet;  //Wszystkie DataSety w tym buforze są statyczne, więc nawet jeśli jakiś field nie jest statyczny, GetValue dla niego zwróci null
                    if (ds != null)
                    {
                        ds.Clear();
                    }
                }

                if (field.FieldType == typeof(DateTime))
                    field.SetValue(null, DateTime.MinValue);

                if (field.FieldType == typeof(SortedList<int, DataSet>))
                {
                    SortedList<int, DataSet> sl = field.GetValue(null) as SortedList<int, DataSet>;
                    if (sl != null)
                        sl.Clear();
                }

                // This catches every public int field, so any int added to this class is also
                // reset to -1.
                if (field.FieldType == typeof(int))
                    field.SetValue(null, -1);
            }
        }
        #endregion
    }
}
