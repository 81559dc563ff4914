/*
 * An exception carrying the four parts of an SQL error. Message joins Komentarz and Opis with ":
 * ", while Szczegoly and Zapytanie are kept only in their properties.
 */
using System;

namespace SQLDostep
{
    /// <summary>
    /// Błąd SQL opisany przez SqlExec.ObsluzWyjatek, gdy okna nie pokazuje się.
    /// </summary>
    public class SQLDostepException : Exception
    {
        public string Komentarz { get; private set; }
        public string Opis { get; private set; }
        public string Szczegoly { get; private set; }
        public string Zapytanie { get; private set; }

        public SQLDostepException(string p_strKomentarz, string p_strOpis, string p_strSzczegoly, string p_strZapytanie)
            : base(p_strKomentarz + ": " + p_strOpis)
        {
            Komentarz = p_strKomentarz;
            Opis = p_strOpis;
            Szczegoly = p_strSzczegoly;
            Zapytanie = p_strZapytanie;
        }
    }
}
