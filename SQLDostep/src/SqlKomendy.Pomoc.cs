using System;
using System.Data;
using System.Data.SqlClient;

namespace SQLDostep
{
    public static partial class SqlKomendy
    {
        /// <summary>
        /// Operator, dla którego Bufor.KOG_Kontrahenci_Dla_Operatora był czytany; -1 przed pierwszym odczytem.
        /// </summary>
        private static int m_iOPR_ID4ListaGrupKontrahentowDlaOperatora = -1;

        /// <summary>
        /// Pierwsza wartość pierwszego wiersza wyniku jako liczba; -1 gdy wyniku nie ma (błąd lub brak wierszy).
        /// </summary>
        public static long WartoscZwracana(DataSet p_dsWynik)
        {
            if (p_dsWynik == null || p_dsWynik.Tables.Count == 0 || p_dsWynik.Tables[0].Rows.Count == 0 || p_dsWynik.Tables[0].Columns.Count == 0)
                return -1;
            return Narzedzia.WalkaZNullami.Long2Long(p_dsWynik.Tables[0].Rows[0][0]);
        }

        public static long WartoscZwracana(Narzedzia.SqlPolaczenie p_sqlPolaczenie, string p_strKomenda)
        {
            return WartoscZwracana(SqlExec.PobierzDataSet(p_sqlPolaczenie, p_strKomenda, false));
        }

        /// <summary>
        /// Lista trzymana w Buforze na czas pracy programu: czytana, gdy jej nie ma, gdy nie ma tabel
        /// albo gdy data odczytu jest DateTime.MinValue (Bufor.Wyczysc, wymuszenie). Tabela wyniku
        /// dostaje nazwę p_strTabela. Nieudany odczyt zostawia w buforze to, co w nim było.
        /// </summary>
        public static DataSet PobierzDoBufora(Narzedzia.SqlPolaczenie p_sqlPolaczenie, ref DataSet p_dsBufor, string p_strTabela,
            ref DateTime p_dtDataOdczytu, string p_strKomenda)
        {
            return PobierzDoBufora(p_sqlPolaczenie, ref p_dsBufor, p_strTabela, ref p_dtDataOdczytu, p_strKomenda, true);
        }

        internal static DataSet PobierzDoBufora(Narzedzia.SqlPolaczenie p_sqlPolaczenie, ref DataSet p_dsBufor, string p_strTabela,
            ref DateTime p_dtDataOdczytu, string p_strKomenda, bool p_bCzyObsluzycWyjatek)
        {
            if (p_dsBufor != null && p_dsBufor.Tables.Count > 0 && p_dtDataOdczytu != DateTime.MinValue)
                return p_dsBufor;
            DataSet ds = SqlExec.PobierzDataSet(p_sqlPolaczenie, p_strKomenda, false, p_bCzyObsluzycWyjatek);
            if (ds != null && ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = p_strTabela;
                p_dsBufor = ds;
                p_dtDataOdczytu = DateTime.Now;
            }
            return p_dsBufor;
        }

        /// <summary>
        /// Nazwa komputera, który trzyma blokadę (tabela blokad BLO_Blokady, którą zapisuje
        /// spBlokadaZaloz); pusty napis, gdy blokady nie ma.
        /// </summary>
        public static string BlokadaNazwaHosta(Narzedzia.SqlPolaczenie p_sqlPolaczenie, string p_strNazwaBlokady)
        {
            bool bCzyZamknac = p_sqlPolaczenie.Connection.State != ConnectionState.Open;
            if (bCzyZamknac && !p_sqlPolaczenie.Open(false))
                return string.Empty;
            try
            {
                SqlCommand komenda = new SqlCommand("select BLO_NazwaHosta from BLO_Blokady where BLO_Zasob = @p_strZasob", p_sqlPolaczenie.Connection);
                komenda.Parameters.Add("@p_strZasob", SqlDbType.VarChar, 50).Value = p_strNazwaBlokady;
                return Narzedzia.WalkaZNullami.String2String(komenda.ExecuteScalar());
            }
            finally
            {
                if (bCzyZamknac)
                    p_sqlPolaczenie.Close();
            }
        }
    }

    /// <summary>
    /// Bufor list czytanych jednym zapytaniem: każde zapytanie ma swój zbiór i datę odczytu,
    /// czytane jak w SqlKomendy.PobierzDoBufora. Odczyt w tle (p_bWTle) nie pokazuje okna błędu.
    /// </summary>
    public static class BuforNew
    {
        private static readonly System.Collections.Generic.Dictionary<string, DataSet> m_dictDane = new System.Collections.Generic.Dictionary<string, DataSet>();
        private static readonly System.Collections.Generic.Dictionary<string, DateTime> m_dictDataOdczytu = new System.Collections.Generic.Dictionary<string, DateTime>();

        public static DataSet PobierzDoBuforaTimestamp(Narzedzia.SqlPolaczenie p_sqlPolaczenie, string[] p_aTabele, string p_strKomenda, bool p_bWTle)
        {
            DataSet ds;
            DateTime dt;
            lock (m_dictDane)
            {
                m_dictDane.TryGetValue(p_strKomenda, out ds);
                m_dictDataOdczytu.TryGetValue(p_strKomenda, out dt);
            }
            try
            {
                ds = SqlKomendy.PobierzDoBufora(p_sqlPolaczenie, ref ds, p_aTabele.Length > 0 ? p_aTabele[0] : "T", ref dt, p_strKomenda, !p_bWTle);
            }
            catch (SQLDostepException) { }
            lock (m_dictDane)
            {
                m_dictDane[p_strKomenda] = ds;
                m_dictDataOdczytu[p_strKomenda] = dt;
            }
            return ds;
        }
    }
}
