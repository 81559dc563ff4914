using System.IO;

namespace Narzedzia
{
    /// <summary>
    /// Switches of the programs: a semaphore is the file NAME.sem in Katalogi.DaneAplikacji, its
    /// value the file's text.
    /// </summary>
    public static class Semafory
    {
        private static string Plik(string p_strNazwa)
        {
            return Path.Combine(Katalogi.DaneAplikacji, p_strNazwa + ".sem");
        }

        public static bool _CzySemafor(string p_strNazwa)
        {
            return File.Exists(Plik(p_strNazwa));
        }

        /// <summary>
        /// The trimmed text of the semaphore; "" when it does not exist or cannot be read.
        /// </summary>
        public static string _WartoscSemafora(string p_strNazwa)
        {
            try
            {
                return _CzySemafor(p_strNazwa) ? File.ReadAllText(Plik(p_strNazwa)).Trim() : string.Empty;
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }
    }
}
