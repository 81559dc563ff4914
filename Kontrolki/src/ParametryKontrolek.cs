/*
 * A static facade over one IParametryKontrolek object stored by Ustaw, with each getter forwarding
 * to it. While no object is set, each getter returns a default instead: 0 for the keyboard number,
 * true for CzyGrafikiNaPrzyciskach and an empty string for every text value.
 */
using System;

namespace Kontrolki
{
    /// <summary>
    /// Klasa parametrów kontrolek.
    /// </summary>
    public static class ParametryKontrolek
    {
        /// <summary>
        /// Numer klawiatury dostępnej w komputerze.
        /// </summary>
        /// <returns>Numer dostępnego układu klawiatury.</returns>
        public static int JezykKlawiaturyNumer()
        {
            if (_parametr == null)
                return 0;

            return _parametr.JezykKlawiaturyNumer();
        }

        public static bool CzyGrafikiNaPrzyciskach()
        {
            // Without a parameter object, graphics on buttons count as switched on.
            if (_parametr == null)
                return true;

            return _parametr.CzyGrafikiNaPrzyciskach();
        }

        public static string FirmaNazwa1()
        {
            if (_parametr == null)
                return String.Empty;

            return _parametr.FirmaNazwa1();
        }

        public static string FirmaNazwa2()
        {
            if (_parametr == null)
                return String.Empty;

            return _parametr.FirmaNazwa2();
        }

        public static string FirmaNIP()
        {
            if (_parametr == null)
                return String.Empty;

            return _parametr.FirmaNIP();
        }

        public static string MiejsceWystawieniaFaktur()
        {
            if (_parametr == null)
                return String.Empty;

            return _parametr.MiejsceWystawieniaFaktur();
        }

        public static string WersjaProgramu()
        {
            if (_parametr == null)
                return String.Empty;

            return _parametr.WersjaProgramu();
        }

        /// <summary>
        /// Ustawia obiekt przechowujący parametry kontrolek.
        /// </summary>
        /// <param name="parametr">Obiekt z parametrami kontrolek.</param>
        public static void Ustaw(IParametryKontrolek parametr)
        {
            // Replaces any earlier object, so the last call wins for all later getters. Passing
            // null brings back the defaults.
            _parametr = parametr;
        }

        /// <summary>
        /// Obiekt z danymi parametrów kontrolek.
        /// </summary>
        private static IParametryKontrolek _parametr;
    }
}
