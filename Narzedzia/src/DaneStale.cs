using System.Globalization;
using System.Reflection;

namespace Narzedzia
{
    public static class DaneStale
    {
        /// <summary>
        /// Object URI of SQLRemoting.Zapytanie, shared by the service and its clients.
        /// </summary>
        public const string NazwaSerwisuZdalnego = "SQLRemoting.rem";

        public const string ENTER = "\r";
        public const string LF = "\n";

        /// <summary>
        /// Decimal separator of the current culture.
        /// </summary>
        public static string KROPKA
        {
            get { return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; }
        }

        /// <summary>
        /// Version of the running program (of Narzedzia when there is no entry assembly).
        /// </summary>
        public static string WersjaProgramu
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(DaneStale).Assembly).GetName().Version.ToString(); }
        }
    }
}
