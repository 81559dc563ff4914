// Stands in for Microsoft SQL Server: CREATE/DROP of databases, tables and procedures, EXEC and
// sp_databases, on SQLite files (T-SQL types are kept as "sql <type>" declared types).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServer
{
    partial class Wykonawca
    {
        static int Nazwa(List<Tok> t, int i)
        {
            if (i + 2 < t.Count && t[i].U == "DBO" && t[i + 1].W == ".") i += 2;
            if (i >= t.Count || (t[i].R != R.Slowo && t[i].R != R.Nazwa)) throw Skladnia(t, i);
            return i;
        }

        static string Q(string nazwa) { return "\"" + nazwa.Replace("\"", "\"\"") + "\""; }

        void Utworz(List<Tok> t, Dictionary<string, object> z)
        {
            string co = t.Count > 1 ? t[1].U : "";
            if (co == "TABLE") { UtworzTabele(t); return; }
            if (co == "DATABASE")
            {
                string baza = t[Nazwa(t, 2)].W;
                if (baza.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) throw Skladnia(t, 2);
                if (Plik(baza) != null) throw new BladSql(1801, "Database '" + baza + "' already exists. Choose a different database name.");
                using (var p = new SqliteConnection("Data Source=" + Path.Combine(m_folder, baza + ".db"))) p.Open();
                return;
            }
            throw new BladSql(102, "CREATE " + co + " is not supported by this server.");
        }

        void UtworzTabele(List<Tok> t)
        {
            int i = Nazwa(t, 2);
            string tabela = t[i++].W;
            if (Katalog.Buduj(m_pol).Tabela(tabela) != null) throw new BladSql(2714, "There is already an object named '" + tabela + "' in the database.");
            if (i >= t.Count || t[i].W != "(") throw Skladnia(t, i);
            var elementy = new List<List<Tok>> { new List<Tok>() };
            int gl = 0;
            for (i++; i < t.Count; i++)
            {
                if (t[i].W == "(") gl++;
                if (t[i].W == ")" && gl-- == 0) break;
                if (gl == 0 && t[i].W == ",") elementy.Add(new List<Tok>());
                else elementy[elementy.Count - 1].Add(t[i]);
            }
            if (++i < t.Count && !t[i].Jest("ON") && !t[i].Jest("TEXTIMAGE_ON") && !t[i].Jest("WITH")) throw Skladnia(t, i);

            var kolumny = new List<string[]>();
            var ograniczenia = new List<string>();
            var wyzwalacze = new List<string>();
            List<string> pk = null;
            string pkNazwa = null;
            var pusta = new Dictionary<string, object>();
            foreach (var e in elementy)
            {
                if (e.Count == 0) throw Skladnia(t, t.Count);
                int j = 0;
                string cn = null;
                string kolumna = null;
                var kol = new string[6];
                bool identity = false, notNull = false;
                if (!e[0].Jest("CONSTRAINT") && !e[0].Jest("PRIMARY") && !e[0].Jest("FOREIGN") && !e[0].Jest("UNIQUE") && !e[0].Jest("CHECK"))
                {
                    kolumna = e[j++].W;
                    if (j < e.Count && e[j].Jest("AS")) throw new BladSql(102, "Computed columns are not supported by this server.");
                    int p = j;
                    for (j++; j < e.Count && e[j].W == "(" ; ) { while (e[j].W != ")") j++; j++; }
                    var typ = Typ.Parsuj(string.Join("", e.Skip(p).Take(j - p).Select(x => x.W)));
                    kol[0] = Q(kolumna) + " " + typ.Deklaracja();
                    kol[3] = typ.Tekstowy ? " COLLATE CI" : "";
                    kol[5] = typ.Nazwa;
                    kolumny.Add(kol);
                }
                while (j < e.Count)
                {
                    string u = e[j].U;
                    if (u == "CONSTRAINT") { cn = e[j + 1].W; j += 2; continue; }
                    if (u == "IDENTITY")
                    {
                        long start = 1, krok = 1;
                        if (++j < e.Count && e[j].W == "(")
                        {
                            var liczby = string.Join("", e.Skip(j + 1).TakeWhile(x => x.W != ")").Select(x => x.W)).Split(',');
                            start = long.Parse(liczby[0]); krok = long.Parse(liczby[1]);
                            while (e[j].W != ")") j++;
                            j++;
                        }
                        identity = true;
                        kol[0] += " identity";
                        wyzwalacze.Add("CREATE TRIGGER " + Q("__id_" + tabela) + " AFTER INSERT ON " + Q(tabela) + " FOR EACH ROW WHEN NEW." + Q(kolumna)
                            + " IS NULL BEGIN UPDATE " + Q(tabela) + " SET " + Q(kolumna) + " = (SELECT IFNULL(MAX(" + Q(kolumna) + "), " + (start - krok) + ") + " + krok
                            + " FROM " + Q(tabela) + ") WHERE rowid = NEW.rowid; END");
                        continue;
                    }
                    if (u == "NOT" && j + 1 < e.Count && e[j + 1].Jest("NULL")) { notNull = true; j += 2; continue; }
                    if (u == "NULL" || u == "ROWGUIDCOL" || u == "SPARSE" || u == "CLUSTERED" || u == "NONCLUSTERED") { j++; continue; }
                    if (u == "COLLATE") { j += 2; continue; }
                    if (u == "DEFAULT")
                    {
                        int p = ++j, g = 0;
                        for (; j < e.Count && !(g == 0 && j > p && (e[j].Jest("NOT") || e[j].Jest("NULL") || e[j].Jest("CONSTRAINT") || e[j].Jest("PRIMARY")
                            || e[j].Jest("UNIQUE") || e[j].Jest("REFERENCES") || e[j].Jest("CHECK") || e[j].Jest("IDENTITY") || e[j].Jest("COLLATE"))); j++)
                            if (e[j].W == "(") g++; else if (e[j].W == ")") g--;
                        using (var k = new SqliteCommand())
                            kol[2] = " DEFAULT (" + Przetlumacz(e.GetRange(p, j - p), pusta, k) + ")";
                        cn = null;
                        continue;
                    }
                    if (u == "PRIMARY")
                    {
                        j += 2;
                        while (j < e.Count && (e[j].Jest("CLUSTERED") || e[j].Jest("NONCLUSTERED"))) j++;
                        if (kolumna != null && (j >= e.Count || e[j].W != "(")) pk = new List<string> { kolumna };
                        else { j++; pk = Katalog.Nazwy(e, ref j); }
                        pkNazwa = cn ?? "PK__" + tabela;
                        if (kolumna == null) j = e.Count;
                        cn = null;
                        continue;
                    }
                    if (u == "UNIQUE" || u == "CHECK")
                    {
                        int p = j++, g = 0;
                        while (j < e.Count && (e[j].Jest("CLUSTERED") || e[j].Jest("NONCLUSTERED"))) j++;
                        int q = j;
                        for (; j < e.Count; j++) { if (e[j].W == "(") g++; else if (e[j].W == ")" && --g == 0) { j++; break; } }
                        string tresc;
                        using (var k = new SqliteCommand()) tresc = u + " " + Przetlumacz(e.GetRange(q, j - q), pusta, k);
                        if (kolumna == null) { ograniczenia.Add((cn == null ? "" : "CONSTRAINT " + Q(cn) + " ") + tresc); j = e.Count; }
                        else kol[4] += " " + (cn == null ? "" : "CONSTRAINT " + Q(cn) + " ") + tresc;
                        cn = null;
                        continue;
                    }
                    if (u == "FOREIGN" || u == "REFERENCES")
                    {
                        List<string> wlasne = new List<string> { kolumna };
                        if (u == "FOREIGN") { j += 3; wlasne = Katalog.Nazwy(e, ref j); }
                        if (j >= e.Count || !e[j].Jest("REFERENCES")) throw Skladnia(e, j);
                        j = Nazwa(e, j + 1);
                        string cel = e[j++].W;
                        if (j >= e.Count || e[j].W != "(") throw new BladSql(102, "REFERENCES without a column list is not supported by this server.");
                        j++;
                        var obce = Katalog.Nazwy(e, ref j);
                        var reszta = new List<string>();
                        while (j + 2 < e.Count && e[j].Jest("ON") && (e[j + 2].Jest("CASCADE") || e[j + 2].Jest("SET")))
                        {
                            reszta.Add("ON " + e[j + 1].U + " " + e[j + 2].U + (e[j + 2].Jest("SET") ? " " + e[j + 3].U : ""));
                            j += e[j + 2].Jest("SET") ? 4 : 3;
                        }
                        while (j < e.Count && (e[j].Jest("NOT") || e[j].Jest("FOR") || e[j].Jest("REPLICATION"))) j++;
                        ograniczenia.Add("CONSTRAINT " + Q(cn ?? "FK__" + tabela + "__" + string.Join("_", wlasne)) + " FOREIGN KEY (" + string.Join(",", wlasne.Select(Q))
                            + ") REFERENCES " + Q(cel) + " (" + string.Join(",", obce.Select(Q)) + ")" + string.Concat(reszta.Select(r => " " + r)));
                        cn = null;
                        continue;
                    }
                    if (u == "WITH" || u == "ON") { j = e.Count; continue; }
                    throw Skladnia(e, j);
                }
                if (kolumna != null)
                {
                    kol[1] = notNull && !identity && kol[5] != "timestamp" ? " NOT NULL" : "";
                    if (kol[5] == "timestamp")
                        foreach (var zd in new[] { "INSERT", "UPDATE" })
                            wyzwalacze.Add("CREATE TRIGGER " + Q("__ts" + zd[0] + "_" + tabela) + " AFTER " + zd + " ON " + Q(tabela) + " BEGIN UPDATE " + Q(tabela)
                                + " SET " + Q(kolumna) + " = __ROWVERSION() WHERE rowid = NEW.rowid; END");
                    kol[0] = kol[0] + "\u0001" + kolumna;
                }
            }
            if (pk != null)
            {
                ograniczenia.Insert(0, "CONSTRAINT " + Q(pkNazwa) + " PRIMARY KEY (" + string.Join(",", pk.Select(Q)) + ")");
                foreach (var k in kolumny)
                    if (pk.Any(n => string.Equals(n, k[0].Split('\u0001')[1], StringComparison.OrdinalIgnoreCase)) && !k[0].Contains(" identity\u0001") && k[5] != "timestamp")
                        k[1] = " NOT NULL";
            }
            var sql = "CREATE TABLE " + Q(tabela) + " (" + string.Join(", ", kolumny.Select(k => k[0].Split('\u0001')[0] + k[1] + k[2] + k[3] + k[4])
                .Concat(ograniczenia)) + ");" + string.Concat(wyzwalacze.Select(w => "\n" + w + ";"));
            using (var k = new SqliteCommand(sql, m_pol)) Uruchom(() => k.ExecuteNonQuery());
        }

        void Usun(List<Tok> t, Dictionary<string, object> z)
        {
            string co = t.Count > 1 ? t[1].U : "";
            int i = 2;
            bool jesli = i + 1 < t.Count && t[i].Jest("IF") && t[i + 1].Jest("EXISTS");
            if (jesli) i += 2;
            var kat = Katalog.Buduj(m_pol);
            for (; i < t.Count; i++)
            {
                if (t[i].W == ",") continue;
                i = Nazwa(t, i);
                string n = t[i].W;
                Func<BladSql> brak = () => new BladSql(3701, "Cannot drop the " + co.ToLowerInvariant() + " '" + n + "', because it does not exist or you do not have permission.");
                string sql;
                if (co == "TABLE")
                {
                    if (kat.Tabela(n) == null) { if (jesli) continue; throw brak(); }
                    sql = "DROP TABLE " + Q(kat.Tabela(n).Nazwa);
                }
                else if (co == "PROCEDURE" || co == "PROC")
                {
                    if (!kat.Obiekty.Any(o => o.Rodzaj == "P" && string.Equals(o.Nazwa, n, StringComparison.OrdinalIgnoreCase))) { if (jesli) continue; throw brak(); }
                    using (var k = new SqliteCommand("DELETE FROM __procedury WHERE nazwa = @n", m_pol)) { k.Parameters.Add(new SqliteParameter("@n", n)); k.ExecuteNonQuery(); }
                    continue;
                }
                else if (co == "DATABASE")
                {
                    string plik = Plik(n);
                    if (plik == null) { if (jesli) continue; throw brak(); }
                    if (string.Equals(n, Baza, StringComparison.OrdinalIgnoreCase) || n.Equals("master", StringComparison.OrdinalIgnoreCase))
                        throw new BladSql(3702, "Cannot drop database \"" + n + "\" because it is currently in use.");
                    File.Delete(plik);
                    continue;
                }
                else throw new BladSql(102, "DROP " + co + " is not supported by this server.");
                using (var k = new SqliteCommand(sql, m_pol)) Uruchom(() => k.ExecuteNonQuery());
            }
        }

        class DefProc { public string Nazwa; public List<Parametr> Par = new List<Parametr>(); public List<List<Tok>> Domyslne = new List<List<Tok>>(); public List<Instr> Cialo; }

        static DefProc Procedura(string tekst)
        {
            var t = Tokeny(tekst);
            var d = new DefProc();
            int i = Nazwa(t, 2);
            d.Nazwa = t[i++].W;
            bool nawias = i < t.Count && t[i].W == "(";
            if (nawias) i++;
            while (i < t.Count && t[i].R == R.Zmienna)
            {
                var p = new Parametr { Nazwa = t[i++].W };
                if (t[i].Jest("AS")) i++;
                var typ = new List<Tok> { t[i++] };
                if (i < t.Count && t[i].W == "(") { while (t[i].W != ")") typ.Add(t[i++]); typ.Add(t[i++]); }
                p.Typ = Typ.Parsuj(string.Join("", typ.Select(x => x.W)));
                List<Tok> dom = null;
                if (i < t.Count && t[i].W == "=")
                {
                    dom = new List<Tok>();
                    for (i++; i < t.Count && t[i].W != "," && t[i].W != ")" && !t[i].Jest("OUTPUT") && !t[i].Jest("OUT") && !t[i].Jest("AS"); i++) dom.Add(t[i]);
                }
                if (i < t.Count && (t[i].Jest("OUTPUT") || t[i].Jest("OUT"))) { p.Wyjscie = true; i++; }
                d.Par.Add(p);
                d.Domyslne.Add(dom);
                if (i < t.Count && t[i].W == ",") i++;
            }
            if (nawias) { if (i >= t.Count || t[i].W != ")") throw Skladnia(t, i); i++; }
            if (i < t.Count && t[i].Jest("WITH")) while (i < t.Count && !t[i].Jest("AS")) i++;
            if (i >= t.Count || !t[i].Jest("AS")) throw Skladnia(t, i);
            i++;
            d.Cialo = Parsuj(tekst, t.GetRange(i, t.Count - i));
            return d;
        }

        void ZapiszProcedure(Instr x, bool zmiana)
        {
            var d = Procedura(x.Tekst);
            Sql("CREATE TABLE IF NOT EXISTS __procedury (nazwa TEXT PRIMARY KEY COLLATE NOCASE, tekst TEXT)");
            bool jest = TekstProcedury(d.Nazwa) != null;
            if (jest && !zmiana) throw new BladSql(2714, "There is already an object named '" + d.Nazwa + "' in the database.");
            if (!jest && zmiana) throw new BladSql(208, "Invalid object name '" + d.Nazwa + "'.");
            using (var k = new SqliteCommand("INSERT OR REPLACE INTO __procedury (nazwa, tekst) VALUES (@n, @t)", m_pol))
            {
                k.Parameters.Add(new SqliteParameter("@n", d.Nazwa));
                k.Parameters.Add(new SqliteParameter("@t", x.Tekst));
                k.ExecuteNonQuery();
            }
        }

        string TekstProcedury(string nazwa)
        {
            using (var k = new SqliteCommand("SELECT tekst FROM __procedury WHERE nazwa = @n", m_pol))
            {
                k.Parameters.Add(new SqliteParameter("@n", nazwa));
                try { return k.ExecuteScalar() as string; }
                catch (SqliteException) { return null; }
            }
        }

        public int WykonajProcedure(string nazwa, List<Parametr> parametry)
        {
            nazwa = nazwa.Replace("[", "").Replace("]", "");
            if (nazwa.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) nazwa = nazwa.Substring(4);
            if (nazwa.Equals("sp_databases", StringComparison.OrdinalIgnoreCase)) { ListaBaz(); return 0; }
            string tekst = TekstProcedury(nazwa);
            if (tekst == null) throw new BladSql(2812, "Could not find stored procedure '" + nazwa + "'.");
            var d = Procedura(tekst);
            var z = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            var dane = new bool[d.Par.Count];
            int poz = 0;
            var powiazania = new Dictionary<Parametr, string>();
            foreach (var p in parametry)
            {
                int n = string.IsNullOrEmpty(p.Nazwa) ? poz++ : d.Par.FindIndex(x => string.Equals(x.Nazwa, p.Nazwa, StringComparison.OrdinalIgnoreCase));
                if (n < 0 || n >= d.Par.Count) throw new BladSql(8145, (p.Nazwa ?? "") + " is not a parameter for procedure " + d.Nazwa + ".");
                if (p.Wyjscie && !d.Par[n].Wyjscie)
                    throw new BladSql(8162, "The formal parameter \"" + d.Par[n].Nazwa + "\" was not declared as an OUTPUT parameter, but the actual parameter passed in requested output.");
                z[d.Par[n].Nazwa] = p.Wartosc;
                dane[n] = true;
                powiazania[p] = d.Par[n].Nazwa;
            }
            for (int n = 0; n < d.Par.Count; n++)
            {
                if (dane[n]) continue;
                if (d.Domyslne[n] == null && !d.Par[n].Wyjscie)
                    throw new BladSql(201, "Procedure or function '" + d.Nazwa + "' expects parameter '" + d.Par[n].Nazwa + "', which was not supplied.");
                z[d.Par[n].Nazwa] = d.Domyslne[n] == null ? null : Oblicz(d.Domyslne[n], new Dictionary<string, object>());
            }
            int wynik = 0;
            string zrodlo = m_zrodlo;
            m_zrodlo = tekst;
            try { foreach (var x in d.Cialo) Wykonaj(x, z); }
            catch (Powrot p) { wynik = p.Wartosc; }
            catch (BladSql b) { b.Procedura = b.Procedura ?? d.Nazwa; throw; }
            finally { m_zrodlo = zrodlo; }
            foreach (var p in parametry) if (p.Wyjscie) p.Wartosc = z[powiazania[p]];
            return wynik;
        }

        void Exec(List<Tok> t, Dictionary<string, object> z)
        {
            int i = 1;
            string cel = null;
            if (i + 1 < t.Count && t[i].R == R.Zmienna && t[i + 1].W == "=") { Zmienna(t[i], z); cel = t[i].W; i += 2; }
            if (i >= t.Count || t[i].R == R.Tekst || t[i].W == "(") throw new BladSql(102, "EXEC of a string is not supported by this server.");
            i = Nazwa(t, i);
            string nazwa = t[i++].W;
            var parametry = new List<Parametr>();
            while (i < t.Count)
            {
                var p = new Parametr();
                if (i + 1 < t.Count && t[i].R == R.Zmienna && t[i + 1].W == "=") { p.Nazwa = t[i].W; i += 2; }
                var w = new List<Tok>();
                for (int gl = 0; i < t.Count && !(gl == 0 && t[i].W == ","); i++)
                {
                    if (t[i].W == "(") gl++; else if (t[i].W == ")") gl--;
                    w.Add(t[i]);
                }
                i++;
                if (w.Count > 1 && (w[w.Count - 1].Jest("OUTPUT") || w[w.Count - 1].Jest("OUT")))
                {
                    w.RemoveAt(w.Count - 1);
                    p.Wyjscie = true;
                    if (w.Count == 1 && w[0].R == R.Zmienna) p.Zmienna = w[0].W;
                }
                if (w.Count == 1 && w[0].Jest("DEFAULT")) continue;
                p.Wartosc = Oblicz(w, z);
                parametry.Add(p);
            }
            int wynik = WykonajProcedure(nazwa, parametry);
            foreach (var p in parametry) if (p.Zmienna != null) z[p.Zmienna] = p.Wartosc;
            if (cel != null) z[cel] = (long)wynik;
        }

        void ListaBaz()
        {
            var wiersze = Directory.GetFiles(m_folder, "*.db").OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                .Select(f => new object[] { Path.GetFileNameWithoutExtension(f), new FileInfo(f).Length / 1024, null }).ToList();
            Wyjscie.Wynik(new List<Kolumna>
            {
                new Kolumna { Nazwa = "DATABASE_NAME", Typ = Typ.Parsuj("sysname") },
                new Kolumna { Nazwa = "DATABASE_SIZE", Typ = Typ.Parsuj("int") },
                new Kolumna { Nazwa = "REMARKS", Typ = Typ.Parsuj("varchar(254)") },
            }, wiersze);
        }
    }
}
