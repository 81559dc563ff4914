/*
 * Drives the local SQL server through SqlClient and the project's PolaczenieSQL. Each test
 * instance starts its own server on a fresh temp folder and stops it in Dispose. The test creates
 * a database and two related tables, then checks the structure that PolaczenieSQL reads back:
 * tables, columns, types, keys, identity and the foreign key seen from both ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using BelleLor;
using Narzedzia;
using Xunit;

namespace Tests.SqlServer
{
    /// <summary>Inside namespace Tests, "SqlServer.Serwer" names this class: the stand-in's start and stop.</summary>
    public static class Serwer
    {
        /// <summary>
        /// The two Start overloads and Stop only forward to the global class with the same
        /// arguments.
        /// </summary>
        public static int Start(string folderDanych) { return global::SqlServer.Serwer.Start(folderDanych); }
        public static int Start(string folderDanych, string hasloSa) { return global::SqlServer.Serwer.Start(folderDanych, hasloSa); }
        public static void Stop(int port) { global::SqlServer.Serwer.Stop(port); }
    }

    /// <summary>The SQL Server stand-in (stubs/SqlServer) driven by the project's own classes and SqlClient.</summary>
    public class SerwerTests : IDisposable
    {
        /// <summary>
        /// A fresh Guid folder per instance keeps the tests' data files apart. The port that Start
        /// returns is kept for Polacz and Dispose.
        /// </summary>
        readonly int m_port = global::SqlServer.Serwer.Start(Path.Combine(Path.GetTempPath(), "sqlserver-testy-" + Guid.NewGuid().ToString("N")));

        public void Dispose() { global::SqlServer.Serwer.Stop(m_port); }

        SqlConnection Polacz(string baza)
        {
            // The connection is opened before it is returned, so callers can run commands at once
            // and dispose it afterwards.
            var c = new SqlConnection("Data Source=127.0.0.1," + m_port + ";Initial Catalog=" + baza + ";User ID=sa;Password=x");
            c.Open();
            return c;
        }

        void UtworzBaze(string baza)
        {
            // The database name is joined into the SQL text. A database is created from a
            // connection to master, because it does not exist yet.
            using (var c = Polacz("master")) new SqlCommand("CREATE DATABASE " + baza, c).ExecuteNonQuery();
        }

        [Fact]
        public void PolaczenieSQL_OdczytujeStruktureBazy()
        {
            UtworzBaze("Centrala");
            using (var c = Polacz("Centrala"))
            {
                // This table uses bracketed names, a named clustered key and ON [PRIMARY], while
                // the next one uses plain names and an unnamed composite key, so both syntaxes
                // must be read.
                new SqlCommand(@"CREATE TABLE [dbo].[KLI_Klienci] ([KLI_ID] [int] IDENTITY(1,1) NOT NULL, [KLI_Nazwa] [nvarchar](50) NOT NULL,
                    [KLI_Rabat] [decimal](5, 2) NULL, CONSTRAINT [PK_KLI_Klienci] PRIMARY KEY CLUSTERED ([KLI_ID] ASC)) ON [PRIMARY]", c).ExecuteNonQuery();
                new SqlCommand(@"CREATE TABLE ZAM_Zamowienia (ZAM_KLIID int NOT NULL, ZAM_Nr smallint NOT NULL, ZAM_Data datetime DEFAULT GETDATE(),
                    ZAM_Uwagi ntext, ZAM_Wersja timestamp, ZAM_CzyWyslane bit NOT NULL DEFAULT 0, PRIMARY KEY (ZAM_KLIID, ZAM_Nr),
                    CONSTRAINT FK_ZAM_KLI FOREIGN KEY (ZAM_KLIID) REFERENCES dbo.KLI_Klienci (KLI_ID))", c).ExecuteNonQuery();
                var s = new PolaczenieSQL(new global::TorroVex.KonfiguracjaSerwera { Serwer = "127.0.0.1," + m_port, Uzytkownik = "sa", Haslo = "x", BazaDanych = "Centrala" }).OdczytajStruktureBazy();

                // The dictionary holds exactly these two tables, in this order.
                Assert.Equal(new[] { "KLI_Klienci", "ZAM_Zamowienia" }, new List<string>(s.Keys).ToArray());
                var kli = s["KLI_Klienci"];
                Assert.Equal("KLI_ID", kli.PK);
                Assert.True(kli.CzyMaKolumneIdentity);
                // ListaKolumn joins the column names with ", " in declaration order.
                Assert.Equal("KLI_ID, KLI_Nazwa, KLI_Rabat", kli.ListaKolumn());
                // For nvarchar(50), the length 50 is reported in Precyzja.
                Assert.Equal(new object[] { "nvarchar", 50, false }, new object[] { kli.Kolumny["KLI_Nazwa"].Typ, kli.Kolumny["KLI_Nazwa"].Precyzja, kli.Kolumny["KLI_Nazwa"].CzyNullowalna });
                // decimal(5, 2) yields precision 5 and scale 2, and a column without NOT NULL is
                // nullable.
                Assert.Equal(new object[] { "decimal", 5, 2, true }, new object[] { kli.Kolumny["KLI_Rabat"].Typ, kli.Kolumny["KLI_Rabat"].Precyzja, kli.Kolumny["KLI_Rabat"].Skala, kli.Kolumny["KLI_Rabat"].CzyNullowalna });

                var zam = s["ZAM_Zamowienia"];
                // PosortowaneKolumny yields the columns in declaration order, with types such as
                // timestamp and ntext kept by name.
                Assert.Equal(new[] { "int", "smallint", "datetime", "ntext", "timestamp", "bit" },
                    new List<KolumnaTabeli>(zam.PosortowaneKolumny.Values).ConvertAll(k => k.Typ).ToArray());
                // Both columns of the composite primary key are marked as key columns.
                Assert.True(zam.Kolumny["ZAM_KLIID"].CzyKluczGlownyTabeli && zam.Kolumny["ZAM_Nr"].CzyKluczGlownyTabeli);
                // A DEFAULT does not make a column part of the key, and this table has no identity
                // column.
                Assert.False(zam.Kolumny["ZAM_Data"].CzyKluczGlownyTabeli || zam.CzyMaKolumneIdentity);
                var fk = zam.KluczeObce["FK_ZAM_KLI"];
                // The same key object is stored under the referencing table and under the
                // referenced table.
                Assert.Same(fk, kli.ReferencyjneKluczeObce["FK_ZAM_KLI"]);
                Assert.Equal(new object[] { "ZAM_Zamowienia", "KLI_Klienci", "ZAM_KLIID", "KLI_ID" },
                    new object[] { fk.Tabela, fk.TabelaReferencyjna, fk.KolumnyTabeli[0], fk.KolumnyTabeliReferencyjnej[0] });
            }
        }
    }
}
