using System;
using TorroVex;

namespace BelleLor
{
    public class Zegar
    {
        /// <summary>
        /// Metoda podaje aktualny czas
        /// </summary>
        /// <returns>Zwraca obiekt aktualnego czasu</returns>
        public static DateTime PodajAktualnyCzas()
        {
            return DateTime.Now;
        }
        /// <summary>
        /// Metoda podaje godzine nastepnej komunikacji
        /// </summary>
        /// <returns>Zwraca obiekt nastepnej komunikacji</returns>
        public static DateTime PodajCzasNastepnejKomunikacji(DateTime p_dtGodzinaKomunikacji, int p_iCzestotliwosc)
        {
            // Starts from yesterday at the set hour and minute, then steps forward by the interval
            // until it reaches now; e.g. 08:00 every 60 minutes checked at 10:30 gives 11:00
            // today. An interval of zero or less never ends the loop.
            DateTime nastepnaKomunikacja = DateTime.Today.AddHours(p_dtGodzinaKomunikacji.Hour).AddMinutes(p_dtGodzinaKomunikacji.Minute).AddDays(-1);

            while (nastepnaKomunikacja < DateTime.Now)
            {
                nastepnaKomunikacja = nastepnaKomunikacja.AddMinutes(p_iCzestotliwosc);
            }
            return nastepnaKomunikacja;
        }
    }
}
