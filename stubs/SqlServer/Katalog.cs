// Stands in for Microsoft SQL Server: its data types, its catalog (sysobjects, syscolumns, ...,
// OBJECTPROPERTY, COLUMNPROPERTY) read off the SQLite schema, DDL and stored procedures.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace SqlServer
{
    /// <summary>A SQL Server type; Kod is its TDS type, Dlugosc characters or bytes (-1 = max).</summary>
    class Typ
    {
        public string Nazwa; public byte Kod; public int Dlugosc; public byte Precyzja, Skala; public int Id;

        static readonly Dictionary<string, int[]> Typy = new Dictionary<string, int[]>
        {   // name: TDS type, fixed length, type id
            { "tinyint", new[] { 0x26, 1, 48 } }, { "smallint", new[] { 0x26, 2, 52 } }, { "int", new[] { 0x26, 4, 56 } },
            { "bigint", new[] { 0x26, 8, 127 } }, { "bit", new[] { 0x68, 1, 104 } }, { "decimal", new[] { 0x6A, 17, 106 } },
            { "numeric", new[] { 0x6A, 17, 108 } },
            { "float", new[] { 0x6D, 8, 62 } }, { "datetime", new[] { 0x6F, 8, 61 } },
            { "nvarchar", new[] { 0xE7, 0, 231 } }, { "nchar", new[] { 0xEF, 0, 239 } },
            { "varchar", new[] { 0xA7, 0, 167 } }, { "char", new[] { 0xAF, 0, 175 } }, { "varbinary", new[] { 0xA5, 0, 165 } },
            { "binary", new[] { 0xAD, 0, 173 } }, { "timestamp", new[] { 0xAD, 8, 189 } }, { "ntext", new[] { 0x63, -1, 99 } },
            { "text", new[] { 0x23, -1, 35 } }, { "image", new[] { 0x22, -1, 34 } },
        };

        public static string NazwaTypu(long id)
        {
            foreach (var t in Typy) if (t.Value[2] == id) return t.Key;
            return null;
        }

        /// <summary>Reads "nvarchar(20)", "decimal(18,2)", "sql int identity", "sql nvarchar max".</summary>
        public static Typ Parsuj(string deklaracja)
        {
            string d = deklaracja.ToLowerInvariant().Trim();
            if (d.StartsWith("sql ")) d = d.Substring(4);
            d = d.Replace(" identity", "").Replace(" max", "(max)").Replace(" ", "");
            if (d == "sysname") d = "nvarchar(128)";
            if (d == "rowversion") d = "timestamp";
            int p = d.IndexOf('(');
            string nazwa = p < 0 ? d : d.Substring(0, p);
            var arg = p < 0 ? new string[0] : d.Substring(p + 1).TrimEnd(')').Split(',');
            int[] o;
            if (!Typy.TryGetValue(nazwa, out o)) throw new BladSql(2715, "Cannot find data type " + nazwa + ".");
            var t = new Typ { Nazwa = nazwa, Kod = (byte)o[0], Dlugosc = o[1], Id = o[2] };
            try
            {
                if (o[1] == 0) t.Dlugosc = arg.Length == 0 ? 1 : arg[0] == "max" ? -1 : int.Parse(arg[0]);
                if (o[0] == 0x6A)
                {
                    t.Precyzja = (byte)(arg.Length > 0 ? int.Parse(arg[0]) : 18);
                    t.Skala = (byte)(arg.Length > 1 ? int.Parse(arg[1]) : 0);
                }
            }
            catch (FormatException) { throw new BladSql(102, "Incorrect syntax near '" + deklaracja + "'."); }
            return t;
        }

        public static Typ ZKodu(byte kod, int dlugosc)
        {
            return Parsuj(dlugosc == 1 ? "tinyint" : dlugosc == 2 ? "smallint" : dlugosc == 4 ? "int" : "bigint");
        }

        public bool Tekstowy { get { return Kod == 0xE7 || Kod == 0xEF || Kod == 0xA7 || Kod == 0xAF || Kod == 0x63 || Kod == 0x23; } }

        public string Deklaracja()
        {
            return "sql " + Nazwa + (Kod == 0x6A ? "(" + Precyzja + "," + Skala + ")" : Dlugosc < 0 && Typy[Nazwa][1] == 0 ? " max"
                : Typy[Nazwa][1] == 0 ? "(" + Dlugosc + ")" : "");
        }

        public int Precyzja_ { get { return Kod == 0x6A ? Precyzja : Typy[Nazwa][1] == 0 || Nazwa == "timestamp" ? Dlugosc
            : Nazwa == "ntext" ? 1073741823 : Kod == 0x63 || Kod == 0x23 || Kod == 0x22 ? int.MaxValue
            : new Dictionary<string, int> { { "tinyint", 3 }, { "smallint", 5 }, { "int", 10 }, { "bigint", 19 }, { "bit", 1 },
                { "float", 53 }, { "datetime", 23 } }[Nazwa]; } }

        public int Skala_ { get { return Kod == 0x6A ? Skala : Nazwa == "datetime" ? 3 : 0; } }

        public int Bajty { get { return Kod == 0x6A ? (Precyzja <= 9 ? 5 : Precyzja <= 19 ? 9 : Precyzja <= 28 ? 13 : 17)
            : Kod == 0xE7 || Kod == 0xEF ? (Dlugosc < 0 ? -1 : Dlugosc * 2) : Dlugosc < 0 ? 16 : Dlugosc; } }
    }

    /// <summary>The structure of one database, read off sqlite_master and the stored procedures.</summary>
    class Katalog
    {
        public class Obiekt { public int Id, Rodzic; public string Nazwa, Rodzaj, Tekst; public List<Kol> Kolumny = new List<Kol>(); }
        public class Kol { public string Nazwa; public int Nr; public Typ Typ; public bool Null, Identity; }
        public class Fk { public int Id, Tabela, Ref; public List<int[]> Pary = new List<int[]>(); }

        public List<Obiekt> Obiekty = new List<Obiekt>();
        public List<Fk> Klucze = new List<Fk>();
        public List<int[]> Pk = new List<int[]>();

        [ThreadStatic] public static Katalog Biezacy;

        public Obiekt Tabela(string nazwa)
        {
            return Obiekty.FirstOrDefault(o => o.Rodzaj == "U" && string.Equals(o.Nazwa, nazwa, StringComparison.OrdinalIgnoreCase));
        }

        public Obiekt Obj(object id)
        {
            return id == null || id is DBNull ? null : Obiekty.FirstOrDefault(o => o.Id == Convert.ToInt64(id));
        }

        public static Katalog Buduj(SqliteConnection pol)
        {
            var kat = new Katalog();
            var tabele = new List<object[]>();
            using (var k = new SqliteCommand("SELECT rowid, name, sql FROM sqlite_master WHERE type = 'table' AND name NOT LIKE '\\_\\_%' ESCAPE '\\' AND name NOT LIKE 'sqlite%' ORDER BY rowid", pol))
            using (var r = k.ExecuteReader())
                while (r.Read()) tabele.Add(new object[] { r.GetInt64(0), r.GetString(1), r.GetString(2) });
            foreach (var t in tabele)
            {
                var tab = new Obiekt { Id = (int)(long)t[0] * 1000, Nazwa = (string)t[1], Rodzaj = "U" };
                kat.Obiekty.Add(tab);
                var pk = new SortedList<long, int>();
                using (var k = new SqliteCommand("PRAGMA table_info(\"" + tab.Nazwa + "\")", pol))
                using (var r = k.ExecuteReader())
                    while (r.Read())
                    {
                        string typ = r.GetString(2);
                        var kol = new Kol { Nazwa = r.GetString(1), Nr = r.GetInt32(0) + 1, Typ = Typ.Parsuj(typ), Identity = typ.Contains(" identity") };
                        kol.Null = r.GetInt64(3) == 0 && !kol.Identity && r.GetInt64(5) == 0 && kol.Typ.Nazwa != "timestamp";
                        if (r.GetInt64(5) > 0) pk.Add(r.GetInt64(5), kol.Nr);
                        tab.Kolumny.Add(kol);
                    }
                var toks = Wykonawca.Tokeny((string)t[2]);
                for (int i = 0; i + 2 < toks.Count; i++)
                {
                    if (!toks[i].Jest("CONSTRAINT")) continue;
                    var c = new Obiekt { Id = tab.Id + 1 + kat.Obiekty.Count(o => o.Rodzic == tab.Id), Nazwa = toks[i + 1].W, Rodzic = tab.Id };
                    if (toks[i + 2].Jest("PRIMARY"))
                    {
                        c.Rodzaj = "PK";
                        foreach (var nr in pk.Values) kat.Pk.Add(new[] { tab.Id, nr });
                    }
                    else if (toks[i + 2].Jest("FOREIGN"))
                    {
                        c.Rodzaj = "F";
                        int j = i + 5;
                        var wlasne = Nazwy(toks, ref j);
                        j++;
                        string refNazwa = toks[j++].W;
                        var fk = new Fk { Id = c.Id, Tabela = tab.Id };
                        j++;
                        var obce = Nazwy(toks, ref j);
                        for (int n = 0; n < wlasne.Count; n++) fk.Pary.Add(new[] { Nr(tab, wlasne[n]), 0 });
                        kat.Klucze.Add(fk);
                        c.Tekst = refNazwa + "\n" + string.Join("\n", obce);
                    }
                    else continue;
                    kat.Obiekty.Add(c);
                }
            }
            foreach (var fk in kat.Klucze)
            {
                var c = kat.Obj(fk.Id);
                var czesci = c.Tekst.Split('\n');
                var rt = kat.Tabela(czesci[0]);
                if (rt == null) continue;
                fk.Ref = rt.Id;
                for (int n = 0; n < fk.Pary.Count && n + 1 < czesci.Length; n++) fk.Pary[n][1] = Nr(rt, czesci[n + 1]);
                c.Tekst = null;
            }
            kat.Klucze.RemoveAll(f => f.Ref == 0);
            using (var k = new SqliteCommand("SELECT name FROM sqlite_master WHERE name = '__procedury'", pol))
                if (k.ExecuteScalar() != null)
                    using (var k2 = new SqliteCommand("SELECT rowid, nazwa, tekst FROM __procedury", pol))
                    using (var r = k2.ExecuteReader())
                        while (r.Read()) kat.Obiekty.Add(new Obiekt { Id = 1000000000 + r.GetInt32(0), Nazwa = r.GetString(1), Rodzaj = "P", Tekst = r.GetString(2) });
            return kat;
        }

        static int Nr(Obiekt tab, string kolumna)
        {
            var k = tab.Kolumny.FirstOrDefault(c => string.Equals(c.Nazwa, kolumna, StringComparison.OrdinalIgnoreCase));
            return k == null ? 0 : k.Nr;
        }

        public static List<string> Nazwy(List<Tok> t, ref int j)
        {
            var l = new List<string>();
            for (; j < t.Count && t[j].W != ")"; j++)
                if (t[j].R == R.Nazwa || (t[j].R == R.Slowo && t[j].U != "ASC" && t[j].U != "DESC")) l.Add(t[j].W);
            j++;
            return l;
        }

        const string Tabele = @"
CREATE TEMP TABLE IF NOT EXISTS sysobjects (id sql int, name sql nvarchar(128) COLLATE CI, xtype sql nchar(2), type sql nchar(2), uid sql smallint, parent_obj sql int);
CREATE TEMP TABLE IF NOT EXISTS syscolumns (id sql int, name sql nvarchar(128) COLLATE CI, colid sql smallint, colorder sql smallint, xtype sql tinyint,
    xusertype sql smallint, length sql smallint, prec sql smallint, scale sql int, isnullable sql int, iscomputed sql int, cdefault sql int);
CREATE TEMP TABLE IF NOT EXISTS syscomments (id sql int, number sql smallint, colid sql smallint, text sql nvarchar(4000));
CREATE TEMP TABLE IF NOT EXISTS sysforeignkeys (constid sql int, fkeyid sql int, rkeyid sql int, fkey sql smallint, rkey sql smallint, keyno sql smallint);
CREATE TEMP TABLE IF NOT EXISTS sys_indexes (object_id sql int, name sql nvarchar(128), index_id sql int, type sql tinyint, is_unique sql bit, is_primary_key sql bit);
CREATE TEMP TABLE IF NOT EXISTS sys_index_columns (object_id sql int, index_id sql int, index_column_id sql int, column_id sql int, key_ordinal sql tinyint, is_descending_key sql bit);
DELETE FROM sysobjects; DELETE FROM syscolumns; DELETE FROM syscomments; DELETE FROM sysforeignkeys; DELETE FROM sys_indexes; DELETE FROM sys_index_columns;";

        /// <summary>Fills the temporary catalog tables and makes the catalog current for the functions.</summary>
        public static void Wypelnij(SqliteConnection pol)
        {
            // The catalog is a snapshot taken when this runs. Tables, columns or procedures added
            // afterwards stay missing until it is called again, unlike SQL Server, whose catalog
            // always shows the current schema.
            var kat = Biezacy = Buduj(pol);
            using (var k = new SqliteCommand("SAVEPOINT katalog;" + Tabele, pol)) k.ExecuteNonQuery();
            Action<string, object[]> wstaw = (tabela, w) =>
            {
                using (var k = new SqliteCommand("INSERT INTO " + tabela + " VALUES (" + string.Join(",", w.Select((v, i) => "@p" + i)) + ")", pol))
                {
                    for (int i = 0; i < w.Length; i++) k.Parameters.Add(new SqliteParameter("@p" + i, w[i]));
                    k.ExecuteNonQuery();
                }
            };
            foreach (var o in kat.Obiekty)
            {
                wstaw("sysobjects", new object[] { o.Id, o.Nazwa, o.Rodzaj, o.Rodzaj, 1, o.Rodzic });
                if (o.Rodzaj == "P") wstaw("syscomments", new object[] { o.Id, 1, 1, o.Tekst });
                if (o.Rodzaj == "PK") wstaw("sys_indexes", new object[] { o.Rodzic, o.Nazwa, 1, 1, 1, 1 });
                foreach (var c in o.Kolumny)
                    wstaw("syscolumns", new object[] { o.Id, c.Nazwa, c.Nr, c.Nr, c.Typ.Id, c.Typ.Id, c.Typ.Bajty, c.Typ.Precyzja_, c.Typ.Skala_, c.Null ? 1 : 0, 0, 0 });
            }
            foreach (var g in kat.Pk.GroupBy(p => p[0]))
            {
                int n = 1;
                foreach (var p in g) { wstaw("sys_index_columns", new object[] { p[0], 1, n, p[1], n, 0 }); n++; }
            }
            foreach (var f in kat.Klucze)
                for (int n = 0; n < f.Pary.Count; n++) wstaw("sysforeignkeys", new object[] { f.Id, f.Tabela, f.Ref, f.Pary[n][0], f.Pary[n][1], n + 1 });
            using (var k = new SqliteCommand("RELEASE katalog", pol)) k.ExecuteNonQuery();
        }
    }

    /// <summary>SQL Server functions that SQLite lacks, registered on every SQLite connection.</summary>
    static class Funkcje
    {
        public static void Rejestruj()
        {
            foreach (var t in typeof(Funkcje).GetNestedTypes(System.Reflection.BindingFlags.NonPublic)) SqliteFunction.RegisterFunction(t);
        }

        static Katalog K { get { return Katalog.Biezacy ?? new Katalog(); } }

        [SqliteFunction(Name = "OBJECT_NAME", Arguments = 1, FuncType = FunctionType.Scalar)]
        class ObjectName : SqliteFunction
        {
            public override object Invoke(object[] a) { var o = K.Obj(a[0]); return o == null ? null : o.Nazwa; }
        }

        [SqliteFunction(Name = "TYPE_NAME", Arguments = 1, FuncType = FunctionType.Scalar)]
        class TypeName : SqliteFunction
        {
            public override object Invoke(object[] a) { return a[0] is long ? Typ.NazwaTypu((long)a[0]) : null; }
        }

        [SqliteFunction(Name = "OBJECTPROPERTY", Arguments = 2, FuncType = FunctionType.Scalar)]
        class ObjectProperty : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                var o = K.Obj(a[0]);
                string p = Convert.ToString(a[1]).ToLowerInvariant();
                Func<bool, object> w = b => o == null ? null : (object)(b ? 1L : 0L);
                switch (p)
                {
                    case "ismsshipped": return w(false);
                    case "isusertable": return w(o.Rodzaj == "U");
                }
                // Any other property name throws error 195 in this stub, while SQL Server's
                // OBJECTPROPERTY returns NULL for a property it does not recognise.
                throw new BladSql(195, "OBJECTPROPERTY '" + a[1] + "' is not supported by this server.");
            }
        }

        [SqliteFunction(Name = "COLUMNPROPERTY", Arguments = 3, FuncType = FunctionType.Scalar)]
        class ColumnProperty : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                var o = K.Obj(a[0]);
                var c = o == null ? null : o.Kolumny.FirstOrDefault(x => string.Equals(x.Nazwa, Convert.ToString(a[1]), StringComparison.OrdinalIgnoreCase));
                string p = Convert.ToString(a[2]).ToLowerInvariant();
                object w;
                switch (p)
                {
                    case "precision": w = c == null ? 0 : c.Typ.Precyzja_; break;
                    case "scale": w = c == null ? 0 : c.Typ.Skala_; break;
                    case "iscomputed": w = 0; break;
                    case "allowsnull": w = c != null && c.Null ? 1 : 0; break;
                    case "isidentity": w = c != null && c.Identity ? 1 : 0; break;
                    // Any other property name throws error 195 in this stub, while SQL Server's
                    // COLUMNPROPERTY returns NULL for a property it does not recognise.
                    default: throw new BladSql(195, "COLUMNPROPERTY '" + a[2] + "' is not supported by this server.");
                }
                return c == null ? null : (object)Convert.ToInt64(w);
            }
        }

        static DateTime Data(object v) { return v is DBNull ? DateTime.MinValue : (DateTime)Wykonawca.NaTyp(v, Typ.Parsuj("datetime")); }

        [SqliteFunction(Name = "__DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
        class DateDiff : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (a[1] is DBNull || a[2] is DBNull) return null;
                DateTime x = Data(a[1]), y = Data(a[2]);
                switch ((string)a[0])
                {
                    case "YEAR": case "YY": case "YYYY": return (long)(y.Year - x.Year);
                    case "MONTH": case "MM": case "M": return (long)((y.Year - x.Year) * 12 + y.Month - x.Month);
                    case "DAY": case "DD": case "D": return (long)(y.Date - x.Date).TotalDays;
                    case "HOUR": case "HH": return (long)Math.Floor((y - x.Date).TotalHours) - (long)Math.Floor((x - x.Date).TotalHours);
                    case "MINUTE": case "MI": case "N": return (long)Math.Floor((y - x.Date).TotalMinutes) - (long)Math.Floor((x - x.Date).TotalMinutes);
                    case "SECOND": case "SS": case "S": return (long)Math.Floor((y - x.Date).TotalSeconds) - (long)Math.Floor((x - x.Date).TotalSeconds);
                }
                // Only year, month, day, hour, minute and second are accepted here. SQL Server's
                // DATEDIFF also takes quarter, week, dayofyear, millisecond and other dateparts,
                // and those throw error 155 in this stub.
                throw new BladSql(155, "'" + a[0] + "' is not a recognized datediff option.");
            }
        }

        static readonly System.Globalization.CompareInfo Porownanie = System.Globalization.CultureInfo.GetCultureInfo("pl-PL").CompareInfo;

        /// <summary>The collation Polish_CI_AS: case-insensitive, trailing spaces ignored.</summary>
        [SqliteFunction(Name = "CI", FuncType = FunctionType.Collation)]
        class Ci : SqliteFunction
        {
            public override int Compare(string a, string b) { return Porownanie.Compare(a.TrimEnd(' '), b.TrimEnd(' '), System.Globalization.CompareOptions.IgnoreCase); }
        }

        static long s_wersja = DateTime.UtcNow.Ticks;

        [SqliteFunction(Name = "__ROWVERSION", Arguments = 0, FuncType = FunctionType.Scalar)]
        class RowVersion : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                var b = BitConverter.GetBytes(System.Threading.Interlocked.Increment(ref s_wersja));
                Array.Reverse(b);
                return b;
            }
        }
    }
}
