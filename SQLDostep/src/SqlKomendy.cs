/*
 * Builds T-SQL text or stored-procedure commands for contractor data (attribute values, notes,
 * phones, addresses, gateways, groups, types and import files), runs them through SqlExec, and
 * returns DataSets, ints, bools or strings. Most methods put converted arguments into a select
 * from a table-valued or scalar SQL function. A few fill typed SqlCommand parameters and read the
 * procedure's return value. Several lists pass static Bufor fields and their read-time fields by
 * ref to PobierzDoBufora or BuforNew, so they share one cached DataSet.
 * DodajKontrahentaDoBuforaZZablokwanymi patches a single contractor into one of those shared sets.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SQLDostep
{
   public static partial class SqlKomendy
   {
      public static DataSet fnKOC_PobierzCechyKontrahentaWrazZNieustawionymi(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int p_iKONID)
      {
         // The id is an int, so its ToString text goes straight into the call with no quoting.
         string strSQL = "select * from fnKOC_PobierzCechyKontrahentaWrazZNieustawionymi(" + p_iKONID.ToString() + ") ";
         return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }


      public static int EdytujKOCCechy(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int KXK_ID, int KXK_KONID, int KXK_KOCID,
                             System.DateTime KXK_WartoscData, string KXK_WartoscString, decimal KXK_WartoscLiczbowa, bool USUN)
      {
         // The batch captures the procedure's return code in a variable and selects it back as a
         // one-row WYNIK column, which lets it be read from a DataSet. Arguments are positional,
         // so their order must match the procedure's signature. The date and the string are placed
         // between quotes, and the N prefix makes the string a Unicode literal.
         string strSQL = "declare @I int exec @i=spKXK_EdytujKonXKoc " + Narzedzia.SqlKonw.Int(KXK_ID) + "," + Narzedzia.SqlKonw.Int(KXK_KONID)
                         + "," + Narzedzia.SqlKonw.Int(KXK_KOCID) + ",'" + Narzedzia.SqlKonw.DataUrodzenia(KXK_WartoscData) + "',N'" + Narzedzia.SqlKonw.Str(KXK_WartoscString)
                         + "'," + Narzedzia.SqlKonw.Dec(KXK_WartoscLiczbowa) + "," + Narzedzia.SqlKonw.Bol(USUN) +" select @i as WYNIK";
         return (int)WartoscZwracana(SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL));
      }



      #region Kontrahenci ZKSiegowosci
      public static System.Data.DataSet fnKNT_Lista(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int p_iKONID)
      {
         // Ordering by KNT_ID returns notes in id order rather than in whatever order the function
         // produces.
         string strSQL = "select * from fnKNT_Lista(" + p_iKONID.ToString() + ") order by KNT_ID";
         return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }

      public static int spKNT_UkryjNotatki(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int p_iKON_ID, bool p_bOtwarcia, bool p_bZamkniecia, bool p_bPozostale)
      {
         // Holds the value returned by WykonajProcedure until it decides whether the procedure's
         // own return code is used.
         int iWynik = 0;
         System.Data.SqlClient.SqlCommand sqlKomenda = new System.Data.SqlClient.SqlCommand("spKNT_UkryjNotatki");
         sqlKomenda.CommandType = CommandType.StoredProcedure;
         // Station id, contractor id and three bit flags are sent as typed parameters instead of
         // concatenated text.
         sqlKomenda.Parameters.Add("@p_STA_ID", System.Data.SqlDbType.Int);
         sqlKomenda.Parameters.Add("@p_KON_ID", System.Data.SqlDbType.Int);
         sqlKomenda.Parameters.Add("@p_Otwarcia", System.Data.SqlDbType.Bit);
         sqlKomenda.Parameters.Add("@p_Zamkniecia", System.Data.SqlDbType.Bit);
         sqlKomenda.Parameters.Add("@p_Pozostale", System.Data.SqlDbType.Bit);
         sqlKomenda.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
         // With ReturnValue direction, ADO.NET fills this parameter with the procedure's RETURN
         // code after execution, so its name is only a local key.
         sqlKomenda.Parameters["@RETURN_VALUE"].Direction = System.Data.ParameterDirection.ReturnValue;
 
         // The station id comes from the global Narzedzia.Parametry.STAID, not from the caller.
         sqlKomenda.Parameters["@p_STA_ID"].Value = Narzedzia.Parametry.STAID;
         sqlKomenda.Parameters["@p_KON_ID"].Value = p_iKON_ID;
         sqlKomenda.Parameters["@p_Otwarcia"].Value = p_bOtwarcia;
         sqlKomenda.Parameters["@p_Zamkniecia"].Value = p_bZamkniecia;
         sqlKomenda.Parameters["@p_Pozostale"].Value = p_bPozostale;
      
         iWynik = SqlExec.WykonajProcedure(p_sqlPolaczenie, sqlKomenda );
         // Only when WykonajProcedure reports a value above 0 is the procedure's return code read,
         // converted through Int2Int. Otherwise WykonajProcedure's own 0 or negative result is
         // passed back unchanged.
         if (iWynik > 0)
            return Narzedzia.WalkaZNullami.Int2Int(  sqlKomenda.Parameters["@RETURN_VALUE"].Value);
         else
            return  iWynik;
      }

      public static int spKNT_UkryjNotatke(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int p_iKNT_ID)
      {
         int iWynik = 0;
         // Same pattern as spKNT_UkryjNotatki, but it targets one note by KNT_ID instead of a
         // contractor's notes selected by flags.
         System.Data.SqlClient.SqlCommand sqlKomenda = new System.Data.SqlClient.SqlCommand("spKNT_UkryjNotatke");
         sqlKomenda.CommandType = CommandType.StoredProcedure;
         sqlKomenda.Parameters.Add("@p_STA_ID", System.Data.SqlDbType.Int);
         sqlKomenda.Parameters.Add("@p_KNT_ID", System.Data.SqlDbType.Int);
         sqlKomenda.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
         sqlKomenda.Parameters["@RETURN_VALUE"].Direction = System.Data.ParameterDirection.ReturnValue;

         sqlKomenda.Parameters["@p_STA_ID"].Value = Narzedzia.Parametry.STAID;
         sqlKomenda.Parameters["@p_KNT_ID"].Value = p_iKNT_ID;
        

         iWynik = SqlExec.WykonajProcedure(p_sqlPolaczenie, sqlKomenda);
         // As above, a result of 0 or less from WykonajProcedure is returned as is, and the
         // procedure's return code is read only on a positive result.
         if (iWynik > 0)
            return Narzedzia.WalkaZNullami.Int2Int(sqlKomenda.Parameters["@RETURN_VALUE"].Value);
         else
            return iWynik;
      }

      public static DataSet UkrytaNotatkaKlienta(Narzedzia.SqlPolaczenie p_sqlPolaczenie,int pIDKontrahenta)
      {
         // The int is joined to the string by implicit conversion, which gives the same text as
         // ToString.
         string strSQL = "select * from fnKNT_UkrytaNotatkaKlienta(" + pIDKontrahenta + ")";
         return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }

      public static DataSet ListaWszystkichNotatekKlienta(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int pIDKontrahenta)
      {
         string strSQL = "select * from fnKNT_WszystkieNotatkiKlienta(" + pIDKontrahenta + ")";
         return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }
      #endregion

      #region notatki
      public static DataSet ListaTelefonowKontrahenta(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int pIDKontrahenta)
      {
         // NOLOCK reads without taking shared locks, so rows from uncommitted transactions can
         // appear in the phone list.
         string strSQL = "SELECT TEL_ID,TEL_KONID,TEL_Numer  FROM TEL_Telefony with (NOLOCK)  where TEL_KONID=" + pIDKontrahenta.ToString();
         return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }

      public static DataSet ListaAdresowKontrahenta(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int pIDKontrahenta)
      {
         // Blocked addresses are included, and ADR_CzyZablokowany is returned so callers can tell
         // them apart.
         string strSQL = "SELECT ADR_ID,ADR_Skrot,ADR_KONID,ADR_ULIID,ADR_NumerDomuLokalu,ADR_Opis,ADR_CzyZablokowany FROM ADR_Adresy with (NOLOCK) where ADR_KONID=" + pIDKontrahenta.ToString();
         return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }

      public static DataSet ListaBramekKontrahenta(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int pIDKontrahenta)
      {
         // This gateway query has no NOLOCK hint, unlike the phone and address queries.
         string strSQL = "SELECT KXB_ID,KXB_KONID,KXB_BRAID FROM dbo.KXB_KonXBra WHERE KXB_KONID=" + pIDKontrahenta.ToString();
         return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }

      public static DataSet ListaNotatekKontrahenta(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int pIDKontrahenta)
      {
         // Every note of the contractor is returned, hidden or not, together with its display
         // flags.
         string strSQL = "SELECT [KNT_ID],[KNT_KONID],[KNT_CzyUkryta],[KNT_CzyPodczasOtwarcia],[KNT_CzyPodczasZamkniecia],[KNT_CzyJednorazowo],[KNT_Tresc],[KNT_CzyHotelowa]  FROM [KNT_KontrahenciNotatki] where KNT_KONID=" + pIDKontrahenta.ToString();
         return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }
      #endregion 

      //UWAGA: Zmianiając wynik tej funkcji trzeba zmienić
      //funkcję IloscRekordowfnKON_ListaKontrahentowFiltrowana

      #region fnKON_ListaKontrahentowFiltrowana & IloscRekordowfnKON_ListaKontrahentowFiltrowana
      public static DataSet fnKON_ListaKontrahentowFiltrowana(Narzedzia.SqlPolaczenie p_sqlPolaczenie, string p_strFiltr, string p_strWhere)
      {
          // The filter text is passed to the function as one quoted argument.
          string strSQL = "select * from dbo.fnKON_ListaKontrahentowFiltrowana('" + Narzedzia.SqlKonw.Str(p_strFiltr) + "')";

          // p_strWhere must not be null, because Length is read from it. An empty string adds no
          // WHERE clause, and any other text is appended as it stands after WHERE.
          if (p_strWhere.Length > 0)
          {
              strSQL += " WHERE " + p_strWhere;
          }

          // ORDER BY has to come after the optional WHERE, so it is appended last.
          strSQL += " ORDER BY KOG_Nazwa, KON_Nazwa";

          return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }
      public static int IloscRekordowfnKON_ListaKontrahentowFiltrowana(Narzedzia.SqlPolaczenie p_sqlPolaczenie, string p_strFiltr, string p_strWhere)
      {
          // Builds the same FROM and WHERE as fnKON_ListaKontrahentowFiltrowana but without ORDER
          // BY, so the count matches the rows that method would return.
          string strSQL = "select count(*) from dbo.fnKON_ListaKontrahentowFiltrowana('" + Narzedzia.SqlKonw.Str(p_strFiltr) + "')";

          if (p_strWhere.Length > 0)
          {
              strSQL +=" WHERE "+p_strWhere;
          }

          return (int)WartoscZwracana(SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL));
      }

      #endregion 

      public static DataSet ListaKontrahentowBezZablokowanych(Narzedzia.SqlPolaczenie p_sqlPolaczenie,int kontrahentaId,bool CzyTylkoDostawcy, bool CzyTylkoDostawcyDoWczytywania)
      {
          // This overload returns a fresh DataSet that bypasses the cache, and it drops blocked
          // contractors with a WHERE on KON_CzyZablokowany.
          string strSQL = "select * from dbo.fnKON_ListaKontrahentow(" + Narzedzia.SqlKonw.Int(kontrahentaId) + "," + Narzedzia.SqlKonw.Bol(CzyTylkoDostawcy) + "," + Narzedzia.SqlKonw.Bol(CzyTylkoDostawcyDoWczytywania) + ") where KON_CzyZablokowany = 0";
         return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }

      public static DataSet ListaLinijekNiepodlegajacychVATDoOdlaczenia(Narzedzia.SqlPolaczenie P, string Lista)
      {
         // The whole list is sent as one quoted string argument. How it is split is left to the
         // SQL function.
         return SqlExec.PobierzDataSet(P, "select * from fnDSL_LinijkiNiepodlegajaceVATDoOdlaczenia('" + Narzedzia.SqlKonw.Str(Lista) + "')");
      }

      public static int KontrahentDoWycenyRezerwacji(Narzedzia.SqlPolaczenie P, int KOgolny, int KLinijki)
      {
         // The scalar function's single value is read from the returned set and cast to int.
         return (int)WartoscZwracana(SqlExec.PobierzDataSet(P, "select dbo.fnKON_WyborKontrahentaDoWycenyRezerwacji(" + Narzedzia.SqlKonw.Int(KOgolny)
            + "," + Narzedzia.SqlKonw.Int(KLinijki) + ")"));
      }

      public static DataSet ListaKontrahentowDoWysylkiZapytaniaOfertowego(Narzedzia.SqlPolaczenie P)
      {
          // The function takes no arguments, so every call runs the same query.
          return SqlExec.PobierzDataSet(P, "Select * from fnKON_ListaKontrahentowDowysylkiZapytanOfertowych()");
      }


      /// <summary>
      /// Returns true after reloading or patching the shared cache, and false only when the patch
      /// step throws.
      /// </summary>
      public static bool DodajKontrahentaDoBuforaZZablokwanymi(Narzedzia.SqlPolaczenie P, int KONID)
      {
          // The three checks run in this order so that Tables and Tables[0] are never touched on a
          // null or empty set. In each of these cases the whole list is loaded through
          // ListaKontrahentowZZablokowanymi, and KONID is not looked up separately.
          if (Bufor.KON_Kontrahenci_Skrocona_ListaZZablokowanymi == null)
          {
              SqlKomendy.ListaKontrahentowZZablokowanymi(P);
              return true;
          }

          if (Bufor.KON_Kontrahenci_Skrocona_ListaZZablokowanymi.Tables.Count == 0)
          {
              SqlKomendy.ListaKontrahentowZZablokowanymi(P);
              return true;
          }

          if (Bufor.KON_Kontrahenci_Skrocona_ListaZZablokowanymi.Tables[0].Rows.Count == 0)
          {
              SqlKomendy.ListaKontrahentowZZablokowanymi(P);
              return true;
          }

          try
          {
              // Uses the same function as the cached list, with flags 0,0, so the returned columns
              // line up by position with the cached table.
              DataSet DS = SqlExec.PobierzDataSet(P, "select * from dbo.fnKON_ListaKontrahentow(" + Narzedzia.SqlKonw.Int(KONID) + ",0,0)");
              foreach (DataRow DR in DS.Tables[0].Rows)
              {
                  // Looks up cached rows whose KON_ID equals the fetched one. For example, a
                  // fetched id of 42 gives the filter "KON_ID = 42 ".
                  DataRow[] DRS = Bufor.KON_Kontrahenci_Skrocona_ListaZZablokowanymi.Tables[0].Select(String.Format("KON_ID = {0} ", DR["KON_ID"].ToString()), String.Empty);
                  // Exactly one match is overwritten in place. Any other count, including zero,
                  // makes the fetched values be added as a new row.
                  if (DRS.Length == 1)
                  {
                      // Copies by column index, which relies on both tables having the same column
                      // order.
                      for (int a = 0; a < DR.ItemArray.Length; a++)
                      {
                          DRS[0][a] = DR.ItemArray[a];
                      }
                  }
                  else
                  {
                      Bufor.KON_Kontrahenci_Skrocona_ListaZZablokowanymi.Tables[0].Rows.Add(DR.ItemArray);
                  }
              }
              // AcceptChanges marks the patched and added rows as unchanged, so the cache does not
              // report them as pending edits.
              Bufor.KON_Kontrahenci_Skrocona_ListaZZablokowanymi.Tables[0].AcceptChanges();
          }
          catch
          {
              // Any failure, whether in the query or in the copy, returns false. Rows already
              // changed before the failure keep their new values, with their pending-change state
              // intact.
              return false;
          }

          return true;

      }

      public static string CiagDSLIDDlaCiaguDSRID(Narzedzia.SqlPolaczenie Polaczenie, string ciagDSRID)
      {
         string strSQL = "select dbo.fnDSL_CiagDSLIDDlaCiagDSRID('" + Narzedzia.SqlKonw.Str(ciagDSRID) + "') as Wynik";
         DataSet DS = SqlExec.PobierzDataSet(Polaczenie, strSQL);
         // If the result is null, has no tables or has no rows, the method falls through to
         // String.Empty.
         if ((DS != null) && (DS.Tables.Count > 0) && (DS.Tables[0].Rows.Count > 0))
         {
            // The first column of the first row is converted by String2String.
            return Narzedzia.WalkaZNullami.String2String(DS.Tables[0].Rows[0].ItemArray[0]);
         }
         return String.Empty;
      }

      public static string UstawienieImportuUniwersalnegoKontrahenta(Narzedzia.SqlPolaczenie P, int KONID)
      {
         // Same null-safe, first-cell read as CiagDSLIDDlaCiaguDSRID. An empty string stands for a
         // missing result.
         DataSet DS =  SqlExec.PobierzDataSet(P, "select dbo.fnKON_UstawienieImportuUniwersalnegoDlaKontrahenta(" + Narzedzia.SqlKonw.Int(KONID) + ")");
         if ((DS != null) && (DS.Tables.Count > 0) && (DS.Tables[0].Rows.Count > 0))
         {
            return Narzedzia.WalkaZNullami.String2String(DS.Tables[0].Rows[0].ItemArray[0]);
         }
         return String.Empty;
      }

       public static bool ZapiszUstawienieImportuUniweralnegoKontrahenta(Narzedzia.SqlPolaczenie P, int KONID, string Dane)
      {
         string strSQL = "declare @I int exec @I=spKON_ZapiszUstawienieKolumnExportuUniwersalnego " + Narzedzia.SqlKonw.Int(KONID) + ",'";
          strSQL += Narzedzia.SqlKonw.Str(Dane) + "' select @i as Wynik";
         // Success means a return code above 0. Zero or a negative code gives false.
         return WartoscZwracana(P, strSQL) > 0;
      }

       public static DataSet SprawdzGoscia(Narzedzia.SqlPolaczenie P, int KONID,int OPRID)
       {
         // Both ids go through SqlKonw.Int before being joined into the function call.
         return SqlExec.PobierzDataSet(P, "select * from fnKON_DaneJednegoGosciaHotelowego ("+Narzedzia.SqlKonw.Int(KONID)+","+Narzedzia.SqlKonw.Int(OPRID)+")");
       }

       public static DataSet DanePodstawoweGosciaHotelowego(Narzedzia.SqlPolaczenie P, int KONID)
       {
          return SqlExec.PobierzDataSet(P, "select * from fnKON_DanePodstawoweGosciaHotelowego (" + Narzedzia.SqlKonw.Int(KONID) + ")");
       }

      public static DataSet ListaKontrahentowZZablokowanymi(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
      {
          // Loads every contractor, blocked ones included (arguments 0,0,0), ordered by KON_ID.
          // The cache field and its read-time field are passed by ref with the table name
          // KON_Kontrahenci. The BindingSource overload of ListaKontrahentowBezZablokowanych fills
          // the same cache field with a query ordered by KON_Nazwa.
          return PobierzDoBufora(p_sqlPolaczenie, ref Bufor.KON_Kontrahenci_Skrocona_ListaZZablokowanymi, "KON_Kontrahenci", ref Bufor.KON_Kontrahenci_Skrocona_ListaZZablokowanymi_DataOdczytu,
             "select * from dbo.fnKON_ListaKontrahentow( 0,0,0) order by KON_ID");
      }

      public static DataSet ListaDostawcow(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
      {
          // Uses separate cache fields from the full list. The middle flag set to 1 restricts the
          // list to suppliers, and blocked ones are dropped.
          return PobierzDoBufora(p_sqlPolaczenie, ref Bufor.KON_Kontrahenci_ListaDostawcow, "KON_Kontrahenci", ref Bufor.KON_Kontrahenci_ListaDostawcow_DataOdczytu,
             "select * from dbo.fnKON_ListaKontrahentow( 0,1,0) where KON_CzyZablokowany = 0 order by KON_ID");
      }

      public static int IloscKontrahentow(Narzedzia.SqlPolaczenie P)
      {
         // Counts every row of the table, blocked contractors included, without taking shared
         // locks.
         return (int)WartoscZwracana(P, "select count(KON_ID) as I from KON_Kontrahenci with (nolock)");
      }

      public static int KontrahentPrzypisanyDoLokalu(Narzedzia.SqlPolaczenie P, int LOKID)
      {
         // Returns the contractor id that the scalar function gives for a premises id.
         return (int)WartoscZwracana(P, "select dbo.fnKON_KontrahentPrzypisanyDoLokalu(" + Narzedzia.SqlKonw.Int(LOKID) + ")");
      }

      public static BindingSource ListaKontrahentowBezZablokowanych(Narzedzia.SqlPolaczenie p_sqlPolaczenie, bool CzyTylkoDostawcy, bool CzyTylkoDostawcyDoWczytywania)
      {
         // Exceptions while loading are swallowed, so the BindingSource may have no data source,
         // but its filter is still set.
         BindingSource BS = new BindingSource();
         try
         {
            BS.DataSource = PobierzDoBufora(p_sqlPolaczenie, ref Bufor.KON_Kontrahenci_Skrocona_ListaZZablokowanymi, "KON_Kontrahenci", ref Bufor.KON_Kontrahenci_Skrocona_ListaZZablokowanymi_DataOdczytu,
                                      "select * from dbo.fnKON_ListaKontrahentow(0,0,0) ORDER BY KON_Nazwa").Tables[0];
         }
         catch { };
         // The filter always hides blocked rows and adds supplier conditions on request. For
         // example, true and false give "KON_CzyZablokowany = 0  and KON_CZyDostawca = true", and
         // false and true give "KON_CzyZablokowany = 0  and KON_TSZID>0".
         BS.Filter = "KON_CzyZablokowany = 0 " + (CzyTylkoDostawcy ? " and KON_CZyDostawca = true" : "") + (CzyTylkoDostawcyDoWczytywania ? " and KON_TSZID>0" : "");
         return BS;
      }

      public static DataSet ListaKontrahentowDlaOperatora(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int p_iOPRID)
      {
          // Delegates with p_bWTle set to false.
          return SqlKomendy.ListaKontrahentowDlaOperatora(p_sqlPolaczenie, p_iOPRID , false);
      }

      public static DataSet ListaKontrahentowDlaOperatoraZFiltrowaniem(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int p_iOPRID, String p_strFiltr, int KONID)
      {
          // The filter is trimmed before conversion, so p_strFiltr must not be null.
          string strSQL = "select * from fnKON_ListaKontrahentowDlaOperatoraZFiltrem('" + Narzedzia.SqlKonw.Str(p_strFiltr.Trim()) + "'," + Narzedzia.SqlKonw.Int(p_iOPRID) + "," + Narzedzia.SqlKonw.Int(KONID) + ")";
          return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }

      public static DataSet ListaKontrahentowDlaOperatoraDoRezerwacji(Narzedzia.SqlPolaczenie p_sqlPolaczenie, String p_strFiltr, int p_iOPRID)
      {
         // As with the filtered variant, a null p_strFiltr throws on Trim.
         string strSQL = "select * from fnKON_ListaKontrahentowDlaOperatoraDoRezerwacji('" + Narzedzia.SqlKonw.Str(p_strFiltr.Trim()) + "'," + Narzedzia.SqlKonw.Int(p_iOPRID) +  ")";
         return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }

      public static DataSet ListaKontrahentowDlaOperatora(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int p_iOPRID, bool p_bWTle)
      {
         // jesli duza baza klientow to od razu zwroc brak danych i zwroc zawsze pusty znier
         if (Narzedzia.Parametry.CzyDuzaBazaKlientow)
         {
             // On a large database the cache is filled once, with operator 0, contractor 0 and a
             // fixed filter string. Every later call returns that same DataSet whatever p_iOPRID
             // is.
             if (Bufor.KON_Kontrahenci_Dla_Operatora == null)
             {
                 Bufor.KON_Kontrahenci_Dla_Operatora = SqlKomendy.ListaKontrahentowDlaOperatoraZFiltrowaniem(p_sqlPolaczenie, 0, "FakeFiltr4KONToHaveDS", 0);
             }
             return Bufor.KON_Kontrahenci_Dla_Operatora;
         }
         // Otherwise the timestamp-based cache in BuforNew is used. It watches the KON_Kontrahenci
         // table and passes p_bWTle through.
         return BuforNew.PobierzDoBuforaTimestamp(p_sqlPolaczenie, new string[] { "KON_Kontrahenci" }, "select * from dbo.fnKON_ListaKontrahentowDlaOperatora('', 0,0,0," + Narzedzia.SqlKonw.Int(p_iOPRID) + ")",p_bWTle);
      }

      public static DataSet ListaKontrahentowTelefon(Narzedzia.SqlPolaczenie p_sqlPolaczenie, String p_strNumerTelefonu)
      {
          // The phone number is passed as one quoted string argument.
          string strSQL = "select * from dbo.fnKON_ListaKontrahentowTelefon('" + Narzedzia.SqlKonw.Str(p_strNumerTelefonu) + "')";
          return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }

      public static DataSet PobierzKontrahenta(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int p_iIDKontrahenta)
      {
          string strSQL = "select * from fnKON_PobierzKontrahenta("+p_iIDKontrahenta+")";
          return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);
      }

      public static int PobierzKontrahentaIdPoParametrach(Narzedzia.SqlPolaczenie polaczenieSql, string imie, string nazwisko, string email)
      {
          // Three strings are placed into quoted positional arguments with string.Format, each
          // converted by SqlKonw.Str first.
          var strSQL = string.Format("SELECT dbo.fnKON_PobierzKontrahentIdPoParametrach('{0}', '{1}' ,'{2}')", Narzedzia.SqlKonw.Str(imie), Narzedzia.SqlKonw.Str(nazwisko), Narzedzia.SqlKonw.Str(email));
          
          // The scalar result is converted by Int2Int before being returned.
          return Narzedzia.WalkaZNullami.Int2Int(SqlExec.WykonajFunkcjeSkalarna(polaczenieSql, strSQL));
      }


      public static int PobierzKontrahentaIdOnLine(Narzedzia.SqlPolaczenie polaczenieSql, string imie, string nazwisko, string email,string telefon,string miasto,string kodPocztowy)
      {
         var strSQL = string.Format("SELECT dbo.fnKON_PobierzKontrahentIdOnLine('{0}', '{1}' ,'{2}','{3}','{4}','{5}')", Narzedzia.SqlKonw.Str(imie), Narzedzia.SqlKonw.Str(nazwisko), Narzedzia.SqlKonw.Str(email), Narzedzia.SqlKonw.Str(telefon), Narzedzia.SqlKonw.Str(miasto), Narzedzia.SqlKonw.Str(kodPocztowy));
         return Narzedzia.WalkaZNullami.Int2Int(SqlExec.WykonajFunkcjeSkalarna(polaczenieSql, strSQL));
      }

      public static int PobierzKontrahentaFirmeIdPoParametrach(Narzedzia.SqlPolaczenie polaczenieSql, string NIP,string KodPocztowy)
      {
          // Tax number and postal code are the only lookup keys for a company.
          var strSQL = string.Format("SELECT dbo.fnKON_PobierzKontrahentIdFirmePoParametrach('{0}', '{1}')", Narzedzia.SqlKonw.Str(NIP), Narzedzia.SqlKonw.Str(KodPocztowy));

         int k = 0;

         // Any exception yields 0, the same value a failed lookup would give, so callers cannot
         // tell the two apart.
         try
         {
            k = Narzedzia.WalkaZNullami.Int2Int(SqlExec.WykonajFunkcjeSkalarna(polaczenieSql, strSQL));
         }
         catch (Exception)
         {
            k = 0;
         }
         return k;

      }

      public static int DodajKontrahentaDlaRezerwacjiOnline(Narzedzia.SqlPolaczenie polaczenieSql, string imie, string nazwisko, string email,
          string telefon, string ulica,string miasto, string kodPocztowy,string NIP,bool CzyFirma, byte KPWID, string Skrot)
      {
          // The time is read once, so every part of a generated short name comes from the same
          // instant.
          var now = DateTime.Now;
            System.Data.SqlClient.SqlCommand sqlKomenda = new System.Data.SqlClient.SqlCommand("spEdytujDodajKontrahentaDlaRezerwacjiOnline");
            sqlKomenda.CommandType = CommandType.StoredProcedure;
            // AddWithValue infers SQL types from the .NET values: strings become nvarchar, the
            // bool becomes bit and the byte becomes tinyint.
            sqlKomenda.Parameters.AddWithValue("@Imie", imie);
            sqlKomenda.Parameters.AddWithValue("@Nazwisko", nazwisko);
            sqlKomenda.Parameters.AddWithValue("@Email", email);
            sqlKomenda.Parameters.AddWithValue("@Telefon", telefon);
            sqlKomenda.Parameters.AddWithValue("@Ulica", ulica);
            sqlKomenda.Parameters.AddWithValue("@Miasto", miasto);
            sqlKomenda.Parameters.AddWithValue("@KodPocztowy", kodPocztowy);
            sqlKomenda.Parameters.AddWithValue("@NIP", NIP);
            sqlKomenda.Parameters.AddWithValue("@CzyFirma", CzyFirma);
            // Skrot must not be null. When it is empty, the short name is "OL" plus a four-digit
            // year, then two-digit month, day, hour, minute and second, then three-digit
            // milliseconds, 19 characters in all.
            if (Skrot.Length > 0)
            {
               sqlKomenda.Parameters.AddWithValue("@KON_Skrot", Skrot);
            }
            else
                sqlKomenda.Parameters.AddWithValue("@KON_Skrot", "OL" + now.Year.ToString() + now.Month.ToString("D2") + now.Day.ToString("D2") + now.Hour.ToString("D2") + now.Minute.ToString("D2") + now.Second.ToString("D2") + now.Millisecond.ToString("D3"));
            sqlKomenda.Parameters.AddWithValue("@KPWID", KPWID);
            // An output parameter @ret is declared. The method's result, however, comes from the
            // return-value parameter.
            sqlKomenda.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ret", System.Data.SqlDbType.Int)).Direction = ParameterDirection.Output;
            SqlParameter sqlResult = sqlKomenda.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
            sqlResult.Direction = ParameterDirection.ReturnValue;
            // WykonajProcedure's own result is ignored here, unlike in the spKNT methods. The
            // procedure's return code is returned directly.
            SqlExec.WykonajProcedure(polaczenieSql, sqlKomenda);
            return Narzedzia.WalkaZNullami.Int2Int(sqlResult.Value);
      }

       public static DataSet ListaGrupKontrahentowDlaOperatora(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int p_iOPRID)
       {
          // When the semaphore OLDKOG4OPR equals "1", the list is queried directly on every call
          // and no cache is used.
          if (Narzedzia.Semafory._WartoscSemafora("OLDKOG4OPR") == "1")
          {
              string SQL = "select * from fnKOG_ListaGrupKontrahentowDlaOperatora(" + Narzedzia.SqlKonw.Int(p_iOPRID) + ") order by KOG_CzyWidocznaDlaOperatora desc,KOG_Nazwa";
           return SqlExec.PobierzDataSet(p_sqlPolaczenie, SQL);
          }

          // One cache holds the group list for a single operator. When the operator differs from
          // the last one, the read time is set to DateTime.MinValue, so it is older than any real
          // read, and the new operator id is remembered.
          if (m_iOPR_ID4ListaGrupKontrahentowDlaOperatora != p_iOPRID)
          {
             Bufor.KOG_Kontrahenci_Dla_Operatora_DataOdczytu = DateTime.MinValue;
             m_iOPR_ID4ListaGrupKontrahentowDlaOperatora = p_iOPRID;
          }
          return PobierzDoBufora(p_sqlPolaczenie, ref Bufor.KOG_Kontrahenci_Dla_Operatora, "KOG_KontrahenciGrupy", ref Bufor.KOG_Kontrahenci_Dla_Operatora_DataOdczytu,
             "select * from fnKOG_ListaGrupKontrahentowDlaOperatora(" + Narzedzia.SqlKonw.Int(p_iOPRID) + ") order by KOG_CzyWidocznaDlaOperatora desc,KOG_Nazwa");
       }

       public static DataSet ParametryDomyslneGrupyOperatorow(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int KOGID)
       {
           // Returns the default settings of one contractor group.
           string strSQL = "select * from fnKOG_ParametryDomyslneGrupy(" + Narzedzia.SqlKonw.Int(KOGID) + ")";
           return SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL);      
       }


      public static DataSet ListaGrupKontrahentow(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
      {
         // Lists all groups. A constant KOG_CzyWidocznaDlaOperatora column set to bit 1 gives
         // every row the same column name the operator-specific group function returns.
         return PobierzDoBufora(p_sqlPolaczenie, ref Bufor.GrupyKontrahentow, "KOG_KontrahenciGrupy", ref Bufor.DataOdczytuGrupKontrahentow,
                "select KOG_ID, KOG_Skrot, KOG_Nazwa, KOG_Opis, KOG_CzyDodawanieWPOS, convert(bit,1) as KOG_CzyWidocznaDlaOperatora, KOG_IloscDniPrzedluzeniaKarencji from dbo.KOG_KontrahenciGrupy ");
      }

      public static DataSet ListaTypowKontrahentow(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
      {
          // Only contractor types with an id below 3 are loaded into the type cache.
          return PobierzDoBufora(p_sqlPolaczenie, ref Bufor.TypyKontrahentow, "KOT_KontrahenciTypy", ref Bufor.DataOdczytuTypowKontrahentow,
          "select KOT_ID, KOT_Skrot, KOT_Nazwa from dbo.KOT_KontrahenciTypy where KOT_ID<3");
      }

      public static bool UsunKontrahenta(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int IDKontrahenta)
      {
          // The procedure's return code is selected back as Wynik, and a value above 0 counts as a
          // successful delete.
          string strSQL = "declare @i int exec @i=spKON_UsunKOntrahenta " + Narzedzia.SqlKonw.Int(IDKontrahenta) + " select @i as Wynik";

          return WartoscZwracana(SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL)) > 0;
      }
      #region import/eksport karteczek

      public static int spKON_EdytujKontrahentowZPliku(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int p_iOPR_ID, int p_iSTA_ID, int p_iTypImportu, string p_strListaKart,string p_strNazwaPliku)
      {
          string strSQL = string.Empty;
          // Arguments are positional: operator, station, import type, card list, then file name.
          strSQL = "declare @WynikOperacji int exec @WynikOperacji = spKON_EdytujKontrahentowZPliku ";
          strSQL += Narzedzia.SqlKonw.Int(p_iOPR_ID) + ",";
          strSQL += Narzedzia.SqlKonw.Int(p_iSTA_ID) + ",";
          strSQL += Narzedzia.SqlKonw.Int(p_iTypImportu) + ",";
          strSQL += "'" + Narzedzia.SqlKonw.Str(p_strListaKart) + "'," + "'"+Narzedzia.SqlKonw.Str(p_strNazwaPliku)+"'";
          strSQL += " select @wynikOperacji as WynikOperacji";
          // The two extra false arguments are passed on to PobierzDataSet unchanged. The return
          // code is then cast to int.
          return (int)WartoscZwracana(SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL,false,false));
          
      }

      public static int spKOS_OdczytajOperacjeZPliku(Narzedzia.SqlPolaczenie p_sqlPolaczenie, int p_iSTA_ID, int p_iOPR_ID, int p_iTypImportu, string p_strListaKart)
      {
          string strSQL = string.Empty;
          // This procedure takes the station id before the operator id, the reverse of
          // spKON_EdytujKontrahentowZPliku, and has no file-name argument.
          strSQL = "declare @WynikOperacji int exec @WynikOperacji = spKOS_OdczytajOperacjeZPliku ";
          strSQL += Narzedzia.SqlKonw.Int(p_iSTA_ID) + ",";
          strSQL += Narzedzia.SqlKonw.Int(p_iOPR_ID) + ",";
          strSQL += Narzedzia.SqlKonw.Int(p_iTypImportu) + ",";
          strSQL += "'" + Narzedzia.SqlKonw.Str(p_strListaKart) + "'";
          strSQL += " select @wynikOperacji as WynikOperacji";
          return (int)WartoscZwracana(SqlExec.PobierzDataSet(p_sqlPolaczenie, strSQL));
      }


      #endregion 

   }
}
