// Stands in for Microsoft SQL Server: runs the T-SQL that the project sends (batches, procedures)
// on SQLite, one database file <name>.db per database in the data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace SqlServer
{
    interface IWyjscie
    {
        void Wynik(List<Kolumna> kolumny, List<object[]> wiersze);
        void Zmieniono(long liczba);
        void ZmianaBazy(string stara, string nowa);
        void ZmianaTransakcji(int rodzaj);
    }

    class BladSql : Exception
    {
        public int Numer, Linia; public byte Klasa; public string Procedura;
        public BladSql(int numer, byte klasa, string tresc) : base(tresc) { Numer = numer; Klasa = klasa; }
        public BladSql(int numer, string tresc) : this(numer, 16, tresc) { }
    }

    class Kolumna { public string Nazwa; public Typ Typ; public bool Identity; }
    class Parametr { public string Nazwa; public Typ Typ; public object Wartosc; public bool Wyjscie; public string Zmienna; }

    enum R { Slowo, Nazwa, Tekst, Liczba, Zmienna, Znak, Bin }
    class Tok
    {
        public R R; public string W; public string U; public int Poz;
        public bool Jest(string u) { return R == R.Slowo && U == u; }
    }
    class Instr { public string Rodzaj; public List<Tok> T; public Instr A, B; public List<Instr> Blok; public string Tekst; }
    class Powrot : Exception { public int Wartosc; }

    partial class Wykonawca : IDisposable
    {
        internal static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        const string FormatDaty = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly HashSet<string> Poczatki = new HashSet<string> { "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "DECLARE", "IF", "ELSE",
            "BEGIN", "END", "RETURN", "EXEC", "EXECUTE", "CREATE", "DROP", "ALTER", "USE", "PRINT", "COMMIT", "ROLLBACK", "RAISERROR" };
        static readonly HashSet<string> Katalogowe = new HashSet<string> { "SYSOBJECTS", "SYSCOLUMNS", "SYSCOMMENTS", "SYSFOREIGNKEYS",
            "OBJECTPROPERTY", "COLUMNPROPERTY", "TYPE_NAME", "OBJECT_NAME" };

        readonly string m_folder;
        SqliteConnection m_pol;
        public string Baza, Stanowisko = "";
        public IWyjscie Wyjscie;
        string m_zrodlo = "";
        int m_transakcje;
        long m_wiersze;
        object m_identity;
        bool m_katalog, m_xactAbort;
        readonly HashSet<string> m_identityInsert = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        static Wykonawca() { Funkcje.Rejestruj(); }

        public Wykonawca(string folder)
        {
            m_folder = folder;
            using (var p = new SqliteConnection("Data Source=" + Path.Combine(folder, "master.db"))) p.Open();
        }

        public void Dispose() { if (m_pol != null) m_pol.Dispose(); m_pol = null; }

        string Plik(string baza)
        {
            foreach (var f in Directory.GetFiles(m_folder, "*.db"))
                if (string.Equals(Path.GetFileNameWithoutExtension(f), baza, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        public void UzyjBazy(string baza, bool logowanie)
        {
            string plik = Plik(baza);
            if (plik == null)
                throw logowanie ? new BladSql(4060, 11, "Cannot open database \"" + baza + "\" requested by the login. The login failed.")
                    : new BladSql(911, "Database '" + baza + "' does not exist. Make sure that the name is entered correctly.");
            if (m_transakcje > 0) Sql("ROLLBACK");
            m_transakcje = 0;
            Dispose();
            m_pol = new SqliteConnection("Data Source=" + plik + ";Default Timeout=0");
            m_pol.Open();
            m_kat = null;
            Sql("PRAGMA foreign_keys = ON; PRAGMA busy_timeout = 30000");
            string stara = Baza ?? "master";
            Baza = Path.GetFileNameWithoutExtension(plik);
            if (Wyjscie != null) Wyjscie.ZmianaBazy(stara, Baza);
        }

        Katalog m_kat;
        long m_katWersja;

        /// <summary>The catalog, built again when the schema of the database has changed.</summary>
        Katalog Kat()
        {
            long w;
            using (var k = new SqliteCommand("PRAGMA schema_version", m_pol)) w = (long)k.ExecuteScalar();
            if (m_kat == null || w != m_katWersja) { m_kat = Katalog.Buduj(m_pol); m_katWersja = w; }
            return m_kat;
        }

        void Sql(string sql)
        {
            using (var k = new SqliteCommand(sql, m_pol)) Uruchom(() => k.ExecuteNonQuery());
        }

        #region Tokeny i skladnia

        internal static List<Tok> Tokeny(string s)
        {
            var l = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i], n = i + 1 < s.Length ? s[i + 1] : '\0';
                int p = i;
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && n == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
                // Block comments end at the first closing mark here, so a comment nested inside
                // another ends the outer one too early; SQL Server allows nested block comments.
                if (c == '/' && n == '*')
                {
                    i = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = i < 0 ? s.Length : i + 2;
                    continue;
                }
                var t = new Tok { Poz = p };
                if (c == '[' || c == '"' || c == '\'' || ((c == 'N' || c == 'n') && n == '\''))
                {
                    char kon = c == '[' ? ']' : c == '"' ? '"' : '\'';
                    t.R = kon == '\'' ? R.Tekst : R.Nazwa;
                    i += c == '\'' || kon != '\'' ? 1 : 2;
                    var sb = new StringBuilder();
                    while (true)
                    {
                        if (i >= s.Length) throw new BladSql(105, "Unclosed quotation mark after the character string '" + sb + "'.");
                        if (s[i] == kon)
                        {
                            if (i + 1 < s.Length && s[i + 1] == kon) { sb.Append(kon); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    t.W = sb.ToString();
                }
                else if (c == '0' && (n == 'x' || n == 'X'))
                {
                    i += 2;
                    while (i < s.Length && Uri.IsHexDigit(s[i])) i++;
                    t.R = R.Bin; t.W = s.Substring(p + 2, i - p - 2);
                }
                else if (char.IsDigit(c) || (c == '.' && char.IsDigit(n)))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < s.Length && (s[i] == 'e' || s[i] == 'E'))
                    {
                        i++;
                        if (i < s.Length && (s[i] == '+' || s[i] == '-')) i++;
                        while (i < s.Length && char.IsDigit(s[i])) i++;
                    }
                    t.R = R.Liczba; t.W = s.Substring(p, i - p);
                }
                else if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    i++;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    t.R = c == '@' ? R.Zmienna : R.Slowo; t.W = s.Substring(p, i - p);
                }
                else
                {
                    string dwa = s.Substring(i, Math.Min(2, s.Length - i));
                    t.R = R.Znak;
                    t.W = dwa == "<>" || dwa == "!=" || dwa == "<=" || dwa == ">=" || dwa == "!<" || dwa == "!>" ? dwa : c.ToString();
                    i += t.W.Length;
                }
                t.U = t.W.ToUpperInvariant();
                l.Add(t);
            }
            return l;
        }

        static BladSql Skladnia(List<Tok> t, int i)
        {
            return new BladSql(102, "Incorrect syntax near '" + (i < t.Count ? t[i].W : "end of batch") + "'.");
        }

        static List<Instr> Parsuj(string zrodlo, List<Tok> t)
        {
            var l = new List<Instr>();
            int i = 0;
            while (i < t.Count)
            {
                var x = Jedna(zrodlo, t, ref i);
                if (x != null) l.Add(x);
            }
            return l;
        }

        static Instr Jedna(string zrodlo, List<Tok> t, ref int i)
        {
            var k = t[i];
            if (k.W == ";") { i++; return null; }
            if (k.R != R.Slowo) throw Skladnia(t, i);
            string nast = i + 1 < t.Count ? t[i + 1].U : "";
            if (k.U == "BEGIN" && (nast == "TRAN" || nast == "TRANSACTION"))
            {
                i += 2;
                if (i < t.Count && (t[i].R == R.Nazwa || (t[i].R == R.Slowo && !Poczatki.Contains(t[i].U)))) i++;
                return new Instr { Rodzaj = "BEGINTRAN" };
            }
            if (k.U == "BEGIN")
            {
                // TRY and CATCH blocks are rejected with error 102, whereas SQL Server runs them
                // and lets CATCH handle errors raised inside TRY.
                if (nast == "TRY" || nast == "CATCH") throw new BladSql(102, "BEGIN " + nast + " is not supported by this server.");
                i++;
                var b = new Instr { Rodzaj = "BLOK", Blok = new List<Instr>() };
                while (true)
                {
                    if (i >= t.Count) throw Skladnia(t, i);
                    if (t[i].Jest("END")) { i++; return b; }
                    var x = Jedna(zrodlo, t, ref i);
                    if (x != null) b.Blok.Add(x);
                }
            }
            if (k.U == "IF")
            {
                i++;
                var w = new Instr { Rodzaj = k.U, T = Zbierz(t, ref i, k.U) };
                w.A = Niepusta(zrodlo, t, ref i);
                while (i < t.Count && t[i].W == ";") i++;
                if (i < t.Count && t[i].Jest("ELSE")) { i++; w.B = Niepusta(zrodlo, t, ref i); }
                return w;
            }
            if ((k.U == "CREATE" || k.U == "ALTER") && (nast == "PROC" || nast == "PROCEDURE"))
            {
                var p = new Instr { Rodzaj = "PROC", T = t.GetRange(i, t.Count - i), Tekst = zrodlo.Substring(k.Poz) };
                i = t.Count;
                return p;
            }
            if (k.U == "ELSE" || k.U == "END") throw Skladnia(t, i);
            return new Instr { Rodzaj = k.U == "EXECUTE" ? "EXEC" : k.U, T = Zbierz(t, ref i, null) };
        }

        static Instr Niepusta(string zrodlo, List<Tok> t, ref int i)
        {
            while (i < t.Count && t[i].W == ";") i++;
            if (i >= t.Count) throw Skladnia(t, i);
            return Jedna(zrodlo, t, ref i);
        }

        /// <summary>Tokens of one statement: up to the next statement keyword outside parentheses and CASE.</summary>
        static List<Tok> Zbierz(List<Tok> t, ref int i, string warunek)
        {
            var l = new List<Tok>();
            string kw = warunek ?? t[i].U;
            if (warunek == null) l.Add(t[i++]);
            int gl = 0, cs = 0;
            bool zapytanie = false, set = false;
            for (; i < t.Count; i++)
            {
                var x = t[i];
                string pop = l.Count > 0 ? l[l.Count - 1].U : "";
                if (x.W == "(") gl++;
                else if (x.W == ")") gl--;
                else if (x.Jest("CASE")) cs++;
                else if (x.Jest("END") && cs > 0) cs--;
                else if (x.Jest("VALUES")) zapytanie = true;
                else if (gl == 0 && x.W == ";") break;
                else if (gl == 0 && cs == 0 && x.R == R.Slowo && Poczatki.Contains(x.U))
                {
                    bool dalej = false;
                    if (x.U == "SELECT") dalej = pop == "UNION" || pop == "ALL" || pop == "EXCEPT" || pop == "INTERSECT" || (kw == "INSERT" && !zapytanie);
                    if (x.U == "SELECT" && kw == "INSERT") zapytanie = true;
                    if (x.U == "SET" && kw == "UPDATE" && !set) set = dalej = true;
                    if ((x.U == "DELETE" || x.U == "UPDATE") && pop == "ON") dalej = true;
                    if (x.U == "IF" && (pop == "TABLE" || pop == "PROCEDURE" || pop == "PROC" || pop == "DATABASE")) dalej = true;
                    if (!dalej) break;
                }
                l.Add(x);
            }
            return l;
        }

        #endregion

        #region Wykonanie

        public void WykonajWsad(string sql, Dictionary<string, object> zmienne)
        {
            var z = zmienne ?? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            m_zrodlo = sql;
            try
            {
                // Any error ends the whole batch here. SQL Server ends only the failing statement
                // for statement-level errors, such as a constraint violation, and then runs the
                // next statement.
                foreach (var x in Parsuj(sql, Tokeny(sql))) Wykonaj(x, z);
            }
            catch (Powrot) { }
        }

        void Wykonaj(Instr x, Dictionary<string, object> z)
        {
            try { Wykonaj_(x, z); }
            catch (BladSql b) when (b.Linia == 0 && x.T != null && x.T.Count > 0)
            {
                b.Linia = 1 + m_zrodlo.Take(Math.Min(x.T[0].Poz, m_zrodlo.Length)).Count(c => c == '\n');
                if ((b.Numer == 1205 || m_xactAbort) && m_transakcje > 0)
                {
                    m_transakcje = 0;
                    try { Sql("ROLLBACK"); } catch (SqliteException) { }
                    Wyjscie.ZmianaTransakcji(10);
                }
                throw;
            }
        }

        void Wykonaj_(Instr x, Dictionary<string, object> z)
        {
            var t = x.T;
            switch (x.Rodzaj)
            {
                case "BLOK": foreach (var y in x.Blok) Wykonaj(y, z); return;
                case "IF":
                    if (Warunek(t, z)) Wykonaj(x.A, z);
                    else if (x.B != null) Wykonaj(x.B, z);
                    return;
                case "BEGINTRAN":
                    if (m_transakcje++ == 0) { Sql("BEGIN"); Wyjscie.ZmianaTransakcji(8); }
                    return;
                case "COMMIT":
                case "ROLLBACK":
                    if (m_transakcje == 0)
                        throw new BladSql(x.Rodzaj == "COMMIT" ? 3902 : 3903, "The " + x.Rodzaj + " TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    if (x.Rodzaj == "COMMIT" && --m_transakcje > 0) return;
                    m_transakcje = 0;
                    Sql(x.Rodzaj);
                    Wyjscie.ZmianaTransakcji(x.Rodzaj == "COMMIT" ? 9 : 10);
                    return;
                case "DECLARE": Deklaruj(t, z); return;
                case "SET":
                    if (t.Count > 2 && t[1].R == R.Zmienna && t[2].W == "=")
                    {
                        Zmienna(t[1], z);
                        z[t[1].W] = Oblicz(t.GetRange(3, t.Count - 3), z);
                    }
                    else Ustaw(t);
                    return;
                // PRINT is dropped without sending anything to the client, unlike SQL Server,
                // which returns the text as an informational message.
                case "PRINT": return;
                case "RAISERROR": Raiserror(t, z); return;
                case "RETURN":
                    throw new Powrot { Wartosc = t.Count > 1 ? Convert.ToInt32(NaTyp(Oblicz(t.GetRange(1, t.Count - 1), z), Typ.Parsuj("int"))) : 0 };
                case "EXEC": Exec(t, z); return;
                case "PROC": ZapiszProcedure(x, t[0].U == "ALTER"); return;
                case "USE": UzyjBazy(t.Count == 2 ? t[1].W : "", false); return;
                case "SELECT": Select(t, z); return;
                case "INSERT": case "UPDATE": case "DELETE": Zmien(t, z); return;
                case "CREATE": Utworz(t, z); return;
                case "DROP": Usun(t, z); return;
            }
            throw new BladSql(102, "Statement " + x.Rodzaj + " is not supported by this server.");
        }

        /// <summary>The SET options the project sends; IDENTITY_INSERT and XACT_ABORT are kept per session.</summary>
        void Ustaw(List<Tok> t)
        {
            string o = t.Count > 1 ? t[1].U : "", w = t[t.Count - 1].U;
            bool onOff = t.Count > 2 && (w == "ON" || w == "OFF");
            if (o == "XACT_ABORT" && onOff && t.Count == 3) m_xactAbort = w == "ON";
            else if (o == "IDENTITY_INSERT" && onOff)
            {
                int i = Nazwa(t, 2);
                var tab = Kat().Tabela(t[i].W);
                if (tab == null) throw new BladSql(208, "Invalid object name '" + t[i].W + "'.");
                if (!tab.Kolumny.Any(c => c.Identity)) throw new BladSql(8106, "Table '" + tab.Nazwa + "' does not have the identity property. Cannot perform SET operation.");
                if (w == "ON") m_identityInsert.Add(tab.Nazwa); else m_identityInsert.Remove(tab.Nazwa);
            }
            else if (!(o == "NOCOUNT" && onOff && t.Count == 3) && !(o == "TRANSACTION" && t.Count > 3 && t[2].U == "ISOLATION"))
                throw new BladSql(102, "SET " + o + " is not supported by this server.");
        }

        void Raiserror(List<Tok> t, Dictionary<string, object> z)
        {
            if (t.Count < 3 || t[1].W != "(" || t[t.Count - 1].W != ")") throw Skladnia(t, 1);
            var arg = new List<List<Tok>> { new List<Tok>() };
            for (int i = 2, gl = 0; i < t.Count - 1; i++)
            {
                if (t[i].W == "(") gl++; else if (t[i].W == ")") gl--;
                if (gl == 0 && t[i].W == ",") arg.Add(new List<Tok>()); else arg[arg.Count - 1].Add(t[i]);
            }
            if (arg.Count < 3) throw Skladnia(t, t.Count - 1);
            var w = arg.Select(a => Oblicz(a, z)).ToList();
            string tresc = Convert.ToString(w[0], Inv);
            int n = 3;
            // Flags, width and precision in a format spec are matched but dropped, so each spec
            // prints its argument's plain invariant-culture text. SQL Server applies width and
            // precision. The state argument, the third one, is never used.
            tresc = System.Text.RegularExpressions.Regex.Replace(tresc, "%[-+ 0#]*[0-9]*(?:\\.[0-9]+)?[lh]?([sdiuxXo])",
                m => n < w.Count ? Convert.ToString(w[n++], Inv) : "(null)");
            // A severity of 10 or less produces nothing at all here, while SQL Server returns the
            // text as an informational message. Severity 11 or more throws error 50000 with that
            // severity.
            if (Convert.ToInt32(w[1]) > 10) throw new BladSql(50000, (byte)Convert.ToInt32(w[1]), tresc);
        }

        void Zmienna(Tok t, Dictionary<string, object> z)
        {
            if (!z.ContainsKey(t.W)) throw new BladSql(137, "Must declare the scalar variable \"" + t.W + "\".");
        }

        void Deklaruj(List<Tok> t, Dictionary<string, object> z)
        {
            int i = 1;
            while (i < t.Count)
            {
                if (t[i].R != R.Zmienna) throw Skladnia(t, i);
                string nazwa = t[i++].W;
                if (i < t.Count && t[i].Jest("AS")) i++;
                var typ = new List<Tok>();
                int gl = 0;
                for (; i < t.Count && !(gl == 0 && (t[i].W == "," || t[i].W == "=")); i++)
                {
                    if (t[i].W == "(") gl++; else if (t[i].W == ")") gl--;
                    typ.Add(t[i]);
                }
                // Table variables are refused here; SQL Server supports them.
                if (typ.Count > 0 && typ[0].Jest("TABLE")) throw new BladSql(102, "Table variables are not supported by this server.");
                Typ.Parsuj(string.Join("", typ.Select(x => x.W)));
                if (z.ContainsKey(nazwa)) throw new BladSql(134, "The variable name '" + nazwa + "' has already been declared.");
                object wartosc = null;
                if (i < t.Count && t[i].W == "=")
                {
                    int p = ++i;
                    for (gl = 0; i < t.Count && !(gl == 0 && t[i].W == ","); i++)
                        if (t[i].W == "(") gl++; else if (t[i].W == ")") gl--;
                    wartosc = Oblicz(t.GetRange(p, i - p), z);
                }
                z[nazwa] = wartosc;
                if (i < t.Count) i++;
            }
        }

        bool Warunek(List<Tok> t, Dictionary<string, object> z)
        {
            var w = new List<Tok>();
            w.AddRange(Tokeny("CASE WHEN ("));
            w.AddRange(t);
            w.AddRange(Tokeny(") THEN 1 ELSE 0 END"));
            return Convert.ToInt64(Oblicz(w, z)) == 1;
        }

        object Oblicz(List<Tok> wyrazenie, Dictionary<string, object> z)
        {
            if (wyrazenie.Count == 0) throw Skladnia(wyrazenie, 0);
            var w = Tokeny("SELECT");
            w.AddRange(wyrazenie);
            var wynik = Zapytanie(w, z, out var kol);
            return wynik.Count > 0 ? wynik[0][0] : null;
        }

        void Select(List<Tok> t, Dictionary<string, object> z)
        {
            int i = 1;
            if (i < t.Count && t[i].Jest("TOP")) i += 2;
            if (i + 1 < t.Count && t[i].R == R.Zmienna && t[i + 1].W == "=")
            {
                PrzypiszSelect(t, i, z);
                return;
            }
            List<string> typy;
            var wiersze = Zapytanie(t, z, out typy);
            var kolumny = new List<Kolumna>();
            for (int k = 0; k < typy.Count; k += 2)
                kolumny.Add(new Kolumna { Nazwa = typy[k], Typ = TypKolumny(typy[k + 1], wiersze, k / 2), Identity = typy[k + 1].Contains("identity") });
            foreach (var w in wiersze)
                for (int k = 0; k < kolumny.Count; k++) w[k] = NaTyp(w[k], kolumny[k].Typ);
            m_wiersze = wiersze.Count;
            Wyjscie.Wynik(kolumny, wiersze);
        }

        void PrzypiszSelect(List<Tok> t, int i, Dictionary<string, object> z)
        {
            var cele = new List<string>();
            var w = t.GetRange(0, i);
            int gl = 0;
            while (i < t.Count)
            {
                if (gl == 0 && (t[i].Jest("FROM") || t[i].Jest("WHERE") || t[i].Jest("ORDER") || t[i].Jest("GROUP"))) break;
                if (gl == 0 && t[i].R == R.Zmienna && i + 1 < t.Count && t[i + 1].W == "=" && (w.Count == 0 || w[w.Count - 1].W == "," || cele.Count == 0))
                {
                    Zmienna(t[i], z);
                    cele.Add(t[i].W);
                    i += 2;
                    continue;
                }
                if (t[i].W == "(") gl++; else if (t[i].W == ")") gl--;
                w.Add(t[i++]);
            }
            w.AddRange(t.Skip(i));
            var wynik = Zapytanie(w, z, out var kol);
            if (kol.Count / 2 != cele.Count) throw new BladSql(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
            if (wynik.Count > 0)
                for (int k = 0; k < cele.Count; k++) z[cele[k]] = wynik[wynik.Count - 1][k];
            m_wiersze = wynik.Count;
        }

        void Zmien(List<Tok> t, Dictionary<string, object> z)
        {
            long n;
            int i = t.Count > 1 && (t[1].Jest("INTO") || t[1].Jest("FROM")) ? 2 : 1;
            if (i + 1 < t.Count && t[i + 1].W == ".") i += 2;
            var cel = t[0].Jest("INSERT") && i + 1 < t.Count && t[i + 1].W == "(" ? Kat().Tabela(t[i].W) : null;
            var idk = cel == null ? null : cel.Kolumny.FirstOrDefault(c => c.Identity);
            if (idk != null && !m_identityInsert.Contains(cel.Nazwa) && t.Skip(i + 2).TakeWhile(x => x.W != ")").Any(x => string.Equals(x.W, idk.Nazwa, StringComparison.OrdinalIgnoreCase)))
                throw new BladSql(544, "Cannot insert explicit value for identity column in table '" + cel.Nazwa + "' when IDENTITY_INSERT is set to OFF.");
            try
            {
                using (var k = Polecenie(t, z)) n = Uruchom(() => k.ExecuteNonQuery());
            }
            catch (BladSql b) when (b.Numer == 547 && b.Message.StartsWith("CHECK:") && i < t.Count)
            {
                string ogr = b.Message.Substring(6), kolumna = null;
                var tab = Kat().Tabela(t[i].W);
                using (var k = new SqliteCommand("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @n", m_pol))
                {
                    k.Parameters.Add(new SqliteParameter("@n", tab == null ? "" : tab.Nazwa));
                    var s = Tokeny(Convert.ToString(k.ExecuteScalar()));
                    int j = s.FindIndex(x => x.R == R.Nazwa && x.W == ogr), gl = 0;
                    for (j--; j > 0 && !(gl == 0 && (s[j].W == "," || s[j].W == "(")); j--)
                        if (s[j].W == ")") gl++; else if (s[j].W == "(") gl--;
                    if (j > 0 && s[j + 1].R == R.Nazwa) kolumna = s[j + 1].W;
                }
                throw new BladSql(547, "The " + t[0].U + " statement conflicted with the CHECK constraint \"" + ogr + "\". The conflict occurred in database \"" + Baza
                    + "\", table \"dbo." + (tab == null ? t[i].W : tab.Nazwa) + "\"" + (kolumna == null ? "." : ", column '" + kolumna + "'."));
            }
            m_wiersze = n;
            if (t[0].Jest("INSERT") && n > 0)
            {
                var tab = Kat().Tabela(t[i].W);
                var id = tab == null ? null : tab.Kolumny.FirstOrDefault(c => c.Identity);
                if (id != null)
                    using (var k = new SqliteCommand("SELECT \"" + id.Nazwa + "\" FROM \"" + tab.Nazwa + "\" WHERE rowid = last_insert_rowid()", m_pol))
                        m_identity = k.ExecuteScalar();
            }
            Wyjscie.Zmieniono(n);
        }

        static T Uruchom<T>(Func<T> f)
        {
            try { return f(); }
            catch (SqliteException e) { throw Tlumacz(e); }
        }

        static BladSql Tlumacz(SqliteException e)
        {
            string m = e.Message;
            int p = m.LastIndexOf('\n');
            if (p >= 0) m = m.Substring(p + 1);
            Func<string, string> po = s => { int q = m.IndexOf(s, StringComparison.Ordinal); return q < 0 ? null : m.Substring(q + s.Length).Trim(); };
            string x;
            if ((x = po("no such table:")) != null) return new BladSql(208, "Invalid object name '" + x.Replace("main.", "").Replace("sys_", "sys.") + "'.");
            if ((x = po("no such column:")) != null) return new BladSql(207, "Invalid column name '" + x + "'.");
            if ((x = po("no such function:")) != null) return new BladSql(195, "'" + x + "' is not a recognized built-in function name.");
            // The text after the object name is SQLite's own message, not SQL Server's wording for
            // error 2714.
            if ((x = po("already exists")) != null || m.Contains("already exists")) return new BladSql(2714, "There is already an object named " + m);
            if (m.Contains("database is locked") || m.Contains("database table is locked"))
                return new BladSql(1205, 13, "Transaction (Process ID 51) was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction.");
            if (m.Contains("UNIQUE constraint failed")) return new BladSql(2627, 14, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key. " + m);
            if (m.Contains("FOREIGN KEY constraint failed")) return new BladSql(547, "The statement conflicted with the FOREIGN KEY constraint. " + m);
            if (m.Contains("NOT NULL constraint failed")) return new BladSql(515, "Cannot insert the value NULL into column '" + po("failed:") + "'; column does not allow nulls.");
            if (m.Contains("CHECK constraint failed")) return new BladSql(547, "CHECK:" + po("failed:"));
            return new BladSql(102, m);
        }

        /// <summary>Runs a query; the rows hold SQLite's values, kolumny the names and declared types.</summary>
        List<object[]> Zapytanie(List<Tok> t, Dictionary<string, object> z, out List<string> kolumny)
        {
            var wiersze = new List<object[]>();
            kolumny = new List<string>();
            using (var k = Polecenie(t, z))
            using (var r = Uruchom(() => k.ExecuteReader()))
            {
                for (int i = 0; i < r.FieldCount; i++)
                {
                    string typ = r.GetDataTypeName(i) ?? "", n = r.GetName(i);
                    bool nazwa = n.Length > 0 && (char.IsLetter(n[0]) || n[0] == '_') && n.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@');
                    kolumny.Add(typ.StartsWith("sql ") || nazwa ? n : "");
                    kolumny.Add(typ);
                }
                while (Uruchom(() => r.Read()))
                {
                    var w = new object[r.FieldCount];
                    for (int i = 0; i < w.Length; i++) w[i] = r.GetValue(i);
                    wiersze.Add(w);
                }
            }
            return wiersze;
        }

        static Typ TypKolumny(string deklaracja, List<object[]> wiersze, int i)
        {
            if (deklaracja.StartsWith("sql "))
            {
                var t = Typ.Parsuj(deklaracja);
                if (t.Dlugosc < 0 && (t.Kod == 0xE7 || t.Kod == 0xA7 || t.Kod == 0xA5)) t = Typ.Parsuj(t.Kod == 0xA5 ? "image" : t.Kod == 0xA7 ? "text" : "ntext");
                return t;
            }
            bool tekst = false, dlugi = false, bin = false, rzecz = false, duza = false;
            foreach (var w in wiersze)
            {
                var v = w[i];
                if (v is string) { tekst = true; dlugi |= ((string)v).Length > 4000; }
                else if (v is byte[]) { bin = true; dlugi |= ((byte[])v).Length > 8000; }
                else if (v is double) rzecz = true;
                else if (v is long) duza |= (long)v > int.MaxValue || (long)v < int.MinValue;
            }
            // Columns without a declared SQL Server type get their type from the values returned.
            // For example, a long above int.MaxValue gives bigint, and a string longer than 4000
            // characters gives ntext. SQL Server instead derives the type from the expression, so
            // the type can change with the data here, and an empty result gives int.
            return Typ.Parsuj(tekst ? (dlugi ? "ntext" : "nvarchar(4000)") : bin ? (dlugi ? "image" : "varbinary(8000)") : rzecz ? "float" : duza ? "bigint" : "int");
        }

        SqliteCommand Polecenie(List<Tok> t, Dictionary<string, object> z)
        {
            var k = new SqliteCommand(m_pol);
            m_katalog = false;
            k.CommandText = Przetlumacz(t, z, k);
            if (m_katalog) Katalog.Wypelnij(m_pol);
            return k;
        }

        static object DoBazy(object v)
        {
            if (v == null) return DBNull.Value;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return ((DateTime)v).ToString(FormatDaty, Inv);
            // Decimals are stored as double here and may lose digits, unlike SQL Server's exact
            // decimal type.
            if (v is decimal) return (double)(decimal)v;
            if (v is int || v is short || v is byte) return Convert.ToInt64(v);
            return v;
        }

        public static object NaTyp(object v, Typ t)
        {
            if (v == null || v is DBNull) return null;
            try
            {
                switch (t.Kod)
                {
                    case 0x26:
                        long l = v is string ? long.Parse(((string)v).Trim(), Inv) : v is double ? (long)Math.Truncate((double)v) : Convert.ToInt64(v, Inv);
                        long max = t.Dlugosc == 1 ? 255 : t.Dlugosc == 2 ? short.MaxValue : t.Dlugosc == 4 ? int.MaxValue : long.MaxValue;
                        if (l > max || l < (t.Dlugosc == 1 ? 0 : -max - 1)) throw new BladSql(8115, "Arithmetic overflow error converting expression to data type " + t.Nazwa + ".");
                        return l;
                    case 0x68:
                        if (v is string) { var s = ((string)v).Trim(); return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) ? true : s == "0" || s.Equals("false", StringComparison.OrdinalIgnoreCase) ? false : (object)(double.Parse(s, Inv) != 0); }
                        return Convert.ToDouble(v, Inv) != 0;
                    case 0x6D: return Convert.ToDouble(v, Inv);
                    case 0x6A: return v is double ? (decimal)(double)v : Convert.ToDecimal(v, Inv);
                    case 0x6F: return v is DateTime ? v : DateTime.Parse((string)v, Inv, DateTimeStyles.None);
                    case 0xA5: case 0xAD: case 0x22: return (byte[])v;
                    default:
                        if (v is byte[]) throw new InvalidCastException();
                        return v is DateTime ? ((DateTime)v).ToString(FormatDaty, Inv) : v is double ? ((double)v).ToString("R", Inv)
                            : v is bool ? ((bool)v ? "1" : "0") : Convert.ToString(v, Inv);
                }
            }
            catch (Exception e) when (!(e is BladSql))
            {
                throw new BladSql(245, "Conversion failed when converting the value '" + v + "' to data type " + t.Nazwa + ".");
            }
        }

        #endregion

        #region Tlumaczenie T-SQL na SQLite

        string Przetlumacz(List<Tok> t, Dictionary<string, object> z, SqliteCommand k)
        {
            var sb = new StringBuilder();
            var limity = new Dictionary<int, string>();
            int gl = 0;
            Action<string> dodaj = s => sb.Append(s).Append(' ');
            Action<string, object> par = (n, v) => { if (!k.Parameters.Contains(n)) k.Parameters.Add(new SqliteParameter(n, DoBazy(v))); dodaj(n); };
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                string n1 = i + 1 < t.Count ? t[i + 1].W : "", u1 = i + 1 < t.Count ? t[i + 1].U : "";
                if ((x.R == R.Slowo || x.R == R.Nazwa) && x.U == "DBO" && n1 == ".") { i++; continue; }
                switch (x.R)
                {
                    case R.Nazwa: dodaj("\"" + x.W.Replace("\"", "\"\"") + "\""); continue;
                    case R.Tekst: dodaj("'" + x.W.Replace("'", "''") + "'"); continue;
                    case R.Liczba: dodaj(x.W); continue;
                    case R.Bin: dodaj("X'" + (x.W.Length % 2 == 1 ? "0" : "") + x.W + "'"); continue;
                    case R.Zmienna:
                        if (x.U == "@@IDENTITY") par("@__identity", m_identity);
                        else if (x.U == "@@ROWCOUNT") par("@__rowcount", m_wiersze);
                        else if (x.U == "@@TRANCOUNT") par("@__trancount", (long)m_transakcje);
                        else if (x.U == "@@ERROR") dodaj("0");
                        else { Zmienna(x, z); par("@" + x.W.Substring(1), z[x.W]); }
                        continue;
                    case R.Znak:
                        if (x.W == "(" && u1 == "NOLOCK" && i + 2 < t.Count && t[i + 2].W == ")") { i += 2; continue; }
                        if (x.W == "(") gl++;
                        if (x.W == ")" && limity.ContainsKey(gl)) { dodaj("LIMIT " + limity[gl]); limity.Remove(gl); }
                        if (x.W == ")") gl--;
                        bool tekst = (i > 0 && t[i - 1].R == R.Tekst) || (i + 1 < t.Count && t[i + 1].R == R.Tekst);
                        // Plus becomes string concatenation only next to a string literal. Between
                        // two variables or columns it stays addition in SQLite, while SQL Server
                        // concatenates any two strings.
                        dodaj(x.W == "+" && tekst ? "||" : x.W == "!<" ? ">=" : x.W == "!>" ? "<=" : x.W);
                        continue;
                }
                switch (x.U)
                {
                    case "SYS":
                        if (n1 == "." && i + 2 < t.Count) { m_katalog = true; dodaj("sys_" + t[i + 2].W.ToLowerInvariant()); i += 2; continue; }
                        break;
                    case "ISNULL": if (n1 == "(") { dodaj("IFNULL"); continue; } break;
                    case "LEN": if (n1 == "(") { dodaj("LENGTH"); continue; } break;
                    case "SUBSTRING": if (n1 == "(") { dodaj("SUBSTR"); continue; } break;
                    case "GETDATE":
                        if (n1 == "(" && i + 2 < t.Count && t[i + 2].W == ")") { dodaj("strftime('%Y-%m-%d %H:%M:%f','now','localtime')"); i += 2; continue; }
                        break;
                    case "SCOPE_IDENTITY":
                        if (n1 == "(" && i + 2 < t.Count && t[i + 2].W == ")") { par("@__identity", m_identity); i += 2; continue; }
                        break;
                    case "CLUSTERED": case "NONCLUSTERED": continue;
                    case "WITH":
                        // Table hints such as NOLOCK or UPDLOCK are dropped without effect, while
                        // SQL Server honours them.
                        if (n1 == "(" && i + 2 < t.Count && (t[i + 2].U == "NOLOCK" || t[i + 2].U == "ROWLOCK" || t[i + 2].U == "UPDLOCK" || t[i + 2].U == "READUNCOMMITTED" || t[i + 2].U == "HOLDLOCK"))
                        {
                            while (t[i].W != ")") i++;
                            continue;
                        }
                        break;
                    case "TOP":
                        if (i > 0 && (t[i - 1].Jest("SELECT") || t[i - 1].Jest("DISTINCT")))
                        {
                            int p = i + 1;
                            bool nawias = n1 == "(";
                            if (nawias) p++;
                            if (p >= t.Count || (t[p].R != R.Liczba && t[p].R != R.Zmienna) || (nawias && (p + 1 >= t.Count || t[p + 1].W != ")"))) throw Skladnia(t, p);
                            if (t[p].R == R.Zmienna) { Zmienna(t[p], z); limity[gl] = Convert.ToString(DoBazy(z[t[p].W]), Inv); }
                            else limity[gl] = t[p].W;
                            i = nawias ? p + 1 : p;
                            // TOP with PERCENT is refused here, though SQL Server supports it.
                            if (i + 1 < t.Count && t[i + 1].Jest("PERCENT")) throw new BladSql(102, "TOP PERCENT is not supported by this server.");
                            continue;
                        }
                        break;
                    case "DATETIME": case "DATE": case "SMALLDATETIME": case "DATETIME2":
                        if (i > 0 && t[i - 1].Jest("AS")) { dodaj("TEXT"); continue; }
                        break;
                    case "HOST_NAME": case "DB_NAME":
                        if (n1 == "(" && i + 2 < t.Count && t[i + 2].W == ")") { par(x.U == "DB_NAME" ? "@__db" : "@__host", x.U == "DB_NAME" ? Baza : Stanowisko); i += 2; continue; }
                        break;
                    case "DATEDIFF":
                        if (n1 == "(" && i + 3 < t.Count && t[i + 2].R == R.Slowo && t[i + 3].W == ",")
                        {
                            dodaj("__" + x.U + "('" + t[i + 2].U + "'");
                            gl++;
                            i += 2;
                            continue;
                        }
                        break;
                    case "CONVERT": case "NEWID": case "DATEADD":
                        // CONVERT, NEWID and DATEADD are reported as unknown functions here,
                        // although SQL Server has them built in.
                        throw new BladSql(195, "'" + x.W + "' is not a recognized built-in function name.");
                }
                if (Katalogowe.Contains(x.U)) m_katalog = true;
                dodaj(x.W);
            }
            if (limity.ContainsKey(0)) dodaj("LIMIT " + limity[0]);
            return sb.ToString();
        }

        #endregion
    }
}
