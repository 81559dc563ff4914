using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Narzedzia;
using SQLDostep;

namespace SQLDostepPrzyklad
{
    /// <summary>
    /// Runs the jobs of SQLDostep on a database it makes in the SQL Server stand-in, started in-process.
    /// </summary>
    public static class Przyklad
    {
        /// <summary>
        /// The example's table and procedure, one batch each.
        /// </summary>
        public static readonly string[] Schemat =
        {
            "CREATE TABLE Towary (TOW_ID int IDENTITY(1,1) PRIMARY KEY, TOW_Nazwa nvarchar(50) NOT NULL, TOW_Cena decimal(10,2) NOT NULL CONSTRAINT CK_Towary_Cena_dodatnia CHECK (TOW_Cena > 0))",
            "CREATE PROCEDURE spTowarDodaj @p_Nazwa nvarchar(50), @p_Cena decimal(10,2) AS BEGIN INSERT INTO Towary (TOW_Nazwa, TOW_Cena) VALUES (@p_Nazwa, @p_Cena) RETURN SCOPE_IDENTITY() END"
        };

        /// <summary>
        /// Starts the stand-in on a free port with its data in p_strFolder, makes the database
        /// p_strBaza with the schema and SqlBlokady's (SQLDostep/sql/SqlBlokady.sql, copied beside
        /// this program; its batches end at GO lines) and points KonfiguracjaPolaczenia (new SqlPolaczenie) at it.
        /// </summary>
        public static void UtworzBaze(string p_strFolder, string p_strBaza)
        {
            KonfiguracjaPolaczenia.Serwer = "127.0.0.1," + SqlServer.Serwer.Start(p_strFolder);
            KonfiguracjaPolaczenia.Uzytkownik = "sa";
            KonfiguracjaPolaczenia.Haslo = "";
            KonfiguracjaPolaczenia.BazaDanych = "master";
            SqlExec.Wykonaj(new SqlPolaczenie(), "CREATE DATABASE " + p_strBaza, false);
            KonfiguracjaPolaczenia.BazaDanych = p_strBaza;
            SqlPolaczenie P = new SqlPolaczenie();
            string strBlokady = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Przyklad).Assembly.Location), "SqlBlokady.sql"));
            foreach (string strSql in Schemat.Concat(Regex.Split(strBlokady, @"^GO\s*$", RegexOptions.Multiline)).Where(s => s.Trim().Length > 0))
                SqlExec.Wykonaj(P, strSql, false);
        }

        public static int Main(string[] args)
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "SQLDostepPrzyklad_" + Guid.NewGuid().ToString("N"));
            // Semaphores and the SQL log of the run go to its own folder (Katalogi.DaneAplikacji).
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", strFolder);
            // Queries over 0.1 s count as slow here (SqlExec logs them as LongTimeQuery).
            File.WriteAllText(Path.Combine(Katalogi.DaneAplikacji, "SQLLongTime.sem"), "0.1");
            UtworzBaze(Path.Combine(strFolder, "dane"), "SQLDostepPrzyklad");
            SqlPolaczenie P = new SqlPolaczenie();

            Console.WriteLine("Wykonaj (INSERT): " + SqlExec.Wykonaj(P, "INSERT INTO Towary (TOW_Nazwa, TOW_Cena) VALUES (N'Kawa', 8.50), (N'Herbata', 6.00)", false) + " rows");

            SqlCommand komenda = new SqlCommand("spTowarDodaj");
            komenda.Parameters.Add("@p_Nazwa", SqlDbType.NVarChar, 50).Value = "Sok";
            komenda.Parameters.Add("@p_Cena", SqlDbType.Decimal).Value = 5.25m;
            komenda.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
            Console.WriteLine("WykonajProcedure spTowarDodaj: return value " + SqlExec.WykonajProcedure(P, komenda, null, false) + " (the new TOW_ID)");

            DataSet ds = SqlExec.PobierzDataSet(P, "SELECT TOW_ID, TOW_Nazwa, TOW_Cena FROM Towary ORDER BY TOW_ID", false, false);
            Console.WriteLine("PobierzDataSet, table " + ds.Tables[0].TableName + ":");
            foreach (DataRow dr in ds.Tables[0].Rows)
                Console.WriteLine("  " + dr["TOW_ID"] + " " + dr["TOW_Nazwa"] + " " + dr["TOW_Cena"]);

            Console.WriteLine("SqlKomendy.WartoscZwracana (count): " + SqlKomendy.WartoscZwracana(P, "SELECT COUNT(*) FROM Towary"));
            DataSet dsBufor = SqlExec.PobierzNiezmiennyDataSet(P, "SELECT TOW_Nazwa FROM Towary ORDER BY TOW_ID");
            Console.WriteLine("PobierzNiezmiennyDataSet: " + dsBufor.Tables[0].Rows.Count + " rows, kept in Bufor: " + Bufor.m_listDaneNiezmienne.Count + " set(s)");

            SqlBlokady blokady = SqlBlokady.Get();
            Console.WriteLine("SqlBlokady.Zaloz Kontrahent 15: " + blokady.Zaloz(EnumTypBlokadySQL.Kontrahent, 15));
            Console.WriteLine("SqlBlokady.Zaloz Kontrahent 15 again (held): " + blokady.Zaloz(EnumTypBlokadySQL.Kontrahent, 15));
            Console.WriteLine("Held by host: " + blokady.HostNameZalozeniaBlokady(P, "15_" + EnumTypBlokadySQL.Kontrahent));
            Console.WriteLine("SqlBlokady.Zdejmij Kontrahent 15: " + blokady.Zdejmij(EnumTypBlokadySQL.Kontrahent, 15));
            Console.WriteLine("SqlBlokady.Zaloz Kontrahent 15 after release: " + blokady.Zaloz(EnumTypBlokadySQL.Kontrahent, 15));

            // B reads in a transaction, A writes and waits at COMMIT for B: B's write is the deadlock
            // victim (1205) and SqlExec.Wykonaj runs it once more after A has committed.
            SqlPolaczenie B = new SqlPolaczenie();
            B.Open(false);
            SqlExec.Wykonaj(B, "BEGIN TRANSACTION SELECT COUNT(*) FROM Towary", false);
            System.Threading.Thread A = new System.Threading.Thread(() => SqlExec.Wykonaj(new SqlPolaczenie(), "BEGIN TRANSACTION UPDATE Towary SET TOW_Cena = TOW_Cena + 1 COMMIT", false));
            A.Start();
            System.Threading.Thread.Sleep(300);
            Console.WriteLine("Wykonaj after a deadlock (retried): " + SqlExec.Wykonaj(B, "UPDATE Towary SET TOW_Cena = TOW_Cena + 1", false) + " rows");
            A.Join();
            B.Close();
            Console.WriteLine("Prices after both updates: " + string.Join(", ", Array.ConvertAll(SqlExec.PobierzDataSet(P, "SELECT TOW_Cena FROM Towary ORDER BY TOW_ID", false, false).Tables[0].Select(), dr => dr[0].ToString())));

            try
            {
                SqlExec.Wykonaj(P, "INSERT INTO Towary (TOW_Nazwa, TOW_Cena) VALUES (N'Woda', -1)", false);
            }
            catch (SQLDostepException ex)
            {
                Console.WriteLine("SQL error through SqlExec.ObsluzWyjatek:");
                Console.WriteLine("  Komentarz: " + ex.Komentarz);
                Console.WriteLine("  Opis: " + ex.Opis.Trim());
                Console.WriteLine("  Zapytanie: " + ex.Zapytanie);
            }
            Console.WriteLine("SQL log (" + Path.Combine(Katalogi.DebugLog, "SQL") + "):");
            foreach (string strPlik in Directory.GetFiles(Path.Combine(Katalogi.DebugLog, "SQL")))
                Console.Write(File.ReadAllText(strPlik));
            return 0;
        }
    }
}
