/*
 * Models one SQL Server user table: its columns, keyed by name and by column order, the foreign
 * keys where it is the referencing or the referenced side, the primary key column name, a custom
 * save procedure name and an identity flag. KonwertujDoStrukturyBazy builds the whole set of
 * tables from DataSets filled by the PolecenieTabele, PolecenieKolumny and PolecenieKluczeObce
 * queries, plus two optional DataSets. It must run in that order: tables, then columns, then
 * foreign keys, then substitutions and custom save procedures, because each later step finds its
 * table by name in the dictionary built earlier. ListaKolumn turns the ordered columns into
 * comma-separated SQL column text, and Clone makes a deep copy.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

namespace BelleLor
{
    /// <summary>
    /// Obiekt reprezentujacy strukture tabeli w bazie danych
    /// </summary>
    public class Tabela : ICloneable
    {
        #region zmienne

        /// <summary>
        /// nazwa tabeli
        /// </summary>
        private string m_nazwa = "";

        /// <summary>
        /// lista kolumn w tabeli
        /// </summary>
        private Dictionary<string, KolumnaTabeli> m_kolumny = new Dictionary<string, KolumnaTabeli>();

        /// <summary>
        /// Lista kluczy obcych powiazana z tabelami
        /// </summary>
        private Dictionary<string, KluczObcy> m_kluczeObce = new Dictionary<string, KluczObcy>();

        /// <summary>
        /// Lista kluczy obcych powiazana z tabelami
        /// </summary>
        private Dictionary<string, KluczObcy> m_referencyjneKluczeObce = new Dictionary<string, KluczObcy>();

        /// <summary>
        /// Posortowane kolumny w tabeli
        /// </summary>
        private SortedList<int, KolumnaTabeli> m_posortowaneKolumny = new SortedList<int, KolumnaTabeli>();

        /// <summary>
        /// Zmienna przechowuje nazwe kolumny bedacej kluczem glownym tabeli
        /// </summary>
        private string m_PK = "";

        /// <summary>
        /// Zmienna zawierajaca nazwe procedury odpowiedzialnej za niestandardowy zapis
        /// </summary>
        private string m_niestandardowyZapis = "";

        /// <summary>
        /// Zmienna ktora zawiera informacje czy tabela posiada kolumne Identity
        /// </summary>
        private bool m_czyMaKolumneIdentity = false;

        #endregion

        /// <summary>
        /// Nazwa tabeli
        /// </summary>
        public string Nazwa
        {
            get { return m_nazwa; }
            // Set the name before adding foreign keys, because DodajKluczObcy compares each key's
            // table names with this value. Prefiks and the default PK are also worked out from it.
            set { m_nazwa = value; }
        }
        /// <summary>
        /// Lista kolumn w tabeli
        /// </summary>
        public Dictionary<string, KolumnaTabeli> Kolumny
        {
            get { return m_kolumny; }
            // Replacing the dictionary leaves PosortowaneKolumny, m_PK and the identity flag
            // unchanged. DodajKolumne is the method that updates all of them together.
            set { m_kolumny = value; }
        }
        /// <summary>
        /// Lista kluczy obcych powiazana z tabeli
        /// </summary>
        public Dictionary<string, KluczObcy> KluczeObce
        {
            get { return m_kluczeObce; }
            set { m_kluczeObce = value; }
        }
        /// <summary>
        /// Lista kluczy obcych powiazana z tabeli
        /// </summary>
        public Dictionary<string, KluczObcy> ReferencyjneKluczeObce
        {
            get { return m_referencyjneKluczeObce; }
            set { m_referencyjneKluczeObce = value; }
        }
        /// <summary>
        /// Posortowane kolumny w tabeli
        /// </summary>
        public SortedList<int, KolumnaTabeli> PosortowaneKolumny
        {
            get { return m_posortowaneKolumny; }
            set { m_posortowaneKolumny = value; }
        }
        /// <summary>
        /// Nazwa kolumny bedacej kluczem glownym tabeli
        /// </summary>
        public string PK
        {
            get
            {
                // An empty m_PK means no added column was flagged as primary key. The name is then
                // built from the prefix, so a table named Klienci gives Kli_ID.
                if (!String.IsNullOrEmpty(m_PK))
                {
                    return m_PK;
                }
                return Prefiks + "_ID";
            }
        }
        /// <summary>
        /// Nazwa niestandardowej procedury zapisu
        /// </summary>
        public string NiestandardowyZapis
        {
            get { return m_niestandardowyZapis; }
            set { m_niestandardowyZapis = value; }
        }
        /// <summary>
        /// Informacja czy tabela posiada kolumne Identity
        /// </summary>
        public bool CzyMaKolumneIdentity
        {
            get { return m_czyMaKolumneIdentity; }
            set { m_czyMaKolumneIdentity = value; }
        }
        /// <summary>
        /// Funkcja dodaje kolumne do listy kolumn tabeli
        /// </summary>
        public void DodajKolumne(KolumnaTabeli kolumna)
        {
            // Both Add calls throw ArgumentException on a duplicate key, so column names and
            // column numbers must each be unique within the table.
            m_kolumny.Add(kolumna.Nazwa, kolumna);
            m_posortowaneKolumny.Add(kolumna.Numer, kolumna);

            // With a composite key, every key column passes this check and the last one added
            // overwrites m_PK.
            if (kolumna.CzyKluczGlownyTabeli)
            {
                m_PK = kolumna.Nazwa;
            }
            // This method only ever sets the flag to true; it never resets it to false.
            if (kolumna.CzyIdentity)
            {
                m_czyMaKolumneIdentity = true;
            }
        }
        /// <summary>
        /// Metoda dodaje klucz obcy do listy kluczy obcych
        /// </summary>
        public void DodajKluczObcy(KluczObcy klucz)
        {
            // A key goes into KluczeObce when this table is the referencing side and into
            // ReferencyjneKluczeObce when it is the referenced side. A key whose table references
            // itself lands in both. A name already present is skipped without error.
            if ((klucz.Tabela == m_nazwa)
                && (!m_kluczeObce.ContainsKey(klucz.Nazwa)))
            {
                m_kluczeObce.Add(klucz.Nazwa, klucz);
            }

            if ((klucz.TabelaReferencyjna == m_nazwa)
                && (!m_referencyjneKluczeObce.ContainsKey(klucz.Nazwa)))
            {
                m_referencyjneKluczeObce.Add(klucz.Nazwa, klucz);
            }
        }
        /// <summary>
        /// Metoda usuwa klucz obcy z listy kluczy obcych
        /// </summary>
        public void UsunKluczObcy(KluczObcy klucz)
        {
            // The key is removed by name from both dictionaries, and a name missing from either is
            // ignored.
            if (m_kluczeObce.ContainsKey(klucz.Nazwa))
            {
                m_kluczeObce.Remove(klucz.Nazwa);
            }

            if(m_referencyjneKluczeObce.ContainsKey(klucz.Nazwa))
            {
                m_referencyjneKluczeObce.Remove(klucz.Nazwa);
            }
        }
        /// <summary>
        /// Metoda sprawdzajaca rownowaznosc dwoch tabeli
        /// </summary>
        /// <returns>Zwraca true, jezeli obiekty sa identyczne</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            Tabela tabela = obj as Tabela;
            if (tabela == null)
            {
                return false;
            }

            // Because the counts match and every name on this side is checked in the other,
            // passing the loop means both tables have exactly the same column names. The table
            // name, keys, PK and save procedure are not compared.
            if (Kolumny.Count != tabela.Kolumny.Count)
            {
                return false;
            }

            foreach (string nazwaKolumny in Kolumny.Keys)
            {
                if (!tabela.Kolumny.ContainsKey(nazwaKolumny))
                {
                    return false;
                }
                if (!Kolumny[nazwaKolumny].Equals(tabela.Kolumny[nazwaKolumny]))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Funkcja skrotu 
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Funkcja klonujaca obiekt tabeli
        /// </summary>
        /// <returns>Zwraca sklonowany obiekt tabeli</returns>
        public object Clone()
        {
            // The sorted column list refers to the same cloned column objects as Kolumny.
            Tabela tabela = new Tabela();
            tabela.Nazwa = Nazwa;
            // m_PK is copied raw rather than through PK, which has no setter, so an unset primary
            // key still falls back to the prefix in the copy.
            tabela.m_PK = m_PK;
            tabela.m_niestandardowyZapis = m_niestandardowyZapis;
            tabela.m_czyMaKolumneIdentity = m_czyMaKolumneIdentity;

            foreach (KeyValuePair< string, KolumnaTabeli> kolumna in Kolumny)
            {
                // Each column is cloned, so changing a column in the copy does not touch the
                // source table.
                tabela.Kolumny.Add(kolumna.Key, (KolumnaTabeli)kolumna.Value.Clone());
            }
            foreach (KeyValuePair<int, KolumnaTabeli> kolumna in PosortowaneKolumny)
            {
                tabela.PosortowaneKolumny.Add(kolumna.Key, tabela.Kolumny.ContainsKey(kolumna.Value.Nazwa)
                    ? tabela.Kolumny[kolumna.Value.Nazwa]
                    : (KolumnaTabeli)kolumna.Value.Clone());
            }
            // Each dictionary clones its own keys. A self-referencing key that is one shared
            // object in the source therefore becomes two separate objects in the copy.
            foreach (KeyValuePair< string, KluczObcy> klucz in KluczeObce)
            {
                tabela.KluczeObce.Add(klucz.Key, (KluczObcy)klucz.Value.Clone());
            }
            foreach (KeyValuePair< string, KluczObcy> klucz in ReferencyjneKluczeObce)
            {
                tabela.ReferencyjneKluczeObce.Add(klucz.Key, (KluczObcy)klucz.Value.Clone());
            }

            return tabela;
        }
        /// <summary>
        /// Metoda wyliczajaca liste wszystkich kolumn tabeli w postaci tekstu
        /// </summary>
        /// <returns>Zwraca liste kolumn w postaci tekstu posortowanych wedlug pozycji w tabeli</returns>
        public string ListaKolumn()
        {
            // Lists every column under its own name and includes timestamp columns.
            return ListaKolumn(false, false);
        }
        /// <summary>
        /// Metoda wyliczajaca liste kolumn tabeli w postaci tekstu
        /// </summary>
        /// <returns>Zwraca liste kolumn w postaci tekstu posortowanych wedlug pozycji w tabeli</returns>
        public string ListaKolumn(bool listujTylkoPK)
        {
            // Keeps timestamp columns in the list.
            return ListaKolumn(listujTylkoPK, false);
        }
        /// <summary>
        /// Metoda wyliczajaca liste kolumn tabeli w postaci tekstu
        /// </summary>
        /// <returns>Zwraca liste kolumn w postaci tekstu posortowanych wedlug pozycji w tabeli</returns>
        public string ListaKolumn(bool listujTylkoPK, bool pominTimestamp)
        {
            // The text follows m_posortowaneKolumny, so columns appear in ascending Numer order.
            string listaPol = "";
            foreach (KeyValuePair< int, KolumnaTabeli> kolumna in m_posortowaneKolumny)
            {
                KolumnaTabeli k = kolumna.Value;

                // Timestamp columns can be left out, for example from lists used to write values,
                // by passing pominTimestamp.
                if (pominTimestamp && k.Typ == "timestamp")
                {
                    continue;
                }

                // The test uses Prefiks + "_ID" and not the PK property. For table Zamowienia with
                // Zam_ID, Opis and a timestamp column Wersja, ListaKolumn(true, true) gives
                // "Zam_ID, NULL AS Opis".
                if (!listujTylkoPK || k.Nazwa == Prefiks + "_ID")
                {
                    listaPol += k.Nazwa + ", ";
                }
                else
                {
                    listaPol += "NULL AS " + k.Nazwa + ", ";
                }
            }
            // Cuts the trailing ", ". If nothing was written, because the table has no columns or
            // only skipped timestamps, the string is empty and Substring throws
            // ArgumentOutOfRangeException.
            return listaPol.Substring(0, listaPol.Length - 2);
        }
        /// <summary>
        /// Prefiks, bedacy trzema pierwszymi literami nazwy tabeli
        /// </summary>
        public string Prefiks
        {
            // Takes the first three characters, so Klienci gives Kli. A name shorter than three
            // characters makes Substring throw ArgumentOutOfRangeException.
            get { return m_nazwa.Substring(0, 3); }
        }
        /// <summary>
        /// Metoda wyliczajaca liste tabel na podstawie otrzymanego DataSet'u
        /// </summary>
        /// <param name="tabele"></param>
        /// <param name="kolumny"></param> 
        /// <param name="kluczeObce"></param>
        /// <param name="komunikacjaPodstawienia"></param>
        /// <param name="komunikacjaNiestandardoweZapisy"></param>
        /// <returns>Zwraca slownik z nazwa i obiektami tabel na ich podstawie</returns>
        public static Dictionary< string, Tabela> KonwertujDoStrukturyBazy(DataSet tabele, 
                                                                    DataSet kolumny,  DataSet kluczeObce, 
                                                                    DataSet komunikacjaPodstawienia, 
                                                                    DataSet komunikacjaNiestandardoweZapisy)
        {
            // Keyed by table name, so each later step can attach its rows to the right table. A
            // duplicate table name makes Add throw.
            Dictionary<string, Tabela> strukturaBazyDanych = new Dictionary<string, Tabela>();

            for (int i = 0; i < tabele.Tables[0].Rows.Count; i++)
            {
                DataRow wiersz = tabele.Tables[0].Rows[i];
                Tabela tabela = new Tabela();

                tabela.Nazwa = Convert.ToString(wiersz["Nazwa"]);
                strukturaBazyDanych.Add(tabela.Nazwa, tabela);
            }
            
            for (int i = 0; i < kolumny.Tables[0].Rows.Count; i++)
            {
                DataRow wiersz = kolumny.Tables[0].Rows[i];
                KolumnaTabeli kolumna = new KolumnaTabeli();

                kolumna.NazwaTabeli = Convert.ToString(wiersz["nazwaTabeli"]);
                kolumna.Nazwa = Convert.ToString(wiersz["nazwa"]);
                kolumna.Typ = Convert.ToString(wiersz["xtyp"]);
                kolumna.Numer = Convert.ToInt32(wiersz["colorder"]);

                // Precision is read only for text columns, as decided by
                // KolumnaTabeli.CzyKolumnaTekstowa, and for decimal, which also reads the scale.
                // Other types keep the defaults set by KolumnaTabeli.
                if (KolumnaTabeli.CzyKolumnaTekstowa(kolumna))
                {
                    kolumna.Precyzja = Convert.ToInt32(wiersz["Precyzja"]);
                }
                else if (kolumna.Typ == "decimal")
                {
                    kolumna.Precyzja = Convert.ToInt32(wiersz["Precyzja"]);
                    kolumna.Skala = Convert.ToInt32(wiersz["Skala"]);
                }

                kolumna.CzyNullowalna = Convert.ToBoolean(wiersz["czyNullowalna"]);
                kolumna.CzyWyliczana = Convert.ToBoolean(wiersz["czyObliczana"]);
                kolumna.CzyKluczGlownyTabeli = Convert.ToBoolean(wiersz["czyPK"]);
                kolumna.CzyIdentity = Convert.ToBoolean(wiersz["czyIdentity"]);

                // Every column's table must already be in the dictionary from the first DataSet,
                // or the indexer throws KeyNotFoundException.
                strukturaBazyDanych[kolumna.NazwaTabeli].DodajKolumne(kolumna);
            }

            // Each row is one column pair of a foreign key. PolecenieKluczeObce sorts the rows by
            // referencing table, constraint name and keyno, so the keyno 1 row of every constraint
            // comes before its other rows.
            for (int kKluczObcy = 0; kKluczObcy < kluczeObce.Tables[0].Rows.Count; kKluczObcy++)
            {
                DataRow wiersz = kluczeObce.Tables[0].Rows[kKluczObcy];
                int numerKolumny = Convert.ToInt32(wiersz["keyno"]);
                KluczObcy klucz = null;

                // The first row creates the key and registers the same object on both tables. For
                // a self-referencing key, both calls reach one table and the second is skipped as
                // a duplicate.
                if (numerKolumny == 1)
                {
                    klucz = new KluczObcy();

                    klucz.Nazwa = Convert.ToString(wiersz["cname"]);
                    klucz.Tabela = Convert.ToString(wiersz["fkey"]);
                    klucz.TabelaReferencyjna = Convert.ToString(wiersz["rkey"]);

                    strukturaBazyDanych[klucz.Tabela].DodajKluczObcy(klucz);
                    strukturaBazyDanych[klucz.TabelaReferencyjna].DodajKluczObcy(klucz);
                }
                else
                {
                    // Later rows find the key already stored in the referencing table's KluczeObce
                    // under the constraint name.
                    klucz = strukturaBazyDanych[Convert.ToString(wiersz["fkey"])].KluczeObce[Convert.ToString(wiersz["cname"])];
                }

                // Every row adds its column pair in keyno order, so a two-column key ends with two
                // paired column lists. Both tables hold the same object, so both see these
                // columns.
                klucz.DodajKolumneTabeli(Convert.ToString(wiersz["fname"]));
                klucz.DodajKolumneTabeliReferencyjnej(Convert.ToString(wiersz["rname"]));
            }

            // This DataSet is optional. Each row adds the raw KMP_Wartosc value, DBNull included,
            // to the named column of the named table. A missing table or column throws
            // KeyNotFoundException.
            if (komunikacjaPodstawienia != null)
            {
                for (int i = 0; i < komunikacjaPodstawienia.Tables[0].Rows.Count; i++)
                {
                    var wiersz = komunikacjaPodstawienia.Tables[0].Rows[i];
                    strukturaBazyDanych[Convert.ToString(wiersz["KMP_TabelaNazwa"])].Kolumny[Convert.ToString(wiersz["KMP_KolumnaNazwa"])].DodajPodstawienieKolumny(wiersz["KMP_Wartosc"]);
                }
            }

            // This DataSet is optional. If several rows name the same table, the last row's
            // procedure wins.
            if (komunikacjaNiestandardoweZapisy != null)
            {
                for (int i = 0; i < komunikacjaNiestandardoweZapisy.Tables[0].Rows.Count; i++)
                {
                    var wiersz = komunikacjaNiestandardoweZapisy.Tables[0].Rows[i];
                    strukturaBazyDanych[Convert.ToString(wiersz["KMN_TabelaNazwa"])].NiestandardowyZapis = Convert.ToString(wiersz["KMN_Procedura"]);
                }
            }

            return strukturaBazyDanych;
        }
        /// <summary>
        /// zapytanie pobierajace informacje o wszystkich tabelach
        /// </summary>
        public static string PolecenieTabele
        {
            get
            {
                // Selects user tables (xtype U) that are not shipped by Microsoft, ordered by
                // name. The sysdiagrams filter is active only in the column query, so a table
                // found here can end up with no columns.
                return
                    @"
SELECT sysobj.[name] AS nazwa
FROM sysobjects sysobj 
WHERE xtype = N'U' 
	AND OBJECTPROPERTY(sysobj.[id], 'IsMSShipped') = 0 
--	and ltrim(rtrim(sysobj.name))<>'sysdiagrams' 
ORDER BY sysobj.name
";
            }
        }
        /// <summary>
        /// zapytanie pobierajace informacje o wszystkich kolumnach
        /// </summary>
        public static string PolecenieKolumny
        {
            get
            {
                // Returns one row per column of each user table, ordered by table and colorder.
                // czyPK is 1 when the column belongs to an index whose is_primary_key is set. The
                // output names match the fields KonwertujDoStrukturyBazy reads.
                return
                    @"
SELECT sysobj.[name] as nazwaTabeli,
	syscol.[name] AS nazwa, 
	syscol.colorder, 
	type_name(syscol.xusertype) AS xtyp, 
	COLUMNPROPERTY(syscol.id, syscol.[name], 'Precision') precyzja,  
	COLUMNPROPERTY(syscol.id, syscol.[name], 'Scale') skala, 
	COLUMNPROPERTY(syscol.id, syscol.[name], 'IsComputed') czyObliczana,  
	syscom.[text] AS expr, 
	COLUMNPROPERTY(syscol.id, syscol.[name], 'AllowsNull') czyNullowalna,
--	syscol.collation, 
	COLUMNPROPERTY(syscol.id, syscol.[name], 'IsIdentity') czyIdentity, 
--	ident_seed(OBJECT_NAME(syscol.[id])) AS seed, 
--	ident_incr(OBJECT_NAME(syscol.[id])) AS increment, 
--	COLUMNPROPERTY(syscol.id, syscol.[name], 'IsIdNotForRepl') AS IsIDNotForRepl, 
--  isnull(xp.value,'') as Description 
	CASE WHEN ic.column_id IS NOT NULL THEN 1 ELSE 0 END czyPK
FROM syscolumns syscol 
--	LEFT OUTER JOIN syscomments sysdef ON (sysdef.[id] = syscol.cdefault) 
	LEFT OUTER JOIN syscomments syscom ON (syscom.[id] = syscol.[id] and syscom.[number] = syscol.colid) 
--  left outer join sys.extended_properties xp on xp.major_id = syscol.id and xp.minor_id = syscol.colid 
	JOIN sysobjects sysobj on syscol.id = sysobj.id
	LEFT OUTER JOIN 
	(
		SELECT ic.column_id, ic.object_id
		FROM sys.index_columns ic 
			JOIN sys.indexes i on ic.object_id = i.object_id and ic.index_id = i.index_id and i.is_primary_key = 1
	) ic ON ic.column_id = syscol.colorder and ic.object_id = syscol.id
WHERE sysobj.xtype = N'U' 
	AND OBJECTPROPERTY(sysobj.[id], 'IsMSShipped') = 0 
	and ltrim(rtrim(sysobj.name))<>'sysdiagrams' 
ORDER BY sysobj.name, syscol.colorder 
";
            }
        }
        /// <summary>
        /// zapytanie pobierajace informacje o wszystkich kluczach obcych
        /// </summary>
        public static string PolecenieKluczeObce
        {
            get
            {
                // Returns one row per column pair of every foreign key. The keyno ordering within
                // each constraint is what lets the conversion loop create a key on its first row.
                return
                    @"
SELECT OBJECT_NAME(constid) cname,  
--	OBJECTPROPERTY(constid, 'CnstIsUpdateCascade') AS IsUpdateCascade, 
--	OBJECTPROPERTY(constid, 'CnstIsDeleteCascade') AS IsDeleteCascade, 
--	OBJECTPROPERTY(constid, 'CnstIsNotRepl') AS IsNotRepl, 
	OBJECT_NAME(fkeyid) fkey,
	OBJECT_NAME(rkeyid) rkey, 
	keyno, 
    fcolumns.[name] fname, 
    rcolumns.[name] rname 
FROM sysforeignkeys sysfk 
	JOIN syscolumns fcolumns ON (sysfk.fkeyid = fcolumns.[id] AND sysfk.fkey = fcolumns.colid) 
	JOIN syscolumns rcolumns ON (sysfk.rkeyid = rcolumns.[id] AND sysfk.rkey = rcolumns.colid) 
ORDER BY OBJECT_NAME(fkeyid), OBJECT_NAME(constid), keyno
";
            }
        }

        /// <summary>
        /// Returns true if any column name ends with any of the given strings. For example, with
        /// columns Kli_ID and Kli_Nazwa, CzyIstniejeKolumna("_Nazwa") is true. Passing no strings
        /// gives false, and passing an empty string gives true whenever the table has at least one
        /// column.
        /// </summary>
        public bool CzyIstniejeKolumna(params string[] szukaneKolumny)
        {
            foreach (string kolumna in m_kolumny.Keys)
            {
                foreach (string szukanaKolumna in szukaneKolumny)
                {
                    if (kolumna.EndsWith(szukanaKolumna))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
