/*
 * Tests SqlExec, SqlPolaczenie, error handling and SqlBlokady against one example database. That
 * database is made once for the "SQLDostep" collection by the BazaSQLDostep fixture, and parallel
 * runs are disabled. Commands either throw SQLDostepException with a description or, off the main
 * thread, return null and store the error in SQLErrorLista. One test forces a deadlock between two
 * connections to check that a failed write is retried.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using Narzedzia;
using SQLDostep;
using Xunit;

namespace Tests.SQLDostep
{
    /// <summary>
    /// The example's database in the SQL Server stand-in, made once. KonfiguracjaPolaczenia is
    /// global, so these tests run alone.
    /// </summary>
    public class BazaSQLDostep
    {
        public BazaSQLDostep()
        {
            // A new Guid folder on each run keeps leftover data files from reaching a fresh
            // database named SQLDostepTesty.
            SQLDostepPrzyklad.Przyklad.UtworzBaze(Path.Combine(Path.GetTempPath(), "SQLDostepTesty_" + Guid.NewGuid().ToString("N")), "SQLDostepTesty");
        }
    }

    [CollectionDefinition("SQLDostep", DisableParallelization = true)]
    public class KolekcjaSQLDostep : ICollectionFixture<BazaSQLDostep> { }

    [Collection("SQLDostep")]
    public class SQLDostepTests
    {
        private static SqlCommand TowarDodaj(string p_strNazwa, decimal p_dCena)
        {
            SqlCommand komenda = new SqlCommand("spTowarDodaj");
            komenda.Parameters.Add("@p_Nazwa", SqlDbType.NVarChar, 50).Value = p_strNazwa;
            komenda.Parameters.Add("@p_Cena", SqlDbType.Decimal).Value = p_dCena;
            komenda.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
            return komenda;
        }

        [Fact]
        public void PobierzDataSet_CzytaZapytanieDoTabeliT()
        {
            SqlPolaczenie P = new SqlPolaczenie();
            // Wykonaj returns the number of affected rows, here 1.
            Assert.Equal(1, SqlExec.Wykonaj(P, "INSERT INTO Towary (TOW_Nazwa, TOW_Cena) VALUES (N'Chleb', 4.20)", false));
            DataSet ds = SqlExec.PobierzDataSet(P, "SELECT TOW_Cena FROM Towary WHERE TOW_Nazwa = N'Chleb'", false, false);
            // PobierzDataSet names its first table "T".
            Assert.Equal("T", ds.Tables[0].TableName);
            Assert.Equal(4.20m, ds.Tables[0].Rows[0]["TOW_Cena"]);
        }

        [Fact]
        public void SqlPolaczenie_PoZamknieciuLaczySieZNowoUstawionaBaza()
        {
            SqlPolaczenie P = new SqlPolaczenie();
            string strBaza = P.mBazaDanych;
            // The connection opens on master, is closed, and then reopens with the original
            // database. The check of Connection.Database shows that Open reads mBazaDanych again
            // on each call.
            P.mBazaDanych = "master";
            Assert.True(P.Open());
            P.Close();
            P.mBazaDanych = strBaza;
            Assert.True(P.Open());
            Assert.Equal(strBaza, P.Connection.Database);
            P.Close();
        }

        [Fact]
        public void WykonajProcedure_PrzekazujeParametryIZwracaRETURN_VALUE()
        {
            SqlPolaczenie P = new SqlPolaczenie();
            int iID = SqlExec.WykonajProcedure(P, TowarDodaj("Mleko", 3.10m), null, false);
            // The ID and the name must both match, so the price is read back from the row the
            // procedure inserted.
            Assert.Equal(3.10m, SqlExec.WykonajFunkcjeSkalarna(P, "SELECT TOW_Cena FROM Towary WHERE TOW_ID = " + iID + " AND TOW_Nazwa = N'Mleko'", false));
        }

        [Fact]
        public void ObsluzWyjatek_OpisujeNaruszenieOgraniczeniaCHECK()
        {
            string strSql = "INSERT INTO Towary (TOW_Nazwa, TOW_Cena) VALUES (N'Woda', -1)";
            SQLDostepException ex = Assert.Throws<SQLDostepException>(() => SqlExec.Wykonaj(new SqlPolaczenie(), strSql, false));
            // The description names the violated CHECK constraint, the column and the table, and
            // the exception keeps the failing SQL text.
            Assert.Equal("Naruszono ograniczenie: Towary Cena dodatnia dla pola: TOW_Cena w tabeli: Towary", ex.Opis);
            Assert.Equal(strSql, ex.Zapytanie);
        }

        [Fact]
        public void ObsluzWyjatek_PozaWatkiemGlownymOdkladaBladDoSQLErrorLista()
        {
            // This first call empties the list, so Assert.Single sees only the error raised below.
            SQLErrorLista.Get().Pobierz();
            DataSet ds = new DataSet();
            // The table Brak does not exist. On this worker thread the error goes to SQLErrorLista
            // and the result is null, not an exception.
            Thread watek = new Thread(() => ds = SqlExec.PobierzDataSet(new SqlPolaczenie(), "SELECT * FROM Brak"));
            watek.Start();
            watek.Join();
            Assert.Null(ds);
            Assert.Contains("Brak", Assert.Single(SQLErrorLista.Get().Pobierz()).Opis);
        }

        [Fact]
        public void Wykonaj_PonawiaKomendePoZakleszczeniu()
        {
            // The row count is taken first, because each successful UPDATE of the whole table
            // reports exactly this many rows.
            long lIle = SqlKomendy.WartoscZwracana(new SqlPolaczenie(), "SELECT COUNT(*) FROM Towary");
            SqlPolaczenie B = new SqlPolaczenie();
            Assert.True(B.Open(false));
            SqlExec.Wykonaj(B, "BEGIN TRANSACTION SELECT COUNT(*) FROM Towary", false);
            // A takes the write lock and waits at COMMIT for B's read lock; B's write is then the
            // deadlock victim (1205), its transaction is rolled back and SqlExec runs it again.
            int iA = 0;
            Thread A = new Thread(() => { try { iA = SqlExec.Wykonaj(new SqlPolaczenie(), "BEGIN TRANSACTION UPDATE Towary SET TOW_Cena = TOW_Cena + 1 COMMIT", false); } catch (SQLDostepException) { } });
            A.Start();
            // The pause lets A reach its UPDATE and block before B writes.
            Thread.Sleep(300);
            Assert.Equal(lIle, SqlExec.Wykonaj(B, "UPDATE Towary SET TOW_Cena = TOW_Cena + 1", false));
            A.Join();
            B.Close();
            // A's exception is swallowed, leaving iA at 0, so a failed A shows up here.
            Assert.Equal(lIle, iA);
        }

        [Fact]
        public void SqlBlokady_ZalozonaBlokadaOdmawiaDoZdjecia()
        {
            // Get returns the shared SqlBlokady object.
            SqlBlokady blokady = SqlBlokady.Get();
            Assert.True(blokady.Zaloz(EnumTypBlokadySQL.Artykul, 7));
            // A second lock on the same type and ID is refused while the first is held.
            Assert.False(blokady.Zaloz(EnumTypBlokadySQL.Artykul, 7));
            // The lock key joins the ID and the type name, as in "7_Artykul", and records the host
            // that took it.
            Assert.Equal(System.Net.Dns.GetHostName(), blokady.HostNameZalozeniaBlokady(new SqlPolaczenie(), "7_Artykul"));
            Assert.True(blokady.Zdejmij(EnumTypBlokadySQL.Artykul, 7));
            Assert.True(blokady.Zaloz(EnumTypBlokadySQL.Artykul, 7));
            // Releasing the lock again leaves nothing locked for later runs.
            Assert.True(blokady.Zdejmij(EnumTypBlokadySQL.Artykul, 7));
        }
    }
}
