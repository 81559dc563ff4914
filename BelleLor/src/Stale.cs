/*
 * Holds shared constant values as static readonly fields of an internal class, so only code in
 * this assembly can read them.
 */
namespace BelleLor
{
    static class Stale
    {
        /// <summary>
        /// The seven keys below share the Komunikacja prefix and pair a source and a target value
        /// for station type and number.
        /// </summary>
        public static readonly string KOMUNIKACJASTATUS = "KomunikacjaStatus";
        public static readonly string KOMUNIKACJABLAD = "KomunikacjaBlad";
        public static readonly string KOMUNIKACJACZYSTATUSODROCZONY = "KomunikacjaCzyStatusOdroczony";
        public static readonly string KOMUNIKACJAZRODLOWYTYPSTANOWISKA = "KomunikacjaZrodlowyTypStanowiska";
        public static readonly string KOMUNIKACJAZRODLOWYNRSTANOWISKA = "KomunikacjaZrodlowyNrStanowiska";
        public static readonly string KOMUNIKACJADOCELOWYTYPSTANOWISKA = "KomunikacjaDocelowyTypStanowiska";
        public static readonly string KOMUNIKACJADOCELOWYNRSTANOWISKA = "KomunikacjaDocelowyNrStanowiska";

        public static readonly string NAZWALOGU = "BelleLor";
        public static readonly string STATUS = "Status";
        public static readonly int CZASBEZCZYNNOSCIWATKU = 1000;
    }
}
