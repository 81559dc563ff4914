using System;

namespace SQLDostep
{

    #region Zarzadzanie VAT

    /// <summary>
    /// Klasa przechowująca funkcje do realizacji komend SQL
    /// </summary>
    public static partial class SqlKomendy
    {

        #region ZabezpieczTekst

        /// <summary>
        /// Funkcja podwajająca apostrofy w tekście wklejanym do komendy SQL
        /// </summary>
        /// <param name="p_strTekst">Tekst</param>
        /// <returns></returns>
        private static string ZabezpieczTekst(string p_strTekst)
        {
            // A null input becomes an empty string, so the caller's surrounding quotes produce ''
            // instead of the method throwing. Each apostrophe is doubled, so ab'c becomes ab''c
            // and the text stays inside the single-quoted literal the caller builds around it.
            return (p_strTekst ?? string.Empty).Replace("'", "''");
        }

        #endregion

        #region VAT_ProceduraPrzeliczenia

        /// <summary>
        /// Funkcja procedryry przenumerowania stawek VAT
        /// </summary>
        /// <param name="p_sqlPolaczenie">Połączenie</param>
        /// <returns></returns>
        public static System.Data.DataSet VAT_ProceduraPrzeliczenia
            (Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            // Reads the rates in force today. The date from SqlKonw.Dat gets its quotes here, as
            // at every other SqlKonw.Dat call in this file.
            string strSql =
                "select * from [dbo].[fnVAT_ListaStawekNaDzien]('" + Narzedzia.SqlKonw.Dat(DateTime.Today) + "')";

            System.Data.DataSet dt = SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);

            // Each flag records that a rate with a given percentage exists under a VAT_Nr other
            // than its target slot: 23% belongs at 1, 8% at 2, 5% at 3, plain 0% at 4 and exempt
            // 0% at 5. Only flagged cases get a renumbering block in the generated procedure.
            bool blnTrzyscieSzesc = false;
            bool blnOsiem = false;
            bool blnPiecPiec = false;
            bool blnZeroZero = false;
            bool blnZeroSzesc = false;


            // Check data table.
            if (dt == null || dt.Tables.Count == 0 ||
                dt.Tables[0].Rows.Count == 0)
            {
                // With no rates for today there is nothing to compare, so null is returned before
                // any procedure is dropped or created.
                return null;
            }


            // DataTable.Select filters the rows already in memory. One match is enough to set the
            // flag; for example, a 23% rate stored as VAT_Nr 7 sets blnTrzyscieSzesc.
            System.Data.DataRow[] rows = dt.Tables[0].Select("VAT_Procent = 23 and VAT_Nr <> 1");
            if (rows.Length > 0)
            {
                blnTrzyscieSzesc = true;
            }

            rows = dt.Tables[0].Select("VAT_Procent = 8 and VAT_Nr <> 2");
            if (rows.Length > 0)
            {
                blnOsiem = true;
            }

            rows = dt.Tables[0].Select("VAT_Procent = 5 and VAT_Nr <> 3");
            if (rows.Length > 0)
            {
                blnPiecPiec = true;
            }

            // Plain 0% is told apart from the other zero-percent rates by its symbol and by both
            // the exempt and the not-subject flags being 0. The symbol literal here has a trailing
            // space, while the generated SQL below compares rtrim(VAT_Symbol) with '0%'.
            rows = dt.Tables[0].Select("VAT_Procent = 0 and VAT_Symbol = '0% ' and VAT_CzyZwolniona = 0 and VAT_CzyNiePodlega = 0 and VAT_Nr <> 4");
            if (rows.Length > 0)
            {
                blnZeroZero = true;
            }

            // The exempt rate is matched only by its percentage and VAT_CzyZwolniona, with no
            // symbol test.
            rows = dt.Tables[0].Select("VAT_Procent = 0 and VAT_CzyZwolniona = 1 and VAT_Nr <> 5");
            if (rows.Length > 0)
            {
                blnZeroSzesc = true;
            }
            
            // If every rate already sits in its slot, null is returned and the database is not
            // touched.
            if (blnTrzyscieSzesc == false && blnOsiem == false && blnPiecPiec == false && blnZeroZero == false && blnZeroSzesc == false)
            {
                return null;
            }

            // The old procedure is dropped first because CREATE PROCEDURE fails when the name
            // already exists. OBJECT_ID with type 'P' limits the check to stored procedures.
            string strTsql =
            "IF OBJECT_ID('spVAT_ReplaceTax', 'P') IS NOT NULL\r\n" +
            "begin\r\n" +
            "drop procedure spVAT_ReplaceTax\r\n" +
            "end";

            // The drop is sent as its own batch because CREATE PROCEDURE must be the first
            // statement of a batch, so the two cannot be sent together.
            SqlExec.PobierzDataSet(p_sqlPolaczenie, strTsql);

            // Header of the generated procedure. It takes station and operator numbers for the log
            // entry and turns on XACT_ABORT, so a run-time error rolls back the whole transaction.
            // It declares one variable per rate plus @wynik for step results, then opens the
            // transaction that each block below either rolls back or the tail commits. The
            // trailing space after "begin tran" keeps it apart from the first appended fragment.
            strTsql =
                "create PROCEDURE [dbo].[spVAT_ReplaceTax] \r\n" +
                "    @STAID INT,\r\n" +
                "	@OPRID INT\r\n" +
                "\r\n" +
                "AS\r\n" +
                "BEGIN\r\n" +
                "\r\n" +
                "SET XACT_ABORT ON\r\n" +
                "/*\r\n" +
                "ART_VATNr\r\n" +
                "ART_VATNrWynos\r\n" +
                "ART_VATNrZakupu\r\n" +
                "ARV_VATNr\r\n" +
                "AXP_VATNr\r\n" +
                "FPL_VATNr\r\n" +
                "OHL_VATNr\r\n" +
                "TOR_VATNr\r\n" +
                "*/\r\n" +
                "\r\n" +
                "declare \r\n" +
                "\r\n" +
                "@23 int, @8 int, @5 int, @0 int, @zw int, @wynik int\r\n" +
                "\r\n" +
                "begin tran ";
            
            if (blnTrzyscieSzesc == true)
            {
                // Three-call rotation through the spare number 101. With the 23% rate at 7,
                // spVAT_Przenumeruj is called with (7,101), then (1,7), then (101,1). A result of
                // 0 or less at any step rolls back and returns -1, -2 or -3. MIN picks the lowest
                // number if several rows match. If none match, @23 is null, the <> test is not
                // true and the block is skipped. Each fragment begins with a space because the one
                // before ends with "end" and no newline.
                strTsql += 
                " select @23 = MIN(VAT_Nr) from VAT_VAT where VAT_Procent = 23 and VAT_PANID = 1 and VAT_DataDo is null\r\n" +
                "if @23 <> 1\r\n" + 
                "begin\r\n" + 
                "    exec @wynik = spVAT_Przenumeruj @23, 101\r\n" +  
                "    if @wynik<=0\r\n" +
                "	begin\r\n" + 
                "        rollback tran\r\n" +  
                "        return -1\r\n" +  
                "    end\r\n" + 
                "\r\n" +  
                "    exec @wynik = spVAT_Przenumeruj 1, @23\r\n" +  
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" +  
                "        return -2\r\n" +  
                "    end\r\n" + 
                "\r\n" +  
                "    exec @wynik = spVAT_Przenumeruj 101, 1\r\n" +  
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" +  
                "        return -3\r\n" +  
                "    end\r\n" + 
                "end";
            }

            if (blnOsiem == true)
            {

                // The same rotation moves the 8% rate into slot 2 through 102 and returns -4 to -6
                // on the failing step. Blocks run in the order they are appended, so this select
                // sees numbers already moved by the 23% block.
                strTsql +=
                " select @8 = MIN(VAT_Nr) from VAT_VAT where VAT_Procent = 8 and VAT_PANID = 1 and VAT_DataDo is null\r\n" +
                "if @8 <> 2\r\n" + 
                "begin\r\n" + 
                "    exec @wynik = spVAT_Przenumeruj @8, 102\r\n" + 
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" + 
                "        return -4\r\n" + 
                "    end\r\n" + 
                "\r\n" + 
                "    exec @wynik = spVAT_Przenumeruj 2, @8\r\n" + 
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" + 
                "        return -5\r\n" + 
                "    end\r\n" + 
                "   \r\n" + 
                "    exec @wynik = spVAT_Przenumeruj 102, 2\r\n" + 
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" + 
                "        return -6\r\n" + 
                "    end\r\n" + 
                "end";
            }

            if (blnPiecPiec == true)
            {
                // Moves the 5% rate into slot 3 through 103; the failing step returns -7, -8 or
                // -9.
                strTsql +=
                " select @5 = MIN(VAT_Nr) from VAT_VAT where VAT_Procent = 5 and VAT_PANID = 1 and VAT_DataDo is null\r\n" +
                "if @5 <> 3\r\n" + 
                "begin\r\n" + 
                "    exec @wynik = spVAT_Przenumeruj @5, 103\r\n" + 
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" + 
                "        return -7\r\n" + 
                "    end\r\n" + 
                "\r\n" + 
                "    exec @wynik = spVAT_Przenumeruj 3, @5\r\n" + 
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" + 
                "        return -8\r\n" + 
                "    end\r\n" + 
                "   \r\n" + 
                "    exec @wynik = spVAT_Przenumeruj 103, 3\r\n" + 
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" + 
                "        return -9\r\n" + 
                "    end\r\n" + 
                "end";
            }

            if (blnZeroZero == true)
            {
                // Moves plain 0% into slot 4 through 104, with -10 to -12 on failure. The select
                // repeats the in-memory filter, but trims the symbol and also requires VAT_PANID =
                // 1 and an open VAT_DataDo.
                strTsql +=
                " select @0 = MIN(VAT_Nr) from VAT_VAT where VAT_Procent = 0 and rtrim(VAT_Symbol) = '0%' and VAT_CzyZwolniona = 0 and VAT_CzyNiePodlega = 0 and VAT_PANID = 1 and VAT_DataDo is null\r\n" +
                "if @0 <> 4\r\n" + 
                "begin\r\n" + 
                "    exec @wynik = spVAT_Przenumeruj @0, 104\r\n" + 
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" + 
                "        return -10\r\n" + 
                "    end\r\n" + 
                "\r\n" + 
                "    exec @wynik = spVAT_Przenumeruj 4, @0\r\n" + 
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" + 
                "        return -11\r\n" + 
                "    end\r\n" + 
                "   \r\n" + 
                "    exec @wynik = spVAT_Przenumeruj 104, 4\r\n" + 
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" + 
                "        return -12\r\n" + 
                "    end\r\n" + 
                "end";
            }

            if (blnZeroSzesc == true)
            {
                // Moves the exempt rate into slot 5 through 105, with -13 to -15 on failure.
                // Because it runs last, it sees every number the earlier blocks moved.
                strTsql +=
                " select @zw = MIN(VAT_Nr) from VAT_VAT where VAT_Procent = 0 and VAT_CzyZwolniona = 1 and VAT_PANID = 1 and VAT_DataDo is null\r\n" +
                "if @zw <> 5\r\n" + 
                "begin\r\n" + 
                "    exec @wynik = spVAT_Przenumeruj @zw, 105\r\n" + 
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" + 
                "        return -13\r\n" + 
                "    end\r\n" + 
                "\r\n" + 
                "    exec @wynik = spVAT_Przenumeruj 5, @zw\r\n" + 
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" + 
                "        return -14\r\n" + 
                "    end\r\n" + 
                "   \r\n" + 
                "    exec @wynik = spVAT_Przenumeruj 105, 5\r\n" + 
                "    if @wynik<=0\r\n" + 
                "	begin\r\n" +
                "        rollback tran\r\n" + 
                "        return -15\r\n" + 
                "    end\r\n" + 
                "end";
            }

            // The tail logs the renumbering through spLOG_Zapisz with the operator and station the
            // procedure received, commits, and returns 10. A caller of the procedure can therefore
            // tell success (10) from the negative step codes.
            strTsql +=
                " EXEC dbo.spLOG_Zapisz @LOG_OPRID = @OPRID, -- int\r\n" +
                "		    @LOG_LOTID = 1, -- tinyint\r\n" +
                "		    @LOG_LOPID = 1, -- tinyint\r\n" +
                "		    @LOG_STAID = @STAID, -- int\r\n" +
                "		    @LOG_Klucz = null, -- bigint\r\n" +
                "		    @LOG_Tabela = null, -- varchar(50)\r\n" +
                "		    @LOG_Zapis = 'Przenumerowanie stawek VAT' -- nvarchar(1000)\r\n" +
                "\r\n" +
                "commit tran\r\n" +
                "return 10\r\n" +
                "\r\n" +
                "END";

            // Sends only the CREATE PROCEDURE batch and returns its DataSet. No call to
            // spVAT_ReplaceTax with @STAID and @OPRID is issued here.
            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strTsql);


        }

        #endregion

        #region Listy VAT dla artykułów

        /// <summary>
        /// Returns the rows of fnARV_ListaVATDlaArtykulowAktualna, which takes no arguments.
        /// </summary>
        public static System.Data.DataSet ListaVATDlaArtykulowAktualna(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            string strSql = @"SELECT * FROM dbo.fnARV_ListaVATDlaArtykulowAktualna()";

            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);
        }

        /// <summary>
        /// Same shape as the method above, but reads fnARV_ListaVATDlaArtykulow.
        /// </summary>
        public static System.Data.DataSet ListaVATDlaArtykulow(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            string strSql = @"SELECT * FROM dbo.fnARV_ListaVATDlaArtykulow()";

            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);
        }

        #endregion

        #region EdycjaVATDlaArtykulow
        /// <summary>
        /// Edycja VAT dla artykułu
        /// </summary>
        /// <param name="p_sqlPolaczenie">Połączenie</param>
        /// <param name="p_strTresc">Treść przekazywana do procedury</param>
        /// <returns></returns>
        public static bool ARV_EdycjaVATDlaArtykulow(Narzedzia.SqlPolaczenie p_sqlPolaczenie, string p_strTresc)
        {
            // The whole payload reaches spARV_EdycjaVATDlaArtykulow as one quoted string after its
            // apostrophes are doubled. The return code is selected as Wynik so WartoscZwracana can
            // read it, and a value of 0 or below makes the method return false.
            string strSql = "declare @I int exec @I=spARV_EdycjaVATDlaArtykulow '" + ZabezpieczTekst(p_strTresc) + "' select @I as Wynik";

            if (SqlKomendy.WartoscZwracana(SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql)) <= 0)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region EdycjaARTVAT

        public static bool ART_EdycjaVAT(Narzedzia.SqlPolaczenie p_sqlPolaczenie, string p_strTresc)
        {
            // Same pattern as ARV_EdycjaVATDlaArtykulow; only the target procedure,
            // spART_EdycjaVAT, differs.
            string strSql = "declare @I int exec @I=spART_EdycjaVAT '"  + ZabezpieczTekst(p_strTresc) + "' select @I as Wynik";

            if (SqlKomendy.WartoscZwracana(SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql)) <= 0)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region DataZmianyVAT

        /// <summary>
        /// Funkcja zwracająca datę zmiany VAT
        /// </summary>
        /// <param name="p_sqlPolaczenie">Połączenie</param>
        /// <returns></returns>
        public static DateTime DataZmianyVAT(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            // isnull replaces a null ZMI_DataZmianyVAT with a fixed fallback date, so the column
            // read below is never null. Only the first row of ZMI_Zmienne is used, and the method
            // expects the table to have at least one row.
            string strSql = "SELECT isnull(ZMI_DataZmianyVAT,'2000-01-01') as Wynik from ZMI_Zmienne";

            System.Data.DataSet dt = SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);

            return Narzedzia.WalkaZNullami.DateTime2DateTime(dt.Tables[0].Rows[0]["Wynik"]);
        }

        #endregion

        #region UstawDateZmianyVAT

        /// <summary>
        /// Funkcja ustawiająca datę zmiany VAT
        /// </summary>
        /// <param name="p_sqlPolaczenie">Połączenie</param>
        /// <param name="p_dtData">Data zmiany VAT</param>
        /// <returns></returns>
        public static int UstawDateZmianyVAT(Narzedzia.SqlPolaczenie p_sqlPolaczenie, DateTime p_dtData)
        {
            // The procedure's code is returned as an int instead of being reduced to true or
            // false, so its meaning is left to the caller.
            string strSql = "declare @I int exec @I=spZMI_ZapiszDateZmianyVAT '" + Narzedzia.SqlKonw.Dat(p_dtData) + "' select @I as Wynik";

            return (int)SqlKomendy.WartoscZwracana(SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql));
        }

        #endregion

        #endregion

        #region Logowanie - sprawdzenie warunków

        /// <summary>
        /// Funkcja służąca do sprawdzenia warunków połączenia do bazy danych.
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <param name="Warunki"></param>
        /// <returns></returns>
        public static long ZAD_SprawdzenieWarunkow
            (Narzedzia.SqlPolaczenie p_sqlPolaczenie, string Warunki)
        {
            // The caller's text is executed exactly as given, with no wrapper, and the number
            // returned is whatever WartoscZwracana derives from its result set.
            return WartoscZwracana(SqlExec.PobierzDataSet
                (p_sqlPolaczenie, Warunki));
        }
        #endregion

        #region Zadania

        /// <summary>
        /// Funkcja wymuszająca uruchomienie zadania
        /// </summary>
        /// <param name="P">połączenie</param>
        /// <param name="ZADID">ID zadania</param>
        /// <returns>True jesli wykonano ok</returns>
        public static bool ZAD_Wymus(Narzedzia.SqlPolaczenie P, int ZADID)
        {
            // This WartoscZwracana overload takes the connection and the SQL text directly. Any
            // result above 0 means the forced start was accepted.
            var wynik = WartoscZwracana(P, "declare @I int exec @I=spZAS_WymusStartZadania " + Narzedzia.SqlKonw.Int(ZADID) + " select @I as I");
            return wynik > 0;
        }

        /// <summary>
        /// Procedura pobierająca listę zadań dla stanowiska
        /// </summary>
        /// <param name="p_sqlPolaczenie">Połączenie</param>
        /// <returns></returns>
        public static System.Data.DataSet ZAD_PobranieZadan(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            string strSql =
              "select * from fnZAD_ZadaniaDlaStanowiska(" + Narzedzia.SqlKonw.Int(Narzedzia.Parametry.STAID) + ")";

            // Lists tasks for this workstation, whose number comes from Narzedzia.Parametry.STAID.
            // This call uses the PobierzDataSet overload with two extra arguments, both false.
            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql, false, false);
        }

        /// <summary>
        /// Procedura pobierająca zadania do House Keepingu
        /// </summary>
        /// <param name="p_sqlPolaczenie">Połączenie</param>
        /// <returns></returns>
        public static System.Data.DataSet ZAD_PobranieZadaniaHousekeeping(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            string strSql =
              "select * from fnZAD_ZadanieHouseKeeping()";

            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);
        }

        /// <summary>
        /// Procedura służąca do zapisania ZAKONCZENIA ZADANIA!
        /// </summary>
        /// <param name="p_sqlPolaczenie">Połączenie</param>
        /// <param name="ZADID">Zadanie</param>
        /// <returns></returns>
        public static bool ZAD_ZapiszZadanie(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int ZADID)
        {
            // Marks a task as done for this station. STAID comes first and ZADID second, in the
            // procedure's positional order.
            string strSql =
                "declare @I int exec @I=spZAD_OznaczWykonanie  " + Narzedzia.SqlKonw.Int(Narzedzia.Parametry.STAID) + ",";
            strSql += Narzedzia.SqlKonw.Int(ZADID) + " select @I as Wynik";

            // A code of 0 or below from spZAD_OznaczWykonanie makes the method return false.
            if (WartoscZwracana(SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql)) <= 0)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Zarządzanie zadaniami

        #region EdytujZadanie
        /// <summary>
        /// Procedura służąca do edycji zadania. Jeżeli ZADID = 0 wtedy dodanie zadania
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <param name="ZAD_ID"></param>
        /// <param name="ZAD_Nazwa"></param>
        /// <param name="ZAD_Czestotliwosc"></param>
        /// <param name="ZAD_DniMiesiaca"></param>
        /// <param name="ZAD_DniTygodnia"></param>
        /// <param name="ZAD_ZARID"></param>
        /// <param name="ZAD_Godzina"></param>
        /// <param name="ZAD_Parametry"></param>
        /// <param name="ZAD_WarunkiWykonania"></param>
        /// <param name="OPRID"></param>
        /// <param name="STA"></param>
        /// <param name="USUN"></param>
        /// <returns></returns>
        public static bool EdytujZadanie(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int ZAD_ID, string ZAD_Nazwa, byte ZAD_Czestotliwosc, string ZAD_DniMiesiaca, string ZAD_DniTygodnia, int ZAD_ZARID, byte ZAD_Godzina, string ZAD_Parametry, string ZAD_WarunkiWykonania, int OPRID, string STA, bool USUN)
        {
            // Arguments are positional and must match spZAD_EdytujZadanie: id, name, frequency,
            // month days, week days, task kind, hour, parameters, conditions, operator, station
            // text, delete flag. According to the summary, ZAD_ID 0 adds a new task instead of
            // editing one.
            string strSql = "declare @I int exec @i=spZAD_EdytujZadanie " + Narzedzia.SqlKonw.Int(ZAD_ID) + ",N'";
            // The name, parameters and conditions go through SqlKonw.Str; the name sits in an
            // N'...' literal, which T-SQL reads as nvarchar. The day lists and STA are quoted
            // after ZabezpieczTekst, without the N prefix.
            strSql += Narzedzia.SqlKonw.Str(ZAD_Nazwa) + "',";
            strSql += Narzedzia.SqlKonw.Byt(ZAD_Czestotliwosc) + ",'";
            strSql += ZabezpieczTekst(ZAD_DniMiesiaca) + "','";
            strSql += ZabezpieczTekst(ZAD_DniTygodnia) + "',";
            strSql += Narzedzia.SqlKonw.Int(ZAD_ZARID) + ",";
            strSql += Narzedzia.SqlKonw.Byt(ZAD_Godzina) + ",'";
            strSql += Narzedzia.SqlKonw.Str(ZAD_Parametry) + "','";
            strSql += Narzedzia.SqlKonw.Str(ZAD_WarunkiWykonania) + "',";
            strSql += Narzedzia.SqlKonw.Int(OPRID) + "";
            strSql += ",'" + ZabezpieczTekst(STA) + "',";
            // USUN goes through SqlKonw.Bol. The procedure's code comes back as Wynik, and 0 or
            // below makes the method return false.
            strSql += Narzedzia.SqlKonw.Bol(USUN) + " select @i as Wynik";

            if (SqlKomendy.WartoscZwracana(SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql)) <= 0)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region ZAD_ListaZadan
        /// <summary>
        /// Procedura pobierająca listę zadań
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <returns></returns>
        public static System.Data.DataSet ZAD_ListaZadan(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            // Returns the rows of fnZAD_ListaZadan, which takes no arguments.
            string strSql = "select * from fnZAD_ListaZadan()";

            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);
        }
        #endregion

        #region ZAD_ListaStanowiskDlaZadania
        /// <summary>
        /// Funkcja pobierająca listę stanowisk dla zadania
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <param name="ZADID"></param>
        /// <returns></returns>
        public static System.Data.DataSet ZAD_ListaStanowiskDlaZadania(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int ZADID)
        {
            // ZADID goes through SqlKonw.Int and is the function's only argument.
            string strSql = "select * from fnZAD_ListaStanowiskDlaZadania(" + Narzedzia.SqlKonw.Int(ZADID) + ")";

            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);
        }
        #endregion

        #region ZAD_ListaRodzajowZadania
        /// <summary>
        /// Funkcja pobierająca rodzaje zadania
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <returns></returns>
        public static System.Data.DataSet ZAD_ListaRodzajowZadania(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            // Task kinds are read straight from the table and sorted by name.
            string strSql = "select ZAR_ID,ZAR_Nazwa from ZAR_ZadaniaRodzaje order BY ZAR_Nazwa";

            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);
        }
        #endregion

        #region ZAD_PobierzZadanie
        /// <summary>
        /// Procedura pobierająca zadanie o wskazanym ID
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <param name="ZADID"></param>
        /// <returns></returns>
        public static System.Data.DataSet ZAD_PobierzZadanie(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int ZADID)
        {
            // Fetches a single task's rows by its id.
            string strSql = "select * from fnZAD_PobierzZadanie(" + Narzedzia.SqlKonw.Int(ZADID) + ")";

            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);
        }
        #endregion

        #region ZAD_KopiujZadanie
        /// <summary>
        /// Procedura służąca do kopiowania zadania
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <param name="ZADID"></param>
        /// <param name="OPRID"></param>
        /// <returns></returns>
        public static int KopiujZadanie(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int ZADID,int OPRID)
        {
            // Copies a task. The order sent is source ZADID, then this station's STAID from
            // Parametry, then OPRID.
            string strTresc = "declare @I int exec @I=spZAD_Kopia " + Narzedzia.SqlKonw.Int(ZADID) + "," + 
                Narzedzia.SqlKonw.Int(Narzedzia.Parametry.STAID) + "," + Narzedzia.SqlKonw.Int(OPRID) + " select @I as I";

            // The explicit cast narrows the value from WartoscZwracana to int, and the raw code is
            // returned rather than a bool.
            return (int)WartoscZwracana(p_sqlPolaczenie, strTresc);
        }
        #endregion


        #endregion

        #region Zarządzanie lokalizacjami

        #region PobierzListeZalozen
        /// <summary>
        /// Procedura służąca do pobrania listy założeń
        /// </summary>
        /// <param name="P"></param>
        /// <param name="ROK"></param>
        /// <param name="LOKID"></param>
        /// <param name="Styczen"></param>
        /// <param name="Luty"></param>
        /// <param name="Marzec"></param>
        /// <param name="Kwiecien"></param>
        /// <param name="Maj"></param>
        /// <param name="Czerwiec"></param>
        /// <param name="Lipiec"></param>
        /// <param name="Sierpien"></param>
        /// <param name="Wrzesien"></param>
        /// <param name="Pazdziernik"></param>
        /// <param name="Listopad"></param>
        /// <param name="Grudzien"></param>
        /// <returns></returns>
        public static System.Data.DataSet PobierzListeZalozen(Narzedzia.SqlPolaczenie P, int ROK, int LOKID, string Styczen, string Luty, string Marzec, string Kwiecien, string Maj, string Czerwiec, string Lipiec, string Sierpien, string Wrzesien, string Pazdziernik, string Listopad, string Grudzien)
        {
            // The function takes the location first, then the year, then twelve month strings from
            // January to December, each quoted after apostrophe doubling. The C# signature lists
            // ROK before LOKID, so the two are swapped on the way out.
            string Tresc = "SELECT * from fnZAL_ListaZalozen(" + Narzedzia.SqlKonw.Int(LOKID) + "," + Narzedzia.SqlKonw.Int(ROK) + ",'";
            Tresc += ZabezpieczTekst(Styczen) + "','" + ZabezpieczTekst(Luty) + "','";
            Tresc += ZabezpieczTekst(Marzec) + "','" + ZabezpieczTekst(Kwiecien) + "','";
            Tresc += ZabezpieczTekst(Maj) + "','" + ZabezpieczTekst(Czerwiec) + "','";
            Tresc += ZabezpieczTekst(Lipiec) + "','" + ZabezpieczTekst(Sierpien) + "','";
            Tresc += ZabezpieczTekst(Wrzesien) + "','" + ZabezpieczTekst(Pazdziernik) + "','";
            Tresc += ZabezpieczTekst(Listopad) + "','" + ZabezpieczTekst(Grudzien) + "')";
            return SqlExec.PobierzDataSet(P, Tresc);
        }
        #endregion

        #region DopiszZalozenie
        /// <summary>
        /// Procedura służąca do dopisania założenia
        /// </summary>
        /// <param name="P"></param>
        /// <param name="ROK"></param>
        /// <param name="LOKID"></param>
        /// <param name="KATID"></param>
        /// <param name="ROZID"></param>
        /// <param name="ROKWzorcowy"></param>
        /// <param name="Wzrost"></param>
        /// <returns></returns>
        public static bool DopiszZalozenie(Narzedzia.SqlPolaczenie P, int ROK, int LOKID, int KATID, int ROZID, int ROKWzorcowy, decimal Wzrost)
        {
            // Procedure order is LOKID, ROK, ROZID, KATID, ROKWzorcowy, Wzrost, which differs from
            // this method's parameter order. Wzrost is formatted by SqlKonw.Dec.
            string tresc = "declare @I int exec @i=spZAL_Dodaj " + Narzedzia.SqlKonw.Int(LOKID) + "," + Narzedzia.SqlKonw.Int(ROK) + ",";
            tresc += Narzedzia.SqlKonw.Int(ROZID) + "," + Narzedzia.SqlKonw.Int(KATID) + "," + Narzedzia.SqlKonw.Int(ROKWzorcowy) + ",";
            tresc += Narzedzia.SqlKonw.Dec(Wzrost) + " select @i as W";
            return WartoscZwracana(SqlExec.PobierzDataSet(P, tresc)) > 0;
        }
        #endregion

        #region EdytujZalozenie
        /// <summary>
        /// Procedura służąco do edytowania założeń
        /// </summary>
        /// <param name="P"></param>
        /// <param name="ROK"></param>
        /// <param name="LOKID"></param>
        /// <param name="KATID"></param>
        /// <param name="ROZID"></param>
        /// <param name="Miesiac"></param>
        /// <param name="Obrot"></param>
        /// <param name="ProcentOblozenia"></param>
        /// <param name="Usuwanie"></param>
        /// <returns></returns>
        public static bool EdytujZalozenie(Narzedzia.SqlPolaczenie P, int ROK, int LOKID, int KATID, int ROZID, int Miesiac, decimal Obrot, decimal ProcentOblozenia, bool Usuwanie)
        {
            // Order sent: LOKID, ROK, ROZID, KATID, Miesiac, then ProcentOblozenia before Obrot,
            // then Usuwanie. Swapping the two decimal lines would store each value in the other's
            // place.
            string tresc = "declare @I int exec @i=spZAL_Edytuj " + Narzedzia.SqlKonw.Int(LOKID) + "," + Narzedzia.SqlKonw.Int(ROK) + ",";
            tresc += Narzedzia.SqlKonw.Int(ROZID) + "," + Narzedzia.SqlKonw.Int(KATID) + "," + Narzedzia.SqlKonw.Int(Miesiac) + ",";
            tresc += Narzedzia.SqlKonw.Dec(ProcentOblozenia) + ",";
            tresc += Narzedzia.SqlKonw.Dec(Obrot) + ",";
            tresc += Narzedzia.SqlKonw.Bol(Usuwanie) + " select @i as W";
            return WartoscZwracana(SqlExec.PobierzDataSet(P, tresc)) > 0;
        }
        #endregion


        #endregion

        #region Zarządzanie zgłoszeniami

        #region DopiszZgloszenie
        /// <summary>
        /// Procedura służąca do dopisania zgłoszenia
        /// </summary>
        /// <param name="P"></param>
        /// <param name="Identyfikator"></param>
        /// <param name="OPRID"></param>
        /// <returns></returns>
        public static bool DopiszZgloszenie(Narzedzia.SqlPolaczenie P, string Identyfikator, int OPRID)
        {
            // The ticket identifier is quoted after apostrophe doubling and the operator follows
            // as a number. A result above 0 means the ticket was added.
            string tresc = "declare @I int exec @I=spZGS_DopiszZgloszenie '" + ZabezpieczTekst(Identyfikator) + "'," + Narzedzia.SqlKonw.Int(OPRID) + " select @I as I";
            return WartoscZwracana(P, tresc) > 0;
        }
        #endregion

        #region OznaczZgloszenieJakoRozwiazane
        /// <summary>
        /// Procedura służąca do oznaczenia zgłoszenia jako rozwiązane
        /// </summary>
        /// <param name="P"></param>
        /// <param name="Identyfikator"></param>
        /// <returns></returns>
        public static bool OznaczZgloszenieJakoRozwiazane(Narzedzia.SqlPolaczenie P, string Identyfikator)
        {
            // The identifier is the only argument. The return code is selected as I, and above 0
            // counts as resolved.
            string tresc = "declare @I int exec @I=spZGS_OznaczJakoRozwiazane '" + ZabezpieczTekst(Identyfikator) + "'";
            tresc += " select @I as I";
            return WartoscZwracana(P, tresc) > 0;
        }
        #endregion

        #region ListaZgloszen
        /// <summary>
        /// Procedura służąca do pobrania listy zgłoszeń
        /// </summary>
        /// <param name="P"></param>
        /// <param name="CzyWszystkie"></param>
        /// <returns></returns>
        public static System.Data.DataSet ListaZgloszen(Narzedzia.SqlPolaczenie P, bool CzyWszystkie)
        {
            // CzyWszystkie goes through SqlKonw.Bol and is the function's single argument.
            return SqlExec.PobierzDataSet(P, "select * from fnZGS_ListaZgloszen(" + Narzedzia.SqlKonw.Bol(CzyWszystkie) + ")");
        }
        #endregion

        #endregion

        #region Zastępowanie artykułów

        #region ZUN_Edytuj
        /// <summary>
        /// Procedura służąca do edycji zastępowania artykułów
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <param name="p_iZUN_ID"></param>
        /// <param name="p_strZUN_Nazwa"></param>
        /// <param name="p_iZUN_ARTIDCoZamieniamy"></param>
        /// <param name="p_iZUN_ARTIDCzymZamieniamy"></param>
        /// <param name="p_dZUN_WspolczynnikIlosci"></param>
        /// <returns></returns>
        public static bool ZUN_Edytuj(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int p_iZUN_ID, string p_strZUN_Nazwa, int p_iZUN_ARTIDCoZamieniamy, int p_iZUN_ARTIDCzymZamieniamy, decimal p_dZUN_WspolczynnikIlosci)
        {
            // Positional order: id, N-quoted name, article being replaced, replacing article, then
            // the quantity factor through SqlKonw.Dec. A code of 0 or less from spZUN_Edytuj gives
            // false.
            string strSql = "declare @I int exec @i=spZUN_Edytuj " + Narzedzia.SqlKonw.Int(p_iZUN_ID) + ",N'";
            strSql += Narzedzia.SqlKonw.Str(p_strZUN_Nazwa) + "',";
            strSql += Narzedzia.SqlKonw.Int(p_iZUN_ARTIDCoZamieniamy) + ",";
            strSql += Narzedzia.SqlKonw.Int(p_iZUN_ARTIDCzymZamieniamy) + "," + Narzedzia.SqlKonw.Dec(p_dZUN_WspolczynnikIlosci);
            strSql += " select @i as Wynik";

            if (SqlKomendy.WartoscZwracana(SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql)) <= 0)
            {
                return false;
            }

            return true;
        }
        #endregion

        #endregion

        #region Zarządzanie szablonami surowców

        #region KopiujSzablonZamowieniaSurowcow
        /// <summary>
        /// Procedura służąca do kopiowania szablonu zamowienia surowcow
        /// </summary>
        /// <param name="P"></param>
        /// <param name="SSNID"></param>
        /// <param name="OPRID"></param>
        /// <returns></returns>
        public static long KopiujSzablonZamowieniaSurowcow(Narzedzia.SqlPolaczenie P, long SSNID, int OPRID)
        {
            // spSSN_Kopia receives the source id in @ID, passed as an OUTPUT parameter. On a
            // positive return code the batch selects @ID, otherwise it selects the code itself.
            // For example, a return of 1 with @ID set to 57 yields 57, and a return of -2 yields
            // -2. @ID is bigint, so the long result is returned without a cast.
            string Tresc = "declare @i int ,@ID bigint set @ID=" + Narzedzia.SqlKonw.Lon(SSNID) + " exec @I=spSSN_Kopia @ID output,";
            Tresc += Narzedzia.SqlKonw.Int(OPRID) + "," + Narzedzia.SqlKonw.Int(Narzedzia.Parametry.STAID);
            Tresc += " if @I>0 select @ID as I else select @i as I";
            return WartoscZwracana(P, Tresc);
        }
        #endregion

        #region UsunSzablonZamowieniaSurowcow
        /// <summary>
        /// Procedura służąca do usuwania szablonu zamówienia surowców
        /// </summary>
        /// <param name="P"></param>
        /// <param name="SSNID"></param>
        /// <param name="OPRID"></param>
        /// <returns></returns>
        public static bool UsunSzablonZamowieniaSurowcow(Narzedzia.SqlPolaczenie P, int SSNID, int OPRID)
        {
            // The order sent is template id, operator, then this station's STAID. Above 0 is
            // success.
            string Tresc = "declare @i int exec @I=spSSN_UsunSzablon " + Narzedzia.SqlKonw.Int(SSNID) + ",";
            Tresc += Narzedzia.SqlKonw.Int(OPRID) + "," + Narzedzia.SqlKonw.Int(Narzedzia.Parametry.STAID) + " select @i as I";
            return WartoscZwracana(P, Tresc) > 0;
        }
        #endregion

        #region ZapiszSzablonZamowieniaSurowcow
        /// <summary>
        /// Procedura służąca do zapisywania szablonu zamówienia surowców
        /// </summary>
        /// <param name="P"></param>
        /// <param name="SSNID"></param>
        /// <param name="SSNNazwa"></param>
        /// <param name="WaznyOd"></param>
        /// <param name="WaznyDo"></param>
        /// <param name="Opis"></param>
        /// <param name="LinijkiSSL"></param>
        /// <param name="linijkiSSX"></param>
        /// <param name="OPRID"></param>
        /// <param name="KONID"></param>
        /// <returns></returns>
        public static int ZapiszSzablonZamowieniaSurowcow(Narzedzia.SqlPolaczenie P, int SSNID, string SSNNazwa, DateTime WaznyOd, DateTime WaznyDo, string Opis, string LinijkiSSL, string linijkiSSX, int OPRID, int KONID)
        {
            // Positional order: id, N-quoted name, valid-from and valid-to dates, N-quoted
            // description, the SSL and SSX line payloads as plain quoted strings, operator,
            // station from Parametry.STAID, then KONID.
            string Tresc = "declare @i int exec @I=spSSN_Zapisz " + Narzedzia.SqlKonw.Int(SSNID) + ",N";
            Tresc += "'" + Narzedzia.SqlKonw.Str(SSNNazwa) + "','";
            Tresc += Narzedzia.SqlKonw.Dat(WaznyOd) + "','" + Narzedzia.SqlKonw.Dat(WaznyDo) + "',N";
            Tresc += "'" + Narzedzia.SqlKonw.Str(Opis) + "','";
            Tresc += ZabezpieczTekst(LinijkiSSL) + "','" + ZabezpieczTekst(linijkiSSX) + "',";
            Tresc += Narzedzia.SqlKonw.Int(OPRID) + "," + Narzedzia.SqlKonw.Int(Narzedzia.Parametry.STAID) + ",";
            Tresc += Narzedzia.SqlKonw.Int(KONID) + " select @i as I";
            // The return code is cast to int and returned as is, not reduced to a bool.
            return (int)WartoscZwracana(P, Tresc);
        }
        #endregion

        #region PobierzSzablonZamowieniaSurowcowSNN
        /// <summary>
        /// Procedura służąca do pobrania szablonu zamówienie surowców
        /// </summary>
        /// <param name="P"></param>
        /// <param name="ZSNID"></param>
        /// <returns></returns>
        public static System.Data.DataSet PobierzSzablonZamowieniaSurowcowSNN(Narzedzia.SqlPolaczenie P, int ZSNID)
        {
            // Reads the template header rows for the given id.
            return SqlExec.PobierzDataSet(P, "select * from  fnSSN_PobierzNaglowekSzablonowZamowienSurowcow(" + Narzedzia.SqlKonw.Int(ZSNID) + ")");
        }
        #endregion

        #region PobierzSzablonZamowieniaSurowcowSNL
        /// <summary>
        /// Procedura służąca do pobrania szablonu zamowienie Surowców
        /// </summary>
        /// <param name="P"></param>
        /// <param name="ZSNID"></param>
        /// <returns></returns>
        public static System.Data.DataSet PobierzSzablonZamowieniaSurowcowSNL(Narzedzia.SqlPolaczenie P, int ZSNID)
        {
            // Template lines are ordered by SSL_ID so they come back in a fixed order.
            return SqlExec.PobierzDataSet(P, "select * from  fnSSL_PobierzLinijkiSzablonowZamowienSurowcow(" + Narzedzia.SqlKonw.Int(ZSNID) + ") order by SSL_ID");
        }
        #endregion

        #region PobierzSzablonZamowieniaSurowcowSNX
        /// <summary>
        /// Procedura służąca do pobrania szablonu zamówienia Surowców
        /// </summary>
        /// <param name="P"></param>
        /// <param name="ZSNID"></param>
        /// <returns></returns>
        public static System.Data.DataSet PobierzSzablonZamowieniaSurowcowSNX(Narzedzia.SqlPolaczenie P, int ZSNID)
        {
            // Reads the template's link rows for the given id, with no ordering applied.
            return SqlExec.PobierzDataSet(P, "select * from  fnSSX_PobierzPowiazaniaSzablonowZamowienSurowcow(" + Narzedzia.SqlKonw.Int(ZSNID) + ")");
        }
        #endregion

        #region SzablonZamowieniaSurowcow
        /// <summary>
        /// Procedura służąca do pobrania szablonu zamówienie surowców
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <param name="ZSNID"></param>
        /// <param name="LOKID"></param>
        /// <param name="KONID"></param>
        /// <returns></returns>
        public static System.Data.DataSet SzablonZamowieniaSurowcow(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int ZSNID, int LOKID, int KONID)
        {
            // Function arguments are ZSNID, LOKID, KONID in that order, and rows are sorted by
            // SSL_ID.
            string strSql = "select * from fnSSL_PodajSzablonZamowienSurowcow(" + Narzedzia.SqlKonw.Int(ZSNID);
            strSql += "," + Narzedzia.SqlKonw.Int(LOKID) + "," + Narzedzia.SqlKonw.Int(KONID) + ") order by SSL_ID";

            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);
        }
        #endregion

        #region SzablonZamowienia
        /// <summary>
        /// Procedura służąca do pobrania szablonu zamowienie
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <param name="KONID"></param>
        /// <param name="LOKID"></param>
        /// <param name="ZSNID"></param>
        /// <returns></returns>
        public static System.Data.DataSet SzablonZamowienia(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int KONID, int LOKID, int ZSNID)
        {
            // This function takes KONID, LOKID, ZSNID, the reverse of the order used by
            // fnSSL_PodajSzablonZamowienSurowcow above. Rows are sorted by ZSL_ID.
            string strSql = "select * from fnZSL_SzablonDlaOdbiorcy(" + Narzedzia.SqlKonw.Int(KONID);
            strSql += "," + Narzedzia.SqlKonw.Int(LOKID) + "," + Narzedzia.SqlKonw.Int(ZSNID) + ") order by ZSL_ID";

            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);
        }
        #endregion

        #endregion

        #region Listy
        /// <summary>
        /// Funkcja pobierająca listę szablonów surowców
        /// </summary>
        /// <param name="P">połączenie</param>
        /// <returns>Szablony</returns>
        public static System.Data.DataSet ListaSzablonowSurowcow(Narzedzia.SqlPolaczenie P)
        {
            // Reads id and name straight from the header table with the NOLOCK hint, so the read
            // takes no shared locks and may see uncommitted rows.
            return SqlExec.PobierzDataSet(P, "select SSN_ID,SSN_Nazwa FROM dbo.SSN_SchematySurowcowNaglowki WITH (NOLOCK)");
        }
        #endregion

        #region ListaSzablonowZamowienia
        /// <summary>
        /// Procedura służąca do pobrania listy szablonu zamówienia
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <param name="KONID"></param>
        /// <param name="LOKID"></param>
        /// <returns></returns>
        public static System.Data.DataSet ListaSzablonowZamowienia(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int KONID, int LOKID)
        {
            // Function arguments are KONID, then LOKID.
            string strSql = "select * from fnZSN_ListaSzablonowZamowien(" + Narzedzia.SqlKonw.Int(KONID);
            strSql += "," + Narzedzia.SqlKonw.Int(LOKID) + ")";
            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);
        }
        #endregion

        #region ListaSzablonowZamowieniaSurowcow
        /// <summary>
        /// Procedura służąca do pobierania listy szablonow zamowienia surowcow
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <param name="LOKID"></param>
        /// <param name="Data"></param>
        /// <param name="KONID"></param>
        /// <returns></returns>
        public static System.Data.DataSet ListaSzablonowZamowieniaSurowcow(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int LOKID, DateTime Data, int KONID)
        {
            string strSql = "select * from fnSSN_ListaSzablonowSurowcow(" + Narzedzia.SqlKonw.Int(LOKID);
            // The quoted date sits between LOKID and KONID in the argument list.
            strSql += ",'" + Narzedzia.SqlKonw.Dat(Data) + "'," + Narzedzia.SqlKonw.Int(KONID) + ")";
            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);
        }
        #endregion

        #region Zarządzanie zamówienai do wysyłki

        #region PobranieZamowieniaNaglowek
        /// <summary>
        /// Procedura służąca do pobrania zamowienie naglowek
        /// </summary>
        /// <param name="p_sqlPolaczenie"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static System.Data.DataSet PobranieZamowieniaNaglowek(Narzedzia.SqlPolaczenie p_sqlPolaczenie, long ID)
        {
            // The long id is formatted by SqlKonw.Lon and is the function's only argument.
            string strSql = "select * from fnDZNPobierzDZN(" + Narzedzia.SqlKonw.Lon(ID) + ")";
            return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSql);
        }
        #endregion

        #region ListaZamowienDoWysylki
        /// <summary>
        /// Procedura służąca do pobrania listy zamowień do wysyłki
        /// </summary>
        /// <param name="P"></param>
        /// <param name="Od"></param>
        /// <param name="Do"></param>
        /// <param name="CzyWszystkie"></param>
        /// <returns></returns>
        public static System.Data.DataSet ListaZamowienDoWysylki(Narzedzia.SqlPolaczenie P, DateTime Od, DateTime Do, bool CzyWszystkie)
        {
            // The range ends are passed as quoted dates, followed by CzyWszystkie and this
            // station's STAID from Parametry.
            string Tresc = "select * from fnDZLPobierzDZLZbiorczo('" + Narzedzia.SqlKonw.Dat(Od) + "','" + Narzedzia.SqlKonw.Dat(Do) + "',";
            Tresc += Narzedzia.SqlKonw.Bol(CzyWszystkie) + ",";
            Tresc += Narzedzia.SqlKonw.Int(Narzedzia.Parametry.STAID) + ")";
            return SqlExec.PobierzDataSet(P, Tresc);
        }
        #endregion

        #region PojedynczaLinijkaZamowienia
        /// <summary>
        /// Procedura służąca do pobrania pojedynczej linijki zamowienia
        /// </summary>
        /// <param name="P"></param>
        /// <param name="DZLID"></param>
        /// <returns></returns>
        public static System.Data.DataSet PojedynczaLinijkaZamowienia(Narzedzia.SqlPolaczenie P, long DZLID)
        {
            // The single line is looked up by its long id through SqlKonw.Lon.
            string Tresc = "select * from fnDZL_InformacjeoCenieUzgodnionej(" + Narzedzia.SqlKonw.Lon(DZLID) + ")";
            return SqlExec.PobierzDataSet(P, Tresc);
        }
        #endregion

        #region ListaFormatowZamowienDoWysylki
        /// <summary>
        /// Procedura służąca do pobrania listy zamowień do wysyłki
        /// </summary>
        /// <param name="P"></param>
        /// <param name="Od"></param>
        /// <param name="Do"></param>
        /// <param name="CzyWszystkie"></param>
        /// <returns></returns>
        public static System.Data.DataSet ListaFormatowZamowienDoWysylki(Narzedzia.SqlPolaczenie P, DateTime Od, DateTime Do, bool CzyWszystkie)
        {
            // Same arguments and order as ListaZamowienDoWysylki, but the rows come from
            // fnDZL_ListaRaportowDoWydrukuZbiorczego.
            string Tresc = "select * from fnDZL_ListaRaportowDoWydrukuZbiorczego('";
            Tresc += Narzedzia.SqlKonw.Dat(Od) + "','" + Narzedzia.SqlKonw.Dat(Do) + "',";
            Tresc += Narzedzia.SqlKonw.Bol(CzyWszystkie) + ",";
            Tresc += Narzedzia.SqlKonw.Int(Narzedzia.Parametry.STAID) + ")";
            return SqlExec.PobierzDataSet(P, Tresc);
        }
        #endregion

        #region ZapiszWysylkeZamowien
        /// <summary>
        /// Procedura służąca do zapisania informacji o wysyłce zamowień
        /// </summary>
        /// <param name="P"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static bool ZapiszWysylkeZamowien(Narzedzia.SqlPolaczenie P, string ID)
        {
            // ID is sent to spDZN_ZaznaczWysylke as one quoted string after apostrophe doubling.
            // The return code is selected as I, and above 0 counts as success.
            string Tresc = "declare @I int exec @i=spDZN_ZaznaczWysylke '" + ZabezpieczTekst(ID) + "' select @I as I";
            return WartoscZwracana(P, Tresc) > 0;
        }
        #endregion

        #endregion
    }
}
